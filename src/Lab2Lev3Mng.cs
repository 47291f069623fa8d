/*
 * Runs a timed weight-balance arithmetic round: a balance shows a target total beside a column of
 * numbered weights, and the player removes the one weight whose removal makes the rest add up to
 * that total. Awake builds every image object and a five-slot weight pool. Update then steps
 * through an animated tutorial, a start button, a countdown, sixty seconds of play and a score
 * board, with the steps coordinated by flags and Time.time stamps that its coroutines share.
 * GenerateLevel fills weightArray from the pool, a click removes one entry, and CheckAnswer scores
 * the result and starts the next level; clickLocked keeps input out while these animations run.
 * OnGUI draws the titles, timer, score and the numbers on the weights inside a virtual 1080 by
 * 1920 portrait area.
 */
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;
using System.Collections;

public class Lab2Lev3Mng : MonoBehaviour
{
	/// <summary>
	/// Prefab cloned for every image this manager shows: error and success marks, tutorial hand and
	/// circles, balance, total weight and the five pooled weights.
	/// </summary>
	public GameObject GridCaseImgGUIPrefab;

	public Font textFont;

	public Font textBigFont;

	public Texture scoreBG;

	public Texture clockImg;

	public Transform buttonGUI;

	public Texture startPressed;

	public Texture startUnpressed;

	public Texture handClick;

	public Texture circleClick;

	public AudioSource startBeepsAudio;

	public AudioSource finishTimeAudio;

	public AudioSource positiveAudio;

	public AudioSource negativeAudio;

	public Texture balanceTexture;

	public Texture poid1Texture;

	public Texture poid2Texture;

	public Texture poid3Texture;

	public Texture poid4Texture;

	public Texture poid5Texture;

	public Texture poidTotalTexture;

	private GameObject handClickImg;

	private GridCaseImgGUI handClickImgScript;

	private GameObject circleClickImg;

	private GridCaseImgGUI circleClickImgScript;

	private GameObject circleClickImgMiddle;

	private GridCaseImgGUI circleClickImgMiddleScript;

	private GameObject circleClickImgSmall;

	private GridCaseImgGUI circleClickImgSmallScript;

	private Transform instantiatedStartButton;

	private ButtonGUI instantiatedStartButtonScript;

	private GameObject balanceObj;

	private GridCaseImgGUI balanceObjScript;

	private GameObject poidsTotalObj;

	private GridCaseImgGUI poidsTotalObjScript;

	/// <summary>
	/// Reference portrait layout size that all authored positions and sizes are expressed in; Awake
	/// and OnGUI scale them to the real screen.
	/// </summary>
	private float nativeHorizontalResolution;

	private float nativeVerticalResolution;

	/// <summary>
	/// Running score shown with a " W" suffix and handed to the score board.
	/// </summary>
	private int currentPoints;

	/// <summary>
	/// Points from the last correct answer, drawn as "+ n" until showScoreUntilTime passes.
	/// </summary>
	private int singleAddedPoints;

	/// <summary>
	/// Count of correct answers, kept as a float; its difference with amountOfLevelFailed decides
	/// how many weights GenerateLevel uses.
	/// </summary>
	private float amountOfLevelCompleted;

	private float amountOfLevelFailed;

	/// <summary>
	/// Current streak of correct answers; a wrong answer resets it to 0, and addPointsCalculation
	/// pays a bonus when it reaches exactly 3, 5, 10 or 15.
	/// </summary>
	private int amountOfCompleteInARow;

	private int amountOfBonus;

	private int amountOfPtsCorrect;

	private int amountOfPtsBonus;

	private bool failedLastLevel;

	/// <summary>
	/// Set once the timer reaches zero; after that no clicks are read and GenerateLevel does
	/// nothing but unlock clicks.
	/// </summary>
	private bool levelIsDone;

	/// <summary>
	/// Time at which LastHiding finished; 0 until then. For 2 s after it OnGUI shows "TIME IS UP!",
	/// and then Update opens the score board.
	/// </summary>
	private float levelIsDoneTime;

	/// <summary>
	/// Left edge, in real pixels, of the 9:16 play area centred horizontally on the screen.
	/// </summary>
	private float screenStartingX;

	private float screenWidth;

	private float screenHeight;

	private GameObject gridImgError;

	private GridCaseImgGUI gridImgErrorScript;

	private GameObject gridImgSuccess;

	private GridCaseImgGUI gridImgSuccessScript;

	private GUIStyle guiFontStyleWhite;

	private GUIStyle guiFontStyleBlack;

	private GUIStyle guiBIGFontStyleWhite;

	private GUIStyle guiFontStyleYellow;

	/// <summary>
	/// 0 means play has not begun; Update stamps it on the first frame after the tutorial, and the
	/// timer counts from it.
	/// </summary>
	private float startTime;

	private float timerTime;

	private float showScoreInterval;

	private float showScoreUntilTime;

	/// <summary>
	/// True during tutorial and countdown; Update clears it 4 s after the countdown starts, which
	/// switches both Update and OnGUI to play mode.
	/// </summary>
	private bool isShowingTutorial;

	/// <summary>
	/// 0 until StartCountDown reaches the beeps; a positive value means the 3-2-1 countdown is
	/// running.
	/// </summary>
	private float showCountdownStartTime;

	private bool isShowingQuitDialog;

	private bool hasShownScoreBoard;

	private bool tutorialCoroutineStarted;

	/// <summary>
	/// Set by StartCountDown to end the tutorial loop, whose every step checks it;
	/// RemoveWeightClicked also sets it and CheckAnswer clears it.
	/// </summary>
	private bool startIsClicked;

	/// <summary>
	/// Time of the last streak bonus; OnGUI shows the "IN A ROW!" text for 0.5 s after it.
	/// </summary>
	private float showInARowTime;

	private bool needToSpawnBalance;

	/// <summary>
	/// Five reusable entries, each a two-element Array of the weight GameObject and its
	/// GridCaseImgGUI; levels borrow entries instead of creating objects.
	/// </summary>
	private Array weightObjectPool;

	/// <summary>
	/// Index of the pool entry GetWeight handed out last; -1 so that the first call returns entry
	/// 0.
	/// </summary>
	private int weightLastPosition;

	/// <summary>
	/// The extra weight added by GenerateLevel that is not part of the total; the tutorial looks it
	/// up to know which weight the hand should tap.
	/// </summary>
	private int weightNumberToRemove;

	/// <summary>
	/// Weights of the current level, in column order; each element is an Array of a pool entry and
	/// the weight's number stored as a string.
	/// </summary>
	private Array weightArray;

	/// <summary>
	/// Target total drawn on the total-weight image; the kept weights must add up to it.
	/// </summary>
	private int weightAnswer;

	/// <summary>
	/// How many weights make up weightAnswer; GenerateLevel sets it to one fewer than
	/// amountOfWeights, so exactly one weight must be removed.
	/// </summary>
	private int amountOfWeightsForAnswer;

	private int amountOfWeights;

	/// <summary>
	/// While true, Update ignores clicks; GenerateLevel and RemoveWeightClicked hold it during
	/// their animations.
	/// </summary>
	private bool clickLocked;

	private GameObject gameManager;

	private GameManager gameManagerScript;

	private GameObject levelManager;

	private LevelMng levelManagerScript;

	/// <summary>
	/// Field defaults: a 60 s round, a 2 s "+ points" popup, tutorial mode first, a balance to
	/// spawn on the first play frame, and a three-weight first level.
	/// </summary>
	public Lab2Lev3Mng()
	{
		nativeHorizontalResolution = 1080f;
		nativeVerticalResolution = 1920f;
		timerTime = 60f;
		showScoreInterval = 2f;
		isShowingTutorial = true;
		needToSpawnBalance = true;
		weightLastPosition = -1;
		amountOfWeightsForAnswer = 2;
		amountOfWeights = 3;
	}

	/// <summary>
	/// Links this manager to the level manager and, through it, to the game manager; it has to run
	/// before anything here asks the game manager for sound or music, such as the success flash or
	/// the countdown.
	/// </summary>
	public void SetLevelManager(GameObject tmpLevelManager)
	{
		levelManager = tmpLevelManager;
		levelManagerScript = (LevelMng)levelManager.GetComponent(typeof(LevelMng));
		gameManager = levelManagerScript.GetGameManager();
		gameManagerScript = (GameManager)gameManager.GetComponent(typeof(GameManager));
	}

	/// <summary>
	/// Builds styles, screen metrics and every image object once. The layout values computed here
	/// are read by every method that positions or draws something.
	/// </summary>
	public void Awake()
	{
		weightArray = new Array();
		weightObjectPool = new Array();
		// Silences the beeps so they only play when StartCountDown starts them.
		startBeepsAudio.Stop();
		// OnGUI places everything with explicit rectangles, so the GUILayout pass is switched off.
		useGUILayout = false;
		guiFontStyleWhite = new GUIStyle();
		guiFontStyleWhite.font = textFont;
		guiFontStyleWhite.normal.textColor = new Color(1f, 1f, 1f);
		guiFontStyleBlack = new GUIStyle();
		guiFontStyleBlack.font = textFont;
		guiFontStyleBlack.normal.textColor = new Color(0f, 0f, 0f);
		guiBIGFontStyleWhite = new GUIStyle();
		guiBIGFontStyleWhite.font = textBigFont;
		guiBIGFontStyleWhite.normal.textColor = new Color(1f, 1f, 1f);
		guiFontStyleYellow = new GUIStyle();
		guiFontStyleYellow.font = textFont;
		guiFontStyleYellow.normal.textColor = new Color(1f, 0.82353f, 0f);
		// Fits the 1080x1920 area to the screen. In portrait the real width is kept and the height
		// follows the 16:9 ratio; otherwise the real height is kept. Example: 1920x1080 landscape
		// gives height 1080 and width 607.5.
		if (Screen.width < Screen.height)
		{
			screenWidth = nativeHorizontalResolution * ((float)Screen.width / nativeHorizontalResolution);
			screenHeight = nativeVerticalResolution / nativeHorizontalResolution * screenWidth;
		}
		else
		{
			screenHeight = nativeVerticalResolution * ((float)Screen.height / nativeVerticalResolution);
			screenWidth = nativeHorizontalResolution / nativeVerticalResolution * screenHeight;
		}
		// Centres the area: for the 1920x1080 example, 960 - 303.75 puts its left edge at 656.25
		// pixels.
		screenStartingX = (float)(Screen.width / 2) - screenWidth / 2f;
		gridImgError = (GameObject)Object.Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position, GridCaseImgGUIPrefab.transform.rotation);
		gridImgErrorScript = (GridCaseImgGUI)gridImgError.transform.GetComponent(typeof(GridCaseImgGUI));
		gridImgErrorScript.SetShowHideInterval(0.1f);
		gridImgErrorScript.SetCenterX();
		gridImgErrorScript.SetPositionZ(10f);
		// The mark's vertical position is authored as 850 on the 1920 scale and scaled by the real
		// height; its size stays 256x256.
		gridImgErrorScript.SetPixelInset(new Rect(0f, 850 * (Screen.height / nativeVerticalResolution), 256f, 256f));
		gridImgErrorScript.SetErrorImg();
		gridImgSuccess = (GameObject)Object.Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position, GridCaseImgGUIPrefab.transform.rotation);
		gridImgSuccessScript = (GridCaseImgGUI)gridImgSuccess.transform.GetComponent(typeof(GridCaseImgGUI));
		gridImgSuccessScript.SetShowHideInterval(0.1f);
		gridImgSuccessScript.SetCenterX();
		gridImgSuccessScript.SetPositionZ(10f);
		gridImgSuccessScript.SetPixelInset(new Rect(0f, 850 * (Screen.height / nativeVerticalResolution), 256f, 256f));
		gridImgSuccessScript.SetCheckImg();
		// Start button that ends the tutorial; Update tests clicks against its image.
		instantiatedStartButton = (Transform)Object.Instantiate(buttonGUI, buttonGUI.position, buttonGUI.rotation);
		instantiatedStartButtonScript = (ButtonGUI)instantiatedStartButton.GetComponent(typeof(ButtonGUI));
		instantiatedStartButtonScript.SetUnpressedImg(startUnpressed);
		instantiatedStartButtonScript.SetPressedImg(startPressed);
		instantiatedStartButtonScript.SetPixelInset(new Rect(0f, 375 * (Screen.height / nativeVerticalResolution), 340f, 150f));
		instantiatedStartButtonScript.ShowImg();
		// Tutorial pointer hand and three tap-ripple circles share depth 20 and a very short show
		// interval so ShowTutorial can move and resize them every frame.
		handClickImg = (GameObject)Object.Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position, GridCaseImgGUIPrefab.transform.rotation);
		handClickImgScript = (GridCaseImgGUI)handClickImg.transform.GetComponent(typeof(GridCaseImgGUI));
		handClickImgScript.SetShowHideInterval(0.01f);
		handClickImgScript.SetPositionZ(20f);
		handClickImgScript.SetImg(handClick);
		handClickImgScript.SetPixelInset(new Rect(0f, 0f, 150f, 150f));
		circleClickImg = (GameObject)Object.Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position, GridCaseImgGUIPrefab.transform.rotation);
		circleClickImgScript = (GridCaseImgGUI)circleClickImg.transform.GetComponent(typeof(GridCaseImgGUI));
		circleClickImgScript.SetShowHideInterval(0.01f);
		circleClickImgScript.SetPositionZ(20f);
		circleClickImgScript.SetImg(circleClick);
		circleClickImgScript.SetPixelInset(new Rect(0f, 0f, 160f, 160f));
		circleClickImgMiddle = (GameObject)Object.Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position, GridCaseImgGUIPrefab.transform.rotation);
		circleClickImgMiddleScript = (GridCaseImgGUI)circleClickImgMiddle.transform.GetComponent(typeof(GridCaseImgGUI));
		circleClickImgMiddleScript.SetShowHideInterval(0.01f);
		circleClickImgMiddleScript.SetPositionZ(20f);
		circleClickImgMiddleScript.SetImg(circleClick);
		circleClickImgMiddleScript.SetPixelInset(new Rect(0f, 0f, 112f, 112f));
		circleClickImgSmall = (GameObject)Object.Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position, GridCaseImgGUIPrefab.transform.rotation);
		circleClickImgSmallScript = (GridCaseImgGUI)circleClickImgSmall.transform.GetComponent(typeof(GridCaseImgGUI));
		circleClickImgSmallScript.SetShowHideInterval(0.01f);
		circleClickImgSmallScript.SetPositionZ(20f);
		circleClickImgSmallScript.SetImg(circleClick);
		circleClickImgSmallScript.SetPixelInset(new Rect(0f, 0f, 64f, 64f));
		balanceObj = (GameObject)Object.Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position, GridCaseImgGUIPrefab.transform.rotation);
		balanceObjScript = (GridCaseImgGUI)balanceObj.GetComponent(typeof(GridCaseImgGUI));
		balanceObjScript.SetImg(balanceTexture);
		balanceObjScript.SetShowHideInterval(0.2f);
		balanceObjScript.SetPositionZ(5f);
		balanceObjScript.SetNoBumping();
		balanceObjScript.SetCenterX();
		// Balance sized 424*2 + 208 = 1056 wide and 424 high, centred, with its y scaled from 465
		// on the 1920 scale.
		Rect balancePixelInset = new Rect(0f, 465 * (Screen.height / nativeVerticalResolution), 424 * 2 + 208, 424f);
		balanceObjScript.SetPixelInset(balancePixelInset);
		poidsTotalObj = (GameObject)Object.Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position, GridCaseImgGUIPrefab.transform.rotation);
		poidsTotalObjScript = (GridCaseImgGUI)poidsTotalObj.GetComponent(typeof(GridCaseImgGUI));
		poidsTotalObjScript.SetImg(poidTotalTexture);
		poidsTotalObjScript.SetShowHideInterval(0.2f);
		poidsTotalObjScript.SetPositionZ(6f);
		poidsTotalObjScript.SetNoBumping();
		poidsTotalObjScript.SetImgShowingType("falling");
		// The total-weight image sits 107 authored units from the area's left edge and drops in
		// with the "falling" show type.
		Rect poidsTotalPixelInset = new Rect(screenStartingX + 107f * (screenWidth / nativeHorizontalResolution), 765 * (Screen.height / nativeVerticalResolution), 303f, 404f);
		poidsTotalObjScript.SetPixelInset(poidsTotalPixelInset);
		// The pool has to exist before Update's first frame, since both the tutorial and play
		// levels draw weights from it.
		CreateWeightPool();
	}

	/// <summary>
	/// Fills weightObjectPool with five entries, giving slot i the texture poid(i+1). The number on
	/// a weight is drawn in OnGUI, so the texture is fixed per slot.
	/// </summary>
	public void CreateWeightPool()
	{
		for (int i = 0; i < (float)5; i++)
		{
			GameObject go = (GameObject)Object.Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position, GridCaseImgGUIPrefab.transform.rotation);
			Array arrayToAdd = new Array();
			arrayToAdd.Add(go);
			GridCaseImgGUI imgScript = (GridCaseImgGUI)go.transform.GetComponent(typeof(GridCaseImgGUI));
			// poid1Texture is the fallback; the chain below replaces it for indices 1 to 4.
			Texture imgCase = poid1Texture;
			int switchVariable = i;
			if (0 == switchVariable)
			{
				imgCase = poid1Texture;
			}
			else if (1 == switchVariable)
			{
				imgCase = poid2Texture;
			}
			else if (2 == switchVariable)
			{
				imgCase = poid3Texture;
			}
			else if (3 == switchVariable)
			{
				imgCase = poid4Texture;
			}
			else if (4 == switchVariable)
			{
				imgCase = poid5Texture;
			}
			imgScript.SetImg(imgCase);
			imgScript.SetShowHideInterval(0.2f);
			imgScript.SetPositionZ(6f);
			imgScript.SetImgShowingType("movingright");
			// Only the 295x150 size matters here; GenerateLevel sets each weight's real position
			// before showing it.
			Rect pixelInset = new Rect(0f, 0f, 295f, 150f);
			imgScript.SetPixelInset(pixelInset);
			arrayToAdd.Add(imgScript);
			weightObjectPool.Add(arrayToAdd);
		}
	}

	/// <summary>
	/// Returns pool entries round-robin: 0,1,2,3,4,0,... A level takes at most five weights, so one
	/// level never receives the same entry twice.
	/// </summary>
	public Array GetWeight()
	{
		int tmpPos = weightLastPosition + 1;
		if (tmpPos > weightObjectPool.length - 1)
		{
			tmpPos = 0;
		}
		object tmpArray = weightObjectPool[tmpPos];
		if (!(tmpArray is Array))
		{
			// Array elements are untyped; the Boo runtime converts the element when it is not
			// already an Array. The same pattern recurs wherever this class reads from its nested
			// Arrays.
			tmpArray = Boo.Lang.Runtime.RuntimeServices.Coerce(tmpArray, typeof(Array));
		}
		Array tmpArray2 = (Array)tmpArray;
		weightLastPosition = tmpPos;
		return tmpArray2;
	}

	public void QuitDialogClosed()
	{
		isShowingQuitDialog = false;
	}

	public void QuitDialogOpen()
	{
		isShowingQuitDialog = true;
	}

	/// <summary>
	/// Per-frame state machine. In tutorial mode it watches the start button and runs the
	/// countdown; in play mode it reads taps on weights and runs the timer. In both modes it opens
	/// the score board 2 s after the round ends.
	/// </summary>
	public void Update()
	{
		Touch tmpTouch = default(Touch);
		GridCaseImgGUI clickedWeight = null;
		float timeleft;
		if (!isShowingTutorial)
		{
			// The first play frame starts the 60 s clock.
			if (startTime == (float)0)
			{
				startTime = Time.time;
			}
			if (!levelIsDone)
			{
				// Only the first touch counts, and only on the frame it begins, so a held finger
				// removes at most one weight.
				if (0 < Input.touchCount && !isShowingQuitDialog && !clickLocked)
				{
					tmpTouch = Input.touches[0];
					if (TouchPhase.Began == tmpTouch.phase)
					{
						clickedWeight = CheckWeightClicked(tmpTouch.position.x, tmpTouch.position.y);
						if (clickedWeight)
						{
							StartCoroutine_Auto(RemoveWeightClicked(clickedWeight));
						}
					}
				}
				// The mouse is read only when no touch is active, so one press is never handled by
				// both branches.
				if (Input.GetMouseButtonDown(0) && 0 == Input.touchCount && !isShowingQuitDialog && !clickLocked)
				{
					clickedWeight = CheckWeightClicked(Input.mousePosition.x, Input.mousePosition.y);
					if (clickedWeight)
					{
						StartCoroutine_Auto(RemoveWeightClicked(clickedWeight));
					}
				}
				// On the first play frame the balance appears and the first real level is
				// generated; the flag stops this from repeating.
				if (needToSpawnBalance)
				{
					balanceObjScript.ShowImg();
					StartCoroutine_Auto(GenerateLevel());
					needToSpawnBalance = false;
				}
			}
			// Seconds left, with elapsed time rounded. Example: after 59.6 s elapsed rounds to 60,
			// so 0 is left and the round ends.
			timeleft = timerTime - Mathf.Round(Time.time - startTime);
			if (timeleft <= (float)0 && !levelIsDone)
			{
				levelIsDone = true;
				StartCoroutine_Auto(LastHiding());
			}
		}
		else
		{
			// The start button reacts on release, not on press, and hides itself before the
			// countdown starts.
			if (0 < Input.touchCount)
			{
				tmpTouch = Input.touches[0];
				if (TouchPhase.Ended == tmpTouch.phase && instantiatedStartButtonScript.isClickInImage(tmpTouch.position.x, tmpTouch.position.y))
				{
					instantiatedStartButtonScript.HideImg();
					StartCoroutine_Auto(StartCountDown());
				}
			}
			if (Input.GetMouseButtonUp(0) && 0 == Input.touchCount && instantiatedStartButtonScript.isClickInImage(Input.mousePosition.x, Input.mousePosition.y))
			{
				instantiatedStartButtonScript.HideImg();
				StartCoroutine_Auto(StartCountDown());
			}
			// The countdown shows 3, 2, 1 and GO for a second each; after 4 s the level music
			// starts and play mode begins.
			if (showCountdownStartTime > (float)0 && Time.time - showCountdownStartTime > 4f)
			{
				gameManagerScript.ChangeMusic(gameManagerScript.GetLevelLoopAudio(), (float)0, 0.65f);
				isShowingTutorial = false;
			}
			// The tutorial coroutine is started once and only before any countdown; it loops by
			// itself until startIsClicked is set.
			if (showCountdownStartTime == (float)0 && !tutorialCoroutineStarted)
			{
				StartCoroutine_Auto(ShowTutorial());
				tutorialCoroutineStarted = true;
			}
		}
		// Waits until "TIME IS UP!" has shown for 2 s, then sends the totals once.
		if (levelIsDoneTime > (float)0 && Time.time - levelIsDoneTime > 2f && !hasShownScoreBoard)
		{
			hasShownScoreBoard = true;
			// Order the level manager receives: points for correct answers, bonus points, total
			// points, levels completed, levels failed, bonus count.
			Array scoreBoardInfo = new Array(new object[6]
			{
				amountOfPtsCorrect,
				amountOfPtsBonus,
				currentPoints,
				amountOfLevelCompleted,
				amountOfLevelFailed,
				amountOfBonus
			});
			levelManagerScript.SetPointsInfo(scoreBoardInfo);
			levelManagerScript.ShowScoreBoard();
		}
	}

	/// <summary>
	/// Creates one puzzle: picks a weight count from performance, builds numbers that sum to a
	/// random total plus one extra weight, shuffles them, and shows them stacked beside the total.
	/// Clicks stay locked until the weights have appeared.
	/// </summary>
	public IEnumerator GenerateLevel()
	{
		clickLocked = true;
		int i = 0;
		if (!levelIsDone)
		{
			// Difficulty from net wins: completed minus failed above 4 gives four weights, above
			// 10 five. Example: 12 right and 3 wrong gives 9, so four weights.
			amountOfWeights = 3;
			float winLoss = amountOfLevelCompleted - amountOfLevelFailed;
			if (winLoss > (float)4)
			{
				amountOfWeights = 4;
			}
			if (winLoss > (float)10)
			{
				amountOfWeights = 5;
			}
			Array weightNumbers = new Array();
			amountOfWeightsForAnswer = amountOfWeights - 1;
			// For n answer weights the total lies in n+1 to 9n-1; Random.Range's upper bound is
			// exclusive, hence the +1. With n = 2 the total is 3 to 17.
			int weightAnswerMin = amountOfWeightsForAnswer * 1 + 1;
			int weightAnswerMax = amountOfWeightsForAnswer * 9 - 1;
			weightAnswer = Random.Range(weightAnswerMin, weightAnswerMax + 1);
			// Each pass sums the numbers chosen so far and picks the next; the last pass takes
			// whatever remains.
			for (i = 0; i < (float)amountOfWeightsForAnswer; i++)
			{
				int tmpNumber = 0;
				int tmpMin = 0;
				int tmpMax = 0;
				int tmpTotalNumber = 0;
				for (int j = 0; j < weightNumbers.length; j++)
				{
					tmpTotalNumber += Boo.Lang.Runtime.RuntimeServices.UnboxInt32(weightNumbers[j]);
				}
				if (i + 1 < (float)amountOfWeightsForAnswer)
				{
					// Lowest allowed value, so that the next weight will not need more than 9.
					// Example with n = 2 and total 12: 12 - 0 - 9 = 3.
					tmpMin = weightAnswer - tmpTotalNumber - 9;
					if (tmpMin < (float)1)
					{
						tmpMin = 1;
					}
					if (tmpMin > (float)9)
					{
						tmpMin = 9;
					}
					// Highest value that still leaves at least 1 for each weight after this one;
					// with n = 2 and total 12 this gives 11, clamped to 9, so the first weight is
					// 3 to 9.
					tmpMax = weightAnswer - tmpTotalNumber - 1 * (amountOfWeightsForAnswer - (i + 1));
					if (tmpMax > (float)9)
					{
						tmpMax = 9;
					}
					tmpNumber = Random.Range(tmpMin, tmpMax + 1);
				}
				else
				{
					// With two answer weights the bounds keep the remainder between 1 and 9; for
					// total 12 and a first weight of 5 it is 7.
					tmpNumber = weightAnswer - tmpTotalNumber;
				}
				weightNumbers.Add(tmpNumber);
			}
			// Runs once, because the gap is one and the list grows inside the loop. The extra
			// weight differs from every answer weight, so removing it is the only move that leaves
			// exactly the total: removing answer weight a leaves total - a + extra, which is not
			// the total.
			for (i = 0; i < amountOfWeights - weightNumbers.length; i++)
			{
				int tmpNumberToAdd = 0;
				while (tmpNumberToAdd == (float)0 || IsInArray(weightNumbers, tmpNumberToAdd))
				{
					tmpNumberToAdd = Random.Range(1, 10);
				}
				weightNumbers.Add(tmpNumberToAdd);
				weightNumberToRemove = tmpNumberToAdd;
			}
			// Shuffles by drawing random unused indices until every index is taken, giving a
			// random permutation of the numbers.
			Array tmpWeightNumbers = new Array();
			Array usedPosition = new Array();
			for (i = 0; i < weightNumbers.length; i++)
			{
				int tmpPosition = -1;
				while (tmpPosition == -1 || IsInArray(usedPosition, tmpPosition))
				{
					tmpPosition = Random.Range(0, weightNumbers.length);
				}
				usedPosition.Add(tmpPosition);
				tmpWeightNumbers.Add(weightNumbers[tmpPosition]);
			}
			weightNumbers = tmpWeightNumbers;
			// Pairs each pool entry with its number string in shuffled order; OnGUI, CheckAnswer
			// and the tutorial all read these pairs.
			weightArray = new Array();
			Array tmpArray = new Array();
			for (i = 0; i < amountOfWeights; i++)
			{
				tmpArray.Add(GetWeight());
				tmpArray.Add(((int)weightNumbers[i]).ToString());
				weightArray.Add(tmpArray);
				tmpArray = new Array();
			}
			// The total appears first, then each weight slides in 0.1 s after the one before.
			poidsTotalObjScript.ShowImg();
			for (i = 0; i < weightArray.length; i++)
			{
				yield return new WaitForSeconds(0.1f);
				object tmpObject = weightArray[i];
				if (!(tmpObject is Array))
				{
					tmpObject = Boo.Lang.Runtime.RuntimeServices.Coerce(tmpObject, typeof(Array));
				}
				tmpArray = (Array)tmpObject;
				object tmpObject2 = tmpArray[0];
				if (!(tmpObject2 is Array))
				{
					tmpObject2 = Boo.Lang.Runtime.RuntimeServices.Coerce(tmpObject2, typeof(Array));
				}
				Array imgArray = (Array)tmpObject2;
				object tmpObject3 = imgArray[1];
				if (!(tmpObject3 is GridCaseImgGUI))
				{
					tmpObject3 = Boo.Lang.Runtime.RuntimeServices.Coerce(tmpObject3, typeof(GridCaseImgGUI));
				}
				GridCaseImgGUI imgScript = (GridCaseImgGUI)tmpObject3;
				Rect weightPixelInset = imgScript.GetOriginalPixelInset();
				int startingY = 765;
				int yToAdd = i * 151;
				// Column x is 717 authored units from the area's left edge. Slot i is raised by
				// i*151 units, scaled by the inset height over 150; the base y is 765 on the 1920
				// scale.
				weightPixelInset = new Rect(screenStartingX + 717f * (screenWidth / nativeHorizontalResolution), (float)startingY * ((float)Screen.height / nativeVerticalResolution) + (float)yToAdd * (weightPixelInset.height / 150f), 295f, 150f);
				imgScript.SetPixelInset(weightPixelInset);
				imgScript.SetImgShowingType("movingright");
				imgScript.ResetFallingStartingY();
				imgScript.SetShowHideInterval(0.2f);
				imgScript.ShowImg();
			}
			yield return new WaitForSeconds(0.1f);
		}
		// Reached even when the round is over, so clicks are always unlocked when this coroutine
		// ends.
		clickLocked = false;
	}

	/// <summary>
	/// Linear search; the Boo equality operator compares the boxed element with the int by value,
	/// so a stored 5 matches 5.
	/// </summary>
	public bool IsInArray(Array tmpArray, int tmpValue)
	{
		bool isInArray = false;
		for (int i = 0; i < tmpArray.length; i++)
		{
			object currentValue = tmpArray[i];
			if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(currentValue, tmpValue))
			{
				isInArray = true;
				break;
			}
		}
		return isInArray;
	}

	/// <summary>
	/// Returns the script of the first weight in column order whose image contains the screen
	/// point, or null when none does.
	/// </summary>
	public GridCaseImgGUI CheckWeightClicked(float xPosition, float yPosition)
	{
		GridCaseImgGUI returnVar = null;
		for (int i = 0; i < weightArray.length; i++)
		{
			object tmpObject = weightArray[i];
			if (!(tmpObject is Array))
			{
				tmpObject = Boo.Lang.Runtime.RuntimeServices.Coerce(tmpObject, typeof(Array));
			}
			Array tmpArray = (Array)tmpObject;
			object tmpObject2 = tmpArray[0];
			if (!(tmpObject2 is Array))
			{
				tmpObject2 = Boo.Lang.Runtime.RuntimeServices.Coerce(tmpObject2, typeof(Array));
			}
			Array imgArray = (Array)tmpObject2;
			object tmpObject3 = imgArray[1];
			if (!(tmpObject3 is GridCaseImgGUI))
			{
				tmpObject3 = Boo.Lang.Runtime.RuntimeServices.Coerce(tmpObject3, typeof(GridCaseImgGUI));
			}
			GridCaseImgGUI imgScript = (GridCaseImgGUI)tmpObject3;
			if (imgScript.isClickInImage(xPosition, yPosition))
			{
				returnVar = imgScript;
				break;
			}
		}
		return returnVar;
	}

	/// <summary>
	/// Hides the tapped weight and waits 0.15 s for its hide animation. It then removes the
	/// weight's entry, slides the remaining weights down to close the gap, and hands the result to
	/// CheckAnswer, which eventually unlocks clicks through GenerateLevel.
	/// </summary>
	public IEnumerator RemoveWeightClicked(GridCaseImgGUI tmpScript)
	{
		startIsClicked = true;
		clickLocked = true;
		int i = 0;
		Array tmpArray = null;
		Array imgArray = null;
		GridCaseImgGUI imgScript = null;
		tmpScript.HideImg();
		yield return new WaitForSeconds(0.15f);
		for (i = 0; i < weightArray.length; i++)
		{
			object tmpObject = weightArray[i];
			if (!(tmpObject is Array))
			{
				tmpObject = Boo.Lang.Runtime.RuntimeServices.Coerce(tmpObject, typeof(Array));
			}
			tmpArray = (Array)tmpObject;
			object tmpObject2 = tmpArray[0];
			if (!(tmpObject2 is Array))
			{
				tmpObject2 = Boo.Lang.Runtime.RuntimeServices.Coerce(tmpObject2, typeof(Array));
			}
			imgArray = (Array)tmpObject2;
			object tmpObject3 = imgArray[1];
			if (!(tmpObject3 is GridCaseImgGUI))
			{
				tmpObject3 = Boo.Lang.Runtime.RuntimeServices.Coerce(tmpObject3, typeof(GridCaseImgGUI));
			}
			imgScript = (GridCaseImgGUI)tmpObject3;
			// Matching is by script identity, so only the tapped entry is removed even if another
			// weight has the same number.
			if (imgScript == tmpScript)
			{
				RemoveFromArray(i, weightArray);
				break;
			}
		}
		// Each remaining weight is re-placed at its new index's slot; SetFallingStartingYToY
		// followed by moveToPixelInset animates the move from where it stands.
		for (i = 0; i < weightArray.length; i++)
		{
			object tmpObject4 = weightArray[i];
			if (!(tmpObject4 is Array))
			{
				tmpObject4 = Boo.Lang.Runtime.RuntimeServices.Coerce(tmpObject4, typeof(Array));
			}
			tmpArray = (Array)tmpObject4;
			object tmpObject5 = tmpArray[0];
			if (!(tmpObject5 is Array))
			{
				tmpObject5 = Boo.Lang.Runtime.RuntimeServices.Coerce(tmpObject5, typeof(Array));
			}
			imgArray = (Array)tmpObject5;
			object tmpObject6 = imgArray[1];
			if (!(tmpObject6 is GridCaseImgGUI))
			{
				tmpObject6 = Boo.Lang.Runtime.RuntimeServices.Coerce(tmpObject6, typeof(GridCaseImgGUI));
			}
			imgScript = (GridCaseImgGUI)tmpObject6;
			imgScript.SetFallingStartingYToY();
			Rect weightPixelInset = imgScript.GetOriginalPixelInset();
			int startingY = 765;
			int yToAdd = i * 151;
			weightPixelInset = new Rect(screenStartingX + 717f * (screenWidth / nativeHorizontalResolution), (float)startingY * ((float)Screen.height / nativeVerticalResolution) + (float)yToAdd * (weightPixelInset.height / 150f), 295f, 150f);
			imgScript.SetPixelInset(weightPixelInset);
			imgScript.SetShowHideInterval(0.1f);
			imgScript.moveToPixelInset();
		}
		StartCoroutine_Auto(CheckAnswer());
	}

	/// <summary>
	/// Scores the level once enough weights have been removed: adds up the remaining numbers,
	/// compares with weightAnswer, and updates the counts, streak and points. It then shows the
	/// matching mark, clears the weights and starts the next level.
	/// </summary>
	public IEnumerator CheckAnswer()
	{
		bool numberOfWeightMatched = false;
		// One removal takes the count from amountOfWeights down to amountOfWeightsForAnswer, which
		// sets this flag.
		if (weightArray.length <= (float)amountOfWeightsForAnswer)
		{
			numberOfWeightMatched = true;
		}
		int totalInArray = 0;
		for (int i = 0; i < weightArray.length; i++)
		{
			object tmpObject = weightArray[i];
			if (!(tmpObject is Array))
			{
				tmpObject = Boo.Lang.Runtime.RuntimeServices.Coerce(tmpObject, typeof(Array));
			}
			Array tmpArray = (Array)tmpObject;
			object tmpObject2 = tmpArray[1];
			if (!(tmpObject2 is string))
			{
				tmpObject2 = Boo.Lang.Runtime.RuntimeServices.Coerce(tmpObject2, typeof(string));
			}
			string tmpnumberstring = (string)tmpObject2;
			// Numbers are stored as strings in weightArray, so they are parsed back before
			// summing.
			totalInArray += UnityBuiltins.parseInt(tmpnumberstring);
		}
		if (numberOfWeightMatched)
		{
			if (totalInArray == weightAnswer)
			{
				// A correct answer adds to the win count and streak before scoring, since
				// addPointsCalculation reads both.
				amountOfLevelCompleted += 1f;
				amountOfCompleteInARow++;
				addPointsCalculation();
				failedLastLevel = false;
				StartCoroutine_Auto(ShowSuccessImg());
				// The success mark shows for 0.5 s while the weights still stand; then everything
				// is hidden and, 0.2 s later, a fresh level is built.
				yield return new WaitForSeconds(0.5f);
				HideAllWeights();
				poidsTotalObjScript.HideImg();
				weightArray = new Array();
				yield return new WaitForSeconds(0.2f);
				StartCoroutine_Auto(GenerateLevel());
			}
			else
			{
				// A wrong answer resets the streak and raises the fail count, which can lower the
				// next level's weight count.
				failedLastLevel = true;
				amountOfCompleteInARow = 0;
				amountOfLevelFailed += 1f;
				StartCoroutine_Auto(ShowErrorImg());
				yield return new WaitForSeconds(0.5f);
				HideAllWeights();
				poidsTotalObjScript.HideImg();
				weightArray = new Array();
				yield return new WaitForSeconds(0.2f);
				StartCoroutine_Auto(GenerateLevel());
			}
		}
		// Reached after the next level has been started, or straight away when the count did not
		// match yet.
		startIsClicked = false;
	}

	public void RemoveFromArray(int tmpPos, Array tmpArray)
	{
		// Removes one element at tmpPos; later elements shift down one index, which is why callers
		// re-place the remaining weights afterwards.
		tmpArray.splice(tmpPos, 1);
	}

	/// <summary>
	/// Hides all five pool entries, including ones not in the current level, with the "growing"
	/// effect; GenerateLevel switches each back to "movingright" before showing it again.
	/// </summary>
	public void HideAllWeights()
	{
		for (int i = 0; i < weightObjectPool.length; i++)
		{
			object tmpObject = weightObjectPool[i];
			if (!(tmpObject is Array))
			{
				tmpObject = Boo.Lang.Runtime.RuntimeServices.Coerce(tmpObject, typeof(Array));
			}
			Array imgArray = (Array)tmpObject;
			object tmpObject2 = imgArray[1];
			if (!(tmpObject2 is GridCaseImgGUI))
			{
				tmpObject2 = Boo.Lang.Runtime.RuntimeServices.Coerce(tmpObject2, typeof(GridCaseImgGUI));
			}
			GridCaseImgGUI imgScript = (GridCaseImgGUI)tmpObject2;
			imgScript.SetImgShowingType("growing");
			imgScript.HideImg();
		}
	}

	/// <summary>
	/// Ends the round: fades to the menu music, clears the board after 0.4 s, and stamps
	/// levelIsDoneTime, which starts the "TIME IS UP!" text and the score board delay.
	/// </summary>
	public IEnumerator LastHiding()
	{
		gameManagerScript.ChangeMusic(gameManagerScript.GetMenuLoopAudio(), 0.3f, 0.65f);
		yield return new WaitForSeconds(0.4f);
		balanceObjScript.HideImg();
		poidsTotalObjScript.HideImg();
		weightArray = new Array();
		weightAnswer = 0;
		HideAllWeights();
		levelIsDoneTime = Time.time;
		if (gameManagerScript.GetIsSoundOn())
		{
			finishTimeAudio.Play();
		}
	}

	/// <summary>
	/// Shows the check mark for 0.5 s, with the positive sound when sound is on. Callers start it
	/// without waiting, so it runs alongside them.
	/// </summary>
	public IEnumerator ShowSuccessImg()
	{
		gridImgSuccessScript.ShowImg();
		if (gameManagerScript.GetIsSoundOn())
		{
			positiveAudio.Play();
		}
		yield return new WaitForSeconds(0.5f);
		gridImgSuccessScript.HideImg();
	}

	/// <summary>
	/// Same as the success flash but with the error mark and the negative sound.
	/// </summary>
	public IEnumerator ShowErrorImg()
	{
		gridImgErrorScript.ShowImg();
		if (gameManagerScript.GetIsSoundOn())
		{
			negativeAudio.Play();
		}
		yield return new WaitForSeconds(0.5f);
		gridImgErrorScript.HideImg();
	}

	/// <summary>
	/// Runs after the start button is released. It sets startIsClicked so the tutorial stops, fades
	/// the music out, clears the tutorial board and pointer images, then starts the beeps and the
	/// countdown clock 0.7 s later.
	/// </summary>
	public IEnumerator StartCountDown()
	{
		startIsClicked = true;
		gameManagerScript.ChangeMusic(null, 0.6f, 0.65f);
		yield return new WaitForSeconds(0.4f);
		balanceObjScript.HideImg();
		poidsTotalObjScript.HideImg();
		weightArray = new Array();
		weightAnswer = 0;
		HideAllWeights();
		handClickImgScript.HideImg();
		circleClickImgScript.HideImg();
		circleClickImgMiddleScript.HideImg();
		circleClickImgSmallScript.HideImg();
		yield return new WaitForSeconds(0.3f);
		if (gameManagerScript.GetIsSoundOn())
		{
			startBeepsAudio.Play();
		}
		showCountdownStartTime = Time.time;
	}

	/// <summary>
	/// Repeating demonstration until the start button is pressed. Each pass generates a level,
	/// moves the hand to the extra weight, shows tap ripples and removes that weight as a real tap
	/// would, then shows the success mark and clears the board. The startIsClicked checks let a
	/// pass stop part-way once the countdown begins.
	/// </summary>
	public IEnumerator ShowTutorial()
	{
		GridCaseImgGUI tmpScript = default(GridCaseImgGUI);
		balanceObjScript.ShowImg();
		Rect handPixelInset = handClickImgScript.GetOriginalPixelInset();
		Rect circlePixelInset = default(Rect);
		int handMovementSpeed = 650;
		float handFingerX = handPixelInset.x + handPixelInset.width / 3f;
		float handFingerY = handPixelInset.y + handPixelInset.height;
		float destinationX = default(float);
		float destinationY = default(float);
		float xDistance = default(float);
		float yDistance = default(float);
		float totalDistance = default(float);
		float xPercent = default(float);
		float yPercent = default(float);
		float amountXToMove = default(float);
		float amountYToMove = default(float);
		bool xIsSmaller = true;
		int i = 0;
		Array tmpArray = null;
		Rect weightPixelInset = default(Rect);
		// Puts the hand near the middle of the play area before its first move.
		handPixelInset.x = screenStartingX + screenWidth / 2f - handPixelInset.width / 2.5f;
		handPixelInset.y = screenHeight / 2f - handPixelInset.height;
		handPixelInset.width = 150f;
		handPixelInset.height = 150f;
		handClickImgScript.SetPixelInset(handPixelInset);
		handClickImgScript.ShowImg();
		// Reads back the inset the image now holds, so the movement below starts from the stored
		// values.
		handPixelInset = handClickImgScript.GetOriginalPixelInset();
		while (!startIsClicked)
		{
			if (!startIsClicked)
			{
				StartCoroutine_Auto(GenerateLevel());
			}
			// Gives GenerateLevel time to show its weights before they are searched.
			yield return new WaitForSeconds(1f);
			GridCaseImgGUI tmpWeightToClick = null;
			// Looks for the weight carrying weightNumberToRemove, the one whose removal matches
			// the total.
			for (i = 0; i < weightArray.length; i++)
			{
				object tmpObject = weightArray[i];
				if (!(tmpObject is Array))
				{
					tmpObject = Boo.Lang.Runtime.RuntimeServices.Coerce(tmpObject, typeof(Array));
				}
				tmpArray = (Array)tmpObject;
				object tmpObject2 = tmpArray[0];
				if (!(tmpObject2 is Array))
				{
					tmpObject2 = Boo.Lang.Runtime.RuntimeServices.Coerce(tmpObject2, typeof(Array));
				}
				Array tmpArray2 = (Array)tmpObject2;
				object tmpObject3 = tmpArray2[1];
				if (!(tmpObject3 is GridCaseImgGUI))
				{
					tmpObject3 = Boo.Lang.Runtime.RuntimeServices.Coerce(tmpObject3, typeof(GridCaseImgGUI));
				}
				tmpScript = (GridCaseImgGUI)tmpObject3;
				object tmpObject4 = tmpArray[1];
				if (!(tmpObject4 is string))
				{
					tmpObject4 = Boo.Lang.Runtime.RuntimeServices.Coerce(tmpObject4, typeof(string));
				}
				string numberstring = (string)tmpObject4;
				int tmpNumber = UnityBuiltins.parseInt(numberstring);
				if (weightNumberToRemove == (float)tmpNumber)
				{
					tmpWeightToClick = tmpScript;
					break;
				}
			}
			if (!startIsClicked)
			{
				weightPixelInset = tmpWeightToClick.GetOriginalPixelInset();
				// Target point: the hand is placed so its fingertip lands near the middle of the
				// weight.
				destinationX = weightPixelInset.x + weightPixelInset.width / 2f - handPixelInset.width / 2.2f;
				destinationY = weightPixelInset.y + weightPixelInset.height / 2f - handPixelInset.height;
				xDistance = Mathf.Abs(handPixelInset.x - destinationX);
				yDistance = Mathf.Abs(handPixelInset.y - destinationY);
				if (!(handPixelInset.x <= destinationX))
				{
					xIsSmaller = false;
				}
				else
				{
					xIsSmaller = true;
				}
				// Splits the distance into x and y shares and rescales so the larger share is 1.
				// Example: 300 px across and 100 px down gives 0.75 and 0.25, rescaled to 1 and
				// 0.333, so the hand moves 650 px/s across and about 217 px/s vertically.
				totalDistance = xDistance + yDistance;
				xPercent = xDistance / totalDistance;
				yPercent = yDistance / totalDistance;
				if (!(xPercent < 0.5f))
				{
					yPercent = yPercent / xPercent * 1f;
					xPercent = 1f;
				}
				else
				{
					xPercent = xPercent / yPercent * 1f;
					yPercent = 1f;
				}
				if (!(handPixelInset.x <= destinationX))
				{
					xPercent = 0f - xPercent;
				}
				if (!(handPixelInset.y <= destinationY))
				{
					yPercent = 0f - yPercent;
				}
				// Steps every frame until both axes are within 10 px. The x checks stop it as soon
				// as it passes the target horizontally, so a target that would be overshot does
				// not keep it moving.
				while (Mathf.Abs(handPixelInset.x - destinationX) > (float)10 || Mathf.Abs(handPixelInset.y - destinationY) > (float)10)
				{
					if (xIsSmaller)
					{
						if (!(handPixelInset.x <= destinationX))
						{
							break;
						}
					}
					else if (!(handPixelInset.x >= destinationX))
					{
						break;
					}
					amountXToMove = (float)handMovementSpeed * Time.deltaTime * xPercent;
					amountYToMove = (float)handMovementSpeed * Time.deltaTime * yPercent;
					handPixelInset.x += amountXToMove;
					handPixelInset.y += amountYToMove;
					handPixelInset.width = 150f;
					handPixelInset.height = 150f;
					handClickImgScript.SetPixelInset(handPixelInset);
					handClickImgScript.UpdateImgView();
					handPixelInset = handClickImgScript.GetOriginalPixelInset();
					// Yields once per frame; each step scales its move by Time.deltaTime.
					yield return typeof(WaitForEndOfFrame);
				}
				// Fingertip point that the ripples are centred on.
				handFingerX = handPixelInset.x + handPixelInset.width / 2.5f;
				handFingerY = handPixelInset.y + handPixelInset.height;
				// Six growing ripple frames 0.02 s apart. The small circle grows from 16 to 116
				// and the middle one from 64 to 164; each is resized first so its on-screen size
				// can be used to centre it on the fingertip.
				for (int j = 0; j < (float)6; j++)
				{
					if (!startIsClicked)
					{
						circleClickImgSmallScript.HideImg();
						circleClickImgMiddleScript.HideImg();
						circlePixelInset.width = (float)(16 + j * 20);
						circlePixelInset.height = (float)(16 + j * 20);
						circleClickImgSmallScript.SetPixelInset(circlePixelInset);
						circlePixelInset.x = handFingerX - circleClickImgSmallScript.GetWidthInScreen() / 2f;
						circlePixelInset.y = handFingerY - circleClickImgSmallScript.GetHeightInScreen() / 2f;
						circleClickImgSmallScript.SetPixelInset(circlePixelInset);
						circleClickImgSmallScript.ShowImg();
						circlePixelInset.width = (float)(64 + j * 20);
						circlePixelInset.height = (float)(64 + j * 20);
						circleClickImgMiddleScript.SetPixelInset(circlePixelInset);
						circlePixelInset.x = handFingerX - circleClickImgMiddleScript.GetWidthInScreen() / 2f;
						circlePixelInset.y = handFingerY - circleClickImgMiddleScript.GetHeightInScreen() / 2f;
						circleClickImgMiddleScript.SetPixelInset(circlePixelInset);
						circleClickImgMiddleScript.ShowImg();
						yield return new WaitForSeconds(0.02f);
					}
				}
				yield return new WaitForSeconds(0.1f);
				circleClickImgScript.HideImg();
				circleClickImgMiddleScript.HideImg();
				circleClickImgSmallScript.HideImg();
			}
			if (!startIsClicked)
			{
				// Hides the demonstrated weight just as a player's tap would.
				tmpScript.HideImg();
			}
			yield return new WaitForSeconds(0.15f);
			Array imgArray = null;
			GridCaseImgGUI imgScript = null;
			// Removes the demonstrated weight from weightArray and restacks the others, as
			// RemoveWeightClicked does for a real tap.
			for (i = 0; i < weightArray.length; i++)
			{
				object tmpObject5 = weightArray[i];
				if (!(tmpObject5 is Array))
				{
					tmpObject5 = Boo.Lang.Runtime.RuntimeServices.Coerce(tmpObject5, typeof(Array));
				}
				tmpArray = (Array)tmpObject5;
				object tmpObject6 = tmpArray[0];
				if (!(tmpObject6 is Array))
				{
					tmpObject6 = Boo.Lang.Runtime.RuntimeServices.Coerce(tmpObject6, typeof(Array));
				}
				imgArray = (Array)tmpObject6;
				object tmpObject7 = imgArray[1];
				if (!(tmpObject7 is GridCaseImgGUI))
				{
					tmpObject7 = Boo.Lang.Runtime.RuntimeServices.Coerce(tmpObject7, typeof(GridCaseImgGUI));
				}
				imgScript = (GridCaseImgGUI)tmpObject7;
				if (imgScript == tmpWeightToClick)
				{
					RemoveFromArray(i, weightArray);
					break;
				}
			}
			for (i = 0; !(i >= weightArray.length); i++)
			{
				if (!startIsClicked)
				{
					object tmpObject8 = weightArray[i];
					if (!(tmpObject8 is Array))
					{
						tmpObject8 = Boo.Lang.Runtime.RuntimeServices.Coerce(tmpObject8, typeof(Array));
					}
					tmpArray = (Array)tmpObject8;
					object tmpObject9 = tmpArray[0];
					if (!(tmpObject9 is Array))
					{
						tmpObject9 = Boo.Lang.Runtime.RuntimeServices.Coerce(tmpObject9, typeof(Array));
					}
					imgArray = (Array)tmpObject9;
					object tmpObject10 = imgArray[1];
					if (!(tmpObject10 is GridCaseImgGUI))
					{
						tmpObject10 = Boo.Lang.Runtime.RuntimeServices.Coerce(tmpObject10, typeof(GridCaseImgGUI));
					}
					imgScript = (GridCaseImgGUI)tmpObject10;
					imgScript.SetFallingStartingYToY();
					weightPixelInset = imgScript.GetOriginalPixelInset();
					int startingY = 765;
					int yToAdd = i * 151;
					weightPixelInset = new Rect(screenStartingX + 717f * (screenWidth / nativeHorizontalResolution), (float)startingY * ((float)Screen.height / nativeVerticalResolution) + (float)yToAdd * (weightPixelInset.height / 150f), 295f, 150f);
					imgScript.SetPixelInset(weightPixelInset);
					imgScript.SetShowHideInterval(0.1f);
					imgScript.moveToPixelInset();
				}
			}
			// After the restack, a success flash, then the board is cleared for the next pass;
			// each step is skipped once the countdown has begun.
			yield return new WaitForSeconds(0.1f);
			if (!startIsClicked)
			{
				StartCoroutine_Auto(ShowSuccessImg());
			}
			yield return new WaitForSeconds(0.5f);
			if (!startIsClicked)
			{
				HideAllWeights();
			}
			if (!startIsClicked)
			{
				poidsTotalObjScript.HideImg();
			}
			if (!startIsClicked)
			{
				weightArray = new Array();
			}
			yield return new WaitForSeconds(0.2f);
		}
	}

	/// <summary>
	/// Adds points for a correct answer: 45, 65 or 85 for three, four or five weights, plus a
	/// streak bonus of 25, 50, 75 or 100 when the streak is exactly 3, 5, 10 or 15. Example: a
	/// fifth straight win with four weights adds 65 + 50 = 115.
	/// </summary>
	public void addPointsCalculation()
	{
		int addedPoints = 0;
		int switchVariable = amountOfWeights;
		if (3 == switchVariable)
		{
			addedPoints = 45;
		}
		else if (4 == switchVariable)
		{
			addedPoints = 65;
		}
		else if (5 == switchVariable)
		{
			addedPoints = 85;
		}
		amountOfPtsCorrect += addedPoints;
		int switchVariable2 = amountOfCompleteInARow;
		if (3 == switchVariable2)
		{
			addedPoints += 25;
			amountOfPtsBonus += 25;
			amountOfBonus++;
			showInARowTime = Time.time;
		}
		else if (5 == switchVariable2)
		{
			addedPoints += 50;
			amountOfPtsBonus += 50;
			amountOfBonus++;
			showInARowTime = Time.time;
		}
		else if (10 == switchVariable2)
		{
			addedPoints += 75;
			amountOfPtsBonus += 75;
			amountOfBonus++;
			showInARowTime = Time.time;
		}
		else if (15 == switchVariable2)
		{
			addedPoints += 100;
			amountOfPtsBonus += 100;
			amountOfBonus++;
			showInARowTime = Time.time;
		}
		// Stores the gain for the "+ n" popup, which shows for showScoreInterval seconds.
		singleAddedPoints = addedPoints;
		showScoreUntilTime = Time.time + showScoreInterval;
		currentPoints += addedPoints;
	}

	/// <summary>
	/// Draws all text and the score and clock images. GUI.matrix scales the virtual layout;
	/// positions are computed in real pixels and divided by the scale, while widths and heights are
	/// given in scaled units. Tutorial screens use their own scales, and the common 1.5 scale is
	/// restored before the weight numbers are drawn.
	/// </summary>
	public void OnGUI()
	{
		// Base text scale: 1.5 times the screen-to-layout ratio. A rectangle's x and y are
		// multiplied by 1/Scale so they land on the intended real pixel.
		float ScaleX = screenWidth / nativeHorizontalResolution * 1.5f;
		float ScaleY = screenHeight / nativeVerticalResolution * 1.5f;
		GUI.matrix = Matrix4x4.TRS(new Vector3(0f, 0f, 0f), Quaternion.identity, new Vector3(ScaleX, ScaleY, 1f));
		// "Calculation" title, right-aligned 375 authored units from the area's right edge.
		GUI.Label(new Rect((screenStartingX + screenWidth - 375f * (screenWidth / nativeHorizontalResolution)) * (1f / ScaleX), 75f * ScaleY * (1f / ScaleY), 250f, 65f), "Calculation", guiFontStyleWhite);
		if (!isShowingTutorial)
		{
			float scoreBgWidth = 400f;
			float scoreBgHeight = 150f;
			float scoreBgScaledWidth = 0f;
			float scoreBgScaledHeight = 0f;
			// Fits the 400x150 score background by width in portrait and by height otherwise,
			// keeping its aspect.
			if (!(screenWidth >= screenHeight))
			{
				scoreBgScaledWidth = scoreBgWidth * (screenWidth / nativeHorizontalResolution);
				scoreBgScaledHeight = scoreBgHeight / scoreBgWidth * scoreBgScaledWidth;
			}
			else
			{
				scoreBgScaledHeight = scoreBgHeight * (screenHeight / nativeVerticalResolution);
				scoreBgScaledWidth = scoreBgWidth / scoreBgHeight * scoreBgScaledHeight;
			}
			GUI.DrawTexture(new Rect((screenStartingX + screenWidth - scoreBgScaledWidth) * (1f / ScaleX), 1450 * (screenHeight / nativeVerticalResolution) * (1f / ScaleY), scoreBgScaledWidth * (1f / ScaleX), scoreBgScaledHeight * (1f / ScaleX)), scoreBG);
			// Widens the score label by 38 for each digit beyond the first: 7 uses 190, 150 uses
			// 266.
			int scorePointLabelWitdh = 190;
			if (currentPoints > 9)
			{
				scorePointLabelWitdh += 38;
			}
			if (currentPoints > 99)
			{
				scorePointLabelWitdh += 38;
			}
			if (currentPoints > 999)
			{
				scorePointLabelWitdh += 38;
			}
			GUI.Label(new Rect((screenStartingX + screenWidth - (float)scorePointLabelWitdh * (scoreBgScaledWidth / 440f)) * (1f / ScaleX), (1450 * (screenHeight / nativeVerticalResolution) + scoreBgScaledHeight / 2f - 27.5f * ScaleY) * (1f / ScaleY), scorePointLabelWitdh, 65f), ((object)currentPoints).ToString() + " W", guiFontStyleWhite);
			// Shows the last gain in yellow to the left of the score background until the popup
			// time runs out.
			if (showScoreUntilTime > (float)0 && !(Time.time >= showScoreUntilTime))
			{
				scorePointLabelWitdh = 190;
				if (singleAddedPoints > 9)
				{
					scorePointLabelWitdh += 38;
				}
				if (singleAddedPoints > 99)
				{
					scorePointLabelWitdh += 38;
				}
				if (singleAddedPoints > 999)
				{
					scorePointLabelWitdh += 38;
				}
				GUI.Label(new Rect((screenStartingX + screenWidth - scoreBgScaledWidth - (float)scorePointLabelWitdh * (scoreBgScaledWidth / 440f)) * (1f / ScaleX), (1450 * (screenHeight / nativeVerticalResolution) + scoreBgScaledHeight / 2f - 27.5f * ScaleY) * (1f / ScaleY), scorePointLabelWitdh, 65f), "+ " + ((object)singleAddedPoints).ToString(), guiFontStyleYellow);
			}
			float clockImgWidth = 166f;
			float clockImgHeight = 198f;
			float clockImgScaledWidth = 0f;
			float clockImgScaledHeight = 0f;
			if (!(screenWidth >= screenHeight))
			{
				clockImgScaledWidth = clockImgWidth * (screenWidth / nativeHorizontalResolution);
				clockImgScaledHeight = clockImgHeight / clockImgWidth * clockImgScaledWidth;
			}
			else
			{
				clockImgScaledHeight = clockImgHeight * (screenHeight / nativeVerticalResolution);
				clockImgScaledWidth = clockImgWidth / clockImgHeight * clockImgScaledHeight;
			}
			GUI.DrawTexture(new Rect((screenStartingX + 5f * (screenWidth / nativeHorizontalResolution)) * (1f / ScaleX), 5 * (screenHeight / nativeVerticalResolution) * (1f / ScaleY), clockImgScaledWidth * (1f / ScaleX), clockImgScaledHeight * (1f / ScaleX)), clockImg);
			// Same rounded countdown as Update, held at 0 so it never shows negative values;
			// one-digit values use a narrower label.
			float timeleft = timerTime - Mathf.Round(Time.time - startTime);
			if (!(timeleft >= (float)0))
			{
				timeleft = 0f;
			}
			int timeLabelWidth = 50;
			if (!(timeleft >= (float)10))
			{
				timeLabelWidth -= 25;
			}
			GUI.Label(new Rect((screenStartingX + 5f * (screenWidth / nativeHorizontalResolution) + clockImgScaledWidth / 2f - timeLabelWidth / 2 * ScaleX) * (1f / ScaleX), (5 * (screenHeight / nativeVerticalResolution) + clockImgScaledHeight / 2f - 27.5f * ScaleY) * (1f / ScaleY), timeLabelWidth, 55f), timeleft.ToString() + string.Empty, guiFontStyleWhite);
			// "TIME IS UP!" appears only for the 2 s between LastHiding finishing and the score
			// board, and is hidden behind the quit dialog.
			if (!(levelIsDoneTime <= (float)0) && !(Time.time - levelIsDoneTime > 2f) && !isShowingQuitDialog)
			{
				GUI.Label(new Rect((screenStartingX + screenWidth / 2f - 250f * (screenWidth / nativeHorizontalResolution)) * (1f / ScaleX), (screenHeight / 2f - 80f * (screenHeight / nativeVerticalResolution)) * (1f / ScaleY), 350f, 80f), "TIME IS UP!", guiBIGFontStyleWhite);
			}
			// The streak text shows for 0.5 s after a bonus and is widened for two-digit streaks.
			if (!(showInARowTime <= (float)0) && !(Time.time - showInARowTime > 0.5f) && !isShowingQuitDialog)
			{
				int inARowLabelWitdh = 400;
				if (amountOfCompleteInARow > 9)
				{
					inARowLabelWitdh += 50;
				}
				GUI.Label(new Rect((screenStartingX + screenWidth / 2f - 260f * (screenWidth / nativeHorizontalResolution)) * (1f / ScaleX), (screenHeight / 2f - 400f * (screenHeight / nativeVerticalResolution)) * (1f / ScaleY), inARowLabelWitdh, 80f), ((object)amountOfCompleteInARow).ToString() + " IN A ROW!", guiBIGFontStyleWhite);
			}
		}
		else
		{
			// Tutorial texts use a 1.3 scale and appear only before the countdown starts.
			ScaleX = screenWidth / nativeHorizontalResolution * 1.3f;
			ScaleY = screenHeight / nativeVerticalResolution * 1.3f;
			GUI.matrix = Matrix4x4.TRS(new Vector3(0f, 0f, 0f), Quaternion.identity, new Vector3(ScaleX, ScaleY, 1f));
			if (showCountdownStartTime == (float)0)
			{
				GUI.Label(new Rect((screenStartingX + 20f * (screenWidth / nativeHorizontalResolution)) * (1f / ScaleX), 75f * ScaleY * (1f / ScaleY), 220f, 65f), "Tutorial", guiFontStyleWhite);
				Rect buttonOriginalInset = instantiatedStartButtonScript.GetOriginalPixelInset();
				// The instruction sits just above the start button. The button's inset y is
				// measured from the bottom of the screen, so it is flipped with Screen.height for
				// GUI coordinates, which run from the top.
				GUI.Label(new Rect((screenStartingX + screenWidth / 2f - 535f * (screenWidth / nativeHorizontalResolution)) * (1f / ScaleX), ((float)Screen.height - (buttonOriginalInset.y + buttonOriginalInset.height) - 85f * (Screen.height / nativeVerticalResolution)) * (1f / ScaleY), 900f, 65f), "Remove one weight to match the total", guiFontStyleWhite);
			}
			// Countdown digits use a 3x scale.
			ScaleX = screenWidth / nativeHorizontalResolution * 3f;
			ScaleY = screenHeight / nativeVerticalResolution * 3f;
			GUI.matrix = Matrix4x4.TRS(new Vector3(0f, 0f, 0f), Quaternion.identity, new Vector3(ScaleX, ScaleY, 1f));
			if (showCountdownStartTime > (float)0 && !isShowingQuitDialog)
			{
				string tmpString = string.Empty;
				int countdownLabelWitdh = 0;
				// 3 minus whole seconds elapsed: 0 to 1 s shows 3, 1 to 2 s shows 2, 2 to 3 s
				// shows 1, and from 3 s "GO !" shows until Update leaves tutorial mode at 4 s.
				float startingCountDownFloat = 3f - Mathf.Floor(Time.time - showCountdownStartTime);
				if (startingCountDownFloat >= (float)1)
				{
					tmpString = ((int)startingCountDownFloat).ToString() + string.Empty;
				}
				else
				{
					tmpString = "GO !";
				}
				// Label width is 80 per character, so the text stays centred whether it is one
				// digit or "GO !".
				countdownLabelWitdh = tmpString.Length * 80;
				GUI.Label(new Rect((screenStartingX + screenWidth / 2f - (float)countdownLabelWitdh / 2f * (screenWidth / nativeHorizontalResolution)) * (1f / ScaleX), (Screen.height / 2 - 240f * (screenWidth / nativeHorizontalResolution)) * (1f / ScaleY), countdownLabelWitdh, 160f), tmpString, guiBIGFontStyleWhite);
			}
		}
		// Back to the 1.5 scale for the numbers on the weights and the total.
		ScaleX = screenWidth / nativeHorizontalResolution * 1.5f;
		ScaleY = screenHeight / nativeVerticalResolution * 1.5f;
		GUI.matrix = Matrix4x4.TRS(new Vector3(0f, 0f, 0f), Quaternion.identity, new Vector3(ScaleX, ScaleY, 1f));
		GridCaseImgGUI imgScript = null;
		string tmpNumberString = null;
		int fontSize = default(int);
		Rect originalPixelInset = default(Rect);
		for (int i = 0; i < weightArray.length; i++)
		{
			object tmpObject = weightArray[i];
			if (!(tmpObject is Array))
			{
				tmpObject = Boo.Lang.Runtime.RuntimeServices.Coerce(tmpObject, typeof(Array));
			}
			Array tmpArray = (Array)tmpObject;
			object tmpObject2 = tmpArray[0];
			if (!(tmpObject2 is Array))
			{
				tmpObject2 = Boo.Lang.Runtime.RuntimeServices.Coerce(tmpObject2, typeof(Array));
			}
			Array imgArray = (Array)tmpObject2;
			object tmpObject3 = imgArray[1];
			if (!(tmpObject3 is GridCaseImgGUI))
			{
				tmpObject3 = Boo.Lang.Runtime.RuntimeServices.Coerce(tmpObject3, typeof(GridCaseImgGUI));
			}
			imgScript = (GridCaseImgGUI)tmpObject3;
			// A number is drawn only while its weight is both shown and fully on screen, so
			// numbers do not float over weights that are sliding in or hiding.
			if (imgScript.IsReallyShowing() && imgScript.IsShowing())
			{
				object tmpObject4 = tmpArray[1];
				if (!(tmpObject4 is string))
				{
					tmpObject4 = Boo.Lang.Runtime.RuntimeServices.Coerce(tmpObject4, typeof(string));
				}
				tmpNumberString = (string)tmpObject4;
				fontSize = 38 * tmpNumberString.Length;
				originalPixelInset = imgScript.GetPixelInset();
				if (!isShowingQuitDialog)
				{
					// Centres the number on the weight, flipping the bottom-based inset y for GUI.
					// The text is raised by 34 units scaled by the inset height over 151, and is
					// hidden while the quit dialog is open.
					GUI.Label(new Rect((originalPixelInset.x + originalPixelInset.width / 2f - (float)fontSize * (screenWidth / nativeHorizontalResolution) / 2f) * (1f / ScaleX), ((float)Screen.height - (originalPixelInset.y + originalPixelInset.height / 2f) - 34f * (originalPixelInset.height / 151f)) * (1f / ScaleY), fontSize, 60f), tmpNumberString, guiFontStyleBlack);
				}
			}
		}
		// The target total is drawn the same way on the total-weight image, centred vertically
		// with no extra offset.
		imgScript = poidsTotalObjScript;
		if (imgScript.IsReallyShowing() && imgScript.IsShowing())
		{
			tmpNumberString = weightAnswer.ToString();
			fontSize = 38 * tmpNumberString.Length;
			originalPixelInset = imgScript.GetPixelInset();
			if (!isShowingQuitDialog)
			{
				GUI.Label(new Rect((originalPixelInset.x + originalPixelInset.width / 2f - (float)fontSize * (screenWidth / nativeHorizontalResolution) / 2f) * (1f / ScaleX), ((float)Screen.height - (originalPixelInset.y + originalPixelInset.height / 2f) - 0f * (originalPixelInset.height / 404f)) * (1f / ScaleY), fontSize, 60f), tmpNumberString, guiFontStyleBlack);
			}
		}
	}
}
