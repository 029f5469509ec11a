/*
 * Same three drive choices as JWheelDrive: front, back, or all.
 */
using UnityEngine;

public enum JWheelDrive1
{
    Front,
    Back,
    All
}
