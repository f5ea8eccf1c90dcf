/*
 * Main menu: each button plays a click and either pushes a panel, opens more apps, or flips the
 * global listener volume between 0 and 1 with matching icons.
 */
using UnityEngine;

public class MainMenuPanel : BasePanel
{
	public GameObject musicOn,musicOff;
	
	void Start()
	{
		GoogleAnalytics.LogScreenView("MainMenu");
	}
		
	public void OnClickPrivacyPolicy()
	{
		Singleton<SoundManager>.Instance.PlayButtonSound();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.PrivacyPolicy);
	}

	public void OnClickPlay()
	{
		Singleton<SoundManager>.Instance.PlayButtonSound();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.CleaningScene);
	}

	public void OnClickMoreGames()
	{
		Singleton<GameManager>.Instance.ShowMoreApps();
		Singleton<SoundManager>.Instance.PlayButtonSound();
	}

	public void OnClickFeedBack()
	{
		Singleton<SoundManager>.Instance.PlayButtonSound();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.RateUsPanel);
	}
	
	
	public void SoundOnBtnCallBack()
	{
		Singleton<SoundManager>.Instance.PlayButtonSound();
		
		// Only an exact 0 counts as muted; any other volume, such as 0.5, becomes 0 on the next
		// tap. This control is separate from SoundManager's isSound flag.
		if(AudioListener.volume == 0.0f)
		{
			AudioListener.volume = 1.0f;
			musicOff.SetActive(false);
			musicOn.SetActive(true);
		}
		else
		{
			AudioListener.volume = 0.0f;
			musicOff.SetActive(true);
			musicOn.SetActive(false);
		}
	}
}
