/*
 * Runs one timed memory level: four light bulbs flash a random sequence, and the player must tap
 * the bulbs back in the same order before a 60-second clock runs out. Update drives two phases
 * chosen by isShowingTutorial. The first is a demo loop (ShowTutorial) that replays sequences with
 * an animated hand until the start button is released; StartCountDown then runs a 3-2-1 countdown.
 * The second is play, where taps feed checkLightAnswer and each finished or failed sequence starts
 * ShowSequence again. Coroutines, Update and OnGUI share timestamp and flag fields, using 0 as
 * "not yet". At the end, the totals are handed to the level manager's scoreboard.
 */
using System;
using System.Collections;
using UnityEngine;
using Array = UnityScript.Lang.Array;

/// <summary>
/// Both Update and OnGUI branch on isShowingTutorial. While it is true, only the start button and
/// the demo respond. Once it is false, bulb taps are read and the timer, score and banners are
/// drawn.
/// </summary>
[Serializable]
public class Lab2Lev1Mng : MonoBehaviour
{
    /// <summary>
    /// Cloned in Awake for every on-screen image this level uses: the two feedback marks, the hand
    /// pointer, the three ripple circles and the four bulbs.
    /// </summary>
    public GameObject GridCaseImgGUIPrefab;

    public Font textFont;
    public Font textBigFont;

    public Texture scoreBG;
    public Texture clockImg;

    public Transform buttonGUI;

    public Texture startPressed;
    public Texture startUnpressed;

    public Texture lightLeft;
    public Texture lightRight;

    public Texture greenLight;
    public Texture pinkLight;
    public Texture redLight;
    public Texture yellowLight;

    public Texture handClick;
    public Texture circleClick;

    /// <summary>
    /// Stopped in Awake and played only by StartCountDown, so the beeps line up with the countdown.
    /// </summary>
    public AudioSource startBeepsAudio;
    public AudioSource finishTimeAudio;

    public AudioSource positiveAudio;
    public AudioSource negativeAudio;

    /// <summary>
    /// One sound per bulb colour, played by showLightGlow when the sound setting is on.
    /// </summary>
    public AudioSource xyloGreen;
    public AudioSource xyloPink;
    public AudioSource xyloRed;
    public AudioSource xyloYellow;

    private GameObject handClickImg;
    private GridCaseImgGUI handClickImgScript;

    /// <summary>
    /// The three circle clones share one texture and start at inset sizes 160, 112 and 64.
    /// ShowTutorial resizes the middle and small ones each step to draw a growing tap ripple.
    /// </summary>
    private GameObject circleClickImg;
    private GridCaseImgGUI circleClickImgScript;

    private GameObject circleClickImgMiddle;
    private GridCaseImgGUI circleClickImgMiddleScript;

    private GameObject circleClickImgSmall;
    private GridCaseImgGUI circleClickImgSmallScript;

    /// <summary>
    /// Bulb numbers 1 to 4 match the values stored in lightsOrderAnswer and the cases in
    /// showLightGlow and ShowTutorial.
    /// </summary>
    private GameObject lightBulb1;
    private GridCaseImgGUI lightBulb1Script;

    private GameObject lightBulb2;
    private GridCaseImgGUI lightBulb2Script;

    private GameObject lightBulb3;
    private GridCaseImgGUI lightBulb3Script;

    private GameObject lightBulb4;
    private GridCaseImgGUI lightBulb4Script;

    private Transform instantiatedStartButton;
    private ButtonGUI instantiatedStartButtonScript;

    /// <summary>
    /// Reference portrait layout. Positions and sizes written in these units are scaled by
    /// screenWidth or Screen.height divided by the matching value.
    /// </summary>
    private float nativeHorizontalResolution = 1080f;
    private float nativeVerticalResolution = 1920f;

    /// <summary>
    /// currentPoints is the running total including bonuses. singleAddedPoints is the last award,
    /// shown as "+ n" beside the score.
    /// </summary>
    private int currentPoints;
    private int singleAddedPoints;

    /// <summary>
    /// completed minus failed is the difficulty input to generateSequence; both counts also go to
    /// the scoreboard array.
    /// </summary>
    private float amountOfLevelCompleted = 0;
    private float amountOfLevelFailed = 0;
    /// <summary>
    /// Consecutive completed sequences. It resets to 0 on any wrong tap, and addPointsCalculation
    /// pays a bonus only at exact streak values.
    /// </summary>
    private int amountOfCompleteInARow = 0;
    private int amountOfBonus = 0;

    /// <summary>
    /// Split of the score for the scoreboard: amountOfPtsCorrect holds base points per sequence,
    /// amountOfPtsBonus holds streak bonuses.
    /// </summary>
    private int amountOfPtsCorrect = 0;
    private int amountOfPtsBonus = 0;

    private bool failedLastLevel = false;

    /// <summary>
    /// levelIsDone stops input and new sequences. levelIsDoneTime stays 0 until LastHiding stamps
    /// it, and the stamp opens a 2-second "TIME IS UP!" window before the scoreboard.
    /// </summary>
    private bool levelIsDone = false;
    private float levelIsDoneTime = 0;

    /// <summary>
    /// Screen area fitted to the 1080:1920 aspect, centred horizontally; computed once in Awake.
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
    /// startTime is 0 until the first play-phase Update stamps it. timerTime is the level length in
    /// seconds.
    /// </summary>
    private float startTime;
    private float timerTime = 60f;

    /// <summary>
    /// Each award keeps "+ n" visible until showScoreUntilTime, which is showScoreInterval seconds
    /// after the award.
    /// </summary>
    private float showScoreInterval = 2f;
    private float showScoreUntilTime = 0f;

    /// <summary>
    /// isShowingTutorial stays true until 4 seconds after the countdown starts.
    /// showCountdownStartTime is 0 until StartCountDown stamps it, and both Update and OnGUI use
    /// that 0 to tell the tutorial from the countdown.
    /// </summary>
    private bool isShowingTutorial = true;
    private float showCountdownStartTime = 0f;

    private bool isShowingQuitDialog = false;
    private bool hasShownScoreBoard = false;

    /// <summary>
    /// Makes sure Update starts the demo coroutine once.
    /// </summary>
    private bool tutorialCoroutineStarted = false;

    /// <summary>
    /// Set by StartCountDown. ShowTutorial checks it on every loop and before each glow or ripple,
    /// so the demo stops drawing soon after start is pressed.
    /// </summary>
    private bool startIsClicked = false;

    /// <summary>
    /// Time of the last streak bonus; OnGUI shows the "IN A ROW!" banner for 0.5 seconds after it.
    /// </summary>
    private float showInARowTime = 0f;

    /// <summary>
    /// Lets the first play-phase frame show the bulbs and start the first sequence exactly once.
    /// </summary>
    private bool needToSpawnLights = true;

    /// <summary>
    /// Bulb numbers 1 to 4 still expected, in order. Entry 0 is the next correct tap, and correct
    /// taps remove it. clickLocked blocks taps while a sequence plays back and during the pause
    /// after a result.
    /// </summary>
    private Array lightsOrderAnswer;
    private bool clickLocked = false;

    /// <summary>
    /// Length of the current sequence (3 to 8), set by generateSequence and read by
    /// addPointsCalculation to choose the base points.
    /// </summary>
    private int amountOfLights = 3;

    private GameObject gameManager;
    private GameManager gameManagerScript;

    private GameObject levelManager;
    private LevelMng levelManagerScript;

    /// <summary>
    /// Takes the level manager object and gets the game manager through it. This must run before
    /// the first glow or music change, because those read gameManagerScript; Awake does not need
    /// it.
    /// </summary>
    public virtual void SetLevelManager(GameObject tmpLevelManager)
    {
        levelManager = tmpLevelManager;
        levelManagerScript = (LevelMng) levelManager.GetComponent(typeof(LevelMng));

        gameManager = levelManagerScript.GetGameManager();
        gameManagerScript = (GameManager) gameManager.GetComponent(typeof(GameManager));
    }

    /// <summary>
    /// Builds the text styles, fits the play area and clones and places every image. Nothing here
    /// reads the game or level manager.
    /// </summary>
    public virtual void Awake()
    {
        // Keeps the countdown beeps silent until StartCountDown plays them.
        startBeepsAudio.Stop();

        // Turns off Unity's layout pass for OnGUI; this class only uses fixed-rect GUI calls.
        useGUILayout = false;

        guiFontStyleWhite = new GUIStyle();
        guiFontStyleWhite.font = textFont;
        guiFontStyleWhite.normal.textColor = new Color(1, 1, 1);

        guiBIGFontStyleWhite = new GUIStyle();
        guiBIGFontStyleWhite.font = textBigFont;
        guiBIGFontStyleWhite.normal.textColor = new Color(1, 1, 1);

        guiFontStyleYellow = new GUIStyle();
        guiFontStyleYellow.font = textFont;
        guiFontStyleYellow.normal.textColor = new Color(1, 0.82353f, 0);

        // Fits the largest 1080:1920 area. Portrait keeps the full width; otherwise the full
        // height is kept. Example: a 1920x1080 screen gives screenHeight 1080 and screenWidth
        // 607.5, and screenStartingX is 960 - 303.75 = 656.25.
        if (Screen.width < Screen.height)
        {
            screenWidth = (nativeHorizontalResolution) * (Screen.width / nativeHorizontalResolution);
            screenHeight = (((nativeVerticalResolution / nativeHorizontalResolution)) * screenWidth);
        }
        else
        {
            screenHeight = nativeVerticalResolution * (Screen.height / nativeVerticalResolution);
            screenWidth = (((nativeHorizontalResolution / nativeVerticalResolution)) * screenHeight);
        }

        // Screen.width is an int, so Screen.width / 2 is integer division before the float
        // subtraction.
        screenStartingX = Screen.width / 2 - (screenWidth / 2);

        // The error and success marks get the same inset and centring, so either one appears in
        // the same spot above the bulbs.
        gridImgError = (GameObject) Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position,
            GridCaseImgGUIPrefab.transform.rotation);
        gridImgErrorScript = (GridCaseImgGUI) gridImgError.transform.GetComponent(typeof(GridCaseImgGUI));

        gridImgErrorScript.SetShowHideInterval(0.1f);
        gridImgErrorScript.SetCenterX();
        gridImgErrorScript.SetPositionZ(10);

        gridImgErrorScript.SetPixelInset(new Rect(0, 850 * (Screen.height / nativeVerticalResolution), 256, 256));

        gridImgErrorScript.SetErrorImg();

        gridImgSuccess = (GameObject) Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position,
            GridCaseImgGUIPrefab.transform.rotation);
        gridImgSuccessScript = (GridCaseImgGUI) gridImgSuccess.transform.GetComponent(typeof(GridCaseImgGUI));

        gridImgSuccessScript.SetShowHideInterval(0.1f);
        gridImgSuccessScript.SetCenterX();
        gridImgSuccessScript.SetPositionZ(10);

        gridImgSuccessScript.SetPixelInset(new Rect(0, 850 * (Screen.height / nativeVerticalResolution), 256, 256));

        gridImgSuccessScript.SetCheckImg();

        // The start button is shown right away; releasing a tap on it during the tutorial starts
        // StartCountDown.
        instantiatedStartButton = (Transform) Instantiate(buttonGUI, buttonGUI.position, buttonGUI.rotation);
        instantiatedStartButtonScript =
            (ButtonGUI) instantiatedStartButton.transform.GetComponent(typeof(ButtonGUI));

        instantiatedStartButtonScript.SetUnpressedImg(startUnpressed);
        instantiatedStartButtonScript.SetPressedImg(startPressed);
        instantiatedStartButtonScript.SetPixelInset(new Rect(0, 375 * (Screen.height / nativeVerticalResolution), 340,
            150));

        instantiatedStartButtonScript.ShowImg();

        // The hand pointer and the circles get the higher Z value 20, while bulbs get 5 and
        // feedback marks 10; the pointer images are only positioned later by ShowTutorial.
        handClickImg = (GameObject) Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position,
            GridCaseImgGUIPrefab.transform.rotation);
        handClickImgScript = (GridCaseImgGUI) handClickImg.transform.GetComponent(typeof(GridCaseImgGUI));

        handClickImgScript.SetShowHideInterval(0.01f);
        handClickImgScript.SetPositionZ(20);
        handClickImgScript.SetImg(handClick);

        handClickImgScript.SetPixelInset(new Rect(0, 0, 150, 150));

        circleClickImg = (GameObject) Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position,
            GridCaseImgGUIPrefab.transform.rotation);
        circleClickImgScript = (GridCaseImgGUI) circleClickImg.transform.GetComponent(typeof(GridCaseImgGUI));

        circleClickImgScript.SetShowHideInterval(0.01f);
        circleClickImgScript.SetPositionZ(20);
        circleClickImgScript.SetImg(circleClick);

        circleClickImgScript.SetPixelInset(new Rect(0, 0, 160, 160));

        circleClickImgMiddle = (GameObject) Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position,
            GridCaseImgGUIPrefab.transform.rotation);
        circleClickImgMiddleScript =
            (GridCaseImgGUI) circleClickImgMiddle.transform.GetComponent(typeof(GridCaseImgGUI));

        circleClickImgMiddleScript.SetShowHideInterval(0.01f);
        circleClickImgMiddleScript.SetPositionZ(20);
        circleClickImgMiddleScript.SetImg(circleClick);

        circleClickImgMiddleScript.SetPixelInset(new Rect(0, 0, 112, 112));

        circleClickImgSmall = (GameObject) Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position,
            GridCaseImgGUIPrefab.transform.rotation);
        circleClickImgSmallScript =
            (GridCaseImgGUI) circleClickImgSmall.transform.GetComponent(typeof(GridCaseImgGUI));

        circleClickImgSmallScript.SetShowHideInterval(0.01f);
        circleClickImgSmallScript.SetPositionZ(20);
        circleClickImgSmallScript.SetImg(circleClick);

        circleClickImgSmallScript.SetPixelInset(new Rect(0, 0, 64, 64));

        // The bulbs form a 2x2 grid. Bulbs 1 and 2 sit at reference y 1050 and bulbs 3 and 4 at
        // 450; bulbs 2 and 4 are shifted right by 580 reference units. The left-facing texture
        // goes on 1 and 3, the right-facing one on 2 and 4.
        lightBulb1 = (GameObject) Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position,
            GridCaseImgGUIPrefab.transform.rotation);
        lightBulb1Script = (GridCaseImgGUI) lightBulb1.GetComponent(typeof(GridCaseImgGUI));

        lightBulb1Script.SetImg(lightLeft);
        lightBulb1Script.SetShowHideInterval(0.2f);
        lightBulb1Script.SetPositionZ(5);
        lightBulb1Script.SetNoBumping();
        // Example: on a 1080x1920 screen the scale is 1, so bulb 1 gets x = screenStartingX = 0
        // and y = 1050, and bulb 2 gets x = 580.
        Rect rect = new Rect(screenStartingX, 1050 * (Screen.height / nativeVerticalResolution), 500, 580);
        lightBulb1Script.SetPixelInset(rect);

        lightBulb2 = (GameObject) Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position,
            GridCaseImgGUIPrefab.transform.rotation);
        lightBulb2Script = (GridCaseImgGUI) lightBulb2.GetComponent(typeof(GridCaseImgGUI));

        lightBulb2Script.SetImg(lightRight);
        lightBulb2Script.SetShowHideInterval(0.2f);
        lightBulb2Script.SetPositionZ(5);
        lightBulb2Script.SetNoBumping();
        rect = new Rect(screenStartingX + 580 * (screenWidth / nativeHorizontalResolution),
            1050 * (Screen.height / nativeVerticalResolution), 500, 580);
        lightBulb2Script.SetPixelInset(rect);

        lightBulb3 = (GameObject) Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position,
            GridCaseImgGUIPrefab.transform.rotation);
        lightBulb3Script = (GridCaseImgGUI) lightBulb3.GetComponent(typeof(GridCaseImgGUI));

        lightBulb3Script.SetImg(lightLeft);
        lightBulb3Script.SetShowHideInterval(0.2f);
        lightBulb3Script.SetPositionZ(5);
        lightBulb3Script.SetNoBumping();
        rect = new Rect(screenStartingX, 450 * (Screen.height / nativeVerticalResolution), 500, 580);
        lightBulb3Script.SetPixelInset(rect);

        lightBulb4 = (GameObject) Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position,
            GridCaseImgGUIPrefab.transform.rotation);
        lightBulb4Script = (GridCaseImgGUI) lightBulb4.GetComponent(typeof(GridCaseImgGUI));

        lightBulb4Script.SetImg(lightRight);
        lightBulb4Script.SetShowHideInterval(0.2f);
        lightBulb4Script.SetPositionZ(5);
        lightBulb4Script.SetNoBumping();
        rect = new Rect(screenStartingX + 580 * (screenWidth / nativeHorizontalResolution),
            450 * (Screen.height / nativeVerticalResolution), 500, 580);
        lightBulb4Script.SetPixelInset(rect);
    }

    /// <summary>
    /// While the quit dialog is open, Update ignores bulb taps and OnGUI hides the countdown and
    /// the banners.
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
    /// Polls input each frame and moves between phases. In play it reads bulb taps and runs the
    /// clock. In the tutorial it watches the start button and the countdown end. In both phases it
    /// opens the scoreboard 2 seconds after time runs out.
    /// </summary>
    public virtual void Update()
    {
        // Placeholder value; it is overwritten from Input.touches before it is read.
        Touch touch = new Touch();

        if (!isShowingTutorial)
        {
            // Starts the 60-second clock on the first play frame, after the countdown, not when
            // the scene loads.
            if (startTime == 0)
            {
                startTime = Time.time;
            }

            if (!levelIsDone)
            {
                // Only the first touch counts, and only when it begins. Each bulb is tested
                // separately, so a tap inside a bulb's image starts both its glow and the answer
                // check.
                if (Input.touchCount > 0 && !isShowingQuitDialog && !clickLocked)
                {
                    touch = Input.touches[0];
                    if (touch.phase == TouchPhase.Began)
                    {
                        if (lightBulb1Script.isClickInImage(touch.position.x, touch.position.y))
                        {
                            // The glow is visual only. checkLightAnswer is what compares this bulb
                            // with lightsOrderAnswer and changes the score.
                            StartCoroutine_Auto(showLightGlow(1));

                            StartCoroutine_Auto(checkLightAnswer(1));
                        }

                        if (lightBulb2Script.isClickInImage(touch.position.x, touch.position.y))
                        {
                            StartCoroutine_Auto(showLightGlow(2));

                            StartCoroutine_Auto(checkLightAnswer(2));
                        }

                        if (lightBulb3Script.isClickInImage(touch.position.x, touch.position.y))
                        {
                            StartCoroutine_Auto(showLightGlow(3));

                            StartCoroutine_Auto(checkLightAnswer(3));
                        }

                        if (lightBulb4Script.isClickInImage(touch.position.x, touch.position.y))
                        {
                            StartCoroutine_Auto(showLightGlow(4));

                            StartCoroutine_Auto(checkLightAnswer(4));
                        }
                    }
                }

                // Mouse presses count only when there are no touches, so a touch that also raises
                // a simulated mouse press is not counted twice.
                if (Input.GetMouseButtonDown(0) && Input.touchCount == 0 && !isShowingQuitDialog
                    && !clickLocked)
                {
                    if (lightBulb1Script.isClickInImage(Input.mousePosition.x, Input.mousePosition.y))
                    {
                        StartCoroutine_Auto(showLightGlow(1));

                        StartCoroutine_Auto(checkLightAnswer(1));
                    }

                    if (lightBulb2Script.isClickInImage(Input.mousePosition.x, Input.mousePosition.y))
                    {
                        StartCoroutine_Auto(showLightGlow(2));

                        StartCoroutine_Auto(checkLightAnswer(2));
                    }

                    if (lightBulb3Script.isClickInImage(Input.mousePosition.x, Input.mousePosition.y))
                    {
                        StartCoroutine_Auto(showLightGlow(3));

                        StartCoroutine_Auto(checkLightAnswer(3));
                    }

                    if (lightBulb4Script.isClickInImage(Input.mousePosition.x, Input.mousePosition.y))
                    {
                        StartCoroutine_Auto(showLightGlow(4));

                        StartCoroutine_Auto(checkLightAnswer(4));
                    }
                }

                // The first play frame shows the bulbs, which empties lightsOrderAnswer, and then
                // starts playing the first sequence.
                if (needToSpawnLights)
                {
                    ShowLights();

                    StartCoroutine_Auto(ShowSequence());

                    needToSpawnLights = false;
                }
            }

            // Remaining seconds, rounded. Example: 59.6 seconds elapsed rounds to 60, which gives
            // 0 and ends the level. The check runs once, because levelIsDone then blocks it.
            float timeToShow = timerTime - Mathf.Round(Time.time - startTime);

            if (timeToShow <= 0 && !levelIsDone)
            {
                levelIsDone = true;

                StartCoroutine_Auto(LastHiding());
            }
        }
        else
        {
            // In the tutorial the start button reacts to release (touch Ended or mouse up), not to
            // press.
            if (Input.touchCount > 0)
            {
                touch = Input.touches[0];
                if (touch.phase == TouchPhase.Ended)
                {
                    if (instantiatedStartButtonScript.isClickInImage(touch.position.x, touch.position.y))
                    {
                        instantiatedStartButtonScript.HideImg();
                        StartCoroutine_Auto(StartCountDown());
                    }
                }
            }

            if (Input.GetMouseButtonUp(0) && Input.touchCount == 0)
            {
                if (instantiatedStartButtonScript.isClickInImage(Input.mousePosition.x,
                    Input.mousePosition.y))
                {
                    instantiatedStartButtonScript.HideImg();
                    StartCoroutine_Auto(StartCountDown());
                }
            }

            // Four seconds covers the "3", "2", "1" and "GO !" shown by OnGUI; after that, play
            // music starts and the play phase begins.
            if (showCountdownStartTime > 0 && Time.time - showCountdownStartTime > 4)
            {
                gameManagerScript.ChangeMusic(gameManagerScript.GetLevelLoopAudio(), 0f, 0.65f);

                isShowingTutorial = false;
            }

            // Starts the demo only before the countdown and only once; the demo stops itself
            // through startIsClicked.
            if (showCountdownStartTime == 0 && tutorialCoroutineStarted == false)
            {
                StartCoroutine_Auto(ShowTutorial());

                tutorialCoroutineStarted = true;
            }
        }

        // Runs once, 2 seconds after LastHiding, which is the same window in which OnGUI shows
        // "TIME IS UP!". The array order (correct points, bonus points, total, completed, failed,
        // bonus count) is the order the level manager receives.
        if (levelIsDoneTime > 0 && Time.time - levelIsDoneTime > 2 && !hasShownScoreBoard)
        {
            hasShownScoreBoard = true;

            Array tmpArray = new Array(new object[]
            {
                amountOfPtsCorrect,
                amountOfPtsBonus,
                currentPoints,
                amountOfLevelCompleted,
                amountOfLevelFailed,
                amountOfBonus
            });

            levelManagerScript.SetPointsInfo(tmpArray);
            levelManagerScript.ShowScoreBoard();
        }
    }

    /// <summary>
    /// Builds a new random sequence whose length depends on completed minus failed. Example: 6
    /// completed and 1 failed gives 5, so 5 lights. A negative difference keeps 3, and 13 or more
    /// gives the maximum of 8.
    /// </summary>
    public virtual void generateSequence()
    {
        lightsOrderAnswer = new Array();

        float adjustedLevel = (amountOfLevelCompleted - amountOfLevelFailed);

        amountOfLights = 3;

        if (adjustedLevel >= 2)
        {
            amountOfLights = 4;
        }

        if (adjustedLevel >= 5)
        {
            amountOfLights = 5;
        }

        if (adjustedLevel >= 7)
        {
            amountOfLights = 6;
        }

        if (adjustedLevel >= 10)
        {
            amountOfLights = 7;
        }

        if (adjustedLevel >= 13)
        {
            amountOfLights = 8;
        }

        for (int i = 0; i < amountOfLights; i++)
        {
            // Integer Random.Range excludes its maximum, so each entry is 1 to 4. Repeats are
            // allowed, so the same bulb can appear twice in a row.
            lightsOrderAnswer[lightsOrderAnswer.length] = UnityEngine.Random.Range(1, 5);
        }
    }

    /// <summary>
    /// Plays a fresh sequence with input locked: it waits 0.3 seconds, then glows each bulb 0.4
    /// seconds apart, with no wait after the last one. It does nothing once the level is over, so a
    /// check that finishes after time-out starts no new round.
    /// </summary>
    public virtual IEnumerator ShowSequence()
    {
        if (levelIsDone)
        {
            yield break;
        }

        clickLocked = true;

        generateSequence();

        yield return new WaitForSeconds(0.3f);

        for (int i = 0; i < lightsOrderAnswer.length; i++)
        {
            object lightNumber = lightsOrderAnswer[i];

            StartCoroutine_Auto(showLightGlow(Boo.Lang.Runtime.RuntimeServices.UnboxInt32(lightNumber)));

            // Skipping the wait after the last glow lets input unlock as soon as the final bulb
            // starts glowing.
            if (i < lightsOrderAnswer.length - 1)
            {
                yield return new WaitForSeconds(0.4f);
            }
        }

        clickLocked = false;
    }

    /// <summary>
    /// Handles one tap. It locks input, then compares the bulb with the front of lightsOrderAnswer.
    /// A match removes that entry: if entries remain, input unlocks at once; if the list is now
    /// empty, it scores and starts a new sequence after 0.7 seconds. A mismatch throws away the
    /// rest of the sequence, counts a failure and starts a new one after the same pause.
    /// </summary>
    public virtual IEnumerator checkLightAnswer(int lightNumber)
    {
        clickLocked = true;

        int firstArrayNumber = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(lightsOrderAnswer[0]);

        if (firstArrayNumber == lightNumber)
        {
            RemoveFromArray(0, lightsOrderAnswer);

            if (lightsOrderAnswer.length == 0)
            {
                amountOfLevelCompleted += 1;

                amountOfCompleteInARow = amountOfCompleteInARow + 1;

                addPointsCalculation();

                failedLastLevel = false;

                StartCoroutine_Auto(ShowSuccessImg());

                // Input stays locked through this pause and through the next playback, because
                // ShowSequence locks it again before unlocking.
                yield return new WaitForSeconds(0.7f);

                StartCoroutine_Auto(ShowSequence());
            }
            else
            {
                clickLocked = false;
            }
        }
        else
        {
            // A failure lowers completed minus failed, so the next sequence may be shorter, and it
            // resets the streak used for bonuses.
            failedLastLevel = true;

            amountOfCompleteInARow = 0;

            amountOfLevelFailed += 1;

            StartCoroutine_Auto(ShowErrorImg());
            yield return new WaitForSeconds(0.7f);

            StartCoroutine_Auto(ShowSequence());
        }
    }

    /// <summary>
    /// Removes one element at tmpPos from the given array in place.
    /// </summary>
    public virtual void RemoveFromArray(int tmpPos, Array tmpArray)
    {
        tmpArray.splice(tmpPos, 1);
    }

    /// <summary>
    /// Flashes one bulb for 0.15 seconds in its colour (1 red, 2 yellow, 3 green, 4 pink) and plays
    /// its note if sound is on. All bulbs are first reset to their idle textures, so a new glow
    /// cuts short one that is still lit.
    /// </summary>
    public virtual IEnumerator showLightGlow(int lightNumber)
    {
        lightBulb1Script.SetImg(lightLeft);
        lightBulb2Script.SetImg(lightRight);

        lightBulb3Script.SetImg(lightLeft);
        lightBulb4Script.SetImg(lightRight);

        // Pause of about one frame between the reset and the colour, so back-to-back glows of the
        // same bulb show a visible blink.
        yield return new WaitForSeconds(0.016f);

        switch (lightNumber)
        {
            case 1:
                lightBulb1Script.SetImg(redLight);
                if (gameManagerScript.GetIsSoundOn())
                {
                    xyloRed.Play();
                }

                yield return new WaitForSeconds(0.15f);
                lightBulb1Script.SetImg(lightLeft);

                break;

            case 2:
                lightBulb2Script.SetImg(yellowLight);
                if (gameManagerScript.GetIsSoundOn())
                {
                    xyloYellow.Play();
                }

                yield return new WaitForSeconds(0.15f);
                lightBulb2Script.SetImg(lightRight);

                break;

            case 3:
                lightBulb3Script.SetImg(greenLight);
                if (gameManagerScript.GetIsSoundOn())
                {
                    xyloGreen.Play();
                }

                yield return new WaitForSeconds(0.15f);
                lightBulb3Script.SetImg(lightLeft);

                break;

            case 4:
                lightBulb4Script.SetImg(pinkLight);
                if (gameManagerScript.GetIsSoundOn())
                {
                    xyloPink.Play();
                }

                yield return new WaitForSeconds(0.15f);
                lightBulb4Script.SetImg(lightRight);
                break;
        }
    }

    /// <summary>
    /// Shows all four bulbs and empties the expected-answer list, so no stale answers carry into
    /// the next sequence.
    /// </summary>
    public virtual void ShowLights()
    {
        lightBulb1Script.ShowImg();
        lightBulb2Script.ShowImg();

        lightBulb3Script.ShowImg();
        lightBulb4Script.ShowImg();

        lightsOrderAnswer = new Array();
    }

    /// <summary>
    /// Ends the level after time-out. It switches to menu music, hides the bulbs, empties the
    /// answers and stamps levelIsDoneTime, which starts the "TIME IS UP!" banner and the 2-second
    /// wait before the scoreboard.
    /// </summary>
    public virtual IEnumerator LastHiding()
    {
        gameManagerScript.ChangeMusic(gameManagerScript.GetMenuLoopAudio(), 0.3f, 0.65f);

        yield return new WaitForSeconds(0.3f);

        lightBulb1Script.HideImg();
        lightBulb2Script.HideImg();

        lightBulb3Script.HideImg();
        lightBulb4Script.HideImg();

        lightsOrderAnswer = new Array();

        levelIsDoneTime = Time.time;

        if (gameManagerScript.GetIsSoundOn())
        {
            finishTimeAudio.Play();
        }
    }

    /// <summary>
    /// Shows the check mark for 0.5 seconds with the positive sound. The 0.7-second wait in
    /// checkLightAnswer lets it hide before the next playback.
    /// </summary>
    public virtual IEnumerator ShowSuccessImg()
    {
        gridImgSuccessScript.ShowImg();

        if (gameManagerScript.GetIsSoundOn())
        {
            positiveAudio.Play();
        }

        yield return new WaitForSeconds(0.5f);

        gridImgSuccessScript.HideImg();
    }

    public virtual IEnumerator ShowErrorImg()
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
    /// Run when start is released. It sets startIsClicked so the demo stops, fades the music, hides
    /// the bulbs and every pointer image, then after 0.6 seconds in total plays the beeps and
    /// stamps showCountdownStartTime, which starts the countdown in OnGUI and Update.
    /// </summary>
    public virtual IEnumerator StartCountDown()
    {
        startIsClicked = true;

        gameManagerScript.ChangeMusic(null, 0.6f, 0.65f);

        yield return new WaitForSeconds(0.3f);

        lightBulb1Script.HideImg();
        lightBulb2Script.HideImg();

        lightBulb3Script.HideImg();
        lightBulb4Script.HideImg();

        lightsOrderAnswer = new Array();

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
    /// Demo loop run until start is pressed. Each round plays a random sequence like ShowSequence,
    /// then moves the hand pointer to each bulb in order, draws a tap ripple at its fingertip,
    /// glows that bulb and finally shows the success mark. Checks on startIsClicked stop new glows
    /// and ripples as soon as the countdown begins.
    /// </summary>
    public virtual IEnumerator ShowTutorial()
    {
        ShowLights();

        Rect handPixelInset = handClickImgScript.GetOriginalPixelInset();
        Rect circlePixelInset = new Rect();

        int handMovementSpeed = 650;

        float handFingerX = handPixelInset.x + handPixelInset.width / 3;
        float handFingerY = handPixelInset.y + handPixelInset.height;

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

        // Starts the hand slightly left of the centre of the play area and one hand height above
        // the middle.
        handPixelInset.x = (screenStartingX + screenWidth / 2 - handPixelInset.width/2.5f);
        handPixelInset.y = (screenHeight / 2 - handPixelInset.height);
        handPixelInset.width = 150;
        handPixelInset.height = 150;
        handClickImgScript.SetPixelInset(handPixelInset);

        handClickImgScript.ShowImg();

        // The hand's position is re-read from the image after each set, so later moves continue
        // from the inset the image reports.
        handPixelInset = handClickImgScript.GetOriginalPixelInset();

        while (!startIsClicked)
        {
            if (!startIsClicked)
            {
                generateSequence();
            }

            yield return new WaitForSeconds(0.3f);

            int i = 0;
            int lightNumber = 0;

            for (i = 0; i < lightsOrderAnswer.length; i++)
            {
                lightNumber = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(lightsOrderAnswer[i]);

                if (!startIsClicked)
                {
                    StartCoroutine_Auto(showLightGlow(lightNumber));
                }

                if (i < lightsOrderAnswer.length - 1)
                {
                    yield return new WaitForSeconds(0.4f);
                }
            }

            // Pause between playing the sequence and starting the hand walk through it.
            yield return new WaitForSeconds(0.6f);

            for (i = 0; i < lightsOrderAnswer.length; i++)
            {
                lightNumber = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(lightsOrderAnswer[i]);

                // Starts from bulb 1's inset; the switch replaces it for bulbs 2 to 4.
                Rect tmpBubblePixelInset = lightBulb1Script.GetOriginalPixelInset();

                switch (lightNumber)
                {
                    case 2:
                        tmpBubblePixelInset = lightBulb2Script.GetOriginalPixelInset();

                        break;

                    case 3:
                        tmpBubblePixelInset = lightBulb3Script.GetOriginalPixelInset();

                        break;

                    case 4:
                        tmpBubblePixelInset = lightBulb4Script.GetOriginalPixelInset();

                        break;
                }

                // Target is near the bulb's horizontal centre, shifted left by hand width / 2.2,
                // and a third of the bulb's height above its y (-h/1.5 + h = h/3). Example: a
                // 580-high bulb at y 1050 gives destinationY of about 1243.3.
                destinationX = tmpBubblePixelInset.x + tmpBubblePixelInset.width / 2 - handPixelInset.width / 2.2f;
                destinationY = tmpBubblePixelInset.y - (tmpBubblePixelInset.height / 1.5f) + tmpBubblePixelInset.height;

                xDistance = Mathf.Abs(handPixelInset.x - destinationX);
                yDistance = Mathf.Abs(handPixelInset.y - destinationY);

                if (handPixelInset.x <= destinationX)
                {
                    xIsSmaller = true;
                }
                else
                {
                    xIsSmaller = false;
                }

                // Scales the step so the longer axis moves at full speed and the other in
                // proportion. Example: distances of 300 in x and 100 in y give 0.75 and 0.25,
                // which become x 1 and y 0.333, so the hand moves 650 px/s in x and about 217 px/s
                // in y.
                totalDistance = xDistance + yDistance;

                xPercent = xDistance / totalDistance;
                yPercent = yDistance / totalDistance;

                if (xPercent >= 0.5f)
                {
                    yPercent = (yPercent / xPercent) * 1f;
                    xPercent = 1f;
                }
                else
                {
                    xPercent = (xPercent / yPercent) * 1f;
                    yPercent = 1f;
                }

                // Direction signs are applied after scaling, because the distances used above were
                // absolute values.
                if (handPixelInset.x > destinationX)
                {
                    xPercent = -xPercent;
                }

                if (handPixelInset.y > destinationY)
                {
                    yPercent = -yPercent;
                }

                // Steps once per frame until the hand is within 10 px of the target on both axes.
                while (Mathf.Abs(handPixelInset.x - destinationX) > 10 ||
                       Mathf.Abs(handPixelInset.y - destinationY) > 10)
                {
                    // Also stops once the hand has passed the target in x, so a large frame step
                    // cannot make it swing back and forth around the target.
                    if (xIsSmaller)
                    {
                        if (handPixelInset.x > destinationX)
                        {
                            break;
                        }
                    }
                    else
                    {
                        if (handPixelInset.x < destinationX)
                        {
                            break;
                        }
                    }

                    // The step is scaled by frame time, so the speed does not depend on frame
                    // rate.
                    amountXToMove = handMovementSpeed * Time.deltaTime * xPercent;
                    amountYToMove = handMovementSpeed * Time.deltaTime * yPercent;

                    handPixelInset.x = handPixelInset.x + amountXToMove;
                    handPixelInset.y = handPixelInset.y + amountYToMove;

                    handPixelInset.width = 150;
                    handPixelInset.height = 150;

                    handClickImgScript.SetPixelInset(handPixelInset);

                    handClickImgScript.UpdateImgView();

                    handPixelInset = handClickImgScript.GetOriginalPixelInset();

                    // Yields once per pass, so the hand moves by one frame's step each frame.
                    yield return typeof(WaitForEndOfFrame);
                }

                // The fingertip point sits 1/2.5 of the hand width in from its left edge and at
                // its top edge; the ripple is centred on it.
                handFingerX = handPixelInset.x + handPixelInset.width / 2.5f;
                handFingerY = handPixelInset.y + handPixelInset.height;

                // Six steps 0.02 seconds apart grow the small circle from 16 to 116 and the middle
                // one from 64 to 164, each 20 larger per step.
                for (int j = 0; j < 6; j = j + 1)
                {
                    if (!startIsClicked)
                    {
                        circleClickImgSmallScript.HideImg();
                        circleClickImgMiddleScript.HideImg();

                        circlePixelInset.width = 16 + (j * 20);
                        circlePixelInset.height = 16 + (j * 20);
                        circleClickImgSmallScript.SetPixelInset(circlePixelInset);

                        // The size is set first so the on-screen size can be read back and used to
                        // centre the circle on the fingertip.
                        circlePixelInset.x = handFingerX - circleClickImgSmallScript.GetWidthInScreen() / 2;
                        circlePixelInset.y = handFingerY - circleClickImgSmallScript.GetHeightInScreen() / 2;
                        circleClickImgSmallScript.SetPixelInset(circlePixelInset);
                        circleClickImgSmallScript.ShowImg();

                        circlePixelInset.width = 64 + (j * 20);
                        circlePixelInset.height = 64 + (j * 20);
                        circleClickImgMiddleScript.SetPixelInset(circlePixelInset);

                        circlePixelInset.x = handFingerX - circleClickImgMiddleScript.GetWidthInScreen() / 2;
                        circlePixelInset.y = handFingerY - circleClickImgMiddleScript.GetHeightInScreen() / 2;
                        circleClickImgMiddleScript.SetPixelInset(circlePixelInset);
                        circleClickImgMiddleScript.ShowImg();

                        yield return new WaitForSeconds(0.02f);
                    }
                }

                // After a short hold, all circles are hidden and the pointed-at bulb glows, as if
                // the hand had tapped it.
                yield return new WaitForSeconds(0.1f);

                circleClickImgScript.HideImg();
                circleClickImgMiddleScript.HideImg();
                circleClickImgSmallScript.HideImg();

                if (!startIsClicked)
                {
                    StartCoroutine_Auto(showLightGlow(lightNumber));
                }

                if (i < lightsOrderAnswer.length - 1)
                {
                    yield return new WaitForSeconds(0.4f);
                }
            }

            // After the last bulb, the success mark plays as if the player had finished the
            // sequence.
            yield return new WaitForSeconds(0.2f);

            if (!startIsClicked)
            {
                StartCoroutine_Auto(ShowSuccessImg());
            }

            yield return new WaitForSeconds(0.5f);
        }
    }

    /// <summary>
    /// Awards points for a completed sequence. The base comes from its length: 3 gives 40, 4 gives
    /// 55, 5 gives 75, 6 gives 95, 7 gives 120 and 8 gives 145. A streak bonus is added only when
    /// the streak is exactly 3, 5, 10 or 15.
    /// </summary>
    public virtual void addPointsCalculation()
    {
        int amountPointToAdd = 0;

        switch (amountOfLights)
        {
            case 3:
                amountPointToAdd = 40;

                break;

            case 4:
                amountPointToAdd = 55;

                break;

            case 5:
                amountPointToAdd = 75;

                break;

            case 6:
                amountPointToAdd = 95;

                break;
            case 7:
                amountPointToAdd = 120;

                break;

            case 8:
                amountPointToAdd = 145;

                break;
        }

        amountOfPtsCorrect = amountOfPtsCorrect + amountPointToAdd;

        // Example: a third completion in a row with 3 lights gives 40 + 25 = 65 to the total, with
        // 40 to correct points and 25 to bonus points, and starts the "IN A ROW!" banner. A fourth
        // completion in a row earns no bonus.
        switch (amountOfCompleteInARow)
        {
            case 3:
                amountPointToAdd += 25;
                amountOfPtsBonus += 25;
                amountOfBonus += 1;
                showInARowTime = Time.time;

                break;

            case 5:
                amountPointToAdd += 35;
                amountOfPtsBonus += 35;
                amountOfBonus += 1;
                showInARowTime = Time.time;

                break;

            case 10:
                amountPointToAdd += 50;
                amountOfPtsBonus += 50;
                amountOfBonus += 1;
                showInARowTime = Time.time;

                break;

            case 15:
                amountPointToAdd += 100;
                amountOfPtsBonus += 100;
                amountOfBonus += 1;
                showInARowTime = Time.time;

                break;
        }

        // Stores the award for the "+ n" label and keeps that label up for showScoreInterval
        // seconds.
        singleAddedPoints = amountPointToAdd;

        showScoreUntilTime = Time.time + showScoreInterval;

        currentPoints = currentPoints + amountPointToAdd;
    }

    /// <summary>
    /// Linear scan that returns true at the first element equal to tmpValue under the Boo runtime's
    /// equality; an empty array gives false.
    /// </summary>
    public virtual bool IsInArray(Array tmpArray, int tmpValue)
    {
        bool returnValue = false;

        for (int i = 0; i < tmpArray.length; i++)
        {
            if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(tmpArray[i], tmpValue))
            {
                returnValue = true;

                break;
            }
        }

        return returnValue;
    }

    /// <summary>
    /// Draws the HUD with a GUI matrix of 1.5 times the fitted-area scale. Rect positions are
    /// divided by that scale so they land on the intended screen pixels, while widths and heights
    /// stay in scaled GUI units. The tutorial branch switches to a 3x matrix for the large
    /// countdown.
    /// </summary>
    public virtual void OnGUI()
    {
        // Example: on 1080x1920 both scales are 1.5, so the "Memory" label's x is (1080 - 250) /
        // 1.5 ≈ 553.3 GUI units, which is 830 screen pixels, and its 175 width is 262.5 pixels.
        float guiScaleW = ((screenWidth / nativeHorizontalResolution)) * 1.5f;
        float guiScaleH = ((screenHeight / nativeVerticalResolution)) * 1.5f;

        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity,
            new Vector3(guiScaleW, guiScaleH, 1));

        GUI.Label(
            new Rect(((screenStartingX + screenWidth) - (250 * (screenWidth / nativeHorizontalResolution))) *
                     (1 / guiScaleW), 75 * guiScaleH * (1 / guiScaleH), 175, 65), "Memory",
            guiFontStyleWhite);


        if (!isShowingTutorial)
        {
            // score icon size
            float originalScoreWidth = 400F;
            float originalScoreHeight = 150;

            float scoreWidth = 0;
            float scoreHeight = 0;

            // Keeps the 400:150 icon shape. The size follows height when the area is at least as
            // wide as it is tall, and width otherwise.
            if (screenWidth >= screenHeight)
            {
                scoreHeight = originalScoreHeight * (screenHeight / nativeVerticalResolution);
                scoreWidth = (originalScoreWidth / originalScoreHeight) * scoreHeight;
            }
            else
            {
                scoreWidth = originalScoreWidth * (screenWidth / nativeHorizontalResolution);
                scoreHeight = (originalScoreHeight / originalScoreWidth) * scoreWidth;
            }

            // score icon position
            GUI.DrawTexture(
                new Rect(((screenStartingX + screenWidth) - scoreWidth) * (1 / guiScaleW),
                    1450 * (screenHeight / nativeVerticalResolution) * (1 / guiScaleH), scoreWidth * (1 / guiScaleW),
                    scoreHeight * (1 / guiScaleW)), scoreBG);

            // Widens the score label by 38 units for each digit beyond the first. Example: 5 gives
            // 190, 42 gives 228 and 1234 gives 304, and the label stays right-aligned to the play
            // area edge.
            int textWidth = 190;

            if (currentPoints > 9)
            {
                textWidth = textWidth + 38;
            }

            if (currentPoints > 99)
            {
                textWidth = textWidth + 38;
            }

            if (currentPoints > 999)
            {
                textWidth = textWidth + 38;
            }

            // score value size and position
            GUI.Label(
                new Rect(
                    ((screenStartingX + screenWidth) - textWidth * (scoreWidth / 440)) * (1 / guiScaleW),
                    ((1450 * (screenHeight / nativeVerticalResolution)) + (scoreHeight / 2) - (27.5f) * guiScaleH) *
                    (1 / guiScaleH),
                    textWidth, 65), currentPoints + " W", guiFontStyleWhite);

            // The latest award is drawn in yellow just left of the score icon, with the same
            // per-digit width rule, until showScoreUntilTime.
            if (showScoreUntilTime > 0 && Time.time < showScoreUntilTime)
            {
                textWidth = 190;

                if (singleAddedPoints > 9)
                {
                    textWidth = textWidth + 38;
                }

                if (singleAddedPoints > 99)
                {
                    textWidth = textWidth + 38;
                }

                if (singleAddedPoints > 999)
                {
                    textWidth = textWidth + 38;
                }

                GUI.Label(
                    new Rect(
                        ((screenStartingX + screenWidth) - scoreWidth -
                         textWidth * (scoreWidth / 440)) * (1 / guiScaleW),
                        ((1450 * (screenHeight / nativeVerticalResolution)) + (scoreHeight / 2) - (27.5f) * guiScaleH) *
                        (1 / guiScaleH), textWidth, 65), "+ " + singleAddedPoints, guiFontStyleYellow);
            }

            // clock icon size
            float originalClockWidth = 166;
            float originalClockHeight = 198;

            float clockWidth = 0;
            float clockHeight = 0;

            if (screenWidth >= screenHeight)
            {
                clockHeight = originalClockHeight * (screenHeight / nativeVerticalResolution);
                clockWidth = (originalClockWidth / originalClockHeight) * clockHeight;
            }
            else
            {
                clockWidth = originalClockWidth * (screenWidth / nativeHorizontalResolution);
                clockHeight = (originalClockHeight / originalClockWidth) * clockWidth;
            }

            // time icon position
            GUI.DrawTexture(
                new Rect((screenStartingX + 5 * (screenWidth / nativeHorizontalResolution)) * (1 / guiScaleW),
                    5 * (screenHeight / nativeVerticalResolution) * (1 / guiScaleH), clockWidth * (1 / guiScaleW),
                    clockHeight * (1 / guiScaleW)), clockImg);

            // Same formula as Update, clamped at 0 so a negative value is never shown after
            // time-out.
            float timeToShow = timerTime - Mathf.Round(Time.time - startTime);

            if (timeToShow < 0)
            {
                timeToShow = 0;
            }

            int textWidthTimer = 50;

            // Single-digit times use a half-width label so the number stays centred in the clock
            // icon.
            if (timeToShow < 10)
            {
                textWidthTimer = textWidthTimer - 25;
            }

            // timer value position
            GUI.Label(
                new Rect(
                    (screenStartingX + 5 * (screenWidth / nativeHorizontalResolution) + clockWidth / 2 -
                     textWidthTimer / 2 *
                     guiScaleW) * (1 / guiScaleW),
                    ((5 * (screenHeight / nativeVerticalResolution) + (clockHeight / 2) - (27.5f) * guiScaleH) *
                     (1 / guiScaleH)), textWidthTimer, 55), timeToShow + string.Empty,
                guiFontStyleWhite);

            // Shown for the same 2 seconds Update waits before opening the scoreboard.
            if (levelIsDoneTime > 0 && Time.time - levelIsDoneTime <= 2 &&
                !isShowingQuitDialog)
            {
                GUI.Label(new Rect((screenStartingX + screenWidth / 2 - 250 * (screenWidth / nativeHorizontalResolution)) *
                                   (1 / guiScaleW),
                              (screenHeight / 2 - 80 * (screenHeight / nativeVerticalResolution)) * (1 / guiScaleH), 350,
                              80), "TIME IS UP!",
                    guiBIGFontStyleWhite);
            }

            // Shown for 0.5 seconds after a streak bonus; the label is widened to 450 for
            // two-digit streaks.
            if (showInARowTime > 0 && Time.time - showInARowTime <= 0.5f &&
                !isShowingQuitDialog)
            {
                int scoreBarRectangleWidth = 400;

                if (amountOfCompleteInARow > 9)
                {
                    scoreBarRectangleWidth = scoreBarRectangleWidth + 50;
                }

                GUI.Label(
                    new Rect(
                        (screenStartingX + screenWidth / 2 -
                         260 * (screenWidth / nativeHorizontalResolution)) *
                        (1 / guiScaleW),
                        (screenHeight / 2 - 80 * (screenHeight / nativeVerticalResolution)) * (1 / guiScaleH),
                        scoreBarRectangleWidth, 80),
                    amountOfCompleteInARow + " IN A ROW!",
                    guiBIGFontStyleWhite);
            }
        }
        else
        {
            // Tutorial labels are drawn only until the countdown starts.
            if (showCountdownStartTime == 0)
            {
                GUI.Label(
                    new Rect(((screenStartingX + 20 * (screenWidth / nativeHorizontalResolution))) * (1 / guiScaleW),
                        75 * guiScaleH * (1 / guiScaleH), 220, 65), "Tutorial",
                    guiFontStyleWhite);

                // The instruction line is placed from Screen.height minus the button's top edge
                // (inset y plus height), then 85 reference units higher, so it sits just above the
                // start button.
                Rect buttonPixelInset = instantiatedStartButtonScript.GetOriginalPixelInset();

                GUI.Label(
                    new Rect(
                        (screenStartingX + screenWidth / 2 - (500 * (screenWidth / nativeHorizontalResolution))) *
                        (1 / guiScaleW),
                        (Screen.height - (buttonPixelInset.y + buttonPixelInset.height) -
                         (85) * (Screen.height / nativeVerticalResolution)) * (1 / guiScaleH), 735,
                        65), "Click lights in the right order", guiFontStyleWhite);
            }

            // The larger 3x matrix gives the countdown digits a bigger scale than the rest of the
            // HUD.
            guiScaleW = ((screenWidth / nativeHorizontalResolution)) * 3;
            guiScaleH = ((screenHeight / nativeVerticalResolution)) * 3;

            GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity,
                new Vector3(guiScaleW, guiScaleH, 1));

            if (showCountdownStartTime > 0 && !isShowingQuitDialog)
            {
                string showText = string.Empty;
                int countdownTextWidth = 0;
                // Example: 0.5 seconds after the stamp this shows 3, after 2.2 it shows 1, and
                // from 3 seconds on it shows "GO !" until Update ends the tutorial at 4 seconds.
                float timeToShow = 3 - Mathf.Floor((Time.time) - showCountdownStartTime);

                if (timeToShow < 1)
                {
                    showText = "GO !";
                }
                else
                {
                    showText = timeToShow + string.Empty;
                }

                // Label width is 80 units per character, so "3" gets 80 and "GO !" gets 320; it is
                // centred in the play area with that width.
                countdownTextWidth = showText.Length * 80;

                GUI.Label(
                    new Rect(
                        (screenStartingX + screenWidth / 2 - countdownTextWidth / 2 * (screenWidth / nativeHorizontalResolution)) *
                        (1 / guiScaleW),
                        (Screen.height / 2 - 240 * (screenWidth / nativeHorizontalResolution)) * (1 / guiScaleH), countdownTextWidth,
                        160), showText, guiBIGFontStyleWhite);
            }
        }
    }

    /// <summary>
    /// The body is empty, so calling it has no effect.
    /// </summary>
    public virtual void Main()
    {
    }
}
