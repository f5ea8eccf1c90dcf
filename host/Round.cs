// One round played as a player would, screen by screen: the scene's buttons call the panels'
// handlers, presses, drags and triggers go through Hand. Each screen says what it does.
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Round
{
	static readonly string[] targets = { "DiggedHole1", "seed1", "DiggedHole2", "seed2", "DiggedHole3", "seed3", "Flowerbud1", "flower1", "Flowerbud2", "flower2", "Flowerbud3", "flower3" };

	public static void Play()
	{
		MainMenu();
		Open<MainMenuPanel>().OnClickPlay();
		Clean();
		Dig();
		Seed();
		Grow();
		MakeOver();
		Final();
	}

	/// <summary>Runs a frame, so that a screen just opened starts, and gives its panel.</summary>
	public static T Open<T>() where T : BasePanel
	{
		Engine.Step(Hand.Frame);
		T panel = Object.FindObjectOfType<T>();
		if (panel == null) throw new InvalidOperationException(typeof(T).Name + " is not open");
		return panel;
	}

	static void Say(string what) { Console.WriteLine("== " + what); }

	public static void MainMenu()
	{
		Say("Main menu: sound off and on, more games, privacy policy, rate us with four stars");
		MainMenuPanel menu = Open<MainMenuPanel>();
		menu.SoundOnBtnCallBack();
		menu.SoundOnBtnCallBack();
		menu.OnClickMoreGames();
		menu.OnClickPrivacyPolicy();
		Open<PrivacyPolicyPanel>().OnOkButtonClicked();
		menu.OnClickFeedBack();
		RateScript rate = Open<RateScript>();
		rate.btnStarClicked(Hand.Find(rate, "4"));
		rate.btnRate();
	}

	public static void Clean()
	{
		Say("Cleaning: the trash cleared item by item");
		CleaningPanel cleaning = Open<CleaningPanel>();
		foreach (Transform trash in Hand.Find(cleaning, "Trash").transform) cleaning.OnTrashItemClicked(trash.gameObject);
		Console.WriteLine("Next shown: " + cleaning.nextBtn.activeSelf);
		cleaning.NextButtonclick();
	}

	public static void Dig()
	{
		Say("Digging: the finger digs the 16 holes");
		DiggingPanel digging = Open<DiggingPanel>();
		FingerContainer finger = Object.FindObjectOfType<FingerContainer>();
		foreach (Transform hole in Hand.Find(digging, "Holes").transform)
		{
			if (hole.name == "Hole9") Pause(finger);
			MoveFinger(finger, hole.gameObject);
			if (Hand.Touch("OnTriggerEnter", finger.gameObject, hole.gameObject)) digging.OnDigged(hole.gameObject);
		}
		Console.WriteLine("Holes dug: " + GameManager.Instance.digNumber + ", Next shown: " + finger.nextButton.activeSelf);
		MoveFinger(finger, finger.nextButton);
		Hand.Touch("OnTriggerEnter", finger.gameObject, finger.nextButton);
		digging.NextButtonclick();
	}

	/// <summary>The game paused for a second while the pointer moves: the finger waits.</summary>
	static void Pause(FingerContainer finger)
	{
		Vector3 before = finger.transform.position;
		GameManager.Instance.PauseGame();
		Hand.PointAt(new Vector3(0f, 0.9f, 0f));
		Hand.Wait(1f);
		Console.WriteLine("Paused for 1 s; the finger moved " + Vector3.Distance(before, finger.transform.position));
		GameManager.Instance.UnPauseGame();
	}

	/// <summary>Points at the target and waits until the finger, which trails the pointer, is on it.</summary>
	public static void MoveFinger(FingerContainer finger, GameObject target)
	{
		Hand.PointAt(target.transform.position);
		for (int i = 0; i < 100 && Vector3.Distance(finger.transform.position, target.transform.position) > 0.01f; i++) Engine.Step(Hand.Frame);
	}

	public static void Seed()
	{
		Say("Seeding: the locked third grass through a video, a bush and a flower, each sown");
		SeegdingPanel seeding = Open<SeegdingPanel>();
		seeding.OnTableItemCLick(Hand.Find(seeding, "0"));
		seeding.grassItemClicked(Hand.Find(seeding, "grass3"));
		Open<WatchVideoPopup>().OnWatchVideoButtonClicked();
		Engine.Step(Hand.Frame);
		seeding.grassItemClicked(Hand.Find(seeding, "grass3"));
		Console.WriteLine("Grass: " + GameManager.Instance.grassName);
		seeding.OnTableItemCLick(Hand.Find(seeding, "1"));
		seeding.bushes1Clicked(Hand.Find(seeding, "bushes1"));
		Sow(seeding.sack1);
		seeding.OnTableItemCLick(Hand.Find(seeding, "2"));
		seeding.flowerClicked(Hand.Find(seeding, "flower2"));
		Sow(seeding.flowerSack1);
		Console.WriteLine("Bush: " + GameManager.Instance.bush1Name + ", flower: " + GameManager.Instance.flower1Name);
		seeding.NextButtonclick();
	}

	/// <summary>Waits until the sack can be dragged, drops it on its place and waits until it has poured and gone.</summary>
	public static void Sow(GameObject sack)
	{
		Hand.Wait(1.1f);
		GameObject place = sack.GetComponent<SpreadSeedSack1>().sackPlacement;
		Hand.Press(sack);
		Hand.DragOnto(sack, place);
		Hand.Touch("OnTriggerEnter", sack, place);
		Hand.Release(sack);
		Hand.Wait(6.6f);
	}

	public static void Grow()
	{
		Say("Growing: each tool in turn, held over its target");
		GrowingScene growing = Open<GrowingScene>();
		Engine.Step(Hand.Frame);
		for (int tools = 0; tools < 12 && !growing.nextButton.activeSelf; tools++)
		{
			GameObject tool = Array.Find(growing.tableItems, t => t.activeInHierarchy && t.GetComponent<UIDragObject>().enabled);
			if (tool == null) throw new InvalidOperationException("no tool can be dragged");
			GameObject target = TargetOf(growing, tool);
			Console.WriteLine(tool.name + " over " + target.tag);
			UseTool(tool, target);
		}
		growing.OnNextButtonClick();
	}

	/// <summary>What the tool works on: a hole, a seed, a bud or a flower, found by its tag.</summary>
	public static GameObject TargetOf(GrowingScene growing, GameObject tool)
	{
		return Hand.FindWithTag(growing, targets[Array.IndexOf(growing.tableItems, tool)]);
	}

	/// <summary>
	/// Presses the tool, holds it over the target until it is done (some 200 physics steps), lets go and
	/// waits for the hand-over.
	/// </summary>
	public static void UseTool(GameObject tool, GameObject target)
	{
		Hand.Press(tool);
		Hand.DragOnto(tool, target);
		GameObject head = tool.transform.GetChild(0).gameObject;
		for (int i = 0; i < 400 && Hand.Touch("OnTriggerStay", head, target); i++) Engine.Step(Hand.Frame);
		Hand.Release(tool);
		Hand.Wait(1.1f);
	}

	public static void MakeOver()
	{
		Say("Makeover: a fence, a pathway and a table; the first bush moved");
		MakeOverPanel makeOver = Open<MakeOverPanel>();
		makeOver.OnClickTableItem("0");
		makeOver.fenceItemClicked(Hand.Find(makeOver, "fence1"));
		makeOver.OnClickTableItem("1");
		makeOver.pathwayItemClicked(Hand.Find(makeOver, "pathway2"));
		makeOver.OnClickTableItem("2");
		makeOver.FurnitureItemClicked(Hand.Find(makeOver, "table1"));
		Hand.Press(makeOver.bush1);
		makeOver.bush1.SendMessage("OnDrag", new Vector3(0.1f, -0.1f, 0f));
		Hand.Release(makeOver.bush1);
		makeOver.OnNextButtonClick();
	}

	public static void Final()
	{
		Say("Final: the finished garden, the celebration, an ad after 10 s, share, more apps, home");
		FinalPanelScript final = Open<FinalPanelScript>();
		Hand.Wait(10.1f);
		final.OnSharingButton();
		final.OnMoreAgainButton();
		final.OnHomeButton();
		Open<MainMenuPanel>();
		Say("Back at the main menu");
	}
}
