/*
 * Logs the digging screen view, plays a digging sound for each OnDigged call, and on Next pushes
 * the seeding scene panel.
 */
using UnityEngine;

public class DiggingPanel : BasePanel
{
	void Start()
	{
		GoogleAnalytics.LogScreenView("Digging Screen");
	}
	
	void Update()
	{
		
	}	
	public void OnDigged(GameObject diggedMud)
	{
		Singleton<SoundManager>.Instance.PlayDiggingSound(); 
	}

	
	public void NextButtonclick()
	{
		Singleton<SoundManager>.Instance.PlayButtonSound();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.SeedingScene);
	}
	
}
