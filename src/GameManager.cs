/*
 * Persistent game state shared through Singleton<GameManager>: pause flags, dig and item counters,
 * chosen item names and positions, and item dictionaries loaded from DataProvider. Awake keeps one
 * copy alive across scene loads. The ApplySun scripts read numberOfFlowers, and FingerContainer
 * resets and increments digNumber.
 */
using UnityEngine;
using System.Collections.Generic;
using ChartboostSDK;


public class GameManager : Singleton<GameManager> {
	public Player player;
	public bool isPaused;
	public int digNumber;
	public bool isSoundPaused;
	public int trashItemNumber;
	public string grassName;
	public string bush1Name;
	public string bush2Name;
	public string bush3Name;
	public string flower1Name;
	public string flower2Name;
	public string flower3Name;
	public string fenceName;
	public string pathwayName;
	public string tableName;

	public Vector3 buhs1Positions;
	public Vector3 buhs2Positions;
	public Vector3 buhs3Positions;

	public Vector3 flower1Positions;
	public Vector3 flower2Positions;
	public Vector3 flower3Positions;

	public int numberOfBushes;
	public int numberOfFlowers;


	public Dictionary<string,BaseItem> grassDictionary;
	public Dictionary<string,BaseItem> bushesDictionary;
	public Dictionary<string,BaseItem> flowersDictionary;
	public Dictionary<string,BaseItem> fenceDictionary;
	public Dictionary<string,BaseItem> pathwayDictionary;
	public Dictionary<string,BaseItem> tableDictionary;
	
	public void PauseGame ()
	{
		
		isPaused = true;
		// A time scale of 0 freezes deltaTime-driven motion and physics steps until UnPauseGame
		// restores 1.
		Time.timeScale = 0;
	}
	
	public void UnPauseGame ()
	{
		
		isPaused = false;
		
		Time.timeScale = 1;
	}
	
	
	void Awake () {
		
		// More than one tagged object means this one is a duplicate. Destroy is deferred to the
		// end of the frame, so the rest of Awake still runs on it.
		if (GameObject.FindGameObjectsWithTag("GameManager").Length > 1)
		{
			Destroy(this.gameObject);
		}
		else
		{
			DontDestroyOnLoad(this.gameObject);
		}
		// Only this copy's flag, so a duplicate leaves the surviving manager's setting alone.
		isSoundPaused = false;


		// Each dictionary is rebuilt from DataProvider whenever a manager wakes.
		grassDictionary = DataProvider.GetGrassDictionary ();
		bushesDictionary = DataProvider.GetBushesDictionary ();
		flowersDictionary =DataProvider.GetFlowerDictionary ();
		fenceDictionary = DataProvider.GetFenceDictionary ();
		pathwayDictionary = DataProvider.GetPathwayDictionary ();
		tableDictionary = DataProvider.GetTableDictionary ();
		
		
	}
	
	public void OnDestroy() {
		
		
		// No tagged manager left marks the application as quitting via the inherited flag.
		if(GameObject.FindGameObjectsWithTag("GameManager").Length < 1) //corner case in editor
		{
			GameManager.applicationIsQuitting = true;
		}
	}

	public void ShowMoreApps ()
	{
		// Shows the more-apps page only when Chartboost reports one available at the default
		// location.
		if (Chartboost.hasMoreApps (CBLocation.Default)) {
			Chartboost.showMoreApps (CBLocation.Default);
		}
	}
	
}
