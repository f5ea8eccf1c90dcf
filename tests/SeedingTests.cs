/*
 * Exercises the seeding panel: category grids, grass, bush and flower picks into three ordered
 * slots, the sack that pours seeds, and locked items unlocked by a rewarded video. OpenSeeding
 * pushes the seeding state and returns the panel; picks write names into GameManager and switch
 * the colliders of main buttons and grid cells on and off, so each step gates the next, and the
 * next button waits for grass, a bush and a flower.
 */
using System.Linq;
using ChartboostSDK;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class SeedingTests : GameTest
{
	SeegdingPanel OpenSeeding()
	{
		Push(GameNavigationController.GameState.SeedingScene);
		return Round.Open<SeegdingPanel>();
	}

	[Fact]
	public void ACategoryOpensItsGridAlone()
	{
		SeegdingPanel seeding = OpenSeeding();
		// Category "2" activates the sub panel and only the third grid.
		seeding.OnTableItemCLick(Hand.Find(seeding, "2"));
		Assert.True(seeding.subScrollViewPanel.activeSelf);
		Assert.Equal(new[] { false, false, true }, seeding.subScrollViews.Select(v => v.activeSelf));
	}

	[Fact]
	public void GrassSetsTheLawnAndOpensTheBushesButtonAndTheBinClearsIt()
	{
		SeegdingPanel seeding = OpenSeeding();
		// The bushes button's collider stays off until a grass is picked.
		Assert.False(seeding.bushesMainbutton.GetComponent<BoxCollider>().enabled);
		seeding.grassItemClicked(Hand.Find(seeding, "grass2"));
		Assert.Equal("grass22", GameManager.Instance.grassName);
		Assert.Equal("grass22", seeding.grassTexture.mainTexture.name);
		// Laying a lawn hides the digged texture.
		Assert.False(seeding.diggedTexture.activeSelf);
		Assert.True(seeding.bushesMainbutton.GetComponent<BoxCollider>().enabled);
		seeding.grassItemClicked(Hand.Find(seeding, "bin"));
		Assert.Null(GameManager.Instance.grassName);
		Assert.True(seeding.grassTexture.mainTexture == null);
	}

	[Fact]
	public void BushesAndFlowersFillTheirThreeSlotsInOrderAndNextWaitsForGrassABushAndAFlower()
	{
		SeegdingPanel seeding = OpenSeeding();
		seeding.grassItemClicked(Hand.Find(seeding, "grass1"));
		seeding.bushes1Clicked(Hand.Find(seeding, "bushes2"));
		// Grass and a bush without a flower still leave next hidden.
		Assert.False(seeding.nextButton.activeSelf);
		seeding.bushes1Clicked(Hand.Find(seeding, "bushes1"));
		seeding.bushes1Clicked(Hand.Find(seeding, "bushes2"));
		seeding.flowerClicked(Hand.Find(seeding, "flower2"));
		Assert.True(seeding.nextButton.activeSelf);
		GameManager game = GameManager.Instance;
		// Bush picks fill bush1Name, bush2Name and bush3Name in click order, so repeats are
		// allowed.
		Assert.Equal(new[] { "bushes2bushes2", "bushes1bushes1", "bushes2bushes2" }, new[] { game.bush1Name, game.bush2Name, game.bush3Name });
		Assert.Equal(3, game.numberOfBushes);
		Assert.True(seeding.sack3.activeSelf && seeding.bush3Texture.activeSelf);
		Assert.Equal("flower2flower2", game.flower1Name);
		Assert.Equal("flower2flower2", seeding.pot1.GetComponent<UITexture>().mainTexture.name);
		Assert.True(seeding.flowerSack1.activeSelf);
		Assert.False(seeding.pot2.activeSelf);
		seeding.flowerClicked(Hand.Find(seeding, "flower1"));
		seeding.flowerClicked(Hand.Find(seeding, "flower2"));
		Assert.Equal(new[] { "flower2flower2", "flower1flower1", "flower2flower2" }, new[] { game.flower1Name, game.flower2Name, game.flower3Name });
		Assert.Equal("flower2flower2", seeding.pot3.GetComponent<UITexture>().mainTexture.name);
		Assert.True(seeding.flowerSack3.activeSelf && seeding.pot2.activeSelf);
		Assert.Equal(3, game.numberOfFlowers);
		// With all three bush slots full the bush grid colliders turn off, and 1.1 s later the sub
		// panel closes.
		Assert.All(seeding.bushesInGrid, c => Assert.False(c.GetComponent<BoxCollider>().enabled));
		Hand.Wait(1.1f);
		Assert.False(seeding.subScrollViewPanel.activeSelf);
		seeding.NextButtonclick();
		Round.Open<GrowingScene>();
	}

	[Fact]
	public void ASackDragsAfterOneSecondThenPoursFillsTheBarReturnsAndReopensTheGrids()
	{
		SeegdingPanel seeding = OpenSeeding();
		seeding.grassItemClicked(Hand.Find(seeding, "grass1"));
		seeding.bushes1Clicked(Hand.Find(seeding, "bushes1"));
		GameObject sack = seeding.sack1, place = sack.GetComponent<SpreadSeedSack1>().sackPlacement;
		// A sack ignores the trigger until a second after the pick: at 0.5 s OnTriggerEnter gets
		// no response, at 1.1 s it does.
		Hand.Wait(0.5f);
		Hand.Press(sack);
		Hand.DragOnto(sack, place);
		Assert.False(Hand.Touch("OnTriggerEnter", sack, place));
		Hand.Wait(0.6f);
		Assert.True(Hand.Press(sack));
		Hand.DragOnto(sack, place);
		Assert.True(Hand.Touch("OnTriggerEnter", sack, place));
		Hand.Release(sack);
		UIProgressBar bar = sack.GetComponent<SpreadSeedSack1>().progressBar.GetComponent<UIProgressBar>();
		// After release the particles start within 0.75 s and the bar is nearly full 2.9 s later;
		// a further 2.9 s hides the bar and the sack and reopens the grids and both main buttons.
		Hand.Wait(0.75f);
		Assert.True(sack.GetComponent<SpreadSeedSack1>().particle.emit);
		Hand.Wait(2.9f);
		Assert.True(bar.value > 0.99f);
		Assert.Contains("plays seedAddingSound", Printed());
		Hand.Wait(2.9f);
		Assert.False(bar.transform.parent.gameObject.activeSelf);
		Assert.False(sack.activeSelf);
		Assert.All(seeding.bushesInGrid, c => Assert.True(c.GetComponent<BoxCollider>().enabled));
		Assert.True(seeding.flowerMainbutton.GetComponent<BoxCollider>().enabled);
		Assert.True(seeding.bushesMainbutton.GetComponent<BoxCollider>().enabled);
		// The shine emitter holds two particles by the end of the pour.
		Assert.Equal(2, EmitShineParticles.Instance.GetComponent<ParticleEmitter>().particleCount);
	}

	[Fact]
	public void ALockedItemOffersTheVideoAndCancelLeavesItLocked()
	{
		SeegdingPanel seeding = OpenSeeding();
		// flower3 is locked: the click opens the popup, hides the seeding panel and stores no
		// flower.
		seeding.flowerClicked(Hand.Find(seeding, "flower3"));
		WatchVideoPopup popup = Round.Open<WatchVideoPopup>();
		Assert.False(seeding.gameObject.activeSelf);
		Assert.Null(GameManager.Instance.flower1Name);
		popup.OnCancelButtonClicked();
		Engine.Step(Hand.Frame);
		Assert.True(seeding.gameObject.activeSelf);
		// After cancel ValidateItem stays true and the lock child stays shown.
		Assert.True(GameManager.Instance.flowersDictionary["flower3"].ValidateItem());
		Assert.True(Hand.Find(seeding, "flower3").transform.GetChild(0).gameObject.activeSelf);
	}

	[Fact]
	public void AWatchedVideoUnlocksTheWholeCategoryAndItsGridShowsSo()
	{
		SeegdingPanel seeding = OpenSeeding();
		seeding.grassItemClicked(Hand.Find(seeding, "grass3"));
		Round.Open<WatchVideoPopup>().OnWatchVideoButtonClicked();
		Assert.Contains("rewarded video", Printed());
		Engine.Step(Hand.Frame);
		Assert.Null(Object.FindObjectOfType<WatchVideoPopup>());
		// Watching stores "True" under grass3_grass3 and unlocks grass3 while bushes3 stays
		// locked.
		Assert.Equal("True", PlayerPrefs.GetString("grass3_grass3"));
		Assert.False(GameManager.Instance.grassDictionary["grass3"].ValidateItem());
		Assert.True(GameManager.Instance.bushesDictionary["bushes3"].ValidateItem());
		Assert.False(Hand.Find(seeding, "grass3").transform.GetChild(0).gameObject.activeSelf);
		Assert.True(Hand.Find(seeding, "bushes3").transform.GetChild(0).gameObject.activeSelf);
		seeding.grassItemClicked(Hand.Find(seeding, "grass3"));
		Assert.Equal("grass33", GameManager.Instance.grassName);
	}

	[Fact]
	public void WithNoVideoReadyTheTryLaterNoticeOpensAndOkClosesIt()
	{
		// hasAds is set false before opening, so watching finds no video and opens the try-later
		// notice while bushes3 stays locked.
		Chartboost.hasAds = false;
		SeegdingPanel seeding = OpenSeeding();
		seeding.bushes1Clicked(Hand.Find(seeding, "bushes3"));
		Round.Open<WatchVideoPopup>().OnWatchVideoButtonClicked();
		Round.Open<TryLaterVideoPopup>().OnOKButtonClicked();
		Engine.Step(Hand.Frame);
		Assert.Null(Object.FindObjectOfType<TryLaterVideoPopup>());
		Assert.True(seeding.gameObject.activeSelf);
		Assert.True(GameManager.Instance.bushesDictionary["bushes3"].ValidateItem());
	}
}
