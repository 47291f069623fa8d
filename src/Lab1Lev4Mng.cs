/*
 * Runs a timed minigame in which numbered bubbles appear at nine fixed slots and the player must
 * tap them from the smallest number upward. The component starts in a tutorial state: ShowTutorial
 * loops rounds in which an animated hand taps each bubble in order until the start button is
 * released, then StartCountDown clears the screen and plays beeps, and Update switches to play
 * four seconds later. During play Update sends taps to CheckBubbleClick, which scores through
 * addPointsCalculation and refills the screen through GenerateBubblesWithDelay and
 * GenerateBubbles; the bubble count and number range grow with completed minus failed rounds. A 60
 * second timer ends play through LastHiding, and two seconds later the totals go to the level
 * manager's scoreboard. OnGUI draws all text from the same shared state, and SetLevelManager must
 * run before any popup, countdown or music change, since it supplies the game manager those steps
 * call.
 */
using Boo.Lang;
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;
using Runtime = Boo.Lang.Runtime;

[Serializable()]
public class Lab1Lev4Mng : MonoBehaviour
{
    /// <summary>
    /// Width of the portrait reference layout, paired with the height in nativeVerticalResolution.
    /// Slot coordinates, popup offsets and GUI offsets are written in this 1080 by 1920 space and
    /// scaled by screenWidth over this value.
    /// </summary>
    private float nativeHorizontalResolution;
    /// <summary>
    /// Prefab cloned for every pooled bubble, both popups, the hand and the three circles; each
    /// clone is then driven only through its GridCaseImgGUI component.
    /// </summary>
    public GameObject GridCaseImgGUIPrefab;
    public Font textFont;
    public Font textBigFont;
    public Texture scoreBG;
    public Texture clockImg;
    public Transform buttonGUI;
    public Texture startPressed;
    public Texture startUnpressed;
    /// <summary>
    /// The five bubble textures are gathered into bubblesTextureArray in Awake; each pooled bubble
    /// draws one at random once and keeps it for every round.
    /// </summary>
    public Texture bubbleBlue;
    public Texture bubbleGreen;
    public Texture bubbleOrange;
    public Texture bubblePurple;
    public Texture bubbleRed;
    public Texture handClick;
    public Texture circleClick;
    /// <summary>
    /// Stopped in Awake and played by StartCountDown only when the game manager reports sound on.
    /// </summary>
    public AudioSource startBeepsAudio;
    public AudioSource finishTimeAudio;
    public AudioSource positiveAudio;
    public AudioSource negativeAudio;
    private float nativeVerticalResolution;
    private GameObject handClickImg;
    private GridCaseImgGUI handClickImgScript;
    private GameObject circleClickImg;
    private GridCaseImgGUI circleClickImgScript;
    private GameObject circleClickImgMiddle;
    private GridCaseImgGUI circleClickImgMiddleScript;
    private GameObject circleClickImgSmall;
    private GridCaseImgGUI circleClickImgSmallScript;
    /// <summary>
    /// Five bubble textures in fixed order, filled in Awake before CreateBubblePool indexes it with
    /// Random.Range(0, 5).
    /// </summary>
    private UnityScript.Lang.Array bubblesTextureArray;
    private Transform instantiatedStartButton;
    private ButtonGUI instantiatedStartButtonScript;
    /// <summary>
    /// Running total drawn next to the score background: the sum of every per-tap award and streak
    /// bonus.
    /// </summary>
    private int currentPoints;
    /// <summary>
    /// Points added by the most recent addPointsCalculation call, drawn as the yellow "+ n" label
    /// until showScoreUntilTime.
    /// </summary>
    private int singleAddedPoints;
    /// <summary>
    /// Completed and failed rounds are kept as floats; their difference is the difficulty value
    /// that sets bubble count, number range and per-tap points.
    /// </summary>
    private float amountOfLevelCompleted;
    private float amountOfLevelFailed;
    /// <summary>
    /// Consecutive completed rounds; any wrong tap resets it to 0, and only the exact values 3, 5,
    /// 10 and 15 award a bonus.
    /// </summary>
    private int amountOfCompleteInARow;
    private int amountOfBonus;
    private int amountOfPtsCorrect;
    private int amountOfPtsBonus;
    /// <summary>
    /// Set once when the timer runs out; it stops tap handling and new rounds, and keeps LastHiding
    /// from being started twice.
    /// </summary>
    private bool levelIsDone;
    /// <summary>
    /// Time.time at which LastHiding finished, with 0 meaning not yet. OnGUI shows "TIME IS UP!"
    /// for 2 seconds after it, and Update then hands the totals to the scoreboard once.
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
    /// Seconds the "+ n" label stays up after points are added.
    /// </summary>
    private float showScoreInterval;
    /// <summary>
    /// Time.time until which the "+ n" label is drawn; 0 means it has never been shown, and setting
    /// it to the current time hides it at once.
    /// </summary>
    private float showScoreUntilTime;
    /// <summary>
    /// Left edge of the letterboxed play area; together with screenWidth and screenHeight it keeps
    /// the 1080:1920 aspect ratio on any screen shape.
    /// </summary>
    private float screenStartingX;
    private float screenWidth;
    private float screenHeight;
    private GameObject gameManager;
    private GameManager gameManagerScript;
    private GameObject levelManager;
    private LevelMng levelManagerScript;
    /// <summary>
    /// Time.time of the first play frame, measured against for the 60 second countdown; 0 doubles
    /// as not started, so Update fills it lazily and tutorial time does not count.
    /// </summary>
    private float startTime;
    private float timerTime;
    /// <summary>
    /// True from construction until four seconds after the countdown starts; it switches both
    /// Update and OnGUI between their tutorial and play branches.
    /// </summary>
    private bool isShowingTutorial;
    /// <summary>
    /// Time.time at which the 3-2-1 countdown began; 0 means the start button has not been used
    /// yet, which is also the condition for launching ShowTutorial and drawing the tutorial texts.
    /// </summary>
    private float showCountdownStartTime;
    /// <summary>
    /// Set and cleared by the quit dialog callbacks; while true, taps are ignored during play and
    /// most overlay labels are not drawn.
    /// </summary>
    private bool isShowingQuitDialog;
    /// <summary>
    /// Guards the one-time scoreboard hand-off in Update.
    /// </summary>
    private bool hasShownScoreBoard;
    /// <summary>
    /// Keeps Update from starting ShowTutorial more than once.
    /// </summary>
    private bool tutorialCoroutineStarted;
    /// <summary>
    /// Set by StartCountDown; ShowTutorial checks it at every loop and step so the demonstration
    /// stops touching bubbles once play is being prepared.
    /// </summary>
    private bool startIsClicked;
    /// <summary>
    /// Time.time of the last streak bonus; OnGUI shows the "IN A ROW!" label for half a second
    /// after it.
    /// </summary>
    private float showInARowTime;
    private Rect calcPixelInset;
    private bool failedLastLevel;
    /// <summary>
    /// Makes Update spawn the first play round exactly once; every later round is started from
    /// CheckBubbleClick.
    /// </summary>
    private bool firstBubbleLoaded;
    /// <summary>
    /// Nine reusable bubbles, each a two-element array of the cloned GameObject and its
    /// GridCaseImgGUI, handed out in turn by GetBubble.
    /// </summary>
    private UnityScript.Lang.Array bubblePool;
    /// <summary>
    /// Pool index last handed out by GetBubble; starting at -1 makes the first call return index 0.
    /// </summary>
    private int bubbleLastPosition;
    private string numberSelected;
    /// <summary>
    /// Bubbles currently on screen, each a two-element array of a pool entry and its number as a
    /// string. CheckBubbleClick, ShowTutorial and OnGUI read it, and several methods clear it by
    /// replacing it with a fresh array.
    /// </summary>
    private UnityScript.Lang.Array bubblesInfo;
    private int difficultyLevel;
    /// <summary>
    /// Nine fixed slots as [x, y] pairs in reference pixels, filled by GenerateBubblesPosition.
    /// </summary>
    private UnityScript.Lang.Array bubblesPosition;
    /// <summary>
    /// Slot indices already taken in the round being generated, so no two bubbles share a slot.
    /// </summary>
    private UnityScript.Lang.Array bubblesPositionUsed;
    /// <summary>
    /// Numbers of the bubbles still on screen, kept sorted so index 0 is the value the next correct
    /// tap must match; each correct tap removes that first entry.
    /// </summary>
    private UnityScript.Lang.Array bubblesResults;
    
    /// <summary>
    /// Sets the reference layout, the 60 second timer and the tutorial-first state; several of
    /// these collections are replaced again later, so these are only starting values.
    /// </summary>
    public Lab1Lev4Mng()
    {
        this.nativeHorizontalResolution = 1080f;
        this.nativeVerticalResolution = 1920f;
        this.showScoreInterval = 2f;
        this.timerTime = 60f;
        this.isShowingTutorial = true;
        this.bubblePool = new UnityScript.Lang.Array();
        this.bubbleLastPosition = -1;
        this.numberSelected = string.Empty;
        this.bubblesInfo = new UnityScript.Lang.Array();
        this.difficultyLevel = 1;
        this.bubblesPosition = new UnityScript.Lang.Array();
        this.bubblesPositionUsed = new UnityScript.Lang.Array();
        this.bubblesResults = new UnityScript.Lang.Array();
    }
    
    /// <summary>
    /// Stores the level manager and, through it, the game manager. GameManager supplies the music
    /// changes and the sound-on check, so this must run before ShowSuccessImg, ShowErrorImg,
    /// StartCountDown or LastHiding execute.
    /// </summary>
    public virtual void SetLevelManager(GameObject tmpLevelManager)
    {
        this.levelManager = tmpLevelManager;
        this.levelManagerScript = ((LevelMng)(this.levelManager.GetComponent(typeof(LevelMng))));
        this.gameManager = this.levelManagerScript.GetGameManager();
        this.gameManagerScript = ((GameManager)(this.gameManager.GetComponent(typeof(GameManager))));
    }
    
    /// <summary>
    /// Builds everything the tutorial and play phases reuse: text styles, the letterboxed play
    /// area, the bubble pool, the success and error popups, the start button, the hand and circle
    /// images, and the slot table.
    /// </summary>
    public virtual void Awake()
    {
        // Silences the beep clip here so it sounds only when StartCountDown plays it.
        this.startBeepsAudio.Stop();
        this.bubblesInfo = new UnityScript.Lang.Array();
        // Turning off GUI layout lets Unity skip the layout pass for OnGUI, which draws only with
        // GUI.Label and GUI.DrawTexture at explicit rectangles.
        this.useGUILayout = false;
        this.guiFontStyleWhite = new GUIStyle();
        this.guiFontStyleWhite.font = this.textFont;
        this.guiFontStyleWhite.normal.textColor = new Color(1, 1, 1);
        this.guiFontStyleBlack = new GUIStyle();
        this.guiFontStyleBlack.font = this.textFont;
        this.guiFontStyleBlack.normal.textColor = new Color(0, 0, 0);
        this.guiBIGFontStyleWhite = new GUIStyle();
        this.guiBIGFontStyleWhite.font = this.textBigFont;
        this.guiBIGFontStyleWhite.normal.textColor = new Color(1, 1, 1);
        this.guiFontStyleYellow = new GUIStyle();
        this.guiFontStyleYellow.font = this.textFont;
        // Yellow style, used only for the "+ n" points label.
        this.guiFontStyleYellow.normal.textColor = new Color(1, 0.82353f, 0);
        // Must be filled before CreateBubblePool below, which picks textures from it by index.
        this.bubblesTextureArray = new UnityScript.Lang.Array(new object[] {
                this.bubbleBlue,
                this.bubbleGreen,
                this.bubbleOrange,
                this.bubblePurple,
                this.bubbleRed});
        // Fits a 1080:1920 area into the screen. In portrait the width is the full screen width
        // (Screen.width divided by a float and multiplied back) and the height follows the ratio;
        // otherwise the height is the full screen height. Example: a 1920x1080 screen gives
        // screenHeight 1080, screenWidth 1080 * 1080 / 1920 = 607.5, and screenStartingX 960 -
        // 303.75 = 656.25.
        if ((Screen.width < Screen.height))
        {
            this.screenWidth = (this.nativeHorizontalResolution * (Screen.width / this.nativeHorizontalResolution));
            this.screenHeight = ((this.nativeVerticalResolution / this.nativeHorizontalResolution) 
                        * this.screenWidth);
        }
        else
        {
            this.screenHeight = (this.nativeVerticalResolution * (Screen.height / this.nativeVerticalResolution));
            this.screenWidth = ((this.nativeHorizontalResolution / this.nativeVerticalResolution) 
                        * this.screenHeight);
        }
        // Centres the play area horizontally; bubble x positions and every GUI label are offset by
        // this value.
        this.screenStartingX = ((Screen.width / 2) 
                    - (this.screenWidth / 2));
        // All nine bubbles are instantiated here once and reused for every round; this runs after
        // bubblesTextureArray exists.
        this.CreateBubblePool();
        // The error and success popups share one horizontally centred spot, 850 reference pixels
        // up scaled by screen height, at z 10.
        this.gridImgError = ((GameObject)(UnityEngine.Object.Instantiate(this.GridCaseImgGUIPrefab, this.GridCaseImgGUIPrefab.transform.position, this.GridCaseImgGUIPrefab.transform.rotation)));
        this.gridImgErrorScript = ((GridCaseImgGUI)(this.gridImgError.transform.GetComponent(typeof(GridCaseImgGUI))));
        this.gridImgErrorScript.SetShowHideInterval(0.1f);
        this.gridImgErrorScript.SetCenterX();
        this.gridImgErrorScript.SetPositionZ(10);
        this.gridImgErrorScript.SetPixelInset(new Rect(0, (850 * (Screen.height / this.nativeVerticalResolution)), 256, 256));
        this.gridImgErrorScript.SetErrorImg();
        this.gridImgSuccess = ((GameObject)(UnityEngine.Object.Instantiate(this.GridCaseImgGUIPrefab, this.GridCaseImgGUIPrefab.transform.position, this.GridCaseImgGUIPrefab.transform.rotation)));
        this.gridImgSuccessScript = ((GridCaseImgGUI)(this.gridImgSuccess.transform.GetComponent(typeof(GridCaseImgGUI))));
        this.gridImgSuccessScript.SetShowHideInterval(0.1f);
        this.gridImgSuccessScript.SetCenterX();
        this.gridImgSuccessScript.SetPositionZ(10);
        this.gridImgSuccessScript.SetPixelInset(new Rect(0, (850 * (Screen.height / this.nativeVerticalResolution)), 256, 256));
        this.gridImgSuccessScript.SetCheckImg();
        // Start button 340x150, placed 375 reference pixels up and shown at once so the tutorial
        // screen starts with it visible.
        this.instantiatedStartButton = ((Transform)(UnityEngine.Object.Instantiate(this.buttonGUI, this.buttonGUI.position, this.buttonGUI.rotation)));
        this.instantiatedStartButtonScript = ((ButtonGUI)(this.instantiatedStartButton.GetComponent(typeof(ButtonGUI))));
        this.instantiatedStartButtonScript.SetUnpressedImg(this.startUnpressed);
        this.instantiatedStartButtonScript.SetPressedImg(this.startPressed);
        this.instantiatedStartButtonScript.SetPixelInset(new Rect(0, (375 * (Screen.height / this.nativeVerticalResolution)), 340, 150));
        this.instantiatedStartButtonScript.ShowImg();
        // The hand and the three circle images are used only by ShowTutorial; they sit at z 20
        // with a shorter show/hide interval. The three circle clones share one texture at sizes
        // 160, 112 and 64.
        this.handClickImg = ((GameObject)(UnityEngine.Object.Instantiate(this.GridCaseImgGUIPrefab, this.GridCaseImgGUIPrefab.transform.position, this.GridCaseImgGUIPrefab.transform.rotation)));
        this.handClickImgScript = ((GridCaseImgGUI)(this.handClickImg.transform.GetComponent(typeof(GridCaseImgGUI))));
        this.handClickImgScript.SetShowHideInterval(0.01f);
        this.handClickImgScript.SetPositionZ(20);
        this.handClickImgScript.SetImg(this.handClick);
        this.handClickImgScript.SetPixelInset(new Rect(0, 0, 150, 150));
        this.circleClickImg = ((GameObject)(UnityEngine.Object.Instantiate(this.GridCaseImgGUIPrefab, this.GridCaseImgGUIPrefab.transform.position, this.GridCaseImgGUIPrefab.transform.rotation)));
        this.circleClickImgScript = ((GridCaseImgGUI)(this.circleClickImg.transform.GetComponent(typeof(GridCaseImgGUI))));
        this.circleClickImgScript.SetShowHideInterval(0.01f);
        this.circleClickImgScript.SetPositionZ(20);
        this.circleClickImgScript.SetImg(this.circleClick);
        this.circleClickImgScript.SetPixelInset(new Rect(0, 0, 160, 160));
        this.circleClickImgMiddle = ((GameObject)(UnityEngine.Object.Instantiate(this.GridCaseImgGUIPrefab, this.GridCaseImgGUIPrefab.transform.position, this.GridCaseImgGUIPrefab.transform.rotation)));
        this.circleClickImgMiddleScript = ((GridCaseImgGUI)(this.circleClickImgMiddle.transform.GetComponent(typeof(GridCaseImgGUI))));
        this.circleClickImgMiddleScript.SetShowHideInterval(0.01f);
        this.circleClickImgMiddleScript.SetPositionZ(20);
        this.circleClickImgMiddleScript.SetImg(this.circleClick);
        this.circleClickImgMiddleScript.SetPixelInset(new Rect(0, 0, 112, 112));
        this.circleClickImgSmall = ((GameObject)(UnityEngine.Object.Instantiate(this.GridCaseImgGUIPrefab, this.GridCaseImgGUIPrefab.transform.position, this.GridCaseImgGUIPrefab.transform.rotation)));
        this.circleClickImgSmallScript = ((GridCaseImgGUI)(this.circleClickImgSmall.transform.GetComponent(typeof(GridCaseImgGUI))));
        this.circleClickImgSmallScript.SetShowHideInterval(0.01f);
        this.circleClickImgSmallScript.SetPositionZ(20);
        this.circleClickImgSmallScript.SetImg(this.circleClick);
        this.circleClickImgSmallScript.SetPixelInset(new Rect(0, 0, 64, 64));
        // Slot table comes last; GenerateBubbles reads it when the first round spawns.
        this.GenerateBubblesPosition();
    }
    
    /// <summary>
    /// Rebuilds the nine bubble slots in reference pixels: three columns near x 20-50, 350-400 and
    /// 700-750, and three rows near y 600-650, 950-970 and 1260-1280. GenerateBubbles picks among
    /// them with bubblesPosition.length.
    /// </summary>
    public virtual void GenerateBubblesPosition()
    {
        this.bubblesPosition = new UnityScript.Lang.Array();
        this.bubblesPosition[0] = new UnityScript.Lang.Array(new object[] {
                20f,
                650f});
        this.bubblesPosition[1] = new UnityScript.Lang.Array(new object[] {
                350f,
                600f});
        this.bubblesPosition[2] = new UnityScript.Lang.Array(new object[] {
                750f,
                625f});
        this.bubblesPosition[3] = new UnityScript.Lang.Array(new object[] {
                50f,
                970f});
        this.bubblesPosition[4] = new UnityScript.Lang.Array(new object[] {
                400f,
                950f});
        this.bubblesPosition[5] = new UnityScript.Lang.Array(new object[] {
                720f,
                960f});
        this.bubblesPosition[6] = new UnityScript.Lang.Array(new object[] {
                35f,
                1280f});
        this.bubblesPosition[7] = new UnityScript.Lang.Array(new object[] {
                375f,
                1260f});
        this.bubblesPosition[8] = new UnityScript.Lang.Array(new object[] {
                700f,
                1270f});
    }
    
    /// <summary>
    /// Clones nine bubbles, matching the nine slots and the cap of nine per round, so one round
    /// never needs the same clone twice. Integer Random.Range excludes its upper bound, so indices
    /// 0 to 4 cover all five textures.
    /// </summary>
    public virtual void CreateBubblePool()
    {
        int i = 0;
        for (; (i < 9); i = (i + 1))
        {
            GameObject gridCase = ((GameObject)(UnityEngine.Object.Instantiate(this.GridCaseImgGUIPrefab, this.GridCaseImgGUIPrefab.transform.position, this.GridCaseImgGUIPrefab.transform.rotation)));
            UnityScript.Lang.Array arrayBubble = new UnityScript.Lang.Array();
            arrayBubble[0] = gridCase;
            GridCaseImgGUI gridCaseImgGUIScript = ((GridCaseImgGUI)(gridCase.transform.GetComponent(typeof(GridCaseImgGUI))));
            object coerced = this.bubblesTextureArray[UnityEngine.Random.Range(0, 5)];
            // Elements of the untyped Array come back as object; the Boo runtime coerces them when
            // they are not already the wanted type, a pattern repeated at every Array read in this
            // class.
            if ((coerced is Texture) == false) coerced = Runtime.RuntimeServices.Coerce(coerced, typeof(Texture));
            Texture bubbleTexture = ((Texture)(coerced));
            gridCaseImgGUIScript.SetImg(bubbleTexture);
            gridCaseImgGUIScript.SetShowHideInterval(0.1f);
            arrayBubble[1] = gridCaseImgGUIScript;
            // Writing at index length appends, so each pass adds one [GameObject, GridCaseImgGUI]
            // entry.
            this.bubblePool[this.bubblePool.length] = arrayBubble;
        }
    }
    
    /// <summary>
    /// Hands out pool entries round-robin, wrapping from index 8 back to 0. Since GenerateBubbles
    /// takes at most nine per round and the pool holds nine, no entry is handed out twice within
    /// one round.
    /// </summary>
    public virtual UnityScript.Lang.Array GetBubble()
    {
        int bubbleNextPosition = (this.bubbleLastPosition + 1);
        if ((bubbleNextPosition > (this.bubblePool.length - 1)))
        {
            bubbleNextPosition = 0;
        }
        object coerced = this.bubblePool[bubbleNextPosition];
        if ((coerced is UnityScript.Lang.Array) == false) coerced = Runtime.RuntimeServices.Coerce(coerced, typeof(UnityScript.Lang.Array));
        UnityScript.Lang.Array returnBubble = ((UnityScript.Lang.Array)(coerced));
        this.bubbleLastPosition = bubbleNextPosition;
        return returnBubble;
    }
    
    /// <summary>
    /// Called when the quit dialog closes; taps and overlay labels resume on the next frame.
    /// </summary>
    public virtual void QuitDialogClosed()
    {
        this.isShowingQuitDialog = false;
    }
    
    /// <summary>
    /// Called when the quit dialog opens; Update stops passing taps on and OnGUI hides most labels
    /// while it is set.
    /// </summary>
    public virtual void QuitDialogOpen()
    {
        this.isShowingQuitDialog = true;
    }
    
    /// <summary>
    /// Each frame runs either the play branch or the tutorial branch, chosen by isShowingTutorial,
    /// and then checks whether the scoreboard is due.
    /// </summary>
    public virtual void Update()
    {
        Touch touchInfo = default(Touch);
        if ((this.isShowingTutorial == false))
        {
            // startTime is 0 only on the first play frame, so the countdown measures from here
            // rather than from scene load.
            if ((this.startTime == 0))
            {
                this.startTime = Time.time;
            }
            if ((this.levelIsDone == false))
            {
                // Touches are taken on the Began phase; the mouse branch below runs only with no
                // touches active, so one tap on a touch device is not handled twice.
                if (((Input.touchCount > 0) 
                            && (this.isShowingQuitDialog == false) 
                            && (Input.touches[0].phase == TouchPhase.Began)))
                {
                    this.CheckBubbleClick();
                }
                if ((Input.GetMouseButtonDown(0) 
                            && ((Input.touchCount == 0) 
                            && (this.isShowingQuitDialog == false))))
                {
                    this.CheckBubbleClick();
                }
                // The first play round is spawned here exactly once; later rounds come from
                // CheckBubbleClick.
                if ((this.firstBubbleLoaded == false))
                {
                    this.firstBubbleLoaded = true;
                    this.StartCoroutine_Auto(this.GenerateBubbles());
                }
            }
            // Seconds left, from the rounded elapsed time: 12.4 seconds after startTime this is 60
            // - 12 = 48.
            float countDownTime = (this.timerTime 
                        - Mathf.Round((Time.time - this.startTime)));
            // The first frame with no time left ends play once; levelIsDone keeps LastHiding from
            // being started again and stops tap handling above.
            if (((countDownTime > 0) 
                        == false) 
                        && (this.levelIsDone == false))
            {
                this.levelIsDone = true;
                this.StartCoroutine_Auto(this.LastHiding());
            }
        }
        else
        {
            // In the tutorial the start button reacts on release (touch Ended) inside its image;
            // it is hidden and StartCountDown begins.
            if ((Input.touchCount > 0))
            {
                touchInfo = Input.touches[0];
                if ((touchInfo.phase == TouchPhase.Ended))
                {
                    if (this.instantiatedStartButtonScript.isClickInImage(touchInfo.position.x, touchInfo.position.y))
                    {
                        this.instantiatedStartButtonScript.HideImg();
                        this.StartCoroutine_Auto(this.StartCountDown());
                    }
                }
            }
            // Mouse release inside the button does the same, only when no touch is active.
            if ((Input.GetMouseButtonUp(0) && (Input.touchCount == 0) 
                        && this.instantiatedStartButtonScript.isClickInImage(Input.mousePosition.x, Input.mousePosition.y)))
            {
                this.instantiatedStartButtonScript.HideImg();
                this.StartCoroutine_Auto(this.StartCountDown());
            }
            // Four seconds after the countdown starts, long enough for OnGUI to show 3, 2, 1 and
            // "GO !", the level music starts and the play branch takes over.
            if (((this.showCountdownStartTime 
                        <= 0) 
                        == false))
            {
                if (((Time.time - this.showCountdownStartTime) > 4))
                {
                    this.gameManagerScript.ChangeMusic(this.gameManagerScript.GetLevelLoopAudio(), 0F, 0.65F);
                    this.isShowingTutorial = false;
                }
            }
            // ShowTutorial is launched once, on the first frame, while the countdown has not
            // begun.
            if (((this.showCountdownStartTime == 0) 
                        && (this.tutorialCoroutineStarted == false)))
            {
                this.StartCoroutine_Auto(this.ShowTutorial());
                this.tutorialCoroutineStarted = true;
            }
        }
        // Runs in both branches: more than 2 seconds after LastHiding stamped levelIsDoneTime, the
        // totals go to the level manager in the order correct points, bonus points, total,
        // completed rounds, failed rounds, bonus count, and the scoreboard is shown once.
        if ((((this.levelIsDoneTime 
                    <= 0) 
                    == false) 
                    && (((Time.time - this.levelIsDoneTime) <= 2) 
                    == false)))
        {
            if ((this.hasShownScoreBoard == false))
            {
                this.hasShownScoreBoard = true;
                UnityScript.Lang.Array pointsInScreen = new UnityScript.Lang.Array(new object[] {
                        this.amountOfPtsCorrect,
                        this.amountOfPtsBonus,
                        this.currentPoints,
                        this.amountOfLevelCompleted,
                        this.amountOfLevelFailed,
                        this.amountOfBonus});
                this.levelManagerScript.SetPointsInfo(pointsInScreen);
                this.levelManagerScript.ShowScoreBoard();
            }
        }
    }
    
    /// <summary>
    /// Handles one tap during play: finds the first on-screen bubble containing the tap point and
    /// compares its number with bubblesResults[0], the smallest number left.
    /// </summary>
    public virtual void CheckBubbleClick()
    {
        float inputPositionX = 0;
        float inputPositionY = 0;
        Touch touch = default(Touch);
        // The point comes from the first touch or, with no touch active, from the mouse; if
        // neither condition holds it stays at (0, 0).
        if (((Input.touchCount > 0) 
                    && (this.isShowingQuitDialog == false)))
        {
            touch = Input.touches[0];
            inputPositionX = touch.position.x;
            inputPositionY = touch.position.y;
        }
        if (((Input.GetMouseButtonDown(0) 
                    && (Input.touchCount == 0)) 
                    && (this.isShowingQuitDialog == false)))
        {
            inputPositionX = Input.mousePosition.x;
            inputPositionY = Input.mousePosition.y;
        }
        int bubbleClickedInArray = 0;
        for (; (bubbleClickedInArray < this.bubblesInfo.length); bubbleClickedInArray = (bubbleClickedInArray + 1))
        {
            object coerced = this.bubblesInfo[bubbleClickedInArray];
            if ((coerced is UnityScript.Lang.Array) == false) coerced = Runtime.RuntimeServices.Coerce(coerced, typeof(UnityScript.Lang.Array));
            UnityScript.Lang.Array bubbleInfoArray = ((UnityScript.Lang.Array)(coerced));
            object coerced2 = bubbleInfoArray[0];
            if ((coerced2 is UnityScript.Lang.Array) == false) coerced2 = Runtime.RuntimeServices.Coerce(coerced2, typeof(UnityScript.Lang.Array));
            UnityScript.Lang.Array bubbleArray = ((UnityScript.Lang.Array)(coerced2));
            object coerced3 = bubbleArray[1];
            if ((coerced3 is GridCaseImgGUI) == false) coerced3 = Runtime.RuntimeServices.Coerce(coerced3, typeof(GridCaseImgGUI));
            GridCaseImgGUI bubbleScript = ((GridCaseImgGUI)(coerced3));
            if (bubbleScript.isClickInImage(inputPositionX, inputPositionY))
            {
                object coerced4 = bubbleInfoArray[1];
                if ((coerced4 is string) == false) coerced4 = Runtime.RuntimeServices.Coerce(coerced4, typeof(string));
                string tmpBubbleNumberString = ((string)(coerced4));
                int tmpBubbleNumberInt = UnityBuiltins.parseInt(tmpBubbleNumberString);
                int nextNumberToClick = Runtime.RuntimeServices.UnboxInt32(this.bubblesResults[0]);
                // Correct tap: the bubble is hidden and dropped from both bubblesInfo and
                // bubblesResults, keeping the two lists in step. Points are added before the round
                // counters change, so they use the same difficulty that generated this round.
                if ((tmpBubbleNumberInt == nextNumberToClick))
                {
                    bubbleScript.HideImg();
                    this.RemoveFromArray(bubbleClickedInArray, this.bubblesInfo);
                    this.RemoveFromArray(0, this.bubblesResults);
                    this.addPointsCalculation(false);
                    // Clearing the last bubble completes the round: the counters rise first, so
                    // the bonus check sees the new streak, then the success popup and a delayed
                    // new round follow.
                    if ((this.bubblesInfo.length <= 0))
                    {
                        this.amountOfLevelCompleted = (this.amountOfLevelCompleted + 1);
                        this.amountOfCompleteInARow = (this.amountOfCompleteInARow + 1);
                        this.addPointsCalculation(true);
                        this.failedLastLevel = false;
                        this.StartCoroutine_Auto(this.ShowSuccessImg());
                        this.StartCoroutine_Auto(this.GenerateBubblesWithDelay());
                    }
                }
                else
                {
                    // A wrong tap ends the round at once: all bubbles are hidden, the streak
                    // resets, the failure lowers the difficulty value, and a new round follows
                    // after the delay.
                    this.HideAllBubbles();
                    this.failedLastLevel = true;
                    this.amountOfCompleteInARow = 0;
                    this.amountOfLevelFailed = (this.amountOfLevelFailed + 1);
                    this.StartCoroutine_Auto(this.ShowErrorImg());
                    this.StartCoroutine_Auto(this.GenerateBubblesWithDelay());
                }
                // Only the first hit is handled: the removal above shifts indices and
                // HideAllBubbles replaces bubblesInfo, so the loop must not continue.
                break;
            }
        }
    }
    
    /// <summary>
    /// Hides every on-screen bubble and replaces bubblesInfo with an empty array; bubblesResults is
    /// left as it is until the next GenerateBubbles rebuilds it.
    /// </summary>
    public virtual void HideAllBubbles()
    {
        int i = 0;
        for (; (i < this.bubblesInfo.length); i = (i + 1))
        {
            object coerced = this.bubblesInfo[i];
            if ((coerced is UnityScript.Lang.Array) == false) coerced = Runtime.RuntimeServices.Coerce(coerced, typeof(UnityScript.Lang.Array));
            UnityScript.Lang.Array tmpBubbleInfo = ((UnityScript.Lang.Array)(coerced));
            object coerced2 = tmpBubbleInfo[0];
            if ((coerced2 is UnityScript.Lang.Array) == false) coerced2 = Runtime.RuntimeServices.Coerce(coerced2, typeof(UnityScript.Lang.Array));
            UnityScript.Lang.Array tmpBubbleArray = ((UnityScript.Lang.Array)(coerced2));
            object coerced3 = tmpBubbleArray[1];
            if ((coerced3 is GridCaseImgGUI) == false) coerced3 = Runtime.RuntimeServices.Coerce(coerced3, typeof(GridCaseImgGUI));
            GridCaseImgGUI tmpBubbleScript = ((GridCaseImgGUI)(coerced3));
            tmpBubbleScript.HideImg();
        }
        this.bubblesInfo = new UnityScript.Lang.Array();
    }
    
    /// <summary>
    /// Ends play: starts the menu music, waits 0.3 seconds, hides and clears all bubbles, then
    /// stamps levelIsDoneTime, which drives the "TIME IS UP!" label and, two seconds later, the
    /// scoreboard in Update.
    /// </summary>
    public virtual IEnumerator LastHiding()
    {
        this.gameManagerScript.ChangeMusic(this.gameManagerScript.GetMenuLoopAudio(), 0.3F, 0.65F);
        yield return new WaitForSeconds(0.3f);
        int i = 0;
        for (; (i < this.bubblesInfo.length); i = (i + 1))
        {
            object coerced = this.bubblesInfo[i];
            if ((coerced is UnityScript.Lang.Array) == false) coerced = Runtime.RuntimeServices.Coerce(coerced, typeof(UnityScript.Lang.Array));
            UnityScript.Lang.Array tmpBubbleInfo = ((UnityScript.Lang.Array)(coerced));
            object coerced2 = tmpBubbleInfo[0];
            if ((coerced2 is UnityScript.Lang.Array) == false) coerced2 = Runtime.RuntimeServices.Coerce(coerced2, typeof(UnityScript.Lang.Array));
            UnityScript.Lang.Array tmpBubbleArray = ((UnityScript.Lang.Array)(coerced2));
            object coerced3 = tmpBubbleArray[1];
            if ((coerced3 is GridCaseImgGUI) == false) coerced3 = Runtime.RuntimeServices.Coerce(coerced3, typeof(GridCaseImgGUI));
            GridCaseImgGUI tmpBubbleScript = ((GridCaseImgGUI)(coerced3));
            tmpBubbleScript.HideImg();
        }
        this.bubblesInfo = new UnityScript.Lang.Array();
        this.levelIsDoneTime = Time.time;
        if (this.gameManagerScript.GetIsSoundOn())
        {
            this.finishTimeAudio.Play();
        }
    }
    
    /// <summary>
    /// Shows the check popup for half a second, with the positive sound when sound is on;
    /// ShowTutorial also calls it after each demonstrated round.
    /// </summary>
    public virtual IEnumerator ShowSuccessImg()
    {
        this.gridImgSuccessScript.ShowImg();
        if (this.gameManagerScript.GetIsSoundOn())
        {
            this.positiveAudio.Play();
        }
        yield return new WaitForSeconds(0.5f);
        this.gridImgSuccessScript.HideImg();
    }
    
    /// <summary>
    /// Shows the error popup for half a second, with the negative sound when sound is on.
    /// </summary>
    public virtual IEnumerator ShowErrorImg()
    {
        this.gridImgErrorScript.ShowImg();
        if (this.gameManagerScript.GetIsSoundOn())
        {
            this.negativeAudio.Play();
        }
        yield return new WaitForSeconds(0.5f);
        this.gridImgErrorScript.HideImg();
    }
    
    /// <summary>
    /// Removes one element at tmpPos in place with splice, shifting later elements down; callers
    /// remove index 0 from bubblesResults to move on to the next expected number.
    /// </summary>
    public virtual void RemoveFromArray(int tmpPos, UnityScript.Lang.Array tmpArray)
    {
        tmpArray.splice(tmpPos, 1, new object[] {});
    }
    
    /// <summary>
    /// Same single-element splice, applied to bubblesInfo.
    /// </summary>
    public virtual void RemoveBubbleFromArray(int tmpPos)
    {
        this.bubblesInfo.splice(tmpPos, 1, new object[] {});
    }
    
    /// <summary>
    /// Triggered by the start button. startIsClicked is set first so ShowTutorial stops touching
    /// bubbles; after 0.3 seconds the tutorial bubbles and the hand and circle images are hidden,
    /// and after another 0.3 seconds the beeps play and showCountdownStartTime is stamped for
    /// Update and OnGUI.
    /// </summary>
    public virtual IEnumerator StartCountDown()
    {
        this.startIsClicked = true;
        this.gameManagerScript.ChangeMusic(null, 0.6F, 0.65F);
        yield return new WaitForSeconds(0.3f);
        int i = 0;
        for (; (i < this.bubblesInfo.length); i = (i + 1))
        {
            object coerced = this.bubblesInfo[i];
            if ((coerced is UnityScript.Lang.Array) == false) coerced = Runtime.RuntimeServices.Coerce(coerced, typeof(UnityScript.Lang.Array));
            UnityScript.Lang.Array tmpBubbleInfo = ((UnityScript.Lang.Array)(coerced));
            object coerced2 = tmpBubbleInfo[0];
            if ((coerced2 is UnityScript.Lang.Array) == false) coerced2 = Runtime.RuntimeServices.Coerce(coerced2, typeof(UnityScript.Lang.Array));
            UnityScript.Lang.Array tmpBubbleArray = ((UnityScript.Lang.Array)(coerced2));
            object coerced3 = tmpBubbleArray[1];
            if ((coerced3 is GridCaseImgGUI) == false) coerced3 = Runtime.RuntimeServices.Coerce(coerced3, typeof(GridCaseImgGUI));
            GridCaseImgGUI tmpBubbleScript = ((GridCaseImgGUI)(coerced3));
            tmpBubbleScript.HideImg();
        }
        this.bubblesInfo = new UnityScript.Lang.Array();
        this.handClickImgScript.HideImg();
        this.circleClickImgScript.HideImg();
        this.circleClickImgMiddleScript.HideImg();
        this.circleClickImgSmallScript.HideImg();
        yield return new WaitForSeconds(0.3f);
        if (this.gameManagerScript.GetIsSoundOn())
        {
            this.startBeepsAudio.Play();
        }
        // Stamped only after both waits, so the four second countdown in Update and OnGUI starts
        // with the beeps.
        this.showCountdownStartTime = Time.time;
    }
    
    /// <summary>
    /// Demonstration loop that runs until startIsClicked: it spawns a round, then moves the hand
    /// image to the bubble holding bubblesResults[0], pulses the circles at the fingertip and
    /// removes that bubble as a correct tap would, without scoring. When the round is empty it
    /// shows the success popup and starts over.
    /// </summary>
    public virtual IEnumerator ShowTutorial()
    {
        Rect handPixelInset = this.handClickImgScript.GetOriginalPixelInset();
        Rect circlePixelInset = default(Rect);
        // Pixels per second along the longer axis of the hand's path.
        int handMovementSpeed = 650;
        float handFingerX = (handPixelInset.x + (handPixelInset.width / 3));
        float handFingerY = (handPixelInset.y + handPixelInset.height);
        float destinationX = 0;
        float destinationY = 0;
        float xDistance = 0;
        float yDistance = 0;
        float totalDistance = 0;
        float xPercent = 0;
        float yPercent = 0;
        float amountXToMove = 0;
        float amountYToMove = 0;
        bool xIsSmaller = true;
        // Places the hand near the centre of the play area before the first movement.
        handPixelInset.x = ((this.screenStartingX + (this.screenWidth / 2)) 
                    - (handPixelInset.width / 2.5f));
        handPixelInset.y = ((this.screenHeight / 2) 
                    - handPixelInset.height);
        handPixelInset.width = 150;
        handPixelInset.height = 150;
        this.handClickImgScript.SetPixelInset(handPixelInset);
        this.handClickImgScript.ShowImg();
        // Reads the inset back from the image script, so every movement starts from the value it
        // stores.
        handPixelInset = this.handClickImgScript.GetOriginalPixelInset();
        while ((this.startIsClicked == false))
        {
            // GenerateBubbles waits 0.2 seconds before spawning, so the 0.5 second wait below lets
            // the round appear before the inner loop checks bubblesInfo.
            if ((this.startIsClicked == false))
            {
                this.StartCoroutine_Auto(this.GenerateBubbles());
            }
            yield return new WaitForSeconds(0.5f);
            while (((this.startIsClicked == false) 
                        && (this.bubblesInfo.length > 0)))
            {
                // Pause between demonstrated taps; each pass searches bubblesInfo from index 0 for
                // the bubble whose number equals bubblesResults[0].
                yield return new WaitForSeconds(0.7f);
                int i = 0;
                while ((i < this.bubblesInfo.length))
                {
                    int tmpFirstNumber = Runtime.RuntimeServices.UnboxInt32(this.bubblesResults[0]);
                    object coerced = this.bubblesInfo[i];
                    if ((coerced is UnityScript.Lang.Array) == false) coerced = Runtime.RuntimeServices.Coerce(coerced, typeof(UnityScript.Lang.Array));
                    UnityScript.Lang.Array tmpBubbleInfo = ((UnityScript.Lang.Array)(coerced));
                    object coerced2 = tmpBubbleInfo[0];
                    if ((coerced2 is UnityScript.Lang.Array) == false) coerced2 = Runtime.RuntimeServices.Coerce(coerced2, typeof(UnityScript.Lang.Array));
                    UnityScript.Lang.Array tmpBubbleArray = ((UnityScript.Lang.Array)(coerced2));
                    object coerced3 = tmpBubbleArray[1];
                    if ((coerced3 is GridCaseImgGUI) == false) coerced3 = Runtime.RuntimeServices.Coerce(coerced3, typeof(GridCaseImgGUI));
                    GridCaseImgGUI tmpBubbleScript = ((GridCaseImgGUI)(coerced3));
                    object coerced4 = tmpBubbleInfo[1];
                    if ((coerced4 is string) == false) coerced4 = Runtime.RuntimeServices.Coerce(coerced4, typeof(string));
                    string tmpBubbleNumberString = ((string)(coerced4));
                    if ((UnityBuiltins.parseInt(tmpBubbleNumberString) == tmpFirstNumber))
                    {
                        Rect tmpBubblePixelInset = tmpBubbleScript.GetOriginalPixelInset();
                        // Target is the bubble's inset corner shifted right by the hand width
                        // divided by 2.2.
                        destinationX = (tmpBubblePixelInset.x + (handPixelInset.width / 2.2f));
                        destinationY = tmpBubblePixelInset.y;
                        xDistance = Mathf.Abs((handPixelInset.x - destinationX));
                        yDistance = Mathf.Abs((handPixelInset.y - destinationY));
                        // xIsSmaller records whether the hand starts left of or at the target; the
                        // movement loop stops if the hand passes the target horizontally.
                        if ((handPixelInset.x <= destinationX))
                        {
                            xIsSmaller = true;
                        }
                        else
                        {
                            xIsSmaller = false;
                        }
                        // Direction is scaled so the longer axis moves at full speed and the
                        // shorter one in proportion, making both arrive together. Example:
                        // distances 300 and 100 give 0.75 and 0.25; x is at least 0.5, so x
                        // becomes 1 and y 0.25 / 0.75 = 0.333, i.e. 650 and about 217 pixels per
                        // second.
                        totalDistance = (xDistance + yDistance);
                        xPercent = (xDistance / totalDistance);
                        yPercent = (yDistance / totalDistance);
                        if ((xPercent < 0.5f))
                        {
                            xPercent = ((xPercent / yPercent) * 1f);
                            yPercent = 1f;
                        }
                        else
                        {
                            yPercent = ((yPercent / xPercent) * 1f);
                            xPercent = 1f;
                        }
                        // Signs are flipped so each axis moves toward the target.
                        if ((handPixelInset.x > destinationX))
                        {
                            xPercent = -xPercent;
                        }
                        if ((handPixelInset.y > destinationY))
                        {
                            yPercent = -yPercent;
                        }
                        // Moves one step per frame, scaled by Time.deltaTime, until within 10
                        // pixels on both axes or the horizontal overshoot check ends it.
                        while (((Mathf.Abs((handPixelInset.x - destinationX)) > 10) 
                                    || (Mathf.Abs((handPixelInset.y - destinationY)) > 10)))
                        {
                            if (xIsSmaller)
                            {
                                if ((handPixelInset.x > destinationX))
                                {
                                    break;
                                }
                            }
                            else
                            {
                                if ((handPixelInset.x < destinationX))
                                {
                                    break;
                                }
                            }
                            amountXToMove = ((handMovementSpeed * Time.deltaTime) * xPercent);
                            amountYToMove = ((handMovementSpeed * Time.deltaTime) * yPercent);
                            handPixelInset.x = (handPixelInset.x + amountXToMove);
                            handPixelInset.y = (handPixelInset.y + amountYToMove);
                            // Size is reset to 150 on every step before the inset is applied and
                            // read back.
                            handPixelInset.width = 150;
                            handPixelInset.height = 150;
                            this.handClickImgScript.SetPixelInset(handPixelInset);
                            this.handClickImgScript.UpdateImgView();
                            handPixelInset = this.handClickImgScript.GetOriginalPixelInset();
                            yield return typeof(WaitForEndOfFrame);
                        }
                        // Fingertip point used as the centre of the click circles.
                        handFingerX = (handPixelInset.x + (handPixelInset.width / 2.5f));
                        handFingerY = (handPixelInset.y + handPixelInset.height);
                        int j = 0;
                        // Six pulse frames 0.02 seconds apart: the small circle grows from 16 to
                        // 116 pixels and the middle one from 64 to 164. Each is sized first and
                        // then re-centred, because GetWidthInScreen and GetHeightInScreen are read
                        // after the size is set.
                        for (; (j < 6); j = (j + 1))
                        {
                            if ((this.startIsClicked == false))
                            {
                                this.circleClickImgSmallScript.HideImg();
                                this.circleClickImgMiddleScript.HideImg();
                                circlePixelInset.width = (16 + (j * 20));
                                circlePixelInset.height = (16 + (j * 20));
                                this.circleClickImgSmallScript.SetPixelInset(circlePixelInset);
                                circlePixelInset.x = (handFingerX - (this.circleClickImgSmallScript.GetWidthInScreen() / 2));
                                circlePixelInset.y = (handFingerY - (this.circleClickImgSmallScript.GetHeightInScreen() / 2));
                                this.circleClickImgSmallScript.SetPixelInset(circlePixelInset);
                                this.circleClickImgSmallScript.ShowImg();
                                circlePixelInset.width = (64 + (j * 20));
                                circlePixelInset.height = (64 + (j * 20));
                                this.circleClickImgMiddleScript.SetPixelInset(circlePixelInset);
                                circlePixelInset.x = (handFingerX - (this.circleClickImgMiddleScript.GetWidthInScreen() / 2));
                                circlePixelInset.y = (handFingerY - (this.circleClickImgMiddleScript.GetHeightInScreen() / 2));
                                this.circleClickImgMiddleScript.SetPixelInset(circlePixelInset);
                                this.circleClickImgMiddleScript.ShowImg();
                                yield return new WaitForSeconds(0.02f);
                            }
                        }
                        yield return new WaitForSeconds(0.1f);
                        this.circleClickImgScript.HideImg();
                        this.circleClickImgMiddleScript.HideImg();
                        this.circleClickImgSmallScript.HideImg();
                        // Mimics a correct tap by hiding the bubble and removing it from both
                        // lists, unless the start button was used meanwhile, in which case
                        // StartCountDown does the clean-up.
                        if ((this.startIsClicked == false))
                        {
                            tmpBubbleScript.HideImg();
                        }
                        if ((this.startIsClicked == false))
                        {
                            this.RemoveFromArray(i, this.bubblesInfo);
                        }
                        if ((this.startIsClicked == false))
                        {
                            this.RemoveFromArray(0, this.bubblesResults);
                        }
                        // Restarts the search for the next smallest number, since the removal
                        // shifted the indices.
                        break;
                    }
                    if (this.startIsClicked)
                    {
                        break;
                    }
                    i = (i + 1);
                }
            }
            // After a round is fully demonstrated: a short pause, the success popup, and another
            // pause before the next round spawns.
            if ((this.startIsClicked == false))
            {
                yield return new WaitForSeconds(0.3f);
            }
            if ((this.startIsClicked == false))
            {
                this.StartCoroutine_Auto(this.ShowSuccessImg());
            }
            if ((this.startIsClicked == false))
            {
                yield return new WaitForSeconds(0.5f);
            }
        }
    }
    
    /// <summary>
    /// Waits 0.5 seconds after a round ends so the success or error popup shows first, then spawns
    /// the next round only if time has not run out in the meantime.
    /// </summary>
    public virtual IEnumerator GenerateBubblesWithDelay()
    {
        yield return new WaitForSeconds(0.5f);
        if (this.levelIsDone)
        {
            yield break;
        }
        this.StartCoroutine_Auto(this.GenerateBubbles());
    }
    
    /// <summary>
    /// Builds one round after a 0.2 second wait: it clears bubblesInfo and bubblesResults, then
    /// places numberOfBubblesToSpawn pooled bubbles on distinct random slots with distinct random
    /// numbers.
    /// </summary>
    public virtual IEnumerator GenerateBubbles()
    {
        yield return new WaitForSeconds(0.2f);
        // Bubble count from the difficulty value: 0 gives 3, 1 or 2 give 4, 5 gives 3 + ceil(1.5)
        // = 5, and 17 or more reach the cap of 9. Negative values shrink the round: -4 gives 3 +
        // ceil(-1.2) = 2, and -7 or less hits the floor of 1.
        float winLoss = (this.amountOfLevelCompleted - this.amountOfLevelFailed);
        int numberOfBubblesToSpawn = (3 + Mathf.CeilToInt((winLoss * 0.3f)));
        if ((numberOfBubblesToSpawn > 9))
        {
            numberOfBubblesToSpawn = 9;
        }
        if ((numberOfBubblesToSpawn < 1))
        {
            numberOfBubblesToSpawn = 1;
        }
        // The number range widens with the difficulty value: 0 to 10, then 0 to 99 above 2, -10 to
        // 99 above 5, and -99 to 99 above 8. Each range holds more usable values than that value's
        // bubble count, so the redraw loop below can finish.
        int minNumber = 0;
        int maxNumber = 10;
        if ((winLoss > 2))
        {
            maxNumber = 99;
        }
        if ((winLoss > 5))
        {
            minNumber = -10;
        }
        if ((winLoss > 8))
        {
            minNumber = -99;
        }
        this.bubblesPositionUsed = new UnityScript.Lang.Array();
        int tmpBubblePosition = -1;
        this.bubblesResults = new UnityScript.Lang.Array();
        this.bubblesInfo = new UnityScript.Lang.Array();
        int i = 0;
        for (; (i < numberOfBubblesToSpawn); i = (i + 1))
        {
            // Redraws until the slot is unused, with -1 meaning none drawn yet; at most nine
            // bubbles on nine slots always leaves a free one.
            for (; ((tmpBubblePosition == -1) 
                        || this.IsInArray(this.bubblesPositionUsed, tmpBubblePosition)); )
            {
                tmpBubblePosition = UnityEngine.Random.Range(0, this.bubblesPosition.length);
            }
            this.bubblesPositionUsed[this.bubblesPositionUsed.length] = tmpBubblePosition;
            object coerced = this.bubblesPosition[tmpBubblePosition];
            if ((coerced is UnityScript.Lang.Array) == false) coerced = Runtime.RuntimeServices.Coerce(coerced, typeof(UnityScript.Lang.Array));
            UnityScript.Lang.Array tmpPositionInfo = ((UnityScript.Lang.Array)(coerced));
            // Slot coordinates are stored boxed and unboxed to float here.
            float positionX = Runtime.RuntimeServices.UnboxSingle(tmpPositionInfo[0]);
            float positionY = Runtime.RuntimeServices.UnboxSingle(tmpPositionInfo[1]);
            UnityScript.Lang.Array tmpBubble = this.GetBubble();
            object coerced2 = tmpBubble[1];
            if ((coerced2 is GridCaseImgGUI) == false) coerced2 = Runtime.RuntimeServices.Coerce(coerced2, typeof(GridCaseImgGUI));
            GridCaseImgGUI tmpBubbleScript = ((GridCaseImgGUI)(coerced2));
            // The slot is mapped from reference pixels into the letterboxed area; the size is a
            // random 250 to 299 pixels, since integer Random.Range excludes its upper bound.
            Rect bubblePixelInset = tmpBubbleScript.GetPixelInset();
            int bubblePixelWidthHeight = UnityEngine.Random.Range(250, 300);
            bubblePixelInset.x = (this.screenStartingX 
                        + (positionX 
                        * (this.screenWidth / this.nativeHorizontalResolution)));
            bubblePixelInset.y = (positionY 
                        * (this.screenHeight / this.nativeVerticalResolution));
            bubblePixelInset.width = bubblePixelWidthHeight;
            bubblePixelInset.height = bubblePixelWidthHeight;
            tmpBubbleScript.SetPixelInset(bubblePixelInset);
            int bubbleNumber = -1;
            // Redraws until the number is new in this round; because -1 also means none drawn yet,
            // a draw of -1 is rejected too. maxNumber + 1 is passed because the upper bound is
            // excluded.
            for (; ((bubbleNumber == -1) 
                        || this.IsInArray(this.bubblesResults, bubbleNumber)); )
            {
                bubbleNumber = UnityEngine.Random.Range(minNumber, (maxNumber + 1));
            }
            this.bubblesResults[this.bubblesResults.length] = bubbleNumber;
            // Sorting after each insert keeps index 0 as the number CheckBubbleClick and
            // ShowTutorial expect next.
            this.bubblesResults.sort();
            tmpBubbleScript.ShowImg();
            // Stores the pool entry with its number as a string; OnGUI draws that string and
            // CheckBubbleClick parses it back to compare.
            this.bubblesInfo[this.bubblesInfo.length] = new UnityScript.Lang.Array(new object[] {
                        tmpBubble,
                        bubbleNumber.ToString()});
        }
    }
    
    /// <summary>
    /// With endOfLevel false, adds the points for one correct tap; with true, adds a streak bonus
    /// only if amountOfCompleteInARow is exactly 3, 5, 10 or 15. Either way the result becomes
    /// singleAddedPoints and is added to currentPoints.
    /// </summary>
    public virtual void addPointsCalculation(bool endOfLevel)
    {
        int pointsToAdd = 0;
        if ((endOfLevel == false))
        {
            // The round value is 15, raised to 35 above a difference of 2, 45 above 5 and 60 above
            // 8. It is split over the round's bubbles, counted with the same formula as
            // GenerateBubbles, and rounded up. Example: a difference of 0 gives 3 bubbles and 15 /
            // 3 = 5 per tap; 3 gives 4 bubbles and ceil(35 / 4) = 9.
            pointsToAdd = 15;
            float levelDifference = (this.amountOfLevelCompleted - this.amountOfLevelFailed);
            int numberOfBubblesToSpawn = (3 + Mathf.CeilToInt((levelDifference * 0.3f)));
            if ((numberOfBubblesToSpawn > 9))
            {
                numberOfBubblesToSpawn = 9;
            }
            if ((numberOfBubblesToSpawn < 1))
            {
                numberOfBubblesToSpawn = 1;
            }
            if ((levelDifference <= 2))
            {
            }
            else
            {
                pointsToAdd = 35;
            }
            if ((levelDifference <= 5))
            {
            }
            else
            {
                pointsToAdd = 45;
            }
            if ((levelDifference <= 8))
            {
            }
            else
            {
                pointsToAdd = 60;
            }
            pointsToAdd = Mathf.CeilToInt((pointsToAdd / (float)numberOfBubblesToSpawn));
            // Running total of tap points, sent to the scoreboard apart from the bonuses.
            this.amountOfPtsCorrect = (this.amountOfPtsCorrect + pointsToAdd);
            // Each tap keeps the "+ n" label up for showScoreInterval seconds.
            this.showScoreUntilTime = (Time.time + this.showScoreInterval);
        }
        else
        {
            // The "+ n" label is hidden first and reshown only if a bonus applies, since a
            // completion without a bonus adds 0.
            this.showScoreUntilTime = Time.time;
            // The streak is boxed once and compared against each threshold through the runtime
            // equality operator.
            object coerced = this.amountOfCompleteInARow;
            if (Runtime.RuntimeServices.EqualityOperator(coerced, 3))
            {
                // Bonuses are 50, 75, 100 and 150 for streaks of 3, 5, 10 and 15; each also counts
                // one bonus and starts the "IN A ROW!" label.
                pointsToAdd = (pointsToAdd + 50);
                this.amountOfPtsBonus = (this.amountOfPtsBonus + 50);
                this.amountOfBonus = (this.amountOfBonus + 1);
                this.showInARowTime = Time.time;
                this.showScoreUntilTime = (Time.time + this.showScoreInterval);
            }
            else
            {
                if (Runtime.RuntimeServices.EqualityOperator(coerced, 5))
                {
                    pointsToAdd = (pointsToAdd + 75);
                    this.amountOfPtsBonus = (this.amountOfPtsBonus + 75);
                    this.amountOfBonus = (this.amountOfBonus + 1);
                    this.showInARowTime = Time.time;
                    this.showScoreUntilTime = (Time.time + this.showScoreInterval);
                }
                else
                {
                    if (Runtime.RuntimeServices.EqualityOperator(coerced, 10))
                    {
                        pointsToAdd = (pointsToAdd + 100);
                        this.amountOfPtsBonus = (this.amountOfPtsBonus + 100);
                        this.amountOfBonus = (this.amountOfBonus + 1);
                        this.showInARowTime = Time.time;
                        this.showScoreUntilTime = (Time.time + this.showScoreInterval);
                    }
                    else
                    {
                        if (Runtime.RuntimeServices.EqualityOperator(coerced, 15))
                        {
                            pointsToAdd = (pointsToAdd + 150);
                            this.amountOfPtsBonus = (this.amountOfPtsBonus + 150);
                            this.amountOfBonus = (this.amountOfBonus + 1);
                            this.showInARowTime = Time.time;
                            this.showScoreUntilTime = (Time.time + this.showScoreInterval);
                        }
                    }
                }
            }
        }
        // The last award is remembered for the "+ n" label even when it is 0.
        this.singleAddedPoints = pointsToAdd;
        this.currentPoints = (this.currentPoints + pointsToAdd);
    }
    
    /// <summary>
    /// Linear search using the runtime equality operator on the boxed elements; returns false for
    /// an empty array.
    /// </summary>
    public virtual bool IsInArray(UnityScript.Lang.Array tmpArray, int tmpValue)
    {
        bool inArray = false;
        int i = 0;
        for (; (i < tmpArray.length); i = (i + 1))
        {
            if (Runtime.RuntimeServices.EqualityOperator(tmpArray[i], tmpValue))
            {
                inArray = true;
                break;
            }
        }
        return inArray;
    }
    
    /// <summary>
    /// Draws every text overlay with GUI.matrix scaled to 1.5 times the screen-to-reference ratio
    /// (3 times for the countdown). Rectangle sizes are in scaled units, while positions computed
    /// in screen pixels are multiplied by the inverse scale to cancel it. Example: on a 1080x1920
    /// portrait screen the scale is 1.5, so a label 150 wide appears 225 pixels wide.
    /// </summary>
    public virtual void OnGUI()
    {
        float scaleSizeX = ((this.screenWidth 
                    / this.nativeHorizontalResolution) * 1.5f);
        float scaleSizeY = ((this.screenHeight 
                    / this.nativeVerticalResolution) * 1.5f);
        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(scaleSizeX, scaleSizeY, 1));
        // Title label drawn in both phases, 200 reference pixels in from the right edge of the
        // play area.
        GUI.Label(new Rect(((this.screenStartingX 
                        + (this.screenWidth - (200 * (this.screenWidth / this.nativeHorizontalResolution)))) 
                        * (1 / scaleSizeX)), (75 * scaleSizeY) 
                        * (1 / scaleSizeY), 150, 65), "Visual", this.guiFontStyleWhite);
        if ((this.isShowingTutorial == false))
        {
            float originalBGSizeX = 400f;
            float originalBGSizeY = 150f;
            float newBGSizeX = 0;
            float newBGSizeY = 0;
            // The score background is 400x150 reference pixels, scaled by whichever screen
            // dimension fitted the play area, keeping its aspect ratio.
            if ((this.screenWidth < this.screenHeight))
            {
                newBGSizeX = (originalBGSizeX * (this.screenWidth / this.nativeHorizontalResolution));
                newBGSizeY = ((originalBGSizeY / originalBGSizeX) 
                            * newBGSizeX);
            }
            else
            {
                newBGSizeY = (originalBGSizeY * (this.screenHeight / this.nativeVerticalResolution));
                newBGSizeX = ((originalBGSizeX / originalBGSizeY) 
                            * newBGSizeY);
            }
            GUI.DrawTexture(new Rect(((this.screenStartingX 
                            + (this.screenWidth - newBGSizeX)) 
                            * (1 / scaleSizeX)), (1450 * (this.screenHeight / this.nativeVerticalResolution) 
                            * (1 / scaleSizeY)), newBGSizeX 
                            * (1 / scaleSizeX), newBGSizeY 
                            * (1 / scaleSizeX)), this.scoreBG);
            // The label width grows by 38 for each digit after the first, up to four digits, and
            // moves the label's left edge further left. Example: 250 points gives 190 + 38 + 38 =
            // 266.
            int drawWidth = 190;
            if ((this.currentPoints > 9))
            {
                drawWidth = (drawWidth + 38);
            }
            if ((this.currentPoints > 99))
            {
                drawWidth = (drawWidth + 38);
            }
            if ((this.currentPoints > 999))
            {
                drawWidth = (drawWidth + 38);
            }
            GUI.Label(new Rect(((this.screenStartingX 
                            + (this.screenWidth - (drawWidth * (newBGSizeX / 440f)))) 
                            * (1 / scaleSizeX)), ((1450 * (this.screenHeight / this.nativeVerticalResolution) 
                            + ((newBGSizeY / 2) 
                            - (27.5f * scaleSizeY))) 
                            * (1 / scaleSizeY)), drawWidth, 65), this.currentPoints + " W", this.guiFontStyleWhite);
            // Yellow "+ n" label, drawn left of the background while showScoreUntilTime is still
            // in the future and sized by the same digit rule.
            if ((((this.showScoreUntilTime 
                        <= 0) 
                        == false) 
                        && ((Time.time >= this.showScoreUntilTime) == false)))
            {
                drawWidth = 190;
                if ((this.singleAddedPoints > 9))
                {
                    drawWidth = (drawWidth + 38);
                }
                if ((this.singleAddedPoints > 99))
                {
                    drawWidth = (drawWidth + 38);
                }
                if ((this.singleAddedPoints > 999))
                {
                    drawWidth = (drawWidth + 38);
                }
                GUI.Label(new Rect(((this.screenStartingX 
                                + ((this.screenWidth - newBGSizeX) 
                                - (drawWidth * (newBGSizeX / 440f)))) 
                                * (1 / scaleSizeX)), ((1450 * (this.screenHeight / this.nativeVerticalResolution) 
                                + ((newBGSizeY / 2) 
                                - (27.5f * scaleSizeY))) 
                                * (1 / scaleSizeY)), drawWidth, 65), "+ " + this.singleAddedPoints, this.guiFontStyleYellow);
            }
            // The clock image is 166x198 reference pixels, scaled the same way as the score
            // background and placed 5 reference pixels from the top-left corner.
            float originalClockSizeX = 166f;
            float originalClockSizeY = 198f;
            float newClockSizeX = 0;
            float newClockSizeY = 0;
            if ((this.screenWidth < this.screenHeight))
            {
                newClockSizeX = (originalClockSizeX * (this.screenWidth / this.nativeHorizontalResolution));
                newClockSizeY = ((originalClockSizeY / originalClockSizeX) 
                            * newClockSizeX);
            }
            else
            {
                newClockSizeY = (originalClockSizeY * (this.screenHeight / this.nativeVerticalResolution));
                newClockSizeX = ((originalClockSizeX / originalClockSizeY) 
                            * newClockSizeY);
            }
            GUI.DrawTexture(new Rect(((this.screenStartingX 
                            + (5 * (this.screenWidth / this.nativeHorizontalResolution))) 
                            * (1 / scaleSizeX)), ((5 * (this.screenHeight / this.nativeVerticalResolution)) 
                            * (1 / scaleSizeY)), newClockSizeX 
                            * (1 / scaleSizeX), newClockSizeY 
                            * (1 / scaleSizeX)), this.clockImg);
            // Same countdown formula as Update, clamped at 0 for display. Single-digit times get a
            // label 25 wide instead of 50 so the number stays centred on the clock.
            float countDownTime = (this.timerTime 
                        - Mathf.Round((Time.time - this.startTime)));
            if ((countDownTime >= 0))
            {
            }
            else
            {
                countDownTime = 0;
            }
            int timerLabelWidth = 50;
            if ((countDownTime >= 10))
            {
            }
            else
            {
                timerLabelWidth = (timerLabelWidth - 25);
            }
            GUI.Label(new Rect(((this.screenStartingX 
                            + (5 * (this.screenWidth / this.nativeHorizontalResolution)) 
                            + (newClockSizeX / 2) 
                            - ((timerLabelWidth / 2) 
                            * scaleSizeX)) 
                            * (1 / scaleSizeX)), ((5 * (this.screenHeight / this.nativeVerticalResolution) 
                            + ((newClockSizeY / 2) 
                            - (27.5f * scaleSizeY))) 
                            * (1 / scaleSizeY)), timerLabelWidth, 55), countDownTime + string.Empty, this.guiFontStyleWhite);
            // "TIME IS UP!" shows for the 2 seconds between LastHiding and the scoreboard.
            if ((((this.levelIsDoneTime 
                        <= 0) 
                        == false) 
                        && (((Time.time - this.levelIsDoneTime) > 2) 
                        == false)))
            {
                if ((this.isShowingQuitDialog == false))
                {
                    GUI.Label(new Rect(((this.screenStartingX 
                                    + ((this.screenWidth / 2) 
                                    - (250 * (this.screenWidth / this.nativeHorizontalResolution)))) 
                                    * (1 / scaleSizeX)), (((this.screenHeight / 2) 
                                    - (80 * (this.screenHeight / this.nativeVerticalResolution))) 
                                    * (1 / scaleSizeY)), 350, 80), "TIME IS UP!", this.guiBIGFontStyleWhite);
                }
            }
            // The streak label shows for half a second after a bonus and is widened to 450 for
            // two-digit streaks.
            if ((((this.showInARowTime 
                        <= 0) 
                        == false) 
                        && ((Time.time - this.showInARowTime) > 0.5f) 
                        == false))
            {
                if ((this.isShowingQuitDialog == false))
                {
                    int inARowWidth = 400;
                    if ((this.amountOfCompleteInARow > 9))
                    {
                        inARowWidth = (inARowWidth + 50);
                    }
                    GUI.Label(new Rect(((this.screenStartingX 
                                    + ((this.screenWidth / 2) 
                                    - (260 * (this.screenWidth / this.nativeHorizontalResolution)))) 
                                    * (1 / scaleSizeX)), (((this.screenHeight / 2) 
                                    - (80 * (this.screenHeight / this.nativeVerticalResolution))) 
                                    * (1 / scaleSizeY)), inARowWidth, 80), this.amountOfCompleteInARow + " IN A ROW!", this.guiBIGFontStyleWhite);
                }
            }
        }
        else
        {
            // The tutorial texts show only before the start button is used. The instruction line
            // is placed 85 reference pixels above the start button; subtracting from Screen.height
            // converts the inset's bottom-based position into GUI's top-based coordinates.
            if ((this.showCountdownStartTime == 0))
            {
                GUI.Label(new Rect(((this.screenStartingX 
                                + (20 * (this.screenWidth / this.nativeHorizontalResolution))) 
                                * (1 / scaleSizeX)), (75 * scaleSizeY) 
                                * (1 / scaleSizeY), 220, 65), "Tutorial", this.guiFontStyleWhite);
                Rect tmpPixelInset = this.instantiatedStartButtonScript.GetOriginalPixelInset();
                GUI.Label(new Rect(((this.screenStartingX 
                                + ((this.screenWidth / 2) 
                                - (525 * (this.screenWidth / this.nativeHorizontalResolution)))) 
                                * (1 / scaleSizeX)), ((UnityEngine.Screen.height - (tmpPixelInset.y + tmpPixelInset.height) - (85 * (UnityEngine.Screen.height / this.nativeVerticalResolution))) 
                                * (1 / scaleSizeY)), 725, 65), "Click bubbles in ascending order", this.guiFontStyleWhite);
            }
            // The countdown digits use a 3x scale.
            scaleSizeX = ((this.screenWidth / this.nativeHorizontalResolution) * 3f);
            scaleSizeY = ((this.screenHeight / this.nativeVerticalResolution) * 3f);
            GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(scaleSizeX, scaleSizeY, 1));
            if ((((this.showCountdownStartTime 
                        <= 0) 
                        == false) 
                        && (this.isShowingQuitDialog == false)))
            {
                string tmpCountDown = string.Empty;
                int fontWidth = 0;
                // Counts 3, 2, 1 over the first three seconds, then shows "GO !" until Update
                // leaves the tutorial at four seconds. Example: 2.4 seconds in, floor gives 2 and
                // 3 - 2 = 1 is shown. The width is 80 per character, so "GO !" gets 320.
                float showCDTime = (3 - Mathf.Floor((Time.time - this.showCountdownStartTime)));
                if ((showCDTime >= 1))
                {
                    tmpCountDown = (showCDTime + string.Empty);
                }
                else
                {
                    tmpCountDown = "GO !";
                }
                fontWidth = (UnityScript.Lang.Extensions.get_length(tmpCountDown) * 80);
                GUI.Label(new Rect(((this.screenStartingX 
                                + ((this.screenWidth / 2) 
                                - ((fontWidth / 2) 
                                * (this.screenWidth / this.nativeHorizontalResolution)))) 
                                * (1 / scaleSizeX)), (((UnityEngine.Screen.height / 2) 
                                - (240 * (this.screenWidth / this.nativeHorizontalResolution))) 
                                * (1 / scaleSizeY)), fontWidth, 160), tmpCountDown, this.guiBIGFontStyleWhite);
            }
        }
        // Back to the 1.5 scale for the bubble numbers, which are drawn in both phases.
        scaleSizeX = ((this.screenWidth / this.nativeHorizontalResolution) * 1.5f);
        scaleSizeY = ((this.screenHeight / this.nativeVerticalResolution) * 1.5f);
        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(scaleSizeX, scaleSizeY, 1));
        int i = 0;
        for (; (i < this.bubblesInfo.length); i = (i + 1))
        {
            object coerced = this.bubblesInfo[i];
            if ((coerced is UnityScript.Lang.Array) == false) coerced = Runtime.RuntimeServices.Coerce(coerced, typeof(UnityScript.Lang.Array));
            UnityScript.Lang.Array tmpBubbleInfo = ((UnityScript.Lang.Array)(coerced));
            object coerced2 = tmpBubbleInfo[0];
            if ((coerced2 is UnityScript.Lang.Array) == false) coerced2 = Runtime.RuntimeServices.Coerce(coerced2, typeof(UnityScript.Lang.Array));
            UnityScript.Lang.Array tmpBubbleArray = ((UnityScript.Lang.Array)(coerced2));
            object coerced3 = tmpBubbleArray[1];
            if ((coerced3 is GridCaseImgGUI) == false) coerced3 = Runtime.RuntimeServices.Coerce(coerced3, typeof(GridCaseImgGUI));
            GridCaseImgGUI tmpBubbleScript = ((GridCaseImgGUI)(coerced3));
            object coerced4 = tmpBubbleInfo[1];
            if ((coerced4 is string) == false) coerced4 = Runtime.RuntimeServices.Coerce(coerced4, typeof(string));
            string tmpBubbleNumberString = ((string)(coerced4));
            // Each label is 38 units per character, so "-42" gets 114. It is centred horizontally
            // on the bubble; vertically, the inset's bottom-based centre is flipped against
            // Screen.height and raised by 50 reference pixels.
            int strW = (38 * UnityScript.Lang.Extensions.get_length(tmpBubbleNumberString));
            Rect tmpPixelInset = tmpBubbleScript.GetPixelInset();
            if ((this.isShowingQuitDialog == false))
            {
                GUI.Label(new Rect((((tmpPixelInset.x + (tmpPixelInset.width / 2)) 
                                - ((strW * (this.screenWidth / this.nativeHorizontalResolution)) / 2)) 
                                * (1 / scaleSizeX)), ((UnityEngine.Screen.height - (tmpPixelInset.y + (tmpPixelInset.height / 2)) - (50f * (this.screenHeight / this.nativeVerticalResolution))) * (1 / scaleSizeY)), strW, 60), tmpBubbleNumberString, this.guiFontStyleWhite);
            }
        }
    }
}
