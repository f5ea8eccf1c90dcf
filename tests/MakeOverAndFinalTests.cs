/*
 * Covers the makeover screen and the final screen that follows it. OpenMakeOver chooses two bushes
 * and one flower, pushes the makeover state and returns the panel; picks there write names into
 * GameManager, and Next copies the six dragged positions into it. The final screen reads those
 * saved names and positions back to rebuild the garden, and later tests check its ad timing and
 * the navigation of its buttons.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class MakeOverAndFinalTests : GameTest
{
	MakeOverPanel OpenMakeOver()
	{
		// Two bushes and one flower: bush2 shows, while bush3 and the second pot stay hidden.
		Choose(2, 1);
		Push(GameNavigationController.GameState.MakeOverScene);
		return Round.Open<MakeOverPanel>();
	}

	[Fact]
	public void TheMakeoverShowsTheGardenAndItsPicksSetTheirTexturesAndNames()
	{
		MakeOverPanel makeOver = OpenMakeOver();
		Assert.Equal("grass22", makeOver.grassTexture.mainTexture.name);
		Assert.True(makeOver.bush2.activeSelf);
		Assert.False(makeOver.bush3.activeSelf);
		Assert.Equal("bushes2bushes2", makeOver.bushesTexture[1].mainTexture.name);
		Assert.Equal("flower1flower1", makeOver.flowers[0].mainTexture.name);
		Assert.False(makeOver.pots[1].gameObject.activeSelf);
		// The string "1" activates the second sub grid alone.
		makeOver.OnClickTableItem("1");
		Assert.Equal(new[] { false, true, false }, makeOver.subScrollViews.Select(v => v.activeSelf));
		makeOver.fenceItemClicked(Hand.Find(makeOver, "fence2"));
		makeOver.pathwayItemClicked(Hand.Find(makeOver, "pathway1"));
		makeOver.FurnitureItemClicked(Hand.Find(makeOver, "table2"));
		GameManager game = GameManager.Instance;
		// Each pick is stored on GameManager and shown on the matching garden texture under the
		// same name.
		Assert.Equal(new[] { "fence2fence2", "pathway1pathway1", "table2table2" }, new[] { game.fenceName, game.pathwayName, game.tableName });
		Assert.Equal(new[] { "fence2fence2", "pathway1pathway1", "table2table2" }, makeOver.gardenItems.Select(t => t.mainTexture.name));
		// The bin inside the pathway grid clears only the pathway name and texture, leaving fence
		// and table as they were.
		makeOver.pathwayItemClicked(Hand.Find(makeOver.subScrollViews[1].transform, "bin"));
		Assert.Null(game.pathwayName);
		Assert.True(makeOver.gardenItems[1].mainTexture == null);
	}

	[Fact]
	public void ALockedTableOffersTheVideoWhichUnlocksTheTablesAlone()
	{
		MakeOverPanel makeOver = OpenMakeOver();
		// table3 is locked, so the click opens the video popup; watching hides the lock child of
		// the third table only, the third fence keeping its lock.
		makeOver.FurnitureItemClicked(Hand.Find(makeOver, "table3"));
		Round.Open<WatchVideoPopup>().OnWatchVideoButtonClicked();
		Engine.Step(Hand.Frame);
		Assert.False(makeOver.tableInGrid[2].transform.GetChild(0).gameObject.activeSelf);
		Assert.True(makeOver.fenceInGrid[2].transform.GetChild(0).gameObject.activeSelf);
		makeOver.FurnitureItemClicked(Hand.Find(makeOver, "table3"));
		Assert.Equal("table3table3", GameManager.Instance.tableName);
	}

	[Fact]
	public void NextSavesTheSixPositionsAndOpensTheFinalScreen()
	{
		MakeOverPanel makeOver = OpenMakeOver();
		Vector3 start = makeOver.bush1.transform.localPosition;
		Hand.Press(makeOver.bush1);
		// A drag of (0.1, -0.1, 0) must show up as start plus that delta in the saved bush1
		// position.
		makeOver.bush1.SendMessage("OnDrag", new Vector3(0.1f, -0.1f, 0f));
		makeOver.OnNextButtonClick();
		GameManager game = GameManager.Instance;
		Assert.Equal(start + new Vector3(0.1f, -0.1f, 0f), game.buhs1Positions);
		Assert.Equal(makeOver.bush3.transform.localPosition, game.buhs3Positions);
		Assert.Equal(makeOver.pots[2].transform.localPosition, game.flower3Positions);
		Round.Open<FinalPanelScript>();
	}

	[Fact]
	public void TheFinalScreenRebuildsTheGardenAtTheSavedPositionsAndCelebrates()
	{
		Choose(1, 2);
		GameManager game = GameManager.Instance;
		// No pathway is picked here, so the middle garden item must end without a texture.
		game.buhs1Positions = new Vector3(0.3f, 0.1f, 0f);
		game.flower2Positions = new Vector3(-0.2f, -0.5f, 0f);
		game.fenceName = "fence3fence3";
		game.tableName = "table1table1";
		Push(GameNavigationController.GameState.FinalScene);
		FinalPanelScript final = Round.Open<FinalPanelScript>();
		Assert.Equal(game.buhs1Positions, final.bush1.transform.localPosition);
		Assert.Equal(game.flower2Positions, final.pots[1].transform.localPosition);
		Assert.Equal("grass22", final.grassTexture.mainTexture.name);
		Assert.True(final.bush1.activeSelf);
		Assert.False(final.bush2.activeSelf);
		Assert.Equal("flower2flower2", final.flowers[1].mainTexture.name);
		Assert.False(final.pots[2].gameObject.activeSelf);
		Assert.Equal("fence3fence3", final.gardenItems[0].mainTexture.name);
		Assert.True(final.gardenItems[1].mainTexture == null);
		Assert.Equal("table1table1", final.gardenItems[2].mainTexture.name);
		// Opening the final screen emits one celebration particle.
		Assert.Equal(1, EmitCelebrationParticle.Instance.GetComponent<ParticleEmitter>().particleCount);
	}

	[Fact]
	public void TheFirstRoundsAdComesAfterTenSecondsAndLaterOnesAfterFive()
	{
		Choose(1, 1);
		Push(GameNavigationController.GameState.FinalScene);
		Round.Open<FinalPanelScript>();
		// The first final screen marks the first session played and shows its interstitial between
		// 9.8 and 10.1 s; the next one between 4.8 and 5.1 s.
		Assert.True(AdvertisementManager.Instance.firstSessionPlayed);
		Hand.Wait(9.8f);
		Assert.DoesNotContain("interstitial", Printed());
		Hand.Wait(0.3f);
		Assert.Contains("interstitial", Printed());
		Push(GameNavigationController.GameState.FinalScene);
		Round.Open<FinalPanelScript>();
		Hand.Wait(4.8f);
		Assert.DoesNotContain("interstitial", Printed());
		Hand.Wait(0.3f);
		Assert.Contains("interstitial", Printed());
	}

	[Fact]
	public void HomeHidesTheBannerAndGoesToTheMenuPlayAgainToCleaningMoreAndShareToTheirServices()
	{
		Choose(1, 1);
		Round.Open<MainMenuPanel>().OnClickPlay();
		CleaningPanel cleaning = Round.Open<CleaningPanel>();
		// Digging and final are pushed over the cleaning panel, so play again must return to that
		// same cleaning panel and drop the digging one.
		Push(GameNavigationController.GameState.DigingScene);
		Push(GameNavigationController.GameState.FinalScene);
		FinalPanelScript final = Round.Open<FinalPanelScript>();
		final.OnMoreAgainButton();
		final.OnSharingButton();
		string printed = Printed();
		Assert.Contains("more apps page", printed);
		Assert.Contains("[Share] a screenshot with \"Hey, Checkout this awesome game", printed);
		final.OnPlayAgainButton();
		Engine.Step(Hand.Frame);
		Assert.True(cleaning.gameObject.activeSelf);
		Assert.Null(Object.FindObjectOfType<DiggingPanel>());
		// Play again leaves the banner alone; home hides it and destroys both the cleaning panel
		// and the final screen.
		Assert.DoesNotContain("banner hidden", Printed());
		Push(GameNavigationController.GameState.FinalScene);
		Round.Open<FinalPanelScript>().OnHomeButton();
		Round.Open<MainMenuPanel>();
		Assert.Contains("banner hidden", Printed());
		Assert.True(cleaning == null);
		Assert.Null(Object.FindObjectOfType<FinalPanelScript>());
	}
}
