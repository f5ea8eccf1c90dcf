using UnityEngine;
using ChartboostSDK;

public enum eAdsLoop
{
	MAINMENU,
	GAMEOVER,
	INCENTIVIZED
}

/// <summary>
/// Shows the ads through the ad network. A finished rewarded video rewards the panel on top; with no
/// video ready the player is told to try later.
/// </summary>
public class AdvertisementManager : Singleton<AdvertisementManager>
{
	/// <summary>
	/// Set once the player has reached the final screen.
	/// </summary>
	public bool firstSessionPlayed;

	void Awake()
	{
		Chartboost.didCompleteRewardedVideo += DidCompleteRewardedVideo;
	}

	void OnDestroy()
	{
		Chartboost.didCompleteRewardedVideo -= DidCompleteRewardedVideo;
	}

	public void ShowBannerAd()
	{
		Chartboost.showBanner(CBLocation.Default);
	}

	public void HideBannerAd()
	{
		Chartboost.hideBanner();
	}

	/// <summary>
	/// MAINMENU and GAMEOVER show an interstitial when one is ready; INCENTIVIZED a rewarded video.
	/// </summary>
	public void ShowAd(eAdsLoop adsLoop)
	{
		if(adsLoop == eAdsLoop.INCENTIVIZED)
		{
			if(Chartboost.hasRewardedVideo(CBLocation.Default))
			{
				Chartboost.showRewardedVideo(CBLocation.Default);
			}
			else
			{
				GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.TryLaterVideoPopup);
			}
		}
		else if(Chartboost.hasInterstitial(CBLocation.Default))
		{
			Chartboost.showInterstitial(CBLocation.Default);
		}
	}

	/// <summary>
	/// Only the panel on top is active, so only it hears RewardUser.
	/// </summary>
	void DidCompleteRewardedVideo(CBLocation location, int reward)
	{
		GameNavigationController.Instance.BroadcastMessage("RewardUser");
	}
}
