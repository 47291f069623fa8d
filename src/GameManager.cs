/*
 * Keeps one persistent object alive across every scene, and it acts as the game's central state
 * and audio controller. Each frame, Update watches for a newly loaded level. When one appears, it
 * spawns that scene's GUI or level prefab and hands it this manager through SendMessage. It also
 * picks or keeps the menu music, shows ads and submits the best lab score. Scores, play counts and
 * toggles live in fields that LoadData fills from PlayerPrefs at Start, and SaveData writes them
 * back on scene changes, toggles, pause and quit. Music changes go through ChangeMusic, which only
 * arms a fade that Update carries out frame by frame.
 */
using System;
using System.Collections;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class GameManager : MonoBehaviour
{
	public Transform mainMenuGUI;
	public Transform levelManager;
	public Transform backgroundGUI;
	public Transform statisticsGUI;
	public Transform trainingGUI;
	public Transform labMenuGUI;
	public AudioSource loopMenuAudio;
	public AudioSource introMenuAudio;
	public AudioSource loopLevelAudio;
	/// <summary>
	/// The prefab instance most recently spawned for the current scene. Update sends it the level
	/// setup and MusicStarted messages.
	/// </summary>
	[NonSerialized]
	private Transform instantiatedSceneObject;
	/// <summary>
	/// Name of the level this manager last set up. Update compares it with
	/// Application.loadedLevelName to detect a new scene, and LoadSceneEx clears it so the next
	/// load is always treated as new.
	/// </summary>
	[NonSerialized]
	private string loadedSceneName;
	[NonSerialized]
	private string sceneToLoad;
	[NonSerialized]
	private string lastSceneName;
	/// <summary>
	/// When true, ShowAdFromLoad asks for a banner after each scene setup. Every scene branch in
	/// Update sets it to true.
	/// </summary>
	[NonSerialized]
	private bool showAd;
	[NonSerialized]
	private int adPlacement;
	/// <summary>
	/// Target volume for the current music. Scene setup and SetLoopToStart lower it to 0.65, and
	/// the fade step in Update scales by it.
	/// </summary>
	[NonSerialized]
	private float maxMusicVolume;
	[NonSerialized]
	private bool isSoundOn;
	[NonSerialized]
	private bool isMusicOn;
	/// <summary>
	/// Set by ChangeMusic and cleared by Update once fadeVolumeValue reaches zero and the next song
	/// has been started.
	/// </summary>
	[NonSerialized]
	private bool doFadeOutMusic;
	/// <summary>
	/// Volume applied to selectedSong during a fade. It starts from the song's current volume and
	/// drops each frame until it reaches 0.
	/// </summary>
	[NonSerialized]
	private float fadeVolumeValue;
	[NonSerialized]
	private float fadeOutMusicTime;
	/// <summary>
	/// Song to switch to when the running fade ends. A null argument to ChangeMusic leaves the
	/// previous value here.
	/// </summary>
	[NonSerialized]
	private AudioSource newSongToUse;
	[NonSerialized]
	private float newSongVolume;
	/// <summary>
	/// The AudioSource currently treated as playing. Play, Stop and volume changes made by this
	/// class act on it.
	/// </summary>
	[NonSerialized]
	private AudioSource selectedSong;
	[NonSerialized]
	private bool songHasIntro;
	[NonSerialized]
	private float songIntroTime;
	/// <summary>
	/// Loop track that follows the intro. Update switches to it once selectedSongLoopTime passes.
	/// </summary>
	[NonSerialized]
	private AudioSource selectedSongLoop;
	/// <summary>
	/// Absolute Time.time at which to switch to selectedSongLoop; 0 or less means no switch is
	/// scheduled.
	/// </summary>
	[NonSerialized]
	private float selectedSongLoopTime;
	[NonSerialized]
	private bool songHasChanged;
	[NonSerialized]
	private bool hasShownRateIt;
	[NonSerialized]
	private Transform instantiatedBGGUI;
	/// <summary>
	/// Per-level scores of the current run. GetTotalCurrentScore adds the four together, and the
	/// menu scenes and Lab1Lev1/Lab2Lev1 reset them on load.
	/// </summary>
	[NonSerialized]
	private int currentLev1Score;
	[NonSerialized]
	private int currentLev2Score;
	[NonSerialized]
	private int currentLev3Score;
	[NonSerialized]
	private int currentLev4Score;
	/// <summary>
	/// Best score per lab and level. It only rises through SetHighestLevelScore and is persisted
	/// under a key equal to the field name.
	/// </summary>
	[NonSerialized]
	private int highestAllTimeLab1Lev1Score;
	[NonSerialized]
	private int highestAllTimeLab1Lev2Score;
	[NonSerialized]
	private int highestAllTimeLab1Lev3Score;
	[NonSerialized]
	private int highestAllTimeLab1Lev4Score;
	[NonSerialized]
	private int highestAllTimeLab2Lev1Score;
	[NonSerialized]
	private int highestAllTimeLab2Lev2Score;
	[NonSerialized]
	private int highestAllTimeLab2Lev3Score;
	[NonSerialized]
	private int highestAllTimeLab2Lev4Score;
	[NonSerialized]
	private int highestTestLab1Lev1Score;
	[NonSerialized]
	private int highestTestLab1Lev2Score;
	[NonSerialized]
	private int highestTestLab1Lev3Score;
	[NonSerialized]
	private int highestTestLab1Lev4Score;
	[NonSerialized]
	private int highestLab1Score;
	[NonSerialized]
	private int highestTestLab2Lev1Score;
	[NonSerialized]
	private int highestTestLab2Lev2Score;
	[NonSerialized]
	private int highestTestLab2Lev3Score;
	[NonSerialized]
	private int highestTestLab2Lev4Score;
	[NonSerialized]
	private int highestLab2Score;
	/// <summary>
	/// Play counts and averages are held as floats but read, saved and loaded through int
	/// conversions, so any fraction is dropped.
	/// </summary>
	[NonSerialized]
	private float numberOfGamesPlayedLab1;
	[NonSerialized]
	private float avgScorePerRunLab1;
	[NonSerialized]
	private float numberOfGamesPlayedLab2;
	[NonSerialized]
	private float avgScorePerRunLab2;
	[NonSerialized]
	private bool hasShownInterstitial;
	[NonSerialized]
	private bool isInTest;
	/// <summary>
	/// Set by OnApplicationPause. The next Update turns it into a delayed loadAllPurchase call.
	/// </summary>
	[NonSerialized]
	private bool needToCheckPurchase;
	[NonSerialized]
	private float getPurchaseWaitTime;
	[NonSerialized]
	private float getPurchaseTime;
	[NonSerialized]
	private int currentGamePLayed;
	[NonSerialized]
	private bool rateItActivated;
	[NonSerialized]
	private int labSelected;
	[NonSerialized]
	private bool isInStats;
	[NonSerialized]
	private int loginCount;
	[NonSerialized]
	private int hasClickedLab2;
	/// <summary>
	/// Nonzero once the "no_ads" item is reported as purchased. While it is nonzero, ShowAd and
	/// ShowInterstitial do nothing.
	/// </summary>
	[NonSerialized]
	private int adsRemoved;
	/// <summary>
	/// Defaults used until LoadData overrides some of them: music and sound on, lab 1 selected,
	/// test mode on, ad placement 2, and a 0.3 s delay before rechecking purchases after a pause.
	/// </summary>
	public GameManager()
	{
		this.loadedSceneName = System.String.Empty;
		this.sceneToLoad = System.String.Empty;
		this.lastSceneName = System.String.Empty;
		this.adPlacement = 2;
		this.maxMusicVolume = 1f;
		this.isSoundOn = true;
		this.isMusicOn = true;
		this.fadeVolumeValue = 0.5f;
		this.newSongVolume = 1f;
		this.isInTest = true;
		this.getPurchaseWaitTime = 0.3f;
		this.labSelected = 1;
	}
	
	public virtual int GetHasClickedLab2()
	{
		return hasClickedLab2;
	}
	
	/// <summary>
	/// Sets the flag to 1 with no way back to 0 in this class; it is persisted by the next
	/// SaveData.
	/// </summary>
	public virtual void SetHasClickedLab2()
	{
		hasClickedLab2 = 1;
	}
	
	public virtual bool GetIsInStats()
	{
		return isInStats;
	}
	
	public virtual void SetIsInStats(bool tmpValue)
	{
		isInStats = tmpValue;
	}
	
	public virtual void SetLabSelected(int tmpLab)
	{
		labSelected = tmpLab;
	}
	
	public virtual int GetLabSelected()
	{
		return labSelected;
	}
	
	/// <summary>
	/// Clears the shown flag so the next MainScreen load may call the native interstitial once
	/// more.
	/// </summary>
	public virtual void ActivateInterstitial()
	{
		hasShownInterstitial = false;
	}
	
	public virtual AudioSource GetLevelLoopAudio()
	{
		return loopLevelAudio;
	}
	
	public virtual AudioSource GetMenuIntroAudio()
	{
		return introMenuAudio;
	}
	
	public virtual AudioSource GetMenuLoopAudio()
	{
		return loopMenuAudio;
	}
	
	/// <summary>
	/// Schedules Update to switch to musicToStart timeToAdd seconds from now. For example, at
	/// Time.time 10 with timeToAdd 5, the switch happens on the first frame at or after 15. It also
	/// caps music volume at 0.65.
	/// </summary>
	public virtual void SetLoopToStart(AudioSource musicToStart, float timeToAdd)
	{
		selectedSongLoopTime = UnityEngine.Time.time + timeToAdd;
		selectedSongLoop = musicToStart;
		maxMusicVolume = 0.65f;
	}
	
	public virtual void SetIsInTest(bool tmpIsInTest)
	{
		isInTest = tmpIsInTest;
	}
	
	public virtual bool GetIsInTest()
	{
		return isInTest;
	}
	
	/// <summary>
	/// Looks up the all-time best for lab 1 or 2 and level 1 to 4. Any other combination returns 0.
	/// </summary>
	public virtual int GetHighestLevelScore(int labNumber, int levNumber)
	{
		int tmpScore = 0;
		int labValue = labNumber;
		if (labValue == 1)
		{
			int levValue = levNumber;
			if (levValue == 1)
			{
				tmpScore = highestAllTimeLab1Lev1Score;
			}
			else if (levValue == 2)
			{
				tmpScore = highestAllTimeLab1Lev2Score;
			}
			else if (levValue == 3)
			{
				tmpScore = highestAllTimeLab1Lev3Score;
			}
			else if (levValue == 4)
			{
				tmpScore = highestAllTimeLab1Lev4Score;
			}
		}
		else if (labValue == 2)
		{
			int levValue = levNumber;
			if (levValue == 1)
			{
				tmpScore = highestAllTimeLab2Lev1Score;
			}
			else if (levValue == 2)
			{
				tmpScore = highestAllTimeLab2Lev2Score;
			}
			else if (levValue == 3)
			{
				tmpScore = highestAllTimeLab2Lev3Score;
			}
			else if (levValue == 4)
			{
				tmpScore = highestAllTimeLab2Lev4Score;
			}
		}
		return tmpScore;
	}
	
	/// <summary>
	/// Replaces the stored best only when the new score is strictly higher. With 120 stored, 100 or
	/// 120 leaves it unchanged and 150 replaces it. Unknown lab or level numbers are ignored, and
	/// nothing is persisted until SaveData runs.
	/// </summary>
	public virtual void SetHighestLevelScore(int labNumber, int levNumber, int tmpHighestScore)
	{
		int labValue = labNumber;
		if (labValue == 1)
		{
			int levValue = levNumber;
			if (levValue == 1)
			{
				if (tmpHighestScore > highestAllTimeLab1Lev1Score)
				{
					highestAllTimeLab1Lev1Score = tmpHighestScore;
				}
			}
			else if (levValue == 2)
			{
				if (tmpHighestScore > highestAllTimeLab1Lev2Score)
				{
					highestAllTimeLab1Lev2Score = tmpHighestScore;
				}
			}
			else if (levValue == 3)
			{
				if (tmpHighestScore > highestAllTimeLab1Lev3Score)
				{
					highestAllTimeLab1Lev3Score = tmpHighestScore;
				}
			}
			else if (levValue == 4)
			{
				if (tmpHighestScore > highestAllTimeLab1Lev4Score)
				{
					highestAllTimeLab1Lev4Score = tmpHighestScore;
				}
			}
		}
		else if (labValue == 2)
		{
			int levValue = levNumber;
			if (levValue == 1)
			{
				if (tmpHighestScore > highestAllTimeLab2Lev1Score)
				{
					highestAllTimeLab2Lev1Score = tmpHighestScore;
				}
			}
			else if (levValue == 2)
			{
				if (tmpHighestScore > highestAllTimeLab2Lev2Score)
				{
					highestAllTimeLab2Lev2Score = tmpHighestScore;
				}
			}
			else if (levValue == 3)
			{
				if (tmpHighestScore > highestAllTimeLab2Lev3Score)
				{
					highestAllTimeLab2Lev3Score = tmpHighestScore;
				}
			}
			else if (levValue == 4)
			{
				if (tmpHighestScore > highestAllTimeLab2Lev4Score)
				{
					highestAllTimeLab2Lev4Score = tmpHighestScore;
				}
			}
		}
	}
	
	public virtual int GetHighestLabScore(int labNumber)
	{
		int tmpScore = 0;
		int labValue = labNumber;
		if (labValue == 1)
		{
			tmpScore = highestLab1Score;
		}
		else if (labValue == 2)
		{
			tmpScore = highestLab2Score;
		}
		return tmpScore;
	}
	
	/// <summary>
	/// Takes the current run total from the four level scores rather than a parameter. For example,
	/// 10+20+30+40 = 100 becomes lab 1's best if it beats the old value.
	/// </summary>
	public virtual void SetHighestLabScore(int labNumber)
	{
		int tmpScore = GetTotalCurrentScore();
		int labValue = labNumber;
		if (labValue == 1)
		{
			if (tmpScore > highestLab1Score)
			{
				highestLab1Score = tmpScore;
			}
		}
		else if (labValue == 2)
		{
			if (tmpScore > highestLab2Score)
			{
				highestLab2Score = tmpScore;
			}
		}
	}
	
	/// <summary>
	/// Reads the average of the lab chosen through SetLabSelected, not of a passed lab. The float
	/// is converted to int, so 42.7 gives 42. Labs other than 1 or 2 give 0.
	/// </summary>
	public virtual int GetAvgScorePerRun()
	{
		int tmp = 0;
		int labValue = labSelected;
		if (labValue == 1)
		{
			tmp = checked((int)avgScorePerRunLab1);
		}
		else if (labValue == 2)
		{
			tmp = checked((int)avgScorePerRunLab2);
		}
		return tmp;
	}
	
	/// <summary>
	/// Stores the value as given for the selected lab; any averaging is left to the caller.
	/// </summary>
	public virtual void SetAvgScorePerRun(int tmpScore)
	{
		int labValue = labSelected;
		if (labValue == 1)
		{
			avgScorePerRunLab1 = tmpScore;
		}
		else if (labValue == 2)
		{
			avgScorePerRunLab2 = tmpScore;
		}
	}
	
	public virtual int GetCurrentGamePlayed()
	{
		return currentGamePLayed;
	}
	
	/// <summary>
	/// Returns the play count of the currently selected lab, truncated to int; labs other than 1 or
	/// 2 give 0.
	/// </summary>
	public virtual int GetNumberOfGamesPlayed()
	{
		int tmp = 0;
		int labValue = labSelected;
		if (labValue == 1)
		{
			tmp = checked((int)numberOfGamesPlayedLab1);
		}
		else if (labValue == 2)
		{
			tmp = checked((int)numberOfGamesPlayedLab2);
		}
		return tmp;
	}
	
	/// <summary>
	/// Counts games in this session only. It is never saved, unlike the per-lab counts that
	/// AddGamePlayed raises.
	/// </summary>
	public virtual void AddCurrentGamePlayed()
	{
		currentGamePLayed = checked(currentGamePLayed + 1);
	}
	
	public virtual void AddGamePlayed()
	{
		int labValue = labSelected;
		if (labValue == 1)
		{
			numberOfGamesPlayedLab1 += 1;
		}
		else if (labValue == 2)
		{
			numberOfGamesPlayedLab2 += 1;
		}
	}
	
	/// <summary>
	/// Checked addition throws OverflowException instead of wrapping if the four scores exceed int
	/// range.
	/// </summary>
	public virtual int GetTotalCurrentScore()
	{
		return checked(currentLev1Score + currentLev2Score + currentLev3Score + currentLev4Score);
	}
	
	public virtual void ResetCurrentScore()
	{
		currentLev1Score = 0;
		currentLev2Score = 0;
		currentLev3Score = 0;
		currentLev4Score = 0;
	}
	
	/// <summary>
	/// Level numbers outside 1 to 4 are ignored.
	/// </summary>
	public virtual void SetCurrentScore(int levNumber, int score)
	{
		int levValue = levNumber;
		if (levValue == 1)
		{
			currentLev1Score = score;
		}
		else if (levValue == 2)
		{
			currentLev2Score = score;
		}
		else if (levValue == 3)
		{
			currentLev3Score = score;
		}
		else if (levValue == 4)
		{
			currentLev4Score = score;
		}
	}
	
	public virtual int GetCurrentScore(int levNumber)
	{
		int tmpScore = 0;
		int levValue = levNumber;
		if (levValue == 1)
		{
			tmpScore = currentLev1Score;
		}
		else if (levValue == 2)
		{
			tmpScore = currentLev2Score;
		}
		else if (levValue == 3)
		{
			tmpScore = currentLev3Score;
		}
		else if (levValue == 4)
		{
			tmpScore = currentLev4Score;
		}
		return tmpScore;
	}
	
	public virtual void activateRateIt()
	{
		rateItActivated = true;
	}
	
	public virtual void deactivateRateIt()
	{
		rateItActivated = false;
	}
	
	public virtual bool isRateItActivated()
	{
		return rateItActivated;
	}
	
	public virtual bool GetIsSoundOn()
	{
		return isSoundOn;
	}
	
	/// <summary>
	/// Saves every persisted field, not only the sound flag.
	/// </summary>
	public virtual void SetIsSoundOn(bool pIsSoundOn)
	{
		isSoundOn = pIsSoundOn;
		SaveData();
	}
	
	public virtual bool GetIsMusicOn()
	{
		return isMusicOn;
	}
	
	/// <summary>
	/// Saves every persisted field after applying the change.
	/// </summary>
	public virtual void SetIsMusicOn(bool pIsMusicOn)
	{
		isMusicOn = pIsMusicOn;
		// When music is turned back on during an intro track, playback jumps straight to the loop,
		// and any pending scheduled loop switch is cancelled by zeroing its time.
		if (isMusicOn && songHasIntro && selectedSongLoop != null)
		{
			selectedSong = selectedSongLoop;
			selectedSongLoopTime = 0;
		}
		ManageMusicToggle();
		SaveData();
	}
	
	/// <summary>
	/// Applies isMusicOn to selectedSong: it stops the song, or resets it to maxMusicVolume and
	/// starts it if it is not already playing. It does nothing while no song is selected.
	/// </summary>
	public virtual void ManageMusicToggle()
	{
		if (selectedSong != null)
		{
			if (!isMusicOn)
			{
				selectedSong.Stop();
			}
			else
			{
				selectedSong.volume = maxMusicVolume;
				if (!selectedSong.isPlaying)
				{
					selectedSong.Play();
				}
			}
		}
	}
	
	public virtual void setShownRateIt()
	{
		hasShownRateIt = true;
		SaveData();
	}
	
	public virtual bool getHasShownRateIt()
	{
		return hasShownRateIt;
	}
	
	public virtual float GetMaxMusicVolume()
	{
		return maxMusicVolume;
	}
	
	/// <summary>
	/// Runs after Awake. It restores saved data, counts this launch, then calls the native bridge
	/// and loads purchase state.
	/// </summary>
	public virtual void Start()
	{
		HeyzapLib.load(0);
		this.LoadData();
		// The incremented count reaches PlayerPrefs only on the next SaveData.
		loginCount = checked(loginCount + 1);
		AndroidJNI.AttachCurrentThread();
		AndroidJavaClass unityClass = new AndroidJavaClass("com.alvetro.brainlab.BrainLab");
		unityClass.CallStatic("tapjoyCallFromUnity");
		this.loadAllPurchase();
	}
	
	/// <summary>
	/// Awake runs before Start, so the background GUI exists before any saved data is loaded.
	/// </summary>
	public virtual void Awake()
	{
		// Keeps this manager, and with it every field, alive through Application.LoadLevel calls;
		// scene setup in Update relies on this.
		UnityEngine.Object.DontDestroyOnLoad(gameObject);
		Application.targetFrameRate = 60;
		// The background GUI is spawned only here, once per manager, and is not destroyed with
		// this object.
		instantiatedBGGUI = (Transform)UnityEngine.Object.Instantiate(backgroundGUI, backgroundGUI.position, backgroundGUI.rotation);
	}
	
	/// <summary>
	/// Shows at most one interstitial until ActivateInterstitial clears the flag, and none while
	/// ads are removed. Update calls it only when MainScreen loads.
	/// </summary>
	public virtual void ShowInterstitial()
	{
		if (!hasShownInterstitial && adsRemoved == 0)
		{
			UnityEngine.AndroidJavaClass unityClass = new UnityEngine.AndroidJavaClass("com.alvetro.brainlab.BrainLab");
			unityClass.CallStatic("showInterstitialFromUnity");
			hasShownInterstitial = true;
		}
	}
	
	/// <summary>
	/// Only arms the fade; Update does the work. With fadeOutTime 0, Update drops the volume to 0
	/// and swaps songs on the very next frame.
	/// </summary>
	public virtual void ChangeMusic(AudioSource musicToStart, float fadeOutTime, float pNewSongVolume)
	{
		fadeOutMusicTime = fadeOutTime;
		if (musicToStart)
		{
			newSongToUse = musicToStart;
		}
		if (selectedSong)
		{
			// The fade starts from the old song's actual volume. Without a current song it keeps
			// its last value.
			fadeVolumeValue = selectedSong.volume;
		}
		newSongVolume = pNewSongVolume;
		doFadeOutMusic = true;
		// Cancels any scheduled intro-to-loop switch so it cannot interrupt this change.
		selectedSongLoopTime = 0;
	}
	
	/// <summary>
	/// Runs four independent steps each frame, in this order: the intro-to-loop switch, the delayed
	/// purchase check, the music fade, and new-scene setup.
	/// </summary>
	public virtual void Update()
	{
		// Fires once when a scheduled loop time has passed. It resets the time first, so the
		// switch is not repeated on the next frame.
		if (!(selectedSongLoopTime <= 0) && !(UnityEngine.Time.time < selectedSongLoopTime))
		{
			selectedSongLoopTime = 0;
			this.ChangeMusic(selectedSongLoop, 0, maxMusicVolume);
		}
		// Turns a pause signal into an absolute time getPurchaseWaitTime (0.3 s) in the future.
		if (needToCheckPurchase)
		{
			needToCheckPurchase = false;
			getPurchaseTime = UnityEngine.Time.time + getPurchaseWaitTime;
		}
		// A time of 0 means no purchase check is pending.
		if (!(getPurchaseTime <= 0) && !(UnityEngine.Time.time < getPurchaseTime))
		{
			getPurchaseTime = 0;
			this.loadAllPurchase();
		}
		// The fade runs only while doFadeOutMusic is set. The next song starts only after the
		// volume has reached 0.
		if (doFadeOutMusic)
		{
			if (!(fadeOutMusicTime <= 0))
			{
				// Each frame removes deltaTime/fadeOutTime of the maximum volume. With fadeOutTime
				// 2, deltaTime 0.016 and maximum 0.65, that is 0.0052 per frame, so a start at
				// 0.65 reaches 0 in about 125 frames, or 2 s. Clamp01 caps a single step at one
				// full maximum.
				fadeVolumeValue -= Mathf.Clamp01(UnityEngine.Time.deltaTime / fadeOutMusicTime) * GetMaxMusicVolume();
			}
			else
			{
				fadeVolumeValue = 0;
			}
			if (selectedSong)
			{
				selectedSong.volume = fadeVolumeValue;
			}
			// Once the volume reaches 0, the fade finishes in one pass. The swap and volume reset
			// happen before Play, so the new song starts at newSongVolume.
			if (!(fadeVolumeValue > 0))
			{
				fadeVolumeValue = 0;
				doFadeOutMusic = false;
				// The outgoing song is kept aside so it can be stopped after the new one is
				// started.
				AudioSource oldSong = selectedSong;
				if (newSongToUse)
				{
					selectedSong = newSongToUse;
				}
				if (selectedSong)
				{
					selectedSong.volume = newSongVolume;
				}
				// Lets the spawned scene object react to the music switch. DontRequireReceiver
				// avoids an error when the object has no handler.
				if (instantiatedSceneObject != null)
				{
					instantiatedSceneObject.SendMessage("MusicStarted", SendMessageOptions.DontRequireReceiver);
				}
				if (isMusicOn && selectedSong)
				{
					selectedSong.Play();
				}
				// The outgoing song is stopped only after the new one has been told to play.
				if (oldSong)
				{
					oldSong.Stop();
				}
			}
		}
		// Runs once per new level: when the loaded name differs from the one already handled and
		// Unity has finished loading.
		if (loadedSceneName != Application.loadedLevelName && !Application.isLoadingLevel)
		{
			AudioSource tmpAudioSource = null;
			songHasChanged = false;
			// Purchase state is reread on every scene change, so adsRemoved is current before
			// ShowAdFromLoad runs.
			this.loadAllPurchase();
			string sceneName = Application.loadedLevelName;
			if (sceneName == "Training")
			{
				ResetCurrentScore();
				showAd = true;
				adPlacement = 2;
				tmpAudioSource = introMenuAudio;
				maxMusicVolume = 0.65f;
				songHasIntro = true;
				songIntroTime = 24f;
				selectedSongLoop = loopMenuAudio;
				if (selectedSong == null)
				{
					songHasChanged = true;
				}
				// Music restarts only when nothing is selected or the current song is named
				// "GameMusic". If another song, such as the menu intro or loop, is already
				// playing, it carries on across menu scenes.
				if (tmpAudioSource == null || selectedSong == null || selectedSong.name == "GameMusic")
				{
					songHasChanged = true;
				}
				this.instantiateSceneObject(trainingGUI);
			}
			else if (sceneName == "LabMenu")
			{
				ResetCurrentScore();
				showAd = true;
				adPlacement = 2;
				tmpAudioSource = introMenuAudio;
				maxMusicVolume = 0.65f;
				songHasIntro = true;
				songIntroTime = 24f;
				selectedSongLoop = loopMenuAudio;
				if (selectedSong == null)
				{
					songHasChanged = true;
				}
				if (tmpAudioSource == null || selectedSong == null || selectedSong.name == "GameMusic")
				{
					songHasChanged = true;
				}
				this.instantiateSceneObject(labMenuGUI);
			}
			else if (sceneName == "Statistics")
			{
				ResetCurrentScore();
				showAd = true;
				adPlacement = 2;
				tmpAudioSource = introMenuAudio;
				maxMusicVolume = 0.65f;
				songHasIntro = true;
				songIntroTime = 24f;
				selectedSongLoop = loopMenuAudio;
				if (selectedSong == null)
				{
					songHasChanged = true;
				}
				if (tmpAudioSource == null || selectedSong == null || selectedSong.name == "GameMusic")
				{
					songHasChanged = true;
				}
				this.instantiateSceneObject(statisticsGUI);
			}
			else if (sceneName == "Lab1Lev1")
			{
				ResetCurrentScore();
				showAd = true;
				adPlacement = 2;
				tmpAudioSource = introMenuAudio;
				maxMusicVolume = 0.65f;
				songHasIntro = true;
				songIntroTime = 24f;
				selectedSongLoop = loopMenuAudio;
				if (selectedSong == null)
				{
					songHasChanged = true;
				}
				if (tmpAudioSource == null || selectedSong == null || selectedSong.name == "GameMusic")
				{
					songHasChanged = true;
				}
				this.instantiateSceneObject(levelManager);
				// The ready message is sent last, so the level object already has its lab, level
				// and test flags when it receives it.
				instantiatedSceneObject.SendMessage("SetLabNumber", 1);
				instantiatedSceneObject.SendMessage("SetLevelNumber", 1);
				instantiatedSceneObject.SendMessage("SetIsInTest", isInTest);
				instantiatedSceneObject.SendMessage("SetIsRdyToLoadLevel");
			}
			else if (sceneName == "Lab2Lev1")
			{
				ResetCurrentScore();
				showAd = true;
				adPlacement = 2;
				tmpAudioSource = introMenuAudio;
				maxMusicVolume = 0.65f;
				songHasIntro = true;
				songIntroTime = 24f;
				selectedSongLoop = loopMenuAudio;
				if (selectedSong == null)
				{
					songHasChanged = true;
				}
				if (tmpAudioSource == null || selectedSong == null || selectedSong.name == "GameMusic")
				{
					songHasChanged = true;
				}
				this.instantiateSceneObject(levelManager);
				instantiatedSceneObject.SendMessage("SetLabNumber", 2);
				instantiatedSceneObject.SendMessage("SetLevelNumber", 1);
				instantiatedSceneObject.SendMessage("SetIsInTest", isInTest);
				instantiatedSceneObject.SendMessage("SetIsRdyToLoadLevel");
			}
			else if (sceneName == "Lab2Lev2")
			{
				// Unlike Lab1Lev1 and Lab2Lev1, this scene keeps the current scores, so totals
				// build up across the levels of one run.
				showAd = true;
				adPlacement = 2;
				tmpAudioSource = introMenuAudio;
				maxMusicVolume = 0.65f;
				songHasIntro = true;
				songIntroTime = 24f;
				selectedSongLoop = loopMenuAudio;
				if (selectedSong == null)
				{
					songHasChanged = true;
				}
				if (tmpAudioSource == null || selectedSong == null || selectedSong.name == "GameMusic")
				{
					songHasChanged = true;
				}
				this.instantiateSceneObject(levelManager);
				instantiatedSceneObject.SendMessage("SetLabNumber", 2);
				instantiatedSceneObject.SendMessage("SetLevelNumber", 2);
				instantiatedSceneObject.SendMessage("SetIsInTest", isInTest);
				instantiatedSceneObject.SendMessage("SetIsRdyToLoadLevel");
			}
			else if (sceneName == "Lab2Lev3")
			{
				showAd = true;
				adPlacement = 2;
				tmpAudioSource = introMenuAudio;
				maxMusicVolume = 0.65f;
				songHasIntro = true;
				songIntroTime = 24f;
				selectedSongLoop = loopMenuAudio;
				if (selectedSong == null)
				{
					songHasChanged = true;
				}
				if (tmpAudioSource == null || selectedSong == null || selectedSong.name == "GameMusic")
				{
					songHasChanged = true;
				}
				this.instantiateSceneObject(levelManager);
				instantiatedSceneObject.SendMessage("SetLabNumber", 2);
				instantiatedSceneObject.SendMessage("SetLevelNumber", 3);
				instantiatedSceneObject.SendMessage("SetIsInTest", isInTest);
				instantiatedSceneObject.SendMessage("SetIsRdyToLoadLevel");
			}
			else if (sceneName == "Lab2Lev4")
			{
				showAd = true;
				adPlacement = 2;
				tmpAudioSource = introMenuAudio;
				maxMusicVolume = 0.65f;
				songHasIntro = true;
				songIntroTime = 24f;
				selectedSongLoop = loopMenuAudio;
				if (selectedSong == null)
				{
					songHasChanged = true;
				}
				if (tmpAudioSource == null || selectedSong == null || selectedSong.name == "GameMusic")
				{
					songHasChanged = true;
				}
				this.instantiateSceneObject(levelManager);
				instantiatedSceneObject.SendMessage("SetLabNumber", 2);
				instantiatedSceneObject.SendMessage("SetLevelNumber", 4);
				instantiatedSceneObject.SendMessage("SetIsInTest", isInTest);
				instantiatedSceneObject.SendMessage("SetIsRdyToLoadLevel");
			}
			else if (sceneName == "Lab1Lev2")
			{
				showAd = true;
				adPlacement = 2;
				tmpAudioSource = introMenuAudio;
				maxMusicVolume = 0.65f;
				songHasIntro = true;
				songIntroTime = 24f;
				selectedSongLoop = loopMenuAudio;
				if (selectedSong == null)
				{
					songHasChanged = true;
				}
				if (tmpAudioSource == null || selectedSong == null || selectedSong.name == "GameMusic")
				{
					songHasChanged = true;
				}
				this.instantiateSceneObject(levelManager);
				instantiatedSceneObject.SendMessage("SetLabNumber", 1);
				instantiatedSceneObject.SendMessage("SetLevelNumber", 2);
				instantiatedSceneObject.SendMessage("SetIsInTest", isInTest);
				instantiatedSceneObject.SendMessage("SetIsRdyToLoadLevel");
			}
			else if (sceneName == "Lab1Lev3")
			{
				showAd = true;
				adPlacement = 2;
				tmpAudioSource = introMenuAudio;
				maxMusicVolume = 0.65f;
				songHasIntro = true;
				songIntroTime = 24f;
				selectedSongLoop = loopMenuAudio;
				if (selectedSong == null)
				{
					songHasChanged = true;
				}
				if (tmpAudioSource == null || selectedSong == null || selectedSong.name == "GameMusic")
				{
					songHasChanged = true;
				}
				this.instantiateSceneObject(levelManager);
				instantiatedSceneObject.SendMessage("SetLabNumber", 1);
				instantiatedSceneObject.SendMessage("SetLevelNumber", 3);
				instantiatedSceneObject.SendMessage("SetIsInTest", isInTest);
				instantiatedSceneObject.SendMessage("SetIsRdyToLoadLevel");
			}
			else if (sceneName == "Lab1Lev4")
			{
				showAd = true;
				adPlacement = 2;
				tmpAudioSource = introMenuAudio;
				maxMusicVolume = 0.65f;
				songHasIntro = true;
				songIntroTime = 24f;
				selectedSongLoop = loopMenuAudio;
				if (selectedSong == null)
				{
					songHasChanged = true;
				}
				if (tmpAudioSource == null || selectedSong == null || selectedSong.name == "GameMusic")
				{
					songHasChanged = true;
				}
				this.instantiateSceneObject(levelManager);
				instantiatedSceneObject.SendMessage("SetLabNumber", 1);
				instantiatedSceneObject.SendMessage("SetLevelNumber", 4);
				instantiatedSceneObject.SendMessage("SetIsInTest", isInTest);
				instantiatedSceneObject.SendMessage("SetIsRdyToLoadLevel");
			}
			else if (sceneName == "MainScreen")
			{
				ResetCurrentScore();
				showAd = true;
				adPlacement = 2;
				tmpAudioSource = introMenuAudio;
				maxMusicVolume = 0.65f;
				songHasIntro = true;
				songIntroTime = 24f;
				selectedSongLoop = loopMenuAudio;
				if (selectedSong == null)
				{
					songHasChanged = true;
				}
				if (tmpAudioSource == null || selectedSong == null || selectedSong.name == "GameMusic")
				{
					songHasChanged = true;
				}
				// MainScreen is the only scene that asks for an interstitial.
				ShowInterstitial();
				this.instantiateSceneObject(mainMenuGUI);
			}
			// Marks this level as handled so the setup above does not run again until the next
			// load.
			loadedSceneName = Application.loadedLevelName;
			// When the song changes, it switches instantly to the intro and schedules the loop
			// songIntroTime (24 s) later, but only if music is on. Otherwise the current song just
			// gets the new volume and is restarted if it has stopped.
			if (songHasChanged)
			{
				selectedSongLoopTime = 0;
				if (isMusicOn)
				{
					this.ChangeMusic(tmpAudioSource, 0, maxMusicVolume);
					if (songHasIntro)
					{
						// For example, an intro started at Time.time 5 switches to the loop on the
						// first frame at or after 29.
						selectedSongLoopTime = UnityEngine.Time.time + songIntroTime;
					}
				}
			}
			else if (isMusicOn && selectedSong)
			{
				selectedSong.volume = maxMusicVolume;
				if (!selectedSong.isPlaying)
				{
					selectedSong.Play();
				}
			}
			// These run for every new level, including names that match none of the branches
			// above.
			this.ShowAdFromLoad();
			this.submitScoreloopScore();
		}
	}
	
	/// <summary>
	/// Spawns the prefab at the manager's own position and rotation, then hands it this manager's
	/// GameObject. A plain SendMessage makes Unity log an error if no component on the prefab
	/// handles it.
	/// </summary>
	public virtual void instantiateSceneObject(Transform scenePrefab)
	{
		instantiatedSceneObject = (Transform)UnityEngine.Object.Instantiate(scenePrefab, this.transform.position, this.transform.rotation);
		instantiatedSceneObject.SendMessage("SetGameManager", gameObject);
	}
	
	public virtual void ShowAdFromLoad()
	{
		if (showAd)
		{
			this.ShowAd();
		}
	}
	
	public virtual void shareScores()
	{
		UnityEngine.AndroidJavaClass unityClass = new UnityEngine.AndroidJavaClass("com.alvetro.brainlab.BrainLab");
		unityClass.CallStatic("SLSocialPostingFromUnity");
	}
	
	public virtual void showScoreLoopEntry()
	{
		UnityEngine.AndroidJavaClass unityClass = new UnityEngine.AndroidJavaClass("com.alvetro.brainlab.BrainLab");
		unityClass.CallStatic("loadScoreloopEntryFromUnity");
	}
	
	/// <summary>
	/// Submits whichever of the two lab bests is larger; a tie keeps lab 1's value. Update calls it
	/// after every scene setup.
	/// </summary>
	public virtual void submitScoreloopScore()
	{
		int tmpHighestScore = highestLab1Score;
		if (highestLab2Score > highestLab1Score)
		{
			tmpHighestScore = highestLab2Score;
		}
		UnityEngine.AndroidJavaClass unityClass = new UnityEngine.AndroidJavaClass("com.alvetro.brainlab.BrainLab");
		unityClass.CallStatic("submitScoreSLFromUnity", new object[]{tmpHighestScore});
	}
	
	/// <summary>
	/// Requests a banner through the native bridge with the current placement, unless ads have been
	/// removed.
	/// </summary>
	public virtual void ShowAd()
	{
		if (adsRemoved == 0)
		{
			UnityEngine.AndroidJavaClass unityClass = new UnityEngine.AndroidJavaClass("com.alvetro.brainlab.BrainLab");
			unityClass.CallStatic("updateAdFromUnity", new object[]{true, adPlacement});
		}
	}
	
	/// <summary>
	/// Hides the banner whatever adsRemoved says. LoadScene calls it before every level change.
	/// </summary>
	public virtual void hideAd()
	{
		UnityEngine.AndroidJavaClass unityClass = new UnityEngine.AndroidJavaClass("com.alvetro.brainlab.BrainLab");
		unityClass.CallStatic("updateAdFromUnity", new object[]{false, adPlacement});
	}
	
	public virtual void requestPurchase(string sku)
	{
		UnityEngine.AndroidJavaClass unityClass = new UnityEngine.AndroidJavaClass("com.alvetro.brainlab.BrainLab");
		unityClass.CallStatic("requestPurchaseFromUnity", new object[]{sku});
	}
	
	/// <summary>
	/// Reads the purchase list from the native bridge and splits it into entries on ']' (the first
	/// character of the literal). Each entry is then split on '-': part 0 is taken as the item id
	/// and part 1 is parsed as an integer. Each pair goes to loadSpecificPurchase. A null or empty
	/// reply changes nothing.
	/// </summary>
	public virtual void loadAllPurchase()
	{
		string tmpString = null;
		UnityScript.Lang.Array itemInfos = null;
		UnityEngine.AndroidJavaClass unityClass = new UnityEngine.AndroidJavaClass("com.alvetro.brainlab.BrainLab");
		tmpString = unityClass.CallStatic<string>("requestAllPurchaseForUnity");
		if (tmpString != null && tmpString.Length > 0)
		{
			itemInfos = (UnityScript.Lang.Array)(tmpString.Split(new char[]{"]["[0]}) as string[]);
			for (int i = 0; i < itemInfos.length; i = checked(i + 1))
			{
				object itemObject = itemInfos[i];
				if (!(itemObject is string))
				{
					itemObject = Boo.Lang.Runtime.RuntimeServices.Coerce(itemObject, typeof(string));
				}
				string itemInfo = (string)itemObject;
				// Reading index 1 needs each entry to hold at least one '-'.
				UnityScript.Lang.Array itemInfosRead = (UnityScript.Lang.Array)(itemInfo.Split(new char[]{"-"[0]}) as string[]);
				object statueObject = itemInfosRead[1];
				if (!(statueObject is string))
				{
					statueObject = Boo.Lang.Runtime.RuntimeServices.Coerce(statueObject, typeof(string));
				}
				string tmpStatueString = (string)statueObject;
				int tmpStatueParse = UnityScript.Lang.UnityBuiltins.parseInt(tmpStatueString);
				System.Collections.ArrayList tmpArrayList = new System.Collections.ArrayList();
				tmpArrayList.Add(itemInfosRead[0]);
				tmpArrayList.Add(tmpStatueParse);
				loadSpecificPurchase(tmpArrayList);
			}
		}
	}
	
	/// <summary>
	/// Only the item id matters here: "no_ads" sets adsRemoved, and other ids are ignored. Nothing
	/// ever resets adsRemoved back to 0 in this class.
	/// </summary>
	public virtual void loadSpecificPurchase(System.Collections.ArrayList infos)
	{
		object skuObject = infos[0];
		if (!(skuObject is string))
		{
			skuObject = Boo.Lang.Runtime.RuntimeServices.Coerce(skuObject, typeof(string));
		}
		string sku = (string)skuObject;
		int sta = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(infos[1]);
		string skuValue = sku;
		if (skuValue == "no_ads")
		{
			adsRemoved = 1;
		}
	}
	
	/// <summary>
	/// Saves first and hides the banner, so state is stored and the ad cleared before the level
	/// switch begins.
	/// </summary>
	public virtual void LoadScene(string tmpSceneToLoad)
	{
		this.SaveData();
		sceneToLoad = tmpSceneToLoad;
		this.hideAd();
		this.LoadSceneEx();
	}
	
	/// <summary>
	/// Clearing loadedSceneName makes Update set up the next level as new, even when the same scene
	/// is loaded again.
	/// </summary>
	public virtual void LoadSceneEx()
	{
		UnityEngine.Application.LoadLevel(sceneToLoad);
		lastSceneName = loadedSceneName;
		loadedSceneName = System.String.Empty;
	}
	
	/// <summary>
	/// Overwrites a field only when its key exists, so first launches keep the constructor
	/// defaults. Booleans are stored as 1 for true; any other saved value reads as false.
	/// </summary>
	public virtual void LoadData()
	{
		if (UnityEngine.PlayerPrefs.HasKey("highestAllTimeLab1Lev1Score"))
		{
			highestAllTimeLab1Lev1Score = UnityEngine.PlayerPrefs.GetInt("highestAllTimeLab1Lev1Score");
		}
		if (UnityEngine.PlayerPrefs.HasKey("highestAllTimeLab1Lev2Score"))
		{
			highestAllTimeLab1Lev2Score = UnityEngine.PlayerPrefs.GetInt("highestAllTimeLab1Lev2Score");
		}
		if (UnityEngine.PlayerPrefs.HasKey("highestAllTimeLab1Lev3Score"))
		{
			highestAllTimeLab1Lev3Score = UnityEngine.PlayerPrefs.GetInt("highestAllTimeLab1Lev3Score");
		}
		if (UnityEngine.PlayerPrefs.HasKey("highestAllTimeLab1Lev4Score"))
		{
			highestAllTimeLab1Lev4Score = UnityEngine.PlayerPrefs.GetInt("highestAllTimeLab1Lev4Score");
		}
		if (UnityEngine.PlayerPrefs.HasKey("highestAllTimeLab2Lev1Score"))
		{
			highestAllTimeLab2Lev1Score = UnityEngine.PlayerPrefs.GetInt("highestAllTimeLab2Lev1Score");
		}
		if (UnityEngine.PlayerPrefs.HasKey("highestAllTimeLab2Lev2Score"))
		{
			highestAllTimeLab2Lev2Score = UnityEngine.PlayerPrefs.GetInt("highestAllTimeLab2Lev2Score");
		}
		if (UnityEngine.PlayerPrefs.HasKey("highestAllTimeLab2Lev3Score"))
		{
			highestAllTimeLab2Lev3Score = UnityEngine.PlayerPrefs.GetInt("highestAllTimeLab2Lev3Score");
		}
		if (UnityEngine.PlayerPrefs.HasKey("highestAllTimeLab2Lev4Score"))
		{
			highestAllTimeLab2Lev4Score = UnityEngine.PlayerPrefs.GetInt("highestAllTimeLab2Lev4Score");
		}
		if (UnityEngine.PlayerPrefs.HasKey("highestTestLab1Lev1Score"))
		{
			highestTestLab1Lev1Score = UnityEngine.PlayerPrefs.GetInt("highestTestLab1Lev1Score");
		}
		if (UnityEngine.PlayerPrefs.HasKey("highestTestLab1Lev2Score"))
		{
			highestTestLab1Lev2Score = UnityEngine.PlayerPrefs.GetInt("highestTestLab1Lev2Score");
		}
		if (UnityEngine.PlayerPrefs.HasKey("highestTestLab1Lev3Score"))
		{
			highestTestLab1Lev3Score = UnityEngine.PlayerPrefs.GetInt("highestTestLab1Lev3Score");
		}
		if (UnityEngine.PlayerPrefs.HasKey("highestTestLab1Lev4Score"))
		{
			highestTestLab1Lev4Score = UnityEngine.PlayerPrefs.GetInt("highestTestLab1Lev4Score");
		}
		if (UnityEngine.PlayerPrefs.HasKey("highestLab1Score"))
		{
			highestLab1Score = UnityEngine.PlayerPrefs.GetInt("highestLab1Score");
		}
		if (UnityEngine.PlayerPrefs.HasKey("highestTestLab2Lev1Score"))
		{
			highestTestLab2Lev1Score = UnityEngine.PlayerPrefs.GetInt("highestTestLab2Lev1Score");
		}
		if (UnityEngine.PlayerPrefs.HasKey("highestTestLab2Lev2Score"))
		{
			highestTestLab2Lev2Score = UnityEngine.PlayerPrefs.GetInt("highestTestLab2Lev2Score");
		}
		if (UnityEngine.PlayerPrefs.HasKey("highestTestLab2Lev3Score"))
		{
			highestTestLab2Lev3Score = UnityEngine.PlayerPrefs.GetInt("highestTestLab2Lev3Score");
		}
		if (UnityEngine.PlayerPrefs.HasKey("highestTestLab2Lev4Score"))
		{
			highestTestLab2Lev4Score = UnityEngine.PlayerPrefs.GetInt("highestTestLab2Lev4Score");
		}
		if (UnityEngine.PlayerPrefs.HasKey("highestLab2Score"))
		{
			highestLab2Score = UnityEngine.PlayerPrefs.GetInt("highestLab2Score");
		}
		// The unsuffixed keys "numberOfGamesPlayed" and "avgScorePerRun" hold lab 1's values; lab
		// 2 uses keys ending in Lab2.
		if (UnityEngine.PlayerPrefs.HasKey("numberOfGamesPlayed"))
		{
			numberOfGamesPlayedLab1 = UnityEngine.PlayerPrefs.GetInt("numberOfGamesPlayed");
		}
		if (UnityEngine.PlayerPrefs.HasKey("avgScorePerRun"))
		{
			avgScorePerRunLab1 = UnityEngine.PlayerPrefs.GetInt("avgScorePerRun");
		}
		if (UnityEngine.PlayerPrefs.HasKey("numberOfGamesPlayedLab2"))
		{
			numberOfGamesPlayedLab2 = UnityEngine.PlayerPrefs.GetInt("numberOfGamesPlayedLab2");
		}
		if (UnityEngine.PlayerPrefs.HasKey("avgScorePerRunLab2"))
		{
			avgScorePerRunLab2 = UnityEngine.PlayerPrefs.GetInt("avgScorePerRunLab2");
		}
		if (UnityEngine.PlayerPrefs.HasKey("loginCount"))
		{
			loginCount = UnityEngine.PlayerPrefs.GetInt("loginCount");
		}
		if (UnityEngine.PlayerPrefs.HasKey("hasClickedLab2"))
		{
			hasClickedLab2 = UnityEngine.PlayerPrefs.GetInt("hasClickedLab2");
		}
		if (UnityEngine.PlayerPrefs.HasKey("adsRemoved"))
		{
			adsRemoved = UnityEngine.PlayerPrefs.GetInt("adsRemoved");
		}
		if (UnityEngine.PlayerPrefs.HasKey("ismusicon"))
		{
			if (UnityEngine.PlayerPrefs.GetInt("ismusicon") == 1)
			{
				isMusicOn = true;
			}
			else
			{
				isMusicOn = false;
			}
		}
		if (UnityEngine.PlayerPrefs.HasKey("issoundon"))
		{
			if (UnityEngine.PlayerPrefs.GetInt("issoundon") == 1)
			{
				isSoundOn = true;
			}
			else
			{
				isSoundOn = false;
			}
		}
		if (UnityEngine.PlayerPrefs.HasKey("hasShownRateIt"))
		{
			if (UnityEngine.PlayerPrefs.GetInt("hasShownRateIt") == 1)
			{
				hasShownRateIt = true;
			}
			else
			{
				hasShownRateIt = false;
			}
		}
		// Applies the loaded music flag to the current song, if one is set.
		this.ManageMusicToggle();
	}
	
	/// <summary>
	/// Writes every persisted field each time, using the same keys LoadData reads, and turns
	/// booleans into 1 or 0. It relies on PlayerPrefs itself to reach storage.
	/// </summary>
	public virtual void SaveData()
	{
		UnityEngine.PlayerPrefs.SetInt("highestAllTimeLab1Lev1Score", highestAllTimeLab1Lev1Score);
		UnityEngine.PlayerPrefs.SetInt("highestAllTimeLab1Lev2Score", highestAllTimeLab1Lev2Score);
		UnityEngine.PlayerPrefs.SetInt("highestAllTimeLab1Lev3Score", highestAllTimeLab1Lev3Score);
		UnityEngine.PlayerPrefs.SetInt("highestAllTimeLab1Lev4Score", highestAllTimeLab1Lev4Score);
		UnityEngine.PlayerPrefs.SetInt("highestAllTimeLab2Lev1Score", highestAllTimeLab2Lev1Score);
		UnityEngine.PlayerPrefs.SetInt("highestAllTimeLab2Lev2Score", highestAllTimeLab2Lev2Score);
		UnityEngine.PlayerPrefs.SetInt("highestAllTimeLab2Lev3Score", highestAllTimeLab2Lev3Score);
		UnityEngine.PlayerPrefs.SetInt("highestAllTimeLab2Lev4Score", highestAllTimeLab2Lev4Score);
		UnityEngine.PlayerPrefs.SetInt("highestTestLab1Lev1Score", highestTestLab1Lev1Score);
		UnityEngine.PlayerPrefs.SetInt("highestTestLab1Lev2Score", highestTestLab1Lev2Score);
		UnityEngine.PlayerPrefs.SetInt("highestTestLab1Lev3Score", highestTestLab1Lev3Score);
		UnityEngine.PlayerPrefs.SetInt("highestTestLab1Lev4Score", highestTestLab1Lev4Score);
		UnityEngine.PlayerPrefs.SetInt("highestLab1Score", highestLab1Score);
		UnityEngine.PlayerPrefs.SetInt("highestTestLab2Lev1Score", highestTestLab2Lev1Score);
		UnityEngine.PlayerPrefs.SetInt("highestTestLab2Lev2Score", highestTestLab2Lev2Score);
		UnityEngine.PlayerPrefs.SetInt("highestTestLab2Lev3Score", highestTestLab2Lev3Score);
		UnityEngine.PlayerPrefs.SetInt("highestTestLab2Lev4Score", highestTestLab2Lev4Score);
		UnityEngine.PlayerPrefs.SetInt("highestLab2Score", highestLab2Score);
		// Checked casts throw OverflowException if a float count or average is outside int range.
		UnityEngine.PlayerPrefs.SetInt("numberOfGamesPlayed", checked((int)numberOfGamesPlayedLab1));
		UnityEngine.PlayerPrefs.SetInt("avgScorePerRun", checked((int)avgScorePerRunLab1));
		UnityEngine.PlayerPrefs.SetInt("numberOfGamesPlayedLab2", checked((int)numberOfGamesPlayedLab2));
		UnityEngine.PlayerPrefs.SetInt("avgScorePerRunLab2", checked((int)avgScorePerRunLab2));
		UnityEngine.PlayerPrefs.SetInt("loginCount", loginCount);
		UnityEngine.PlayerPrefs.SetInt("hasClickedLab2", hasClickedLab2);
		UnityEngine.PlayerPrefs.SetInt("adsRemoved", adsRemoved);
		if (isMusicOn)
		{
			UnityEngine.PlayerPrefs.SetInt("ismusicon", 1);
		}
		else
		{
			UnityEngine.PlayerPrefs.SetInt("ismusicon", 0);
		}
		if (isSoundOn)
		{
			UnityEngine.PlayerPrefs.SetInt("issoundon", 1);
		}
		else
		{
			UnityEngine.PlayerPrefs.SetInt("issoundon", 0);
		}
		if (hasShownRateIt)
		{
			UnityEngine.PlayerPrefs.SetInt("hasShownRateIt", 1);
		}
		else
		{
			UnityEngine.PlayerPrefs.SetInt("hasShownRateIt", 0);
		}
	}
	
	/// <summary>
	/// Quitting stores state without going through LoadScene.
	/// </summary>
	public virtual void OnApplicationQuit()
	{
		this.SaveData();
	}
	
	/// <summary>
	/// Saves at once and asks Update to reread purchases 0.3 s later, picking up anything bought
	/// while the app was in the background.
	/// </summary>
	public virtual void OnApplicationPause()
	{
		needToCheckPurchase = true;
		this.SaveData();
	}
	
}
