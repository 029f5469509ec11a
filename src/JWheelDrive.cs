/*
 * Names which wheels are driven: front, back, or all.
 */
using UnityEngine;

public enum JWheelDrive
{
    Front,
    Back,
    All
}
