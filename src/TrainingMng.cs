/*
 * Shows a training menu where the player picks one of four levels of the selected lab, or goes
 * back to the lab menu. Awake sizes a portrait 1080x1920 layout to the screen and spawns five
 * ButtonGUI copies from one prefab. ShowButtons then reveals the four level buttons in turn and
 * enables the high-score labels. Update turns a released touch or left click into one of five
 * coroutines, each of which hides those buttons, clears the label flag and asks the GameManager
 * from SetGameManager to load a scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TrainingMng : MonoBehaviour {

	#region Atributes
    // Font to load in Inspector
    public Font textFont;

    // Prefab to load in Inspector
    public Transform buttonGUI;
    /// <summary>
    /// Unpressed and pressed images for each button, handed to its ButtonGUI in Awake.
    /// </summary>
    public Texture calculBtn;
    public Texture calculBtnPressed;
    public Texture logicBtn;
    public Texture logicBtnPressed;
    public Texture memoryBtn;
    public Texture memoryBtnPressed;
    public Texture visualBtn;
    public Texture visualBtnPressed;
    public Texture backBtn;
    public Texture backBtnPressed;

    // Scaling values
    private float nativeHorizontalResolution = 1080;
	/// <summary>
	/// Reference portrait layout; positions in Awake and label scaling in OnGUI are ratios against
	/// these two values.
	/// </summary>
	private float nativeVerticalResolution = 1920;

	// Coordinate values
	private float screenStartingX;

	// The dimensions of the GUI area on the current device
    private float screenWidth;
    /// <summary>
    /// Width and height of the 9:16 area that the layout is scaled into, set once in Awake.
    /// </summary>
    private float screenHeight;

    /// <summary>
    /// White text style used by every high-score label in OnGUI.
    /// </summary>
    private GUIStyle guiFontStyleWhite;

    #region Images
    // Button Images
    private Transform calculButton;
    private ButtonGUI calculButtonScript;

    private Transform logicButton;
    private ButtonGUI logicButtonScript;

    private Transform memoryButton;
    private ButtonGUI memoryButtonScript;

    private Transform visualButton;
    private ButtonGUI visualButtonScript;

    private Transform backButton;
    private ButtonGUI backButtonScript;

    #endregion
    // Object values. Store Player attributes and to manage the ingame event
    private GameObject gameManager;
	private GameManager gameManagerScript;

    /// <summary>
    /// Gates the labels: set true at the end of ShowButtons and false at the start of every exit
    /// coroutine, so scores show only while the buttons are fully visible.
    /// </summary>
    private bool showText;

	#endregion
	
    /// <summary>
    /// Stores the object and its GameManager component; OnGUI and the load coroutines read
    /// gameManagerScript, so this call supplies the data they need.
    /// </summary>
    public virtual void SetGameManager(GameObject tmpGameManager)
    {
        gameManager = tmpGameManager;
        gameManagerScript = (GameManager)gameManager.GetComponent(typeof(GameManager));
    }

    public virtual void Awake()
    {
        // OnGUI draws only GUI.Label with explicit Rects, so Unity's GUILayout pass is not needed.
        useGUILayout = false;

        #region Font and GUIStyle inicializations
        guiFontStyleWhite = new GUIStyle();
        guiFontStyleWhite.font = textFont;

        guiFontStyleWhite.normal.textColor = new Color(1, 1, 1);
        #endregion

        #region Screen position/size conf.
        // Portrait keeps the screen width and derives height as 16/9 of it, e.g. 720x1280 gives
        // 720x1280; landscape keeps height, e.g. 1920x1080 gives 607.5x1080.
        if (Screen.width < Screen.height)
        {
            // The expression reduces to Screen.width; the float divisor makes the division
            // non-integer.
            screenWidth = nativeHorizontalResolution * (Screen.width / nativeHorizontalResolution);
            screenHeight = (nativeVerticalResolution / nativeHorizontalResolution) * screenWidth;
        }
        else
        {
            screenHeight = nativeVerticalResolution * (Screen.height / nativeVerticalResolution);
            screenWidth = (nativeHorizontalResolution / nativeVerticalResolution) * screenHeight;
        }
        #endregion
        // Left edge of the centred area, e.g. 1920 wide with screenWidth 607.5 gives 960 - 303.75
        // = 656.25; Screen.width / 2 is integer division.
        screenStartingX = (Screen.width / 2) - (screenWidth / 2);

        #region Button inicializations

        // The back button is shown at once rather than through ShowButtons, and keeps its given x
        // because of DoNotCenterX. Its x and y are reference offsets (20, 200) scaled by
        // Screen.height / 1920, e.g. 100 on a 960-high screen, while its 360x170 size is not
        // scaled.
        backButton = (Transform)Instantiate(buttonGUI, buttonGUI.position, buttonGUI.rotation);
        backButtonScript = (ButtonGUI)backButton.GetComponent(typeof(ButtonGUI));
        backButtonScript.SetUnpressedImg(backBtn);
        backButtonScript.SetPressedImg(backBtnPressed);
        backButtonScript.DoNotChangeOffset();
        backButtonScript.DoNotCenterX();
        backButtonScript.SetPixelInset(new Rect(screenStartingX + 20 * (Screen.height / nativeVerticalResolution), 200 * (Screen.height / nativeVerticalResolution), 360, 170));
        backButtonScript.ShowImg();

        // The level buttons share a 0.3 interval and the "falling" showing type. Only y differs:
        // 525 visual, 900 calc, 1275 logic and 1650 memory, which are 375 reference pixels apart
        // and scaled by screen height. They are not shown here.
        calculButton = (Transform)Instantiate(buttonGUI, buttonGUI.position, buttonGUI.rotation);
        calculButtonScript = (ButtonGUI)calculButton.GetComponent(typeof(ButtonGUI));
        calculButtonScript.SetUnpressedImg(calculBtn);
        calculButtonScript.SetPressedImg(calculBtnPressed);      
        calculButtonScript.DoNotChangeOffset();
        calculButtonScript.SetShowHideInterval(0.3f);
        calculButtonScript.SetImgShowingType("falling");
        calculButtonScript.SetPixelInset(new Rect(0, 900 * (Screen.height / nativeVerticalResolution), 720, 210));
		
		logicButton = (Transform)Instantiate(buttonGUI, buttonGUI.position, buttonGUI.rotation);
        logicButtonScript = (ButtonGUI)logicButton.GetComponent(typeof(ButtonGUI));
        logicButtonScript.SetUnpressedImg(logicBtn);
        logicButtonScript.SetPressedImg(logicBtnPressed);
        logicButtonScript.DoNotChangeOffset();
        logicButtonScript.SetShowHideInterval(0.3f);
        logicButtonScript.SetImgShowingType("falling");
        logicButtonScript.SetPixelInset(new Rect(0, 1275 * (Screen.height / nativeVerticalResolution), 720, 210));
		
		memoryButton = (Transform)Instantiate(buttonGUI, buttonGUI.position, buttonGUI.rotation);
        memoryButtonScript = (ButtonGUI)memoryButton.GetComponent(typeof(ButtonGUI));
        memoryButtonScript.SetUnpressedImg(memoryBtn);
        memoryButtonScript.SetPressedImg(memoryBtnPressed);
        memoryButtonScript.DoNotChangeOffset();
		memoryButtonScript.SetShowHideInterval(0.3f);
        memoryButtonScript.SetImgShowingType("falling");
        memoryButtonScript.SetPixelInset(new Rect(0, 1650 * (Screen.height / nativeVerticalResolution), 720, 210));
		
		visualButton = (Transform)Instantiate(buttonGUI, buttonGUI.position, buttonGUI.rotation);
        visualButtonScript = (ButtonGUI)visualButton.GetComponent(typeof(ButtonGUI));
        visualButtonScript.SetUnpressedImg(visualBtn);
        visualButtonScript.SetPressedImg(visualBtnPressed);
        visualButtonScript.DoNotChangeOffset();
		visualButtonScript.SetShowHideInterval(0.3f);
        visualButtonScript.SetImgShowingType("falling");
        visualButtonScript.SetPixelInset(new Rect(0, 525 * (Screen.height / nativeVerticalResolution), 720, 210));

        #endregion

        StartCoroutine(ShowButtons());

    }

    /// <summary>
    /// Reveals the buttons top-down from the screen's view (visual, calc, logic, memory) 0.1 s
    /// apart, then waits 0.4 s so the labels appear only after the last button; about 0.8 s in
    /// total.
    /// </summary>
    public virtual IEnumerator ShowButtons()
    {
        yield return new WaitForSeconds(0.1f);
        visualButtonScript.ShowImg();
        yield return new WaitForSeconds(0.1f);
        calculButtonScript.ShowImg();
        yield return new WaitForSeconds(0.1f);
        logicButtonScript.ShowImg();
        yield return new WaitForSeconds(0.1f);
        memoryButtonScript.ShowImg();
        yield return new WaitForSeconds(0.4f);
        showText = true;
    }

    public virtual void Update()
    {
        // Only the first touch is read, and only when it ends, so a button acts on release, not on
        // press.
        Touch theTouch = new Touch();
        // If there is any touch
        if (Input.touchCount > 0)
        {
            // Check the first touch
            theTouch = Input.touches[0];

            // If it has ended, check which button has been pressed/released
            if (theTouch.phase == TouchPhase.Ended)
            {
                // These are separate ifs: a release inside several rectangles starts each matching
                // coroutine.
                if (backButtonScript.isClickInImage(theTouch.position.x, theTouch.position.y))
                    StartCoroutine(BackButton());
                if (memoryButtonScript.isClickInImage(theTouch.position.x, theTouch.position.y))  
                    StartCoroutine(LoadMemory());
                if (logicButtonScript.isClickInImage(theTouch.position.x, theTouch.position.y))  
                    StartCoroutine(LoadLogic());
                if (calculButtonScript.isClickInImage(theTouch.position.x, theTouch.position.y))  
                    StartCoroutine(LoadCalc());
                if (visualButtonScript.isClickInImage(theTouch.position.x, theTouch.position.y))  
                    StartCoroutine(LoadVisual());
            }
        }

        // Requiring zero touches keeps a touch that Unity also reports as a mouse release from
        // being handled twice.
        if (Input.GetMouseButtonUp(0) && Input.touchCount == 0)
        {
            if (backButtonScript.isClickInImage(Input.mousePosition.x, Input.mousePosition.y))
                StartCoroutine(BackButton());                                                                                          
            if (memoryButtonScript.isClickInImage(Input.mousePosition.x, Input.mousePosition.y))
                StartCoroutine(LoadMemory());
            if (logicButtonScript.isClickInImage(Input.mousePosition.x, Input.mousePosition.y))
                StartCoroutine(LoadLogic());
            if (calculButtonScript.isClickInImage(Input.mousePosition.x, Input.mousePosition.y))
                StartCoroutine(LoadCalc());
            if (visualButtonScript.isClickInImage(Input.mousePosition.x, Input.mousePosition.y))
                StartCoroutine(LoadVisual());
        }
    }

    /// <summary>
    /// Memory maps to level 1: it hides the buttons in reveal order and waits 0.6 s more (1.0 s in
    /// all) before leaving test mode. Lab 1 loads Lab1Lev1 and lab 2 loads Lab2Lev1; any other lab
    /// value loads nothing.
    /// </summary>
    public virtual IEnumerator LoadMemory()
    {
        yield return new WaitForSeconds(0.1f);
        showText = false;
        visualButtonScript.HideImg();
        yield return new WaitForSeconds(0.1f);
        calculButtonScript.HideImg();
        yield return new WaitForSeconds(0.1f);
        logicButtonScript.HideImg();
        yield return new WaitForSeconds(0.1f);
        memoryButtonScript.HideImg();
        yield return new WaitForSeconds(0.6f);
        gameManagerScript.SetIsInTest(false);
		int tmpLab = gameManagerScript.GetLabSelected();
		if (tmpLab == 1)
			gameManagerScript.LoadScene("Lab1Lev1");
		else if (tmpLab == 2)
			gameManagerScript.LoadScene("Lab2Lev1");
	}

    /// <summary>
    /// Logic maps to level 2, with the same hide sequence and lab choice as LoadMemory.
    /// </summary>
    public virtual IEnumerator LoadLogic()
    {
        yield return new WaitForSeconds(0.1f);
        showText = false;
        visualButtonScript.HideImg();
        yield return new WaitForSeconds(0.1f);
        calculButtonScript.HideImg();
        yield return new WaitForSeconds(0.1f);
        logicButtonScript.HideImg();
        yield return new WaitForSeconds(0.1f);
        memoryButtonScript.HideImg();
        yield return new WaitForSeconds(0.6f);
        gameManagerScript.SetIsInTest(false);
		int tmpLab = gameManagerScript.GetLabSelected();
		if (tmpLab == 1)
			gameManagerScript.LoadScene("Lab1Lev2");
		else if (tmpLab == 2)
			gameManagerScript.LoadScene("Lab2Lev2");
	}

    /// <summary>
    /// Calc maps to level 3, with the same hide sequence and lab choice as LoadMemory.
    /// </summary>
    public virtual IEnumerator LoadCalc()
    {
        yield return new WaitForSeconds(0.1f);
        showText = false;
        visualButtonScript.HideImg();
        yield return new WaitForSeconds(0.1f);
        calculButtonScript.HideImg();
        yield return new WaitForSeconds(0.1f);
        logicButtonScript.HideImg();
        yield return new WaitForSeconds(0.1f);
        memoryButtonScript.HideImg();
        yield return new WaitForSeconds(0.6f);
        gameManagerScript.SetIsInTest(false);
		int tmpLab = gameManagerScript.GetLabSelected();
		if (tmpLab == 1)
			gameManagerScript.LoadScene("Lab1Lev3");
		else if (tmpLab == 2)
			gameManagerScript.LoadScene("Lab2Lev3");
	}

    /// <summary>
    /// Visual maps to level 4, with the same hide sequence and lab choice as LoadMemory.
    /// </summary>
    public virtual IEnumerator LoadVisual()
    {
        yield return new WaitForSeconds(0.1f);
        showText = false;
        visualButtonScript.HideImg();
        yield return new WaitForSeconds(0.1f);
        calculButtonScript.HideImg();
        yield return new WaitForSeconds(0.1f);
        logicButtonScript.HideImg();
        yield return new WaitForSeconds(0.1f);
        memoryButtonScript.HideImg();
        yield return new WaitForSeconds(0.6f);
        gameManagerScript.SetIsInTest(false);
		int tmpLab = gameManagerScript.GetLabSelected();
		if (tmpLab == 1)
			gameManagerScript.LoadScene("Lab1Lev4");
		else if (tmpLab == 2)
			gameManagerScript.LoadScene("Lab2Lev4");
	}

    /// <summary>
    /// Uses the same hide timing, but does not call SetIsInTest and loads LabMenu whatever lab is
    /// selected; the back button itself is not hidden.
    /// </summary>
    public virtual IEnumerator BackButton()
    {
        yield return new WaitForSeconds(0.1f);
        showText = false;
        visualButtonScript.HideImg();
        yield return new WaitForSeconds(0.1f);
        calculButtonScript.HideImg();
        yield return new WaitForSeconds(0.1f);
        logicButtonScript.HideImg();
        yield return new WaitForSeconds(0.1f);
        memoryButtonScript.HideImg();
        yield return new WaitForSeconds(0.6f);
        gameManagerScript.LoadScene("LabMenu");
    }


    public virtual void OnGUI()
    {
        // Scales all GUI drawing by 1.5 times the layout ratio, e.g. a 720-wide area gives
        // 720/1080*1.5 = 1.0 and a 1080-wide area gives 1.5.
        float ratioWidth = (screenWidth / nativeHorizontalResolution) * 1.5f;
        float ratioHeight = ((screenHeight / nativeVerticalResolution) * 1.5f);
        GUI.matrix = Matrix4x4.TRS(new Vector3(0f, 0f, 0f), Quaternion.identity, new Vector3(ratioWidth, ratioHeight, 1f));
		int tmpLab = gameManagerScript.GetLabSelected();
		
		#region Change text values 
		// The Unity object test skips the labels when no GameManager is set; showText holds them
		// back during reveal and hide.
		if (gameManagerScript && showText)
		{
			Rect tmpPosition = memoryButtonScript.GetOriginalPixelInset();
			// The x and y are divided by the ratio to undo the GUI matrix. Screen.height minus the
			// inset y turns a bottom-based inset into GUI's top-based y, and the -10 lifts the
			// label 10 pixels. Level numbers 1 to 4 match the scenes loaded by the coroutines.
			GUI.Label(new Rect((tmpPosition.x + 10) * (1 / ratioWidth), ((Screen.height - tmpPosition.y) - 10) * (1 / ratioHeight), 450, 70), "High Score : " + gameManagerScript.GetHighestLevelScore(tmpLab, 1) + " W", guiFontStyleWhite);
			tmpPosition = logicButtonScript.GetOriginalPixelInset();
			GUI.Label(new Rect((tmpPosition.x + 10) * (1 / ratioWidth), ((Screen.height - tmpPosition.y) - 10) * (1 / ratioHeight), 450, 70), "High Score : " + gameManagerScript.GetHighestLevelScore(tmpLab, 2) + " W", guiFontStyleWhite);
			tmpPosition = calculButtonScript.GetOriginalPixelInset();
			GUI.Label(new Rect((tmpPosition.x + 10) * (1 / ratioWidth), ((Screen.height - tmpPosition.y) - 10) * (1 / ratioHeight), 450, 70), "High Score : " + gameManagerScript.GetHighestLevelScore(tmpLab, 3) + " W", guiFontStyleWhite);
			tmpPosition = visualButtonScript.GetOriginalPixelInset();
			GUI.Label(new Rect((tmpPosition.x + 10) * (1 / ratioWidth), ((Screen.height - tmpPosition.y) - 10) * (1 / ratioHeight), 450, 70), "High Score : " + gameManagerScript.GetHighestLevelScore(tmpLab, 4) + " W", guiFontStyleWhite);
		}
		#endregion
	}
}
