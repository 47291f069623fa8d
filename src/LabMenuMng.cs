/*
 * Runs a lab-selection menu that lays out a back button, two lab buttons and a pop-up window
 * inside a centred 1080x1920 layout area, then routes taps or mouse clicks to coroutines that
 * animate the buttons away and ask the game manager to load the next scene. Awake builds every
 * widget and starts ShowButtons, which turns on the score labels drawn in OnGUI. SetGameManager
 * has to be called before a button is pressed, because every button coroutine and OnGUI read
 * gameManagerScript. The showingLikeIt flag is shared by Update and OnGUI: while it is set, input
 * goes only to the pop-up's invisible buttons.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic; // for lists

public class LabMenuMng : MonoBehaviour { // code related to laboratory menu scene

// private variables
private float nativeHorizontalResolution = 1080f; // native horizontal resolution of the layout
private float nativeVerticalResolution = 1920f; // native vertical resolution of the layout


  public Transform buttonGUI; // everything that can be pressed is a button (lab btns are imgs)
  public Font textFont; // font used for text
  public Font textBigFont;
  public Transform imgGUI;
  public Texture Lab1Pressed;
  public Texture Lab1Unpressed;
  public Texture Lab2Pressed;
  public Texture Lab2Unpressed;
  public Texture backUnpressed;
  public Texture backPressed;
  public Texture likeItWindow;

Transform LikeItGUI;
GridCaseImgGUI LikeItGUIScript;
/// <summary>
/// Set when a Lab2 press opens the pop-up and cleared by either of its OnGUI buttons; while true,
/// Update ignores taps and clicks.
/// </summary>
bool showingLikeIt = false;

// screen factors
float screenStartingX; // part of screen is always there, some sides gets cut of - on the right usually, but we need it in the middle
float screenWidth;
float screenHeight;

GUIStyle guiFontStyleWhite; // style of font ( text )
GUIStyle guiBIGFontStyleWhite; // style of big font ( text )

Transform backButton;
  ButtonGUI backButtonScript;
Transform Lab1Button;
  ButtonGUI Lab1ButtonScript;
Transform Lab2Button;
  ButtonGUI Lab2ButtonScript;


// references to  other objects and scripts
GameObject gameManager;
  GameManager gameManagerScript;

// bool to export
bool showText = false; // to show text
  

// SetValues
	public new void SetGameManager(GameObject tmpGameManager) {
		gameManager = tmpGameManager;
		// Keep the component, since the menu only talks to GameManager through it.
		gameManagerScript = (GameManager)gameManager.GetComponent(typeof(GameManager));
	}

// MonoBehaviour functions
	// Use this for initialization
	public new void Awake () {
    useGUILayout = false; 
    // font
            guiFontStyleWhite = new GUIStyle(); // gui style setting
            guiFontStyleWhite.font = textFont; // font asigment
            guiFontStyleWhite.normal.textColor = new UnityEngine.Color(1, 1, 1); // white font
            guiBIGFontStyleWhite = new GUIStyle(); // gui style setting
            guiBIGFontStyleWhite.font = textBigFont; // font asigment
            guiBIGFontStyleWhite.normal.textColor = new UnityEngine.Color(1, 1, 1); // white font

		// Fit the 1080x1920 layout to the screen while keeping its aspect. In portrait,
		// screenWidth ends up equal to Screen.width, e.g. 720x1280 gives 720x1280. In landscape
		// the height drives it, e.g. 1920x1080 gives height 1080 and width 1080/1920*1080 = 607.5.
		if(UnityEngine.Screen.width < UnityEngine.Screen.height) { // portrait
			screenWidth = nativeHorizontalResolution * (UnityEngine.Screen.width / nativeHorizontalResolution);
                        screenHeight = nativeVerticalResolution / nativeHorizontalResolution * screenWidth;
		}
		else { // landscape = desktop
			screenHeight = nativeVerticalResolution * (UnityEngine.Screen.height / nativeVerticalResolution);
                        screenWidth = nativeHorizontalResolution / nativeVerticalResolution * screenHeight;
		}
                // For the 1920x1080 example, 960 - 303.75 = 656.25, so the layout starts about a
                // third of the way across.
                screenStartingX = (UnityEngine.Screen.width / 2) - (screenWidth/2); // to center on x + get screen width

	backButton = (Transform) Instantiate(buttonGUI, buttonGUI.position, buttonGUI.rotation);
	backButtonScript = (ButtonGUI)backButton.GetComponent (typeof(ButtonGUI));
	  backButtonScript.SetUnpressedImg(backUnpressed);
	  backButtonScript.SetPressedImg(backPressed);
	  backButtonScript.DoNotChangeOffset();
	  backButtonScript.DoNotCenterX();
	  // Position scales with Screen.height/1920 but the 360x170 size does not. x is measured from
	  // screenStartingX because this button opts out of centring.
	  backButtonScript.SetPixelInset(new UnityEngine.Rect(screenStartingX + 20 * (UnityEngine.Screen.height/nativeVerticalResolution), 200 * (UnityEngine.Screen.height/nativeVerticalResolution), 360, 170));
	  backButtonScript.ShowImg();

	Lab1Button = (Transform) Instantiate(buttonGUI, buttonGUI.position, buttonGUI.rotation);
	Lab1ButtonScript = (ButtonGUI)Lab1Button.GetComponent (typeof(ButtonGUI));
	  Lab1ButtonScript.SetUnpressedImg(Lab1Unpressed);
	  Lab1ButtonScript.SetPressedImg(Lab1Pressed);
	  Lab1ButtonScript.DoNotChangeOffset();
	  // Unlike the back button, the lab buttons are not shown here: they stay hidden until
	  // ShowButtons reveals them with the falling animation.
	  Lab1ButtonScript.SetShowHideInterval(0.3f);
	  Lab1ButtonScript.SetImgShowingType("falling");
	  Lab1ButtonScript.SetPixelInset(new UnityEngine.Rect(0, 1350 * (UnityEngine.Screen.height/nativeVerticalResolution), 720, 210));

	Lab2Button = (Transform) Instantiate(buttonGUI, buttonGUI.position, buttonGUI.rotation);
	Lab2ButtonScript = (ButtonGUI)Lab2Button.GetComponent (typeof(ButtonGUI));
	  Lab2ButtonScript.SetUnpressedImg(Lab2Unpressed);
	  Lab2ButtonScript.SetPressedImg(Lab2Pressed);
	  Lab2ButtonScript.DoNotChangeOffset();
	  Lab2ButtonScript.SetShowHideInterval(0.3f);
	  Lab2ButtonScript.SetImgShowingType("falling");
	  Lab2ButtonScript.SetPixelInset(new UnityEngine.Rect(0, 800 * (UnityEngine.Screen.height/nativeVerticalResolution), 720, 210));

	LikeItGUI = (Transform) Instantiate(imgGUI, imgGUI.position, imgGUI.rotation);
	LikeItGUIScript = (GridCaseImgGUI)LikeItGUI.GetComponent (typeof(GridCaseImgGUI));
	  LikeItGUIScript.SetImg(likeItWindow);
	  LikeItGUIScript.SetShowHideInterval(0.01f);
	LikeItGUIScript.SetCenterY();
	LikeItGUIScript.SetPositionZ(11);
	// The inset is set twice: first at x 0 so the on-screen width can be read, then again with x
	// centred in the layout area plus a nudge of 40/1046 of that width.
	UnityEngine.Rect tmpRect = new UnityEngine.Rect(0, 0, 993, 1046);
	LikeItGUIScript.SetPixelInset(tmpRect);
	tmpRect.x = (screenStartingX + screenWidth / 2) - LikeItGUIScript.GetWidthInScreen() / 2 + 40 * (LikeItGUIScript.GetWidthInScreen() / 1046);
	LikeItGUIScript.SetPixelInset(tmpRect);

	StartCoroutine(ShowButtons());
	}
                
  /// <summary>
  /// Reveals Lab2 then Lab1 0.1 s apart. The high-score labels appear only 0.4 s after that, once
  /// the falling animation has had time to play.
  /// </summary>
  public IEnumerator ShowButtons() {
     yield return new WaitForSeconds(0.1f);
      Lab2ButtonScript.ShowImg();
     yield return new WaitForSeconds(0.1f);
      Lab1ButtonScript.ShowImg();
     yield return new WaitForSeconds(0.4f);
      showText = true;
  }

  /// <summary>
  /// The first touch counts only when it ends, and the mouse branch runs only when no touches
  /// exist, so a tap is not handled twice. Each button is tested on its own.
  /// </summary>
  void Update() {
	UnityEngine.Touch touch = new UnityEngine.Touch();
	if(UnityEngine.Input.touchCount > 0 && !showingLikeIt)
	{
	   touch = UnityEngine.Input.touches[0];
	   if (touch.phase == UnityEngine.TouchPhase.Ended) {
		if(backButtonScript.isClickInImage(touch.position.x, touch.position.y)) // button coordinates
                  StartCoroutine(BackButton());
                if(Lab1ButtonScript.isClickInImage(touch.position.x, touch.position.y)) // button coordinates
                  StartCoroutine(Lab1Btn());
		if(Lab2ButtonScript.isClickInImage(touch.position.x, touch.position.y)) // button coordinates
                  StartCoroutine(Lab2Btn());
	   } 
	}

	  if(UnityEngine.Input.GetMouseButtonUp(0) && UnityEngine.Input.touchCount == 0 && !showingLikeIt) { // for editor and desktop only
                if(backButtonScript.isClickInImage(UnityEngine.Input.mousePosition.x, UnityEngine.Input.mousePosition.y)) // button coordinates
                  StartCoroutine(BackButton());
                if(Lab1ButtonScript.isClickInImage(UnityEngine.Input.mousePosition.x, UnityEngine.Input.mousePosition.y)) // button coordinates
                  StartCoroutine(Lab1Btn());
                if(Lab2ButtonScript.isClickInImage(UnityEngine.Input.mousePosition.x, UnityEngine.Input.mousePosition.y)) // button coordinates
                  StartCoroutine(Lab2Btn());
	  }
 }

   /// <summary>
   /// Hides the buttons in the reverse of their reveal order. After 0.8 s in total it picks the
   /// scene from the manager's mode: statistics takes priority over test, and training is the
   /// fallback.
   /// </summary>
   public IEnumerator Lab1Btn() { 
      yield return new WaitForSeconds(0.1f);
     showText = false;
      Lab2ButtonScript.HideImg();
     yield return new WaitForSeconds(0.1f);
      Lab1ButtonScript.HideImg();
     yield return new WaitForSeconds(0.6f);
	 gameManagerScript.SetLabSelected(1);
	if(gameManagerScript.GetIsInStats())
		gameManagerScript.LoadScene("Statistics");
	else if(gameManagerScript.GetIsInTest())
		gameManagerScript.LoadScene("Lab1Lev1");
	else
         gameManagerScript.LoadScene("Training");
  }

   public IEnumerator Lab2Btn() { 
       // Only a value of 1 lets the selection go ahead. Any other value opens the pop-up instead
       // and records the click through SetHasClickedLab2.
       if(gameManagerScript.GetHasClickedLab2() == 1) {
          yield return new WaitForSeconds(0.1f);
         showText = false;
        Lab2ButtonScript.HideImg();
       yield return new WaitForSeconds(0.1f);
        Lab1ButtonScript.HideImg();
       yield return new WaitForSeconds(0.6f);
	 gameManagerScript.SetLabSelected(2);
	if(gameManagerScript.GetIsInStats())
		gameManagerScript.LoadScene("Statistics");
	else if(gameManagerScript.GetIsInTest())
		gameManagerScript.LoadScene("Lab2Lev1");
	else
         gameManagerScript.LoadScene("Training");
	 } else {
	   LikeItGUIScript.ShowImg();
	   showingLikeIt = true;
	   gameManagerScript.SetHasClickedLab2();
	 }
   }

   /// <summary>
   /// Same hide sequence and 0.8 s delay as the lab buttons, then returns to MainScreen.
   /// </summary>
   public IEnumerator BackButton() { 
      yield return new WaitForSeconds(0.1f);
     showText = false;
      Lab2ButtonScript.HideImg();
     yield return new WaitForSeconds(0.1f);
      Lab1ButtonScript.HideImg();
     yield return new WaitForSeconds(0.6f);
     gameManagerScript.LoadScene("MainScreen");
  }


  
  

	// OnGUI
  public new void OnGUI() {
    // Nothing is drawn until ShowButtons sets showText and a game manager has been supplied.
    if(gameManagerScript && showText) {
	   // The score labels are also drawn when the pop-up's inset has no width, so a pop-up that
	   // never got a size does not hide them.
	   if(!showingLikeIt || LikeItGUIScript.GetOriginalPixelInset().width <= 0) {
		 // x of the writing size is the thing that changes a lot
		UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.TRS(new UnityEngine.Vector3(0, 0, 0), UnityEngine.Quaternion.identity, new UnityEngine.Vector3((screenWidth / nativeHorizontalResolution) * 1.5f, (screenHeight / nativeVerticalResolution) * 1.5f, 1));
		Rect currentPI = Lab1ButtonScript.GetOriginalPixelInset();
		   // Positions are divided by the same factor so that, once the matrix multiplies them
		   // back, they land on real pixels. Y is flipped because insets count from the bottom
		   // while GUI counts from the top. At 1080x1920 the factor is 1.5 and Lab1's y becomes
		   // (1920-1350-10)/1.5, about 373, which lands at pixel 560.
		   UnityEngine.GUI.Label(new UnityEngine.Rect((currentPI.x + 10) * (1/((screenWidth / nativeHorizontalResolution) * 1.5f)), (UnityEngine.Screen.height - currentPI.y - 10) * (1/((screenHeight / nativeVerticalResolution) * 1.5f)), 450, 70), ("High Score : " + gameManagerScript.GetHighestLabScore(1)) + " W", guiFontStyleWhite);
                currentPI = Lab2ButtonScript.GetOriginalPixelInset();
		   UnityEngine.GUI.Label(new UnityEngine.Rect((currentPI.x + 10) * (1/((screenWidth / nativeHorizontalResolution) * 1.5f)), (UnityEngine.Screen.height - currentPI.y - 10) * (1/((screenHeight / nativeVerticalResolution) * 1.5f)), 450, 70), ("High Score : " + gameManagerScript.GetHighestLabScore(2)) + " W", guiFontStyleWhite);
		} else {
		   Rect currentPI = LikeItGUIScript.GetOriginalPixelInset();
		     // A style with no background makes the buttons invisible, so only the pop-up image
		     // shows.
		     GUIStyle invisibleStyle = new GUIStyle();
		     invisibleStyle.normal.background = null;
		   // A 200x200 hit area overlapping the pop-up's top-right corner, 125 px in from its
		   // right edge and 75 px above its flipped top edge, closes the window.
		   if(UnityEngine.GUI.Button(new UnityEngine.Rect(currentPI.x + currentPI.width - 125, UnityEngine.Screen.height - (currentPI.y + currentPI.height) - 75, 200, 200), "", invisibleStyle)) {
			LikeItGUIScript.HideImg();
			showingLikeIt = false;
		   }
		   // A hit area near the pop-up's bottom-left opens the external page, records that it was
		   // shown, and closes the window.
		   if(UnityEngine.GUI.Button(new UnityEngine.Rect(currentPI.x, UnityEngine.Screen.height - currentPI.y - 175, 300, 200), "", invisibleStyle)) {
			UnityEngine.Application.OpenURL("http://www.social.example/studio-page");
			gameManagerScript.setShownRateIt();
			LikeItGUIScript.HideImg();
			showingLikeIt = false;
		   }
		}
	}
  }
 
}
