/*
 * Enumerates the screen orientations and zone kinds (interstitial, banner, native) available to
 * AdColony ads.
 */
using UnityEngine;

namespace AdColony {
public enum AdOrientationType
{
    AdColonyOrientationPortrait,
    AdColonyOrientationLandscape,
    AdColonyOrientationAll
}

public enum AdZoneType
{
	AdColonyZoneTypeInterstitial,
	AdColonyZoneTypeBanner,
	AdColonyZoneTypeNative,
}
}
