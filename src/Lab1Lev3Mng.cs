/*
 * Runs a timed mental-arithmetic round in which equations appear in up to two bubbles above an
 * on-screen keypad, and the player types digits until the number matches one bubble's answer.
 * Awake builds every image object once: the keypad, start button, success and error marks,
 * tutorial hand and circles, and a pool of 15 bubbles. Update first sends input to the start
 * button while ShowTutorial animates a hand solving bubbles; after the countdown it sends input to
 * the keypad for the 60-second round. bubblesInfo (live bubbles) and numberSelected (typed digits)
 * are shared and changed by CheckBubbleAnswers, GenerateBubbles, ShowTutorial, StartCountDown and
 * LastHiding. SetLevelManager must run before any code reaches the game or level manager,
 * including the score board shown two seconds after time runs out.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Random = UnityEngine.Random;

[Serializable]
public class Lab1Lev3Mng : MonoBehaviour
{
	/// <summary>
	/// Template cloned for every image object this class creates: the keypad, the success and error
	/// marks, the hand, the three circles and all pooled bubbles.
	/// </summary>
	public GameObject GridCaseImgGUIPrefab;
	public Font textFont;
	public Font textBigFont;
	public Texture scoreBG;
	public Texture clockImg;
	public Transform buttonGUI;
	public Texture startPressed;
	public Texture startUnpressed;
	public Texture calculatorTexture;
	public Texture bubbleBlue;
	public Texture bubbleGreen;
	public Texture bubbleOrange;
	public Texture bubblePurple;
	public Texture bubbleRed;
	public Texture handClick;
	public Texture circleClick;
	public AudioSource startBeepsAudio;
	public AudioSource finishTimeAudio;
	public AudioSource positiveAudio;
	public AudioSource negativeAudio;
	private GameObject handClickImg;
	private GridCaseImgGUI handClickImgScript;
	private GameObject circleClickImg;
	private GridCaseImgGUI circleClickImgScript;
	private GameObject circleClickImgMiddle;
	private GridCaseImgGUI circleClickImgMiddleScript;
	private GameObject circleClickImgSmall;
	private GridCaseImgGUI circleClickImgSmallScript;
	/// <summary>
	/// The five bubble textures; CreateBubblePool indexes it with Random.Range(0, 5), so every
	/// entry can be picked.
	/// </summary>
	private UnityScript.Lang.Array bubblesTextureArray;
	/// <summary>
	/// Layout is written in units of a 1080 x 1920 portrait design and scaled by screenWidth or
	/// screenHeight divided by these values.
	/// </summary>
	private float nativeHorizontalResolution = 1080f;
	private float nativeVerticalResolution = 1920f;
	private Transform instantiatedStartButton;
	private ButtonGUI instantiatedStartButtonScript;
	private GameObject instantiatedCalculator;
	private GridCaseImgGUI instantiatedCalculatorScript;
	/// <summary>
	/// Running total shown in OnGUI next to " W" and passed to the score board.
	/// </summary>
	private int currentPoints;
	/// <summary>
	/// Points added by the last correct answer, drawn in yellow as "+ N" until showScoreUntilTime.
	/// </summary>
	private int singleAddedPoints;
	/// <summary>
	/// Float counts of correct and failed answers; GenerateBubbleFormula uses their difference to
	/// pick the difficulty.
	/// </summary>
	private float amountOfLevelCompleted;
	private float amountOfLevelFailed;
	/// <summary>
	/// Streak of correct answers; a wrong answer resets it to 0, and addPointsCalculation pays a
	/// bonus when it reaches exactly 3, 5, 10 or 15.
	/// </summary>
	private int amountOfCompleteInARow;
	private int amountOfBonus;
	private int amountOfPtsCorrect;
	private int amountOfPtsBonus;
	private bool failedLastCalculation;
	/// <summary>
	/// Set when the timer reaches zero; stops keypad input and keeps GenerateBubbles from showing
	/// or registering new bubbles.
	/// </summary>
	private bool levelIsDone;
	/// <summary>
	/// Stamped by LastHiding; "TIME IS UP!" is drawn for 2 seconds after it, and then Update opens
	/// the score board.
	/// </summary>
	private float levelIsDoneTime;
	private GameObject gridImgError;
	private GridCaseImgGUI gridImgErrorScript;
	private GameObject gridImgSuccess;
	private GridCaseImgGUI gridImgSuccessScript;
	private GUIStyle guiFontStyleWhite;
	private GUIStyle guiFontStyleBlack;
	private GUIStyle guiBIGFontStyleWhite;
	private GUIStyle guiFontStyleYellow;
	/// <summary>
	/// Seconds the "+ N" gain stays on screen after each correct answer.
	/// </summary>
	private float showScoreInterval = 2f;
	private float showScoreUntilTime;
	/// <summary>
	/// Left edge of the 9:16 play area, which is centred horizontally on wider screens.
	/// </summary>
	private float screenStartingX;
	private float screenWidth;
	private float screenHeight;
	private GameObject gameManager;
	private GameManager gameManagerScript;
	private GameObject levelManager;
	private LevelMng levelManagerScript;
	/// <summary>
	/// Zero until the first Update after the tutorial ends, so the 60 seconds count from the start
	/// of play, not from scene load.
	/// </summary>
	private float startTime;
	private float timerTime = 60f;
	/// <summary>
	/// True through both the tutorial and the countdown; Update and OnGUI branch on it.
	/// </summary>
	private bool isShowingTutorial = true;
	/// <summary>
	/// Zero until StartCountDown stamps it; Update starts the round 4 seconds later.
	/// </summary>
	private float showCountdownStartTime;
	private bool isShowingQuitDialog;
	private bool hasShownScoreBoard;
	private bool tutorialCoroutineStarted;
	/// <summary>
	/// Set by StartCountDown; ShowTutorial checks it after its waits and skips or stops its steps
	/// once it is true.
	/// </summary>
	private bool startIsClicked;
	/// <summary>
	/// Time of the last streak bonus; OnGUI shows the "IN A ROW!" label for 0.5 seconds after it.
	/// </summary>
	private float showInARowTime;
	/// <summary>
	/// Keypad rectangle as GridCaseImgGUI reports it, with y measured from the bottom; used to
	/// hit-test mouse clicks, to place bubbles and to position labels. OnGUI draws nothing while
	/// its width is still 0.
	/// </summary>
	private Rect calcPixelInset;
	private bool failedLastLevel;
	/// <summary>
	/// Pool entries are two-element arrays: [0] the GameObject and [1] its GridCaseImgGUI script,
	/// handed out in turn by GetBubble.
	/// </summary>
	private UnityScript.Lang.Array bubblePool = new UnityScript.Lang.Array();
	/// <summary>
	/// Starts at -1, so the first GetBubble call returns entry 0.
	/// </summary>
	private int bubbleLastPosition = -1;
	/// <summary>
	/// Starts true so that the first Update of the round shows the keypad and spawns bubbles once.
	/// </summary>
	private bool needToSpawnCalc = true;
	/// <summary>
	/// Digits typed so far, stored as text; Update caps it at "999" and it is cleared after each
	/// answer is checked.
	/// </summary>
	private string numberSelected = string.Empty;
	/// <summary>
	/// Live bubbles in spawn order, oldest first. Each entry is [pool entry, [formula text, int
	/// answer], "left" or "right"].
	/// </summary>
	private UnityScript.Lang.Array bubblesInfo;
	/// <summary>
	/// Difficulty 1 to 3, written by GenerateBubbleFormula and read by addPointsCalculation, so
	/// points follow the most recently generated formula.
	/// </summary>
	private int difficultyLevel = 1;
	/// <summary>
	/// Keeps CheckBubbleAnswers to one running check; later calls wait in 0.1-second steps until it
	/// clears.
	/// </summary>
	private bool isInCheckingMode;

	/// <summary>
	/// Caches the level manager's LevelMng and the GameManager it returns; music, sound checks and
	/// the score board all go through these references.
	/// </summary>
	public virtual void SetLevelManager(GameObject tmpLevelManager)
	{
		levelManager = tmpLevelManager;
		levelManagerScript = (LevelMng) levelManager.GetComponent(typeof(LevelMng));
		gameManager = levelManagerScript.GetGameManager();
		gameManagerScript = (GameManager) gameManager.GetComponent(typeof(GameManager));
	}

	/// <summary>
	/// Builds the text styles, fits the 9:16 play area to the screen and instantiates every image
	/// object before the first frame.
	/// </summary>
	public virtual void Awake()
	{
		// Stopped here so the beeps play only when StartCountDown starts them.
		startBeepsAudio.Stop();
		bubblesInfo = new UnityScript.Lang.Array();
		// OnGUI uses only explicit rectangles, so Unity can skip the layout pass.
		useGUILayout = false;
		guiFontStyleWhite = new GUIStyle();
		guiFontStyleWhite.font = textFont;
		guiFontStyleWhite.normal.textColor = new Color((float) 1, (float) 1, (float) 1);
		guiFontStyleBlack = new GUIStyle();
		guiFontStyleBlack.font = textFont;
		guiFontStyleBlack.normal.textColor = new Color((float) 0, (float) 0, (float) 0);
		guiBIGFontStyleWhite = new GUIStyle();
		guiBIGFontStyleWhite.font = textBigFont;
		guiBIGFontStyleWhite.normal.textColor = new Color((float) 1, (float) 1, (float) 1);
		guiFontStyleYellow = new GUIStyle();
		guiFontStyleYellow.font = textFont;
		// Yellow is used only for the "+ N" points label.
		guiFontStyleYellow.normal.textColor = new Color((float) 1, (float) 0.82353f, (float) 0);
		bubblesTextureArray = new UnityScript.Lang.Array(new object[]{bubbleBlue, bubbleGreen, bubbleOrange, bubblePurple, bubbleRed});
		// Portrait screens fill the width and derive the height at 16:9; otherwise they fill the
		// height. For example, 720x1280 gives 720x1280, and a 1920x1080 screen gives height 1080
		// and width 1080/1920*1080 = 607.5.
		if (UnityEngine.Screen.width < UnityEngine.Screen.height)
		{
			screenWidth = nativeHorizontalResolution * (UnityEngine.Screen.width / nativeHorizontalResolution);
			screenHeight = nativeVerticalResolution / nativeHorizontalResolution * screenWidth;
		}
		else
		{
			screenHeight = nativeVerticalResolution * (UnityEngine.Screen.height / nativeVerticalResolution);
			screenWidth = (nativeHorizontalResolution / nativeVerticalResolution) * screenHeight;
		}
		// Screen.width / 2 is integer division; on a 1920-wide screen with width 607.5 this gives
		// 960 - 303.75 = 656.25.
		screenStartingX = (UnityEngine.Screen.width / 2) - (screenWidth / 2);
		// Must come after bubblesTextureArray is filled, because each pooled bubble picks a
		// texture from it.
		CreateBubblePool();
		gridImgError = (GameObject) UnityEngine.Object.Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position, GridCaseImgGUIPrefab.transform.rotation);
		gridImgErrorScript = (GridCaseImgGUI) gridImgError.transform.GetComponent(typeof(GridCaseImgGUI));
		gridImgErrorScript.SetShowHideInterval((float) 0.1);
		gridImgErrorScript.SetCenterX();
		gridImgErrorScript.SetPositionZ((float) 10);
		// Placed at design y 1300 and scaled to the screen height. The error and success marks
		// share this spot, and SetCenterX centres them horizontally.
		gridImgErrorScript.SetPixelInset(new Rect((float) 0, 1300 * (UnityEngine.Screen.height / nativeVerticalResolution), (float) 256, (float) 256));
		gridImgErrorScript.SetErrorImg();
		gridImgSuccess = (GameObject) UnityEngine.Object.Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position, GridCaseImgGUIPrefab.transform.rotation);
		gridImgSuccessScript = (GridCaseImgGUI) gridImgSuccess.transform.GetComponent(typeof(GridCaseImgGUI));
		gridImgSuccessScript.SetShowHideInterval((float) 0.1);
		gridImgSuccessScript.SetCenterX();
		gridImgSuccessScript.SetPositionZ((float) 10);
		gridImgSuccessScript.SetPixelInset(new Rect((float) 0, 1300 * (UnityEngine.Screen.height / nativeVerticalResolution), (float) 256, (float) 256));
		gridImgSuccessScript.SetCheckImg();
		instantiatedCalculator = (GameObject) UnityEngine.Object.Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position, GridCaseImgGUIPrefab.transform.rotation);
		instantiatedCalculatorScript = (GridCaseImgGUI) instantiatedCalculator.GetComponent(typeof(GridCaseImgGUI));
		instantiatedCalculatorScript.SetImg(calculatorTexture);
		instantiatedCalculatorScript.SetShowHideInterval((float) 0.2);
		instantiatedCalculatorScript.SetPositionZ((float) 9);
		instantiatedCalculatorScript.SetNoBumping();
		instantiatedCalculatorScript.SetCenterX();
		// Requests the keypad at design y 450 with a size of 842 x 727, the size of the keypad
		// artwork that the 842 and 727 divisors elsewhere refer to.
		calcPixelInset = new Rect((float) 0, 450 * (UnityEngine.Screen.height / nativeVerticalResolution), (float) 842, (float) 727);
		instantiatedCalculatorScript.SetPixelInset(calcPixelInset);
		// Reads back the rectangle GridCaseImgGUI holds, so hit tests and layout use the stored
		// values rather than the requested ones.
		calcPixelInset = instantiatedCalculatorScript.GetOriginalPixelInset();
		instantiatedStartButton = (Transform) UnityEngine.Object.Instantiate(buttonGUI, buttonGUI.position, buttonGUI.rotation);
		instantiatedStartButtonScript = (ButtonGUI) instantiatedStartButton.GetComponent(typeof(ButtonGUI));
		instantiatedStartButtonScript.SetUnpressedImg(startUnpressed);
		instantiatedStartButtonScript.SetPressedImg(startPressed);
		// The start button sits at design y 375 and is shown straight away during the tutorial.
		instantiatedStartButtonScript.SetPixelInset(new Rect((float) 0, 375 * (UnityEngine.Screen.height / nativeVerticalResolution), (float) 340, (float) 150));
		instantiatedStartButtonScript.ShowImg();
		// The tutorial hand and the click circles all sit at z 20. The hand is 150 px square, and
		// the circles are 160, 112 and 64 px.
		handClickImg = (GameObject) UnityEngine.Object.Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position, GridCaseImgGUIPrefab.transform.rotation);
		handClickImgScript = (GridCaseImgGUI) handClickImg.transform.GetComponent(typeof(GridCaseImgGUI));
		handClickImgScript.SetShowHideInterval((float) 0.01);
		handClickImgScript.SetPositionZ((float) 20);
		handClickImgScript.SetImg(handClick);
		handClickImgScript.SetPixelInset(new Rect((float) 0, (float) 0, (float) 150, (float) 150));
		circleClickImg = (GameObject) UnityEngine.Object.Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position, GridCaseImgGUIPrefab.transform.rotation);
		circleClickImgScript = (GridCaseImgGUI) circleClickImg.transform.GetComponent(typeof(GridCaseImgGUI));
		circleClickImgScript.SetShowHideInterval((float) 0.01);
		circleClickImgScript.SetPositionZ((float) 20);
		circleClickImgScript.SetImg(circleClick);
		circleClickImgScript.SetPixelInset(new Rect((float) 0, (float) 0, (float) 160, (float) 160));
		circleClickImgMiddle = (GameObject) UnityEngine.Object.Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position, GridCaseImgGUIPrefab.transform.rotation);
		circleClickImgMiddleScript = (GridCaseImgGUI) circleClickImgMiddle.transform.GetComponent(typeof(GridCaseImgGUI));
		circleClickImgMiddleScript.SetShowHideInterval((float) 0.01);
		circleClickImgMiddleScript.SetPositionZ((float) 20);
		circleClickImgMiddleScript.SetImg(circleClick);
		circleClickImgMiddleScript.SetPixelInset(new Rect((float) 0, (float) 0, (float) 112, (float) 112));
		circleClickImgSmall = (GameObject) UnityEngine.Object.Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position, GridCaseImgGUIPrefab.transform.rotation);
		circleClickImgSmallScript = (GridCaseImgGUI) circleClickImgSmall.transform.GetComponent(typeof(GridCaseImgGUI));
		circleClickImgSmallScript.SetShowHideInterval((float) 0.01);
		circleClickImgSmallScript.SetPositionZ((float) 20);
		circleClickImgSmallScript.SetImg(circleClick);
		circleClickImgSmallScript.SetPixelInset(new Rect((float) 0, (float) 0, (float) 64, (float) 64));
	}

	/// <summary>
	/// Fills bubblePool with 15 entries. Each gets a random texture once, and that texture stays
	/// with the entry every time it is reused.
	/// </summary>
	public virtual void CreateBubblePool()
	{
		int i = 0;
		for (; i < 15; i++)
		{
			GameObject tmpGridCase = (GameObject) UnityEngine.Object.Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position, GridCaseImgGUIPrefab.transform.rotation);
			UnityScript.Lang.Array tmpBubbleArray = new UnityScript.Lang.Array();
			tmpBubbleArray[0] = tmpGridCase;
			GridCaseImgGUI tmpGridCaseScript = (GridCaseImgGUI) tmpGridCase.transform.GetComponent(typeof(GridCaseImgGUI));
			UnityEngine.Texture tmpTexture = (UnityEngine.Texture) Boo.Lang.Runtime.RuntimeServices.Coerce(bubblesTextureArray[Random.Range(0, 5)], typeof(UnityEngine.Texture));
			tmpGridCaseScript.SetImg(tmpTexture);
			tmpGridCaseScript.SetShowHideInterval((float) 0.1);
			tmpBubbleArray[1] = tmpGridCaseScript;
			// Assigning at index length appends to the UnityScript array.
			bubblePool[bubblePool.length] = tmpBubbleArray;
		}
	}

	/// <summary>
	/// Hands out pool entries round-robin: the entry after the last one used, wrapping from 14 to
	/// 0. It does not check whether the entry is currently shown.
	/// </summary>
	public virtual UnityScript.Lang.Array GetBubble()
	{
		int tmpPosToUse = bubbleLastPosition + 1;
		if (tmpPosToUse > bubblePool.length - 1)
		{
			tmpPosToUse = 0;
		}
		UnityScript.Lang.Array tmpBubbleArray = (UnityScript.Lang.Array) Boo.Lang.Runtime.RuntimeServices.Coerce(bubblePool[tmpPosToUse], typeof(UnityScript.Lang.Array));
		bubbleLastPosition = tmpPosToUse;
		return tmpBubbleArray;
	}

	/// <summary>
	/// While the quit dialog is open, Update ignores touches and clicks and OnGUI hides most
	/// labels.
	/// </summary>
	public virtual void QuitDialogClosed()
	{
		isShowingQuitDialog = false;
	}

	public virtual void QuitDialogOpen()
	{
		isShowingQuitDialog = true;
	}

	/// <summary>
	/// Each frame, either watches the start button during the tutorial or, once play starts, reads
	/// one keypad press, starts a check, spawns the first bubbles and ends the round at zero. In
	/// both phases it opens the score board once.
	/// </summary>
	public virtual void Update()
	{
		Touch tmpTouch = default(Touch);
		int tmpNumberTouched = -1;
		if (!isShowingTutorial)
		{
			if (startTime == 0)
			{
				// Time.time is never 0 after the first frame, so this runs only on the first play
				// frame.
				startTime = Time.time;
			}
			if (!levelIsDone)
			{
				// Only the first touch is read, and only in the Began phase, so holding a finger
				// down counts once.
				if (Input.touchCount > 0 && !isShowingQuitDialog)
				{
					tmpTouch = Input.touches[0];
					if (tmpTouch.phase == UnityEngine.TouchPhase.Began)
					{
						tmpNumberTouched = GetNumberTouched(tmpTouch);
					}
				}
				// Mouse input is taken only when there are no touches, so a touch that also raises
				// a mouse event is not counted twice.
				if (Input.GetMouseButtonDown(0) && Input.touchCount == 0 && !isShowingQuitDialog)
				{
					tmpNumberTouched = GetNumberClicked();
				}
				// The key codes are -1 for no key, 999 for the clear keys and 0-9 for digits.
				if (tmpNumberTouched > -1)
				{
					if (tmpNumberTouched != 999)
					{
						// Appends the digit as text, so pressing 1 then 2 gives "12".
						numberSelected = Boo.Lang.Runtime.RuntimeServices.op_Addition(numberSelected, Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, tmpNumberTouched));
					}
					else
					{
						numberSelected = string.Empty;
					}
					// Keeps the entry at three digits or fewer; typing 1, 2, 3, 4 gives "1234",
					// which parses above 999 and becomes "999".
					if (UnityScript.Lang.Extensions.get_length(numberSelected) > 0 && UnityScript.Lang.UnityBuiltins.parseInt(numberSelected) > 999)
					{
						numberSelected = "999";
					}
					// Every key press starts a check, even a clear; CheckBubbleAnswers returns
					// early when the entry is empty.
					StartCoroutine_Auto(CheckBubbleAnswers());
				}
				// Runs on the first play frame only. After that, CheckBubbleAnswers refills the
				// bubbles through GenerateBubblesWithDelay.
				if (needToSpawnCalc)
				{
					instantiatedCalculatorScript.ShowImg();
					StartCoroutine_Auto(GenerateBubbles());
					needToSpawnCalc = false;
				}
			}
			// Rounds the elapsed seconds, so the round ends once 59.5 seconds have passed, when 60
			// - 60 = 0.
			float tmpLevelTimer = timerTime - Mathf.Round(Time.time - startTime);
			if (tmpLevelTimer <= 0 && !levelIsDone)
			{
				// Set before LastHiding starts, so this branch and keypad input stop on the next
				// frame.
				levelIsDone = true;
				StartCoroutine_Auto(LastHiding());
			}
		}
		else
		{
			if (Input.touchCount > 0)
			{
				tmpTouch = Input.touches[0];
				// The start button fires on release (touch Ended or mouse up), unlike keypad keys,
				// which fire on press.
				if (tmpTouch.phase == UnityEngine.TouchPhase.Ended)
				{
					if (instantiatedStartButtonScript.isClickInImage(tmpTouch.position.x, tmpTouch.position.y))
					{
						instantiatedStartButtonScript.HideImg();
						StartCoroutine_Auto(StartCountDown());
					}
				}
			}
			if (Input.GetMouseButtonUp(0) && Input.touchCount == 0)
			{
				if (instantiatedStartButtonScript.isClickInImage(Input.mousePosition.x, Input.mousePosition.y))
				{
					instantiatedStartButtonScript.HideImg();
					StartCoroutine_Auto(StartCountDown());
				}
			}
			// Four seconds after the countdown began, which covers 3, 2, 1 and "GO !", it switches
			// to the level music and ends the tutorial phase; the next frame starts the timer.
			if (showCountdownStartTime > 0 && !(Time.time - showCountdownStartTime <= 4))
			{
				gameManagerScript.ChangeMusic(gameManagerScript.GetLevelLoopAudio(), (float) 0, (float) 0.65);
				isShowingTutorial = false;
			}
			// ShowTutorial is started only once, and only before the countdown.
			if (showCountdownStartTime == 0 && !tutorialCoroutineStarted)
			{
				StartCoroutine(ShowTutorial());
				tutorialCoroutineStarted = true;
			}
		}
		// Sends the six results to the score board once, 2 seconds after LastHiding. The order is
		// correct points, bonus points, total, completed count, failed count and bonus count.
		if (levelIsDoneTime > 0 && !(Time.time - levelIsDoneTime <= 2) && !hasShownScoreBoard)
		{
			hasShownScoreBoard = true;
			UnityScript.Lang.Array tmpArray = new UnityScript.Lang.Array(new object[]{amountOfPtsCorrect, amountOfPtsBonus, currentPoints, amountOfLevelCompleted, amountOfLevelFailed, amountOfBonus});
			levelManagerScript.SetPointsInfo(tmpArray);
			levelManagerScript.ShowScoreBoard();
		}
	}

	/// <summary>
	/// Ends the round: it switches to the menu music and, after 0.3 seconds, hides the keypad and
	/// every live bubble, clears the list and the typed entry, and stamps levelIsDoneTime.
	/// </summary>
	public virtual IEnumerator LastHiding()
	{
		gameManagerScript.ChangeMusic(gameManagerScript.GetMenuLoopAudio(), (float) 0.3, (float) 0.65);
		yield return new WaitForSeconds((float) 0.3);
		instantiatedCalculatorScript.HideImg();
		int bubblePosition = 0;
		for (; bubblePosition < bubblesInfo.length; bubblePosition++)
		{
			UnityScript.Lang.Array tmpBubbleInfo = (UnityScript.Lang.Array) Boo.Lang.Runtime.RuntimeServices.Coerce(bubblesInfo[bubblePosition], typeof(UnityScript.Lang.Array));
			UnityScript.Lang.Array tmpBubbleArray = (UnityScript.Lang.Array) Boo.Lang.Runtime.RuntimeServices.Coerce(tmpBubbleInfo[0], typeof(UnityScript.Lang.Array));
			GridCaseImgGUI tmpBubbleScript = (GridCaseImgGUI) Boo.Lang.Runtime.RuntimeServices.Coerce(tmpBubbleArray[1], typeof(GridCaseImgGUI));
			tmpBubbleScript.HideImg();
		}
		bubblesInfo = new UnityScript.Lang.Array();
		numberSelected = string.Empty;
		levelIsDoneTime = Time.time;
		if (gameManagerScript.GetIsSoundOn())
		{
			finishTimeAudio.Play();
		}
	}

	/// <summary>
	/// Compares the typed number against the live bubbles after a 0.2-second pause. An exact match
	/// scores and removes that bubble. Otherwise, if any bubble's answer has more digits than the
	/// entry, the entry counts as unfinished and nothing happens. If no bubble's answer is longer,
	/// the oldest bubble is removed as a failure. Either outcome triggers a refill 0.7 seconds
	/// later.
	/// </summary>
	public virtual IEnumerator CheckBubbleAnswers()
	{
		// Waits for a running check to finish, so two checks never remove bubbles at the same
		// time.
		while (isInCheckingMode)
		{
			yield return new WaitForSeconds((float) 0.1);
		}
		isInCheckingMode = true;
		if (UnityScript.Lang.Extensions.get_length(numberSelected) == 0)
		{
			isInCheckingMode = false;
		}
		else
		{
			// Parsed before the pause, so digits typed during the 0.2 seconds are judged by the
			// next check.
			int tmpCheckNumber = UnityScript.Lang.UnityBuiltins.parseInt(numberSelected);
			yield return new WaitForSeconds((float) 0.2);
			bool amountIsTooHigh = false;
			bool amountIsGood = false;
			GridCaseImgGUI tmpFirstBubbleScriptToHide = null;
			int bubblePosition = 0;
			for (; bubblePosition < bubblesInfo.length; bubblePosition++)
			{
				UnityScript.Lang.Array tmpBubbleInfo = (UnityScript.Lang.Array) Boo.Lang.Runtime.RuntimeServices.Coerce(bubblesInfo[bubblePosition], typeof(UnityScript.Lang.Array));
				UnityScript.Lang.Array tmpBubbleArray = (UnityScript.Lang.Array) Boo.Lang.Runtime.RuntimeServices.Coerce(tmpBubbleInfo[0], typeof(UnityScript.Lang.Array));
				GridCaseImgGUI tmpBubbleScript = (GridCaseImgGUI) Boo.Lang.Runtime.RuntimeServices.Coerce(tmpBubbleArray[1], typeof(GridCaseImgGUI));
				// The oldest bubble is the one removed when the answer is wrong.
				if (bubblePosition == 0)
				{
					tmpFirstBubbleScriptToHide = tmpBubbleScript;
				}
				UnityScript.Lang.Array tmpBubbleFormulaArray = (UnityScript.Lang.Array) Boo.Lang.Runtime.RuntimeServices.Coerce(tmpBubbleInfo[1], typeof(UnityScript.Lang.Array));
				int tmpNumberAnswer = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(tmpBubbleFormulaArray[1]);
				if (tmpNumberAnswer == tmpCheckNumber)
				{
					tmpBubbleScript.HideImg();
					// Removing inside the loop is safe only because the loop breaks right after.
					RemoveBubbleFromArray(bubblePosition);
					amountOfLevelCompleted++;
					amountOfCompleteInARow = amountOfCompleteInARow + 1;
					addPointsCalculation();
					amountIsGood = true;
					numberSelected = string.Empty;
					failedLastLevel = false;
					StartCoroutine_Auto(ShowSuccessImg());
					StartCoroutine_Auto(GenerateBubblesWithDelay());
					break;
				}
				else
				{
					// Worked example with bubbles answering 12 and 7: an entry of 3 has fewer
					// digits than 12, so it waits for more input. An entry of 13 matches neither
					// and is no shorter than either answer, so bubble 0 fails. An entry of 7
					// matches the second bubble.
					if (UnityScript.Lang.Extensions.get_length(tmpNumberAnswer.ToString()) > UnityScript.Lang.Extensions.get_length(tmpCheckNumber.ToString()))
					{
						amountIsTooHigh = true;
					}
				}
			}
			// When there are no live bubbles, tmpFirstBubbleScriptToHide stays null and nothing is
			// counted.
			if (!amountIsGood && !amountIsTooHigh && tmpFirstBubbleScriptToHide != null)
			{
				tmpFirstBubbleScriptToHide.HideImg();
				RemoveBubbleFromArray(0);
				numberSelected = string.Empty;
				failedLastLevel = true;
				// A wrong answer resets the streak but leaves the points earned so far.
				amountOfCompleteInARow = 0;
				amountOfLevelFailed++;
				StartCoroutine_Auto(ShowErrorImg());
				StartCoroutine_Auto(GenerateBubblesWithDelay());
			}
			isInCheckingMode = false;
		}
	}

	/// <summary>
	/// Shows the check mark for 0.5 seconds and plays the positive sound if sound is on;
	/// ShowErrorImg does the same with the error mark.
	/// </summary>
	public virtual IEnumerator ShowSuccessImg()
	{
		gridImgSuccessScript.ShowImg();
		if (gameManagerScript.GetIsSoundOn())
		{
			positiveAudio.Play();
		}
		yield return new WaitForSeconds((float) 0.5);
		gridImgSuccessScript.HideImg();
	}

	public virtual IEnumerator ShowErrorImg()
	{
		gridImgErrorScript.ShowImg();
		if (gameManagerScript.GetIsSoundOn())
		{
			negativeAudio.Play();
		}
		yield return new WaitForSeconds((float) 0.5);
		gridImgErrorScript.HideImg();
	}

	/// <summary>
	/// splice removes one element and moves later bubbles down, so index 0 stays the oldest.
	/// </summary>
	public virtual void RemoveBubbleFromArray(int tmpPos)
	{
		bubblesInfo.splice(tmpPos, 1, new object[0]);
	}

	/// <summary>
	/// Runs when Start is pressed. It sets startIsClicked so ShowTutorial stops, fades the music
	/// out (the clip is null), clears the tutorial's bubbles, hand, circles and keypad after 0.3
	/// seconds, then after another 0.3 seconds plays the beeps and stamps the countdown start.
	/// </summary>
	public virtual IEnumerator StartCountDown()
	{
		startIsClicked = true;
		gameManagerScript.ChangeMusic(null, (float) 0.6, (float) 0.65);
		yield return new WaitForSeconds((float) 0.3);
		int i = 0;
		for (; i < bubblesInfo.length; i++)
		{
			UnityScript.Lang.Array tmpBubbleInfo = (UnityScript.Lang.Array) Boo.Lang.Runtime.RuntimeServices.Coerce(bubblesInfo[i], typeof(UnityScript.Lang.Array));
			UnityScript.Lang.Array tmpBubbleArray = (UnityScript.Lang.Array) Boo.Lang.Runtime.RuntimeServices.Coerce(tmpBubbleInfo[0], typeof(UnityScript.Lang.Array));
			GridCaseImgGUI tmpBubbleScript = (GridCaseImgGUI) Boo.Lang.Runtime.RuntimeServices.Coerce(tmpBubbleArray[1], typeof(GridCaseImgGUI));
			tmpBubbleScript.HideImg();
		}
		instantiatedCalculatorScript.HideImg();
		handClickImgScript.HideImg();
		circleClickImgScript.HideImg();
		circleClickImgMiddleScript.HideImg();
		circleClickImgSmallScript.HideImg();
		// The list and the entry are cleared here because the tutorial fills them; play starts
		// empty, and Update's first play frame spawns fresh bubbles.
		bubblesInfo = new UnityScript.Lang.Array();
		numberSelected = string.Empty;
		yield return new WaitForSeconds((float) 0.3);
		if (gameManagerScript.GetIsSoundOn())
		{
			startBeepsAudio.Play();
		}
		showCountdownStartTime = Time.time;
		// Moves the keypad to design y 400 for play and re-reads calcPixelInset, so mouse hit
		// tests and bubble placement use the new spot. Update shows the keypad again when play
		// starts.
		calcPixelInset = new Rect((float) 0, 400 * (UnityEngine.Screen.height / nativeVerticalResolution), (float) 842, (float) 727);
		instantiatedCalculatorScript.SetPixelInset(calcPixelInset);
		calcPixelInset = instantiatedCalculatorScript.GetOriginalPixelInset();
	}

	/// <summary>
	/// Loops the demo until Start is pressed. It fills the bubbles, then for the oldest bubble and
	/// then the next it glides the hand to each answer digit's key, plays a click-ring animation,
	/// appends the digit to numberSelected, and finally clears the entry and removes the bubble
	/// with a success mark. Nothing is scored.
	/// </summary>
	public virtual IEnumerator ShowTutorial()
	{
		Rect handPixelInset = handClickImgScript.GetOriginalPixelInset();
		Rect circlePixelInset = default(Rect);
		// Hand speed in pixels per second; it is multiplied by Time.deltaTime on each frame.
		int handMovementSpeed = 500;
		float handFingerX = handPixelInset.x + (handPixelInset.width / 3);
		float handFingerY = handPixelInset.y + handPixelInset.height;
		instantiatedCalculatorScript.ShowImg();
		Rect calcPixelInset = instantiatedCalculatorScript.GetOriginalPixelInset();
		// Starts the hand near the middle of the keypad, with its top edge at the keypad's
		// vertical centre.
		handPixelInset.x = (float) (((calcPixelInset.x + (calcPixelInset.width / 2)) - (handPixelInset.width / 2.5)));
		handPixelInset.y = (calcPixelInset.y + (calcPixelInset.height / 2)) - handPixelInset.height;
		handPixelInset.width = (float) 150;
		handPixelInset.height = (float) 150;
		handClickImgScript.SetPixelInset(handPixelInset);
		handClickImgScript.ShowImg();
		handPixelInset = handClickImgScript.GetOriginalPixelInset();
		// Margins in keypad-art units, with 50 on each side, 25 at the bottom and 185 at the top;
		// the keys form a 3-column by 4-row grid inside them, the same grid GetNumberClicked uses.
		float sideX = 50;
		float bottomY = 25;
		float topY = 185;
		// For an 842 x 727 keypad, the key grid is 842 - 100 = 742 wide and 727 - 25 - 185 = 517
		// tall.
		float calcWidth = calcPixelInset.width - ((sideX * 2) * (calcPixelInset.width / 842));
		float calcHeight = calcPixelInset.height - (bottomY * (calcPixelInset.height / 727)) - (topY * (calcPixelInset.height / 727));
		int tmpNumber = 0;
		float casePosition = 0;
		while (!startIsClicked)
		{
			if (!startIsClicked)
			{
				// Refills to two bubbles; GenerateBubbles registers each one 0.1 seconds after
				// showing it, so the 1-second wait below lets them land in bubblesInfo.
				StartCoroutine_Auto(GenerateBubbles());
			}
			yield return new WaitForSeconds((float) 1);
			if (startIsClicked)
			{
				yield break;
			}
			// The demo always solves the oldest bubble first.
			UnityScript.Lang.Array tmpBubbleInfo = (UnityScript.Lang.Array) Boo.Lang.Runtime.RuntimeServices.Coerce(bubblesInfo[0], typeof(UnityScript.Lang.Array));
			UnityScript.Lang.Array tmpBubbleArray = (UnityScript.Lang.Array) Boo.Lang.Runtime.RuntimeServices.Coerce(tmpBubbleInfo[0], typeof(UnityScript.Lang.Array));
			GridCaseImgGUI tmpBubbleScript = (GridCaseImgGUI) Boo.Lang.Runtime.RuntimeServices.Coerce(tmpBubbleArray[1], typeof(GridCaseImgGUI));
			UnityScript.Lang.Array tmpBubbleFormulaArray = (UnityScript.Lang.Array) Boo.Lang.Runtime.RuntimeServices.Coerce(tmpBubbleInfo[1], typeof(UnityScript.Lang.Array));
			int tmpBubbleAnswer = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(tmpBubbleFormulaArray[1]);
			UnityScript.Lang.Array tmpNumbersToWrite = new UnityScript.Lang.Array();
			// Splits the answer into digits, least significant first, so 47 becomes [7, 4]; an
			// answer of 0 gives no digits and no key presses. The cast and Floor come after
			// integer division, so they do not change the value.
			for (; tmpBubbleAnswer > 0; tmpBubbleAnswer = (int) Mathf.Floor((float) (tmpBubbleAnswer / 10)))
			{
				tmpNumbersToWrite[tmpNumbersToWrite.length] = tmpBubbleAnswer % 10;
			}
			int digitPosition = tmpNumbersToWrite.length - 1;
			// Walks the digits from the end, so keys are pressed most significant first: 4 then 7.
			for (; digitPosition >= 0; digitPosition--)
			{
				tmpNumber = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(tmpNumbersToWrite[digitPosition]);
				calcPixelInset = instantiatedCalculatorScript.GetPixelInset();
				casePosition = tmpNumber;
				// Maps 0 to key slot 12. Slots run 1-3 on the top row, and slot 12 falls on row 4,
				// column 3.
				if (tmpNumber == 0)
				{
					casePosition = 12;
				}
				// Slot to grid cell: for 5, row = ceil(5/3) = 2 and column = ceil(5 - 3) = 2; for
				// 12, row 4 and column 3.
				int row = Mathf.CeilToInt(casePosition / 3f);
				int column = Mathf.CeilToInt(casePosition - ((row - 1) * 3));
				// Bottom-left corner of the key, with y measured from the bottom, so row 1 is
				// highest. For a keypad at (0, 0, 842, 727) and digit 5, x = 50 + 1 * 247.3 =
				// 297.3 and y = 25 + 2 * 129.25 = 283.5.
				float bottomLeftX = calcPixelInset.x + (sideX * (calcPixelInset.width / 842)) + ((column - 1) * (calcWidth / 3));
				float bottomLeftY = calcPixelInset.y + (bottomY * (calcPixelInset.height / 727)) + ((4 - row) * (calcHeight / 4));
				// Offsets the target by the hand's size so the fingertip, not the image corner,
				// lands on the key.
				float destinationX = (float) (bottomLeftX + (handPixelInset.width / 2.2));
				float destinationY = bottomLeftY - (handPixelInset.height / 2);
				bool xIsSmaller = default(bool);
				if (handPixelInset.x <= destinationX)
				{
					xIsSmaller = true;
				}
				else
				{
					xIsSmaller = false;
				}
				float xDistance = Mathf.Abs(handPixelInset.x - destinationX);
				float yDistance = Mathf.Abs(handPixelInset.y - destinationY);
				// Splits movement so the longer axis moves at full speed. For dx 300 and dy 100,
				// xPercent is 0.75 and yPercent 0.25, which become 1 and 0.333.
				float totalDistance = xDistance + yDistance;
				float xPercent = xDistance / totalDistance;
				float yPercent = yDistance / totalDistance;
				if (!(xPercent < 0.5))
				{
					yPercent = (yPercent / xPercent) * 1;
					xPercent = 1;
				}
				else
				{
					xPercent = (xPercent / yPercent) * 1;
					yPercent = 1;
				}
				// Applies direction signs so the hand moves toward the target on each axis.
				if (!(handPixelInset.x <= destinationX))
				{
					xPercent = -xPercent;
				}
				if (!(handPixelInset.y <= destinationY))
				{
					yPercent = -yPercent;
				}
				// Steps once per frame until both axes are within 10 px, or until the hand passes
				// the target along x.
				while ((Mathf.Abs(handPixelInset.x - destinationX) > 10 || Mathf.Abs(handPixelInset.y - destinationY) > 10))
				{
					if (xIsSmaller)
					{
						if (!(handPixelInset.x <= destinationX))
						{
							break;
						}
					}
					else
					{
						if (!(handPixelInset.x >= destinationX))
						{
							break;
						}
					}
					float amountXToMove = handMovementSpeed * Time.deltaTime * xPercent;
					float amountYToMove = handMovementSpeed * Time.deltaTime * yPercent;
					handPixelInset.x = handPixelInset.x + amountXToMove;
					handPixelInset.y = handPixelInset.y + amountYToMove;
					handPixelInset.width = (float) 150;
					handPixelInset.height = (float) 150;
					handClickImgScript.SetPixelInset(handPixelInset);
					handClickImgScript.UpdateImgView();
					// Re-reads the rectangle GridCaseImgGUI holds, so the next step starts from
					// the stored position.
					handPixelInset = handClickImgScript.GetOriginalPixelInset();
					yield return null;
				}
				// The fingertip is taken at 1/2.5 of the hand's width from its left edge, on its
				// top edge.
				handFingerX = handPixelInset.x + (handPixelInset.width / 2.5f);
				handFingerY = handPixelInset.y + handPixelInset.height;
				int animationPosition = 0;
				// Six 0.02-second frames of two growing rings centred on the fingertip: the small
				// ring goes from 16 to 116 px and the middle ring from 64 to 164 px. Their
				// on-screen size is read back so each can be centred.
				for (; animationPosition < 6; animationPosition++)
				{
					if (!startIsClicked)
					{
						circleClickImgSmallScript.HideImg();
						circleClickImgMiddleScript.HideImg();
						circlePixelInset.width = (float) (16 + (animationPosition * 20));
						circlePixelInset.height = (float) (16 + (animationPosition * 20));
						circleClickImgSmallScript.SetPixelInset(circlePixelInset);
						circlePixelInset.x = handFingerX - (circleClickImgSmallScript.GetWidthInScreen() / 2);
						circlePixelInset.y = handFingerY - (circleClickImgSmallScript.GetHeightInScreen() / 2);
						circleClickImgSmallScript.SetPixelInset(circlePixelInset);
						circleClickImgSmallScript.ShowImg();
						circlePixelInset.width = (float) (64 + (animationPosition * 20));
						circlePixelInset.height = (float) (64 + (animationPosition * 20));
						circleClickImgMiddleScript.SetPixelInset(circlePixelInset);
						circlePixelInset.x = handFingerX - (circleClickImgMiddleScript.GetWidthInScreen() / 2);
						circlePixelInset.y = handFingerY - (circleClickImgMiddleScript.GetHeightInScreen() / 2);
						circleClickImgMiddleScript.SetPixelInset(circlePixelInset);
						circleClickImgMiddleScript.ShowImg();
						yield return new WaitForSeconds((float) 0.02);
					}
				}
				yield return new WaitForSeconds((float) 0.1);
				circleClickImgScript.HideImg();
				circleClickImgMiddleScript.HideImg();
				circleClickImgSmallScript.HideImg();
				if (!startIsClicked)
				{
					// Appends the digit the hand just pressed, so the typed entry on screen
					// matches the demo.
					numberSelected = Boo.Lang.Runtime.RuntimeServices.op_Addition(numberSelected, Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, tmpNumbersToWrite[digitPosition]));
				}
				yield return new WaitForSeconds((float) 0.5);
			}
			// Each step checks startIsClicked, so pressing Start mid-demo leaves the bubbles for
			// StartCountDown to clear.
			if (!startIsClicked)
			{
				numberSelected = string.Empty;
			}
			if (!startIsClicked)
			{
				tmpBubbleScript.HideImg();
			}
			if (!startIsClicked)
			{
				RemoveBubbleFromArray(0);
			}
			if (!startIsClicked)
			{
				StartCoroutine_Auto(ShowSuccessImg());
			}
			// After a 1-second pause, the second block repeats the demo on the bubble that is now
			// oldest, the other one from the pair; no refill happens between the two.
			yield return new WaitForSeconds((float) 1);
			tmpBubbleInfo = (UnityScript.Lang.Array) Boo.Lang.Runtime.RuntimeServices.Coerce(bubblesInfo[0], typeof(UnityScript.Lang.Array));
			tmpBubbleArray = (UnityScript.Lang.Array) Boo.Lang.Runtime.RuntimeServices.Coerce(tmpBubbleInfo[0], typeof(UnityScript.Lang.Array));
			tmpBubbleScript = (GridCaseImgGUI) Boo.Lang.Runtime.RuntimeServices.Coerce(tmpBubbleArray[1], typeof(GridCaseImgGUI));
			tmpBubbleFormulaArray = (UnityScript.Lang.Array) Boo.Lang.Runtime.RuntimeServices.Coerce(tmpBubbleInfo[1], typeof(UnityScript.Lang.Array));
			tmpBubbleAnswer = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(tmpBubbleFormulaArray[1]);
			tmpNumbersToWrite = new UnityScript.Lang.Array();
			for (; tmpBubbleAnswer > 0; tmpBubbleAnswer = (int) Mathf.Floor((float) (tmpBubbleAnswer / 10)))
			{
				tmpNumbersToWrite[tmpNumbersToWrite.length] = tmpBubbleAnswer % 10;
			}
			digitPosition = tmpNumbersToWrite.length - 1;
			for (; digitPosition >= 0; digitPosition--)
			{
				tmpNumber = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(tmpNumbersToWrite[digitPosition]);
				calcPixelInset = instantiatedCalculatorScript.GetPixelInset();
				casePosition = tmpNumber;
				if (tmpNumber == 0)
				{
					casePosition = 12;
				}
				int row = Mathf.CeilToInt(casePosition / 3f);
				int column = Mathf.CeilToInt(casePosition - ((row - 1) * 3));
				float bottomLeftX = calcPixelInset.x + (sideX * (calcPixelInset.width / 842)) + ((column - 1) * (calcWidth / 3));
				float bottomLeftY = calcPixelInset.y + (bottomY * (calcPixelInset.height / 727)) + ((4 - row) * (calcHeight / 4));
				float destinationX = (float) (bottomLeftX + (handPixelInset.width / 2.2));
				float destinationY = bottomLeftY - (handPixelInset.height / 2);
				bool xIsSmaller = default(bool);
				if (handPixelInset.x <= destinationX)
				{
					xIsSmaller = true;
				}
				else
				{
					xIsSmaller = false;
				}
				float xDistance = Mathf.Abs(handPixelInset.x - destinationX);
				float yDistance = Mathf.Abs(handPixelInset.y - destinationY);
				float totalDistance = xDistance + yDistance;
				float xPercent = xDistance / totalDistance;
				float yPercent = yDistance / totalDistance;
				if (!(xPercent < 0.5))
				{
					yPercent = (yPercent / xPercent) * 1;
					xPercent = 1;
				}
				else
				{
					xPercent = (xPercent / yPercent) * 1;
					yPercent = 1;
				}
				if (!(handPixelInset.x <= destinationX))
				{
					xPercent = -xPercent;
				}
				if (!(handPixelInset.y <= destinationY))
				{
					yPercent = -yPercent;
				}
				while ((Mathf.Abs(handPixelInset.x - destinationX) > 10 || Mathf.Abs(handPixelInset.y - destinationY) > 10))
				{
					if (xIsSmaller)
					{
						if (!(handPixelInset.x <= destinationX))
						{
							break;
						}
					}
					else
					{
						if (!(handPixelInset.x >= destinationX))
						{
							break;
						}
					}
					float amountXToMove = handMovementSpeed * Time.deltaTime * xPercent;
					float amountYToMove = handMovementSpeed * Time.deltaTime * yPercent;
					handPixelInset.x = handPixelInset.x + amountXToMove;
					handPixelInset.y = handPixelInset.y + amountYToMove;
					handPixelInset.width = (float) 150;
					handPixelInset.height = (float) 150;
					handClickImgScript.SetPixelInset(handPixelInset);
					handClickImgScript.UpdateImgView();
					handPixelInset = handClickImgScript.GetOriginalPixelInset();
					yield return null;
				}
				handFingerX = handPixelInset.x + (handPixelInset.width / 2.5f);
				handFingerY = handPixelInset.y + handPixelInset.height;
				int animationPosition = 0;
				for (; animationPosition < 6; animationPosition++)
				{
					if (!startIsClicked)
					{
						circleClickImgSmallScript.HideImg();
						circleClickImgMiddleScript.HideImg();
						circlePixelInset.width = (float) (16 + (animationPosition * 20));
						circlePixelInset.height = (float) (16 + (animationPosition * 20));
						circleClickImgSmallScript.SetPixelInset(circlePixelInset);
						circlePixelInset.x = handFingerX - (circleClickImgSmallScript.GetWidthInScreen() / 2);
						circlePixelInset.y = handFingerY - (circleClickImgSmallScript.GetHeightInScreen() / 2);
						circleClickImgSmallScript.SetPixelInset(circlePixelInset);
						circleClickImgSmallScript.ShowImg();
						circlePixelInset.width = (float) (64 + (animationPosition * 20));
						circlePixelInset.height = (float) (64 + (animationPosition * 20));
						circleClickImgMiddleScript.SetPixelInset(circlePixelInset);
						circlePixelInset.x = handFingerX - (circleClickImgMiddleScript.GetWidthInScreen() / 2);
						circlePixelInset.y = handFingerY - (circleClickImgMiddleScript.GetHeightInScreen() / 2);
						circleClickImgMiddleScript.SetPixelInset(circlePixelInset);
						circleClickImgMiddleScript.ShowImg();
						yield return new WaitForSeconds((float) 0.02);
					}
				}
				yield return new WaitForSeconds((float) 0.1);
				circleClickImgScript.HideImg();
				circleClickImgMiddleScript.HideImg();
				circleClickImgSmallScript.HideImg();
				if (!startIsClicked)
				{
					numberSelected = Boo.Lang.Runtime.RuntimeServices.op_Addition(numberSelected, Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, tmpNumbersToWrite[digitPosition]));
				}
				yield return new WaitForSeconds((float) 0.5);
			}
			if (!startIsClicked)
			{
				numberSelected = string.Empty;
			}
			if (!startIsClicked)
			{
				tmpBubbleScript.HideImg();
			}
			if (!startIsClicked)
			{
				RemoveBubbleFromArray(0);
			}
			if (!startIsClicked)
			{
				StartCoroutine_Auto(ShowSuccessImg());
			}
			yield return new WaitForSeconds((float) 1);
		}
	}

	/// <summary>
	/// The 0.7-second wait lets the success or error mark and the bubble's hide play before new
	/// bubbles appear.
	/// </summary>
	public virtual IEnumerator GenerateBubblesWithDelay()
	{
		yield return new WaitForSeconds((float) 0.7);
		StartCoroutine_Auto(GenerateBubbles());
	}

	/// <summary>
	/// Tops the live bubbles up to two. The count is fixed at the start, so 0 live bubbles spawns a
	/// left and then a right bubble, 1 live bubble spawns one on the opposite side of the survivor,
	/// and 2 spawn none.
	/// </summary>
	public virtual IEnumerator GenerateBubbles()
	{
		int i = 0;
		int numberOfBubbleToSpawn = 2 - bubblesInfo.length;
		for (; i < numberOfBubbleToSpawn; i++)
		{
			UnityScript.Lang.Array tmpArray = GenerateBubbleFormula();
			UnityScript.Lang.Array tmpBubbleArray = GetBubble();
			GridCaseImgGUI tmpBubbleScript = (GridCaseImgGUI) Boo.Lang.Runtime.RuntimeServices.Coerce(tmpBubbleArray[1], typeof(GridCaseImgGUI));
			Rect bubblePixelInset = tmpBubbleScript.GetOriginalPixelInset();
			int widthToUse = 400;
			string bubblePosition = "left";
			if (numberOfBubbleToSpawn == 1)
			{
				UnityScript.Lang.Array tmpBubbleInfo = (UnityScript.Lang.Array) Boo.Lang.Runtime.RuntimeServices.Coerce(bubblesInfo[0], typeof(UnityScript.Lang.Array));
				string tmpbubblePosition = (string) Boo.Lang.Runtime.RuntimeServices.Coerce(tmpBubbleInfo[2], typeof(string));
				if (tmpbubblePosition == "left")
				{
					bubblePosition = "right";
					// 400 / widthToUse is integer division and equals 1 at width 400, so the right
					// bubble sits at design x 640, 2 units above the keypad's top. The left bubble
					// sits at design x 120 and 40 units up, so the two are staggered.
					bubblePixelInset.x = screenStartingX + (((640) * (400 / widthToUse))) * (screenWidth / nativeHorizontalResolution);
					bubblePixelInset.y = calcPixelInset.y + calcPixelInset.height + (2 * (screenHeight / nativeVerticalResolution));
				}
				else
				{
					bubblePosition = "left";
					bubblePixelInset.x = screenStartingX + (((120) * (400 / widthToUse))) * (screenWidth / nativeHorizontalResolution);
					bubblePixelInset.y = calcPixelInset.y + calcPixelInset.height + (40 * (screenHeight / nativeVerticalResolution));
				}
			}
			else
			{
				if (i == 0)
				{
					bubblePosition = "left";
					bubblePixelInset.x = screenStartingX + (((120) * (400 / widthToUse))) * (screenWidth / nativeHorizontalResolution);
					bubblePixelInset.y = calcPixelInset.y + calcPixelInset.height + (40 * (screenHeight / nativeVerticalResolution));
				}
				else
				{
					bubblePosition = "right";
					bubblePixelInset.x = screenStartingX + (((640) * (400 / widthToUse))) * (screenWidth / nativeHorizontalResolution);
					bubblePixelInset.y = calcPixelInset.y + calcPixelInset.height + (2 * (screenHeight / nativeVerticalResolution));
				}
			}
			bubblePixelInset.width = (float) widthToUse;
			bubblePixelInset.height = (float) widthToUse;
			tmpBubbleScript.SetPixelInset(bubblePixelInset);
			// A bubble spawned after time runs out is positioned but not shown.
			if (!levelIsDone)
			{
				tmpBubbleScript.ShowImg();
			}
			yield return new WaitForSeconds((float) 0.1);
			if (!levelIsDone)
			{
				// Registered only after the 0.1-second wait, so a check during that gap does not
				// see it, and nothing is added once the round is over.
				bubblesInfo[bubblesInfo.length] = new UnityScript.Lang.Array(new object[]{tmpBubbleArray, tmpArray, bubblePosition});
			}
		}
	}

	/// <summary>
	/// Returns [formula text, integer answer]. The difficulty comes from completed minus failed
	/// answers: below 4 is level 1, below 10 is level 2, otherwise level 3. For example, 7 correct
	/// and 2 failed give 5, which is level 2.
	/// </summary>
	public virtual UnityScript.Lang.Array GenerateBubbleFormula()
	{
		string tmpFormula = string.Empty;
		int tmpFormulaAnswer = 0;
		string type = string.Empty;
		int number1 = 0;
		int number2 = 0;
		float tmpAmountCompleted = amountOfLevelCompleted - amountOfLevelFailed;
		if (tmpAmountCompleted < 4)
		{
			difficultyLevel = 1;
		}
		else
		{
			if (tmpAmountCompleted < 10)
			{
				difficultyLevel = 2;
			}
			else
			{
				difficultyLevel = 3;
			}
		}
		int tmpDifficultyLevel = difficultyLevel;
		if (tmpDifficultyLevel == 1)
		{
			type = "addition";
			// The integer Random.Range excludes its maximum, so (1, 3) yields 1 or 2, an even
			// split between addition and subtraction.
			if (Random.Range(1, 3) == 1)
			{
				type = "subtraction";
			}
			number1 = Random.Range(1, 10);
			if (type == "subtraction")
			{
				// Level 1 subtraction takes 7-14 minus 1 to one less than that, so answers are
				// 1-13; addition takes 1-9 plus 1-9, so answers are 2-18.
				number1 = Random.Range(7, 15);
			}
			number2 = Random.Range(1, 10);
			if (type == "subtraction")
			{
				number2 = Random.Range(1, number1);
			}
			string tmpType = type;
			if (tmpType == "addition")
			{
				tmpFormula = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(number1, " + "), number2);
				tmpFormulaAnswer = number1 + number2;
			}
			else
			{
				if (tmpType == "subtraction")
				{
					tmpFormula = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(number1, " - "), number2);
					tmpFormulaAnswer = number1 - number2;
				}
			}
		}
		else
		{
			if (tmpDifficultyLevel == 2)
			{
				// Picks from three kinds: addition gives 10-89 + 1-9 (answers 11-98), subtraction
				// gives 10-89 - 1-9 (1-88), and multiplication gives 2-7 x 2-7 (4-49).
				int tmpRandom = Random.Range(1, 4);
				if (tmpRandom == 1)
				{
					type = "addition";
					number1 = Random.Range(10, 90);
					number2 = Random.Range(1, 10);
					tmpFormula = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(number1, " + "), number2);
					tmpFormulaAnswer = number1 + number2;
				}
				else
				{
					if (tmpRandom == 2)
					{
						type = "subtraction";
						number1 = Random.Range(10, 90);
						number2 = Random.Range(1, 10);
						tmpFormula = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(number1, " - "), number2);
						tmpFormulaAnswer = number1 - number2;
					}
					else
					{
						if (tmpRandom == 3)
						{
							type = "multiplication";
							number1 = Random.Range(2, 8);
							number2 = Random.Range(2, 8);
							tmpFormula = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(number1, " x "), number2);
							tmpFormulaAnswer = number1 * number2;
						}
					}
				}
			}
			else
			{
				if (tmpDifficultyLevel == 3)
				{
					// Picks from four kinds: addition gives 20-49 + 20-49 (answers 40-98) and
					// subtraction gives 40-89 minus 10 up to one less (answers 1-79).
					int tmpRandom = Random.Range(1, 5);
					if (tmpRandom == 1)
					{
						type = "addition";
						number1 = Random.Range(20, 50);
						number2 = Random.Range(20, 50);
						tmpFormula = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(number1, " + "), number2);
						tmpFormulaAnswer = number1 + number2;
					}
					else
					{
						if (tmpRandom == 2)
						{
							type = "subtraction";
							number1 = Random.Range(40, 90);
							number2 = Random.Range(10, number1);
							tmpFormula = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(number1, " - "), number2);
							tmpFormulaAnswer = number1 - number2;
						}
						else
						{
							if (tmpRandom == 3)
							{
								type = "multiplication";
								// Multiplication is either 6-9 x 6-9 (36-81) or 11-20 x 2-4
								// (22-80), with equal odds.
								int tmpRandom2 = Random.Range(1, 3);
								if (tmpRandom2 == 1)
								{
									number1 = Random.Range(6, 10);
									number2 = Random.Range(6, 10);
								}
								else
								{
									number1 = Random.Range(11, 21);
									number2 = Random.Range(2, 5);
								}
								tmpFormula = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(number1, " x "), number2);
								tmpFormulaAnswer = number1 * number2;
							}
							else
							{
								if (tmpRandom == 4)
								{
									type = "division";
									number1 = 10;
									number2 = 3;
									// Starts from 10 and 3, which do not divide, so at least one
									// random pair is drawn. It redraws until the dividend 10-99 is
									// an exact multiple of the divisor 2-9, so the quotient is a
									// whole number from 2 to 49.
									for (; number1 % number2 != 0; number1 = Random.Range(10, 100), number2 = Random.Range(2, 10))
									{
									}
									tmpFormula = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(number1, " / "), number2);
									tmpFormulaAnswer = number1 / number2;
								}
							}
						}
					}
				}
			}
		}
		return new UnityScript.Lang.Array(new object[]{tmpFormula, tmpFormulaAnswer});
	}

	/// <summary>
	/// Adds 10, 20 or 35 base points by difficultyLevel, plus a one-time streak bonus when the
	/// streak is exactly 3 (+25), 5 (+35), 10 (+50) or 15 (+100). For example, a fifth correct
	/// answer in a row at level 2 adds 20 + 35 = 55: 20 to correct points and 35 to bonus points.
	/// </summary>
	public virtual void addPointsCalculation()
	{
		int tmpPoints = 10;
		if (difficultyLevel == 2)
		{
			tmpPoints = 20;
		}
		if (difficultyLevel == 3)
		{
			tmpPoints = 35;
		}
		amountOfPtsCorrect = amountOfPtsCorrect + tmpPoints;
		int tmpAmountOfCompleteInARow = amountOfCompleteInARow;
		if (tmpAmountOfCompleteInARow == 3)
		{
			tmpPoints = tmpPoints + 25;
			amountOfPtsBonus = amountOfPtsBonus + 25;
			amountOfBonus = amountOfBonus + 1;
			showInARowTime = Time.time;
		}
		else
		{
			if (tmpAmountOfCompleteInARow == 5)
			{
				tmpPoints = tmpPoints + 35;
				amountOfPtsBonus = amountOfPtsBonus + 35;
				amountOfBonus = amountOfBonus + 1;
				showInARowTime = Time.time;
			}
			else
			{
				if (tmpAmountOfCompleteInARow == 10)
				{
					tmpPoints = tmpPoints + 50;
					amountOfPtsBonus = amountOfPtsBonus + 50;
					amountOfBonus = amountOfBonus + 1;
					showInARowTime = Time.time;
				}
				else
				{
					if (tmpAmountOfCompleteInARow == 15)
					{
						tmpPoints = tmpPoints + 100;
						amountOfPtsBonus = amountOfPtsBonus + 100;
						amountOfBonus = amountOfBonus + 1;
						showInARowTime = Time.time;
					}
				}
			}
		}
		singleAddedPoints = tmpPoints;
		// Shows the "+ N" label for showScoreInterval (2) seconds.
		showScoreUntilTime = Time.time + showScoreInterval;
		currentPoints = currentPoints + tmpPoints;
	}

	/// <summary>
	/// Linear search with the runtime's loose equality; it returns true at the first match and
	/// false for an empty array.
	/// </summary>
	public virtual bool IsInArray(UnityScript.Lang.Array tmpArray, int tmpValue)
	{
		bool returnResult = false;
		for (int i = 0; i < tmpArray.length; i++)
		{
			if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(tmpArray[i], tmpValue))
			{
				returnResult = true;
				break;
			}
		}
		return returnResult;
	}

	/// <summary>
	/// Maps the mouse position to a key using calcPixelInset and returns 0-9, 999 for the clear
	/// keys, or -1 outside the grid. For a keypad at (0, 0, 842, 727), a click at (400, 300) gives
	/// column ceil(350/247.3) = 2 and row 4 - ceil(275/129.25) = 1, so slot 2 + 3 = 5, and the key
	/// is 5.
	/// </summary>
	public virtual int GetNumberClicked()
	{
		int returnNumber = -1;
		if (instantiatedCalculatorScript.isClickInImage(Input.mousePosition.x, Input.mousePosition.y))
		{
			float sideX = 50;
			float bottomY = 25;
			float topY = 185;
			int rowFound = -1;
			int columnFound = -1;
			float startingCalcX = calcPixelInset.x + (sideX * (calcPixelInset.width / 842));
			float calcWidth = calcPixelInset.width - ((sideX * 2) * (calcPixelInset.width / 842));
			float startingCalcY = calcPixelInset.y + (bottomY * (calcPixelInset.height / 727));
			float calcHeight = calcPixelInset.height - (bottomY * (calcPixelInset.height / 727)) - (topY * (calcPixelInset.height / 727));
			float columnWitdh = calcWidth / 3;
			float rowHeight = calcHeight / 4;
			if (!(Input.mousePosition.x < startingCalcX))
			{
				if (!(Input.mousePosition.x > (startingCalcX + calcWidth)))
				{
					if (!(Input.mousePosition.y < startingCalcY))
					{
						if (!(Input.mousePosition.y > (startingCalcY + calcHeight)))
						{
							columnFound = (int) Mathf.Ceil((Input.mousePosition.x - startingCalcX) / columnWitdh);
							rowFound = (int) Mathf.Ceil((Input.mousePosition.y - startingCalcY) / rowHeight);
							// Converts the bottom-up row count into rows from the top, numbered
							// 0-3, so the top row gives slots 1-3 and the bottom row slots 10-12.
							rowFound = 4 - rowFound;
							float tmpPosition = columnFound + (rowFound * 3);
							int tmpPositionInt = (int) tmpPosition;
							if (tmpPositionInt == 1)
							{
								returnNumber = 1;
							}
							else
							{
								if (tmpPositionInt == 2)
								{
									returnNumber = 2;
								}
								else
								{
									if (tmpPositionInt == 3)
									{
										returnNumber = 3;
									}
									else
									{
										if (tmpPositionInt == 4)
										{
											returnNumber = 4;
										}
										else
										{
											if (tmpPositionInt == 5)
											{
												returnNumber = 5;
											}
											else
											{
												if (tmpPositionInt == 6)
												{
													returnNumber = 6;
												}
												else
												{
													if (tmpPositionInt == 7)
													{
														returnNumber = 7;
													}
													else
													{
														if (tmpPositionInt == 8)
														{
															returnNumber = 8;
														}
														else
														{
															if (tmpPositionInt == 9)
															{
																returnNumber = 9;
															}
															else
															{
																// Slots 10 and 11, the first two keys of the bottom
																// row, both return 999, which Update treats as
																// clear; slot 12 is 0.
																if (tmpPositionInt == 10)
																{
																	returnNumber = 999;
																}
																else
																{
																	if (tmpPositionInt == 11)
																	{
																		returnNumber = 999;
																	}
																	else
																	{
																		if (tmpPositionInt == 12)
																		{
																			returnNumber = 0;
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		return returnNumber;
	}

	/// <summary>
	/// Same grid mapping as GetNumberClicked, applied to a touch in screen pixels with y measured
	/// from the bottom. The keypad rectangle is read from GetPixelInset each call rather than from
	/// calcPixelInset.
	/// </summary>
	public virtual int GetNumberTouched(Touch touch)
	{
		int returnNumber = -1;
		if (instantiatedCalculatorScript.isClickInImage(touch.position.x, touch.position.y))
		{
			Rect pixelInsetCalc = instantiatedCalculatorScript.GetPixelInset();
			float sideX = 50;
			float bottomY = 25;
			float topY = 185;
			int rowFound = -1;
			int columnFound = -1;
			float startingCalcX = pixelInsetCalc.x + (sideX * (pixelInsetCalc.width / 842));
			float calcWidth = pixelInsetCalc.width - ((sideX * 2) * (pixelInsetCalc.width / 842));
			float startingCalcY = pixelInsetCalc.y + (bottomY * (pixelInsetCalc.height / 727));
			float calcHeight = pixelInsetCalc.height - (bottomY * (pixelInsetCalc.height / 727)) - (topY * (pixelInsetCalc.height / 727));
			float columnWitdh = calcWidth / 3;
			float rowHeight = calcHeight / 4;
			if (!(touch.position.x < startingCalcX))
			{
				if (!(touch.position.x > (startingCalcX + calcWidth)))
				{
					if (!(touch.position.y < startingCalcY))
					{
						if (!(touch.position.y > (startingCalcY + calcHeight)))
						{
							columnFound = (int) Mathf.Ceil((touch.position.x - startingCalcX) / columnWitdh);
							rowFound = (int) Mathf.Ceil((touch.position.y - startingCalcY) / rowHeight);
							rowFound = 4 - rowFound;
							float tmpPosition = columnFound + (rowFound * 3);
							int tmpPositionInt = (int) tmpPosition;
							if (tmpPositionInt == 1)
							{
								returnNumber = 1;
							}
							else
							{
								if (tmpPositionInt == 2)
								{
									returnNumber = 2;
								}
								else
								{
									if (tmpPositionInt == 3)
									{
										returnNumber = 3;
									}
									else
									{
										if (tmpPositionInt == 4)
										{
											returnNumber = 4;
										}
										else
										{
											if (tmpPositionInt == 5)
											{
												returnNumber = 5;
											}
											else
											{
												if (tmpPositionInt == 6)
												{
													returnNumber = 6;
												}
												else
												{
													if (tmpPositionInt == 7)
													{
														returnNumber = 7;
													}
													else
													{
														if (tmpPositionInt == 8)
														{
															returnNumber = 8;
														}
														else
														{
															if (tmpPositionInt == 9)
															{
																returnNumber = 9;
															}
															else
															{
																if (tmpPositionInt == 10)
																{
																	returnNumber = 999;
																}
																else
																{
																	if (tmpPositionInt == 11)
																	{
																		returnNumber = 999;
																	}
																	else
																	{
																		if (tmpPositionInt == 12)
																		{
																			returnNumber = 0;
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		return returnNumber;
	}

	/// <summary>
	/// Draws labels with a GUI matrix scaled to 1.5 times the design-to-screen ratio; positions are
	/// divided by that ratio so they stay in screen pixels while sizes and fonts scale. For
	/// example, a 720-wide screen gives 720/1080 * 1.5 = 1.0. GUI y counts from the top, so
	/// Screen.height - inset.y converts from bottom-up insets.
	/// </summary>
	public virtual void OnGUI()
	{
		float guiRatio = (screenWidth / nativeHorizontalResolution) * 1.5f;
		float guiRatioY = (screenHeight / nativeVerticalResolution) * 1.5f;
		GUI.matrix = Matrix4x4.TRS(new Vector3((float) 0, (float) 0, (float) 0), Quaternion.identity, new Vector3(guiRatio, guiRatioY, (float) 1));
		// Stays blank until Awake has stored a keypad rectangle.
		if (calcPixelInset.width > 0)
		{
			GUI.Label(new Rect((screenStartingX + screenWidth - (375 * (screenWidth / nativeHorizontalResolution))) * (1 / guiRatio), (75 * guiRatioY) * (1 / guiRatioY), (float) 250, (float) 65), "Calculation", guiFontStyleWhite);
			if (!isShowingTutorial)
			{
				float tmpScoreWidth = 400;
				float tmpScoreHeight = 150;
				float scoreWidth = 0;
				float scoreHeight = 0;
				// The 400 x 150 design score box is scaled by the limiting screen dimension so it
				// keeps its proportions.
				if (!(screenWidth >= screenHeight))
				{
					scoreWidth = tmpScoreWidth * (screenWidth / nativeHorizontalResolution);
					scoreHeight = (tmpScoreHeight / tmpScoreWidth) * scoreWidth;
				}
				else
				{
					scoreHeight = tmpScoreHeight * (screenHeight / nativeVerticalResolution);
					scoreWidth = (tmpScoreWidth / tmpScoreHeight) * scoreHeight;
				}
				GUI.DrawTexture(new Rect((screenStartingX + screenWidth - scoreWidth) * (1 / guiRatio), ((UnityEngine.Screen.height - calcPixelInset.y) + (0 * guiRatioY)) * (1 / guiRatioY), scoreWidth * (1 / guiRatio), scoreHeight * (1 / guiRatio)), scoreBG);
				int tmpCurrentPointLength = 190;
				// The label widens by 38 per extra digit: 190 for 0-9, 228 for 10-99, and so on.
				if (currentPoints > 9)
				{
					tmpCurrentPointLength = tmpCurrentPointLength + 38;
				}
				if (currentPoints > 99)
				{
					tmpCurrentPointLength = tmpCurrentPointLength + 38;
				}
				if (currentPoints > 999)
				{
					tmpCurrentPointLength = tmpCurrentPointLength + 38;
				}
				GUI.Label(new Rect((screenStartingX + screenWidth - (tmpCurrentPointLength * (scoreWidth / 440))) * (1 / guiRatio), (float) (((UnityEngine.Screen.height - calcPixelInset.y) + (0 * guiRatioY)) + (scoreHeight / 2) - (27.5 * guiRatioY)) * (1 / guiRatioY), (float) tmpCurrentPointLength, (float) 65), Boo.Lang.Runtime.RuntimeServices.op_Addition(currentPoints, " W"), guiFontStyleWhite);
				// The gain label sits just left of the score box while showScoreUntilTime is in
				// the future.
				if (!(showScoreUntilTime <= 0))
				{
					if (!(Time.time >= showScoreUntilTime))
					{
						tmpCurrentPointLength = 190;
						if (singleAddedPoints > 9)
						{
							tmpCurrentPointLength = tmpCurrentPointLength + 38;
						}
						if (singleAddedPoints > 99)
						{
							tmpCurrentPointLength = tmpCurrentPointLength + 38;
						}
						if (singleAddedPoints > 999)
						{
							tmpCurrentPointLength = tmpCurrentPointLength + 38;
						}
						GUI.Label(new Rect((((screenStartingX + screenWidth) - scoreWidth) - (tmpCurrentPointLength * (scoreWidth / 440))) * (1 / guiRatio), (float) (((UnityEngine.Screen.height - calcPixelInset.y) + (0 * guiRatioY)) + (scoreHeight / 2) - (27.5 * guiRatioY)) * (1 / guiRatioY), (float) tmpCurrentPointLength, (float) 65), Boo.Lang.Runtime.RuntimeServices.op_Addition("+ ", singleAddedPoints), guiFontStyleYellow);
					}
				}
				float tmpClockWidth = 166;
				float tmpClockHeight = 198;
				float clockWidth = 0;
				float clockHeight = 0;
				if (!(screenWidth >= screenHeight))
				{
					clockWidth = tmpClockWidth * (screenWidth / nativeHorizontalResolution);
					clockHeight = (tmpClockHeight / tmpClockWidth) * clockWidth;
				}
				else
				{
					clockHeight = tmpClockHeight * (screenHeight / nativeVerticalResolution);
					clockWidth = (tmpClockWidth / tmpClockHeight) * clockHeight;
				}
				GUI.DrawTexture(new Rect((screenStartingX + (5 * (screenWidth / nativeHorizontalResolution))) * (1 / guiRatio), ((5 * (screenHeight / nativeVerticalResolution)) * (1 / guiRatioY)), clockWidth * (1 / guiRatio), clockHeight * (1 / guiRatio)), clockImg);
				// Uses the same formula as Update, clamped at 0 so the clock never shows a
				// negative time; single digits get a narrower label.
				float tmpLevelTimer = timerTime - Mathf.Round(Time.time - startTime);
				if (tmpLevelTimer < 0)
				{
					tmpLevelTimer = 0;
				}
				int timerLength = 50;
				if (tmpLevelTimer < 10)
				{
					timerLength = timerLength - 25;
				}
				GUI.Label(new Rect((((screenStartingX + (5 * (screenWidth / nativeHorizontalResolution))) + (clockWidth / 2)) - (timerLength / 2 * guiRatio)) * (1 / guiRatio), (float) (((5 * (screenHeight / nativeVerticalResolution)) + (clockHeight / 2)) - (27.5 * guiRatioY)) * (1 / guiRatioY), (float) timerLength, (float) 55), Boo.Lang.Runtime.RuntimeServices.op_Addition(tmpLevelTimer, string.Empty), guiFontStyleWhite);
				// "TIME IS UP!" shows for the 2 seconds between LastHiding and the score board.
				if (!(levelIsDoneTime <= 0))
				{
					if (!(Time.time - levelIsDoneTime > 2))
					{
						if (!isShowingQuitDialog)
						{
							GUI.Label(new Rect(((screenStartingX + (screenWidth / 2)) - (250 * (screenWidth / nativeHorizontalResolution))) * (1 / guiRatio), ((screenHeight / 2) - (80 * (screenHeight / nativeVerticalResolution))) * (1 / guiRatioY), (float) 350, (float) 80), "TIME IS UP!", guiBIGFontStyleWhite);
						}
					}
				}
				// The streak label shows for 0.5 seconds after a bonus, 125 design units above the
				// keypad.
				if (!(showInARowTime <= 0))
				{
					if (!(Time.time - showInARowTime > 0.5))
					{
						if (!isShowingQuitDialog)
						{
							int inARowTextLenght = 400;
							if (amountOfCompleteInARow > 9)
							{
								inARowTextLenght = inARowTextLenght + 50;
							}
							GUI.Label(new Rect((screenStartingX + (screenWidth / 2) - (260 * (screenWidth / nativeHorizontalResolution))) * (1 / guiRatio), ((UnityEngine.Screen.height - (calcPixelInset.y + calcPixelInset.height)) - (125 * (screenHeight / nativeVerticalResolution))) * (1 / guiRatioY), (float) inARowTextLenght, (float) 80), Boo.Lang.Runtime.RuntimeServices.op_Addition(amountOfCompleteInARow, " IN A ROW!"), guiBIGFontStyleWhite);
						}
					}
				}
			}
			else
			{
				// The tutorial captions appear only before Start is pressed.
				if (showCountdownStartTime == 0)
				{
					GUI.Label(new Rect((screenStartingX + (20 * (screenWidth / nativeHorizontalResolution))) * (1 / guiRatio), (75 * guiRatioY) * (1 / guiRatioY), (float) 220, (float) 65), "Tutorial", guiFontStyleWhite);
					GUI.Label(new Rect(((screenStartingX + (screenWidth / 2)) - (300 * (screenWidth / nativeHorizontalResolution))) * (1 / guiRatio), (UnityEngine.Screen.height - calcPixelInset.y - (25 * (screenHeight / nativeVerticalResolution))) * (1 / guiRatioY), (float) 450, (float) 65), "Solve the equations", guiFontStyleWhite);
				}
				// Doubles the scale to 3 so the countdown digits are drawn at twice the normal
				// size.
				guiRatio = (screenWidth / nativeHorizontalResolution) * 3;
				guiRatioY = (screenHeight / nativeVerticalResolution) * 3;
				GUI.matrix = Matrix4x4.TRS(new Vector3((float) 0, (float) 0, (float) 0), Quaternion.identity, new Vector3(guiRatio, guiRatioY, (float) 1));
				if (!(showCountdownStartTime <= 0))
				{
					if (!isShowingQuitDialog)
					{
						string tmpMsg = string.Empty;
						int msgWidth = 0;
						// Counts down as 3 - floor(elapsed): 0.5 seconds shows 3, 2.5 seconds
						// shows 1, and 3.2 seconds gives 0, shown as "GO !" until Update ends the
						// countdown at 4 seconds.
						float tmpCountDownToShow = 3 - Mathf.Floor(Time.time - showCountdownStartTime);
						if (!(tmpCountDownToShow >= 1))
						{
							tmpMsg = "GO !";
						}
						else
						{
							tmpMsg = Boo.Lang.Runtime.RuntimeServices.op_Addition(tmpCountDownToShow, string.Empty);
						}
						// Width is 80 per character, so "3" is 80 wide and "GO !" is 320.
						msgWidth = UnityScript.Lang.Extensions.get_length(tmpMsg) * 80;
						GUI.Label(new Rect((screenStartingX + (screenWidth / 2) - (msgWidth / 2 * (screenWidth / nativeHorizontalResolution))) * (1 / guiRatio), ((UnityEngine.Screen.height / 2) - (240 * (screenWidth / nativeHorizontalResolution))) * (1 / guiRatioY), (float) msgWidth, (float) 160), tmpMsg, guiBIGFontStyleWhite);
					}
				}
			}
			// Restores the 1.5 scale for the typed entry and the bubble texts.
			guiRatio = (screenWidth / nativeHorizontalResolution) * 1.5f;
			guiRatioY = (screenHeight / nativeVerticalResolution) * 1.5f;
			GUI.matrix = Matrix4x4.TRS(new Vector3((float) 0, (float) 0, (float) 0), Quaternion.identity, new Vector3(guiRatio, guiRatioY, (float) 1));
			// The typed-entry label is 38, 76 or 114 wide for one, two or three digits.
			int calculationTextLenght = 38;
			if (UnityScript.Lang.Extensions.get_length(numberSelected) > 0 && UnityScript.Lang.UnityBuiltins.parseInt(numberSelected) > 9)
			{
				calculationTextLenght = calculationTextLenght + 38;
			}
			if (UnityScript.Lang.Extensions.get_length(numberSelected) > 0 && UnityScript.Lang.UnityBuiltins.parseInt(numberSelected) > 99)
			{
				calculationTextLenght = calculationTextLenght + 38;
			}
			if (!isShowingQuitDialog)
			{
				// Centred horizontally, 50 keypad-art units below the keypad's top edge, inside
				// the 185-unit area above the key grid.
				GUI.Label(new Rect((screenStartingX + (screenWidth / 2) - (calculationTextLenght * (screenWidth / nativeHorizontalResolution)) / 2) * (1 / guiRatio), ((UnityEngine.Screen.height - (calcPixelInset.y + calcPixelInset.height)) + (100f * (calcPixelInset.height / 727)) / 2) * (1 / guiRatioY), (float) calculationTextLenght, (float) 60), numberSelected, guiFontStyleBlack);
			}
			int i = 0;
			// Each bubble's formula is centred on its bubble, 38 per character wide and raised by
			// 50 keypad-art units.
			for (; i < bubblesInfo.length; i++)
			{
				UnityScript.Lang.Array tmpBubbleInfo = (UnityScript.Lang.Array) Boo.Lang.Runtime.RuntimeServices.Coerce(bubblesInfo[i], typeof(UnityScript.Lang.Array));
				UnityScript.Lang.Array tmpBubbleArray = (UnityScript.Lang.Array) Boo.Lang.Runtime.RuntimeServices.Coerce(tmpBubbleInfo[0], typeof(UnityScript.Lang.Array));
				GridCaseImgGUI tmpBubbleScript = (GridCaseImgGUI) Boo.Lang.Runtime.RuntimeServices.Coerce(tmpBubbleArray[1], typeof(GridCaseImgGUI));
				UnityScript.Lang.Array tmpBubbleFormulaArray = (UnityScript.Lang.Array) Boo.Lang.Runtime.RuntimeServices.Coerce(tmpBubbleInfo[1], typeof(UnityScript.Lang.Array));
				string tmpBubbleFormulaString = (string) Boo.Lang.Runtime.RuntimeServices.Coerce(tmpBubbleFormulaArray[0], typeof(string));
				int tmpFormulaLenght = 38 * UnityScript.Lang.Extensions.get_length(tmpBubbleFormulaString);
				Rect formulePixelInset = tmpBubbleScript.GetPixelInset();
				if (!isShowingQuitDialog)
				{
					GUI.Label(new Rect((formulePixelInset.x + (formulePixelInset.width / 2) - (tmpFormulaLenght * (screenWidth / nativeHorizontalResolution)) / 2) * (1 / guiRatio), ((UnityEngine.Screen.height - (formulePixelInset.y + (formulePixelInset.height / 2))) - (50f * (calcPixelInset.height / 727))) * (1 / guiRatioY), (float) tmpFormulaLenght, (float) 60), tmpBubbleFormulaString, guiFontStyleWhite);
				}
			}
		}
	}
}
