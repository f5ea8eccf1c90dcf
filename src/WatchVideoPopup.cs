/*
 * Asks whether to watch a video: watching closes the popup and shows an incentivized ad, while
 * cancelling only closes it.
 */
using UnityEngine;

public class WatchVideoPopup : BasePanel {

	void Start () {
	
	}
	public void OnWatchVideoButtonClicked()
	{
		GameNavigationController.Instance.PopMenu();
		AdvertisementManager.Instance.ShowAd(eAdsLoop.INCENTIVIZED);
	}
	
	public void OnCancelButtonClicked()
	{
		GameNavigationController.Instance.PopMenu();
	}

}
