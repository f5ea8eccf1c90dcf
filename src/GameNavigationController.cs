using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The start and the screen stack. Each push makes a fresh panel from its state's prefab, so a
/// panel's Start runs every time its screen opens; only the panel on top is shown.
/// </summary>
public class GameNavigationController : Singleton<GameNavigationController>
{
	public enum GameState
	{
		MainMenu,
		PrivacyPolicy,
		RateUsPanel,
		CleaningScene,
		DigingScene,
		SeedingScene,
		GrowingScene,
		MakeOverScene,
		FinalScene,
		WatchVideoPopup,
		TryLaterVideoPopup
	}

	/// <summary>
	/// One panel prefab for each GameState, in the enum's order.
	/// </summary>
	public GameObject[] panels;

	List<GameState> states = new List<GameState>();
	List<GameObject> openPanels = new List<GameObject>();

	void Start()
	{
		PushPanel(GameState.MainMenu);
	}

	public void PushPanel(GameState state)
	{
		if(openPanels.Count > 0)
		{
			openPanels[openPanels.Count - 1].SetActive(false);
		}
		GameObject panel = Instantiate(panels[(int)state]) as GameObject;
		panel.transform.parent = transform;
		panel.SetActive(true);
		states.Add(state);
		openPanels.Add(panel);
	}

	public void PopMenu()
	{
		Destroy(openPanels[openPanels.Count - 1]);
		states.RemoveAt(states.Count - 1);
		openPanels.RemoveAt(openPanels.Count - 1);
		if(openPanels.Count > 0)
		{
			openPanels[openPanels.Count - 1].SetActive(true);
		}
	}

	public void PopMenuToState(GameState state)
	{
		while(states[states.Count - 1] != state)
		{
			PopMenu();
		}
	}
}
