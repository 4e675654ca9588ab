/*
 * Enumerates where an AdColony in-app purchase engagement appears: on the end card or as an
 * overlay.
 */
using GameObject = UnityEngine.GameObject;
using Object = UnityEngine.Object;
using RuntimePlatform = UnityEngine.RuntimePlatform;
using System;

namespace AdColony
{
	public enum AdsIAPEngagementType
	{
		AdColonyIAPEngagementEndCard,
		AdColonyIAPEngagementOverlay
	}
}
