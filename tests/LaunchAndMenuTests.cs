/*
 * Checks start-up and the main menu: the item catalogues and their lock state, background music,
 * the one-instance rule of the managers and each menu button's effect. Each test opens panels
 * through Round.Open, and the helper OpenRateUs opens the rate panel from the feedback button and
 * clears earlier output so later checks see only what the star and rate calls print.
 */
using System.Collections.Generic;
using System.Linq;
using ChartboostSDK;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class LaunchAndMenuTests : GameTest
{
	[Fact]
	public void LaunchLoadsTheCataloguesWithTheThirdItemLockedPlaysTheMusicAndShowsTheMenu()
	{
		GameManager game = GameManager.Instance;
		var catalogues = new[] { game.grassDictionary, game.bushesDictionary, game.flowersDictionary, game.fenceDictionary, game.pathwayDictionary, game.tableDictionary };
		foreach (Dictionary<string, BaseItem> catalogue in catalogues)
		{
			BaseItem[] items = catalogue.Values.ToArray();
			// Each of the six catalogues holds three items; the second item's PlayerPrefs key,
			// name and imageName joined by an underscore, reads "True", and ValidateItem is true
			// only for the third item.
			Assert.Equal(3, items.Length);
			Assert.Equal("True", PlayerPrefs.GetString(items[1].name + "_" + items[1].imageName));
			Assert.Equal(new[] { false, false, true }, items.Select(i => i.ValidateItem()));
		}
		AudioSource music = SoundManager.Instance.GetComponent<AudioSource>();
		Assert.Equal("gameBGSound", music.clip.name);
		Assert.True(music.isPlaying);
		Assert.False(music.mute);
		Assert.True(Object.FindObjectOfType<MainMenuPanel>().gameObject.activeInHierarchy);
	}

	[Fact]
	public void ASecondTaggedManagerDestroysItselfAndTheFirstStaysTheInstance()
	{
		GameManager first = GameManager.Instance;
		// The copy carries the same tag, so after one frame a single tagged object remains and
		// Instance still returns the first.
		GameObject second = new GameObject("GameManager") { tag = "GameManager" };
		second.AddComponent<GameManager>();
		Engine.Step(Hand.Frame);
		// Comparing with == null uses Unity's overloaded equality, which reports a destroyed
		// object as null although the C# reference remains.
		Assert.True(second == null);
		Assert.Single(GameObject.FindGameObjectsWithTag("GameManager"));
		Assert.Same(first, GameManager.Instance);
	}

	[Fact]
	public void OnceTheLastManagerIsGoneInstanceGivesNull()
	{
		// Destroy takes effect at the end of the frame, hence the step before Instance is read.
		Object.Destroy(GameManager.Instance.gameObject);
		Engine.Step(Hand.Frame);
		Assert.Null(GameManager.Instance);
	}

	[Fact]
	public void AManagerMissingFromTheSceneIsMadeOnFirstUse()
	{
		// With the scene's emitter removed, Instance must build a new one whose first emit yields
		// exactly one particle.
		Object.Destroy(Object.FindObjectOfType<EmitShineParticles>().gameObject);
		Engine.Step(Hand.Frame);
		EmitShineParticles.Instance.EmitTheParticles();
		Assert.Equal(1, EmitShineParticles.Instance.GetComponent<ParticleEmitter>().particleCount);
	}

	[Fact]
	public void PlayOpensTheCleaningScreenWithAButtonSound()
	{
		MainMenuPanel menu = Round.Open<MainMenuPanel>();
		// Reading Printed() here leaves the later check to see only output from the play click.
		Printed();
		menu.OnClickPlay();
		Round.Open<CleaningPanel>();
		Assert.Contains("plays once buttonClickSound", Printed());
		Assert.False(menu.gameObject.activeSelf);
	}

	[Fact]
	public void ThePrivacyPolicyOpensAndOkBringsTheMenuBack()
	{
		MainMenuPanel menu = Round.Open<MainMenuPanel>();
		menu.OnClickPrivacyPolicy();
		Round.Open<PrivacyPolicyPanel>().OnOkButtonClicked();
		Engine.Step(Hand.Frame);
		Assert.Null(Object.FindObjectOfType<PrivacyPolicyPanel>());
		Assert.True(menu.gameObject.activeSelf);
	}

	[Fact]
	public void MoreGamesShowsTheMoreAppsPageOnlyWhenTheNetworkHasOne()
	{
		MainMenuPanel menu = Round.Open<MainMenuPanel>();
		menu.OnClickMoreGames();
		Assert.Contains("more apps page", Printed());
		// With hasAds false the same click must print nothing about the page.
		Chartboost.hasAds = false;
		menu.OnClickMoreGames();
		Assert.DoesNotContain("more apps page", Printed());
	}

	[Fact]
	public void TheSoundButtonFlipsTheListenerVolumeAndItsIcons()
	{
		MainMenuPanel menu = Round.Open<MainMenuPanel>();
		// Each press toggles AudioListener.volume between 0 and 1 and swaps which of the two icons
		// is active.
		menu.SoundOnBtnCallBack();
		Assert.Equal(0f, AudioListener.volume);
		Assert.True(menu.musicOff.activeSelf);
		Assert.False(menu.musicOn.activeSelf);
		menu.SoundOnBtnCallBack();
		Assert.Equal(1f, AudioListener.volume);
		Assert.False(menu.musicOff.activeSelf);
		Assert.True(menu.musicOn.activeSelf);
	}

	RateScript OpenRateUs()
	{
		Round.Open<MainMenuPanel>().OnClickFeedBack();
		RateScript rate = Round.Open<RateScript>();
		Printed();
		return rate;
	}

	[Fact]
	public void StarsFillUpToTheOneTappedAndNotNowLogsAndCloses()
	{
		RateScript rate = OpenRateUs();
		// Tapping 4 then 3 shows the fill follows the latest tap: stars one to three full, four
		// and five empty.
		rate.btnStarClicked(Hand.Find(rate, "4"));
		rate.btnStarClicked(Hand.Find(rate, "3"));
		string[] stars = rate.starsRoot.transform.Cast<Transform>().Select(s => s.GetComponent<UITexture>().mainTexture.name).ToArray();
		Assert.Equal(new[] { "fullStar", "fullStar", "fullStar", "emptyStar", "emptyStar" }, stars);
		rate.btnNotNow();
		Engine.Step(Hand.Frame);
		// Not now logs a Feedback event and the rate panel is gone one frame later, leaving the
		// menu shown.
		Assert.Contains("event Feedback / Not Now / No Feedback / 0", Printed());
		Assert.Null(Object.FindObjectOfType<RateScript>());
		Assert.True(Object.FindObjectOfType<MainMenuPanel>().gameObject.activeSelf);
	}

	[Fact]
	public void TwoStarsOpenAnEscapedFeedbackMailAndThreeTheStorePage()
	{
		RateScript rate = OpenRateUs();
		// Two stars lead to the mail, three to the store page.
		rate.btnStarClicked(Hand.Find(rate, "2"));
		rate.btnRate();
		string mail = Printed();
		Assert.Contains("event Feedback / Rate / Email / 0", mail);
		string url = mail.Split('\n').Single(l => l.Contains("opens mailto:")).Trim();
		Assert.StartsWith("[Application] opens mailto:info@gamestudio.example?subject=Deficiencies%20in%20", url);
		Assert.Contains("&body=Hello!%20Following%20is%20what%20you%20think", url);
		Assert.EndsWith("%0A", url);
		// Spaces must appear as %20, never as plus signs, and the body ends in an escaped newline,
		// %0A.
		Assert.DoesNotContain("+", url);

		rate = OpenRateUs();
		rate.btnStarClicked(Hand.Find(rate, "3"));
		rate.btnRate();
		string store = Printed();
		Assert.Contains("event Feedback / Rate / Store / 0", store);
		Assert.Contains("opens market://details?id=", store);
	}
}
