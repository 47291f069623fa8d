/*
 * Runs a timed cube-counting mini-game: piles of cube images are dropped above a calculator keypad
 * image, and the player types how many cubes there are by touch or mouse. Before play, a tutorial
 * coroutine keeps building small piles and moving a hand image over the keys to enter each answer
 * until the start button is released over; a three-second countdown then leads into a 60-second
 * round. During the round, every key press starts an answer check that scores the pile, clears it
 * and asks GenerateCubes for the next one. When time runs out, everything is hidden and the score
 * counters are handed to the level manager for its score board. Update, OnGUI and several
 * coroutines share the typed number, the current answer, the list of shown cubes and the
 * generateCubeDone and removeAllCubes flags, and SetLevelManager has to run before any code path
 * that uses gameManagerScript.
 */
using UnityEngine;
using UnityScript.Lang;
using System.Collections;

[System.Serializable]
public class Lab1Lev2Mng : MonoBehaviour {

	/// <summary>
	/// Prefab instantiated for every image in this game: pooled cubes, the calculator, the success
	/// and error icons, the hand and the click circles.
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

	public Texture cubeBlue;
	public Texture cubeGreen;
	public Texture cubeYellow;
	public Texture cubePurple;
	public Texture cubeRed;

	public Texture handClick;
	public Texture circleClick;

	public AudioSource startBeepsAudio;
	public AudioSource finishTimeAudio;
	public AudioSource positiveAudio;
	public AudioSource negativeAudio;
	
	/// <summary>
	/// Tutorial pointer images; ShowTutorial moves and pulses them, and StartCountDown hides them
	/// all.
	/// </summary>
	private GameObject handClickImg;
	private GridCaseImgGUI handClickImgScript;
	
	private GameObject circleClickImg;
	private GridCaseImgGUI circleClickImgScript;
	
	private GameObject circleClickImgMiddle;
	private GridCaseImgGUI circleClickImgMiddleScript;

	private GameObject circleClickImgSmall;
	private GridCaseImgGUI circleClickImgSmallScript;

	/// <summary>
	/// Reference portrait layout of 1080x1920; offsets and sizes below are given in these units and
	/// scaled to the fitted screen area.
	/// </summary>
	private float nativeHorizontalResolution = 1080;
	private float nativeVerticalResolution = 1920;

	private Transform instantiatedStartButton;
	private ButtonGUI instantiatedStartButtonScript;
	
	private GameObject instantiatedCalculator;
	private GridCaseImgGUI instantiatedCalculatorScript;
	
	/// <summary>
	/// Score counters. currentPoints is the sum of the base points (amountOfPtsCorrect) and the
	/// streak bonuses (amountOfPtsBonus).
	/// </summary>
	private int currentPoints;
	private int singleAddedPoints;
	/// <summary>
	/// Stored as floats; completed minus failed is the difficulty that GenerateNumberOfCubes uses.
	/// </summary>
	private float amountOfLevelCompleted;
	private float amountOfLevelFailed;
	private int amountOfCompleteInARow;
	private int amountOfBonus;
	
	private int amountOfPtsCorrect;
	private int amountOfPtsBonus;
	
	private bool failedLastCalculation;
	
	/// <summary>
	/// levelIsDone is set when the timer runs out; levelIsDoneTime is set later by LastHiding and
	/// starts the 2 s wait before the score board.
	/// </summary>
	private bool levelIsDone = false;
	private float levelIsDoneTime = 0;
	
	private GameObject gridImgError;
	private GridCaseImgGUI gridImgErrorScript;
	
	private GameObject gridImgSuccess;
	private GridCaseImgGUI gridImgSuccessScript;
	
	private GUIStyle guiFontStyleWhite;
	private GUIStyle guiFontStyleBlack;
	private GUIStyle guiBIGFontStyleWhite;
	private GUIStyle guiFontStyleYellow;
	
	/// <summary>
	/// Each "+N" pop-up stays up for showScoreInterval seconds after a correct answer.
	/// </summary>
	private float showScoreInterval = 2;
	private float showScoreUntilTime = 0;
	
	/// <summary>
	/// Left edge, width and height of the 9:16 area fitted into the screen by Awake.
	/// </summary>
	private float screenStartingX;
	private float screenWidth;
	private float screenHeight;
	
	private GameObject gameManager;
	private GameManager gameManagerScript;
	
	private GameObject levelManager;
	private LevelMng levelManagerScript;
	
	/// <summary>
	/// startTime stays 0 until the first Update after the tutorial ends, and the round lasts
	/// timerTime seconds from then.
	/// </summary>
	private float startTime = 0;
	private float timerTime = 60;
	
	/// <summary>
	/// Stays true through the tutorial and the countdown; Update clears it 4 s after the countdown
	/// starts.
	/// </summary>
	private bool isShowingTutorial = true;
	private float showCountdownStartTime = 0;
	private bool isShowingQuitDialog = false;
	
	private bool hasShownScoreBoard = false;
	
	private bool tutorialCoroutineStarted = false;
	private bool startIsClicked = false;
	
	/// <summary>
	/// Time the "IN A ROW" banner was triggered; OnGUI shows it for 0.5 s.
	/// </summary>
	private float showInARowTime = 0;
	
	
	/// <summary>
	/// Calculator rectangle as reported back by GetOriginalPixelInset, in pixel-inset coordinates
	/// with y growing upward. GenerateCubes, GetNumberClicked and OnGUI all place things from it.
	/// </summary>
	private Rect calcPixelInset;
	
	
	private bool failedLastLevel = false;
	
	
	private Array cubeTextureArray;
	
	/// <summary>
	/// 25 reusable [GameObject, GridCaseImgGUI] pairs handed out in turn by GetCube; starting at -1
	/// makes the first call return index 0.
	/// </summary>
	private Array cubePool = new Array();
	private int cubeLastPosition = -1;
	
	/// <summary>
	/// Set when the timed round begins so its first frame shows the calculator and spawns the first
	/// pile.
	/// </summary>
	private bool needToSpawnCalc = true;
	
	/// <summary>
	/// Digits entered so far, as text; OnGUI draws it on the calculator display and
	/// CheckCubeAnswers parses it.
	/// </summary>
	private string numberSelected = string.Empty;
	/// <summary>
	/// Pool entries currently shown, so they can be hidden together.
	/// </summary>
	private Array cubesInfo;
	
	/// <summary>
	/// Cube count of the current pile. The digit-splitting loop in ShowTutorial reduces it to 0.
	/// </summary>
	private int numberOfCubesAnswer = 0;
	
	/// <summary>
	/// Tells a running GenerateCubes to stop adding cubes; GenerateCubes resets it to false before
	/// it starts spawning.
	/// </summary>
	private bool removeAllCubes = false;
	
	/// <summary>
	/// False while a pile is scheduled or being built; CheckCubeAnswers waits until it is true
	/// again.
	/// </summary>
	private bool generateCubeDone = true;
	
	//set all variables in the level manager, call back when the instantiation of the object is done
	public virtual void SetLevelManager(GameObject tmpLevelManager){
		
		levelManager = tmpLevelManager;
		levelManagerScript = levelManager.GetComponent<LevelMng>();
		
		// The game manager is reached only through the level manager; its music and sound-on calls
		// are made without null checks by the tutorial's success icon and by StartCountDown.
		gameManager = levelManagerScript.GetGameManager();
		gameManagerScript = gameManager.GetComponent<GameManager>();
		
	}
	
	
	/// <summary>
	/// Builds the text styles, fits the play area to the screen and creates the cube pool and every
	/// image object before the first Update.
	/// </summary>
	public virtual void Awake () {
		
		// Stops the beeps here so they are heard only when StartCountDown plays them.
		startBeepsAudio.Stop();
		cubesInfo = new Array();
		
		// OnGUI only draws with explicit rectangles, so the GUI layout pass is turned off.
		useGUILayout = false;
		guiFontStyleWhite = new GUIStyle();
		guiFontStyleWhite.font = textFont;
		guiFontStyleWhite.normal.textColor = new Color(1,1,1);
		
		guiFontStyleBlack = new GUIStyle();
		guiFontStyleBlack.font = textFont;
		guiFontStyleBlack.normal.textColor = new Color(0,0,0);
		
		
		guiBIGFontStyleWhite = new GUIStyle();
		guiBIGFontStyleWhite.font = textBigFont;
		guiBIGFontStyleWhite.normal.textColor = new Color(1,1,1);
		
		
		guiFontStyleYellow = new GUIStyle();
		guiFontStyleYellow.font = textFont;
		guiFontStyleYellow.normal.textColor = new Color(1,0.82353f,0);
		
		// Has to be filled before CreateCubePool below, which picks each cube's texture from it.
		cubeTextureArray = new Array(new object[]{cubeBlue, cubeGreen, cubeYellow, cubePurple, cubeRed});
		
		// Fits a 9:16 area. In portrait it takes the full screen width, e.g. 720x1280 gives 720 by
		// 1280; otherwise it takes the full height, e.g. 1920x1080 gives a height of 1080 and a
		// width of 607.5.
		if(Screen.width < Screen.height){
			screenWidth = (nativeHorizontalResolution * (Screen.width/nativeHorizontalResolution));
			screenHeight = ((nativeVerticalResolution / nativeHorizontalResolution) * screenWidth);
		}
		else{
			screenHeight = nativeVerticalResolution * (Screen.height/nativeVerticalResolution);
			screenWidth = ((nativeHorizontalResolution / nativeVerticalResolution) * screenHeight);
		}
		
		// Centres the area horizontally: for 1920x1080 it gives 960 - 303.75 = 656.25.
		screenStartingX = ((Screen.width / 2)) - (screenWidth / 2);
		
		
		CreateCubePool();
		
		// Success and error icons share one spot, 1300 reference units up the screen, and are
		// flashed by ShowSuccessImg and ShowErrorImg.
		gridImgError = (GameObject)Instantiate(GridCaseImgGUIPrefab,GridCaseImgGUIPrefab.transform.position,GridCaseImgGUIPrefab.transform.rotation);
		gridImgErrorScript = gridImgError.transform.GetComponent<GridCaseImgGUI>();
		gridImgErrorScript.SetShowHideInterval(0.1f);
		gridImgErrorScript.SetCenterX();
		gridImgErrorScript.SetPositionZ(10);
		gridImgErrorScript.SetPixelInset(new Rect(0,(1300 * (Screen.height/nativeVerticalResolution)),256,256));
		gridImgErrorScript.SetErrorImg();
		
		
		gridImgSuccess = (GameObject)Instantiate(GridCaseImgGUIPrefab,GridCaseImgGUIPrefab.transform.position,GridCaseImgGUIPrefab.transform.rotation);
		gridImgSuccessScript = gridImgSuccess.transform.GetComponent<GridCaseImgGUI>();
		gridImgSuccessScript.SetShowHideInterval(0.1f);
		gridImgSuccessScript.SetCenterX();
		gridImgSuccessScript.SetPositionZ(10);
		gridImgSuccessScript.SetPixelInset(new Rect(0,(1300 * (Screen.height/nativeVerticalResolution)),256,256));
		gridImgSuccessScript.SetCheckImg();
		
		instantiatedCalculator = (GameObject)Instantiate(GridCaseImgGUIPrefab,GridCaseImgGUIPrefab.transform.position,GridCaseImgGUIPrefab.transform.rotation);
		instantiatedCalculatorScript = instantiatedCalculator.GetComponent<GridCaseImgGUI>();
		instantiatedCalculatorScript.SetImg(calculatorTexture);
		instantiatedCalculatorScript.SetShowHideInterval(0.2f);
		instantiatedCalculatorScript.SetPositionZ(5);
		instantiatedCalculatorScript.SetNoBumping();
		instantiatedCalculatorScript.SetCenterX();
		// Calculator starts 450 reference units up; StartCountDown later moves it to 400.
		calcPixelInset = new Rect(0,(450 * (Screen.height/nativeVerticalResolution)),842,727);
		instantiatedCalculatorScript.SetPixelInset(calcPixelInset);
		// Reads the rectangle back from the image script so hit tests and cube placement use what
		// it actually stores after SetCenterX.
		calcPixelInset = instantiatedCalculatorScript.GetOriginalPixelInset();
		
		// Start button; Update starts the countdown when a press is released over it.
		instantiatedStartButton = (Transform)Instantiate(buttonGUI,buttonGUI.position,buttonGUI.rotation);
		instantiatedStartButtonScript = instantiatedStartButton.GetComponent<ButtonGUI>();
		instantiatedStartButtonScript.SetUnpressedImg(startUnpressed);
		instantiatedStartButtonScript.SetPressedImg(startPressed);
		instantiatedStartButtonScript.SetPixelInset(new Rect(0,(375 * (Screen.height/nativeVerticalResolution)),340,150));
		instantiatedStartButtonScript.ShowImg();
		
		// Hand and circles sit at Z 20, above the Z of 5 used for the calculator and the Z from 10
		// up used for icons and cubes.
		handClickImg = (GameObject)Instantiate(GridCaseImgGUIPrefab,GridCaseImgGUIPrefab.transform.position,GridCaseImgGUIPrefab.transform.rotation);
		handClickImgScript = handClickImg.transform.GetComponent<GridCaseImgGUI>();
		handClickImgScript.SetShowHideInterval(0.01f);
		handClickImgScript.SetPositionZ(20);
		handClickImgScript.SetImg(handClick);
		handClickImgScript.SetPixelInset(new Rect(0,0,150,150));
		
		
		circleClickImg = (GameObject)Instantiate(GridCaseImgGUIPrefab,GridCaseImgGUIPrefab.transform.position,GridCaseImgGUIPrefab.transform.rotation);
		circleClickImgScript = circleClickImg.transform.GetComponent<GridCaseImgGUI>();
		circleClickImgScript.SetShowHideInterval(0.01f);
		circleClickImgScript.SetPositionZ(20);
		circleClickImgScript.SetImg(circleClick);
		circleClickImgScript.SetPixelInset(new Rect(0,0,160,160));
		
		circleClickImgMiddle = (GameObject)Instantiate(GridCaseImgGUIPrefab,GridCaseImgGUIPrefab.transform.position,GridCaseImgGUIPrefab.transform.rotation);
		circleClickImgMiddleScript = circleClickImgMiddle.transform.GetComponent<GridCaseImgGUI>();
		circleClickImgMiddleScript.SetShowHideInterval(0.01f);
		circleClickImgMiddleScript.SetPositionZ(20);
		circleClickImgMiddleScript.SetImg(circleClick);
		circleClickImgMiddleScript.SetPixelInset(new Rect(0,0,112,112));
		
		circleClickImgSmall = (GameObject)Instantiate(GridCaseImgGUIPrefab,GridCaseImgGUIPrefab.transform.position,GridCaseImgGUIPrefab.transform.rotation);
		circleClickImgSmallScript = circleClickImgSmall.transform.GetComponent<GridCaseImgGUI>();
		circleClickImgSmallScript.SetShowHideInterval(0.01f);
		circleClickImgSmallScript.SetPositionZ(20);
		circleClickImgSmallScript.SetImg(circleClick);
		circleClickImgSmallScript.SetPixelInset(new Rect(0,0,64,64));
		
	}
	
	/// <summary>
	/// Instantiates 25 cubes once; GenerateNumberOfCubes returns at most 24, so one pile never
	/// needs the same pool entry twice.
	/// </summary>
	public virtual void CreateCubePool(){
		
		for(int x = 0; x < 25; x++){
			
			GameObject tmpCube = (GameObject)Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position, GridCaseImgGUIPrefab.transform.rotation);
			Array tmpArray = new Array();
			tmpArray[0] = tmpCube;
			
			GridCaseImgGUI tmpCubeScript = tmpCube.transform.GetComponent<GridCaseImgGUI>();
			
			// Random.Range with int bounds excludes the upper bound, so this picks index 0 to 4.
			// Each pooled cube keeps this texture for good.
			Texture tmpTexture = (Texture)cubeTextureArray[Random.Range(0,5)];
			tmpCubeScript.SetImg(tmpTexture);
			tmpCubeScript.SetShowHideInterval(0.1f);
			tmpCubeScript.SetImgShowingType("falling");
			
			tmpCubeScript.SetPixelInset(new Rect(0, 0, 160, 160));
			
			tmpArray[1] = tmpCubeScript;
			
			// Appends at the end of the pool.
			cubePool[cubePool.length] = tmpArray;
			
		}
		
	}
	
	/// <summary>
	/// Returns the next pool entry in turn and wraps after the last, e.g. a last position of 24
	/// gives 25, which is past the end, so index 0 is returned.
	/// </summary>
	public virtual Array GetCube(){
		
		int tmpCubePos = cubeLastPosition + 1;
		
		if(tmpCubePos > cubePool.length - 1){
			tmpCubePos = 0;
		}
		
		Array tmpCubeArray = (Array)cubePool[tmpCubePos];
		
		cubeLastPosition = tmpCubePos;
		
		return tmpCubeArray;
		
	}
	
	
	//declarations of callbacks from the level manager
	public virtual void QuitDialogClosed()
	{
		// While the quit dialog is open, Update ignores keypad input and OnGUI hides the number
		// and banners.
		isShowingQuitDialog = false;
	}
	public virtual void QuitDialogOpen()
	{
		isShowingQuitDialog = true;
	}
	
	/// <summary>
	/// Drives the game state each frame: tutorial input and timing before the round, keypad input
	/// and the timer during it, and the score board hand-off after it.
	/// </summary>
	public virtual void Update(){
		
		Touch tmpTouch;
		
		// -1 means no key this frame, 999 is the clear key, and 0 to 9 are digits.
		int tmpClicked = -1;


		if(isShowingTutorial==false){
			
			if(startTime == 0){
				// Starts the round clock on the first frame after the tutorial.
				startTime = Time.time;
			}
		
			if(!levelIsDone){
				// Only the first touch is read, and only in the frame it begins; mouse input is
				// read only when there are no touches, so one press is not taken by both paths.
				if(Input.touchCount > 0 && isShowingQuitDialog == false){
                	tmpTouch = Input.touches[0];
                	if (tmpTouch.phase == TouchPhase.Began) {
						tmpClicked = GetNumberTouched(tmpTouch);
                    }
                }

                if(Input.GetMouseButtonDown(0) && Input.touchCount == 0 && isShowingQuitDialog == false)
                {
                	tmpClicked = GetNumberClicked();
                }

				if(tmpClicked > -1){
					if(tmpClicked != 999){
						// Appends the digit, e.g. "1" then a press of 2 gives "12"; the clear key
						// empties the text instead.
						numberSelected += string.Empty + tmpClicked;
					}
					else{
						numberSelected = string.Empty;
					}
					
					//MAX VALUE FOR ANSWER
					if(numberSelected.Length > 0 && UnityBuiltins.parseInt(numberSelected) > 999){
						// Caps the entry, e.g. "100" followed by 0 becomes "999".
						numberSelected = "999";
					}
					// Each key press, including clear, starts its own check; with an empty entry
					// the check ends at once.
					StartCoroutine(CheckCubeAnswers());
				}
				
				if(needToSpawnCalc){
					instantiatedCalculatorScript.ShowImg();
					StartCoroutine(GenerateCubes());
					needToSpawnCalc = false;
				}
			
			}
			
			
			// Elapsed time is rounded, so the round ends once elapsed time rounds to 60, from
			// about 59.5 s.
			float timeLeft = timerTime - Mathf.Round(Time.time - startTime);
			
			if(timeLeft <= 0 && !levelIsDone){
				// Set before LastHiding starts so the coroutine is started once.
				levelIsDone = true;
				StartCoroutine(LastHiding());
			}
		}
		else{
			
			
			if(Input.touchCount > 0){
				tmpTouch = Input.touches[0];
                // The start button reacts when the touch or mouse button is released over it, not
                // when it is pressed.
                if (tmpTouch.phase == TouchPhase.Ended) {
					if(instantiatedStartButtonScript.isClickInImage(tmpTouch.position.x, tmpTouch.position.y)){
						instantiatedStartButtonScript.HideImg();
						StartCoroutine(StartCountDown());
					}
				}
			}
			if(Input.GetMouseButtonUp(0) && Input.touchCount == 0){
				if(instantiatedStartButtonScript.isClickInImage(Input.mousePosition.x, Input.mousePosition.y)){
					instantiatedStartButtonScript.HideImg();
					StartCoroutine(StartCountDown());
				}
			}
			
			
			
			// The countdown shows 3, 2, 1 and then GO for about a second each, so after 4 s the
			// level music starts and the next frame begins the timed round.
			if(showCountdownStartTime > 0 && Time.time - showCountdownStartTime > 4){
				gameManagerScript.ChangeMusic(gameManagerScript.GetLevelLoopAudio(),0,0.65f);
				isShowingTutorial = false;
			}
			
			
			// Starts the tutorial loop once, on the first frame.
			if(showCountdownStartTime == 0 && !tutorialCoroutineStarted){
				StartCoroutine(ShowTutorial());
				tutorialCoroutineStarted = true;
			}

		}
		
		
		// Runs once, 2 s after LastHiding records the end time; the array order is base points,
		// bonus points, total, completed, failed and bonus count.
		if(levelIsDoneTime > 0 && Time.time - levelIsDoneTime > 2 && !hasShownScoreBoard){
			hasShownScoreBoard = true;
			Array levelPointsInfo = new Array(new object[]{
				amountOfPtsCorrect,
				amountOfPtsBonus,
				currentPoints,
				amountOfLevelCompleted,
				amountOfLevelFailed,
				amountOfBonus
			});
				
			levelManagerScript.SetPointsInfo(levelPointsInfo);
			levelManagerScript.ShowScoreBoard();
		}

	}
	
	/// <summary>
	/// Fades the music toward the menu loop, waits 0.3 s, then hides the calculator and every shown
	/// cube and clears the entry.
	/// </summary>
	public virtual IEnumerator LastHiding(){
		
		gameManagerScript.ChangeMusic(gameManagerScript.GetMenuLoopAudio(),0.3f,0.65f);
		
		yield return new WaitForSeconds(0.3f);
		
		instantiatedCalculatorScript.HideImg();
		
		for(int i = 0; i < cubesInfo.length; i++){
			
			
			Array tmpCubeInfo = (Array)cubesInfo[i];
			GridCaseImgGUI tmpCubeScript = (GridCaseImgGUI)tmpCubeInfo[1];
			tmpCubeScript.HideImg();
			
		}
		
		cubesInfo = new Array();
		numberSelected = string.Empty;
		
		
		// Recorded after the wait, so both the 2 s "TIME IS UP!" label and the score board delay
		// count from here.
		levelIsDoneTime = Time.time;
		

		if(gameManagerScript.GetIsSoundOn()){
			finishTimeAudio.Play();
		}
	}
	
	/// <summary>
	/// Hides every shown cube and empties the list. The flag makes a GenerateCubes already running
	/// stop before showing its next cube.
	/// </summary>
	public virtual void RemoveAllCubes(){
		removeAllCubes = true;
		for(int x = 0; x < cubesInfo.length; x++){
			Array tmpCubeInfo = (Array)cubesInfo[x];
			GridCaseImgGUI tmpCubeScript = (GridCaseImgGUI)tmpCubeInfo[1];
			tmpCubeScript.HideImg();
		}
		cubesInfo = new Array();
	}
	
	/// <summary>
	/// Judges the entry once the current pile is complete. The number is parsed before waiting, so
	/// a later key press is judged by its own check.
	/// </summary>
	public virtual IEnumerator CheckCubeAnswers(){
		if(numberSelected.Length == 0) yield break;
		int tmpAnswer = UnityBuiltins.parseInt(numberSelected);
		while(!generateCubeDone){
			yield return new WaitForSeconds(0.1f);
		}
		// Waits 0.2 s more after the pile is complete before judging.
		yield return new WaitForSeconds(0.2f);
		
		// A match scores the pile. A mismatch counts as wrong only once the entry has at least as
		// many digits as the answer, e.g. with an answer of 12, "1" is left to keep typing but
		// "13" fails.
		if(tmpAnswer == numberOfCubesAnswer){
			RemoveAllCubes();
			amountOfLevelCompleted = amountOfLevelCompleted + 1;
			amountOfCompleteInARow = amountOfCompleteInARow + 1;
			addPointsCalculation();
			numberSelected = string.Empty;
			failedLastLevel = false;
			StartCoroutine(ShowSuccessImg());
			// GenerateCubesWithDelay clears generateCubeDone right away, so a second check
			// finishing in the same frame does not start another pile.
			if(generateCubeDone)
				StartCoroutine(GenerateCubesWithDelay());
		}
		else if(numberOfCubesAnswer.ToString().Length <= tmpAnswer.ToString().Length){
			RemoveAllCubes();
			numberSelected = string.Empty;
			failedLastLevel = true;
			amountOfCompleteInARow = 0;
			amountOfLevelFailed = amountOfLevelFailed + 1;
			StartCoroutine(ShowErrorImg());
			if(generateCubeDone)
				StartCoroutine(GenerateCubesWithDelay());
		}
	}
	
	/// <summary>
	/// Shows the check icon for 0.5 s, with the positive sound when sound is on.
	/// </summary>
	public virtual IEnumerator ShowSuccessImg(){
		gridImgSuccessScript.ShowImg();
		if(gameManagerScript.GetIsSoundOn()){
			positiveAudio.Play();
		}
		yield return new WaitForSeconds(0.5f);
		gridImgSuccessScript.HideImg();
	}
	
	/// <summary>
	/// Shows the error icon for 0.5 s, with the negative sound when sound is on.
	/// </summary>
	public virtual IEnumerator ShowErrorImg(){
		gridImgErrorScript.ShowImg();
		if(gameManagerScript.GetIsSoundOn()){
			negativeAudio.Play();
		}
		yield return new WaitForSeconds(0.5f);
		gridImgErrorScript.HideImg();
	}
	
	public virtual void RemoveCubeFromArray(int tmpPos){
		// Removes the one entry at tmpPos, shifting later entries down.
		cubesInfo.splice(tmpPos, 1);
	}
	
	/// <summary>
	/// Ends the tutorial: startIsClicked stops the ShowTutorial loop, and the music is faded to
	/// nothing.
	/// </summary>
	public virtual IEnumerator StartCountDown(){
		
		startIsClicked = true;
		gameManagerScript.ChangeMusic(null,0.6f,0.65f);
		
		yield return new WaitForSeconds(0.3f);
		
		
		// Hides the tutorial pile, calculator, hand and circles after the 0.3 s fade has started.
		for(int i = 0; i < cubesInfo.length; i++){
			
			
			Array tmpCubeInfo = (Array)cubesInfo[i];
			GridCaseImgGUI tmpCubeScript = (GridCaseImgGUI)tmpCubeInfo[1];
			tmpCubeScript.HideImg();
			
		}
		
		instantiatedCalculatorScript.HideImg();
		handClickImgScript.HideImg();
		circleClickImgScript.HideImg();
		circleClickImgMiddleScript.HideImg();
		circleClickImgSmallScript.HideImg();
		
		cubesInfo = new Array();
		// Stops a tutorial GenerateCubes that is still spawning.
		removeAllCubes = true;
		numberSelected = string.Empty;
		
		yield return new WaitForSeconds(0.3f);
		
		if(gameManagerScript.GetIsSoundOn()){
			startBeepsAudio.Play();
		}
		
		// Starts the on-screen countdown in OnGUI and the 4 s timer in Update.
		showCountdownStartTime = Time.time;
		
		// Moves the calculator for the round and rereads the stored rectangle. The calculator
		// stays hidden until Update shows it on the round's first frame.
		calcPixelInset = new Rect(0,(400 * (Screen.height/nativeVerticalResolution)),842,727);
		instantiatedCalculatorScript.SetPixelInset(calcPixelInset);
		calcPixelInset = instantiatedCalculatorScript.GetOriginalPixelInset();
		
		
	}
	
	/// <summary>
	/// Repeats a demo until start is clicked: it builds a pile, splits its count into digits, moves
	/// the hand to each key, pulses circles and types the digit, then clears the pile and shows the
	/// check icon.
	/// </summary>
	public virtual IEnumerator ShowTutorial(){
		
		
		Rect handPixelInset = handClickImgScript.GetOriginalPixelInset();
		Rect circlePixelInset = new Rect();
		
		int handMovementSpeed = 500;
		float handFingerX = handPixelInset.x + (handPixelInset.width / 3);
		float handFingerY = handPixelInset.y + (handPixelInset.height);
		
		float destinationX;
		float destinationY;
		
		float xDistance;
		float yDistance;
		float totalDistance;
		
		float xPercent;
		float yPercent;
		
		float amountXToMove;
		float amountYToMove;
		
		bool xIsSmaller = true;
		
		Array tmpNumbersToWrite = null;
		
		
		instantiatedCalculatorScript.ShowImg();
		
		// This local has the same name as the field, so the tutorial's reads and writes do not
		// change the rectangle used by GenerateCubes, the hit tests and OnGUI.
		Rect calcPixelInset = instantiatedCalculatorScript.GetOriginalPixelInset();
		
		
		// Places the hand near the middle of the calculator, offset by its own size.
		handPixelInset.x = (calcPixelInset.x + (calcPixelInset.width / 2))  - (handPixelInset.width / 2.5f);
		handPixelInset.y = (calcPixelInset.y + (calcPixelInset.height / 2))  - (handPixelInset.height);
		
		handPixelInset.width = 150;
		handPixelInset.height = 150;
		
		handClickImgScript.SetPixelInset(handPixelInset);
		
		handClickImgScript.ShowImg();
		// Rereads the rectangle the script stored so movement starts from it.
		handPixelInset = handClickImgScript.GetOriginalPixelInset();

		while(!startIsClicked){
			
			if(startIsClicked == false){
				StartCoroutine(GenerateCubes());
			}
			
			// At difficulty 0, piles hold 2 to 5 cubes and GenerateCubes sets numberOfCubesAnswer
			// after its 0.2 s wait, so the count is ready by the end of this 1 s pause.
			yield return new WaitForSeconds(1f);
			
			tmpNumbersToWrite = new Array();
			
			//CUT OUT THE RANDOM NUMBER IN A SINGLE DIGIT TO KNOW WHAT TO FIND ON THE CALC
			while(numberOfCubesAnswer > 0){
				// Collects digits least significant first, e.g. 12 gives [2, 1]; the loop leaves
				// numberOfCubesAnswer at 0.
				tmpNumbersToWrite[tmpNumbersToWrite.length] = numberOfCubesAnswer % 10;
				numberOfCubesAnswer = Mathf.FloorToInt(numberOfCubesAnswer / 10);
			}
			
			// Walks the digits from the end, so they are typed most significant first.
			int i = tmpNumbersToWrite.length - 1;
			
			while(i >= 0){
				
				int tmpNumber = (int)tmpNumbersToWrite[i];
				
				calcPixelInset = instantiatedCalculatorScript.GetPixelInset();
				
				// Keypad area inside the calculator image: 50 units off each side, 25 off the
				// bottom and 185 off the top of an 842x727 image, scaled to its current size.
				float sideX = 50;
				float bottomY = 25;
				float topY = 185;
				float calcWidth = calcPixelInset.width - ((sideX * 2) * (calcPixelInset.width / 842));
				float calcHeight = calcPixelInset.height - (bottomY * (calcPixelInset.height / 727)) - (topY * (calcPixelInset.height / 727));
				
				float casePosition = tmpNumber;
				
				// Keys 1 to 9 read in rows of three from the top, and 0 is the third key of the
				// fourth row, position 12.
				if(tmpNumber == 0)casePosition = 12;
				
				int rowNumber = Mathf.CeilToInt(casePosition/3f);
				// E.g. 5 gives row ceil(5/3) = 2 and column 5 - 3 = 2, and 0 gives row 4, column
				// 3.
				int columnNumber = Mathf.CeilToInt(casePosition - ((rowNumber - 1)*3));
				
				float bottomLeftX = (calcPixelInset.x + (sideX * (calcPixelInset.width / 842)) + ((columnNumber - 1) * (calcWidth / 3)));
				// Rows count from the top while y grows upward, so row r lies 4 - r cells above
				// the keypad bottom. At 842x727 a cell is 247.3 by 129.25, so key 5 starts at x +
				// 50 + 247.3 and y + 25 + 258.5.
				float bottomLeftY = (calcPixelInset.y + (bottomY * (calcPixelInset.height / 727)) + ((4 - rowNumber) * (calcHeight / 4)));
				
				// Offsets by the hand size so its fingertip lands on the key.
				destinationX = (bottomLeftX + (handPixelInset.width/2.2f));
				destinationY = bottomLeftY - (handPixelInset.height/2);
				
				
				//FIND HAND FASTEST MOVEMENT
				if(handPixelInset.x <= destinationX){
					xIsSmaller = true;
				}
				else{
					xIsSmaller = false;
				}
				
				xDistance = Mathf.Abs(handPixelInset.x - destinationX);
				yDistance = Mathf.Abs(handPixelInset.y - destinationY);
				
				// Makes the longer axis move at full speed and scales the other by their ratio,
				// e.g. distances of 300 and 100 give an x factor of 1 and a y factor of 0.333.
				totalDistance = (xDistance + yDistance);
				
				xPercent = xDistance / totalDistance;
				yPercent = yDistance / totalDistance;
				
				if(xPercent < 0.5f){
					xPercent = (xPercent / yPercent) * (1);
					yPercent = 1;
				}
				else{
					yPercent = (yPercent / xPercent) * (1);
					xPercent = 1;
				}
				
				if(handPixelInset.x > destinationX)xPercent = -xPercent;
				if(handPixelInset.y > destinationY)yPercent = -yPercent;
				
				
				// Moves 500 units per second until both axes are within 10 units, or stops as soon
				// as x has crossed the destination from the start side in xIsSmaller, so an x step
				// that jumps past the window still ends the move.
				while(Mathf.Abs(handPixelInset.x - destinationX) > 10 || Mathf.Abs(handPixelInset.y - destinationY) > 10){
					
					if(xIsSmaller){
						if(handPixelInset.x > destinationX){
							break;
						}
					}
					else{
						if(handPixelInset.x < destinationX){
							break;
						}
					}
					
					amountXToMove = handMovementSpeed * Time.deltaTime * xPercent;
					amountYToMove = handMovementSpeed * Time.deltaTime * yPercent;
					
					
					handPixelInset.x += amountXToMove;
					handPixelInset.y += amountYToMove;
					
					// Size is reset to 150 each frame because the rectangle is reread from the
					// script after each update.
					handPixelInset.width = 150;
					handPixelInset.height = 150;
					handClickImgScript.SetPixelInset(handPixelInset);
					
					handClickImgScript.UpdateImgView();
					handPixelInset = handClickImgScript.GetOriginalPixelInset();
					
					yield return null;
					
				}
				
						
				handFingerX = handPixelInset.x + (handPixelInset.width / 2.5f);
				handFingerY = handPixelInset.y + (handPixelInset.height);
				
				// Six frames, 0.02 s apart, grow two circles around the fingertip: the small one
				// from 16 to 116 and the middle one from 64 to 164. Each is centred using its size
				// on screen.
				for(int j = 0; j < 6; j++){
					if(startIsClicked == false){
						circleClickImgSmallScript.HideImg();
						circleClickImgMiddleScript.HideImg();
						
						
						circlePixelInset.width = 16 + (j*20);
						circlePixelInset.height = 16 + (j*20);
						circleClickImgSmallScript.SetPixelInset(circlePixelInset);
						
						circlePixelInset.x = handFingerX - (circleClickImgSmallScript.GetWidthInScreen()/2);
						circlePixelInset.y = handFingerY - (circleClickImgSmallScript.GetHeightInScreen()/2);
						
						circleClickImgSmallScript.SetPixelInset(circlePixelInset);
						circleClickImgSmallScript.ShowImg();
						
						circlePixelInset.width = 64 + (j*20);
						circlePixelInset.height = 64 + (j*20);
						circleClickImgMiddleScript.SetPixelInset(circlePixelInset);
						
						circlePixelInset.x = handFingerX - (circleClickImgMiddleScript.GetWidthInScreen()/2);
						circlePixelInset.y = handFingerY - (circleClickImgMiddleScript.GetHeightInScreen()/2);
						
						circleClickImgMiddleScript.SetPixelInset(circlePixelInset);
						circleClickImgMiddleScript.ShowImg();
				
						yield return new WaitForSeconds(0.02f);
					}
				}
				
				yield return new WaitForSeconds(0.1f);
				
				
				circleClickImgScript.HideImg();
				circleClickImgMiddleScript.HideImg();
				circleClickImgSmallScript.HideImg();
				
				// Types the digit into the display as if the player had pressed it.
				if(!startIsClicked)
					numberSelected += string.Empty + tmpNumber;
				
				yield return new WaitForSeconds(0.5f);
			
				i--;
			}
			
			// Each closing step is skipped once start is clicked, so none of them shows during the
			// countdown.
			if(!startIsClicked)
				numberSelected = string.Empty;
				
			
			if(!startIsClicked)
				RemoveAllCubes();
			
			
			if(!startIsClicked)
				StartCoroutine(ShowSuccessImg());
				
			yield return new WaitForSeconds(1f);
			
		}
		
	}
	
	/// <summary>
	/// Clears generateCubeDone before its 0.5 s pause so answer checks that start in the meantime
	/// wait for the new pile.
	/// </summary>
	public virtual IEnumerator GenerateCubesWithDelay(){
		generateCubeDone = false;
		
		yield return new WaitForSeconds(0.5f);
		StartCoroutine(GenerateCubes());
	}
	
	/// <summary>
	/// Builds a pile after 0.2 s: it draws a count, then places cubes one at a time, 0.05 s apart,
	/// in diagonal lines grouped into stacked levels.
	/// </summary>
	public virtual IEnumerator GenerateCubes(){
		generateCubeDone = false;
		
		yield return new WaitForSeconds(0.2f);
		
		int numberOfCubesToSpawn = GenerateNumberOfCubes();
		
		int tmpZPosition = 10;
		
		
		
		// The first cube is 500 reference units in from the left edge and 220 above the
		// calculator's top edge.
		float pixelinsetStartingX = (screenStartingX) + (500 * (screenWidth / nativeHorizontalResolution));
		float pixelinsetStartingY =  calcPixelInset.y + calcPixelInset.height + (220 * (screenHeight / nativeVerticalResolution));
		float lastInsetX = 0;
		float lastInsetY = 0;
		
		
		int maxBlockPerLines = 4;
		int maxNumberOfLines = 4;
		
		
		// Cubes per line is random from ceil(n/8), at least 1, up to 4, since the int Random.Range
		// excludes its upper bound; lines per level is random from ceil(n/perLine/4), kept within
		// 1 to 4, up to 4. E.g. n = 20 with 4 per line gives 2 to 4 lines.
		int minRndBlockPerLine = Mathf.CeilToInt(numberOfCubesToSpawn/8f);
		if(minRndBlockPerLine == 0)minRndBlockPerLine = 1;
		
		int blockPerLine = Random.Range(minRndBlockPerLine, maxBlockPerLines+1);
		if(blockPerLine > maxBlockPerLines) blockPerLine = maxBlockPerLines;
		float numberOfCubesToSpawnTmp = numberOfCubesToSpawn;
		float blockPerLineTmp = blockPerLine;
		int minRndNumberOfLines = Mathf.CeilToInt(numberOfCubesToSpawnTmp/blockPerLineTmp/4);
		if(minRndNumberOfLines > 4)minRndNumberOfLines = 4;
		if(minRndNumberOfLines == 0)minRndNumberOfLines = 1;
		
		int maxRndNumberOfLines = maxNumberOfLines + 1;
		int numberOfLines = Random.Range(minRndNumberOfLines, maxRndNumberOfLines);
		
		
		int currentBlock = 0;
		int currentLine = 1;
		
		bool startNewLine = false;
		bool startNewLevel = false;
		
		Rect firstBlockOfLineInset = new Rect();
		Rect firstBlockOfLevelInset = new Rect();
		
		
		removeAllCubes = false;
		
		for(int i = 0; i < numberOfCubesToSpawn; i++){
			
			//SPAWN CUBE
			Array tmpCubeArray = GetCube();
			GameObject tmpCube = (GameObject)tmpCubeArray[0];
			GridCaseImgGUI tmpCubeScript = (GridCaseImgGUI)tmpCubeArray[1];
			
			
			Rect cubeOrigPixelInset = tmpCubeScript.GetOriginalPixelInset();
			Rect cubePixelInset = new Rect(0,0,160,160);
				
			
			
			// The first cube anchors both its line and its level.
			if(i == 0){
				cubePixelInset.x = pixelinsetStartingX;
				cubePixelInset.y = pixelinsetStartingY;
				
				firstBlockOfLineInset = cubePixelInset;
				firstBlockOfLevelInset = cubePixelInset;
				
				currentBlock++;
			}
			else if(startNewLine == true){
				if(startNewLevel == true){
					cubePixelInset.x = firstBlockOfLevelInset.x;
					// A new level starts from the first cube of the previous level, raised by half
					// a cube height less 2.
					cubePixelInset.y = firstBlockOfLevelInset.y + (cubeOrigPixelInset.height / 2) - 2;
					
					firstBlockOfLevelInset = cubePixelInset;
					firstBlockOfLineInset = cubePixelInset;
					currentBlock = 1;
					currentLine = 1;
					startNewLine = false;
					startNewLevel = false;
				}
				else{
					// A new line starts from the first cube of the previous line, shifted half a
					// width right less 1.5 and a quarter height lower less 1.
					cubePixelInset.x = firstBlockOfLineInset.x + (cubeOrigPixelInset.width / 2) - 1.5f;
					cubePixelInset.y = firstBlockOfLineInset.y - (cubeOrigPixelInset.height / 4) + 1;
					
					firstBlockOfLineInset = cubePixelInset;
					
					currentBlock = 1;
					currentLine++;
					startNewLine = false;
				}
			}
			else{
				// Within a line each cube is half a width left and a quarter height lower plus 3
				// than the last, e.g. 80 left and 37 lower for a 160 cube.
				cubePixelInset.x = lastInsetX - (cubeOrigPixelInset.width / 2);
				cubePixelInset.y = lastInsetY - (cubeOrigPixelInset.height / 4) + 3;
					
				currentBlock++;
			}
			
			
			// Once a line is full, the next cube starts a new line, or a new level if this was the
			// last line.
			if(currentBlock >= blockPerLine){
				startNewLine = true;
				
				if(currentLine >= numberOfLines){
					startNewLevel = true;
				}
			}
			
			lastInsetX = cubePixelInset.x;
			lastInsetY = cubePixelInset.y;
			
			tmpCubeScript.SetPixelInset(cubePixelInset);
			
			// Z counts up from 10, so each cube sits at a higher Z than the one before.
			Vector3 tmpCubePosition = tmpCube.transform.position;
			tmpCubePosition.z = tmpZPosition;
			tmpCube.transform.position = tmpCubePosition;
			tmpZPosition++;
			
			
			
			//IF LEVEL ISN'T FINISH - ADD THEM TO THE ARRAY
			if(levelIsDone == false && !removeAllCubes){
				
				tmpCubeScript.ShowImg();
				
				cubesInfo[cubesInfo.length] = tmpCubeArray;
			}
			else{
				break;
			}
			
			yield return new WaitForSeconds(0.05f);
			
		}
		
		// Also reached after an early stop, so answer checks waiting on the flag are released.
		generateCubeDone = true;
	}
	
	/// <summary>
	/// Difficulty is completed minus failed: below 3 gives 2 to 5 cubes, below 10 gives 6 to 9,
	/// below 15 gives 10 to 17, and anything higher gives 18 to 24. It redraws until the count
	/// differs from the previous answer.
	/// </summary>
	public virtual int GenerateNumberOfCubes(){
		int result = 0;
		float tmpGeneralDifficulty = amountOfLevelCompleted - amountOfLevelFailed;
		
		while(result == 0 || result == numberOfCubesAnswer){
			if(tmpGeneralDifficulty < 3){
				result = Random.Range(2,6);
			}
			else if(tmpGeneralDifficulty < 10){
				result = Random.Range(6,10);
			}
			else if(tmpGeneralDifficulty < 15){
				result = Random.Range(10,18);
			}
			else{
				result = Random.Range(18,25);
			}
		}
		
		// Stored as the answer that CheckCubeAnswers compares against.
		numberOfCubesAnswer = result;
		
		return result;
	}
	
	/// <summary>
	/// Base points follow the same count tiers, 15, 35, 55 or 70. A bonus is added only on exactly
	/// the 3rd, 5th, 10th or 15th correct answer in a row, e.g. an 8-cube pile as 5th in a row
	/// gives 35 + 35 = 70.
	/// </summary>
	public virtual void addPointsCalculation(){
		
		int tmpPointsAdded = 0;
		
		if(numberOfCubesAnswer < 6){
			tmpPointsAdded = 15;
		}
		else if(numberOfCubesAnswer < 10){
			tmpPointsAdded = 35;
		}
		else if(numberOfCubesAnswer < 18){
			tmpPointsAdded = 55;
		}
		else{
			tmpPointsAdded = 70;
		}
		amountOfPtsCorrect += tmpPointsAdded;
		
		int tmpMutliWin = amountOfCompleteInARow;
		
		if(tmpMutliWin == 3){
			tmpPointsAdded += 25;
			amountOfPtsBonus += 25;
			amountOfBonus += 1;
			showInARowTime = Time.time;
		}
		else if(tmpMutliWin == 5){
			tmpPointsAdded += 35;
			amountOfPtsBonus += 35;
			amountOfBonus += 1;
			showInARowTime = Time.time;
		}
		else if(tmpMutliWin == 10){
			tmpPointsAdded += 50;
			amountOfPtsBonus += 50;
			amountOfBonus += 1;
			showInARowTime = Time.time;
		}
		else if(tmpMutliWin == 15){
			tmpPointsAdded += 100;
			amountOfPtsBonus += 100;
			amountOfBonus += 1;
			showInARowTime = Time.time;
		}
		
		// Feeds the yellow "+N" label, shown until showScoreUntilTime.
		singleAddedPoints = tmpPointsAdded;
		
		showScoreUntilTime = Time.time + showScoreInterval;
		
		currentPoints += tmpPointsAdded;
	}
	
	/// <summary>
	/// Linear search with object.Equals on the boxed int, so only entries holding an int of the
	/// same value match.
	/// </summary>
	public virtual bool IsInArray(Array tmpArray, int tmpValue){
		bool tmpFound = false;
		for(int x = 0; x < tmpArray.length; x++){
			if(Equals(tmpArray[x], tmpValue)){
				tmpFound = true;
				break;
			}
		}
		
		return tmpFound;
	}
	
	/// <summary>
	/// Maps the mouse position to a key using the stored calculator rectangle: 1 to 9 and 0 as laid
	/// out in ShowTutorial, 999 for the two keys left of 0, and -1 for anything else.
	/// </summary>
	public virtual int GetNumberClicked(){
		int tmpResult = -1;
		
		float sideX = 50;
		float bottomY = 25;
		float topY = 185;
		int clickRow = -1;
		int clickColumn = -1;
		float startingCalcX = calcPixelInset.x + (sideX * (calcPixelInset.width / 842));
		float calcWidth = calcPixelInset.width - ((sideX * 2) * (calcPixelInset.width / 842));
		float startingCalcY = calcPixelInset.y + (bottomY * (calcPixelInset.height / 727));
		float calcHeight = calcPixelInset.height - (bottomY * (calcPixelInset.height / 727)) - (topY * (calcPixelInset.height / 727));
		
		float columnWidth = calcWidth / 3;
		float rowHeight = calcHeight / 4;
		
		if(instantiatedCalculatorScript.isClickInImage(Input.mousePosition.x,Input.mousePosition.y)){
			

			if(Input.mousePosition.x >= startingCalcX){
				if(Input.mousePosition.x <= startingCalcX + calcWidth){
					if(Input.mousePosition.y >= startingCalcY){
						if(Input.mousePosition.y <= startingCalcY + calcHeight){
							// Column counts from 1 at the left; the row is first counted from 1 at
							// the keypad bottom.
							clickColumn = (int)Mathf.Ceil((Input.mousePosition.x - startingCalcX) / columnWidth);
							clickRow = (int)Mathf.Ceil((Input.mousePosition.y - startingCalcY) / rowHeight);
							
							// Turns it into 0 to 3 from the top, so the key number is column plus
							// three per row, e.g. column 2 in the bottom row gives 2 + 9 = 11, a
							// clear key.
							clickRow = 4 - clickRow;
							
							float tmpNumber = clickColumn + (clickRow * 3f);
							
							
							if(tmpNumber == 1)tmpResult = 1;
							if(tmpNumber == 2)tmpResult = 2;
							if(tmpNumber == 3)tmpResult = 3;
							if(tmpNumber == 4)tmpResult = 4;
							if(tmpNumber == 5)tmpResult = 5;
							if(tmpNumber == 6)tmpResult = 6;
							if(tmpNumber == 7)tmpResult = 7;
							if(tmpNumber == 8)tmpResult = 8;
							if(tmpNumber == 9)tmpResult = 9;
							if(tmpNumber == 10)tmpResult = 999;
							if(tmpNumber == 11)tmpResult = 999;
							if(tmpNumber == 12)tmpResult = 0;
						}
					}
				}
			}
			
		}
		
		return tmpResult;
	}
	
	/// <summary>
	/// Same grid mapping as GetNumberClicked for a touch, but it reads the calculator rectangle
	/// fresh from its script instead of the stored field.
	/// </summary>
	public virtual int GetNumberTouched(Touch touch){
		int tmpResult = -1;
		
		
		
		if(instantiatedCalculatorScript.isClickInImage(touch.position.x,touch.position.y)){
			
			Rect tmpCalcPixelInset = instantiatedCalculatorScript.GetPixelInset();
			
			float sideX = 50;
			float bottomY = 25;
			float topY = 185;
			int clickRow = -1;
			int clickColumn = -1;
			float startingCalcX = tmpCalcPixelInset.x + (sideX * (tmpCalcPixelInset.width / 842));
			float calcWidth = tmpCalcPixelInset.width - ((sideX * 2) * (tmpCalcPixelInset.width / 842));
			float startingCalcY = tmpCalcPixelInset.y + (bottomY * (tmpCalcPixelInset.height / 727));
			float calcHeight = tmpCalcPixelInset.height - (bottomY * (tmpCalcPixelInset.height / 727)) - (topY * (tmpCalcPixelInset.height / 727));
			
			float columnWidth = calcWidth / 3;
			float rowHeight = calcHeight / 4;
			
			if(touch.position.x >= startingCalcX){
				if(touch.position.x <= startingCalcX + calcWidth){
					if(touch.position.y >= startingCalcY){
						if(touch.position.y <= startingCalcY + calcHeight){
							clickColumn = (int)Mathf.Ceil((touch.position.x - startingCalcX) / columnWidth);
							clickRow = (int)Mathf.Ceil((touch.position.y - startingCalcY) / rowHeight);
							
							clickRow = 4 - clickRow;
							
							float tmpNumber = clickColumn + (clickRow * 3f);
							
							
							if(tmpNumber == 1)tmpResult = 1;
							if(tmpNumber == 2)tmpResult = 2;
							if(tmpNumber == 3)tmpResult = 3;
							if(tmpNumber == 4)tmpResult = 4;
							if(tmpNumber == 5)tmpResult = 5;
							if(tmpNumber == 6)tmpResult = 6;
							if(tmpNumber == 7)tmpResult = 7;
							if(tmpNumber == 8)tmpResult = 8;
							if(tmpNumber == 9)tmpResult = 9;
							if(tmpNumber == 10)tmpResult = 999;
							if(tmpNumber == 11)tmpResult = 999;
							if(tmpNumber == 12)tmpResult = 0;
						}
					}
				}
			}
			
		}
		
		return tmpResult;
		
	}
	/// <summary>
	/// GUI coordinates start at the top left while pixel insets grow upward, so Screen.height minus
	/// an inset y converts between them. Positions are divided by the matrix scale to land on
	/// screen pixels.
	/// </summary>
	public virtual void OnGUI(){
		
		float tmpXMultiplicator = (screenWidth / nativeHorizontalResolution) * 1.5f;
		float tmpYMultiplicator = (screenHeight / nativeVerticalResolution) * 1.5f;
		
		// Scales all GUI drawing by 1.5 times the fitted-area scale.
		GUI.matrix = Matrix4x4.TRS(new Vector3(0,0,0), Quaternion.identity, new Vector3(tmpXMultiplicator,tmpYMultiplicator,1));
		
		// Skips drawing until the calculator rectangle has been set.
		if(calcPixelInset.width > 0){
			
			
			GUI.Label (new Rect((screenStartingX + screenWidth -(200 * (screenWidth/nativeHorizontalResolution)))*(1/tmpXMultiplicator), (100) * tmpYMultiplicator, 150, 65), "Logic", guiFontStyleWhite);
			
			
			if(isShowingTutorial==false){
				
			
				float tmpScoreBGWidth = 400;
				float tmpScoreBGHeight = 150;
				
				float tmpScoreBGWidthInScreen = 0;
				float tmpScoreBGHeightInScreen = 0;
				
				if(screenWidth <		screenHeight){
					tmpScoreBGWidthInScreen = tmpScoreBGWidth * (screenWidth/nativeHorizontalResolution);
					tmpScoreBGHeightInScreen = (tmpScoreBGHeight / tmpScoreBGWidth) * tmpScoreBGWidthInScreen;
				}
				else{
					tmpScoreBGHeightInScreen = tmpScoreBGHeight * (screenHeight/nativeVerticalResolution);
					tmpScoreBGWidthInScreen = (tmpScoreBGWidth/tmpScoreBGHeight) * tmpScoreBGHeightInScreen;
				}
				
				// The score box sits at the right edge, just below the calculator.
				GUI.DrawTexture(new Rect(((screenStartingX + screenWidth - tmpScoreBGWidthInScreen))/tmpXMultiplicator, ((Screen.height - (calcPixelInset.y)) + (0 * tmpYMultiplicator))/tmpYMultiplicator, tmpScoreBGWidthInScreen/tmpXMultiplicator, tmpScoreBGHeightInScreen/tmpXMultiplicator), scoreBG);
				
				int tmpStringLenght = 190;
				
				// Widens the label by 38 per extra digit so the score stays right-aligned, e.g.
				// 250 gives 190 + 38 + 38 = 266.
				if(currentPoints > 9)tmpStringLenght+=38;
				if(currentPoints > 99)tmpStringLenght+=38;
				if(currentPoints > 999)tmpStringLenght+=38;
				
				GUI.Label(new Rect((screenStartingX + screenWidth - (tmpStringLenght * (tmpScoreBGWidthInScreen/440f)))/tmpXMultiplicator, ((Screen.height - (calcPixelInset.y)) + (0 * tmpYMultiplicator) + ((tmpScoreBGHeightInScreen / 2) - 27.5f * tmpYMultiplicator))/tmpYMultiplicator, tmpStringLenght, 65), currentPoints + " W", guiFontStyleWhite);
				
				
				if(showScoreUntilTime > 0 && Time.time < showScoreUntilTime){
					int tmpStringLenght2 = 190;
					
					if(singleAddedPoints > 9)tmpStringLenght2 += 38;
					if(singleAddedPoints > 99)tmpStringLenght2 += 38;
					if(singleAddedPoints > 999)tmpStringLenght2 += 38;
					
					// The yellow "+N" is drawn to the left of the score box.
					GUI.Label(new Rect((screenStartingX + screenWidth - tmpScoreBGWidthInScreen - (tmpStringLenght2 * (tmpScoreBGWidthInScreen/440f)))/tmpXMultiplicator, ((Screen.height - (calcPixelInset.y)) + (0 * tmpYMultiplicator) + ((tmpScoreBGHeightInScreen / 2) - 27.5f * tmpYMultiplicator))/tmpYMultiplicator, tmpStringLenght2, 65), "+ " + singleAddedPoints, guiFontStyleYellow);
				
				}
				
				float clockBGWidth = 166;
				float clockBGHeight = 198;
				
				float clockBGWidthInScreen = 0;
				float clockBGHeightInScreen = 0;
				
				if(screenWidth <		screenHeight){
					clockBGWidthInScreen = clockBGWidth * (screenWidth/nativeHorizontalResolution);
					clockBGHeightInScreen = (clockBGHeight / clockBGWidth) * clockBGWidthInScreen;
				}
				else{
					clockBGHeightInScreen = clockBGHeight * (screenHeight/nativeVerticalResolution);
					clockBGWidthInScreen = (clockBGWidth/clockBGHeight) * clockBGHeightInScreen;
				}
				
				GUI.DrawTexture(new Rect(((screenStartingX + (5 * (screenWidth/nativeHorizontalResolution))))/tmpXMultiplicator, ((5 * (screenHeight/nativeVerticalResolution)))/tmpYMultiplicator, clockBGWidthInScreen/tmpXMultiplicator, clockBGHeightInScreen/tmpXMultiplicator), clockImg);
				
				// Uses the same rounding as Update's timer, kept at 0 or above, and a narrower
				// label for single digits to keep it centred.
				float secondsLeft = timerTime - Mathf.Round(Time.time - startTime);
				if(secondsLeft<0)secondsLeft = 0;
				
				int tmpStringLenghtTimer = 50;
				
				if(secondsLeft < 10)tmpStringLenghtTimer -= 25;
				
				
				GUI.Label(new Rect(((screenStartingX + (5 * (screenWidth/nativeHorizontalResolution))) + (clockBGWidthInScreen / 2) - ((tmpStringLenghtTimer)/2) * tmpXMultiplicator)/tmpXMultiplicator, ((5 * (screenHeight/nativeVerticalResolution)) + (clockBGHeightInScreen / 2) - 27.5f * tmpYMultiplicator)/tmpYMultiplicator, tmpStringLenghtTimer, 55), secondsLeft + string.Empty, guiFontStyleWhite);
				
				// Shows during the 2 s between LastHiding and the score board.
				if(levelIsDoneTime > 0 && Time.time - levelIsDoneTime <= 2 && isShowingQuitDialog==false){
					GUI.Label(new Rect(((screenStartingX + (screenWidth/2)) - (250 * (screenWidth/nativeHorizontalResolution)))/tmpXMultiplicator, ((screenHeight/2) - (80 * (screenHeight/nativeVerticalResolution)))/tmpYMultiplicator, 350, 80), "TIME IS UP!", guiBIGFontStyleWhite);
					
				}
				
				if(showInARowTime > 0 && Time.time - showInARowTime <= 0.5f && isShowingQuitDialog==false){
					
					int tmpStringLenghtInARow = 400;
					
					if(amountOfCompleteInARow > 9)tmpStringLenghtInARow += 50;
					
					GUI.Label(new Rect(((screenStartingX + (screenWidth/2)) - (260 * (screenWidth/nativeHorizontalResolution)))/tmpXMultiplicator, ((Screen.height - ((calcPixelInset.y) + (calcPixelInset.height))) - (125 * (screenHeight/nativeVerticalResolution)))/tmpYMultiplicator, tmpStringLenghtInARow, 80), amountOfCompleteInARow + " IN A ROW!", guiBIGFontStyleWhite);
				}
			
			}
			else{
				// The tutorial labels only show before the countdown starts.
				if(showCountdownStartTime == 0){
					GUI.Label (new Rect((screenStartingX + (20 * (screenWidth/nativeHorizontalResolution)))*(1/tmpXMultiplicator), (100) * tmpYMultiplicator, 220, 65), "Tutorial", guiFontStyleWhite);
					GUI.Label(new Rect(((screenStartingX + (screenWidth/2)) - (250 * (screenWidth/nativeHorizontalResolution)))/tmpXMultiplicator, ((Screen.height - ((calcPixelInset.y)))  - (25 * (screenHeight/nativeVerticalResolution)))/tmpYMultiplicator, 350, 65), "Count the cubes", guiFontStyleWhite);
				}
				
				// Doubles the scale for the large countdown text.
				tmpXMultiplicator = (screenWidth / nativeHorizontalResolution) * 3;
				tmpYMultiplicator = (screenHeight / nativeVerticalResolution) * 3;
		
				GUI.matrix = Matrix4x4.TRS(new Vector3(0,0,0), Quaternion.identity, new Vector3(tmpXMultiplicator,tmpYMultiplicator,1));
				
				if(showCountdownStartTime > 0 && isShowingQuitDialog==false){
					string tmpCountDownNumber = string.Empty;
					int tmpStringLenghCountdown = 0;
					// Shows 3, 2, 1 in the first three seconds, then "GO !"; Update ends the
					// tutorial at 4 s.
					float tmpTimeCountDown = 3 - Mathf.Floor(Time.time - showCountdownStartTime);
					if(tmpTimeCountDown < 1){
						tmpCountDownNumber = "GO !";
					}
					else{
						tmpCountDownNumber = tmpTimeCountDown + string.Empty;
					}
					tmpStringLenghCountdown = (tmpCountDownNumber.Length) * 80;
					GUI.Label(new Rect(((screenStartingX + (screenWidth/2)) - (tmpStringLenghCountdown/2 * (screenWidth/nativeHorizontalResolution)))/tmpXMultiplicator, ((Screen.height / 2) - 240 * (screenWidth/nativeHorizontalResolution))/tmpYMultiplicator, tmpStringLenghCountdown, 160), tmpCountDownNumber, guiBIGFontStyleWhite);
				}
				
			}
			
			// Restores the 1.5 times matrix, which the countdown branch may have changed.
			tmpXMultiplicator = (screenWidth / nativeHorizontalResolution) * 1.5f;
			tmpYMultiplicator = (screenHeight / nativeVerticalResolution) * 1.5f;
			
			GUI.matrix = Matrix4x4.TRS(new Vector3(0,0,0), Quaternion.identity, new Vector3(tmpXMultiplicator,tmpYMultiplicator,1));
			
			
			//EZ HACK TO CENTER THE TEXT
			int tmpStringLenghtNumber = 38;
			
			// Widens by 38 per extra digit; the entry never passes 999, so at most three widths
			// are needed.
			if(numberSelected.Length > 0 && UnityBuiltins.parseInt(numberSelected) > 9)tmpStringLenghtNumber += 38;
			if(numberSelected.Length > 0 && UnityBuiltins.parseInt(numberSelected) > 99)tmpStringLenghtNumber += 38;
			
			if(isShowingQuitDialog==false){
				// Draws the entry in black near the calculator's top area, 50 scaled units below
				// its top edge.
				GUI.Label(new Rect((screenStartingX + (screenWidth/2) - ((tmpStringLenghtNumber*(screenWidth/nativeHorizontalResolution))/2))/tmpXMultiplicator, (Screen.height - (calcPixelInset.y + calcPixelInset.height) + ((100f*(calcPixelInset.height/727))/2))/tmpYMultiplicator, tmpStringLenghtNumber, 60), numberSelected, guiFontStyleBlack);
			}
		}

	}
	
	public virtual void Main () {
		
	}
}
