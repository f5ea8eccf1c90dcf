/*
 * Runs a seeding screen where the player picks one grass, up to three bushes and up to three
 * flowers from scrolling grids. Each choice is shown on the scene, and its name is stored in
 * GameManager for later screens. Start clears the stored names and the used flags. Every frame,
 * Update hides child 0 of each grid cell whose dictionary item's ValidateItem returns false.
 * Clicking a cell whose item validates true opens the watch-video popup instead of applying the
 * choice.
 */
using UnityEngine;
using System.Collections.Generic;

public class SeegdingPanel : BasePanel {

	/// <summary>
	/// Holds the dictionary of whichever category was clicked last; RewardUser saves every item in
	/// it.
	/// </summary>
	Dictionary<string,BaseItem> itemsToUnlock;
	public GameObject[] subScrollViews;
	public GameObject subscrollViewbg;

	public UITexture grassTexture;

	public GameObject	bush1Texture,
						bush2Texture,
						bush3Texture;

	public GameObject	pot1,
						pot2,
						pot3;

	public GameObject	diggedTexture;

	public GameObject 	sack1,
						sack2,
						sack3;

	public GameObject	flowerSack1,
						flowerSack2,
						flowerSack3;

	/// <summary>
	/// These flags track filled slots. Each bush or flower pick takes the first free slot in order,
	/// and grassUsed marks that a grass has been picked at least once.
	/// </summary>
	bool grassUsed;
	bool bushes1Used;
	bool bushes2Used;
	bool bushes3Used;
	bool flower1Used;
	bool flower2Used;
	bool flower3Used;

	public GameObject[] grassInGrid;
	public GameObject[] bushesInGrid;
	public GameObject[] flowerInGrid;

	public GameObject bushesGrid;
	public GameObject flowerGrid;

	public GameObject grassMainbutton;
	public GameObject bushesMainbutton;
	public GameObject flowerMainbutton;

	public GameObject subScrollViewPanel;
	public GameObject nextButton;


	void Start () {
		// Clearing the names means any category left unpicked is passed on as null.
		GameManager.Instance.grassName =  null;
		GameManager.Instance.bush1Name =  null;
		GameManager.Instance.bush2Name =  null;
		GameManager.Instance.bush3Name =  null;
		GameManager.Instance.flower1Name = null;
		GameManager.Instance.flower2Name =  null;
		GameManager.Instance.flower3Name = null;

		grassUsed= false;
		bushes1Used= false;
		bushes2Used= false;
		bushes3Used= false;
		flower1Used= false;
		flower2Used= false;
		flower3Used= false;
		GoogleAnalytics.LogScreenView("Seeding Screen");
	}
	/// <summary>
	/// Re-running the three grid refreshes each frame keeps the cell overlays in step with item
	/// state, such as after RewardUser saves data.
	/// </summary>
	void Update () {
	InitializeGrassArray();
	InitializeBushesArray();
	InitializeFlowerArray();
	}
	public void InitializeGrassArray()
	{

		// The counter pairs the n-th key in the dictionary's enumeration with grassInGrid[n]. The
		// array must list cells in that same order and hold at least as many entries as there are
		// keys.
		int i = 0;
		foreach(string name in GameManager.Instance.grassDictionary.Keys)
		{
			if(!GameManager.Instance.grassDictionary[name].ValidateItem())
			{

				// Child 0 is only ever hidden here, never re-shown, so a cell stays uncovered once
				// its item's ValidateItem returns false.
				grassInGrid[i].transform.GetChild(0).gameObject.SetActive(false);
			}
			i++;
		}
	}
	public void InitializeBushesArray()
	{
		
		int i = 0;
		foreach(string name in GameManager.Instance.bushesDictionary.Keys)
		{
			if(!GameManager.Instance.bushesDictionary[name].ValidateItem())
			{
				
				bushesInGrid[i].transform.GetChild(0).gameObject.SetActive(false);
			}
			i++;
		}
	}
	public void InitializeFlowerArray()
	{
		
		int i = 0;
		foreach(string name in GameManager.Instance.flowersDictionary.Keys)
		{
			if(!GameManager.Instance.flowersDictionary[name].ValidateItem())
			{
				flowerInGrid[i].transform.GetChild(0).gameObject.SetActive(false);
			}
			i++;
		}
	}
	/// <summary>
	/// The button's name must parse as an integer or int.Parse throws; it selects the view to show.
	/// For example, a button named 2 hides all views and then shows subScrollViews[2].
	/// </summary>
	public void OnTableItemCLick (GameObject button)
	{

		SoundManager.Instance.PlayButton1Sound();
		int itemIndex = int.Parse(button.name);

		for (int i = 0; i < subScrollViews.Length; i++) 
		{
			subScrollViews [i].SetActive (false);
		}

		subScrollViewPanel.SetActive(true);
		subScrollViewPanel.GetComponent<TweenAlpha>().PlayForward(); 
		subscrollViewbg.SetActive (true);
		subScrollViews [itemIndex].SetActive (true);

	}

	public void grassItemClicked(GameObject item)
	{

		// The bin cell clears the grass name and texture but leaves grassUsed set, so the bushes
		// button stays unlocked.
		if(item.name == "bin")
		{

			SoundManager.Instance.PlayTrashSound();
			GameManager.Instance.grassName= null;
			grassTexture.mainTexture = null;

		}

		else

		{
		itemsToUnlock = GameManager.Instance.grassDictionary;
		
		// The cell name is the dictionary key, so every grass cell other than bin must exist in
		// grassDictionary or the indexer throws.
		if(!GameManager.Instance.grassDictionary[item.name].ValidateItem())
		{
			EmitShineParticles.Instance.EmitTheParticles();
			SoundManager.Instance.PlayButton1Sound();
			grassTexture.gameObject.GetComponent<TweenAlpha>().ResetToBeginning();
			grassTexture.gameObject.GetComponent<TweenAlpha>().PlayForward();

			// Only the first grass pick hides the dug-ground texture and moves the enabled scale
			// tween from the grass button to the bushes button.
			if(!grassUsed)
			{

			grassUsed = true;

			diggedTexture.SetActive(false);
			diggedTexture.gameObject.GetComponent<TweenAlpha>().PlayForward();
			bushesMainbutton.GetComponent<BoxCollider>().enabled = true;
			bushesMainbutton.GetComponent<TweenScale>().enabled = true;
			grassMainbutton.GetComponent<TweenScale>().enabled = false;
			}
			// The texture name doubles the digit; for example, grass2 loads SeedingGrass/grass22
			// and stores grass22.
			if(item.name == "grass1")
			{
				grassTexture.mainTexture = Resources.Load<Texture>("SeedingGrass/grass11");
				grassTexture.MakePixelPerfect();
				GameManager.Instance.grassName = "grass11";
				grassMainbutton.GetComponent<TweenScale>().enabled = false;
			}
			else if(item.name == "grass2")
			{
				grassTexture.mainTexture = Resources.Load<Texture>("SeedingGrass/grass22");
				grassTexture.MakePixelPerfect();
				GameManager.Instance.grassName = "grass22";
			
			}
			else if(item.name == "grass3")
			{
				grassTexture.mainTexture = Resources.Load<Texture>("SeedingGrass/grass33");
				grassTexture.MakePixelPerfect();
				GameManager.Instance.grassName = "grass33";
			}
		}
			else
			{
				GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopup);
			}
		}
	}
	public void bushes1Clicked(GameObject item)
	{

		itemsToUnlock = GameManager.Instance.bushesDictionary;
		
		if(!GameManager.Instance.bushesDictionary[item.name].ValidateItem())
		{
			DeactivateBushesItems();
			DeActivateFlowerItems();
			// Hides the bushes grid and sub panel one second later, while PlayReverse starts
			// fading the panel out now.
			Invoke("DisapearBushesGrid",1);
		subScrollViewPanel.GetComponent<TweenAlpha>().PlayReverse();

		// Both main buttons are locked after any pick; ActivateMainButtons is the shown way to
		// re-enable them.
		flowerMainbutton.GetComponent<BoxCollider>().enabled = false;
		flowerMainbutton.GetComponent<TweenScale>().enabled = false;

		bushesMainbutton.GetComponent<BoxCollider>().enabled = false;
		bushesMainbutton.GetComponent<TweenScale>().enabled = false;

		SoundManager.Instance.PlayButton1Sound();

		// Slots fill in order: first pick to slot 1, second to slot 2, third to slot 3. A fourth
		// pick matches no branch and only plays the sound and locks the grid, so numberOfBushes
		// always equals the filled slots.
		if(!bushes1Used)
		{
		bushes1Used = true;
		sack1.SetActive(true);
		bush1Texture.gameObject.SetActive(true);
		// The stored name is the cell name written twice; for example, a cell named b1 gives b1b1.
		GameManager.Instance.bush1Name = item.name + item.name;
		GameManager.Instance.numberOfBushes = 1;

		}

		else if(!bushes2Used && bushes1Used)
		{
			sack2.SetActive(true);
			GameManager.Instance.bush2Name = item.name + item.name;
			bush2Texture.SetActive(true);
			bushes2Used = true;
			GameManager.Instance.numberOfBushes = 2;
			
		}
		else if(!bushes3Used && bushes2Used)
		{
			sack3.SetActive(true);
			bush3Texture.SetActive(true);
			bushes3Used = true;
			GameManager.Instance.bush3Name = item.name + item.name;
			GameManager.Instance.numberOfBushes = 3;
			
		}
		// The next button needs grass plus a first bush and a first flower. It is checked only
		// after bush and flower picks, not after grass picks.
		if(bushes1Used && flower1Used && grassUsed)
		{
			nextButton.SetActive(true);

		}
				
		
		}
		else
		{
			GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopup);
		}

	}
	public void flowerClicked(GameObject item)
	{
	
	
		itemsToUnlock = GameManager.Instance.flowersDictionary;
		
		if(!GameManager.Instance.flowersDictionary[item.name].ValidateItem())
		{
			DeactivateBushesItems();
			DeActivateFlowerItems();
			SoundManager.Instance.PlayButton1Sound();
			// Same flow as bushes1Clicked, but for flowers: locks the grids and buttons, then
			// hides the flower grid a second later.
			Invoke("DisapearFlowerGrid",1);
		subScrollViewPanel.GetComponent<TweenAlpha>().PlayReverse();
		flowerMainbutton.GetComponent<BoxCollider>().enabled = false;
		flowerMainbutton.GetComponent<TweenScale>().enabled = false;
		bushesMainbutton.GetComponent<BoxCollider>().enabled = false;
		bushesMainbutton.GetComponent<TweenScale>().enabled = false;
		if(!flower1Used)
		{

		flower1Used = true;	
		flowerSack1.SetActive(true);
		// The pot texture path repeats the cell name; for example, cell f2 loads pots/f2f2,
		// matching the flower name stored below.
		pot1.GetComponent<UITexture>().mainTexture = Resources.Load<Texture>("pots/" + item.name + item.name);
		pot1.GetComponent<UITexture>().MakePixelPerfect();
		pot1.gameObject.SetActive(true);
		GameManager.Instance.numberOfFlowers = 1;
		GameManager.Instance.flower1Name = item.name + item.name;

		}

		else if(!flower2Used && flower1Used)
		{
			GameManager.Instance.numberOfFlowers = 2;
			flowerSack2.SetActive(true);
			GameManager.Instance.flower2Name = item.name + item.name;
			pot2.SetActive(true);
			pot2.GetComponent<UITexture>().mainTexture = Resources.Load<Texture>("pots/" + item.name + item.name);
			pot2.GetComponent<UITexture>().MakePixelPerfect();
			flower2Used = true;

			
		}
		else if(!flower3Used && flower2Used)
		{
			GameManager.Instance.numberOfFlowers = 3;
			flowerSack3.SetActive(true);
			pot3.GetComponent<UITexture>().mainTexture = Resources.Load<Texture>("pots/" + item.name + item.name);
			pot3.GetComponent<UITexture>().MakePixelPerfect();
			pot3.SetActive(true);
			flower3Used = true;
			GameManager.Instance.flower3Name = item.name + item.name;
			
		}
				if(bushes1Used && flower1Used && grassUsed)
				{
					nextButton.SetActive(true);
				}

		}
		else
		{
			GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopup);
		}
	}
	/// <summary>
	/// Invoked by name from bushes1Clicked one second after a pick.
	/// </summary>
	void DisapearBushesGrid()
	{
		bushesGrid.SetActive(false);
		subScrollViewPanel.SetActive(false);
	}

	void DisapearFlowerGrid()
	{
		flowerGrid.SetActive(false);
		subScrollViewPanel.SetActive(false);
	}
	
	/// <summary>
	/// Disabling each cell's collider blocks further clicks on the grid; ActivateBushesItems undoes
	/// it.
	/// </summary>
	public void DeactivateBushesItems()
	{
		for(int i=0 ; i < bushesInGrid.Length; i++)
		{
			bushesInGrid[i].GetComponent<BoxCollider>().enabled = false;
		}
	}
	public void ActivateBushesItems()
	{
		for(int i=0 ; i < bushesInGrid.Length; i++)
		{
			bushesInGrid[i].GetComponent<BoxCollider>().enabled = true;
		}
	}
	public void DeActivateFlowerItems()
	{
		for(int i=0 ; i < flowerInGrid.Length; i++)
		{
			flowerInGrid[i].GetComponent<BoxCollider>().enabled = false;
			
		}
	}
	public void ActivateFlowerItems()
	{
		for(int i=0 ; i < flowerInGrid.Length; i++)
		{
			flowerInGrid[i].GetComponent<BoxCollider>().enabled = true;
			
		}
	}

	/// <summary>
	/// The flower button is re-enabled only while a flower slot is free, and it regains its scale
	/// tween only before the first flower. The bushes button is re-enabled until its third slot is
	/// used.
	/// </summary>
	public void ActivateMainButtons()
	{
		if(!flower3Used)
		{
		if(!flower1Used)
		{
			flowerMainbutton.GetComponent<BoxCollider>().enabled = true;
			flowerMainbutton.GetComponent<TweenScale>().enabled = true;
		}
		else
		{
			flowerMainbutton.GetComponent<BoxCollider>().enabled = true;
		}
		}
		if(!bushes3Used)
		{
		bushesMainbutton.GetComponent<BoxCollider>().enabled = true;
		}
	}
	/// <summary>
	/// Restores a grid cell to unit scale.
	/// </summary>
	public void ScaleDownGridItem(GameObject item)
	{
		item.transform.localScale = new Vector3(1,1,1);
	}
	/// <summary>
	/// Moves on to the growing scene, which reads the names and counts stored in GameManager.
	/// </summary>
	public void NextButtonclick()
	{
		SoundManager.Instance.PlayButtonSound();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.GrowingScene);
	}

	/// <summary>
	/// Calls SaveData on every item of the last-clicked category, refreshing all three grids after
	/// each save.
	/// </summary>
	void RewardUser()
	{
		foreach(string name in itemsToUnlock.Keys)
		{
			itemsToUnlock[name].SaveData();
			InitializeGrassArray();
			InitializeBushesArray();
			InitializeFlowerArray();
		}
	}
							


}
