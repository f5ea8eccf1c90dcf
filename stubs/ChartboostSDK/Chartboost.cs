// Stand-in for the Chartboost ad network (ChartboostSDK): more-apps page, banner, interstitial and
// rewarded video. Nothing is shown: what would be is printed. One switch, hasAds, says whether the
// network has an ad to show; a rewarded video that is shown reports itself completed at once.
using System;
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation("Default");
		readonly string location;

		CBLocation(string location) { this.location = location; }

		public override string ToString() { return location; }
	}

	public static class Chartboost
	{
		public static bool hasAds = true;
		public static event Action<CBLocation, int> didCompleteRewardedVideo;

		public static bool hasMoreApps(CBLocation location) { return hasAds; }
		public static bool hasInterstitial(CBLocation location) { return hasAds; }
		public static bool hasRewardedVideo(CBLocation location) { return hasAds; }

		public static void showMoreApps(CBLocation location) { Debug.Log("[Ads] more apps page at " + location); }
		public static void showInterstitial(CBLocation location) { Debug.Log("[Ads] interstitial at " + location); }
		public static void showBanner(CBLocation location) { Debug.Log("[Ads] banner shown at " + location); }
		public static void hideBanner() { Debug.Log("[Ads] banner hidden"); }

		public static void showRewardedVideo(CBLocation location)
		{
			Debug.Log("[Ads] rewarded video at " + location + ", watched to the end");
			if (didCompleteRewardedVideo != null) didCompleteRewardedVideo(location, 1);
		}
	}
}
