/*
 * Builds and runs a results screen: four GUI elements (a results backdrop, a text bubble, and next
 * and share buttons) laid out from a 1080x1920 portrait reference and fitted into the real screen.
 * Awake creates and positions them, and SetLevelManager must come after Awake because it reads the
 * scores and sets the bubble texture on the bubble script that Awake creates. ShowScoreScreen
 * shows the elements and, 0.2 seconds later, lets OnGUI draw the title and the two score labels.
 * Quit-dialog calls hide and reshow the screen. Update turns touch or mouse releases over the
 * buttons into game manager calls.
 */
using UnityEngine;
using System;
using System.Collections;

[System.Serializable]
public class ResultsMng : MonoBehaviour
{
    public GameObject GridCaseImgGUIPrefab;
    public Transform buttonGUI;
    public Font textBIGFont;
    public Texture resultsImg;
    public Texture textBubble1;
    public Texture textBubble2;
    public Texture textBubble3;
    public Texture textBubble4;
    public Texture nextBtn;
    public Texture nextBtnPressed;
    public Texture shareBtn;
    public Texture shareBtnPressed;


    //cached variables
    float nativeHorizontalResolution = 1080.0f;
    float nativeVerticalResolution = 1920.0f;

    GUIStyle guiBIGFontStyleWhite;

    GameObject ResultsImg;
    GridCaseImgGUI ResultsImgScript;

    GameObject TextBubble;
    GridCaseImgGUI TextBubbleScript;

    Transform NextButtonGUI;
    ButtonGUI NextButtonGUIScript;

    Transform ShareButtonGUI;
    ButtonGUI ShareButtonGUIScript;

    float screenStartingX;
    float screenWidth;
    float screenHeight;

    GameObject gameManager;
    GameManager gameManagerScript;

    GameObject levelManager;
    LevelMng levelManagerScript;

    /// <summary>
    /// Set by ShowScoreScreen and not reset here; the quit-dialog handlers do nothing until it is
    /// true.
    /// </summary>
    bool finalResultsIsShowing;
    /// <summary>
    /// OnGUI draws text only while this is true; it is cleared right away on hide but set only
    /// after the 0.2 second wait.
    /// </summary>
    bool showScore;

    /// <summary>
    /// While true, Update ignores all touch and mouse input.
    /// </summary>
    bool showingQuitDialog;

    int LabNumber = 1;
    int LevelNumber = 1;
    bool isInTest;



    /// <summary>
    /// Caches the managers and the lab and level numbers, then picks the bubble from the current
    /// score divided by the best score: total against lab best in test mode, otherwise per level.
    /// For example, 48 of 50 (0.96) gives textBubble2, 35 of 50 (0.7) gives textBubble3, and 20 of
    /// 50 gives textBubble4.
    /// </summary>
    public void SetLevelManager(GameObject tmpLevelManager) {
        levelManager = tmpLevelManager;
        levelManagerScript = (LevelMng) levelManager.GetComponent(typeof(LevelMng));
        gameManager = levelManagerScript.GetGameManager();
        gameManagerScript = (GameManager) gameManager.GetComponent(typeof(GameManager));

        isInTest = levelManagerScript.GetIsInTest();
        LabNumber = levelManagerScript.GetLabNumber();
        LevelNumber = levelManagerScript.GetLevelNumber();


        float currentScore = 0, highestScore = 0;

        if (levelManagerScript.GetIsInTest()) {
            currentScore = gameManagerScript.GetTotalCurrentScore();
            highestScore = levelManagerScript.GetHighestLabScore(LabNumber);
        }
        else {
            currentScore = gameManagerScript.GetCurrentScore(LevelNumber);
            highestScore = levelManagerScript.GetHighestLevelScore(LabNumber, LevelNumber);
        }

        float percentOfMax = currentScore / highestScore;

        // A zero best score gives infinity or NaN, both of which fail `<= 1`, so they land here
        // with ratios above 1 and show textBubble1.
        if (!(percentOfMax <= 1f))
            TextBubbleScript.SetImg(textBubble1);
        else if (percentOfMax >= 0.9f)
            TextBubbleScript.SetImg(textBubble2);
        else if (percentOfMax >= 0.6f)
            TextBubbleScript.SetImg(textBubble3);
        else
            TextBubbleScript.SetImg(textBubble4);
    }


    public void Awake () {
        // OnGUI only draws labels with explicit Rects, so the layout pass is skipped.
        useGUILayout = false;

        guiBIGFontStyleWhite = new GUIStyle();
        guiBIGFontStyleWhite.font = textBIGFont;
        guiBIGFontStyleWhite.normal.textColor = new Color(1, 1, 1);

        //Find out what the resolution of the device is
        if (Screen.width < Screen.height) {
            // In portrait the real width is kept (the multiply and divide by 1080 cancel) and the
            // height is derived at 1920/1080; for example, a 720x1600 screen gives a 720x1280
            // area.
            screenWidth = nativeHorizontalResolution * (Screen.width / nativeHorizontalResolution);
            screenHeight = (nativeVerticalResolution / nativeHorizontalResolution) * screenWidth;
        }
        else {
            // In landscape the height is kept and the width is derived; for example, 1920x1080
            // gives 607.5 wide and a starting x of 960 - 303.75 = 656.25.
            screenHeight = nativeVerticalResolution * (Screen.height / nativeVerticalResolution);
            screenWidth = (nativeHorizontalResolution / nativeVerticalResolution) * screenHeight;
        }

        //the screen will have black on the two sides, so these are the actual edges of the screen and need to be used for placement of the buttons
        screenStartingX = (Screen.width / 2) - (screenWidth / 2);


        //INIT RESULTSIMG
        ResultsImg = (GameObject) Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position, GridCaseImgGUIPrefab.transform.rotation);
        ResultsImgScript = (GridCaseImgGUI) ResultsImg.GetComponent(typeof(GridCaseImgGUI));
        ResultsImgScript.SetImg(resultsImg);
        ResultsImgScript.SetShowHideInterval(0.2f);
        ResultsImgScript.SetPositionZ(9);
        ResultsImgScript.SetNoBumping();
        // A first inset is set so the image script can report its size on screen; x and y are then
        // recomputed from that size.
        Rect resultsPixelInset = new Rect(0, 550 * (Screen.height / nativeVerticalResolution), 1000, 1200);
        ResultsImgScript.SetPixelInset(resultsPixelInset);
        // Centres the image in the fitted area and shifts it right by 40 per 1000 of its screen
        // width. y leaves 200 scaled pixels between its top and the screen top, since OnGUI
        // converts these insets with Screen.height - y as bottom-up values.
        resultsPixelInset.x = screenStartingX + (screenWidth / 2) - (ResultsImgScript.GetWidthInScreen() / 2) + (40*(ResultsImgScript.GetWidthInScreen() / 1000));
        resultsPixelInset.y = Screen.height - ResultsImgScript.GetHeightInScreen() - (200 * (Screen.height / nativeVerticalResolution));
        ResultsImgScript.SetPixelInset(resultsPixelInset);
        // The bubble and buttons below are placed from the inset as the image script stores it.
        resultsPixelInset = ResultsImgScript.GetOriginalPixelInset();


        //INIT TEXTBUBBLE
        TextBubble = (GameObject) Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position, GridCaseImgGUIPrefab.transform.rotation);
        TextBubbleScript = (GridCaseImgGUI) TextBubble.GetComponent(typeof(GridCaseImgGUI));
        TextBubbleScript.SetImg(textBubble1);
        TextBubbleScript.SetShowHideInterval(0.2f);
        TextBubbleScript.SetPositionZ(10);
        TextBubbleScript.SetNoBumping();
        // Offsets the bubble 50 scaled pixels right of the results' left edge and 350/1200 of the
        // results height up from its bottom; the 433x383 size is passed unscaled.
        Rect textBubRect = new Rect(resultsPixelInset.x + (50 * (screenWidth / nativeHorizontalResolution)), (resultsPixelInset.y + (350 * (resultsPixelInset.height / 1200))), 433, 383);
        TextBubbleScript.SetPixelInset(textBubRect);


        //-----------                         INIT NEXT BUTTON
        NextButtonGUI = (Transform) Instantiate(buttonGUI, buttonGUI.position, buttonGUI.rotation);
        NextButtonGUIScript = (ButtonGUI) NextButtonGUI.GetComponent(typeof(ButtonGUI));
        NextButtonGUIScript.SetUnpressedImg(nextBtn);
        NextButtonGUIScript.SetPressedImg(nextBtnPressed);
        NextButtonGUIScript.DoNotCenterX();
        NextButtonGUIScript.DoNotChangeOffset();
        NextButtonGUIScript.SetPositionZ(10);

        Rect nextButtonPos = new Rect(0, 0, 400, 175);
        NextButtonGUIScript.SetPixelInset(nextButtonPos);
        // Right-aligns the next button 15 pixels inside the right edge of the centred results
        // image.
        nextButtonPos.x = screenStartingX + (screenWidth / 2) + (ResultsImgScript.GetWidthInScreen() / 2) - NextButtonGUIScript.GetWidthInScreen() - 15;
        // Puts the button's top at the results image's bottom edge.
        nextButtonPos.y = (resultsPixelInset.y) - NextButtonGUIScript.GetHeightInScreen();
        NextButtonGUIScript.SetPixelInset(nextButtonPos);
        //-----------                          END INIT NEXT BUTTON


        //-----------                         INIT SHARE BUTTON
        ShareButtonGUI = (Transform)Instantiate(buttonGUI, buttonGUI.position, buttonGUI.rotation);
        ShareButtonGUIScript = (ButtonGUI)ShareButtonGUI.GetComponent(typeof(ButtonGUI));
        ShareButtonGUIScript.SetUnpressedImg(shareBtn);
        ShareButtonGUIScript.SetPressedImg(shareBtnPressed);
        ShareButtonGUIScript.DoNotCenterX();
        ShareButtonGUIScript.DoNotChangeOffset();
        ShareButtonGUIScript.SetPositionZ(10);

        Rect shareButtonPos = new Rect(0, 0, 400, 175);
        ShareButtonGUIScript.SetPixelInset(shareButtonPos);
        // Places the share button 10 pixels inside the results' left edge, on the same row as the
        // next button.
        shareButtonPos.x = resultsPixelInset.x+10;
        shareButtonPos.y = (resultsPixelInset.y) - ShareButtonGUIScript.GetHeightInScreen();
        ShareButtonGUIScript.SetPixelInset(shareButtonPos);
        //-----------                          END INIT SHARE BUTTON
    }



    /// <summary>
    /// Runs as a coroutine, so it must be started with StartCoroutine. The 0.2 second wait matches
    /// the show interval given to the images.
    /// </summary>
    public IEnumerator ShowScoreScreen() {
        finalResultsIsShowing = true;

        //show results image
        ResultsImgScript.ShowImg();
        TextBubbleScript.ShowImg();
        NextButtonGUIScript.ShowImg();
        ShareButtonGUIScript.ShowImg();

        yield return new WaitForSeconds(0.2f);
        showScore = true;
    }

    public void HideScoreScreen() {
        // Cleared first so the labels vanish at once while the images run their hide.
        showScore = false;
        ResultsImgScript.HideImg();
        TextBubbleScript.HideImg();
        NextButtonGUIScript.HideImg();
        ShareButtonGUIScript.HideImg();
    }



    /// <summary>
    /// Reopens the screen after the quit dialog closes, but only after results have been shown
    /// once.
    /// </summary>
    public void QuitDialogClosed() {
        if (finalResultsIsShowing) {
            showingQuitDialog = false;
            StartCoroutine(ShowScoreScreen());
        }
    }

    public void QuitDialogOpen() {
        if (finalResultsIsShowing) {
            showingQuitDialog = true;
            HideScoreScreen();
        }
    }



    public void Update() {
        Touch touch = new Touch();

        // Handle native touch events
        if (Input.touchCount > 0 && !showingQuitDialog)
        {
            // Only the first touch is read, and it acts only on release.
            touch = Input.touches[0];

            //BUTTON START.....
            if (touch.phase == TouchPhase.Ended)
            {
                // A release on the share button calls showScoreLoopEntry here and then shareScores
                // through ShareBtn below, in that order.
                if (ShareButtonGUIScript.IsShowing() && ShareButtonGUIScript.isClickInImage(touch.position.x, touch.position.y)) {
                    gameManagerScript.showScoreLoopEntry();
                }
                if (NextButtonGUIScript.IsShowing() && NextButtonGUIScript.isClickInImage(touch.position.x, touch.position.y)) {
                    gameManagerScript.LoadScene("MainScreen");
                }
                if (ShareButtonGUIScript.IsShowing() && ShareButtonGUIScript.isClickInImage(touch.position.x, touch.position.y)) {
                    ShareBtn();
                }
            }//BUTTON END
        }

        // Simulate touch events from mouse events
        if (Input.GetMouseButtonUp(0) && Input.touchCount == 0 && !showingQuitDialog) {
            if (ShareButtonGUIScript.IsShowing() && ShareButtonGUIScript.isClickInImage(Input.mousePosition.x, Input.mousePosition.y)) {
                gameManagerScript.showScoreLoopEntry();
            }
            if (NextButtonGUIScript.IsShowing() && NextButtonGUIScript.isClickInImage(Input.mousePosition.x, Input.mousePosition.y)) {
                gameManagerScript.LoadScene("MainScreen");
            }
            if (ShareButtonGUIScript.IsShowing() && ShareButtonGUIScript.isClickInImage(Input.mousePosition.x, Input.mousePosition.y)) {
                ShareBtn();
            }        
        }
    }


    public void ShareBtn() {
        gameManagerScript.shareScores();
    }



    public void OnGUI() {
        // Scales GUI by the fitted size over the reference times 1.5, so the fixed label sizes and
        // the font grow with the screen. Positions worked out in screen pixels are divided by
        // these ratios to cancel the matrix; for example, at 1080 wide the ratio is 1.5, so 300
        // screen pixels becomes 200.
        float horizontalMatrixRatio = screenWidth / nativeHorizontalResolution * 1.5f;
        float verticalMatrixRatio = screenHeight / nativeVerticalResolution * 1.5f;
        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(horizontalMatrixRatio, verticalMatrixRatio, 1));
        Rect resImgRect = ResultsImgScript.GetOriginalPixelInset();
        // A zero width means the results inset is not set yet, so nothing is drawn.
        if (resImgRect.width > 0 && showScore) {
            //FINAL RESULTS
            GUI.Label(new Rect((resImgRect.x + (20 * (screenWidth / nativeHorizontalResolution))) * (1 / horizontalMatrixRatio), (Screen.height - (resImgRect.y + resImgRect.height) - (150 * (screenHeight / nativeVerticalResolution))) * (1 / verticalMatrixRatio), 500, 100), "Final Results", guiBIGFontStyleWhite);

            // Scores are fetched again on every OnGUI call, this time as ints, so the labels
            // follow live values.
            int currentScore = 0, highestScore = 0;
            if (levelManagerScript.GetIsInTest()) {
                currentScore = gameManagerScript.GetTotalCurrentScore();
                highestScore = levelManagerScript.GetHighestLabScore(LabNumber);
            }
            else {
                currentScore = gameManagerScript.GetCurrentScore(LevelNumber);
                highestScore = levelManagerScript.GetHighestLevelScore(LabNumber, LevelNumber);
            }

            //SCORE 1            
            int WidthOfText1 = 435;
            // Width grows by 57 for each digit past the first; for example, 1234 gives 435 + 171 =
            // 606.
            if (currentScore > 9) WidthOfText1 += 57;
            if (currentScore > 99) WidthOfText1 += 57;
            if (currentScore > 999) WidthOfText1 += 57;

            //SCORE 2
            int WidthOfText2 = 435;
            if (highestScore > 9) WidthOfText2 += 57;
            if (highestScore > 99) WidthOfText2 += 57;
            if (highestScore > 999) WidthOfText2 += 57;

            // The width is subtracted, scaled by the results width over 1000, from the results'
            // right edge, so longer numbers grow leftward and stay right-aligned. The current
            // score sits 125/1200 of the results height below its top, and the best score sits
            // 350/1200 below it in the next label.
            GUI.Label(new Rect((resImgRect.x + resImgRect.width - WidthOfText1 * resImgRect.width / 1000f) * (1 / horizontalMatrixRatio), (Screen.height - resImgRect.y - 1075 * resImgRect.height / 1200f) * (1 / verticalMatrixRatio), WidthOfText1, 100), currentScore + " Watts", guiBIGFontStyleWhite);
            GUI.Label(new Rect((resImgRect.x + resImgRect.width - WidthOfText2 * resImgRect.width / 1000f) * (1 / horizontalMatrixRatio), (Screen.height - resImgRect.y - 850 * resImgRect.height / 1200f) * (1 / verticalMatrixRatio), WidthOfText2, 100), highestScore + " Watts", guiBIGFontStyleWhite);
        }
    }


}
