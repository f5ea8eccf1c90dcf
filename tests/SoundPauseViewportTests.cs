/*
 * Checks the sound manager's loop and one-shot sources and its mute state, pausing of timers and
 * motion, and how the viewport camera tracks its corner transforms. Sound tests call SoundManager
 * directly; the pause test opens cleaning then digging so the finger and the ad timer are running;
 * the viewport test sets the screen size and restores it in a finally block.
 */
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class SoundPauseViewportTests : GameTest
{
	[Fact]
	public void ToolLoopsStopEachOtherAndOneShotsPlayOverTheMusic()
	{
		SoundManager sound = SoundManager.Instance;
		AudioSource music = sound.GetComponent<AudioSource>();
		sound.PlayRainingSound();
		// Sun rays replace raining on the shared loop source.
		sound.PlaySunRaysSound();
		Assert.Equal("sunRaysSound", sound.inGameLoopAudioSource.clip.name);
		Assert.True(sound.inGameLoopAudioSource.isPlaying);
		// With seedAddingSound null, the call still stops the loop source.
		sound.seedAddingSound = null;
		sound.PlaySeedsAddingSound();
		Assert.False(sound.inGameLoopAudioSource.isPlaying);
		Printed();
		sound.PlayPopUpSound();
		Assert.Contains("plays once popUpSound", Printed());
		// One-shots leave the music source playing its own clip.
		Assert.True(music.isPlaying);
		Assert.Equal("gameBGSound", music.clip.name);
	}

	[Fact]
	public void MuteAndUnmuteKeepIsSoundAndReachTheToolLoopAndAMutedManagerStartsMuted()
	{
		SoundManager sound = SoundManager.Instance;
		sound.PlayMuteSound();
		sound.PlayRainingSound();
		Assert.False(sound.isSound);
		Assert.True(sound.GetComponent<AudioSource>().mute);
		// Mute sets isSound false and mutes the music; a loop started while muted still plays,
		// printed as muted.
		Assert.Contains("plays rainingSound (muted)", Printed());
		sound.PlayUnMuteSound();
		Assert.True(sound.isSound);
		Assert.False(sound.GetComponent<AudioSource>().mute);
		Assert.False(sound.inGameLoopAudioSource.mute);

		GameObject other = new GameObject("Sound");
		// Built inactive so isSound and the loop source are set before Awake runs on activation;
		// the manager then starts with both sources muted.
		other.SetActive(false);
		SoundManager muted = other.AddComponent<SoundManager>();
		muted.isSound = false;
		muted.inGameLoopAudioSource = other.AddComponent<AudioSource>();
		other.SetActive(true);
		Engine.Step(Hand.Frame);
		Assert.True(other.GetComponent<AudioSource>().mute);
		Assert.True(muted.inGameLoopAudioSource.mute);
	}

	[Fact]
	public void PauseStopsTimersAndMotionAndUnpauseStartsThemAgain()
	{
		// firstSessionPlayed is set so the ad timer runs under the later-round rule.
		AdvertisementManager.Instance.firstSessionPlayed = true;
		Push(GameNavigationController.GameState.CleaningScene);
		Round.Open<CleaningPanel>();
		Push(GameNavigationController.GameState.DigingScene);
		Round.Open<DiggingPanel>();
		FingerContainer finger = Object.FindObjectOfType<FingerContainer>();
		GameManager.Instance.PauseGame();
		Assert.True(GameManager.Instance.isPaused);
		Vector3 held = finger.transform.position;
		// While paused, pointing and waiting 5 s leave the finger where it was and show no
		// interstitial; after unpause 3 s is enough for both.
		Hand.PointAt(new Vector3(1f, 0.9f, 0f));
		Hand.Wait(5f);
		Assert.Equal(held, finger.transform.position);
		Assert.DoesNotContain("interstitial", Printed());
		GameManager.Instance.UnPauseGame();
		Assert.False(GameManager.Instance.isPaused);
		Hand.Wait(3f);
		Assert.NotEqual(held, finger.transform.position);
		Assert.Contains("interstitial", Printed());
	}

	[Fact]
	public void TheViewportCameraFollowsItsCornersAndSwitchesOffWhileTheTopLeftIsHidden()
	{
		Screen.width = 1000;
		Screen.height = 800;
		try
		{
			Camera source = Camera.main;
			UIViewport viewport = Object.FindObjectOfType<UIViewport>();
			// Corners at screen (100, 600) and (500, 200) on 1000 by 800 give rect x 100/1000 =
			// 0.1, y 200/800 = 0.25, width 400/1000 = 0.4, height 400/800 = 0.5, and
			// orthographicSize fullSize 2 times 0.5 = 1.
			viewport.topLeft.position = source.ScreenToWorldPoint(new Vector3(100f, 600f, 0f));
			viewport.bottomRight.position = source.ScreenToWorldPoint(new Vector3(500f, 200f, 0f));
			viewport.fullSize = 2f;
			Engine.Step(Hand.Frame);
			Camera camera = viewport.GetComponent<Camera>();
			Assert.Equal(0.1f, camera.rect.x, 4);
			Assert.Equal(0.25f, camera.rect.y, 4);
			Assert.Equal(0.4f, camera.rect.width, 4);
			Assert.Equal(0.5f, camera.rect.height, 4);
			Assert.Equal(1f, camera.orthographicSize, 4);
			Assert.True(camera.enabled);
			// Hiding the top-left corner switches the camera off at the next frame.
			viewport.topLeft.gameObject.SetActive(false);
			Engine.Step(Hand.Frame);
			Assert.False(camera.enabled);
		}
		finally
		{
			// Restores the 1024 by 768 screen so later tests see the usual size.
			Screen.width = 1024;
			Screen.height = 768;
		}
	}
}
