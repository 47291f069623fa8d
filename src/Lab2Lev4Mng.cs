/*
 * Runs one timed matching round: a tutorial demo first, then a 3-2-1 countdown, then 60 seconds in
 * which the player taps the rope image whose index matches one of the shown cpu images. Awake
 * builds every image object from one prefab and fills two 12-entry arrays of [GameObject,
 * GridCaseImgGUI] pairs, where the array index is the image identity. Update drives the phases
 * through flags and timestamps that use 0 to mean "not yet". GenerateLevel writes
 * cpuPositionArray, and CheckAnswer and ShowTutorial read it to find the correct rope.
 * SetLevelManager must be called before the start click, because the countdown, music changes,
 * sound checks and the final score hand-off all go through the managers it stores.
 */
using UnityEngine;
using System.Collections;
using UnityScript.Lang;

[System.Serializable]
public class Lab2Lev4Mng : MonoBehaviour {
	/// <summary>
	/// Every visible element (hand, circles, table, rope strip, screens, success and error marks,
	/// and the 24 pair images) is instantiated from this prefab and driven through its
	/// GridCaseImgGUI component.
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

	/// <summary>
	/// Stopped in Awake and played only in StartCountDown, and only when the game manager reports
	/// sound on.
	/// </summary>
	public AudioSource startBeepsAudio;
	public AudioSource finishTimeAudio;
	public AudioSource positiveAudio;
	public AudioSource negativeAudio;


	/// <summary>
	/// cordeText is the long horizontal strip. cordeImgN fills index N-1 of cordeImgArray, and a
	/// tap counts as correct when that index equals a shown cpu index, so cordeImgN pairs with
	/// cpuImgN.
	/// </summary>
	public Texture cordeText;
	public Texture cordeImg1Text;
	public Texture cordeImg2Text;
	public Texture cordeImg3Text;
	public Texture cordeImg4Text;
	public Texture cordeImg5Text;
	public Texture cordeImg6Text;
	public Texture cordeImg7Text;
	public Texture cordeImg8Text;
	public Texture cordeImg9Text;
	public Texture cordeImg10Text;
	public Texture cordeImg11Text;
	public Texture cordeImg12Text;

	public Texture cpuImg1Text;
	public Texture cpuImg2Text;
	public Texture cpuImg3Text;
	public Texture cpuImg4Text;
	public Texture cpuImg5Text;
	public Texture cpuImg6Text;
	public Texture cpuImg7Text;
	public Texture cpuImg8Text;
	public Texture cpuImg9Text;
	public Texture cpuImg10Text;
	public Texture cpuImg11Text;
	public Texture cpuImg12Text;
	/// <summary>
	/// Drawn in all three screen slots as a backdrop, so empty slots still show a screen when fewer
	/// than three cpu images are placed.
	/// </summary>
	public Texture cpuOffText;

	public Texture tableText;

	//Hand
	private GameObject handClickImg;
	private GridCaseImgGUI handClickImgScript;

	//circle
	private GameObject circleClickImg;
	private GridCaseImgGUI circleClickImgScript;

	//circle
	private GameObject circleClickImgMiddle;
	private GridCaseImgGUI circleClickImgMiddleScript;

	//circle
	private GameObject circleClickImgSmall;
	private GridCaseImgGUI circleClickImgSmallScript;

	//StartButton
	private Transform instantiatedStartButton;
	private ButtonGUI instantiatedStartButtonScript;

	//table
	private GameObject tableObj;
	private GridCaseImgGUI tableObjScript;
	
	//corde
	private GameObject cordeObj;
	private GridCaseImgGUI cordeObjScript;

	//blackScreen1
	private GameObject blackScreen1Obj;
	private GridCaseImgGUI blackScreen1ObjScript;

	//blackScreen2
	private GameObject blackScreen2Obj;
	private GridCaseImgGUI blackScreen2ObjScript;

	//blackScreen3
	private GameObject blackScreen3Obj;
	private GridCaseImgGUI blackScreen3ObjScript;

	/// <summary>
	/// Reference portrait layout of 1080x1920. Inset coordinates below are written in this space
	/// and scaled by the real screen's ratio to it.
	/// </summary>
	private float nativeHorizontalResolution =  1080;
	private float nativeVerticalResolution = 1920;

	private int currentPoints;
	private int singleAddedPoints;
	/// <summary>
	/// Kept as floats. Their difference sets the difficulty in GenerateLevel, and both are passed
	/// to the level manager at the end.
	/// </summary>
	private float amountOfLevelCompleted;
	private float amountOfLevelFailed;
	private int amountOfCompleteInARow;
	private int amountOfBonus;
	private int amountOfPtsCorrect;
	private int amountOfPtsBonus;
	private bool failedLastLevel;
	/// <summary>
	/// Set once, when the timer reaches zero. It stops taps and new level generation in Update and
	/// GenerateLevel.
	/// </summary>
	private bool levelIsDone;
	/// <summary>
	/// Stays 0 until LastHiding runs. After that it opens a 2-second "TIME IS UP!" window, after
	/// which Update requests the scoreboard.
	/// </summary>
	private float levelIsDoneTime;

	/// <summary>
	/// Left edge of the 9:16 play area inside the real screen. It is nonzero when the screen is
	/// wider than that ratio.
	/// </summary>
	private float screenStartingX;
	private float screenWidth;
	private float screenHeight;

	//Error
	private GameObject gridImgError;
	private GridCaseImgGUI gridImgErrorScript;	

	//Success
	private GameObject gridImgSuccess;
	private GridCaseImgGUI gridImgSuccessScript;
	
	//Font
	private GUIStyle guiFontStyleWhite;
	private GUIStyle guiFontStyleBlack;
	private GUIStyle guiBIGFontStyleWhite;
	private GUIStyle guiFontStyleYellow;

	//Timer
	private float startTime;
	/// <summary>
	/// Round length in seconds, counted from startTime.
	/// </summary>
	private float timerTime = 60;
	/// <summary>
	/// Seconds the yellow "+N" label stays visible after a correct answer.
	/// </summary>
	private float showScoreInterval = 2;
	private float showScoreUntilTime;

	//Tutorial
	private bool isShowingTutorial = true;
	/// <summary>
	/// Stays 0 until StartCountDown sets it. A nonzero value means the countdown is running, and
	/// Update leaves tutorial mode 4 seconds after it.
	/// </summary>
	private float showCountdownStartTime;

	//QuitDialog
	private bool isShowingQuitDialog;

	/// <summary>
	/// Ensures the scoreboard is requested only once, even though its time condition stays true on
	/// later frames.
	/// </summary>
	private bool hasShownScoreBoard;

	/// <summary>
	/// Keeps ShowTutorial to a single running instance. Update would otherwise start one every
	/// frame while showCountdownStartTime is 0.
	/// </summary>
	private bool tutorialCoroutineStarted;

	/// <summary>
	/// Set first thing in StartCountDown. ShowTutorial checks it throughout to stop spawning,
	/// moving the hand and showing feedback.
	/// </summary>
	private bool startIsClicked;

	/// <summary>
	/// Time of the last streak bonus. OnGUI shows "N IN A ROW!" for 0.5 s after it.
	/// </summary>
	private float showInARowTime;

	//levelGenerator
	private bool needToSpawnTable = true;
	/// <summary>
	/// Each entry is a two-element Array: [0] the GameObject and [1] its GridCaseImgGUI. Code below
	/// reads [1] with "as GridCaseImgGUI".
	/// </summary>
	private Array cordeImgArray;
	private Array cpuImgArray;
	/// <summary>
	/// Indices (0-11) of the cpu images shown in the current level, holding 1 to 3 distinct values.
	/// </summary>
	private Array cpuPositionArray;
	/// <summary>
	/// Ranges from 1 to 3. GenerateLevel sets it each level, and addPointsCalculation uses it to
	/// choose the base points.
	/// </summary>
	private int numberOfScreenToSpawn = 1;

	//Stop player from having access while animating
	private bool clickLocked;

	/// <summary>
	/// Slot rectangles computed once in Awake. GenerateLevel moves the chosen images into them by
	/// pick order.
	/// </summary>
	private Rect firstScreenPosition;
	private Rect secondScreenPosition;
	private Rect thirdScreenPosition;
	private Rect firstRopePosition;
	private Rect secondRopePosition;
	private Rect thirdRopePosition;

	private GameObject gameManager;
	private GameManager gameManagerScript;
	private GameObject levelManager;
	private LevelMng levelManagerScript;

	/// <summary>
	/// Finds the game manager through the level manager's GetGameManager.
	/// </summary>
	public virtual void SetLevelManager(GameObject tmpLevelManager)
	{
		levelManager = tmpLevelManager;
		levelManagerScript = (LevelMng)levelManager.GetComponent(typeof(LevelMng));
		gameManager = levelManagerScript.GetGameManager();
		gameManagerScript = (GameManager)gameManager.GetComponent(typeof(GameManager));
	}

	public virtual void Awake() {
		cpuPositionArray = new Array();
		cordeImgArray = new Array();
		cpuImgArray = new Array();
		
		// Keeps the countdown beeps silent until StartCountDown plays them.
		startBeepsAudio.Stop();

		// Skips Unity's GUILayout pass for OnGUI. OnGUI only uses explicit-rect GUI.Label and
		// GUI.DrawTexture calls.
		useGUILayout = false;

		guiFontStyleWhite = new GUIStyle();
		guiFontStyleWhite.font = textFont;
		guiFontStyleWhite.normal.textColor = new Color(1, 1, 1);
		guiFontStyleBlack = new GUIStyle();
		guiFontStyleBlack.font = textFont;
		guiFontStyleBlack.normal.textColor = new Color(0,0,0);
		guiBIGFontStyleWhite = new GUIStyle();
		guiBIGFontStyleWhite.font = textBigFont;
		guiBIGFontStyleWhite.normal.textColor = new Color(1, 1, 1);
		guiFontStyleYellow = new GUIStyle();
		guiFontStyleYellow.font = textFont;
		// The yellow style is used only for the "+N" points label.
		guiFontStyleYellow.normal.textColor = new Color(1, 0.82353f, 0);



		
		//---------------
		//Screen inset
		if(Screen.width < Screen.height)
		{
			// In portrait the width reduces to Screen.width and the height follows the 16:9 ratio.
			// For example, 720x1280 gives 720x1280.
			screenWidth = nativeHorizontalResolution*(Screen.width / nativeHorizontalResolution);
			
			screenHeight = (nativeVerticalResolution / nativeHorizontalResolution) * screenWidth;
		}
		else
		{
			// In landscape the height is the full screen height and the width is derived. For
			// example, 1920x1080 gives a height of 1080 and a width of 607.5.
			screenHeight = nativeVerticalResolution*(Screen.height / nativeVerticalResolution);
			
			screenWidth = (nativeHorizontalResolution / nativeVerticalResolution) * screenHeight;
		}

		// Centers the play area. With the 1920x1080 example: 960 - 303.75 = 656.25. Screen.width /
		// 2 is integer division, so an odd width drops half a pixel.
		screenStartingX = Screen.width / 2 - (screenWidth / 2);

		//---Gridimage
		//GameObject answer image
		gridImgError = (GameObject)Object.Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position, GridCaseImgGUIPrefab.transform.rotation);
		gridImgErrorScript = (GridCaseImgGUI) gridImgError.transform.GetComponent(typeof(GridCaseImgGUI));
		gridImgErrorScript.SetShowHideInterval(0.1f);
		gridImgErrorScript.SetCenterX();
		gridImgErrorScript.SetPositionZ(10);
		// The error and success marks share the same inset, so both appear at reference height 850
		// (566.7 on a 1280-tall screen).
		gridImgErrorScript.SetPixelInset(new Rect(0, 850 * (Screen.height / nativeVerticalResolution), 256, 256));
		gridImgErrorScript.SetErrorImg();

		//---Gridimage
		//GameObject Success image
		gridImgSuccess = (GameObject)Object.Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position, GridCaseImgGUIPrefab.transform.rotation);
		gridImgSuccessScript = (GridCaseImgGUI) gridImgSuccess.transform.GetComponent(typeof(GridCaseImgGUI));
		gridImgSuccessScript.SetShowHideInterval(0.1f);
		gridImgSuccessScript.SetCenterX();
		gridImgSuccessScript.SetPositionZ(10);
		gridImgSuccessScript.SetPixelInset(new Rect(0, 850 * (Screen.height / nativeVerticalResolution), 256, 256));
		gridImgSuccessScript.SetCheckImg();

		//Instantiate start button
		instantiatedStartButton = (Transform)Object.Instantiate(buttonGUI, buttonGUI.position, buttonGUI.rotation);
		instantiatedStartButtonScript = (ButtonGUI) instantiatedStartButton.GetComponent(typeof(ButtonGUI));
		instantiatedStartButtonScript.SetUnpressedImg(startUnpressed);
		instantiatedStartButtonScript.SetPressedImg(startPressed);
		instantiatedStartButtonScript.SetPixelInset(new Rect(0, 375 * (Screen.height / nativeVerticalResolution), 340, 150));
		instantiatedStartButtonScript.ShowImg();

		//---------------
		//Instantiate hand
		handClickImg= (GameObject)Object.Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position, GridCaseImgGUIPrefab.transform.rotation);
		handClickImgScript = (GridCaseImgGUI) handClickImg.transform.GetComponent(typeof(GridCaseImgGUI));
		// The hand and the three circles get Z 20, the highest Z set in this class, above the
		// table (5), the screens (6) and the pair images (7).
		handClickImgScript.SetShowHideInterval(0.01f);
		handClickImgScript.SetPositionZ(20);
		handClickImgScript.SetImg(handClick);
		handClickImgScript.SetPixelInset(new Rect(0, 0, 150, 150));

		//---------------

		//Instantiate circle
		circleClickImg = (GameObject)Object.Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position, GridCaseImgGUIPrefab.transform.rotation);
		circleClickImgScript = (GridCaseImgGUI) circleClickImg.transform.GetComponent(typeof(GridCaseImgGUI));
		circleClickImgScript.SetShowHideInterval(0.01f);
		circleClickImgScript.SetPositionZ(20);
		circleClickImgScript.SetImg(circleClick);
		circleClickImgScript.SetPixelInset(new Rect(0, 0, 160, 160));

		//---------------
		//Instantiate circlemiddle
		circleClickImgMiddle = (GameObject)Object.Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position, GridCaseImgGUIPrefab.transform.rotation);
		circleClickImgMiddleScript = (GridCaseImgGUI) circleClickImgMiddle.transform.GetComponent(typeof(GridCaseImgGUI));
		circleClickImgMiddleScript.SetShowHideInterval(0.01f);
		circleClickImgMiddleScript.SetPositionZ(20);
		circleClickImgMiddleScript.SetImg(circleClick);
		circleClickImgMiddleScript.SetPixelInset(new Rect(0, 0, 112, 112));

		//---------------
		//Instantiate circleMin
		circleClickImgSmall = (GameObject)Object.Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position, GridCaseImgGUIPrefab.transform.rotation);
		circleClickImgSmallScript = (GridCaseImgGUI) circleClickImgSmall.transform.GetComponent(typeof(GridCaseImgGUI));
		circleClickImgSmallScript.SetShowHideInterval(0.01f);
		circleClickImgSmallScript.SetPositionZ(20);
		circleClickImgSmallScript.SetImg(circleClick);
		circleClickImgSmallScript.SetPixelInset(new Rect(0, 0, 64, 64));

		//---------------
		//table
		tableObj = (GameObject)Object.Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position, GridCaseImgGUIPrefab.transform.rotation);
		tableObjScript = (GridCaseImgGUI) tableObj.GetComponent(typeof(GridCaseImgGUI));
		tableObjScript.SetImg(tableText);
		tableObjScript.SetShowHideInterval(0.2f);
		tableObjScript.SetPositionZ(5);
		tableObjScript.SetNoBumping();
		tableObjScript.SetCenterX();
		
		// The table sits at reference height 465 and is 973x669 reference units.
		Rect tableImgPixelInset = new Rect(0, 465 * (Screen.height / nativeVerticalResolution), 973, 669);
		tableObjScript.SetPixelInset(tableImgPixelInset);

		//---
		//corde
		cordeObj = (GameObject)Object.Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position, GridCaseImgGUIPrefab.transform.rotation);
		cordeObjScript = (GridCaseImgGUI) cordeObj.GetComponent(typeof(GridCaseImgGUI));
		cordeObjScript.SetImg(cordeText);
		cordeObjScript.SetShowHideInterval(0.2f);
		cordeObjScript.SetPositionZ(5);
		cordeObjScript.SetNoBumping();
		cordeObjScript.SetCenterX();
		
		// The rope strip is the full reference width and 10 units high, at reference height 1600.
		Rect cordeImgPixelInset = new Rect(0, 1600 * (Screen.height / nativeVerticalResolution), 1080, 10);
		cordeObjScript.SetPixelInset(cordeImgPixelInset);


		//define rope positions
		float objectWidth = 0;
		float objectHeight = 0;

		// Scales a 294x212 cpu image while keeping its aspect ratio. The scaled height converts
		// the 396-unit offset inside the table into real pixels.
		if(Screen.width < Screen.height)
		{
			objectWidth = (294 * (Screen.width / nativeHorizontalResolution));
			objectHeight = (212f / 294f) * objectWidth;
		}
		else
		{
			objectHeight = (212 * (Screen.height / nativeVerticalResolution));
			objectWidth = (294f / 212f) * objectHeight;
		}
		
		// The three screen slots start at reference x 64, 389 and 714, 325 apart. On a 1080-wide
		// portrait screen these are exact pixel values.
		firstScreenPosition = new Rect(screenStartingX + (64 * (screenWidth / nativeHorizontalResolution)), ((465 * (Screen.height / nativeVerticalResolution)) + (396  * ((objectHeight) / 212))), 294, 212);
		secondScreenPosition = new Rect(screenStartingX + (389 * (screenWidth / nativeHorizontalResolution)), ((465 * (Screen.height / nativeVerticalResolution)) + (396  * ((objectHeight) / 212))), 294, 212);
		thirdScreenPosition = new Rect(screenStartingX + (714 * (screenWidth / nativeHorizontalResolution)), ((465 * (Screen.height / nativeVerticalResolution)) + (396  * ((objectHeight) / 212))), 294, 212);

		// Same aspect-preserving scaling, here for the 300x275 rope images.
		if(Screen.width < Screen.height)
		{
			objectWidth = (300 * (Screen.width / nativeHorizontalResolution));
			objectHeight = (275f / 300f) * objectWidth;
			
		}
		else
		{
			objectHeight = (275 * (Screen.height / nativeVerticalResolution));
			objectWidth = (300f / 275f) * objectHeight;
		}
		
		// Each rope slot's y is the strip line minus 250 of the image's 275 scaled units. Rope
		// slots sit 1 unit right of the matching screen slots.
		firstRopePosition = new Rect(screenStartingX + (65 * (screenWidth / nativeHorizontalResolution)), (1600 * (Screen.height / nativeVerticalResolution)) - (250 * (objectHeight / 275)), 300, 275);
		secondRopePosition = new Rect(screenStartingX + (390 * (screenWidth / nativeHorizontalResolution)), (1600 * (Screen.height / nativeVerticalResolution)) - (250 * (objectHeight / 275)), 300, 275);
		thirdRopePosition = new Rect(screenStartingX + (715 * (screenWidth / nativeHorizontalResolution)), (1600 * (Screen.height / nativeVerticalResolution)) - (250 * (objectHeight / 275)), 300, 275);
	
		//---
		//screen1
		blackScreen1Obj = (GameObject)Object.Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position, GridCaseImgGUIPrefab.transform.rotation);
		blackScreen1ObjScript = (GridCaseImgGUI) blackScreen1Obj.GetComponent(typeof(GridCaseImgGUI));
		blackScreen1ObjScript.SetImg(cpuOffText);
		blackScreen1ObjScript.SetShowHideInterval(0.01f);
		blackScreen1ObjScript.SetPositionZ(6);
		blackScreen1ObjScript.SetNoBumping();
		// Each off-screen image is pinned to its slot and never moved. The chosen cpu images are
		// placed into the same rects.
		blackScreen1ObjScript.SetPixelInset(firstScreenPosition);
		
		//---
		//screen2
		blackScreen2Obj = (GameObject)Object.Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position, GridCaseImgGUIPrefab.transform.rotation);
		blackScreen2ObjScript = (GridCaseImgGUI) blackScreen2Obj.GetComponent(typeof(GridCaseImgGUI));
		blackScreen2ObjScript.SetImg(cpuOffText);
		blackScreen2ObjScript.SetShowHideInterval(0.01f);
		blackScreen2ObjScript.SetPositionZ(6);
		blackScreen2ObjScript.SetNoBumping();
		blackScreen2ObjScript.SetPixelInset(secondScreenPosition);
		
		//---
		//screen3
		blackScreen3Obj = (GameObject)Object.Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position, GridCaseImgGUIPrefab.transform.rotation);
		blackScreen3ObjScript = (GridCaseImgGUI) blackScreen3Obj.GetComponent(typeof(GridCaseImgGUI));
		blackScreen3ObjScript.SetImg(cpuOffText);
		blackScreen3ObjScript.SetShowHideInterval(0.01f);
		blackScreen3ObjScript.SetPositionZ(6);
		blackScreen3ObjScript.SetNoBumping();
		blackScreen3ObjScript.SetPixelInset(thirdScreenPosition);

		
		// Both arrays must exist before the first GenerateLevel, which indexes them directly by
		// 0-11.
		CreateCordeArray();
		CreateCPUArray();
	}

	/// <summary>
	/// Builds 12 rope images. Their insets stay at the origin until GenerateLevel assigns a rope
	/// slot.
	/// </summary>
	public virtual void CreateCordeArray()
	{
		for(int i = 0;i<12;i++)
		{
			var tmpAnswerGameObject = (GameObject)Object.Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position, GridCaseImgGUIPrefab.transform.rotation);
			var cordeArrayInfo = new Array();
			cordeArrayInfo[0] = tmpAnswerGameObject;
			
			var tmpAnswerGameObjectScript = (GridCaseImgGUI) tmpAnswerGameObject.transform.GetComponent(typeof(GridCaseImgGUI));
			var tmpImg = cordeImg1Text;

			// Maps loop index i to texture i+1. Index 0 has no case and keeps cordeImg1Text.
			switch(i){
				case 1:
					tmpImg = cordeImg2Text;
					break;
				case 2:
					tmpImg = cordeImg3Text;
					break;
				case 3:
					tmpImg = cordeImg4Text;
					break;
				case 4:
					tmpImg = cordeImg5Text;
					break;
				case 5:
					tmpImg = cordeImg6Text;
					break;
				case 6:
					tmpImg = cordeImg7Text;
					break;
				case 7:
					tmpImg = cordeImg8Text;
					break;
				case 8:
					tmpImg = cordeImg9Text;
					break;
				case 9:
					tmpImg = cordeImg10Text;
					break;
				case 10:
					tmpImg = cordeImg11Text;
					break;
				case 11:
					tmpImg = cordeImg12Text;
					break;

			}

			tmpAnswerGameObjectScript.SetImg(tmpImg);
			tmpAnswerGameObjectScript.SetShowHideInterval(0.2f);
			tmpAnswerGameObjectScript.SetPositionZ(7);

			tmpAnswerGameObjectScript.SetImgShowingType("growing");

			Rect cordeImgPixelInset = new Rect(0, 0, 300, 275);
			
			tmpAnswerGameObjectScript.SetPixelInset(cordeImgPixelInset);

			// Slot [1] holds the script. Slot [0] holds the object.
			cordeArrayInfo[1] = tmpAnswerGameObjectScript;

			//add corde textures
			cordeImgArray[cordeImgArray.length] = cordeArrayInfo;

		}

	}

	/// <summary>
	/// Builds 12 cpu images the same way, sized 294x212 with a faster 0.01 show/hide interval.
	/// </summary>
	public virtual void CreateCPUArray()
	{
		for(int i = 0;i<12;i++)
		{
			var tmpAnswerGameObject = (GameObject)Object.Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position, GridCaseImgGUIPrefab.transform.rotation);
			var cpuArrayInfo = new Array();
			cpuArrayInfo[0] = tmpAnswerGameObject;
			
			var tmpAnswerGameObjectScript = (GridCaseImgGUI) tmpAnswerGameObject.transform.GetComponent(typeof(GridCaseImgGUI));
			// Index 0 keeps cpuImg1Text. Cases 1-11 select cpuImg2Text to cpuImg12Text.
			var tmpImg = cpuImg1Text;

			switch(i){
				case 1:
					tmpImg = cpuImg2Text;
					break;
				case 2:
					tmpImg = cpuImg3Text;
					break;
				case 3:
					tmpImg = cpuImg4Text;
					break;
				case 4:
					tmpImg = cpuImg5Text;
					break;
				case 5:
					tmpImg = cpuImg6Text;
					break;
				case 6:
					tmpImg = cpuImg7Text;
					break;
				case 7:
					tmpImg = cpuImg8Text;
					break;
				case 8:
					tmpImg = cpuImg9Text;
					break;
				case 9:
					tmpImg = cpuImg10Text;
					break;
				case 10:
					tmpImg = cpuImg11Text;
					break;
				case 11:
					tmpImg = cpuImg12Text;
					break;

			}

			tmpAnswerGameObjectScript.SetImg(tmpImg);
			tmpAnswerGameObjectScript.SetShowHideInterval(0.01f);
			tmpAnswerGameObjectScript.SetPositionZ(7);

			tmpAnswerGameObjectScript.SetImgShowingType("growing");

			Rect cpuImgPixelInset = new Rect(0, 0, 294, 212);
			
			tmpAnswerGameObjectScript.SetPixelInset(cpuImgPixelInset);

			cpuArrayInfo[1] = tmpAnswerGameObjectScript;

			//add cpu textures
			cpuImgArray[cpuImgArray.length] = cpuArrayInfo;
		}

	}

	/// <summary>
	/// While the quit dialog flag is set, Update ignores taps and OnGUI hides the overlay messages.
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
	/// Runs the tutorial phase until 4 s after the countdown starts, then the timed phase. In every
	/// phase it checks whether the 2-second end window has passed.
	/// </summary>
	public virtual void Update() {
		Touch tmpTouch;

		if(!isShowingTutorial)
		{
			// startTime = 0 means the round has not started, so the first game-phase frame starts
			// the 60-second clock.
			if(startTime == 0)
				startTime = Time.time;

			if(!levelIsDone)
			{
				//iphone start
				if (Input.touchCount > 0 && !isShowingQuitDialog && !clickLocked)
				{
					// Only the first touch is read, and only on the Began phase, so holding a
					// finger down does not repeat the check.
					tmpTouch = Input.touches [0];
					
					if (tmpTouch.phase == TouchPhase.Began)
					{
						StartCoroutine(CheckAnswer(tmpTouch.position.x, tmpTouch.position.y));
					}
				}
				
				//computer start
				if (Input.GetMouseButtonDown(0) && Input.touchCount == 0 && !isShowingQuitDialog && !clickLocked)
				{
					// The mouse path runs only when there are no touches, so a touch also reported
					// as a mouse click is not checked twice.
					StartCoroutine(CheckAnswer(Input.mousePosition.x, Input.mousePosition.y));
				}

				// Spawns the table and the first level once. After that, CheckAnswer starts each
				// new level.
				if(needToSpawnTable)
				{
					StartCoroutine(SpawnStartingImages());
					StartCoroutine(GenerateLevel());

					//un seul spawn
					needToSpawnTable = false;
				}
			}
			
			// Rounding ends the round once elapsed time rounds to 60. For example, at 59.6 s: 60 -
			// 60 = 0.
			var tmpTimer = timerTime - Mathf.Round(Time.time -startTime);

			//levelEnded
			if(tmpTimer <= 0 && !levelIsDone)
			{
				levelIsDone = true;
				//alert score board
				StartCoroutine(LastHiding());
				
			}
		}
		else{
		
			//Start click
			if (Input.touchCount > 0)
			{
				
				// The start button reacts on release (touch Ended, or mouse button up), unlike
				// in-game taps, which react on press.
				tmpTouch = Input.touches [0];
				
				if (tmpTouch.phase ==  TouchPhase.Ended)
				{
					
					if(instantiatedStartButtonScript.isClickInImage(tmpTouch.position.x, tmpTouch.position.y))
					{
						

		
						instantiatedStartButtonScript.HideImg();
						StartCoroutine(StartCountDown());
					}
				}
			}
			
			//Start click
			if(Input.GetMouseButtonUp(0) && Input.touchCount == 0)
			{
				if(instantiatedStartButtonScript.isClickInImage(Input.mousePosition.x, Input.mousePosition.y))
				{
					instantiatedStartButtonScript.HideImg();
					StartCoroutine(StartCountDown());
				}
			}
	
			//hide tutorial and show cpu
			if(showCountdownStartTime > 0 && (Time.time - showCountdownStartTime) >4)
			{
				// Four seconds covers the 3, 2, 1 and "GO !" labels that OnGUI draws before the
				// game phase takes over.
				gameManagerScript.ChangeMusic(gameManagerScript.GetLevelLoopAudio(),0,0.65f);
				isShowingTutorial = false;
			}
	
			// Starts the demo only before the countdown, and only once.
			if(showCountdownStartTime == 0 && !tutorialCoroutineStarted)
			{
				StartCoroutine(ShowTutorial());
				tutorialCoroutineStarted = true;
			}
		}


		// Waits 2 s after LastHiding so the "TIME IS UP!" label is shown first.
		if(levelIsDoneTime > 0 && (Time.time - levelIsDoneTime) > 2 && !hasShownScoreBoard)
		{
			hasShownScoreBoard = true; 

			// The level manager receives values in this fixed order: correct points, bonus points,
			// total, completed count, failed count, bonus count.
			var tmpPoints = new Array(new object[]{amountOfPtsCorrect, amountOfPtsBonus, currentPoints, amountOfLevelCompleted, amountOfLevelFailed, amountOfBonus});
			levelManagerScript.SetPointsInfo(tmpPoints);
			levelManagerScript.ShowScoreBoard();
		}
	}
	

	
	/// <summary>
	/// Shows the table and rope strip, then after 0.2 s the three off-screen backdrops.
	/// </summary>
	public virtual IEnumerator SpawnStartingImages() 
	{
		tableObjScript.ShowImg();
		cordeObjScript.ShowImg();
		
		yield return new WaitForSeconds(0.2f);

		blackScreen1ObjScript.ShowImg();
		blackScreen2ObjScript.ShowImg();
		blackScreen3ObjScript.ShowImg();
	}
	
	
	
	
	/// <summary>
	/// Locks clicks, waits 0.2 s, then places 1-3 cpu images and 3 rope images, exactly one of
	/// which matches a shown cpu image.
	/// </summary>
	public virtual IEnumerator GenerateLevel() 
	{
		clickLocked = true;
		
		int i = 0;
		// Reset before the wait, so a level that is skipped because time ran out still leaves 1.
		numberOfScreenToSpawn = 1;
		
		yield return new WaitForSeconds(0.2f);

		if(!levelIsDone)
		{
			//define number of cpuScreens
			var winLoss = amountOfLevelCompleted - amountOfLevelFailed;
			
			if(winLoss > 2)
				numberOfScreenToSpawn = 2;
				
			if(winLoss > 6)
				numberOfScreenToSpawn = 3;
				
			//generate random position
			cpuPositionArray = new Array();
			
			for(i = 0;i<numberOfScreenToSpawn;i++)
			{
				var tmpPos = -1;
				
				// The -1 sentinel forces at least one draw. Redrawing on repeats keeps the picks
				// distinct. Random.Range with ints returns 0-11.
				while(tmpPos == -1 || IsInArray(cpuPositionArray, tmpPos))
				{
					tmpPos = Random.Range(0,12);
				}
				
				cpuPositionArray[cpuPositionArray.length] = tmpPos;
				
			}

			//generate cordePosition
			var tmpRopePosition = new Array();


			// Chooses which rope slot (0-2) will carry the correct image.
			var rndRopePos = Random.Range(0,3);

			for(i = 0;i<3;i++)
			{
				var tmpRopePos = -1;
				
				// Random draws avoid every shown cpu index and earlier ropes, so only the replaced
				// slot below can match.
				while(tmpRopePos == -1 || IsInArray(cpuPositionArray, tmpRopePos) || IsInArray(tmpRopePosition, tmpRopePos))
				{
					tmpRopePos = Random.Range(0,12);
				}

				// Example: cpu [4], rndRopePos 1. Slot 0 draws 7, slot 1's draw is replaced by 4,
				// and slot 2 must avoid 4 and 7, so the three ropes stay distinct.
				if(i == rndRopePos)
				{
					var rndPos = Random.Range(0,cpuPositionArray.length);
					tmpRopePos = (int)cpuPositionArray[rndPos];
				}

				tmpRopePosition[tmpRopePosition.length] = tmpRopePos;
			}
	
			//place rope
			for(i = 0;i<tmpRopePosition.length;i++)
			{
				// Rope slot i shows the rope image whose index was drawn i-th.
				var tmpRopePosValue = (int)tmpRopePosition[i];
				var cordeArrayInfo = cordeImgArray[tmpRopePosValue] as Array;
				var cordeScript = cordeArrayInfo[1] as GridCaseImgGUI;

				switch(i){
					case 0:
						cordeScript.SetPixelInset(firstRopePosition);
						break;
					case 1:
						cordeScript.SetPixelInset(secondRopePosition);
						break;
					case 2:
						cordeScript.SetPixelInset(thirdRopePosition);
						break;
				}
				
				cordeScript.ShowImg();
				
			}

			//place cpu and corde
			for(i = 0;i<cpuPositionArray.length;i++)
			{
				// The i-th chosen cpu goes to screen slot i, so with one screen only the first
				// slot gets an image over its backdrop.
				var tmpCpuPosValue = (int)cpuPositionArray[i];
				var cpuArrayInfo = cpuImgArray[tmpCpuPosValue] as Array;
				var cpuScript = cpuArrayInfo[1] as GridCaseImgGUI;

				switch(i){
					case 0:
						cpuScript.SetPixelInset(firstScreenPosition);
						break;
					case 1:
						cpuScript.SetPixelInset(secondScreenPosition);
						break;
					case 2:
						cpuScript.SetPixelInset(thirdScreenPosition);
						break;
				}
				

				cpuScript.ShowImg();
				
			}
		}

		clickLocked = false;
	}
	
	/// <summary>
	/// Linear search. object.Equals compares the boxed ints stored in the Array by value, so a
	/// stored 4 matches an int 4.
	/// </summary>
	public virtual bool IsInArray(Array tmpArray, int tmpValue) 
	{
		var tmpBool = false;
		
		for(int j = 0;j<tmpArray.length;j++)
		{		
			object currentArrayValue = tmpArray[j];
			

			if(object.Equals(currentArrayValue, tmpValue))
			{
				tmpBool = true;
				break;
			}
			
		}
		
		return tmpBool;
	}
	
	
	
	/// <summary>
	/// Hit-tests all 12 rope images. A hit is correct when its index is in cpuPositionArray. Either
	/// way, it shows feedback for 0.5 s, hides all images, waits 0.2 s and starts the next level.
	/// </summary>
	public virtual IEnumerator CheckAnswer(float xpos, float ypos) 
	{
		clickLocked = true;
		
		int i = 0;
		for(i = 0;i<cordeImgArray.length;i++)
		{
			var cordeArrayInfo = cordeImgArray[i] as Array;
			var cordeScript = cordeArrayInfo[1] as GridCaseImgGUI;
			
			if(cordeScript.isClickInImage(xpos, ypos))
			{
				if(IsInArray(cpuPositionArray,i))
				{
					// The completed count and streak must be updated before addPointsCalculation,
					// which reads both.
					amountOfLevelCompleted += 1;
					amountOfCompleteInARow += 1;
					addPointsCalculation();
					failedLastLevel = false;
					StartCoroutine(ShowSuccessImg());
					
					yield return new WaitForSeconds(0.5f);
					HideAllImg();
					
					yield return new WaitForSeconds(0.2f);
					StartCoroutine(GenerateLevel());
					
				}
				else
				
				{
					
					// A wrong tap resets the streak, so the bonus milestones count again from 1.
					failedLastLevel = true;
					amountOfCompleteInARow = 0;

					amountOfLevelFailed += 1;
					StartCoroutine(ShowErrorImg());
					
					yield return new WaitForSeconds(0.5f);
					HideAllImg();
					
					yield return new WaitForSeconds(0.2f);
					StartCoroutine(GenerateLevel());
				}
			}
		}
		
		clickLocked = false;
	}
	
	/// <summary>
	/// Array.splice removes the one element at tmpPos and shifts later elements down.
	/// </summary>
	public virtual void RemoveFromArray(int tmpPos, Array tmpArray) 
	{
		tmpArray.splice(tmpPos, 1);
	}
	
	/// <summary>
	/// Resets every one of the 24 pair images to the "growing" showing type before hiding it.
	/// </summary>
	public virtual void HideAllImg() 
	{
		Array cordeArrayInfo;
		GridCaseImgGUI cordeScript;
		int i;
		for(i = 0;i<cordeImgArray.length;i++)
		{			
			cordeArrayInfo = cordeImgArray[i] as Array;
			cordeScript = cordeArrayInfo[1] as GridCaseImgGUI;
			
			
			cordeScript.SetImgShowingType("growing");
			cordeScript.HideImg();
		}
		
		for(i = 0;i<cpuImgArray.length;i++)
		{			
			cordeArrayInfo = cpuImgArray[i] as Array;
			cordeScript = cordeArrayInfo[1] as GridCaseImgGUI;
			
			cordeScript.SetImgShowingType("growing");
			cordeScript.HideImg();
		}
	}
	
	/// <summary>
	/// Switches to the menu music, waits 0.4 s, then hides everything and starts the 2-second end
	/// window.
	/// </summary>
	public virtual IEnumerator LastHiding() 
	{
		gameManagerScript.ChangeMusic(gameManagerScript.GetMenuLoopAudio(),0.3f,0.65f);
		yield return new WaitForSeconds(0.4f);
		
		tableObjScript.HideImg();
		cordeObjScript.HideImg();
		blackScreen1ObjScript.HideImg();
		blackScreen2ObjScript.HideImg();
		blackScreen3ObjScript.HideImg();
		
		HideAllImg();
		levelIsDoneTime = Time.time;
		if(gameManagerScript.GetIsSoundOn()) finishTimeAudio.Play();
	}
	
	/// <summary>
	/// Shows the check mark for 0.5 s and plays the positive sound only when sound is on.
	/// </summary>
	public virtual IEnumerator ShowSuccessImg() 
	{
		gridImgSuccessScript.ShowImg();
		if(gameManagerScript.GetIsSoundOn()) positiveAudio.Play();
		yield return new WaitForSeconds(0.5f);
		gridImgSuccessScript.HideImg();
	}
	
	/// <summary>
	/// Shows the error mark for 0.5 s and plays the negative sound only when sound is on.
	/// </summary>
	public virtual IEnumerator ShowErrorImg() 
	{
		gridImgErrorScript.ShowImg();
		if(gameManagerScript.GetIsSoundOn()) negativeAudio.Play();
		yield return new WaitForSeconds(0.5f);
		gridImgErrorScript.HideImg();
	}
	
	/// <summary>
	/// Passes no track to ChangeMusic, clears the board and the tutorial hand and circles, then
	/// waits 0.3 s before the beeps and the countdown timestamp.
	/// </summary>
	public virtual IEnumerator StartCountDown() 
	{
		startIsClicked = true;
		
		gameManagerScript.ChangeMusic(null,0.6f,0.65f);
		yield return new WaitForSeconds(0.4f);
		tableObjScript.HideImg();
		cordeObjScript.HideImg();
		blackScreen1ObjScript.HideImg();
		blackScreen2ObjScript.HideImg();
		blackScreen3ObjScript.HideImg();
		
		HideAllImg();
		
		
		handClickImgScript.HideImg();
		circleClickImgScript.HideImg();
		circleClickImgMiddleScript.HideImg();
		circleClickImgSmallScript.HideImg();
		
		
		yield return new WaitForSeconds(0.3f);
		if(gameManagerScript.GetIsSoundOn()) startBeepsAudio.Play();
		// From here OnGUI draws the countdown, and Update ends the tutorial 4 s later.
		showCountdownStartTime = Time.time;
		
	}
	
	
	/// <summary>
	/// Loops a demo until the start click. Each pass generates a level, moves the hand to the
	/// correct rope, pulses circles at the fingertip and shows the success mark.
	/// </summary>
	public virtual IEnumerator ShowTutorial() 
	{
		StartCoroutine(SpawnStartingImages());
		var handPixelInset = handClickImgScript.GetOriginalPixelInset();
		Rect circlePixelInset = new Rect();

		var handMovementSpeed = 650;
		
		// These initial values are overwritten once the hand reaches a rope.
		var handFingerX = handPixelInset.x + (handPixelInset.width / 3);
		var handFingerY = handPixelInset.y + handPixelInset.height;
		
		//level 1
		handPixelInset.x = screenStartingX + (screenWidth / 2 - (handPixelInset.width / 2.5f));
		// Starts the hand near the middle of the play area, offset by its own height.
		handPixelInset.y = screenHeight / 2 - handPixelInset.height;
		
		handPixelInset.width = 150;
		handPixelInset.height = 150;
		
		handClickImgScript.SetPixelInset(handPixelInset);
		
		handClickImgScript.ShowImg();
		
		// Re-reads the stored inset so the movement below starts from what the image component
		// holds.
		handPixelInset = handClickImgScript.GetOriginalPixelInset();
		
		while(!startIsClicked)
		{
			if(!startIsClicked)
			{
				// GenerateLevel needs 0.2 s to place images, which finishes within the 0.8 s wait
				// below.
				StartCoroutine(GenerateLevel());
			}
			yield return new WaitForSeconds(0.8f);
			
			
			for(int i = 0;i<cordeImgArray.length;i++)
			{
				var cordeArrayInfo = cordeImgArray[i] as Array;
				var cordeScript = cordeArrayInfo[1] as GridCaseImgGUI;
				// A showing rope whose index is in cpuPositionArray is the correct rope. The break
				// stops at the first one found.
				if(cordeScript.IsShowing() && IsInArray(cpuPositionArray,i))
				{
					if(!startIsClicked)
					{
					
						var ropeImgPixelInset = cordeScript.GetOriginalPixelInset();
						
						//move hand towards rope
						var destinationX = ropeImgPixelInset.x + (ropeImgPixelInset.width/2) - (handPixelInset.width / 2.2f);
						// Aims so the hand's top edge lands on the rope's center, with the hand
						// shifted left by width/2.2.
						var destinationY = ropeImgPixelInset.y + (ropeImgPixelInset.height/2) - (handPixelInset.height);
						
						var xDistance = Mathf.Abs(handPixelInset.x - destinationX);
						var yDistance = Mathf.Abs(handPixelInset.y - destinationY);
						var xIsSmaller = false;
						
						if(handPixelInset.x <= destinationX)
							xIsSmaller = true;
						else
							xIsSmaller = false;
						
						
						// Splits the Manhattan distance, then scales the larger share to 1.
						// Example: dx 300, dy 100 gives 0.75 and 0.25, so x becomes 1 and y
						// becomes 0.333.
						var totalDistance = xDistance + yDistance;
						var xPercent = xDistance / totalDistance;
						var yPercent = yDistance / totalDistance;
						
						if(xPercent >= 0.5f)
						{
							yPercent = (yPercent / xPercent) * 1;
							xPercent = 1;
						}
						else
						{
							xPercent = (xPercent / yPercent) * 1;
							yPercent = 1;
						}
						
						// Signs are applied after scaling, so both components point from the hand
						// toward the destination.
						if(handPixelInset.x > destinationX)
							xPercent = -xPercent;
						
						if(handPixelInset.y > destinationY)
							yPercent = -yPercent;
						
						
						// Stops within 10 px on both axes, or as soon as x passes the destination
						// (the xIsSmaller checks below).
						while(Mathf.Abs(handPixelInset.x - destinationX) > 10 || Mathf.Abs(handPixelInset.y - destinationY) >10)
						{
							
							if(xIsSmaller)
							{
								if(handPixelInset.x > destinationX)
								{
									break;
								}
							
							}
							else{
								if(handPixelInset.x < destinationX)
								{
									break;
								}
							}
								
							// Moves 650 px/s along the dominant axis, frame-rate independent
							// through Time.deltaTime. One step per frame via yield return null.
							var amountXToMove = (handMovementSpeed * Time.deltaTime) * xPercent;
							var amountYToMove = (handMovementSpeed * Time.deltaTime) * yPercent;
							
							handPixelInset.x = handPixelInset.x + amountXToMove;
							handPixelInset.y = handPixelInset.y + amountYToMove;
							
							
							
							handPixelInset.width = 150;
							handPixelInset.height = 150;
							
							
							handClickImgScript.SetPixelInset(handPixelInset);
							handClickImgScript.UpdateImgView();
							
							
							// Reads the inset back after each step so the next step continues from
							// the stored position.
							handPixelInset = handClickImgScript.GetOriginalPixelInset();
	
							yield return null;
						}
						
						//animate click
						handFingerX = handPixelInset.x + (handPixelInset.width / 2.5f);
						// The fingertip point is 2/5 across the hand and at its top edge, where
						// both circles are centered.
						handFingerY = handPixelInset.y + handPixelInset.height;
						
						// Six 0.02 s steps. The small circle grows from 16 to 116 and the middle
						// one from 64 to 164.
						for(int j = 0;j<6;j++)
						{
							
							if(!startIsClicked)
							{

								
								circleClickImgSmallScript.HideImg();
								circleClickImgMiddleScript.HideImg();
								
								circlePixelInset.width = 16 + (j * 20);
								circlePixelInset.height = 16 + (j * 20);
								
								// The size is set first so GetWidthInScreen and GetHeightInScreen
								// return the new size, which is then used to center the circle on
								// the fingertip.
								circleClickImgSmallScript.SetPixelInset(circlePixelInset);
								circlePixelInset.x = handFingerX - (circleClickImgSmallScript.GetWidthInScreen() / 2);
								circlePixelInset.y = handFingerY - (circleClickImgSmallScript.GetHeightInScreen() / 2);
								circleClickImgSmallScript.SetPixelInset(circlePixelInset);
								
								circleClickImgSmallScript.ShowImg();
								
								
								circlePixelInset.width = 64 + (j * 20);
								circlePixelInset.height = 64 + (j * 20);
								
								circleClickImgMiddleScript.SetPixelInset(circlePixelInset);
								circlePixelInset.x = handFingerX - (circleClickImgMiddleScript.GetWidthInScreen() / 2);
								circlePixelInset.y = handFingerY - (circleClickImgMiddleScript.GetHeightInScreen() / 2);
								circleClickImgMiddleScript.SetPixelInset(circlePixelInset);
								
								circleClickImgMiddleScript.ShowImg();

								
								yield return new WaitForSeconds(0.02f);
							}
						}
						
						yield return new WaitForSeconds(0.1f);
						
						// Clears the click ripple before the success mark shows.
						circleClickImgScript.HideImg();
						circleClickImgMiddleScript.HideImg();
						circleClickImgSmallScript.HideImg();
					}
					break;
				}

			}

			yield return new WaitForSeconds(0.15f);
			
			// Each delay is followed by a startIsClicked check, so a start click partway through
			// skips the remaining feedback.
			if(!startIsClicked)
				StartCoroutine(ShowSuccessImg());
				
			
			yield return new WaitForSeconds(0.5f);
			if(!startIsClicked)
				HideAllImg();
			
			yield return new WaitForSeconds(0.2f);
		}
		
	}
	
	
	
	
	/// <summary>
	/// Base points come from the level's screen count: 7, 15 or 25. Example: one screen on a
	/// 3-streak gives 7 + 7 = 14, and 14 becomes the "+N" shown.
	/// </summary>
	public virtual void addPointsCalculation() 
	{
		var tmpAddedPoints = 0;

		switch(numberOfScreenToSpawn)
		{
		
			case 1:
				tmpAddedPoints = 7;

				break;
			case 2:
				tmpAddedPoints = 15;
				break;
			case 3:
				tmpAddedPoints = 25;
				break;
		
		}
		amountOfPtsCorrect += tmpAddedPoints;

		// Bonuses apply only at exact streak counts (3, 5, 10 and every 5 up to 30). A streak of
		// 4, or one above 30, adds nothing.
		if(amountOfCompleteInARow == 3)
		{
			tmpAddedPoints += 7;

			amountOfPtsBonus += 7;
			amountOfBonus += 1;
			showInARowTime = Time.time;
		}else if(amountOfCompleteInARow == 5)
		{
			tmpAddedPoints += 15;

			amountOfPtsBonus += 15;
			amountOfBonus += 1;
			showInARowTime = Time.time;
		}else if(amountOfCompleteInARow == 10)
		{
			tmpAddedPoints += 30;

			amountOfPtsBonus += 30;
			amountOfBonus += 1;
			showInARowTime = Time.time;
		}else if(amountOfCompleteInARow == 15)
		{
			tmpAddedPoints += 45;

			amountOfPtsBonus += 45;
			amountOfBonus += 1;
			showInARowTime = Time.time;
		}else if(amountOfCompleteInARow == 20)
		{
			tmpAddedPoints += 60;

			amountOfPtsBonus += 60;
			amountOfBonus += 1;
			showInARowTime = Time.time;
		}else if(amountOfCompleteInARow == 25)
		{
			tmpAddedPoints += 75;

			amountOfPtsBonus += 75;
			amountOfBonus += 1;
			showInARowTime = Time.time;
		}else if(amountOfCompleteInARow == 30)
		{
			tmpAddedPoints += 90;

			amountOfPtsBonus += 90;
			amountOfBonus += 1;
			showInARowTime = Time.time;
		}
		
		// Starts the 2-second "+N" display window read by OnGUI.
		singleAddedPoints = tmpAddedPoints;
		showScoreUntilTime = Time.time + showScoreInterval;
		currentPoints += tmpAddedPoints;
	}
	
	
	public virtual void OnGUI() {
		
		//Base screen measurement
		float scaleX = (screenWidth / nativeHorizontalResolution) * 1.5f;
		// The GUI matrix scales by 1.5 times the area ratio. Rect positions are multiplied by
		// 1/scale so they land in real pixels, while the sizes given remain in scaled GUI units.
		float scaleY = (screenHeight / nativeVerticalResolution) * 1.5f;
		
		//Set the GUI matrix so the GUI will be scaled in all screen resolutions
		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(scaleX, scaleY, 1)); 
		
		
		// 75 * scaleY * (1 / scaleY) reduces to 75 GUI units, which the matrix then scales.
		GUI.Label(new Rect((screenStartingX + screenWidth - (200 * (screenWidth / nativeHorizontalResolution))) * (1 / scaleX), 75 * scaleY * (1 / scaleY), 150, 65), "Visual", guiFontStyleWhite);

		if(!isShowingTutorial)
		{
			
			//Score BG
			var originalImgWidth = 400f;
			var originalImgHeight = 150f;
			
			//portrait first
			var tmpWidth = 0f;
			var tmpHeight = 0f;
			
			//portrait
			if(screenWidth < screenHeight)
			{
				// Same aspect-preserving scaling as Awake, for the 400x150 score background.
				tmpWidth = originalImgWidth * (screenWidth / nativeHorizontalResolution);
				tmpHeight = (originalImgHeight / originalImgWidth) * tmpWidth;
			}
			//landscape
			else
			{
				tmpHeight = originalImgHeight * (screenHeight / nativeVerticalResolution);
				tmpWidth = (originalImgWidth /originalImgHeight) * tmpHeight;
			}
			
			
			
			GUI.DrawTexture(new Rect((screenStartingX + screenWidth - tmpWidth) * (1 / scaleX), 1450 * (screenHeight / nativeVerticalResolution) * (1 / scaleY), tmpWidth * (1 / scaleX), tmpHeight * (1 / scaleX)), scoreBG);
			
			
			//Score

			
			var scoreSlotWidth = 190;
			
			// Widens the score slot by 38 for each digit beyond the first, so it stays
			// right-aligned. Example: 125 gives 190 + 76 = 266.
			if(currentPoints >9)
			{
				scoreSlotWidth += 38;
			}
			
			if(currentPoints >99)
			{
				scoreSlotWidth += 38;
			}
			
			if(currentPoints >999)
			{
				scoreSlotWidth += 38;
			}
	
			GUI.Label(new Rect((screenStartingX + screenWidth - (scoreSlotWidth * (tmpWidth/440))) * (1 / scaleX), (1450 * (screenHeight / nativeVerticalResolution) + tmpHeight/2 - (27.5f * (scaleY))) * (1 / scaleY), scoreSlotWidth, 65), (currentPoints +" W"), guiFontStyleWhite);

			
			
			//Score added Show Score after valid answer for a specific interval
			if(showScoreUntilTime > 0 && (Time.time < showScoreUntilTime))
			{
					
				var addedScoreSlotWidth = 190;
				
				// Same digit widening for the "+N" label, which is placed just left of the score
				// background.
				if(singleAddedPoints >9)
				{
					addedScoreSlotWidth += 38;
				}
				
				if(singleAddedPoints >99)
				{
					addedScoreSlotWidth += 38;
				}
				
				if(singleAddedPoints >999)
				{
					addedScoreSlotWidth += 38;
				}
		
				GUI.Label(new Rect((screenStartingX + screenWidth - tmpWidth - (addedScoreSlotWidth * (tmpWidth/440))) * (1 / scaleX), (1450 * (screenHeight / nativeVerticalResolution) + tmpHeight/2 - (27.5f * (scaleY))) * (1 / scaleY), addedScoreSlotWidth, 65), ("+ " + singleAddedPoints), guiFontStyleYellow);
				}
	
				
				
			
			
			//LITTLE ROBOT
			var originalImgLittleRobotWidth = 166f;
			var originalImgLittleRobotHeight = 198f;
			
			//portrait first
			var tmpLittleRobotWidth = 0f;
			var tmpLittleRobotHeight = 0f;
			
			
			
			//portrait
			if(screenWidth < screenHeight)
			{
				tmpLittleRobotWidth = originalImgLittleRobotWidth * (screenWidth / nativeHorizontalResolution);
				tmpLittleRobotHeight = (originalImgLittleRobotHeight / originalImgLittleRobotWidth) * tmpLittleRobotWidth;
			}
			//landscape
			else
			{
				tmpLittleRobotHeight = originalImgLittleRobotHeight * (screenHeight / nativeVerticalResolution);
				tmpLittleRobotWidth = (originalImgLittleRobotWidth /originalImgLittleRobotHeight) * tmpLittleRobotHeight;
			}

			// The clock image sits 5 reference units from the top-left of the play area. The time
			// label below is centered on it.
			GUI.DrawTexture(new Rect((screenStartingX + 5 * (screenWidth / nativeHorizontalResolution)) * (1 / scaleX), 5 * (screenHeight / nativeVerticalResolution) * (1 / scaleY), tmpLittleRobotWidth * (1 / scaleX), tmpLittleRobotHeight * (1 / scaleX)), clockImg);
			
				//Time
			var tmpTimeLeft = timerTime - Mathf.Round(Time.time -startTime);
			
			// Clamped because the round can run past zero before LastHiding hides the board.
			if(tmpTimeLeft < 0)
				tmpTimeLeft = 0;
		
					

			var tmpTimeSlotWidth = 50;
			
			// A single digit halves the slot width to 25 so the number stays centered on the
			// clock.
			if(tmpTimeLeft < 10)
			{
				tmpTimeSlotWidth += -25;
			}
			
			GUI.Label(new Rect((screenStartingX + 5 * (screenWidth / nativeHorizontalResolution) + (tmpLittleRobotWidth/2) - ((tmpTimeSlotWidth/2) * scaleX))* (1 / scaleX) , ((5 * (screenHeight / nativeVerticalResolution) + (tmpLittleRobotHeight/2) - (27.5f * scaleY)))* (1 / scaleY), tmpTimeSlotWidth, 55), (tmpTimeLeft + ""), guiFontStyleWhite);
			
			// Visible only during the 2 s between LastHiding and the scoreboard request.
			if(levelIsDoneTime > 0 && (Time.time - levelIsDoneTime) <= 2 && !isShowingQuitDialog)
			{
				GUI.Label(new Rect((screenStartingX + screenWidth / 2 - 250 * (screenWidth/nativeHorizontalResolution)) * (1 / scaleX), (screenHeight/2 - 80 * (screenHeight/nativeVerticalResolution)) * (1 / scaleY), 350, 80),"TIME IS UP!", guiBIGFontStyleWhite);
			}
			
			if(showInARowTime > 0 && (Time.time - showInARowTime) <= 0.5f && !isShowingQuitDialog)
			{
				var tmpInARowFontWidth = 400;
				
				// Two-digit streaks need 50 more units of label width.
				if(amountOfCompleteInARow > 9)
				{
					tmpInARowFontWidth += 50;
				}
				
				GUI.Label(new Rect((screenStartingX + screenWidth / 2 - 260 * (screenWidth/nativeHorizontalResolution)) * (1 / scaleX), (screenHeight/2 - 350 * (screenHeight/nativeVerticalResolution)) * (1 / scaleY), tmpInARowFontWidth, 80), (amountOfCompleteInARow + " IN A ROW!"), guiBIGFontStyleWhite);
			}
		}
		else{
			//Tutorial
			
			 scaleX = (screenWidth / nativeHorizontalResolution) * 1.5f;
			 // Recomputed here because the same matrix is needed for the tutorial texts, before it
			 // is doubled below.
			 scaleY = (screenHeight / nativeVerticalResolution) * 1.5f;
		
			//Set the GUI matrix so the GUI will be scaled in all screen resolutions
			GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(scaleX, scaleY, 1)); 
		
			if(showCountdownStartTime == 0)
			{
				
				GUI.Label(new Rect((screenStartingX + 20 * (screenWidth/nativeHorizontalResolution)) * (1 / scaleX), 75 * scaleY * (1 / scaleY), 220, 65), "Tutorial", guiFontStyleWhite);
				
				var startButtonDimension = instantiatedStartButtonScript.GetOriginalPixelInset();
				
				// Places the instruction line above the start button, derived from the button's
				// stored inset and Screen.height.
				GUI.Label(new Rect((screenStartingX + screenWidth / 2 - 395 * (screenWidth / nativeHorizontalResolution)) * (1/scaleX), (Screen.height - (startButtonDimension.y + startButtonDimension.height) - (85 * (Screen.height/nativeVerticalResolution))) * (1/scaleY), 900, 65), "Find the matching image" , guiFontStyleWhite);
			}
			
			// Doubles the scale to 3 for the large countdown text.
			scaleX = (screenWidth / nativeHorizontalResolution) * 3;
			scaleY = (screenHeight / nativeVerticalResolution) * 3;
		
			//Set the GUI matrix so the GUI will be scaled in all screen resolutions
			GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(scaleX, scaleY, 1)); 
			

			
			
			if(showCountdownStartTime > 0 && !isShowingQuitDialog){
				var tmpCountdown = "";
			
				var tmpTimeCountdownFontWidth = 0;
				// For example, 1.4 s after the start shows 3 - 1 = 2. From 3 s on, the value drops
				// below 1 and "GO !" shows until Update leaves the tutorial at 4 s.
				var countdownNumber = 3 - Mathf.Floor((Time.time - showCountdownStartTime));
				
				if(countdownNumber >= 1)
				{
					tmpCountdown = countdownNumber + "";
				}else{
						tmpCountdown = "GO !";
				}
				
				// Each character is given 80 units of width, so "3" is 80 wide and "GO !" is 320,
				// and the label is centered on the area's midpoint.
				tmpTimeCountdownFontWidth = (tmpCountdown.Length) * 80;
				GUI.Label(new Rect((screenStartingX + screenWidth / 2 - (tmpTimeCountdownFontWidth / 2) * (screenWidth / nativeHorizontalResolution)) * (1 / scaleX), (Screen.height / 2 - (240 * (screenWidth / nativeHorizontalResolution))) * (1 / scaleY), tmpTimeCountdownFontWidth, 160), tmpCountdown, guiBIGFontStyleWhite);
			}
		}
	}
}
