/*
 * Runs a timed memory game: each round shows a grid with a few marked cases, hides the marks, and
 * the player must tap every marked case without touching an empty one. The component starts in
 * tutorial mode, where ShowTutorial loops an animated hand demo until the start button is
 * released; StartCountDown then runs about four seconds of countdown before the 60-second game
 * clock starts. In play, Update turns touches and clicks into case positions, while the SpawnGrid,
 * HideGrid and HideLastGrid coroutines chain the rounds through shared flags such as
 * needToSpawnGrid, gridIsSpawned and levelStarted. Case images come from a fixed pool reused
 * round-robin, and OnGUI draws the labels, score, clock and countdown. When time runs out, the
 * totals go to the level manager's score board.
 */
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// SetLevelManager has to be called before the start button is released, because StartCountDown and
/// every later step call into the game manager it resolves; Awake needs only the inspector
/// references.
/// </summary>
[System.Serializable]
public class Lab1Lev1Mng : MonoBehaviour
{
	public Transform prefabGridGUI;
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
	/// <summary>
	/// Animated hand and three click-ripple overlays, used only by the tutorial demo.
	/// </summary>
	private GameObject handClickImg;
	private GridCaseImgGUI handClickImgScript;
	private GameObject circleClickImg;
	private GridCaseImgGUI circleClickImgScript;
	private GameObject circleClickImgMiddle;
	private GridCaseImgGUI circleClickImgMiddleScript;
	private GameObject circleClickImgSmall;
	private GridCaseImgGUI circleClickImgSmallScript;
	private Transform instantiatedGridGUI;
	private GridGUI instantiatedGridGUIScript;
	private Transform instantiatedStartButton;
	private ButtonGUI instantiatedStartButtonScript;
	/// <summary>
	/// Portrait reference resolution (1080 x 1920) against which every size and offset in this
	/// class is scaled.
	/// </summary>
	private float nativeHorizontalResolution;
	private float nativeVerticalResolution;
	/// <summary>
	/// Fixed pool of two-element Arrays, each holding a case-image GameObject at index 0 and its
	/// GridCaseImgGUI at index 1.
	/// </summary>
	private Array gridCaseImgPool;
	/// <summary>
	/// Index of the pool entry handed out last; it starts at -1 so the first GetGridCaseImg call
	/// returns entry 0.
	/// </summary>
	private int gridCaseImgLastPosition;
	private int currentPoints;
	private int singleAddedPoints;
	/// <summary>
	/// Pool entries in use for the current round (or tutorial cycle); every show, hide and hit test
	/// loops over this list.
	/// </summary>
	private Array spawnedGridImg;
	/// <summary>
	/// Raised only while a correct tap is being applied, so the same frame's input handling cannot
	/// start another evaluation.
	/// </summary>
	private bool disableGridClick;
	/// <summary>
	/// True while the marks are hidden and the player is picking cases; false while marks are
	/// displayed or between rounds.
	/// </summary>
	private bool levelStarted;
	/// <summary>
	/// Set when the player taps before the display time runs out, so the timed auto-hide in Update
	/// does not fire as well; SpawnGrid clears it for the next round.
	/// </summary>
	private bool overwriteStart;
	/// <summary>
	/// Time at which the displayed marks hide themselves; 0 means no auto-hide is pending.
	/// </summary>
	private float startLevelTime;
	/// <summary>
	/// Raised to ask Update to start SpawnGrid; set in Awake and at the end of HideGrid.
	/// </summary>
	private bool needToSpawnGrid;
	/// <summary>
	/// True once SpawnGrid has finished showing the marks, which lets a tap start the round early.
	/// </summary>
	private bool gridIsSpawned;
	/// <summary>
	/// Seconds the marks stay visible before they hide themselves.
	/// </summary>
	private float imgShowTime;
	/// <summary>
	/// Float counters, so the halving in the image-count formula is a float division before
	/// Mathf.Ceil.
	/// </summary>
	private float amountOfLevelCompleted;
	private float amountOfLevelFailed;
	/// <summary>
	/// Current streak of completed rounds; a failed round resets it to 0, and addPointsCalculation
	/// pays bonuses at set values.
	/// </summary>
	private int amountOfCompleteInARow;
	private int amountOfBonus;
	private int amountOfPtsCorrect;
	private int amountOfPtsBonus;
	/// <summary>
	/// Tells HideGrid which outcome to show; set true on a wrong tap and false when all marks are
	/// found.
	/// </summary>
	private bool failedLastLevel;
	/// <summary>
	/// Number of marked cases in the current round, used by the scoring formula.
	/// </summary>
	private int numberOfImages;
	/// <summary>
	/// Set once when the clock reaches zero; from then on no marks are shown again.
	/// </summary>
	private bool levelIsDone;
	/// <summary>
	/// Time at which the end-of-game hide finished; nonzero stops input, opens a 2-second "TIME IS
	/// UP!" window and then triggers the score board.
	/// </summary>
	private float levelIsDoneTime;
	/// <summary>
	/// Column and row counts of the current layout, read by GetPixelInset; SpawnGrid, ShowTutorial
	/// and GetClickCasePosition all overwrite them.
	/// </summary>
	private float numberOfCasesX;
	private float numberOfCasesY;
	/// <summary>
	/// Extra pool-independent images for the wrong-tap cross and the success check mark.
	/// </summary>
	private GameObject gridImgError;
	private GridCaseImgGUI gridImgErrorScript;
	private GameObject gridImgSuccess;
	private GridCaseImgGUI gridImgSuccessScript;
	private GUIStyle guiFontStyleWhite;
	private GUIStyle guiBIGFontStyleWhite;
	private GUIStyle guiFontStyleYellow;
	/// <summary>
	/// Grid rectangle captured once in Awake; all GUI labels and the result marks are placed
	/// relative to it.
	/// </summary>
	private Rect gridPixelInset;
	/// <summary>
	/// The "+ n" score label is drawn until showScoreUntilTime, which is showScoreInterval seconds
	/// after points are added.
	/// </summary>
	private float showScoreInterval;
	private float showScoreUntilTime;
	/// <summary>
	/// Left edge of the centred 9:16 play area in screen pixels; nonzero only on screens wider than
	/// that ratio.
	/// </summary>
	private float screenStartingX;
	private float screenWidth;
	private float screenHeight;
	private GameObject gameManager;
	private GameManager gameManagerScript;
	private GameObject levelManager;
	private LevelMng levelManagerScript;
	/// <summary>
	/// Time of the first game frame after the tutorial; the 60-second clock counts from here.
	/// </summary>
	private float startTime;
	private float timerTime;
	/// <summary>
	/// Lets a tap on an empty case count as an error; cleared for the tap that starts a round
	/// early, so that tap is never penalised.
	/// </summary>
	private bool checkForErrors;
	/// <summary>
	/// True from startup until four seconds after the countdown begins; it selects which half of
	/// Update and OnGUI runs.
	/// </summary>
	private bool isShowingTutorial;
	/// <summary>
	/// Time the countdown beeps started; 0 means the start button has not been used yet.
	/// </summary>
	private float showCountdownStartTime;
	private bool isShowingQuitDialog;
	/// <summary>
	/// Ensures the score board is requested only once.
	/// </summary>
	private bool hasShownScoreBoard;
	/// <summary>
	/// Ensures ShowTutorial is started only once.
	/// </summary>
	private bool tutorialCoroutineStarted;
	/// <summary>
	/// Set by StartCountDown; ShowTutorial checks it between steps and stops drawing, then leaves
	/// its loop.
	/// </summary>
	private bool startIsClicked;
	/// <summary>
	/// Time of the last streak bonus; OnGUI shows "n IN A ROW!" for half a second after it.
	/// </summary>
	private float showInARowTime;

	/// <summary>
	/// Defaults only; scene objects are created in Awake.
	/// </summary>
	public Lab1Lev1Mng()
	{
		this.nativeHorizontalResolution = 1080f;
		this.nativeVerticalResolution = 1920f;
		this.gridCaseImgPool = new Array();
		this.gridCaseImgLastPosition = -1;
		this.spawnedGridImg = new Array();
		this.imgShowTime = 2f;
		this.showScoreInterval = 2f;
		this.timerTime = 60f;
		this.checkForErrors = true;
		this.isShowingTutorial = true;
	}

	/// <summary>
	/// Resolves the level manager component and, through it, the game manager used for sound state,
	/// music changes and the score board.
	/// </summary>
	public virtual void SetLevelManager(GameObject tmpLevelManager)
	{
		this.levelManager = tmpLevelManager;
		this.levelManagerScript = (LevelMng) this.levelManager.GetComponent(typeof(LevelMng));
		this.gameManager = this.levelManagerScript.GetGameManager();
		this.gameManagerScript = (GameManager) this.gameManager.GetComponent(typeof(GameManager));
	}

	/// <summary>
	/// Builds the three text styles, computes the play area, and instantiates the grid, the case
	/// pool, the result marks, the start button and the tutorial overlays.
	/// </summary>
	public virtual void Awake()
	{
		this.startBeepsAudio.Stop();
		this.useGUILayout = false;
		this.guiFontStyleWhite = new GUIStyle();
		this.guiFontStyleWhite.font = this.textFont;
		this.guiFontStyleWhite.normal.textColor = new Color(1f, 1f, 1f);
		this.guiBIGFontStyleWhite = new GUIStyle();
		this.guiBIGFontStyleWhite.font = this.textBigFont;
		this.guiBIGFontStyleWhite.normal.textColor = new Color(1f, 1f, 1f);
		this.guiFontStyleYellow = new GUIStyle();
		this.guiFontStyleYellow.font = this.textFont;
		this.guiFontStyleYellow.normal.textColor = new Color(1f, 0.82353f, 0f);
		// The play area keeps the 9:16 reference ratio, sized by width in portrait and by height
		// otherwise. For a 720 x 1280 screen it is 720 x 1280; for 1920 x 1080 it is 607.5 x 1080,
		// which gives screenStartingX = 960 - 303.75 = 656.25.
		if (Screen.width < Screen.height)
		{
			this.screenWidth = this.nativeHorizontalResolution * ((float) Screen.width / this.nativeHorizontalResolution);
			this.screenHeight = this.nativeVerticalResolution / this.nativeHorizontalResolution * this.screenWidth;
		}
		else
		{
			this.screenHeight = this.nativeVerticalResolution * ((float) Screen.height / this.nativeVerticalResolution);
			this.screenWidth = this.nativeHorizontalResolution / this.nativeVerticalResolution * this.screenHeight;
		}
		// Screen.width / 2 is integer division, so an odd width loses half a pixel here.
		this.screenStartingX = Screen.width / 2 - this.screenWidth / 2;
		this.instantiatedGridGUI = (Transform) GameObject.Instantiate((Object) this.prefabGridGUI, this.prefabGridGUI.position, this.prefabGridGUI.rotation);
		this.instantiatedGridGUIScript = (GridGUI) this.instantiatedGridGUI.GetComponent(typeof(GridGUI));
		// The pool must exist before SpawnGrid or ShowTutorial request entries.
		this.CreateGridCaseImgPool();
		this.gridImgError = (GameObject) GameObject.Instantiate((Object) this.GridCaseImgGUIPrefab, this.GridCaseImgGUIPrefab.transform.position, this.GridCaseImgGUIPrefab.transform.rotation);
		this.gridImgErrorScript = (GridCaseImgGUI) this.gridImgError.transform.GetComponent(typeof(GridCaseImgGUI));
		this.gridImgErrorScript.SetErrorImg();
		this.gridImgSuccess = (GameObject) GameObject.Instantiate((Object) this.GridCaseImgGUIPrefab, this.GridCaseImgGUIPrefab.transform.position, this.GridCaseImgGUIPrefab.transform.rotation);
		this.gridImgSuccessScript = (GridCaseImgGUI) this.gridImgSuccess.transform.GetComponent(typeof(GridCaseImgGUI));
		this.gridImgSuccessScript.SetCheckImg();
		this.needToSpawnGrid = true;
		// Captured after the grid is instantiated; the case layout and OnGUI both depend on this
		// rectangle.
		this.gridPixelInset = this.instantiatedGridGUIScript.GetOriginalPixelInset();
		this.instantiatedStartButton = (Transform) GameObject.Instantiate((Object) this.buttonGUI, this.buttonGUI.position, this.buttonGUI.rotation);
		this.instantiatedStartButtonScript = (ButtonGUI) this.instantiatedStartButton.GetComponent(typeof(ButtonGUI));
		this.instantiatedStartButtonScript.SetUnpressedImg(this.startUnpressed);
		this.instantiatedStartButtonScript.SetPressedImg(this.startPressed);
		// Only the vertical offset is scaled to the screen: with a screen height of 1280 it is 375
		// * 1280 / 1920 = 250.
		this.instantiatedStartButtonScript.SetPixelInset(new Rect(0f, 375 * ((float) Screen.height / this.nativeVerticalResolution), 340f, 150f));
		this.instantiatedStartButtonScript.ShowImg();
		// The hand and the three ripples share the case prefab but sit at z 20 and switch
		// visibility almost instantly (0.01 s interval); only their sizes differ.
		this.handClickImg = (GameObject) GameObject.Instantiate((Object) this.GridCaseImgGUIPrefab, this.GridCaseImgGUIPrefab.transform.position, this.GridCaseImgGUIPrefab.transform.rotation);
		this.handClickImgScript = (GridCaseImgGUI) this.handClickImg.transform.GetComponent(typeof(GridCaseImgGUI));
		this.handClickImgScript.SetShowHideInterval(1f / 100f);
		this.handClickImgScript.SetPositionZ(20f);
		this.handClickImgScript.SetImg(this.handClick);
		this.handClickImgScript.SetPixelInset(new Rect(0f, 0f, 150f, 150f));
		this.circleClickImg = (GameObject) GameObject.Instantiate((Object) this.GridCaseImgGUIPrefab, this.GridCaseImgGUIPrefab.transform.position, this.GridCaseImgGUIPrefab.transform.rotation);
		this.circleClickImgScript = (GridCaseImgGUI) this.circleClickImg.transform.GetComponent(typeof(GridCaseImgGUI));
		this.circleClickImgScript.SetShowHideInterval(1f / 100f);
		this.circleClickImgScript.SetPositionZ(20f);
		this.circleClickImgScript.SetImg(this.circleClick);
		this.circleClickImgScript.SetPixelInset(new Rect(0f, 0f, 160f, 160f));
		this.circleClickImgMiddle = (GameObject) GameObject.Instantiate((Object) this.GridCaseImgGUIPrefab, this.GridCaseImgGUIPrefab.transform.position, this.GridCaseImgGUIPrefab.transform.rotation);
		this.circleClickImgMiddleScript = (GridCaseImgGUI) this.circleClickImgMiddle.transform.GetComponent(typeof(GridCaseImgGUI));
		this.circleClickImgMiddleScript.SetShowHideInterval(1f / 100f);
		this.circleClickImgMiddleScript.SetPositionZ(20f);
		this.circleClickImgMiddleScript.SetImg(this.circleClick);
		this.circleClickImgMiddleScript.SetPixelInset(new Rect(0f, 0f, 112f, 112f));
		this.circleClickImgSmall = (GameObject) GameObject.Instantiate((Object) this.GridCaseImgGUIPrefab, this.GridCaseImgGUIPrefab.transform.position, this.GridCaseImgGUIPrefab.transform.rotation);
		this.circleClickImgSmallScript = (GridCaseImgGUI) this.circleClickImgSmall.transform.GetComponent(typeof(GridCaseImgGUI));
		this.circleClickImgSmallScript.SetShowHideInterval(1f / 100f);
		this.circleClickImgSmallScript.SetPositionZ(20f);
		this.circleClickImgSmallScript.SetImg(this.circleClick);
		this.circleClickImgSmallScript.SetPixelInset(new Rect(0f, 0f, 64f, 64f));
	}

	/// <summary>
	/// Creates 15 entries, more than the 12 images a round can use, so within one round the
	/// round-robin never hands out the same entry twice.
	/// </summary>
	public virtual void CreateGridCaseImgPool()
	{
		for (int i = 0; i < 15; i = checked(i + 1))
		{
			GameObject caseImg = (GameObject) GameObject.Instantiate((Object) this.GridCaseImgGUIPrefab, this.GridCaseImgGUIPrefab.transform.position, this.GridCaseImgGUIPrefab.transform.rotation);
			Array entry = new Array();
			entry[0] = (object) caseImg;
			entry[1] = (GridCaseImgGUI) caseImg.transform.GetComponent(typeof(GridCaseImgGUI));
			// Assigning at index length appends to the UnityScript Array.
			this.gridCaseImgPool[this.gridCaseImgPool.length] = (object) entry;
		}
	}

	/// <summary>
	/// Returns the pool entry after the last one handed out, wrapping from the end back to 0 (last
	/// 14 gives entry 0 with 15 entries); entries are not locked, so a caller keeps one only until
	/// the pool cycles past it.
	/// </summary>
	public virtual Array GetGridCaseImg()
	{
		int nextPosition = checked(this.gridCaseImgLastPosition + 1);
		if (nextPosition > checked(this.gridCaseImgPool.length - 1))
		{
			nextPosition = 0;
		}
		object poolEntry = this.gridCaseImgPool[nextPosition];
		if (!(poolEntry is Array))
		{
			// Pool items are stored as object; the Boo runtime coercion turns a non-Array value
			// into an Array before the cast.
			poolEntry = Boo.Lang.Runtime.RuntimeServices.Coerce(poolEntry, typeof(Array));
		}
		Array caseImgArray = (Array) poolEntry;
		this.gridCaseImgLastPosition = nextPosition;
		return caseImgArray;
	}

	/// <summary>
	/// Resumes the countdown beeps only if the dialog closes while the four-second countdown is
	/// still running, matching the pause in QuitDialogOpen.
	/// </summary>
	public virtual void QuitDialogClosed()
	{
		if (this.gameManagerScript.GetIsSoundOn() && this.showCountdownStartTime > 0 && Time.time - this.showCountdownStartTime < 4f)
		{
			this.startBeepsAudio.Play();
		}
		this.isShowingQuitDialog = false;
	}

	/// <summary>
	/// Pauses the countdown beeps only while the countdown is running; isShowingQuitDialog also
	/// blocks grid input and hides the big labels.
	/// </summary>
	public virtual void QuitDialogOpen()
	{
		if (this.gameManagerScript.GetIsSoundOn() && this.showCountdownStartTime > 0 && Time.time - this.showCountdownStartTime < 4f)
		{
			this.startBeepsAudio.Pause();
		}
		this.isShowingQuitDialog = true;
	}

	/// <summary>
	/// Each frame handles either the tutorial (start button, countdown end) or the game (taps,
	/// early or timed start, hit or miss, round spawning, clock), then checks whether the score
	/// board is due.
	/// </summary>
	public virtual void Update()
	{
		int casePosition = -1;
		Touch touch = new Touch();
		if (!this.isShowingTutorial)
		{
			// A startTime of 0 means the game clock has not begun, so the first frame after the
			// tutorial starts it.
			if (this.startTime == 0)
			{
				this.startTime = Time.time;
			}
			// Input and round logic stop once HideLastGrid has recorded the end time.
			if (this.levelIsDoneTime == 0)
			{
				// Only the first touch is read, and only on its Began phase, so a held finger
				// counts once.
				if (Input.touchCount > 0 && !this.disableGridClick && !this.isShowingQuitDialog)
				{
					touch = Input.touches[0];
					if (touch.phase == TouchPhase.Began)
					{
						// During play the tap is mapped to a case; while marks are still
						// displayed, a tap starts the round at once, hides the marks and is
						// evaluated without error checking.
						if (this.levelStarted)
						{
							casePosition = this.GetTouchCasePosition(touch);
							this.checkForErrors = true;
						}
						else if (this.gridIsSpawned)
						{
							this.levelStarted = true;
							this.overwriteStart = true;
							this.checkForErrors = false;
							this.startLevelTime = 0;
							this.HideGridImg();
							casePosition = this.GetTouchCasePosition(touch);
						}
					}
				}
				// The mouse path runs only when no finger is down, so on touch devices a tap is
				// not handled twice through the emulated mouse.
				if (Input.GetMouseButtonDown(0) && !this.disableGridClick && Input.touchCount == 0 && !this.isShowingQuitDialog)
				{
					if (this.levelStarted)
					{
						casePosition = this.GetClickCasePosition();
						this.checkForErrors = true;
					}
					else if (this.gridIsSpawned)
					{
						this.levelStarted = true;
						this.overwriteStart = true;
						this.checkForErrors = false;
						this.startLevelTime = 0;
						this.HideGridImg();
						casePosition = this.GetClickCasePosition();
					}
				}
				// Timed start: once the display time has passed and no tap has already started the
				// round, the marks hide and picking begins.
				if (this.startLevelTime > 0 && !(Time.time < this.startLevelTime) && !this.levelStarted && !this.overwriteStart)
				{
					this.levelStarted = true;
					this.HideGridImg();
				}
				// casePosition stays -1 when there was no new press or it fell outside the grid.
				if (casePosition > -1)
				{
					// Any evaluated tap cancels a pending auto-hide.
					this.startLevelTime = 0;
					// A correct tap reveals that mark and may finish the round; tapping an already
					// revealed mark is harmless.
					if (this.VerifyIfPositionHasImg(casePosition))
					{
						this.disableGridClick = true;
						this.ShowSingleGridImg(casePosition);
						this.CheckIfAllImgShowing();
						this.disableGridClick = false;
					}
					else if (this.checkForErrors)
					{
						// A wrong tap ends the round: the cross is drawn on the tapped case, the
						// full pattern is revealed, and HideGrid then shows the failure.
						this.levelStarted = false;
						this.gridIsSpawned = false;
						Rect errorPixelInset = this.GetPixelInset(casePosition);
						this.gridImgErrorScript.SetGridPosition(casePosition);
						this.gridImgErrorScript.SetPixelInset(errorPixelInset);
						this.gridImgErrorScript.SetShowHideInterval(0.01f);
						this.gridImgErrorScript.ShowImg();
						this.ShowGridImg();
						this.failedLastLevel = true;
						this.StartCoroutine_Auto(this.HideGrid());
					}
				}
				// The flag is cleared in the same frame, so each request starts exactly one
				// SpawnGrid.
				if (this.needToSpawnGrid)
				{
					this.StartCoroutine(this.SpawnGrid());
					this.needToSpawnGrid = false;
				}
			}
			// Mathf.Round makes the clock reach 0 about half a second early: at an elapsed time of
			// 59.6 s, 60 - 60 = 0 ends the game.
			float secondsLeft = this.timerTime - Mathf.Round(Time.time - this.startTime);
			// Checked outside the input block so time still runs out while a round is between
			// states; levelIsDone makes it fire once.
			if (!(secondsLeft > 0) && !this.levelIsDone)
			{
				this.levelIsDone = true;
				this.StartCoroutine_Auto(this.HideLastGrid());
			}
		}
		else
		{
			// The start button reacts on release (touch Ended or mouse up), and only when the
			// release is inside its image.
			if (Input.touchCount > 0)
			{
				touch = Input.touches[0];
				if (touch.phase == TouchPhase.Ended)
				{
					if (this.instantiatedStartButtonScript.isClickInImage(touch.position.x, touch.position.y))
					{
						this.instantiatedStartButtonScript.HideImg();
						this.StartCoroutine_Auto(this.StartCountDown());
					}
				}
			}
			if (Input.GetMouseButtonUp(0) && Input.touchCount == 0)
			{
				if (this.instantiatedStartButtonScript.isClickInImage(Input.mousePosition.x, Input.mousePosition.y))
				{
					this.instantiatedStartButtonScript.HideImg();
					this.StartCoroutine_Auto(this.StartCountDown());
				}
			}
			// Four seconds after the beeps begin, the level music starts and the game half of
			// Update takes over on the next frame.
			if (!(this.showCountdownStartTime <= 0) && !(Time.time - this.showCountdownStartTime <= 4f))
			{
				this.gameManagerScript.ChangeMusic(this.gameManagerScript.GetLevelLoopAudio(), 0f, 0.65f);
				this.isShowingTutorial = false;
			}
			// The demo starts only before the countdown and only once.
			if (this.showCountdownStartTime == 0 && !this.tutorialCoroutineStarted)
			{
				this.StartCoroutine(this.ShowTutorial());
				this.tutorialCoroutineStarted = true;
			}
		}
		Array pointsInfo;
		// Two seconds after the end-of-game hide, the totals go to the level manager in a fixed
		// order: correct points, bonus points, total, rounds completed, rounds failed and bonus
		// count.
		if (!(this.levelIsDoneTime <= 0) && !(Time.time - this.levelIsDoneTime <= 2f) && !this.hasShownScoreBoard)
		{
			this.hasShownScoreBoard = true;
			pointsInfo = new Array(new object[] { this.amountOfPtsCorrect, this.amountOfPtsBonus, this.currentPoints, this.amountOfLevelCompleted, this.amountOfLevelFailed, this.amountOfBonus });
			this.levelManagerScript.SetPointsInfo(pointsInfo);
			this.levelManagerScript.ShowScoreBoard();
		}
	}

	/// <summary>
	/// Repeats a demo cycle until the start button is used: shows three marks on the 3 x 3 grid,
	/// hides them, then moves the hand to each mark in turn, plays a ripple and reveals the mark.
	/// Every step checks startIsClicked, so the demo stops drawing after its current wait.
	/// </summary>
	public virtual System.Collections.IEnumerator ShowTutorial()
	{
		// The tutorial always uses the first (3 x 3) grid.
		this.numberOfCasesX = 3f;
		this.numberOfCasesY = 3f;
		int tmpNumberOfImages = 0;
		Array tmpPositionSpawned = new Array();
		this.spawnedGridImg = new Array();
		int numberOfPosition = 0;
		this.instantiatedGridGUIScript.SetGridNumber(0);
		Rect handPixelInset = this.handClickImgScript.GetOriginalPixelInset();
		Rect circlePixelInset = new Rect();
		int handMovementSpeed = 500;
		// Approximate fingertip of the hand image, recomputed after each move.
		float handFingerX = handPixelInset.x + (handPixelInset.width / 3);
		float handFingerY = handPixelInset.y + handPixelInset.height;
		int tmpPos = new int();
		Rect tmpPixelInset = new Rect();
		float destinationX = new float();
		float destinationY = new float();
		float xDistance = new float();
		float yDistance = new float();
		float totalDistance = new float();
		float xPercent = new float();
		float yPercent = new float();
		float amountXToMove = new float();
		float amountYToMove = new float();
		bool xIsSmaller = true;
		int i = 0;
		while (!this.startIsClicked)
		{
			this.spawnedGridImg = new Array();
			tmpPositionSpawned = new Array();
			numberOfPosition = this.instantiatedGridGUIScript.GetNumberPosition();
			// Same image-count rule as SpawnGrid; with no completed rounds during the tutorial
			// this gives ceil(0) + 3 = 3 marks, which the three reveal steps below rely on.
			tmpNumberOfImages = checked((int) (Mathf.Ceil(this.amountOfLevelCompleted / 2) + 3));
			if (tmpNumberOfImages > 12)
			{
				tmpNumberOfImages = 12;
			}
			for (i = 0; i < tmpNumberOfImages; i = checked(i + 1))
			{
				int tmpGenPos = 0;
				// Draws positions 1..numberOfPosition (Random.Range's int upper bound is
				// exclusive) until an unused one comes up, so the chosen positions are distinct.
				while (tmpGenPos == 0 || this.IsInArray(tmpPositionSpawned, tmpGenPos))
				{
					tmpGenPos = UnityEngine.Random.Range(1, checked(numberOfPosition + 1));
				}
				tmpPositionSpawned[tmpPositionSpawned.length] = tmpGenPos;
				Array tmpArray = this.GetGridCaseImg();
				object caseScript = tmpArray[1];
				if (!(caseScript is GridCaseImgGUI))
				{
					caseScript = Boo.Lang.Runtime.RuntimeServices.Coerce(caseScript, typeof(GridCaseImgGUI));
				}
				GridCaseImgGUI tmpScript = (GridCaseImgGUI) caseScript;
				tmpScript.SetGridPosition(tmpGenPos);
				tmpScript.SetPixelInset(this.GetPixelInset(tmpGenPos));
				this.spawnedGridImg[this.spawnedGridImg.length] = tmpArray;
			}
			if (!this.startIsClicked)
			{
				this.instantiatedGridGUIScript.ShowGrid();
			}
			// Waits between steps keep the demo slow enough to follow; every wait is followed by a
			// startIsClicked check.
			yield return new WaitForSeconds(0.2f);
			if (!this.startIsClicked)
			{
				// Starts the hand so its fingertip (x + width / 2.5) sits at the horizontal centre
				// of the play area, with the hand's far edge at the grid's vertical middle.
				handPixelInset.x = this.screenStartingX + this.screenWidth / 2 - handPixelInset.width / 2.5f;
				handPixelInset.y = this.gridPixelInset.y + this.gridPixelInset.height / 2 - handPixelInset.height;
				handPixelInset.width = 150f;
				handPixelInset.height = 150f;
				this.handClickImgScript.SetPixelInset(handPixelInset);
				this.handClickImgScript.ShowImg();
				this.ShowGridImg();
				// The working rectangle is read back from the hand script, so the movement starts
				// from the position the script holds.
				handPixelInset = this.handClickImgScript.GetOriginalPixelInset();
			}
			yield return new WaitForSeconds(1.2f);
			if (!this.startIsClicked)
			{
				this.HideGridImg();
			}
			yield return new WaitForSeconds(0.5f);
			// First reveal: the hand travels toward the first mark, ripples and reveals it; the
			// next two blocks repeat this for the second and third marks, starting from where the
			// hand stopped.
			if (!this.startIsClicked)
			{
				tmpPos = (int) tmpPositionSpawned[0];
				tmpPixelInset = this.GetGridImgPixelInset(tmpPos);
				// The target is offset by width / 1.7 so the fingertip, not the image corner,
				// lands on the mark.
				destinationX = tmpPixelInset.x + handPixelInset.width / 1.7f;
				destinationY = tmpPixelInset.y;
				if (!(handPixelInset.x <= destinationX))
				{
					xIsSmaller = false;
				}
				else
				{
					xIsSmaller = true;
				}
				xDistance = Mathf.Abs(handPixelInset.x - destinationX);
				yDistance = Mathf.Abs(handPixelInset.y - destinationY);
				totalDistance = xDistance + yDistance;
				// The direction is scaled so its larger axis moves at full speed: distances 300
				// and 100 give 0.75 and 0.25, which become x 1 and y 0.333, i.e. 500 px/s across
				// and about 167 px/s down.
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
				// The signs follow the side the target is on.
				if (!(handPixelInset.x <= destinationX))
				{
					xPercent = -xPercent;
				}
				if (!(handPixelInset.y <= destinationY))
				{
					yPercent = -yPercent;
				}
				// Steps once per frame until both axes are within 10 px, or stops early once x has
				// passed the target on the side recorded in xIsSmaller.
				while (Mathf.Abs(handPixelInset.x - destinationX) > 10 || Mathf.Abs(handPixelInset.y - destinationY) > 10)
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
					amountXToMove = handMovementSpeed * Time.deltaTime * xPercent;
					amountYToMove = handMovementSpeed * Time.deltaTime * yPercent;
					handPixelInset.x = handPixelInset.x + amountXToMove;
					handPixelInset.y = handPixelInset.y + amountYToMove;
					handPixelInset.width = 150f;
					handPixelInset.height = 150f;
					this.handClickImgScript.SetPixelInset(handPixelInset);
					this.handClickImgScript.UpdateImgView();
					handPixelInset = this.handClickImgScript.GetOriginalPixelInset();
					// Yields a type object, not a wait instruction, so Unity resumes the loop on
					// the next frame.
					yield return typeof(WaitForEndOfFrame);
				}
				// The ripple is centred on the fingertip of the final hand position.
				handFingerX = handPixelInset.x + (handPixelInset.width / 2.5f);
				handFingerY = handPixelInset.y + handPixelInset.height;
				// Six frames of ripple, 0.02 s apart: the small ring grows from 16 to 116 and the
				// middle ring from 64 to 164, each re-centred using its on-screen size after
				// resizing.
				for (i = 0; i < 6; i = checked(i + 1))
				{
					if (!this.startIsClicked)
					{
						this.circleClickImgSmallScript.HideImg();
						this.circleClickImgMiddleScript.HideImg();
						circlePixelInset.width = 16 + i * 20;
						circlePixelInset.height = 16 + i * 20;
						this.circleClickImgSmallScript.SetPixelInset(circlePixelInset);
						circlePixelInset.x = handFingerX - this.circleClickImgSmallScript.GetWidthInScreen()/2;
						circlePixelInset.y = handFingerY - this.circleClickImgSmallScript.GetHeightInScreen()/2;
						this.circleClickImgSmallScript.SetPixelInset(circlePixelInset);
						this.circleClickImgSmallScript.ShowImg();
						circlePixelInset.width = 64 + i * 20;
						circlePixelInset.height = 64 + i * 20;
						this.circleClickImgMiddleScript.SetPixelInset(circlePixelInset);
						circlePixelInset.x = handFingerX - this.circleClickImgMiddleScript.GetWidthInScreen()/2;
						circlePixelInset.y = handFingerY - this.circleClickImgMiddleScript.GetHeightInScreen()/2;
						this.circleClickImgMiddleScript.SetPixelInset(circlePixelInset);
						this.circleClickImgMiddleScript.ShowImg();
						yield return new WaitForSeconds(0.02f);
					}
				}
				yield return new WaitForSeconds(0.1f);
				this.circleClickImgScript.HideImg();
				this.circleClickImgMiddleScript.HideImg();
				this.circleClickImgSmallScript.HideImg();
				// Reveals the mark under the hand once the ripple is over.
				this.ShowSingleGridImg((int) tmpPositionSpawned[0]);
			}
			yield return new WaitForSeconds(0.5f);
			if (!this.startIsClicked)
			{
				tmpPos = (int) tmpPositionSpawned[1];
				tmpPixelInset = this.GetGridImgPixelInset(tmpPos);
				destinationX = tmpPixelInset.x + handPixelInset.width / 1.7f;
				destinationY = tmpPixelInset.y;
				if (!(handPixelInset.x <= destinationX))
				{
					xIsSmaller = false;
				}
				else
				{
					xIsSmaller = true;
				}
				xDistance = Mathf.Abs(handPixelInset.x - destinationX);
				yDistance = Mathf.Abs(handPixelInset.y - destinationY);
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
					xPercent = -xPercent;
				}
				if (!(handPixelInset.y <= destinationY))
				{
					yPercent = -yPercent;
				}
				while (Mathf.Abs(handPixelInset.x - destinationX) > 10 || Mathf.Abs(handPixelInset.y - destinationY) > 10)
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
					amountXToMove = handMovementSpeed * Time.deltaTime * xPercent;
					amountYToMove = handMovementSpeed * Time.deltaTime * yPercent;
					handPixelInset.x = handPixelInset.x + amountXToMove;
					handPixelInset.y = handPixelInset.y + amountYToMove;
					handPixelInset.width = 150f;
					handPixelInset.height = 150f;
					this.handClickImgScript.SetPixelInset(handPixelInset);
					this.handClickImgScript.UpdateImgView();
					handPixelInset = this.handClickImgScript.GetOriginalPixelInset();
					yield return typeof(WaitForEndOfFrame);
				}
				handFingerX = handPixelInset.x + (handPixelInset.width / 2.5f);
				handFingerY = handPixelInset.y + handPixelInset.height;
				for (i = 0; i < 6; i = checked(i + 1))
				{
					if (!this.startIsClicked)
					{
						this.circleClickImgSmallScript.HideImg();
						this.circleClickImgMiddleScript.HideImg();
						circlePixelInset.width = 16 + i * 20;
						circlePixelInset.height = 16 + i * 20;
						this.circleClickImgSmallScript.SetPixelInset(circlePixelInset);
						circlePixelInset.x = handFingerX - this.circleClickImgSmallScript.GetWidthInScreen()/2;
						circlePixelInset.y = handFingerY - this.circleClickImgSmallScript.GetHeightInScreen()/2;
						this.circleClickImgSmallScript.SetPixelInset(circlePixelInset);
						this.circleClickImgSmallScript.ShowImg();
						circlePixelInset.width = 64 + i * 20;
						circlePixelInset.height = 64 + i * 20;
						this.circleClickImgMiddleScript.SetPixelInset(circlePixelInset);
						circlePixelInset.x = handFingerX - this.circleClickImgMiddleScript.GetWidthInScreen()/2;
						circlePixelInset.y = handFingerY - this.circleClickImgMiddleScript.GetHeightInScreen()/2;
						this.circleClickImgMiddleScript.SetPixelInset(circlePixelInset);
						this.circleClickImgMiddleScript.ShowImg();
						yield return new WaitForSeconds(0.02f);
					}
				}
				yield return new WaitForSeconds(0.1f);
				this.circleClickImgScript.HideImg();
				this.circleClickImgMiddleScript.HideImg();
				this.circleClickImgSmallScript.HideImg();
				this.ShowSingleGridImg((int) tmpPositionSpawned[1]);
			}
			yield return new WaitForSeconds(0.5f);
			if (!this.startIsClicked)
			{
				tmpPos = (int) tmpPositionSpawned[2];
				tmpPixelInset = this.GetGridImgPixelInset(tmpPos);
				destinationX = tmpPixelInset.x + handPixelInset.width / 1.7f;
				destinationY = tmpPixelInset.y;
				if (!(handPixelInset.x <= destinationX))
				{
					xIsSmaller = false;
				}
				else
				{
					xIsSmaller = true;
				}
				xDistance = Mathf.Abs(handPixelInset.x - destinationX);
				yDistance = Mathf.Abs(handPixelInset.y - destinationY);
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
					xPercent = -xPercent;
				}
				if (!(handPixelInset.y <= destinationY))
				{
					yPercent = -yPercent;
				}
				while (Mathf.Abs(handPixelInset.x - destinationX) > 10 || Mathf.Abs(handPixelInset.y - destinationY) > 10)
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
					amountXToMove = handMovementSpeed * Time.deltaTime * xPercent;
					amountYToMove = handMovementSpeed * Time.deltaTime * yPercent;
					handPixelInset.x = handPixelInset.x + amountXToMove;
					handPixelInset.y = handPixelInset.y + amountYToMove;
					handPixelInset.width = 150f;
					handPixelInset.height = 150f;
					this.handClickImgScript.SetPixelInset(handPixelInset);
					this.handClickImgScript.UpdateImgView();
					handPixelInset = this.handClickImgScript.GetOriginalPixelInset();
					yield return typeof(WaitForEndOfFrame);
				}
				handFingerX = handPixelInset.x + (handPixelInset.width / 2.5f);
				handFingerY = handPixelInset.y + handPixelInset.height;
				for (i = 0; i < 6; i = checked(i + 1))
				{
					if (!this.startIsClicked)
					{
						this.circleClickImgSmallScript.HideImg();
						this.circleClickImgMiddleScript.HideImg();
						circlePixelInset.width = 16 + i * 20;
						circlePixelInset.height = 16 + i * 20;
						this.circleClickImgSmallScript.SetPixelInset(circlePixelInset);
						circlePixelInset.x = handFingerX - this.circleClickImgSmallScript.GetWidthInScreen()/2;
						circlePixelInset.y = handFingerY - this.circleClickImgSmallScript.GetHeightInScreen()/2;
						this.circleClickImgSmallScript.SetPixelInset(circlePixelInset);
						this.circleClickImgSmallScript.ShowImg();
						circlePixelInset.width = 64 + i * 20;
						circlePixelInset.height = 64 + i * 20;
						this.circleClickImgMiddleScript.SetPixelInset(circlePixelInset);
						circlePixelInset.x = handFingerX - this.circleClickImgMiddleScript.GetWidthInScreen()/2;
						circlePixelInset.y = handFingerY - this.circleClickImgMiddleScript.GetHeightInScreen()/2;
						this.circleClickImgMiddleScript.SetPixelInset(circlePixelInset);
						this.circleClickImgMiddleScript.ShowImg();
						yield return new WaitForSeconds(0.02f);
					}
				}
				yield return new WaitForSeconds(0.1f);
				this.circleClickImgScript.HideImg();
				this.circleClickImgMiddleScript.HideImg();
				this.circleClickImgSmallScript.HideImg();
				this.ShowSingleGridImg((int) tmpPositionSpawned[2]);
			}
			yield return new WaitForSeconds(0.5f);
			// Ends the cycle by hiding the marks, the hand and then the grid before the next cycle
			// draws new positions.
			if (!this.startIsClicked)
			{
				this.HideGridImg();
				this.handClickImgScript.HideImg();
			}
			yield return new WaitForSeconds(0.2f);
			if (!this.startIsClicked)
			{
				this.instantiatedGridGUIScript.HideGrid();
			}
			yield return new WaitForSeconds(0.5f);
		}
	}

	/// <summary>
	/// Ends the tutorial: sets startIsClicked so the demo stops, changes the music, clears every
	/// tutorial visual after 0.3 s, then starts the beeps and records the countdown start time that
	/// Update and OnGUI use.
	/// </summary>
	public virtual System.Collections.IEnumerator StartCountDown()
	{
		this.startIsClicked = true;
		this.gameManagerScript.ChangeMusic(null, 0.6f, 0.65f);
		yield return new WaitForSeconds(0.3f);
		this.HideGridImg();
		this.instantiatedGridGUIScript.HideGrid();
		this.handClickImgScript.HideImg();
		this.circleClickImgScript.HideImg();
		this.circleClickImgMiddleScript.HideImg();
		this.circleClickImgSmallScript.HideImg();
		// Emptying the list keeps later show and hide calls from touching pool entries the demo
		// used.
		this.spawnedGridImg = new Array();
		yield return new WaitForSeconds(0.3f);
		if (this.gameManagerScript.GetIsSoundOn())
		{
			this.startBeepsAudio.Play();
		}
		this.showCountdownStartTime = Time.time;
	}

	/// <summary>
	/// Adds round points: 4 per mark plus 6 per grid level. Five marks on grid 2 give 20 + 12 = 32.
	/// A streak of exactly 3, 5, 10 or 15 adds 25, 35, 50 or 100, so 32 at a streak of 3 becomes
	/// 57; HideGrid raises the streak before calling this.
	/// </summary>
	public virtual void addPointsCalculation()
	{
		int addedPoints = checked(this.numberOfImages * 4 + this.instantiatedGridGUIScript.GetGridSelected() * 6);
		this.amountOfPtsCorrect = checked(this.amountOfPtsCorrect + addedPoints);
		int completeInARow = this.amountOfCompleteInARow;
		if (completeInARow == 3)
		{
			addedPoints = checked(addedPoints + 25);
			this.amountOfPtsBonus = checked(this.amountOfPtsBonus + 25);
			this.amountOfBonus = checked(this.amountOfBonus + 1);
			this.showInARowTime = Time.time;
		}
		else if (completeInARow == 5)
		{
			addedPoints = checked(addedPoints + 35);
			this.amountOfPtsBonus = checked(this.amountOfPtsBonus + 35);
			this.amountOfBonus = checked(this.amountOfBonus + 1);
			this.showInARowTime = Time.time;
		}
		else if (completeInARow == 10)
		{
			addedPoints = checked(addedPoints + 50);
			this.amountOfPtsBonus = checked(this.amountOfPtsBonus + 50);
			this.amountOfBonus = checked(this.amountOfBonus + 1);
			this.showInARowTime = Time.time;
		}
		else if (completeInARow == 15)
		{
			addedPoints = checked(addedPoints + 100);
			this.amountOfPtsBonus = checked(this.amountOfPtsBonus + 100);
			this.amountOfBonus = checked(this.amountOfBonus + 1);
			this.showInARowTime = Time.time;
		}
		// singleAddedPoints and showScoreUntilTime drive the "+ n" label for showScoreInterval
		// seconds.
		this.singleAddedPoints = addedPoints;
		this.showScoreUntilTime = Time.time + this.showScoreInterval;
		this.currentPoints = checked(this.currentPoints + addedPoints);
	}

	/// <summary>
	/// When every mark of the round is revealed, the round counts as a success; clearing
	/// levelStarted and gridIsSpawned blocks input until the next round spawns.
	/// </summary>
	public virtual void CheckIfAllImgShowing()
	{
		if (this.isAllGridImgShowing())
		{
			this.failedLastLevel = false;
			this.levelStarted = false;
			this.gridIsSpawned = false;
			this.StartCoroutine_Auto(this.HideGrid());
		}
	}

	/// <summary>
	/// Fades to the menu music, then after 0.3 s clears the grid and records levelIsDoneTime, which
	/// stops input and starts the 2-second window before the score board.
	/// </summary>
	public virtual System.Collections.IEnumerator HideLastGrid()
	{
		this.gameManagerScript.ChangeMusic(this.gameManagerScript.GetMenuLoopAudio(), 0.3f, 0.65f);
		yield return new WaitForSeconds(0.3f);
		this.HideGridImg();
		this.instantiatedGridGUIScript.HideGrid();
		this.levelIsDoneTime = Time.time;
		if (this.gameManagerScript.GetIsSoundOn())
		{
			this.finishTimeAudio.Play();
		}
	}

	/// <summary>
	/// Closes a round: waits (0.5 s after a failure so the revealed pattern stays visible, 0.11 s
	/// after a success), hides the marks and grid, shows the cross or check in the grid centre,
	/// updates the counters and finally asks for the next round.
	/// </summary>
	public virtual System.Collections.IEnumerator HideGrid()
	{
		if (this.failedLastLevel)
		{
			yield return new WaitForSeconds(0.5f);
		}
		else
		{
			yield return new WaitForSeconds(0.11f);
		}
		this.HideGridImg();
		yield return new WaitForSeconds(0.15f);
		this.instantiatedGridGUIScript.HideGrid();
		yield return new WaitForSeconds(0.1f);
		float imgWidth = 300f;
		float imgHeight = 300f;
		float widthToUse = 0;
		float heightToUse = 0;
		// Scales a 300 x 300 reference mark the same way Awake scales the play area: on a 720-wide
		// portrait screen it becomes 200 x 200.
		if (Screen.width < Screen.height)
		{
			widthToUse = imgWidth * ((float) Screen.width / this.nativeHorizontalResolution);
			heightToUse = imgHeight / imgWidth * widthToUse;
		}
		else
		{
			heightToUse = imgHeight * ((float) Screen.height / this.nativeVerticalResolution);
			widthToUse = imgWidth / imgHeight * heightToUse;
		}
		Rect pixelInset = new Rect(0, 0, 300, 300);
		// Centring uses the scaled size, while the rectangle passed on keeps the 300 x 300
		// reference size.
		pixelInset.x = this.gridPixelInset.x + (this.gridPixelInset.width / 2) - widthToUse / 2;
		pixelInset.y = this.gridPixelInset.y + (this.gridPixelInset.height / 2) - heightToUse / 2;
		if (this.failedLastLevel)
		{
			this.gridImgErrorScript.SetPixelInset(pixelInset);
			this.gridImgErrorScript.SetShowHideInterval(0.2f);
			this.gridImgErrorScript.ShowImg();
			if (this.gameManagerScript.GetIsSoundOn())
			{
				this.negativeAudio.Play();
			}
			// A failure resets the streak and adds to the failed count, which also lowers the grid
			// level SpawnGrid picks.
			this.amountOfCompleteInARow = 0;
			this.amountOfLevelFailed += 1;
		}
		else
		{
			this.gridImgSuccessScript.SetPixelInset(pixelInset);
			this.gridImgSuccessScript.ShowImg();
			if (this.gameManagerScript.GetIsSoundOn())
			{
				this.positiveAudio.Play();
			}
			this.amountOfLevelCompleted += 1;
			this.amountOfCompleteInARow = checked(this.amountOfCompleteInARow + 1);
			// The streak is raised before scoring, so the bonus check sees this round.
			this.addPointsCalculation();
		}
		yield return new WaitForSeconds(0.5f);
		this.gridImgErrorScript.HideImg();
		this.gridImgSuccessScript.HideImg();
		yield return new WaitForSeconds(0.2f);
		// Update sees the flag on its next frame and starts SpawnGrid.
		this.needToSpawnGrid = true;
	}

	/// <summary>
	/// Reports whether every spawned mark says it is showing; an empty list counts as all showing.
	/// </summary>
	public virtual bool isAllGridImgShowing()
	{
		bool allShowing = true;
		for (int i = 0; i < this.spawnedGridImg.length; i = checked(i + 1))
		{
			object entry = this.spawnedGridImg[i];
			if (!(entry is Array))
			{
				entry = Boo.Lang.Runtime.RuntimeServices.Coerce(entry, typeof(Array));
			}
			Array caseImgArray = (Array) entry;
			object tmpScript = caseImgArray[1];
			if (!(tmpScript is GridCaseImgGUI))
			{
				tmpScript = Boo.Lang.Runtime.RuntimeServices.Coerce(tmpScript, typeof(GridCaseImgGUI));
			}
			GridCaseImgGUI tmpGridCaseImgGUI = (GridCaseImgGUI) tmpScript;
			if (!tmpGridCaseImgGUI.IsShowing())
			{
				allShowing = false;
			}
		}
		return allShowing;
	}

	/// <summary>
	/// Shows every spawned mark unless the game has ended.
	/// </summary>
	public virtual void ShowGridImg()
	{
		for (int i = 0; i < this.spawnedGridImg.length; i = checked(i + 1))
		{
			object entry = this.spawnedGridImg[i];
			if (!(entry is Array))
			{
				entry = Boo.Lang.Runtime.RuntimeServices.Coerce(entry, typeof(Array));
			}
			Array caseImgArray = (Array) entry;
			object tmpScript = caseImgArray[1];
			if (!(tmpScript is GridCaseImgGUI))
			{
				tmpScript = Boo.Lang.Runtime.RuntimeServices.Coerce(tmpScript, typeof(GridCaseImgGUI));
			}
			GridCaseImgGUI tmpGridCaseImgGUI = (GridCaseImgGUI) tmpScript;
			if (!this.levelIsDone)
			{
				tmpGridCaseImgGUI.ShowImg();
			}
		}
	}

	/// <summary>
	/// Returns the stored pixel inset of the spawned mark at the given position; with no match, the
	/// result is an all-zero Rect.
	/// </summary>
	public virtual Rect GetGridImgPixelInset(int tmpPos)
	{
		Rect pixelInset = default(Rect);
		for (int i = 0; i < this.spawnedGridImg.length; i = checked(i + 1))
		{
			object entry = this.spawnedGridImg[i];
			if (!(entry is Array))
			{
				entry = Boo.Lang.Runtime.RuntimeServices.Coerce(entry, typeof(Array));
			}
			Array caseImgArray = (Array) entry;
			object tmpScript = caseImgArray[1];
			if (!(tmpScript is GridCaseImgGUI))
			{
				tmpScript = Boo.Lang.Runtime.RuntimeServices.Coerce(tmpScript, typeof(GridCaseImgGUI));
			}
			GridCaseImgGUI tmpGridCaseImgGUI = (GridCaseImgGUI) tmpScript;
			if (tmpGridCaseImgGUI.GetGridPosition() == tmpPos)
			{
				pixelInset = tmpGridCaseImgGUI.GetOriginalPixelInset();
			}
		}
		return pixelInset;
	}

	/// <summary>
	/// Shows the mark at one position unless the game has ended; the positions drawn are distinct,
	/// so at most one entry matches.
	/// </summary>
	public virtual void ShowSingleGridImg(int tmpPos)
	{
		for (int i = 0; i < this.spawnedGridImg.length; i = checked(i + 1))
		{
			object entry = this.spawnedGridImg[i];
			if (!(entry is Array))
			{
				entry = Boo.Lang.Runtime.RuntimeServices.Coerce(entry, typeof(Array));
			}
			Array caseImgArray = (Array) entry;
			object tmpScript = caseImgArray[1];
			if (!(tmpScript is GridCaseImgGUI))
			{
				tmpScript = Boo.Lang.Runtime.RuntimeServices.Coerce(tmpScript, typeof(GridCaseImgGUI));
			}
			GridCaseImgGUI tmpGridCaseImgGUI = (GridCaseImgGUI) tmpScript;
			if (tmpGridCaseImgGUI.GetGridPosition() == tmpPos)
			{
				if (!this.levelIsDone)
				{
					tmpGridCaseImgGUI.ShowImg();
				}
			}
		}
	}

	/// <summary>
	/// Hides all spawned marks and both result marks.
	/// </summary>
	public virtual void HideGridImg()
	{
		for (int i = 0; i < this.spawnedGridImg.length; i = checked(i + 1))
		{
			object entry = this.spawnedGridImg[i];
			if (!(entry is Array))
			{
				entry = Boo.Lang.Runtime.RuntimeServices.Coerce(entry, typeof(Array));
			}
			Array caseImgArray = (Array) entry;
			object tmpScript = caseImgArray[1];
			if (!(tmpScript is GridCaseImgGUI))
			{
				tmpScript = Boo.Lang.Runtime.RuntimeServices.Coerce(tmpScript, typeof(GridCaseImgGUI));
			}
			GridCaseImgGUI tmpGridCaseImgGUI = (GridCaseImgGUI) tmpScript;
			tmpGridCaseImgGUI.HideImg();
		}
		this.gridImgErrorScript.HideImg();
		this.gridImgSuccessScript.HideImg();
	}

	/// <summary>
	/// Maps a 1-based, row-major case number to its on-screen rectangle. The row comes from
	/// ceil(pos / columns) and is flipped because y grows upward, so positions 1..columns form the
	/// top row. On a 3 x 3 grid, position 5 is row 2, column 2, and lands at grid x + (width - 20)
	/// / 3 + 20.
	/// </summary>
	public virtual Rect GetPixelInset(int tmpPos)
	{
		Rect pixelInset = new Rect(0, 0, 300, 300);
		Rect gridPixelInset = this.instantiatedGridGUIScript.GetOriginalPixelInset();
		// tmpPos divided by a float is float division, so Mathf.Ceil sees the true quotient: 5 / 3
		// = 1.67 gives 2.
		float rowNumber = Mathf.Ceil(tmpPos / this.numberOfCasesX);
		float columnNumber = tmpPos - (rowNumber - 1) * this.numberOfCasesX;
		rowNumber = this.numberOfCasesY + 1 - rowNumber;
		int tmpXOffset = 20;
		int tmpYOffset = 40;
		int xIndent = 20;
		int yIndent = 30;
		// Wider grids use smaller marks (300, 230, 180 px for 3, 4, 5 columns) and their own
		// offsets and indents to fit the grid image.
		float casesX = this.numberOfCasesX;
		if (casesX == 4)
		{
			if (this.numberOfCasesY == 3)
			{
				tmpXOffset = 30;
				tmpYOffset = 30;
				yIndent = 40;
			}
			if (this.numberOfCasesY == 4)
			{
				tmpXOffset = 30;
				tmpYOffset = 40;
				yIndent = 25;
			}
			pixelInset.width = 230;
			pixelInset.height = 230;
		}
		else if (casesX == 5)
		{
			if (this.numberOfCasesY == 4)
			{
				tmpXOffset = 30;
				tmpYOffset = 40;
				yIndent = 35;
			}
			if (this.numberOfCasesY == 5)
			{
				tmpXOffset = 30;
				tmpYOffset = 40;
				yIndent = 25;
			}
			pixelInset.width = 180;
			pixelInset.height = 180;
		}
		pixelInset.x = gridPixelInset.x + columnNumber * ((gridPixelInset.width - tmpXOffset) / this.numberOfCasesX) - ((gridPixelInset.width - tmpXOffset) / this.numberOfCasesX);
		pixelInset.y = gridPixelInset.y + rowNumber * ((gridPixelInset.height - tmpYOffset) / this.numberOfCasesY) - ((gridPixelInset.height - tmpYOffset) / this.numberOfCasesY);
		pixelInset.x = pixelInset.x + xIndent;
		pixelInset.y = pixelInset.y + yIndent;
		return pixelInset;
	}

	/// <summary>
	/// Starts a round one frame later: chooses the grid size from the win-loss balance, draws
	/// distinct positions, assigns pool entries, shows the grid and then the marks, and finally
	/// arms the taps and the 2-second auto-hide.
	/// </summary>
	public virtual System.Collections.IEnumerator SpawnGrid()
	{
		yield return null;
		// The net wins pick the grid: 0 or less uses 3 x 3, [1,3) uses 4 x 3, [3,5) 4 x 4, [5,7) 5
		// x 4 and [7,9) 5 x 5. Four wins and one loss give 3, so a 4 x 4 grid; at 9 or more no
		// branch matches and the current grid stays.
		float winLoss = this.amountOfLevelCompleted - this.amountOfLevelFailed;
		if (!(winLoss > 0))
		{
			this.instantiatedGridGUIScript.SetGridNumber(0);
		}
		else if (!(winLoss < 1) && !(winLoss >= 3))
		{
			this.instantiatedGridGUIScript.SetGridNumber(1);
		}
		else if (!(winLoss < 3) && !(winLoss >= 5))
		{
			this.instantiatedGridGUIScript.SetGridNumber(2);
		}
		else if (!(winLoss < 5) && !(winLoss >= 7))
		{
			this.instantiatedGridGUIScript.SetGridNumber(3);
		}
		else if (!(winLoss < 7) && !(winLoss >= 9))
		{
			this.instantiatedGridGUIScript.SetGridNumber(4);
		}
		int tmpGridNumber = this.instantiatedGridGUIScript.GetGridSelected();
		if (tmpGridNumber == 0)
		{
			this.numberOfCasesX = 3f;
			this.numberOfCasesY = 3f;
		}
		else if (tmpGridNumber == 1)
		{
			this.numberOfCasesX = 4f;
			this.numberOfCasesY = 3f;
		}
		else if (tmpGridNumber == 2)
		{
			this.numberOfCasesX = 4f;
			this.numberOfCasesY = 4f;
		}
		else if (tmpGridNumber == 3)
		{
			this.numberOfCasesX = 5f;
			this.numberOfCasesY = 4f;
		}
		else if (tmpGridNumber == 4)
		{
			this.numberOfCasesX = 5f;
			this.numberOfCasesY = 5f;
		}
		this.spawnedGridImg = new Array();
		Array tmpPositionSpawned = new Array();
		int numberOfPosition = this.instantiatedGridGUIScript.GetNumberPosition();
		// The image count grows with completed rounds, not net wins: 5 completed gives ceil(2.5) +
		// 3 = 6, and from 17 completed on the cap of 12 applies.
		this.numberOfImages = checked((int) (Mathf.Ceil(this.amountOfLevelCompleted / 2) + 3));
		if (this.numberOfImages > 12)
		{
			this.numberOfImages = 12;
		}
		for (int i = 0; i < this.numberOfImages; i = checked(i + 1))
		{
			int tmpGenPos = 0;
			// The rejection loop only ends if the grid offers at least as many positions as images
			// requested.
			while (tmpGenPos == 0 || this.IsInArray(tmpPositionSpawned, tmpGenPos))
			{
				tmpGenPos = UnityEngine.Random.Range(1, checked(numberOfPosition + 1));
			}
			tmpPositionSpawned[tmpPositionSpawned.length] = tmpGenPos;
			Array tmpArray = this.GetGridCaseImg();
			object caseScript = tmpArray[1];
			if (!(caseScript is GridCaseImgGUI))
			{
				caseScript = Boo.Lang.Runtime.RuntimeServices.Coerce(caseScript, typeof(GridCaseImgGUI));
			}
			GridCaseImgGUI tmpScript = (GridCaseImgGUI) caseScript;
			tmpScript.SetGridPosition(tmpGenPos);
			tmpScript.SetPixelInset(this.GetPixelInset(tmpGenPos));
			this.spawnedGridImg[this.spawnedGridImg.length] = tmpArray;
		}
		if (!this.levelIsDone)
		{
			this.instantiatedGridGUIScript.ShowGrid();
		}
		yield return new WaitForSeconds(0.2f);
		// Clearing this re-enables the timed auto-hide that an early tap in the last round
		// switched off.
		this.overwriteStart = false;
		this.ShowGridImg();
		yield return new WaitForSeconds(0.2f);
		// From here on, a tap starts the round early; otherwise Update hides the marks once
		// startLevelTime passes.
		this.gridIsSpawned = true;
		this.startLevelTime = Time.time + this.imgShowTime;
	}

	/// <summary>
	/// Linear search using the Boo runtime's equality, so boxed ints stored in the Array compare by
	/// value.
	/// </summary>
	public virtual bool IsInArray(Array tmpArray, int tmpValue)
	{
		bool found = false;
		for (int i = 0; i < tmpArray.length; i = checked(i + 1))
		{
			object item = tmpArray[i];
			if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(item, tmpValue))
			{
				found = true;
				break;
			}
		}
		return found;
	}

	/// <summary>
	/// True when any spawned mark sits at the given position; this is how a tap is judged right or
	/// wrong.
	/// </summary>
	public virtual bool VerifyIfPositionHasImg(int tmpPos)
	{
		bool hasImg = false;
		for (int i = 0; i < this.spawnedGridImg.length; i = checked(i + 1))
		{
			object entry = this.spawnedGridImg[i];
			if (!(entry is Array))
			{
				entry = Boo.Lang.Runtime.RuntimeServices.Coerce(entry, typeof(Array));
			}
			Array caseImgArray = (Array) entry;
			object tmpScript = caseImgArray[1];
			if (!(tmpScript is GridCaseImgGUI))
			{
				tmpScript = Boo.Lang.Runtime.RuntimeServices.Coerce(tmpScript, typeof(GridCaseImgGUI));
			}
			GridCaseImgGUI tmpGridCaseImgGUI = (GridCaseImgGUI) tmpScript;
			if (tmpGridCaseImgGUI.GetGridPosition() == tmpPos)
			{
				hasImg = true;
				break;
			}
		}
		return hasImg;
	}

	/// <summary>
	/// Maps the mouse position to a case number with the same top-left-first numbering as
	/// GetPixelInset, or -1 outside the grid. For a 3 x 3 grid at (100, 200) sized 900 x 900, a
	/// click at (550, 1050) gives column ceil(450 / 300) = 2 and row 3 - ceil(850 / 300) = 0, so
	/// position 2.
	/// </summary>
	public virtual int GetClickCasePosition()
	{
		int casePosition = -1;
		Rect gridInset = this.instantiatedGridGUIScript.GetPixelInset();
		if (!(Input.mousePosition.x < gridInset.x))
		{
			if (!(Input.mousePosition.x >= gridInset.x + gridInset.width))
			{
				if (!(Input.mousePosition.y < gridInset.y))
				{
					if (!(Input.mousePosition.y >= gridInset.y + gridInset.height))
					{
						// Also overwrites numberOfCasesX and numberOfCasesY from the selected
						// grid.
						int gridSelected = this.instantiatedGridGUIScript.GetGridSelected();
						if (gridSelected == 0)
						{
							this.numberOfCasesX = 3f;
							this.numberOfCasesY = 3f;
						}
						else if (gridSelected == 1)
						{
							this.numberOfCasesX = 4f;
							this.numberOfCasesY = 3f;
						}
						else if (gridSelected == 2)
						{
							this.numberOfCasesX = 4f;
							this.numberOfCasesY = 4f;
						}
						else if (gridSelected == 3)
						{
							this.numberOfCasesX = 5f;
							this.numberOfCasesY = 4f;
						}
						else if (gridSelected == 4)
						{
							this.numberOfCasesX = 5f;
							this.numberOfCasesY = 5f;
						}
						float offsetWidth = gridInset.width / this.numberOfCasesX;
						float offsetHeight = gridInset.height / this.numberOfCasesY;
						int tmpY = 0;
						int tmpX = 0;
						tmpX = checked((int) Mathf.Ceil((Input.mousePosition.x - gridInset.x) / offsetWidth));
						tmpY = checked((int) Mathf.Ceil((Input.mousePosition.y - gridInset.y) / offsetHeight));
						tmpY = checked((int) (this.numberOfCasesY - tmpY));
						casePosition = checked((int) (tmpX + tmpY * this.numberOfCasesX));
					}
				}
			}
		}
		return casePosition;
	}

	/// <summary>
	/// Same mapping as GetClickCasePosition but for a touch, using local case counts so the shared
	/// numberOfCases fields stay untouched.
	/// </summary>
	public virtual int GetTouchCasePosition(Touch touch)
	{
		int casePosition = -1;
		Rect gridInset = this.instantiatedGridGUIScript.GetPixelInset();
		if (!(touch.position.x < gridInset.x))
		{
			if (!(touch.position.x >= gridInset.x + gridInset.width))
			{
				if (!(touch.position.y < gridInset.y))
				{
					if (!(touch.position.y >= gridInset.y + gridInset.height))
					{
						float casesX = 0;
						float casesY = 0;
						int gridSelected = this.instantiatedGridGUIScript.GetGridSelected();
						if (gridSelected == 0)
						{
							casesX = 3f;
							casesY = 3f;
						}
						else if (gridSelected == 1)
						{
							casesX = 4f;
							casesY = 3f;
						}
						else if (gridSelected == 2)
						{
							casesX = 4f;
							casesY = 4f;
						}
						else if (gridSelected == 3)
						{
							casesX = 5f;
							casesY = 4f;
						}
						else if (gridSelected == 4)
						{
							casesX = 5f;
							casesY = 5f;
						}
						float caseWidth = gridInset.width / casesX;
						float caseHeight = gridInset.height / casesY;
						int tmpY = 0;
						int tmpX = 0;
						tmpX = checked((int) Mathf.Ceil((touch.position.x - gridInset.x) / caseWidth));
						tmpY = checked((int) Mathf.Ceil((touch.position.y - gridInset.y) / caseHeight));
						tmpY = checked((int) (casesY - tmpY));
						casePosition = checked((int) (tmpX + tmpY * casesX));
					}
				}
			}
		}
		return casePosition;
	}

	/// <summary>
	/// Draws the play HUD or the tutorial texts each GUI pass. Positions are computed in screen
	/// pixels from the bottom-up grid rectangle, turned into top-down GUI coordinates with
	/// Screen.height minus y, then multiplied by the inverse of the GUI matrix so the fixed label
	/// sizes are scaled but the positions are not.
	/// </summary>
	public virtual void OnGUI()
	{
		// On a 720-wide play area the scale is 720 / 1080 * 1.5 = 1.0, so positions are used as
		// they are.
		float tmpXMatrix = this.screenWidth / this.nativeHorizontalResolution * 1.5f;
		float tmpYMatrix = this.screenHeight / this.nativeVerticalResolution * 1.5f;
		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(tmpXMatrix, tmpYMatrix, 1));
		// A zero-width grid rectangle means Awake has not set up the layout, so nothing is drawn.
		if (!(this.gridPixelInset.width <= 0))
		{
			GUI.Label(new Rect((this.gridPixelInset.x + this.gridPixelInset.width - (265f * (this.screenWidth / this.nativeHorizontalResolution))) * (1 / tmpXMatrix), ((float) Screen.height - (this.gridPixelInset.y + this.gridPixelInset.height) - (65f * (this.screenHeight / this.nativeVerticalResolution))) * (1 / tmpYMatrix), 265, 65), "Memory", this.guiFontStyleWhite);
			if (!this.isShowingTutorial)
			{
				// "Tap To Start" is shown while the marks are displayed and waiting, before the
				// player picks.
				if (this.gridIsSpawned && !this.levelStarted && !this.levelIsDone)
				{
					GUI.Label(new Rect((this.gridPixelInset.x + (this.gridPixelInset.width / 2) - (180f * (this.screenWidth / this.nativeHorizontalResolution))) * (1 / tmpXMatrix), ((float) Screen.height - this.gridPixelInset.y - (50f * (this.screenHeight / this.nativeVerticalResolution))) * (1 / tmpYMatrix), 270, 65), "Tap To Start", this.guiFontStyleWhite);
				}
				float tmpScoreBGWidth = 400f;
				float tmpScoreBGHeight = 150f;
				float tmpWidth = 0;
				float tmpHeight = 0;
				// Sizes the score background from its 400 x 150 reference, scaled by width when
				// the play area is portrait and by height otherwise.
				if (!(this.screenWidth >= this.screenHeight))
				{
					tmpWidth = tmpScoreBGWidth * (this.screenWidth / this.nativeHorizontalResolution);
					tmpHeight = tmpScoreBGHeight / tmpScoreBGWidth * tmpWidth;
				}
				else
				{
					tmpHeight = tmpScoreBGHeight * (this.screenHeight / this.nativeVerticalResolution);
					tmpWidth = tmpScoreBGWidth / tmpScoreBGHeight * tmpHeight;
				}
				GUI.DrawTexture(new Rect((this.gridPixelInset.x + this.gridPixelInset.width - tmpWidth) * (1 / tmpXMatrix), ((float) Screen.height - this.gridPixelInset.y + (tmpHeight - (70f * (tmpHeight / 150f))) * (tmpHeight / 150f)) * (1 / tmpYMatrix), tmpWidth * (1 / tmpXMatrix), tmpHeight * (1 / tmpXMatrix)), this.scoreBG);
				// Widens the score label 38 units per digit beyond the first: 1234 points gives
				// 190 + 3 * 38 = 304.
				int tmpStringWidth = 190;
				if (this.currentPoints > 9)
				{
					tmpStringWidth = checked(tmpStringWidth + 38);
				}
				if (this.currentPoints > 99)
				{
					tmpStringWidth = checked(tmpStringWidth + 38);
				}
				if (this.currentPoints > 999)
				{
					tmpStringWidth = checked(tmpStringWidth + 38);
				}
				GUI.Label(new Rect((this.gridPixelInset.x + this.gridPixelInset.width - (tmpStringWidth * (tmpWidth / 440f))) * (1 / tmpXMatrix), ((float) Screen.height - this.gridPixelInset.y + (tmpHeight - (70f * (tmpHeight / 150f))) * (tmpHeight / 150f) + tmpHeight / 2 - 27.5f) * (1 / tmpYMatrix), tmpStringWidth, 65), this.currentPoints + " W", this.guiFontStyleWhite);
				if (!(this.showScoreUntilTime <= 0) && !(Time.time >= this.showScoreUntilTime))
				{
					tmpStringWidth = 190;
					if (this.singleAddedPoints > 9)
					{
						tmpStringWidth = checked(tmpStringWidth + 38);
					}
					if (this.singleAddedPoints > 99)
					{
						tmpStringWidth = checked(tmpStringWidth + 38);
					}
					if (this.singleAddedPoints > 999)
					{
						tmpStringWidth = checked(tmpStringWidth + 38);
					}
					// The "+ n" gain is drawn in yellow just left of the score box.
					GUI.Label(new Rect((this.gridPixelInset.x + this.gridPixelInset.width - tmpWidth - (tmpStringWidth * (tmpWidth / 440f))) * (1 / tmpXMatrix), ((float) Screen.height - this.gridPixelInset.y + (tmpHeight - (70f * (tmpHeight / 150f))) * (tmpHeight / 150f) + tmpHeight / 2 - 27.5f) * (1 / tmpYMatrix), tmpStringWidth, 65), "+ " + this.singleAddedPoints, this.guiFontStyleYellow);
				}
				float tmpClock2Width = 166f;
				float tmpClock2Height = 198f;
				float tmpWidth2 = 0;
				float tmpHeight2 = 0;
				if (!(this.screenWidth >= this.screenHeight))
				{
					tmpWidth2 = tmpClock2Width * (this.screenWidth / this.nativeHorizontalResolution);
					tmpHeight2 = tmpClock2Height / tmpClock2Width * tmpWidth2;
				}
				else
				{
					tmpHeight2 = tmpClock2Height * (this.screenHeight / this.nativeVerticalResolution);
					tmpWidth2 = tmpClock2Width / tmpClock2Height * tmpHeight2;
				}
				// The clock sits in the top-left corner of the play area with a 5-unit scaled
				// margin.
				GUI.DrawTexture(new Rect((this.screenStartingX + 5 * (this.screenWidth / this.nativeHorizontalResolution)) * (1 / tmpXMatrix), (5 * (this.screenHeight / this.nativeVerticalResolution)) * (1 / tmpYMatrix), tmpWidth2 * (1 / tmpXMatrix), tmpHeight2 * (1 / tmpXMatrix)), this.clockImg);
				// Shows the same rounded countdown as Update, clamped at 0; single-digit values
				// get a narrower label.
				float tmpSecondsLeft = this.timerTime - Mathf.Round(Time.time - this.startTime);
				if (!(tmpSecondsLeft >= 0))
				{
					tmpSecondsLeft = 0;
				}
				int tmpTimeWidth = 50;
				if (!(tmpSecondsLeft >= 10))
				{
					tmpTimeWidth = checked(tmpTimeWidth - 25);
				}
				GUI.Label(new Rect((this.screenStartingX + 5 * (this.screenWidth / this.nativeHorizontalResolution) + tmpWidth2 / 2 - (tmpTimeWidth / 2 * tmpXMatrix)) * (1 / tmpXMatrix), (5 * (this.screenHeight / this.nativeVerticalResolution) + tmpHeight2 / 2 - (27.5f * tmpYMatrix)) * (1 / tmpYMatrix), tmpTimeWidth, 55), tmpSecondsLeft + string.Empty, this.guiFontStyleWhite);
				// "TIME IS UP!" shows for the two seconds between the end-of-game hide and the
				// score board.
				if (!(this.levelIsDoneTime <= 0) && !(Time.time - this.levelIsDoneTime > 2f) && !this.isShowingQuitDialog)
				{
					GUI.Label(new Rect((this.gridPixelInset.x + (this.gridPixelInset.width / 2) - (250f * (this.screenWidth / this.nativeHorizontalResolution))) * (1 / tmpXMatrix), ((float) Screen.height - this.gridPixelInset.y - (this.gridPixelInset.height / 2) - (80f * (this.screenHeight / this.nativeVerticalResolution))) * (1 / tmpYMatrix), 350, 80), "TIME IS UP!", this.guiBIGFontStyleWhite);
				}
				if (!(this.showInARowTime <= 0) && !(Time.time - this.showInARowTime > 0.5f) && !this.isShowingQuitDialog)
				{
					tmpStringWidth = 400;
					if (this.amountOfCompleteInARow > 9)
					{
						tmpStringWidth = checked(tmpStringWidth + 50);
					}
					GUI.Label(new Rect((this.gridPixelInset.x + (this.gridPixelInset.width / 2) - (260f * (this.screenWidth / this.nativeHorizontalResolution))) * (1 / tmpXMatrix), ((float) Screen.height - this.gridPixelInset.y - (this.gridPixelInset.height / 2) - (80f * (this.screenHeight / this.nativeVerticalResolution))) * (1 / tmpYMatrix), tmpStringWidth, 80), this.amountOfCompleteInARow + " IN A ROW!", this.guiBIGFontStyleWhite);
				}
			}
			else
			{
				// The tutorial captions show only until the start button starts the countdown.
				if (this.showCountdownStartTime == 0)
				{
					GUI.Label(new Rect((this.gridPixelInset.x + 20 * (this.screenWidth / this.nativeHorizontalResolution)) * (1 / tmpXMatrix), ((float) Screen.height - (this.gridPixelInset.y + this.gridPixelInset.height) - (65f * (this.screenHeight / this.nativeVerticalResolution))) * (1 / tmpYMatrix), 220, 65), "Tutorial", this.guiFontStyleWhite);
					GUI.Label(new Rect((this.gridPixelInset.x + (this.gridPixelInset.width / 2) - (350f * (this.screenWidth / this.nativeHorizontalResolution))) * (1 / tmpXMatrix), ((float) Screen.height - this.gridPixelInset.y - (50f * (this.screenHeight / this.nativeVerticalResolution))) * (1 / tmpYMatrix), 475, 65), "Remember the pattern", this.guiFontStyleWhite);
				}
				// The countdown uses a doubled (3x) GUI scale for its large digits.
				tmpXMatrix = this.screenWidth / this.nativeHorizontalResolution * 3f;
				tmpYMatrix = this.screenHeight / this.nativeVerticalResolution * 3f;
				GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(tmpXMatrix, tmpYMatrix, 1));
				if (!(this.showCountdownStartTime <= 0) && !this.isShowingQuitDialog)
				{
					string tmpCountDown = string.Empty;
					int tmpCountDownWidth = 0;
					// Counts 3, 2, 1 over the first three seconds, then "GO !" until Update ends
					// the tutorial at four seconds; the width is 80 per character, 80 for "3" and
					// 320 for "GO !".
					float tmpCountDownTime = 3 - Mathf.Floor(Time.time - this.showCountdownStartTime);
					if (!(tmpCountDownTime >= 1))
					{
						tmpCountDown = "GO !";
					}
					else
					{
						tmpCountDown = tmpCountDownTime + string.Empty;
					}
					tmpCountDownWidth = checked(tmpCountDown.Length * 80);
					GUI.Label(new Rect((this.screenStartingX + (this.screenWidth / 2) - (tmpCountDownWidth / 2 * (this.screenWidth / this.nativeHorizontalResolution))) * (1 / tmpXMatrix), (Screen.height / 2 - (240f * (this.screenWidth / this.nativeHorizontalResolution))) * (1 / tmpYMatrix), tmpCountDownWidth, 160), tmpCountDown, this.guiBIGFontStyleWhite);
				}
			}
		}
	}
}
