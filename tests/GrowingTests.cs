/*
 * Drives the growing screen through its cloud and sun tools after a given number of bushes and
 * flowers is chosen. OpenGrowing sets the choice, pushes the growing state and steps one frame
 * before returning the panel. Play then keeps using whichever single table tool is draggable until
 * the next button shows, so the recorded order proves which tools hand over and in what sequence.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class GrowingTests : GameTest
{
	GrowingScene OpenGrowing(int bushes, int flowers)
	{
		Choose(bushes, flowers);
		Push(GameNavigationController.GameState.GrowingScene);
		GrowingScene growing = Round.Open<GrowingScene>();
		Engine.Step(Hand.Frame);
		return growing;
	}

	/// <summary>Uses the tools as they hand over, one draggable at a time, and gives their order.</summary>
	static string[] Play(GrowingScene growing)
	{
		List<string> order = new List<string>();
		// The cap of 12 matches the full list of six clouds and six suns, so a hand-over that
		// never shows the next button ends the loop instead of spinning forever.
		for (int i = 0; i < 12 && !growing.nextButton.activeSelf; i++)
		{
			// Assert.Single fails when no tool or more than one tool is active with dragging
			// enabled, so each turn also checks that tools hand over strictly one at a time.
			GameObject tool = Assert.Single(growing.tableItems, t => t.activeInHierarchy && t.GetComponent<UIDragObject>().enabled);
			order.Add(tool.name);
			Round.UseTool(tool, Round.TargetOf(growing, tool));
		}
		return order.ToArray();
	}

	[Fact]
	public void OneBushAndOneFlowerShowAndTakeCloud1Sun1Cloud4Sun4ThenNextOpensTheMakeover()
	{
		GrowingScene growing = OpenGrowing(1, 1);
		Assert.Equal("grass22", growing.grassTexture.mainTexture.name);
		Assert.True(growing.bush1.activeSelf);
		Assert.False(growing.bush2.activeSelf);
		Assert.Equal("bushes1bushes1", growing.bushesTexture[0].mainTexture.name);
		Assert.True(growing.pots[0].gameObject.activeSelf);
		Assert.False(growing.pots[1].gameObject.activeSelf);
		Assert.Equal("flower1flower1", growing.flowerBuds[0].mainTexture.name);
		Assert.Equal("flower1flower1", growing.flowers[0].mainTexture.name);
		// With one bush and one flower only the first and fourth pairs run, each cloud before its
		// sun.
		Assert.Equal(new[] { "Cloud1", "Sun1", "Cloud4", "Sun4" }, Play(growing));
		growing.OnNextButtonClick();
		Round.Open<MakeOverPanel>();
	}

	[Fact]
	public void TwoBushesAndTwoFlowersTakeTheSecondRoundsOnly()
	{
		// Counts of two add the Cloud2/Sun2 and Cloud5/Sun5 pairs to the one-count order.
		Assert.Equal(new[] { "Cloud1", "Sun1", "Cloud2", "Sun2", "Cloud4", "Sun4", "Cloud5", "Sun5" }, Play(OpenGrowing(2, 2)));
	}

	[Fact]
	public void ThreeBushesAndThreeFlowersTakeEveryToolInTurn()
	{
		string[] all = { "Cloud1", "Sun1", "Cloud2", "Sun2", "Cloud3", "Sun3", "Cloud4", "Sun4", "Cloud5", "Sun5", "Cloud6", "Sun6" };
		Assert.Equal(all, Play(OpenGrowing(3, 3)));
	}

	[Fact]
	public void HoldingFillsTheBarAndFadesTheHoleLettingGoPausesItAndTheDoneToolMovesAsideAndHandsOver()
	{
		GrowingScene growing = OpenGrowing(1, 1);
		GameObject cloud = growing.tableItems[0], hole = Round.TargetOf(growing, cloud);
		ApplyCloud1 rain = cloud.transform.GetChild(0).GetComponent<ApplyCloud1>();
		UIProgressBar bar = rain.progressBar.GetComponent<UIProgressBar>();
		Assert.False(Hand.Press(growing.tableItems[1]));
		Assert.True(Hand.Press(cloud));
		Hand.DragOnto(cloud, hole);
		Assert.True(rain.particle.emit);
		Assert.Contains("plays rainingSound", Printed());
		// 100 stay ticks while held bring the bar, the hole alpha and the seed alpha all to 0.5,
		// so a full fill takes about 200 ticks.
		for (int i = 0; i < 100; i++) Hand.Touch("OnTriggerStay", rain.gameObject, hole);
		Assert.Equal(0.5f, bar.value, 3);
		Assert.Equal(0.5f, hole.GetComponent<UITexture>().alpha, 3);
		Assert.Equal(0.5f, rain.seed.alpha, 3);
		Hand.Release(cloud);
		Assert.False(rain.particle.emit);
		// Ticks after release add no progress, and pressing again resumes from 0.5 rather than
		// resetting.
		for (int i = 0; i < 10; i++) Hand.Touch("OnTriggerStay", rain.gameObject, hole);
		Assert.Equal(0.5f, bar.value, 3);
		Hand.Press(cloud);
		Assert.Equal(0.5f, bar.value, 3);
		int steps = 0;
		while (steps < 400 && Hand.Touch("OnTriggerStay", rain.gameObject, hole)) steps++;
		Assert.InRange(steps, 100, 102);
		Assert.False(bar.transform.parent.gameObject.activeSelf);
		// After 0.8 s the finished cloud sits at its placement position and refuses presses; 0.3 s
		// later it is hidden and the sun accepts a press.
		Hand.Wait(0.8f);
		Assert.True(Vector3.Distance(rain.cloudPlacementPosition.transform.position, cloud.transform.position) < 0.001f);
		Assert.False(Hand.Press(cloud));
		Hand.Wait(0.3f);
		Assert.False(cloud.activeSelf);
		Assert.True(Hand.Press(growing.tableItems[1]));
	}
}
