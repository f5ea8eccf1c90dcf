/*
 * Shows the chosen garden again and walks the player through a fixed chain of weather tools. Start
 * loads grass, bushes and, for each chosen flower, its pot, bud and bloom textures from Resources
 * using the names stored in GameManager. It then hands the first step, Cloud1, to EnableNextItem.
 * That method locks every tool and unlocks only the one for the given step name, along with its
 * gesture hint. The names run Cloud1, Sun1, Cloud2 through Sun6, then Next, which reveals the Next
 * button that leads on to the make-over scene.
 */
using UnityEngine;

public class GrowingScene : BasePanel
{
	public UITexture grassTexture ;	
	
	public GameObject bush1;
	
	public GameObject bush2;
	
	public GameObject bush3;
	
	/// <summary>
	/// These are indexed by step: even slots 0 to 10 hold clouds 1 to 6, and odd slots 1 to 11 hold
	/// suns 1 to 6. The array needs at least 12 entries, each carrying a BoxCollider, UIDragObject,
	/// TweenScale and TweenPosition, because GetComponent returns null for a missing one.
	/// </summary>
	public GameObject[] tableItems;
	
	/// <summary>
	/// Holds one hint object per tool, parallel to tableItems by index. A hint is switched on with
	/// its tool and is never switched off in this class.
	/// </summary>
	public GameObject[]  gesture;
	
	private int toolSequenceNumber ;
	
	public UITexture[] bushesTexture;
	
	public UITexture[] pots;
	
	/// <summary>
	/// Holds per-slot bud textures parallel to pots and flowers, loaded from FlowerBuds/ under the
	/// same stored flower name.
	/// </summary>
	public UITexture[] flowerBuds;
	
	public UITexture[] flowers;
	
	public GameObject nextButton;
	
	// Use this for initialization
	void Start () 
	{
		// As on the final screen, the grass path is SeedingGrass/ plus the stored name, and the
		// widget is resized to the loaded texture.
		grassTexture.mainTexture = Resources.Load ("SeedingGrass/"+Singleton<GameManager>.Instance.grassName) as Texture;
		grassTexture.MakePixelPerfect();
		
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
		
		// One stored flower name feeds three folders, pots/, FlowerBuds/ and flowers/, so all
		// three assets must share that name.
		if(Singleton<GameManager>.Instance.flower1Name != null)
		{
			pots[0].gameObject.SetActive(true);
			pots[0].mainTexture = Resources.Load ("pots/"+Singleton<GameManager>.Instance.flower1Name) as Texture;
			pots[0].MakePixelPerfect();	
			flowerBuds[0].mainTexture = Resources.Load ("FlowerBuds/"+Singleton<GameManager>.Instance.flower1Name) as Texture;
			flowerBuds[0].MakePixelPerfect();	
			flowers[0].mainTexture = Resources.Load ("flowers/"+Singleton<GameManager>.Instance.flower1Name) as Texture;
			flowers[0].MakePixelPerfect();
		}
		if(Singleton<GameManager>.Instance.flower2Name != null)
		{
			pots[1].gameObject.SetActive(true);
			pots[1].mainTexture = Resources.Load ("pots/"+Singleton<GameManager>.Instance.flower2Name) as Texture;
			pots[1].MakePixelPerfect();	
			flowerBuds[1].mainTexture = Resources.Load ("FlowerBuds/"+Singleton<GameManager>.Instance.flower2Name) as Texture;
			flowerBuds[1].MakePixelPerfect();	
			flowers[1].mainTexture = Resources.Load ("flowers/"+Singleton<GameManager>.Instance.flower2Name) as Texture;
			flowers[1].MakePixelPerfect();
		}
		if(Singleton<GameManager>.Instance.flower3Name != null)
		{
			pots[2].gameObject.SetActive(true);
			pots[2].mainTexture = Resources.Load ("pots/"+Singleton<GameManager>.Instance.flower3Name) as Texture;
			pots[2].MakePixelPerfect();	
			flowerBuds[2].mainTexture = Resources.Load ("FlowerBuds/"+Singleton<GameManager>.Instance.flower3Name) as Texture;
			flowerBuds[2].MakePixelPerfect();	
			flowers[2].mainTexture = Resources.Load ("flowers/"+Singleton<GameManager>.Instance.flower3Name) as Texture;
			flowers[2].MakePixelPerfect();
		}
		
		// The step chain restarts from its first tool every time Start runs.
		toolSequenceNumber = 0;
		
		EnableNextItem("Cloud1");
		
		GoogleAnalytics.LogScreenView("Growing Screen");
	}
	
	/// <summary>
	/// Maps a step name to one tool index and makes only that tool interactive. Tools from earlier
	/// steps stay visible, because nothing here deactivates them; they just lose their collider and
	/// drag.
	/// </summary>
	private void EnableNextItem(string itemName)
	{
		// Every tool is locked first, so at most one tool accepts touches after any call.
		foreach (GameObject  toolItem in tableItems)
		{
			toolItem.GetComponent<BoxCollider>().enabled = false;
			toolItem.GetComponent<UIDragObject>().enabled = false;
		}
		
		// For example, "Sun2" lands on tableItems[3] and gesture[3]. A name that matches no branch
		// leaves every tool locked and shows nothing new.
		if(itemName == "Cloud1")
		{
			tableItems[0].SetActive(true);
			// Enabling the two tweens plays the tool's scale and position animation as it appears.
			tableItems[0].GetComponent<TweenScale>().enabled = true;
			tableItems[0].GetComponent<TweenPosition>().enabled = true;
			tableItems[0].GetComponent<BoxCollider>().enabled = true;
			tableItems[0].GetComponent<UIDragObject>().enabled = true;
			gesture[0].SetActive(true);
		}
		else if(itemName == "Sun1")
		{
			tableItems[1].SetActive(true);
			tableItems[1].GetComponent<TweenScale>().enabled = true;
			tableItems[1].GetComponent<TweenPosition>().enabled = true;
			tableItems[1].GetComponent<BoxCollider>().enabled = true;
			tableItems[1].GetComponent<UIDragObject>().enabled = true;
			gesture[1].SetActive(true);
		}
		else if(itemName == "Cloud2")
		{
			tableItems[2].SetActive(true);
			tableItems[2].GetComponent<TweenScale>().enabled = true;
			tableItems[2].GetComponent<TweenPosition>().enabled = true;
			tableItems[2].GetComponent<BoxCollider>().enabled = true;
			tableItems[2].GetComponent<UIDragObject>().enabled = true;
			gesture[2].SetActive(true);
		}
		else if(itemName == "Sun2")
		{
			tableItems[3].SetActive(true);
			tableItems[3].GetComponent<TweenScale>().enabled = true;
			tableItems[3].GetComponent<TweenPosition>().enabled = true;
			tableItems[3].GetComponent<BoxCollider>().enabled = true;
			tableItems[3].GetComponent<UIDragObject>().enabled = true;
			gesture[3].SetActive(true);
		}
		else if(itemName == "Cloud3")
		{
			tableItems[4].SetActive(true);
			tableItems[4].GetComponent<TweenScale>().enabled = true;
			tableItems[4].GetComponent<TweenPosition>().enabled = true;
			tableItems[4].GetComponent<BoxCollider>().enabled = true;
			tableItems[4].GetComponent<UIDragObject>().enabled = true;
			gesture[4].SetActive(true);
		}
		else if(itemName == "Sun3")
		{
			tableItems[5].SetActive(true);
			tableItems[5].GetComponent<TweenScale>().enabled = true;
			tableItems[5].GetComponent<TweenPosition>().enabled = true;
			tableItems[5].GetComponent<BoxCollider>().enabled = true;
			tableItems[5].GetComponent<UIDragObject>().enabled = true;
			gesture[5].SetActive(true);
		}
		else if(itemName == "Cloud4")
		{
			tableItems[6].SetActive(true);
			tableItems[6].GetComponent<TweenScale>().enabled = true;
			tableItems[6].GetComponent<TweenPosition>().enabled = true;
			tableItems[6].GetComponent<BoxCollider>().enabled = true;
			tableItems[6].GetComponent<UIDragObject>().enabled = true;
			gesture[6].SetActive(true);
		}
		else if(itemName == "Sun4")
		{
			tableItems[7].SetActive(true);
			tableItems[7].GetComponent<TweenScale>().enabled = true;
			tableItems[7].GetComponent<TweenPosition>().enabled = true;
			tableItems[7].GetComponent<BoxCollider>().enabled = true;
			tableItems[7].GetComponent<UIDragObject>().enabled = true;
			gesture[7].SetActive(true);
		}
		else if(itemName == "Cloud5")
		{
			tableItems[8].SetActive(true);
			tableItems[8].GetComponent<TweenScale>().enabled = true;
			tableItems[8].GetComponent<TweenPosition>().enabled = true;
			tableItems[8].GetComponent<BoxCollider>().enabled = true;
			tableItems[8].GetComponent<UIDragObject>().enabled = true;
			gesture[8].SetActive(true);
		}
		else if(itemName == "Sun5")
		{
			tableItems[9].SetActive(true);
			tableItems[9].GetComponent<TweenScale>().enabled = true;
			tableItems[9].GetComponent<TweenPosition>().enabled = true;
			tableItems[9].GetComponent<BoxCollider>().enabled = true;
			tableItems[9].GetComponent<UIDragObject>().enabled = true;
			gesture[9].SetActive(true);
		}
		else if(itemName == "Cloud6")
		{
			tableItems[10].SetActive(true);
			tableItems[10].GetComponent<TweenScale>().enabled = true;
			tableItems[10].GetComponent<TweenPosition>().enabled = true;
			tableItems[10].GetComponent<BoxCollider>().enabled = true;
			tableItems[10].GetComponent<UIDragObject>().enabled = true;
			gesture[10].SetActive(true);
		}
		else if(itemName == "Sun6")
		{
			tableItems[11].SetActive(true);
			tableItems[11].GetComponent<TweenScale>().enabled = true;
			tableItems[11].GetComponent<TweenPosition>().enabled = true;
			tableItems[11].GetComponent<BoxCollider>().enabled = true;
			tableItems[11].GetComponent<UIDragObject>().enabled = true;
			gesture[11].SetActive(true);
		}
		else if(itemName == "Next")
		{
			// For "Next", the loop above has already locked every tool, so only this button stays
			// interactive.
			nextButton.SetActive(true);
		}
	} 
	
	public void OnNextButtonClick()
	{
		Singleton<SoundManager>.Instance.PlayButtonSound();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.MakeOverScene);
	}
}
