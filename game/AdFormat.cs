/*
 * Lists ad formats as named integer codes from 1 to 7.
 */
using UnityEngine;

public enum AdFormat
{
    INTERSTITIAL = 1,
    VIDEO = 2,
    REWARDED = 3,
    BANNER = 4,
    POPUP = 5,
    OFFERWALL = 6,
    NATIVE = 7
};
