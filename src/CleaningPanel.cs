using UnityEngine;

public class CleaningPanel : BasePanel
{
	public GameObject nextBtn;
	// Use this for initialization
	void Start () 
	{
		// The trash counter is reset to 14 every time this screen starts.
		Singleton<GameManager>.Instance.trashItemNumber = 14;
		AdvertisementManager.Instance.ShowBannerAd();
		
		GoogleAnalytics.LogScreenView("Cleaning Screen");
		
		// Returning players see the Next button at once and a main-menu ad after 3 s.
		// First-session players get neither; they get Next once the last trash item is cleared.
		if(AdvertisementManager.Instance.firstSessionPlayed)
		{
			nextBtn.SetActive(true);
			Invoke("ShowAd",3f);
		}
	}
	
	void ShowAd()
	{
		AdvertisementManager.Instance.ShowAd(eAdsLoop.MAINMENU);
	}


	/// <summary>
	/// Called by each trash item's button as the player clears it.
	/// </summary>
	public void OnTrashItemClicked(GameObject trashItem)
	{
		Singleton<SoundManager>.Instance.PlayTrashSound();
		trashItem.SetActive(false);
		Singleton<GameManager>.Instance.trashItemNumber--;
		if(Singleton<GameManager>.Instance.trashItemNumber == 0)
		{
			nextBtn.SetActive(true);
		}
	}

	public void NextButtonclick()
	{
		Singleton<SoundManager>.Instance.PlayButtonSound();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.DigingScene);
	}
}
