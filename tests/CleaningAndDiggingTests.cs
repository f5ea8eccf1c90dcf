/*
 * Drives the cleaning and digging screens of a fresh scene from GameTest, calling their handlers
 * directly and stepping frames with Hand. Sounds, banners and ads show only as printed lines, so
 * the checks read them back through Printed(). Delays are checked by waiting just short of the
 * expected time and then just past it.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class CleaningAndDiggingTests : GameTest
{
	CleaningPanel OpenCleaning()
	{
		Round.Open<MainMenuPanel>().OnClickPlay();
		return Round.Open<CleaningPanel>();
	}

	[Fact]
	public void AFirstRoundShowsNextAtTheFourteenthTrashItemAndNextOpensDigging()
	{
		CleaningPanel cleaning = OpenCleaning();
		Assert.Contains("banner shown", Printed());
		Transform[] trash = Hand.Find(cleaning, "Trash").transform.Cast<Transform>().ToArray();
		Assert.Equal(14, trash.Length);
		// Only thirteen clicks come first, so the check after them catches Next appearing on
		// exactly the fourteenth item and no earlier.
		for (int i = 0; i < 13; i++) cleaning.OnTrashItemClicked(trash[i].gameObject);
		Assert.False(cleaning.nextBtn.activeSelf);
		cleaning.OnTrashItemClicked(trash[13].gameObject);
		Assert.True(cleaning.nextBtn.activeSelf);
		Assert.All(trash, t => Assert.False(t.gameObject.activeSelf));
		// The stub AudioSource prints one line for each PlayOneShot, so fourteen matches show that
		// every click played its sound once, none dropped or doubled.
		Assert.Equal(14, Regex.Matches(Printed(), "plays once trashSound").Count);
		// Five seconds covers the three-second delay a returning player gets, so no interstitial
		// here shows that a first session gets none.
		Hand.Wait(5f);
		Assert.DoesNotContain("interstitial", Printed());
		cleaning.NextButtonclick();
		Round.Open<DiggingPanel>();
	}

	[Fact]
	public void AReturningPlayerSeesNextAtOnceAndTheMainMenuAdThreeSecondsLater()
	{
		AdvertisementManager.Instance.firstSessionPlayed = true;
		CleaningPanel cleaning = OpenCleaning();
		Assert.True(cleaning.nextBtn.activeSelf);
		// 2.9 and then 0.2 seconds bracket the three-second delay: the ad must still be absent at
		// 2.9 s and present by 3.1 s.
		Hand.Wait(2.9f);
		Assert.DoesNotContain("interstitial", Printed());
		Hand.Wait(0.2f);
		Assert.Contains("interstitial", Printed());
	}

	DiggingPanel OpenDigging(out FingerContainer finger)
	{
		// The digging state is pushed directly, without playing the cleaning screen first.
		Push(GameNavigationController.GameState.DigingScene);
		DiggingPanel digging = Round.Open<DiggingPanel>();
		finger = Object.FindObjectOfType<FingerContainer>();
		return digging;
	}

	[Fact]
	public void TheFingerTrailsThePointerAtTenUnitsASecond()
	{
		OpenDigging(out FingerContainer finger);
		Vector3 start = finger.transform.position;
		Hand.PointAt(new Vector3(1f, 0.9f, 0f));
		Engine.Step(Hand.Frame);
		// At ten units a second, the 0.2 asserted after one frame ties the finger's speed to
		// Hand.Frame, so changing either breaks this check.
		Assert.Equal(0.2f, Vector3.Distance(start, finger.transform.position), 3);
		Hand.Wait(1f);
		// At ten units a second, one second closes a gap of up to ten units, and once the finger
		// is within a step, MoveTowards returns the target itself.
		Assert.True(Vector3.Distance(new Vector3(1f, 0.9f, 0f), finger.transform.position) < 0.01f);
	}

	[Fact]
	public void AHoleCountsOnceShowsItsMudEmitsAndTheHintsComeBackAfterTwoSeconds()
	{
		DiggingPanel digging = OpenDigging(out FingerContainer finger);
		GameObject hole = Hand.Find(digging, "Hole6");
		Round.MoveFinger(finger, hole);
		Assert.True(Hand.Touch("OnTriggerEnter", finger.gameObject, hole));
		Assert.False(Hand.Touch("OnTriggerEnter", finger.gameObject, hole));
		Assert.Equal(1, GameManager.Instance.digNumber);
		Assert.True(hole.transform.GetChild(0).gameObject.activeSelf);
		// The stub emitter counts each Emit call, so a count of one means a single burst for this
		// hole.
		Assert.Equal(1, EmitDiggingParticle.Instance.GetComponent<ParticleEmitter>().particleCount);
		Assert.All(finger.gestures, g => Assert.False(g.activeSelf));
		// 1.9 and then 0.2 seconds bracket the two-second delay, after which exactly one hint
		// gesture is shown again.
		Hand.Wait(1.9f);
		Assert.All(finger.gestures, g => Assert.False(g.activeSelf));
		Hand.Wait(0.2f);
		Assert.Single(finger.gestures, g => g.activeSelf);
	}

	[Fact]
	public void TheSixteenthHoleBringsTheShineAndNextWhichOpensSeeding()
	{
		DiggingPanel digging = OpenDigging(out FingerContainer finger);
		Transform[] holes = Hand.Find(digging, "Holes").transform.Cast<Transform>().ToArray();
		ParticleEmitter shine = EmitShineParticles.Instance.GetComponent<ParticleEmitter>();
		for (int i = 0; i < 16; i++)
		{
			// This is checked before each hole, so Next showing before the sixteenth dig fails the
			// test.
			Assert.False(finger.nextButton.activeSelf);
			Round.MoveFinger(finger, holes[i].gameObject);
			Hand.Touch("OnTriggerEnter", finger.gameObject, holes[i].gameObject);
			// Each hole gets both the trigger and a direct OnDigged call, and the count of sixteen
			// dig sounds below must still hold.
			digging.OnDigged(holes[i].gameObject);
		}
		Assert.True(finger.nextButton.activeSelf);
		Assert.Equal(1, shine.particleCount);
		Assert.Equal(16, Regex.Matches(Printed(), "plays once diggingSound").Count);
		Hand.Wait(3f);
		Assert.All(finger.gestures, g => Assert.False(g.activeSelf));
		Round.MoveFinger(finger, finger.nextButton);
		Hand.Touch("OnTriggerEnter", finger.gameObject, finger.nextButton);
		Assert.False(finger.gameObject.activeSelf);
		digging.NextButtonclick();
		Round.Open<SeegdingPanel>();
	}
}
