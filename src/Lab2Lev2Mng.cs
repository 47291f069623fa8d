using UnityEngine;
using UnityScript.Lang;
using System.Collections;

[System.Serializable]
public class Lab2Lev2Mng : MonoBehaviour
{

// Prefabs declarations.
public GameObject GridCaseImgGUIPrefab;

// Font declarations.
public Font textFont;
public Font textBigFont;

// Texture declarations.
public Texture scoreBG;
public Texture clockImg;

// Button declarations.
public Transform buttonGUI;

// Texture declarations.
public Texture startPressed;
public Texture startUnpressed;
public Texture handClick;
public Texture circleClick;

// Sound declarations.
public AudioSource startBeepsAudio;
public AudioSource finishTimeAudio;
public AudioSource positiveAudio;
public AudioSource negativeAudio;

// Texture declarations.

// Dice.
public Texture dice1Text;
public Texture dice2Text;
public Texture dice3Text;
public Texture dice4Text;
public Texture dice5Text;
public Texture dice6Text;

// Logic.
public Texture equalText;
public Texture smallerText;
public Texture greaterText;
public Texture questionText;
public Texture logic1Text;
public Texture logic2Text;
public Texture logic3Text;
public Texture logic4Text;
public Texture logic5Text;
public Texture logic6Text;

// Instantiations.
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

// Buttons declaration.
private GameObject equalObj;
private GridCaseImgGUI equalObjScript;
private GameObject smallerObj;
private GridCaseImgGUI smallerObjScript;
private GameObject greaterObj;
private GridCaseImgGUI greaterObjScript;
private GameObject questionObj;
private GridCaseImgGUI questionObjScript;

/// <summary>
/// Layout is authored for a 1080 x 1920 portrait screen, and every position below is scaled from
/// that reference.
/// </summary>
private float nativeHorizontalResolution = 1080f;
private float nativeVerticalResolution = 1920f;

private int currentPoints = 0;
private int singleAddedPoints = 0;
private float amountOfLevelCompleted = 0;
private float amountOfLevelFailed = 0; // Failed lastLevel.
private int amountOfCompleteInARow = 0;
private int amountOfBonus = 0;
private int amountOfPtsCorrect = 0;
private int amountOfPtsBonus = 0;
private bool failedLastLevel = false;
private bool levelIsDone = false;
private float levelIsDoneTime = 0;

// Screen parameter.
private float screenStartingX;
private float screenWidth;
private float screenHeight;

// Success and Error message instantiations.
private GameObject gridImgError;
private GridCaseImgGUI gridImgErrorScript;
private GameObject gridImgSuccess;
private GridCaseImgGUI gridImgSuccessScript;

// Font related.
private GUIStyle guiFontStyleWhite;
private GUIStyle guiFontStyleBlack;
private GUIStyle guiBIGFontStyleWhite;
private GUIStyle guiFontStyleYellow;

private float startTime = 0;
/// <summary>
/// Length of a round in seconds. Update ends the level when the rounded elapsed time reaches this
/// value.
/// </summary>
private float timerTime = 60;
/// <summary>
/// Seconds the "+ points" label stays next to the score after a correct answer.
/// </summary>
private float showScoreInterval = 2f;
private float showScoreUntilTime = 0;

private bool isShowingTutorial = true;
private float showCountdownStartTime = 0;
private bool isShowingQuitDialog = false;
private bool hasShownScoreBoard = false;
private bool tutorialCoroutineStarted = false; // Used to prevent the coroutine to launch twice.
private bool startIsClicked = false;
private float showInARowTime = 0;
/// <summary>
/// Set to false on the first game frame after the countdown, so the buttons and the first equation
/// are spawned only once.
/// </summary>
private bool needToShowOrigImages = true;
private Rect firstImageInset;
private Rect secondImageInset;
/// <summary>
/// Dice are used until the player's net score (completed minus failed) passes 15. After that the
/// logic images are used, and answers are worth more points.
/// </summary>
private bool isInDice = true;
/// <summary>
/// True while a level is being generated or an answer is being checked. Update ignores clicks while
/// it is set.
/// </summary>
private bool clickLocked = false;

private Array dicePool; // The pool of images that we will use with the leftImg and rightImg.
private Array imagesPool;

private int imgLastPosition = -1; // -1 because we will increment the var in the function.
private int diceLastPosition = -1;

private Array diceTextArray;
private Array imagesTextArray;

private int firstImageNumber;
private int secondImageNumber;

// Manager reference.
private GameObject gameManager;
private GameManager gameManagerScript;

// Level Manager script reference. It will be set from the LevelManager.
private GameObject levelManager;
private LevelMng levelManagerScript;

  // SetLevelManager is the function that will allow the lesson to communicate with the LevelManager. It takes only one parameter, the levelManager object itself.
  public void SetLevelManager(GameObject tmpLevelManager) {
    // We set the game object.
    levelManager = tmpLevelManager;
    // We set the componenet to be able to access his functions.
    levelManagerScript = (LevelMng)levelManager.GetComponent(typeof(LevelMng));

    // This must be called before the countdown finishes, because Update, LastHiding and the score
    // board all use the game manager and the level manager set here.
    gameManager = levelManagerScript.GetGameManager();
    // We set the componenet to be able to access his functions.
    gameManagerScript = (GameManager)gameManager.GetComponent(typeof(GameManager));
  }

  // Awake is called before the level is actually generated so mainly used for variable init.
  public void Awake () {

    // We init our pools with the textures.
    diceTextArray = new Array();
    // Order matters: the comparison in CheckAnswer works on indices into these arrays, so each
    // array must be sorted by the value the player compares (index 0 lowest, index 5 highest).
    diceTextArray[0] = dice1Text;
    diceTextArray[1] = dice2Text;
    diceTextArray[2] = dice3Text;
    diceTextArray[3] = dice4Text;
    diceTextArray[4] = dice5Text;
    diceTextArray[5] = dice6Text;

    imagesTextArray = new Array();
    imagesTextArray[0] = logic1Text;
    imagesTextArray[1] = logic2Text;
    imagesTextArray[2] = logic3Text;
    imagesTextArray[3] = logic4Text;
    imagesTextArray[4] = logic5Text;
    imagesTextArray[5] = logic6Text;

    // We create our two pools.
    dicePool = new Array();
    imagesPool = new Array();

    // We stop all sound fx.
    startBeepsAudio.Stop();

    // -> TEXT STUFF.
    this.useGUILayout = false;
    // Font style.
    guiFontStyleWhite = new GUIStyle();
    guiFontStyleWhite.font = textFont;
    guiFontStyleWhite.normal.textColor = new Color(1, 1, 1);

    guiFontStyleBlack = new GUIStyle();
    guiFontStyleBlack.font = textFont;
    guiFontStyleBlack.normal.textColor = new Color(0, 0, 0);
    
    guiBIGFontStyleWhite = new GUIStyle();
    guiBIGFontStyleWhite.font = textBigFont;
    guiBIGFontStyleWhite.normal.textColor = new Color(1, 1, 1);

    guiFontStyleYellow = new GUIStyle();
    guiFontStyleYellow.font = textFont;
    guiFontStyleYellow.normal.textColor = new Color(1f, 0.82353f, 0f);


    // -> LOGIC.
    if(Screen.width < Screen.height) {
      // The first factor cancels out, so screenWidth equals Screen.width, and the height follows
      // the 9:16 reference ratio. Example: a 720 x 1280 screen gives 720 x 1280, and a 1920 x 1080
      // landscape screen gives 607.5 x 1080.
      screenWidth = nativeHorizontalResolution * (Screen.width / nativeHorizontalResolution);
      screenHeight = nativeVerticalResolution / nativeHorizontalResolution * screenWidth;
    }
    else {
      screenHeight = nativeVerticalResolution * (Screen.height / nativeVerticalResolution);
      screenWidth = nativeHorizontalResolution / nativeVerticalResolution * screenHeight;
    }

    // Centres the 9:16 play area horizontally. Example: on 1920 x 1080, the area starts at 960 -
    // 303.75 = 656.25.
    screenStartingX = Screen.width / 2 - screenWidth / 2;

    // We instantiate the error gameObject / script.
    gridImgError = (GameObject)Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position, GridCaseImgGUIPrefab.transform.rotation);
    gridImgErrorScript = (GridCaseImgGUI)gridImgError.transform.GetComponent(typeof(GridCaseImgGUI));
    gridImgErrorScript.SetShowHideInterval(0.1f);
    gridImgErrorScript.SetCenterX(); // Get the image in the center of the screen.
    gridImgErrorScript.SetPositionZ(10);
    // Vertical offsets scale with Screen.height, while horizontal ones use screenWidth from
    // screenStartingX.
    gridImgErrorScript.SetPixelInset(new Rect(0, 850 * (Screen.height / nativeVerticalResolution), 256, 256));
    gridImgErrorScript.SetErrorImg();

    // We instantiate the success image.
    gridImgSuccess = (GameObject)Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position, GridCaseImgGUIPrefab.transform.rotation);
    gridImgSuccessScript = (GridCaseImgGUI)gridImgSuccess.transform.GetComponent(typeof(GridCaseImgGUI));
    gridImgSuccessScript.SetShowHideInterval(0.1f);
    gridImgSuccessScript.SetCenterX(); // Get the image in the center of the screen.
    gridImgSuccessScript.SetPositionZ(10);
    gridImgSuccessScript.SetPixelInset(new Rect(0, 850 * (Screen.height / nativeVerticalResolution), 256, 256));
    gridImgSuccessScript.SetCheckImg();

    // Instantiate the start button.
    instantiatedStartButton = (Transform)Instantiate(buttonGUI, buttonGUI.position, buttonGUI.rotation);
    instantiatedStartButtonScript = (ButtonGUI)instantiatedStartButton.transform.GetComponent(typeof(ButtonGUI));
    instantiatedStartButtonScript.SetUnpressedImg(startUnpressed);
    instantiatedStartButtonScript.SetPressedImg(startPressed);
    // The start button is centred by its own script. Only its height is placed, at 375 reference
    // pixels.
    instantiatedStartButtonScript.SetPixelInset(new Rect(0, 375 * (Screen.height / nativeVerticalResolution), 340, 150));
    instantiatedStartButtonScript.ShowImg();

    // -> TUTORIAL.
    // We instantiate the hand.
    handClickImg = (GameObject)Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position, GridCaseImgGUIPrefab.transform.rotation);
    handClickImgScript = (GridCaseImgGUI)handClickImg.transform.GetComponent(typeof(GridCaseImgGUI));
    handClickImgScript.SetShowHideInterval(0.01f);
    handClickImgScript.SetPositionZ(20);
    handClickImgScript.SetImg(handClick);
    handClickImgScript.SetPixelInset(new Rect(0, 0, 150, 150));

    // We instantiate the circle.
    circleClickImg = (GameObject)Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position, GridCaseImgGUIPrefab.transform.rotation);
    circleClickImgScript = (GridCaseImgGUI)circleClickImg.transform.GetComponent(typeof(GridCaseImgGUI));
    circleClickImgScript.SetShowHideInterval(0.01f);
    circleClickImgScript.SetPositionZ(20);
    circleClickImgScript.SetImg(circleClick);
    circleClickImgScript.SetPixelInset(new Rect(0, 0, 160, 160));

    // We instantiate the middle circle.
    circleClickImgMiddle = (GameObject)Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position, GridCaseImgGUIPrefab.transform.rotation);
    circleClickImgMiddleScript = (GridCaseImgGUI)circleClickImgMiddle.transform.GetComponent(typeof(GridCaseImgGUI));
    circleClickImgMiddleScript.SetShowHideInterval(0.01f);
    circleClickImgMiddleScript.SetPositionZ(20);
    circleClickImgMiddleScript.SetImg(circleClick);
    circleClickImgMiddleScript.SetPixelInset(new Rect(0, 0, 112, 112));

    // We instantiate the small circle.
    circleClickImgSmall = (GameObject)Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position, GridCaseImgGUIPrefab.transform.rotation);
    circleClickImgSmallScript = (GridCaseImgGUI)circleClickImgSmall.transform.GetComponent(typeof(GridCaseImgGUI));
    circleClickImgSmallScript.SetShowHideInterval(0.01f);
    circleClickImgSmallScript.SetPositionZ(20);
    circleClickImgSmallScript.SetImg(circleClick);
    circleClickImgSmallScript.SetPixelInset(new Rect(0, 0, 64, 64));

    // -> LEVEL.
    // Equal button logic.
    equalObj = (GameObject)Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position, GridCaseImgGUIPrefab.transform.rotation);
    equalObjScript = (GridCaseImgGUI)equalObj.GetComponent(typeof(GridCaseImgGUI));
    equalObjScript.SetImg(equalText);
    equalObjScript.SetShowHideInterval(0.2f);
    equalObjScript.SetPositionZ(5);
    equalObjScript.SetNoBumping();
    // In reference pixels the three buttons sit edge to edge: smaller at 15, equal at 365, greater
    // at 715, each 350 wide. That ends at 1065, leaving 15 on each side.
    Rect equalPixelInset = new Rect(screenStartingX + 365 * (screenWidth / nativeHorizontalResolution), 465 * (Screen.height / nativeVerticalResolution), 350, 350);
    equalObjScript.SetPixelInset(equalPixelInset);

    // Smaller button logic.
    smallerObj = (GameObject)Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position, GridCaseImgGUIPrefab.transform.rotation);
    smallerObjScript = (GridCaseImgGUI)smallerObj.GetComponent(typeof(GridCaseImgGUI));
    smallerObjScript.SetImg(smallerText);
    smallerObjScript.SetShowHideInterval(0.2f);
    smallerObjScript.SetPositionZ(5);
    smallerObjScript.SetNoBumping();
    Rect smallerPixelInset = new Rect(screenStartingX + 15 * (screenWidth / nativeHorizontalResolution), 465 * (Screen.height / nativeVerticalResolution), 350, 350);
    smallerObjScript.SetPixelInset(smallerPixelInset);

    // Greater button logic.
    greaterObj = (GameObject)Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position, GridCaseImgGUIPrefab.transform.rotation);
    greaterObjScript = (GridCaseImgGUI)greaterObj.GetComponent(typeof(GridCaseImgGUI));
    greaterObjScript.SetImg(greaterText);
    greaterObjScript.SetShowHideInterval(0.2f);
    greaterObjScript.SetPositionZ(5);
    greaterObjScript.SetNoBumping();
    Rect greaterPixelInset = new Rect(screenStartingX + 715 * (screenWidth / nativeHorizontalResolution), 465 * (Screen.height / nativeVerticalResolution), 350, 350);
    greaterObjScript.SetPixelInset(greaterPixelInset);

    // Question button logic.
    questionObj = (GameObject)Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position, GridCaseImgGUIPrefab.transform.rotation);
    questionObjScript = (GridCaseImgGUI)questionObj.GetComponent(typeof(GridCaseImgGUI));
    questionObjScript.SetImg(questionText);
    questionObjScript.SetShowHideInterval(0.2f);
    questionObjScript.SetPositionZ(5);
    questionObjScript.SetNoBumping();
    // The question mark takes the middle column of the lower row, between the first image (x 15)
    // and the second image (x 735).
    Rect questionPixelInset = new Rect(screenStartingX + 365 * (screenWidth / nativeHorizontalResolution), 1000 * (Screen.height / nativeVerticalResolution), 350, 350);
    questionObjScript.SetPixelInset(questionPixelInset);

    // First image logic.
    firstImageInset = new Rect(screenStartingX + 15 * (screenWidth / nativeHorizontalResolution), 1000 * (Screen.height / nativeVerticalResolution), 0, 0);

    // Second image logic.
    secondImageInset = new Rect(screenStartingX + 735 * (screenWidth / nativeHorizontalResolution), 1000 * (Screen.height / nativeVerticalResolution), 0, 0);

    CreateDicePool();
    CreateImagePool();
  }

  // CreateDicePool is the function that creates our pool of images to show the images on the left and right.
  public void CreateDicePool() {
    // Two entries are needed because GenerateLevel takes two dice per level, one for each side.
    // With two entries, the same pair of objects is reused every level.
    for(int i = 0; i < 2; i++) {
      GameObject obj = (GameObject)Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position, GridCaseImgGUIPrefab.transform.rotation); // We set the prefab object.
      Array tmpArray = new Array(); // Temporary array.
      tmpArray[0] = obj; // We set the game object in the array.
      GridCaseImgGUI script = (GridCaseImgGUI)obj.transform.GetComponent(typeof(GridCaseImgGUI));
      script.SetImg(dice1Text);
      script.SetShowHideInterval(0.2f);
      script.SetPositionZ(6);
      script.SetImgShowingType("growing");
      script.SetPixelInset(new Rect(0,0,299,295));

      tmpArray[1] = script; // We set the script.
      dicePool[dicePool.length] = tmpArray; // We add the array to the dice pool.
    }
  }

  // GetDice is the function that get an image on the dice pool and handles the the get position.
  public Array GetDice() {
    // Round-robin over the pool, wrapping back to 0 past the last entry. It needs a non-empty
    // pool, which Awake builds.
    int tmpPos = diceLastPosition + 1;

    if(tmpPos > dicePool.length - 1)
      tmpPos = 0;

    Array tmpArray = (Array)dicePool[tmpPos];
    diceLastPosition = tmpPos;

    return tmpArray; // We return the array {gameObject, script}.
  }

  // CreateImagePool is the function that creates our pool of images to show the images on the left and right.
  public void CreateImagePool() {
    // Same layout as the dice pool: two {gameObject, script} entries for the left and right logic
    // images.
    for(int i = 0; i < 2; i++) {
      GameObject obj = (GameObject)Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position, GridCaseImgGUIPrefab.transform.rotation); // We set the prefab object.
      Array tmpArray = new Array(); // Temporary array.
      tmpArray[0] = obj; // We set the game object in the array.
      GridCaseImgGUI script = (GridCaseImgGUI)obj.transform.GetComponent(typeof(GridCaseImgGUI));
      script.SetImg(dice1Text);
      script.SetShowHideInterval(0.2f);
      script.SetPositionZ(6);
      script.SetImgShowingType("growing");
      script.SetPixelInset(new Rect(0,0,335,337));

      tmpArray[1] = script; // We set the script.
      imagesPool[imagesPool.length] = tmpArray; // We add the array to the image pool.
    }
  }
  
  // GetLogicImg is the function that get an image on the image pool and handles the the get position.
  public Array GetLogicImg() {
    // Round-robin like GetDice. Two calls per level take both entries.
    int tmpPos = imgLastPosition + 1;

    if(tmpPos > imagesPool.length - 1)
      tmpPos = 0;

    Array tmpArray = (Array)imagesPool[tmpPos];
    imgLastPosition = tmpPos;

    return tmpArray; // We return the array {gameObject, script}.
  }

  public void QuitDialogClosed() { 
    isShowingQuitDialog = false;
  }

  public void QuitDialogOpen() { 
    isShowingQuitDialog = true;
  }

  // Update is called once per frame.
  public void Update () {
    // -> VARIABLE DECLARATION.
    Touch touch = new Touch();
    // This is the case when the game is running.
    if(isShowingTutorial == false) {
      // Zero means not started. The round clock starts on the first frame after the countdown, not
      // when the scene loads.
      if(startTime == 0)
        startTime = Time.time;

      if(levelIsDone == false) { 
        // Click on an image.
        if(Input.touchCount > 0 && isShowingQuitDialog == false && clickLocked == false) {
          // Answers react on touch begin. The start button reacts on release.
          touch = Input.touches[0];
          if(touch.phase == TouchPhase.Began) {
            StartCoroutine(CheckAnswer(touch.position.x, touch.position.y));
          }
        }
        // Click on an image.
        if(Input.GetMouseButtonDown(0) && Input.touchCount == 0 && isShowingQuitDialog == false && clickLocked == false) {
          // touchCount == 0 stops a single tap from being handled twice when Unity also reports it
          // as a mouse click.
          StartCoroutine(CheckAnswer(Input.mousePosition.x, Input.mousePosition.y));
        }

        // We need to show the original logic / dice images.
        if(needToShowOrigImages == true) {
          // We show the equals, greater than and smaller than.
          SpawnStartingImages();
          // StartCountDown hid the buttons, so they are shown again here before the first real
          // level is generated.
          GenerateLevel();
          needToShowOrigImages = false;
        }
      }

      // -> END OF THE GAME.
      float timer = timerTime - Mathf.Round(Time.time - startTime);
      // Because the elapsed time is rounded, the timer reaches 0 up to half a second before 60 s.
      // The levelIsDone flag makes LastHiding start only once.
      if(timer <= 0 && levelIsDone == false) { // The level is done.
        levelIsDone = true;
        StartCoroutine(LastHiding());
      }

    }
    else { // Timer is still not activated.
      // During the tutorial, only the start button reacts. Answer clicks are not checked.
      if(Input.touchCount > 0) {
        touch = Input.touches[0];
        if(touch.phase == TouchPhase.Ended) {

          // We check if we are touching the start button.
          if(instantiatedStartButtonScript.isClickInImage(touch.position.x, touch.position.y)) {
            instantiatedStartButtonScript.HideImg();
            StartCoroutine(StartCountDown());
          }
        }
      }

      // Click on the start button.
      if(Input.GetMouseButtonUp(0) && Input.touchCount == 0) {
        // We check if we are touching the start button.
        if(instantiatedStartButtonScript.isClickInImage(Input.mousePosition.x, Input.mousePosition.y)) {
          instantiatedStartButtonScript.HideImg();
          StartCoroutine(StartCountDown());
        }
      }

      // We start the game.
      if(showCountdownStartTime > 0 && Time.time - showCountdownStartTime > 4) {
        // The countdown shows 3, 2, 1, GO for one second each, so the game starts 4 s after
        // StartCountDown set its time.
        gameManagerScript.ChangeMusic(gameManagerScript.GetLevelLoopAudio(), 0, 0.65f);
        isShowingTutorial = false;
      }

      // We have been here twice (tutorial + start countdown).
      if(showCountdownStartTime == 0 && tutorialCoroutineStarted == false) {
        // The tutorial coroutine starts only once, and only while the countdown has not begun.
        StartCoroutine(ShowTutorial());
        tutorialCoroutineStarted = true;
      }
    }

    // -> SCORE BOARD.
    if(levelIsDoneTime > 0 && Time.time - levelIsDoneTime > 2 && hasShownScoreBoard == false) {
      // The score board opens 2 s after LastHiding finished, the same window in which "TIME IS
      // UP!" is drawn, and it opens only once.
      hasShownScoreBoard = true;

      // We send the both correct / bonus points for the score board panel.
      Array tmpArray = new Array(amountOfPtsCorrect, amountOfPtsBonus, currentPoints, 
                                 amountOfLevelCompleted, amountOfLevelFailed, amountOfBonus);
      // Array order: correct-answer points, bonus points, total points, levels completed, levels
      // failed, number of bonuses.
      levelManagerScript.SetPointsInfo(tmpArray);
      levelManagerScript.ShowScoreBoard();
    } // --------------------------------------------------------------------
  }

  // ------------------------------------ LEVEL FUNCTIONS.
  // SpawnStartingImages is the function that display the equal, greater and smaller images + the question mark.
  public void SpawnStartingImages() {
    questionObjScript.ShowImg();
    greaterObjScript.ShowImg();
    smallerObjScript.ShowImg();
    equalObjScript.ShowImg();
  }

  // GenerateLevel is the function that handles the logic generation.
  public void GenerateLevel() {
    // Clicks stay locked while the images are swapped. The lock is released at the end even when
    // levelIsDone skips the display.
    clickLocked = true; // Used to lock clicks on Update.

    float calculatedAmountDoneLevels = amountOfLevelCompleted - amountOfLevelFailed;
    isInDice = true;
    // Example: 18 completed and 2 failed gives 16, which switches to logic images. A failure can
    // move the player back to dice.
    if(calculatedAmountDoneLevels > 15)
      isInDice = false;

    // The int overload of Random.Range excludes the upper bound, so both values are 0 to 5 and
    // match the six textures. Equal values are possible and make "equal" the right answer.
    firstImageNumber = Random.Range(0, 6);
    secondImageNumber = Random.Range(0, 6);
    
    if(levelIsDone == false) {

      if(isInDice) { // We are dice
        Array tmpArray = GetDice();
        GridCaseImgGUI script = (GridCaseImgGUI)tmpArray[1];
        Texture imgTexture = (Texture)diceTextArray[firstImageNumber];
        
        script.SetImg(imgTexture);
        script.SetImgShowingType("growing");
        
        Rect tmpPixelInset = new Rect();
        tmpPixelInset.width = 299;
        tmpPixelInset.height = 295;
        tmpPixelInset.x = firstImageInset.x;
        tmpPixelInset.y = firstImageInset.y;
        script.SetPixelInset(tmpPixelInset);
        script.ShowImg();

        
        tmpArray = GetDice();
        script = (GridCaseImgGUI)tmpArray[1];
        imgTexture = (Texture)diceTextArray[secondImageNumber];
        
        script.SetImg(imgTexture);
        script.SetImgShowingType("growing");
        
        // The rect is reused from the first image, so the size is set again before placing the
        // second one.
        tmpPixelInset.width = 299;
        tmpPixelInset.height = 295;
        tmpPixelInset.x = secondImageInset.x;
        tmpPixelInset.y = secondImageInset.y;
        script.SetPixelInset(tmpPixelInset);
        script.ShowImg();
      }
      else { // We are logic images.
        Array tmpArray = GetLogicImg();
        GridCaseImgGUI script = (GridCaseImgGUI)tmpArray[1];
        Texture imgTexture = (Texture)imagesTextArray[firstImageNumber];
        
        script.SetImg(imgTexture);
        script.SetImgShowingType("growing");
        
        Rect tmpPixelInset = new Rect();
        tmpPixelInset.width = 335;
        tmpPixelInset.height = 337;

        // Index 0 keeps the 335 x 337 default. The other logic textures have their own sizes.
        switch(firstImageNumber) {
          case 1:
            tmpPixelInset.width = 280;
            tmpPixelInset.height = 291+28;
            break;
          case 2:
            tmpPixelInset.width = 310;
            tmpPixelInset.height = 300+28;
            break;
          case 3:
            tmpPixelInset.width = 338;
            tmpPixelInset.height = 165+28;
            break;
          case 4:
            tmpPixelInset.width = 328;
            tmpPixelInset.height = 290+28;
            break;
          case 5:
            tmpPixelInset.width = 292;
            tmpPixelInset.height = 368+28;
            break;
        }


        tmpPixelInset.x = firstImageInset.x;
        tmpPixelInset.y = firstImageInset.y;
        script.SetPixelInset(tmpPixelInset);
        script.ShowImg();

        
        tmpArray = GetLogicImg();
        script = (GridCaseImgGUI)tmpArray[1];
        imgTexture = (Texture)imagesTextArray[secondImageNumber];
        
        script.SetImg(imgTexture);
        script.SetImgShowingType("growing");
        
        // The size must be reset here. Otherwise a second image with index 0 would inherit the
        // first image's size from the switch above.
        tmpPixelInset.width = 335;
        tmpPixelInset.height = 337;

        switch(secondImageNumber) {
          case 1:
            tmpPixelInset.width = 280;
            tmpPixelInset.height = 291+28;
            break;
          case 2:
            tmpPixelInset.width = 310;
            tmpPixelInset.height = 300+28;
            break;
          case 3:
            tmpPixelInset.width = 338;
            tmpPixelInset.height = 165+28;
            break;
          case 4:
            tmpPixelInset.width = 328;
            tmpPixelInset.height = 290+28;
            break;
          case 5:
            tmpPixelInset.width = 292;
            tmpPixelInset.height = 368+28;
            break;
        }
        
        tmpPixelInset.x = secondImageInset.x;
        tmpPixelInset.y = secondImageInset.y;
        script.SetPixelInset(tmpPixelInset);
        script.ShowImg();
      }
    }

    clickLocked = false; // Release the lock on Update.
  }

  // IsInArray is a function that will check value exists inside an array.
  public bool IsInArray(Array tmpArray, int tmpValue) {
    bool isFound = false;
    for(int i = 0; i < tmpArray.length; i++) {
      if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator(tmpArray[i], tmpValue)) {
        isFound = true;
        break;
      }
    }

    return isFound;
  }
  
  // CheckAnswer is the function that will check if click is on good answer
  public IEnumerator CheckAnswer(float xpos, float ypos) {
    // The "greater" button means the left (first) value is larger, and "smaller" means it is
    // lower. A click outside the three buttons, including on the question mark, only releases the
    // lock, with no penalty and no new level.
    clickLocked = true; // Lock clickage !
    bool isClickOnAImage = false;
    bool isFailed = true;
    
    // Each button is tested separately, so an answer counts as correct only if every button hit by
    // the click agrees with it.
    if(greaterObjScript.isClickInImage(xpos, ypos)) {
      isClickOnAImage = true;
      if(firstImageNumber > secondImageNumber)
        isFailed = false;
    }

    if(smallerObjScript.isClickInImage(xpos, ypos)) {
      isClickOnAImage = true;
      if(firstImageNumber < secondImageNumber)
        isFailed = false;
    }

    if(equalObjScript.isClickInImage(xpos, ypos)) {
      isClickOnAImage = true;
      if(firstImageNumber == secondImageNumber)
        isFailed = false;
    }

    if(isClickOnAImage) {
      if(isFailed == false) { // Clicked on correct answer.
        amountOfLevelCompleted += 1;
        amountOfCompleteInARow++;

        addPointsCalculation();

        failedLastLevel = false;

        StartCoroutine(ShowSuccessImg());
        // The click stays locked for about 0.7 s: 0.5 s of feedback, then the images are hidden,
        // then a 0.2 s gap before the next level.
        yield return new WaitForSeconds(0.5f);

        HideAllImg();

        yield return new WaitForSeconds(0.2f);

        // If time ran out during the waits, GenerateLevel only rolls new numbers and shows
        // nothing.
        GenerateLevel();
      }
      else { // Failed !
        failedLastLevel = true;
        amountOfCompleteInARow = 0;
        amountOfLevelFailed += 1;

        StartCoroutine(ShowErrorImg());
        yield return new WaitForSeconds(0.5f);

        HideAllImg();

        yield return new WaitForSeconds(0.2f);

        GenerateLevel();
      }
    }

    clickLocked = false; // Unlock clickage !
  }

  // RemoveFromArray is a function that will remove a value from an array.
  public void RemoveFromArray(int tmpPos, Array tmpArray) {
    tmpArray.splice(tmpPos, 1);
  }

  /// <summary>
  /// Hides both pools, so it works whichever of dice or logic images is on screen.
  /// </summary>
  public void HideAllImg() {
    for(int i = 0; i < dicePool.length; i++) {
      Array tmpArray = (Array)dicePool[i];
      GridCaseImgGUI tmpScript = (GridCaseImgGUI)tmpArray[1];
      
      tmpScript.SetImgShowingType("growing"); // We need to set this to true.
      tmpScript.HideImg();
    }

    for(int i = 0; i < imagesPool.length; i++) {
      Array tmpArray = (Array)imagesPool[i];
      GridCaseImgGUI tmpScript = (GridCaseImgGUI)tmpArray[1];
      
      tmpScript.SetImgShowingType("growing"); // We need to set this to true.
      tmpScript.HideImg();
    }
  }

  // LastHiding is the function that plays the last animation, the Time is up.
  public IEnumerator LastHiding() {
    // The game is over.
    gameManagerScript.ChangeMusic(gameManagerScript.GetMenuLoopAudio(), 0.3f, 0.65f); // We start the end of level audio.
    // The music change starts first, and the board is cleared 0.4 s later.
    yield return new WaitForSeconds(0.4f);
    
    questionObjScript.HideImg();
    greaterObjScript.HideImg();
    smallerObjScript.HideImg();
    equalObjScript.HideImg();
    HideAllImg();

    // The "TIME IS UP!" label and the score board delay are measured from here, not from the
    // moment the timer hit zero.
    levelIsDoneTime = Time.time;
    if(gameManagerScript.GetIsSoundOn()) // Start sound is on.
      finishTimeAudio.Play();
  }

  // ShowSuccessImg is the function that will display a success image for a short time then hide it.
  public IEnumerator ShowSuccessImg() {
    // Show the success msg.
    gridImgSuccessScript.ShowImg();

    // Runs as its own coroutine, so the caller's waits overlap with this 0.5 s display.
    if(gameManagerScript.GetIsSoundOn()) // Sound is on.
      positiveAudio.Play();

    yield return new WaitForSeconds(0.5f);

    // We hide the success msg.
    gridImgSuccessScript.HideImg();
  }

  // ShowErrorImg is the function that will display an error image for a short time then hide it.
  public IEnumerator ShowErrorImg() {
    // Show the error msg.
    gridImgErrorScript.ShowImg();

    if(gameManagerScript.GetIsSoundOn()) // Sound is on.
      negativeAudio.Play();

    yield return new WaitForSeconds(0.5f);

    // We hide the error msg.
    gridImgErrorScript.HideImg();
  }

  // StartCountDown is the function that will hide the start button and start the countdown clock.
  public IEnumerator StartCountDown() { 
    // Set first so the ShowTutorial loop stops and its pending steps skip showing images and
    // feedback.
    startIsClicked = true;
    gameManagerScript.ChangeMusic( null, 0.6f, 0.65f);

    // The game start here.
    yield return new WaitForSeconds(0.4f);

    questionObjScript.HideImg();
    greaterObjScript.HideImg();
    smallerObjScript.HideImg();
    equalObjScript.HideImg();
    HideAllImg();

    handClickImgScript.HideImg();
    circleClickImgScript.HideImg();
    circleClickImgMiddleScript.HideImg();
    circleClickImgSmallScript.HideImg();
    
    // We wait till all decorative elements are hidden.
    yield return new WaitForSeconds(0.3f);
    
    if(gameManagerScript.GetIsSoundOn()) // Start sound is on.
      startBeepsAudio.Play();

      // This is set after 0.7 s of waits. Update's 4 s start check and the countdown label both
      // count from this time.
      showCountdownStartTime = Time.time; // 4 seconds.
  }

  // ShowTutorial is the function that will show the tutorial before starting the game.
  public IEnumerator ShowTutorial() {
    // We show the equals, greater than and smaller than.
    SpawnStartingImages();

    // Loops a demo answer until the start button is pressed: it generates an equation, moves the
    // hand to the correct button, plays a ripple, then shows the success image.
    Rect handPixelInset = handClickImgScript.GetOriginalPixelInset();
    Rect circlePixelInset = new Rect();

    int handMovementSpeed = 650;
    float handFingerX = handPixelInset.x + (handPixelInset.width / 3);
    float handFingerY = handPixelInset.y + handPixelInset.height;

    float destinationX;
    float destinationY;
    float xDistance;
    float yDistance;
    float totalDistance;
    float xPercent; // Percent of distance of xDistance on the totalDistance.
    float yPercent; // Percent of distance of yDistance on the totalDistance.
    float amountXToMove;
    float amountYToMove;
    bool xIsSmaller = true; // The decision will be take depending of which distance is greater.
    int i;
    Rect rightEquationPixelInset = new Rect();

    // We place the hand under the right answer.
    handPixelInset.x = (screenStartingX + screenWidth / 2) - handPixelInset.width / 2.5f;
    // The hand starts near the middle of the play area. It is drawn in front of the buttons (z 20
    // against 5).
    handPixelInset.y = screenHeight / 2 - handPixelInset.height;
    handPixelInset.width = 150;
    handPixelInset.height = 150;
    handClickImgScript.SetPixelInset(handPixelInset);
    handClickImgScript.ShowImg();

    // Re-read from the script, so the movement loop works on the inset the script actually holds.
    handPixelInset = handClickImgScript.GetOriginalPixelInset();

    // The tutorial is still showing.
    while(startIsClicked == false) {
      if(startIsClicked == false) 
        GenerateLevel();

      yield return new WaitForSeconds(0.8f); // We let the images be shown!  

      // We get the offset of the right equation.
      rightEquationPixelInset = smallerObjScript.GetOriginalPixelInset();
      // The correct button is "smaller" unless the values are equal or the first is greater, so
      // the hand always points at the right answer.
      if(firstImageNumber == secondImageNumber)
        rightEquationPixelInset = equalObjScript.GetOriginalPixelInset();
      if(firstImageNumber > secondImageNumber)
        rightEquationPixelInset = greaterObjScript.GetOriginalPixelInset();

      // Aims the hand so that its finger, not its corner, lands on the middle of the button.
      destinationX = rightEquationPixelInset.x + rightEquationPixelInset.width / 2 - handPixelInset.width / 2.2f;
      destinationY = rightEquationPixelInset.y + rightEquationPixelInset.height / 2 - handPixelInset.height;
      
      // We calculate distance difference between point and destination.
      xDistance = Mathf.Abs(handPixelInset.x - destinationX);
      yDistance = Mathf.Abs(handPixelInset.y - destinationY);

      if(handPixelInset.x > destinationX) 
        xIsSmaller = false;
      else
        xIsSmaller = true;

      // We determine which percent of the total distance is xDistance and yDistance.
      totalDistance = xDistance + yDistance;
      // Splits the path between the axes. The larger share is then scaled to 1, so that axis moves
      // at full speed and both axes arrive together. Example: distances of 300 and 100 give 0.75
      // and 0.25, which become 1 and 0.333.
      xPercent = xDistance / totalDistance;
      yPercent = yDistance / totalDistance;

      // We rectify for a big deviation.
      if(xPercent < 0.5f) { 
        xPercent = (xPercent / yPercent) * 1;
        yPercent = 1;
      }
      else {
        yPercent = (yPercent / xPercent) * 1;
        xPercent = 1;
      }

      if(handPixelInset.x > destinationX)
        xPercent = -xPercent;

      if(handPixelInset.y > destinationY)
        yPercent = -yPercent;
      
      // The hand stops within 10 px on both axes, or as soon as x passes the destination in the
      // direction it started from.
      while(Mathf.Abs(handPixelInset.x - destinationX) > 10 || Mathf.Abs(handPixelInset.y - destinationY) > 10) {
        // -> We do not reach final destination if we go too far or less than the final destionation.
        if(xIsSmaller) {
          if(handPixelInset.x > destinationX) 
            break;
        }
        else {
          if(handPixelInset.x < destinationX) 
            break;
        }

        // Speed is 650 px per second on the leading axis and does not depend on frame rate.
        amountXToMove = handMovementSpeed * Time.deltaTime * xPercent;
        amountYToMove = handMovementSpeed * Time.deltaTime * yPercent;
        
        handPixelInset.x = handPixelInset.x + amountXToMove;
        handPixelInset.y = handPixelInset.y + amountYToMove;
        handPixelInset.width = 150;
        handPixelInset.height = 150;
        handClickImgScript.SetPixelInset(handPixelInset);
        handClickImgScript.UpdateImgView();
        
        handPixelInset = handClickImgScript.GetOriginalPixelInset();
        yield return null;
      }
      
      // The finger is not at the same point as its image origin.
      handFingerX = handPixelInset.x + handPixelInset.width / 2.5f;
      handFingerY = handPixelInset.y + handPixelInset.height;
      // Ripple over six steps, 0.02 s apart, growing 20 px per step: the small circle goes from 16
      // to 116 and the middle circle from 64 to 164.
      for(i = 0; i < 6; i++) {
        if(startIsClicked == false) { // WE need this condition in case the user start the game whereas the tutorial is on.
          circleClickImgSmallScript.HideImg();
          circleClickImgMiddleScript.HideImg();
      
          // The size is applied first so GetWidthInScreen returns the new scaled size. Then the
          // position is set to centre the circle on the fingertip.
          circlePixelInset.width = 16 + (i * 20);
          circlePixelInset.height = 16 + (i * 20);
          circleClickImgSmallScript.SetPixelInset(circlePixelInset);
          circlePixelInset.x = handFingerX - circleClickImgSmallScript.GetWidthInScreen() / 2;
          circlePixelInset.y = handFingerY - circleClickImgSmallScript.GetHeightInScreen() / 2;
          circleClickImgSmallScript.SetPixelInset(circlePixelInset);
          circleClickImgSmallScript.ShowImg();
          
          circlePixelInset.width = 64 + (i * 20);
          circlePixelInset.height = 64 + (i * 20);
          circleClickImgMiddleScript.SetPixelInset(circlePixelInset);
          circlePixelInset.x = handFingerX - circleClickImgMiddleScript.GetWidthInScreen() / 2;
          circlePixelInset.y = handFingerY - circleClickImgMiddleScript.GetHeightInScreen() / 2;
          circleClickImgMiddleScript.SetPixelInset(circlePixelInset);
          circleClickImgMiddleScript.ShowImg();
          
          yield return new WaitForSeconds(0.02f);
        }
      }

      yield return new WaitForSeconds(0.1f); // Wait less.

      circleClickImgScript.HideImg();
      circleClickImgMiddleScript.HideImg();
      circleClickImgSmallScript.HideImg();

      yield return new WaitForSeconds(0.15f);
      
      // We WANT to add this because we don't want the success msg if the start button has been clicked.
      if(startIsClicked == false) 
        StartCoroutine(ShowSuccessImg());

      yield return new WaitForSeconds(0.5f);

      if(startIsClicked == false) 
        HideAllImg();

      yield return new WaitForSeconds(0.2f); // Wait less.
    }
  }

  // addPointsCalculation is the function that adds the points and streak bonuses for a correct answer.
  public void addPointsCalculation() {
    // Base points are 15 for a dice answer and 20 for a logic answer. A bonus is added only when
    // the streak hits exactly 3, 5, 10, 15, 20, 25 or 30. Example: the fifth correct dice answer
    // in a row earns 15 + 15 = 30.
    int amountPtsToAdd = 0;
    if(isInDice) 
      amountPtsToAdd = 15;
    else 
      amountPtsToAdd = 20;

    amountOfPtsCorrect += amountPtsToAdd;
    
    switch(amountOfCompleteInARow) {
      case 3: // Streak of three.
        amountPtsToAdd += 7;
        amountOfPtsBonus += 7;
        amountOfBonus += 1;
        showInARowTime = Time.time;
        break;
      case 5: // Streak of five.
        amountPtsToAdd += 15;
        amountOfPtsBonus += 15;
        amountOfBonus += 1;
        showInARowTime = Time.time;
        break;
      case 10: // Streak of ten.
        amountPtsToAdd += 30;
        amountOfPtsBonus += 30;
        amountOfBonus += 1;
        showInARowTime = Time.time;
        break;
      case 15: // Streak of 15.
        amountPtsToAdd += 45;
        amountOfPtsBonus += 45;
        amountOfBonus += 1;
        showInARowTime = Time.time;
        break;
      case 20: // Streak of 20.
        amountPtsToAdd += 60;
        amountOfPtsBonus += 60;
        amountOfBonus += 1;
        showInARowTime = Time.time;
        break;
      case 25: // Streak of 25.
        amountPtsToAdd += 75;
        amountOfPtsBonus += 75;
        amountOfBonus += 1;
        showInARowTime = Time.time;
        break;
      case 30: // Streak of 30.
        amountPtsToAdd += 90;
        amountOfPtsBonus += 90;
        amountOfBonus += 1;
        showInARowTime = Time.time;
        break;
    }

    singleAddedPoints = amountPtsToAdd;
    showScoreUntilTime = Time.time + showScoreInterval;
    currentPoints = currentPoints + amountPtsToAdd;
    }

  // ------------------------------------ GUI STUFF.
  // OnGUI is the function that manage the percentages design.
  public void OnGUI() {
    // -> PLAY BUTTON STUFF.
      // -> Calculate the material enlargment percentage.
      float screenResizeWithWidth = (screenWidth / nativeHorizontalResolution) * 1.5f; // This is the enlargement percentage.
      // Everything drawn in OnGUI is scaled by this matrix, so screen positions are multiplied by
      // the inverse scale to land in place. Example: when screenWidth is 1080, the scale is 1.5,
      // and a 150-wide label covers 225 pixels.
      float screenResizeWithHeight = (screenHeight / nativeVerticalResolution) * 1.5f; // This is the enlargement percentage.

      // We aplly the enlargement.
      GUI.matrix = Matrix4x4.TRS(new Vector3(0,0,0), Quaternion.identity, new Vector3(screenResizeWithWidth, screenResizeWithHeight, 1));
      // The title is drawn in both phases, before the matrix is changed.
      GUI.Label(new Rect((screenStartingX + screenWidth - 200 * (screenWidth / nativeHorizontalResolution)) * (1 / screenResizeWithWidth), 
                         100 * screenResizeWithHeight, 
                         150, 65), "Logic", guiFontStyleWhite);

      // This is the scale of the images.
      if(isShowingTutorial == false) { 
        // Display the score!
        float scoreBGW = 400;
        float scoreBGH = 150;

        float finalWidth = 0;
        float finalHeight = 0;

        // Scales the 400 x 150 score background by whichever screen side limits the play area,
        // keeping its aspect. Example: screenWidth 720 gives 266.7 x 100.
        if(screenWidth < screenHeight) {
          finalWidth = scoreBGW * (screenWidth / nativeHorizontalResolution);
          finalHeight = (scoreBGH / scoreBGW) * finalWidth;
        }
        else {
          finalHeight = scoreBGH * (screenHeight / nativeVerticalResolution);
          finalWidth = (scoreBGW / scoreBGH) * finalHeight;
        }

        GUI.DrawTexture(new Rect((screenStartingX + screenWidth - finalWidth) * (1 / screenResizeWithWidth), 
                                 1450 * (screenHeight / nativeVerticalResolution) * (1/screenResizeWithHeight), 
                                 finalWidth * (1 / screenResizeWithWidth), 
                                 finalHeight * (1 / screenResizeWithWidth)), scoreBG);
        
        // The label widens by 38 for each digit past the first, so it stays right-aligned.
        // Example: 250 points gives 190 + 76 = 266.
        int amountWidth = 190;
        if(currentPoints > 9) amountWidth += 38;
        if(currentPoints > 99) amountWidth += 38;
        if(currentPoints > 999) amountWidth += 38;

        GUI.Label(new Rect(
                    (screenStartingX + screenWidth - amountWidth * (finalWidth / 440f)) * (1 / screenResizeWithWidth), 
                    ( (1450 * (screenHeight / nativeVerticalResolution)) + finalHeight / 2 - (27.5f * screenResizeWithHeight)) * (1 / screenResizeWithHeight), 
                    amountWidth, 65),
        currentPoints + " W", guiFontStyleWhite);

        // Drawn just left of the score background for showScoreInterval seconds after each correct
        // answer.
        if(showScoreUntilTime > 0 && Time.time < showScoreUntilTime) {
          amountWidth = 190;
          if(singleAddedPoints > 9) amountWidth += 38;
          if(singleAddedPoints > 99) amountWidth += 38;
          if(singleAddedPoints > 999) amountWidth += 38;

          GUI.Label(new Rect(
                      (screenStartingX + screenWidth - finalWidth - amountWidth * (finalWidth / 440f)) * (1 / screenResizeWithWidth), 
                      ( (1450 * (screenHeight / nativeVerticalResolution)) + finalHeight / 2 - (27.5f * screenResizeWithHeight)) * (1 / screenResizeWithHeight), 
                      amountWidth, 65),
          "+ " + singleAddedPoints, guiFontStyleYellow);
        }


        // We display the clock.       
        float clockW = 166;
        float clockH = 198;

        float clockScaledW = 0;
        float clockScaledH = 0;
        
        if(screenWidth < screenHeight) {
          clockScaledW = clockW * (screenWidth / nativeHorizontalResolution);
          clockScaledH = (clockH / clockW) * clockScaledW;
        }
        else {
          clockScaledH = clockH * (screenHeight / nativeVerticalResolution);
          clockScaledW = (clockW / clockH) * clockScaledH;
        }
        
        // The clock sits 5 reference pixels from the top-left of the play area, keeping its 166 x
        // 198 aspect.
        GUI.DrawTexture(new Rect((screenStartingX + 5  * (screenWidth / nativeHorizontalResolution)) * (1 / screenResizeWithWidth), 
                                 ( 5 * (screenHeight / nativeVerticalResolution))  * (1 / screenResizeWithHeight), 
                                 clockScaledW * (1 / screenResizeWithWidth), 
                                 clockScaledH * (1 / screenResizeWithWidth)), clockImg);
        
        // Same rounding as Update, clamped so the label never shows a negative time.
        float timer = timerTime - Mathf.Round(Time.time - startTime);
        if(timer < 0) 
          timer = 0f;
        
        int widthAmount = 50;
        // A single-digit value is half as wide, which keeps it centred on the clock.
        if(timer < 10)
          widthAmount -= 25; // The value will have one character less.

        // Label.
        GUI.Label(new Rect((screenStartingX + 5  * (screenWidth / nativeHorizontalResolution) + (clockScaledW / 2) - (widthAmount / 2) * screenResizeWithWidth) * (1 / screenResizeWithWidth), 
                           ( (5 * (screenHeight / nativeVerticalResolution)) + clockScaledH / 2 - (27.5f * screenResizeWithHeight)) * (1 / screenResizeWithHeight), 
                           widthAmount, 55), timer + string.Empty, guiFontStyleWhite);

        // End the game.
        if(levelIsDoneTime > 0 && (Time.time - levelIsDoneTime <= 2) && isShowingQuitDialog == false) {
          // Shown for the 2 s between LastHiding finishing and the score board opening.
          GUI.Label(new Rect((screenStartingX + (screenWidth / 2) - (250 * (screenWidth / nativeHorizontalResolution))) * (1 / screenResizeWithWidth), 
                             ((screenHeight / 2) - (80 * (screenHeight / nativeVerticalResolution))) * (1 / screenResizeWithHeight), 
                             350, 80), "TIME IS UP!", guiBIGFontStyleWhite);
        }

        if(showInARowTime > 0 && (Time.time - showInARowTime <= 0.5f) && isShowingQuitDialog == false) {
          // Shown for 0.5 s after a streak bonus. A two-digit streak needs a wider label.
          int tmpWidth = 400;
          if(amountOfCompleteInARow > 9)
            tmpWidth = tmpWidth + 50;

          GUI.Label(new Rect((screenStartingX + (screenWidth / 2) - (260 * (screenWidth / nativeHorizontalResolution))) * (1 / screenResizeWithWidth), 
                             ((screenHeight / 2) - (350 * (screenHeight / nativeVerticalResolution))) * (1 / screenResizeWithHeight), 
                             tmpWidth, 80), amountOfCompleteInARow + " IN A ROW!", guiBIGFontStyleWhite);
        }
      }
      else { // Tutorial or countdown.

        // Same 1.5 scale as above. It is reset here because the countdown below switches the
        // matrix to 3x.
        screenResizeWithWidth = (screenWidth / nativeHorizontalResolution) * 1.5f; // This is the enlargement percentage.
        screenResizeWithHeight = (screenHeight / nativeVerticalResolution) * 1.5f; // This is the enlargement percentage.
        
        // We aplly the enlargement.
        GUI.matrix = Matrix4x4.TRS(new Vector3(0,0,0), Quaternion.identity, new Vector3(screenResizeWithWidth, screenResizeWithHeight, 1));
        
        if(showCountdownStartTime == 0) {
          GUI.Label(new Rect((screenStartingX + 20 * (screenWidth / nativeHorizontalResolution)) * (1 / screenResizeWithWidth), 
                             75 * screenResizeWithHeight * (1 / screenResizeWithHeight), 
                             220, 65), "Tutorial", guiFontStyleWhite);
          
          Rect btnPosition = instantiatedStartButtonScript.GetOriginalPixelInset();
        
          // Button insets count y from the bottom of the screen, while GUI counts from the top.
          // The text is placed 85 reference pixels above the start button.
          GUI.Label(new Rect((screenStartingX + screenWidth / 2 - (375 * (screenWidth / nativeHorizontalResolution))) * (1 / screenResizeWithWidth), 
                             (Screen.height - (btnPosition.y + btnPosition.height) - 85 * (Screen.height / nativeVerticalResolution)) * (1 / screenResizeWithHeight), 
                             900, 65), "Find the right equation", guiFontStyleWhite);
        }
        
        // Doubled scale for the large countdown text. It applies to everything drawn after this
        // point in this call.
        screenResizeWithWidth = (screenWidth / nativeHorizontalResolution) * 3f; // This is the enlargement percentage.
        screenResizeWithHeight = (screenHeight / nativeVerticalResolution) * 3f; // This is the enlargement percentage.
        
        // We aplly the enlargement.
        GUI.matrix = Matrix4x4.TRS(new Vector3(0,0,0), Quaternion.identity, new Vector3(screenResizeWithWidth, screenResizeWithHeight, 1));
        
        // Display the countdown.
        if(showCountdownStartTime > 0 && isShowingQuitDialog == false) {
          string countdownText = string.Empty;
          int tmpWidth = 0;
          
          // Floor of elapsed seconds: 0 to 1 s shows 3, then 2, then 1. From 3 s the value drops
          // below 1 and "GO !" is shown until Update starts the game at 4 s.
          float countDownTime = 3 - Mathf.Floor(Time.time - showCountdownStartTime);
          
          if(countDownTime < 1)
            countdownText = "GO !";
          else
            countdownText = "" + countDownTime;
          
          // 80 per character, so "3" is 80 wide and "GO !" is 320 wide, centred on the play area.
          tmpWidth = countdownText.Length * 80;
          
          GUI.Label(new Rect((screenStartingX + screenWidth / 2 - ((tmpWidth / 2) * (screenWidth / nativeHorizontalResolution))) * (1 / screenResizeWithWidth), 
                             ((Screen.height / 2) - (240 * (screenWidth / nativeHorizontalResolution))) * (1 / screenResizeWithHeight), 
                             tmpWidth, 160), countdownText, guiBIGFontStyleWhite);
        }
      }
    // ----------------------------------------------------------
  }

}
