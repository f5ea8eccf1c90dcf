/*
 * Owns the game's audio on one persistent object. The required AudioSource carries the background
 * clip and plays button and effect sounds as one-shots over it. inGameLoopAudioSource plays a
 * single tool sound, which each tool method replaces after stopping the previous one. Start
 * applies the isSound flag to both sources, assigns the menu or game background clip depending on
 * isMultipleSounds, and starts the main source if it is idle. The mute and unmute methods change
 * both sources together and keep isSound in step.
 */
using UnityEngine;

/// <summary>
/// RequireComponent ensures that every GetComponent&lt;AudioSource&gt;() call below finds a source.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class SoundManager : Singleton<SoundManager>
{
	public AudioSource inGameLoopAudioSource;
	
	public bool isMultipleSounds = false;
		
	public AudioClip buttonClickSound;
	
	public AudioClip button1ClickSound;
	
	public AudioClip cameraSound;
		
	public AudioClip trashSound;
	
	public AudioClip diggingSound;
	
	public AudioClip levelFailedSound;
	
	public AudioClip levelSuccessSound;
	
	public AudioClip popUpSound;
	
	public AudioClip iapSuccessSound;
	
	public AudioClip dailyBonusSound;

	//InGame Sounds
	public AudioClip creamApplySound;
	
	public AudioClip seedAddingSound;
	
	public AudioClip rainingSound;
	
	public AudioClip sunRaysSound;

	public bool isSound = true;	
	
	public AudioClip menuBGSound;
	
	public AudioClip gameBGSound;

	public AudioClip endGameBGSound;
	void Awake()
	{
		
		// DontDestroyOnLoad keeps this object, both sources and isSound alive through scene loads.
		DontDestroyOnLoad(gameObject);
	}
	// Use this for initialization
	void Start ()
	{
		// isSound, as set in the Inspector or by the mute methods, decides the starting mute of
		// both sources.
		if(!isSound)
		{
			GetComponent<AudioSource>().mute = true;
			inGameLoopAudioSource.mute = true;
		}
		else
		{	
			GetComponent<AudioSource>().mute = false;
			inGameLoopAudioSource.mute = false;
		}
	    if(isMultipleSounds)
		{
			PlayMenuBackgroundSound();
		}
		else
		{
			PlayBackgroundSound();
		}
		// In this class, the main source is started only here; the background methods above only
		// assign its clip.
		if(!GetComponent<AudioSource>().isPlaying)
		{
			GetComponent<AudioSource>().Play();
		}
	}
	
	public void PlayCreamApplySound()
	{
		// Stopping first keeps one tool sound at a time. If the clip is missing, the loop still
		// stops and stays silent.
		StopInGameLoop();
		if(creamApplySound)
		{
			inGameLoopAudioSource.clip = creamApplySound;
			inGameLoopAudioSource.Play();
		}
	}
	
	public void PlaySeedsAddingSound()
	{
		StopInGameLoop();
		if(seedAddingSound)
		{
			inGameLoopAudioSource.clip = seedAddingSound;
			inGameLoopAudioSource.Play();
		}
	}
	
	public void PlayRainingSound()
	{
		StopInGameLoop();
		if(rainingSound)
		{
			inGameLoopAudioSource.clip = rainingSound;
			inGameLoopAudioSource.Play();
		}
	}
	
	public void PlaySunRaysSound()
	{
		StopInGameLoop();
		if(sunRaysSound)
		{
			inGameLoopAudioSource.clip = sunRaysSound;
			inGameLoopAudioSource.Play();
		}
	}
	
	public void StopInGameLoop()
	{
		inGameLoopAudioSource.Stop();
	}
	
	/// <summary>
	/// This only assigns the clip; playback starts only if Start later finds the source idle.
	/// </summary>
	public void PlayBackgroundSound()
	{
		if(gameBGSound)
		{
			GetComponent<AudioSource>().clip = gameBGSound;
		}
	}
	
	public void PlayEndGameSound()
	{
		if(endGameBGSound)
		{
			GetComponent<AudioSource>().clip = endGameBGSound;
		}
	}
	
	public void PlayMenuBackgroundSound()
	{
		if(menuBGSound)
		{
			GetComponent<AudioSource>().clip = menuBGSound;
		}
	}	
	
	/// <summary>
	/// PlayOneShot layers the effect over whatever the main source is playing without replacing its
	/// clip.
	/// </summary>
	public void PlayButtonSound()
	{
		if(buttonClickSound)
		{
			GetComponent<AudioSource>().PlayOneShot(buttonClickSound);
		}
	}
	
	public void PlayButton1Sound()
	{
		if(button1ClickSound)
		{
			GetComponent<AudioSource>().PlayOneShot(button1ClickSound);
		}
	}
	
	public void PlayTrashSound()
	{
		if(trashSound)
		{
			GetComponent<AudioSource>().PlayOneShot(trashSound);
		}
	}
	
	public void PlayDiggingSound()
	{
		if(diggingSound)
		{
			GetComponent<AudioSource>().PlayOneShot(diggingSound);
		}
	}
	
	public void PlayCameraSound()
	{
		if(cameraSound)
		{
			GetComponent<AudioSource>().PlayOneShot(cameraSound);
		}
	}
	
	public void PlayLevelFailedSound()
	{
		if(levelFailedSound)
		{
			GetComponent<AudioSource>().PlayOneShot(levelFailedSound);
		}
	}
	
	public void PlayLevelCompleteSound()
	{
		if(levelSuccessSound)
		{
			GetComponent<AudioSource>().PlayOneShot(levelSuccessSound);
		}
	}
	
	public void PlayPopUpSound()
	{
		if(popUpSound)
		{
			GetComponent<AudioSource>().PlayOneShot(popUpSound);
		}
	}
	
	public void PlayIAPSucessSound()
	{
		if(iapSuccessSound)
		{
			GetComponent<AudioSource>().PlayOneShot(iapSuccessSound);
		}
	}
	
	public void PlayDailyBonusSound()
	{
		if(dailyBonusSound)
		{
			GetComponent<AudioSource>().PlayOneShot(dailyBonusSound);
		}
	}
	
	/// <summary>
	/// This mutes the main source and the tool loop and records the state in isSound for the next Start.
	/// </summary>
	public void PlayMuteSound()
	{
		isSound = false;
		GetComponent<AudioSource>().mute = true;
		inGameLoopAudioSource.mute = true;
	}
	
	/// <summary>
	/// This reverses PlayMuteSound on both sources. AudioListener.volume, used by the main menu
	/// toggle, is a separate global control.
	/// </summary>
	public void PlayUnMuteSound()
	{
		isSound = true;
		GetComponent<AudioSource>().mute = false;
		inGameLoopAudioSource.mute = false;
	}
}
