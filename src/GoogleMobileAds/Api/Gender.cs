/*
 * Lists gender values; Unknown is zero, so it is the default.
 */
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum Gender
    {
        Unknown = 0,
        Male,
        Female,
    }
}
