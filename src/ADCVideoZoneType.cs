/*
 * Enumerates video zone kinds: none, interstitial, or V4VC.
 */
using UnityEngine;

public enum ADCVideoZoneType
{
    None,
    Interstitial,
    V4VC,
}
