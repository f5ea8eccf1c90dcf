/*
 * Rebuilds the finished garden from the choices stored in the GameManager singleton. Pots and
 * bushes are moved to their stored positions, and textures are loaded from Resources by folder
 * plus stored name. Only slots whose name is non-null are activated or retextured. Start then
 * fires the celebration particles and schedules the game-over ad. The delay depends on
 * firstSessionPlayed, which is read before Start sets it to true. The buttons play a click and
 * then either pop the navigation stack to a state, open more apps, or share a screenshot.
 */
using UnityEngine;

public class FinalPanelScript : BasePanel
{
	public UITexture grassTexture ;
	
	public UITexture[] bushesTexture;
	
	public UITexture[] pots;
		   	
	public GameObject bush1;
	
	public GameObject bush2;
	
	public GameObject bush3;
	
	public UITexture[] flowers;
	
	public UITexture[] gardenItems;
				
	// Use this for initialization
	void Start () 
	{
		GoogleAnalytics.LogScreenView("Final Screen");
		// Pot slots 0 to 2 take their stored positions even when no flower was chosen for them, so
		// a hidden slot still moves.
		pots[0].transform.localPosition = Singleton<GameManager>.Instance.flower1Positions;
		pots[1].transform.localPosition = Singleton<GameManager>.Instance.flower2Positions;
		pots[2].transform.localPosition = Singleton<GameManager>.Instance.flower3Positions;
		
		bush1.transform.localPosition = Singleton<GameManager>.Instance.buhs1Positions;
		
		bush2.transform.localPosition = Singleton<GameManager>.Instance.buhs2Positions;
		
		bush3.transform.localPosition = Singleton<GameManager>.Instance.buhs3Positions;
		
		// The resource path is the folder plus the stored name. MakePixelPerfect then resizes the
		// widget to the loaded texture.
		grassTexture.mainTexture = Resources.Load ("SeedingGrass/"+Singleton<GameManager>.Instance.grassName) as Texture;
		grassTexture.MakePixelPerfect();
		
		// A bush slot is shown only when a name was stored for it. A null name leaves that slot in
		// whatever active state the scene gave it.
		if(Singleton<GameManager>.Instance.bush1Name != null)
		{
			bush1.SetActive(true);
			bushesTexture[0].mainTexture = Resources.Load ("bushes/"+Singleton<GameManager>.Instance.bush1Name) as Texture;
			bushesTexture[0].MakePixelPerfect();
		}
		
		if(Singleton<GameManager>.Instance.bush2Name != null)
		{
			bush2.SetActive(true);
			bushesTexture[1].mainTexture = Resources.Load ("bushes/"+Singleton<GameManager>.Instance.bush2Name) as Texture;
			bushesTexture[1].MakePixelPerfect();
		}
		if(Singleton<GameManager>.Instance.bush3Name != null)
		{
			bush3.SetActive(true);
			bushesTexture[2].mainTexture = Resources.Load ("bushes/"+Singleton<GameManager>.Instance.bush3Name) as Texture;
			bushesTexture[2].MakePixelPerfect();
		}
		
		if(Singleton<GameManager>.Instance.flower1Name != null)
		{
			// Pot and flower share one stored name looked up in two folders, so the same name must
			// exist under both pots/ and flowers/.
			pots[0].gameObject.SetActive(true);
			pots[0].mainTexture = Resources.Load ("pots/"+Singleton<GameManager>.Instance.flower1Name) as Texture;
			pots[0].MakePixelPerfect();	
			flowers[0].mainTexture = Resources.Load ("flowers/"+Singleton<GameManager>.Instance.flower1Name) as Texture;
			flowers[0].MakePixelPerfect();
		}
		if(Singleton<GameManager>.Instance.flower2Name != null)
		{
			pots[1].gameObject.SetActive(true);
			pots[1].mainTexture = Resources.Load ("pots/"+Singleton<GameManager>.Instance.flower2Name) as Texture;
			pots[1].MakePixelPerfect();	
			flowers[1].mainTexture = Resources.Load ("flowers/"+Singleton<GameManager>.Instance.flower2Name) as Texture;
			flowers[1].MakePixelPerfect();
		}
		if(Singleton<GameManager>.Instance.flower3Name != null)
		{
			pots[2].gameObject.SetActive(true);
			pots[2].mainTexture = Resources.Load ("pots/"+Singleton<GameManager>.Instance.flower3Name) as Texture;
			pots[2].MakePixelPerfect();	
			flowers[2].mainTexture = Resources.Load ("flowers/"+Singleton<GameManager>.Instance.flower3Name) as Texture;
			flowers[2].MakePixelPerfect();
		}

		// gardenItems is indexed 0 fence, 1 pathway, 2 table. A null name keeps that widget's
		// texture from the scene.
		if(Singleton<GameManager>.Instance.fenceName == null)
		{
			
		}
		else
		{
			Debug.Log (Singleton<GameManager>.Instance.fenceName);
			gardenItems[0].mainTexture = Resources.Load ("fence/"+Singleton<GameManager>.Instance.fenceName) as Texture;
			gardenItems[0].MakePixelPerfect();		
		}
		
		if(Singleton<GameManager>.Instance.pathwayName == null)
		{
			
		}
		else
		{
			gardenItems[1].mainTexture = Resources.Load ("pathways/"+Singleton<GameManager>.Instance.pathwayName) as Texture;
			gardenItems[1].MakePixelPerfect();		
		}
		
		if(Singleton<GameManager>.Instance.tableName == null)
		{
			
		}
		else
		{
			gardenItems[2].mainTexture = Resources.Load ("Tables/"+Singleton<GameManager>.Instance.tableName) as Texture;
			gardenItems[2].MakePixelPerfect();	
		}
		
		EmitCelebrationParticle.Instance.EmitTheParticles();
		
		// This is read before it is set below: a first-session run waits 10 s for the game-over
		// ad, and a later run waits 5 s.
		if(AdvertisementManager.Instance.firstSessionPlayed)
		{
			Invoke("ShowAd",5f);
		}
		else
		{
			Invoke("ShowAd",10f);	
		}
		// Setting the flag here is what makes CleaningPanel's Start take its returning-player
		// branch from then on.
		AdvertisementManager.Instance.firstSessionPlayed = true;
	}
	
	/// <summary>
	/// This is reached only through Invoke by its string name, so renaming it stops the scheduled
	/// ad without a compile error.
	/// </summary>
	void ShowAd()
	{
		AdvertisementManager.Instance.ShowAd(eAdsLoop.GAMEOVER);
	}
	
	
	public void OnHomeButton()
	{
		Singleton<SoundManager>.Instance.PlayButtonSound();
		AdvertisementManager.Instance.HideBannerAd();
		// Of these routes, only the home button hides the banner ad; play again leaves it as it
		// is.
		GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.MainMenu);
	}
	
	public void OnPlayAgainButton()
	{
		Singleton<SoundManager>.Instance.PlayButtonSound();
		// This pops back to the cleaning scene state instead of pushing a new panel, so the flow
		// restarts from its first step.
		GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.CleaningScene);
	}
	
	public void OnMoreAgainButton()
	{
		Singleton<SoundManager>.Instance.PlayButtonSound();
		Singleton<GameManager>.Instance.ShowMoreApps();
	}
	
	public void OnSharingButton()
	{
		Singleton<SoundManager>.Instance.PlayButtonSound();
		NativeShare.Instance.ShareScreenshotWithText ("Hey, Checkout this awesome game, its just amazing.");
	}
	
	
	void Update()
	{
		
	}
		
}
