/*
 * Builds and runs an end-of-level score panel over a portrait layout authored at 1080x1920. Awake
 * creates text styles, fits that layout to the real screen, and builds two image panels and two
 * buttons from prefabs. SetLevelManager must be called before a button press reaches Update or
 * numbers are drawn, since both use the managers it stores. ShowScoreScreen shows the images and
 * turns the numbers on 0.2 s later, and HideScoreScreen turns both off. Update sends taps and
 * clicks to the level manager, while OnGUI redraws the labels every frame while the panel is up
 * and no quit dialog is open.
 */
#pragma warning disable 108
#pragma warning disable 162
using Boo.Lang.Runtime;
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Boo.Lang;
using UnityScript.Lang;
[System.Serializable]
public class ScoreScreenManager : MonoBehaviour
{
	public Texture resultsImg;

	public Texture totalImg;

	public Texture nextButtonPressed;

	public Texture nextButtonUnpressed;

	public Texture quitButtonPressed;

	public Texture quitButtonUnpressed;

	public Transform GridCaseImgGUIPrefab;

	public Transform buttonGUI;

	public Font textFont;

	public Font textBIGFont;

	private Transform ResultsImg;

	private GridCaseImgGUI ResultsImgScript;

	private Transform TotalImg;

	private GridCaseImgGUI TotalImgScript;

	private Transform NextButtonGUI;

	private ButtonGUI NextButtonGUIScript;

	private Transform QuitButtonGUI;

	private ButtonGUI QuitButtonGUIScript;

	/// <summary>
	/// Native portrait layout size; the screen area, button positions and OnGUI scaling are all
	/// derived from these two values.
	/// </summary>
	private float nativeHorizontalResolution = 1080;

	private float nativeVerticalResolution = 1920;

	/// <summary>
	/// True while the panel should count as shown, including while a quit dialog temporarily hides
	/// it.
	/// </summary>
	private bool scoreScreenIsShowing;

	private GameObject gameManager;

	private GameManager gameManagerScript;

	private GameObject levelManager;

	private LevelMng levelManagerScript;

	private GUIStyle guiFontStyleWhite;

	private GUIStyle guiBIGFontStyleWhite;

	private string levelTypeName = "Memory";

	private float screenStartingX;

	private float screenWidth;

	private float screenHeight;

	private int amountOfTimesCorrect;

	private int amountOfTimesWrong;

	private int amountOfTimesBonus;

	private int amountOfPtsCorrect;

	private int amountOfPtsBonus;

	private int amountOfPtsTotal;

	/// <summary>
	/// Turns the numeric labels on only after the show delay, so the numbers do not appear before
	/// the images.
	/// </summary>
	private bool showScore;

	/// <summary>
	/// While true, Update ignores input and OnGUI draws nothing.
	/// </summary>
	private bool showingQuitDialog;

	/// <summary>
	/// Caches the level manager and reaches the game manager through it; OnGUI reads the four
	/// player scores from that game manager.
	/// </summary>
	public virtual void SetLevelManager(GameObject tmpLevelManager)
	{
		levelManager = tmpLevelManager;
		levelManagerScript = (LevelMng)levelManager.GetComponent(typeof(LevelMng));
		gameManager = levelManagerScript.GetGameManager();
		gameManagerScript = (GameManager)gameManager.GetComponent(typeof(GameManager));
	}

	public virtual void Awake()
	{
		useGUILayout = false;
		guiFontStyleWhite = new GUIStyle();
		guiFontStyleWhite.font = textFont;
		guiFontStyleWhite.normal.textColor = new Color(1f, 1f, 1f);
		guiBIGFontStyleWhite = new GUIStyle();
		guiBIGFontStyleWhite.font = textBIGFont;
		guiBIGFontStyleWhite.normal.textColor = new Color(1f, 1f, 1f);
		// Fits the largest 1080:1920 area to the screen: in portrait the width is kept, otherwise
		// the height. For example, 1920x1080 gives height 1080, width 607.5 and screenStartingX
		// 960 - 303.75 = 656.25.
		if (Screen.width < Screen.height)
		{
			screenWidth = nativeHorizontalResolution * (Screen.width / nativeHorizontalResolution);
			screenHeight = (nativeVerticalResolution / nativeHorizontalResolution) * screenWidth;
		}
		else
		{
			screenHeight = nativeVerticalResolution * (Screen.height / nativeVerticalResolution);
			screenWidth = (nativeHorizontalResolution / nativeVerticalResolution) * screenHeight;
		}
		screenStartingX = Screen.width / 2 - screenWidth / 2;
		TotalImg = (Transform)UnityEngine.Object.Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position, GridCaseImgGUIPrefab.transform.rotation);
		TotalImgScript = (GridCaseImgGUI)TotalImg.GetComponent(typeof(GridCaseImgGUI));
		TotalImgScript.SetImg(totalImg);
		TotalImgScript.SetShowHideInterval(0.2f);
		TotalImgScript.SetPositionZ(9);
		TotalImgScript.SetNoBumping();
		TotalImgScript.SetCenterX();
		// The y offset scales with screen height, so 500 native pixels become 250 on a
		// 960-pixel-tall screen.
		Rect totalPixelInset = new Rect(0, 500 * (Screen.height / nativeVerticalResolution), 1000, 700);
		TotalImgScript.SetPixelInset(totalPixelInset);
		ResultsImg = (Transform)UnityEngine.Object.Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position, GridCaseImgGUIPrefab.transform.rotation);
		ResultsImgScript = (GridCaseImgGUI)ResultsImg.GetComponent(typeof(GridCaseImgGUI));
		ResultsImgScript.SetImg(resultsImg);
		ResultsImgScript.SetShowHideInterval(0.2f);
		ResultsImgScript.SetPositionZ(9);
		ResultsImgScript.SetNoBumping();
		ResultsImgScript.SetCenterX();
		Rect resultsPixelInset = new Rect(0, 1300 * (Screen.height / nativeVerticalResolution), 1000, 450);
		ResultsImgScript.SetPixelInset(resultsPixelInset);
		NextButtonGUI = (Transform)UnityEngine.Object.Instantiate(buttonGUI, buttonGUI.position, buttonGUI.rotation);
		NextButtonGUIScript = (ButtonGUI)NextButtonGUI.GetComponent(typeof(ButtonGUI));
		NextButtonGUIScript.SetUnpressedImg(nextButtonUnpressed);
		NextButtonGUIScript.SetPressedImg(nextButtonPressed);
		NextButtonGUIScript.DoNotCenterX();
		NextButtonGUIScript.DoNotChangeOffset();
		NextButtonGUIScript.SetPositionZ(10);
		// The size is applied first so that GetWidthInScreen and GetHeightInScreen reflect the
		// button before its real position is computed.
		Rect nextButtonPixelInset = new Rect(0, 0, 400, 175);
		NextButtonGUIScript.SetPixelInset(nextButtonPixelInset);
		// Right-aligns the button 15 pixels inside the total panel's right edge, measured from the
		// centre of the fitted area rather than from totalPixelInset.x.
		nextButtonPixelInset.x = screenStartingX + screenWidth / 2 + TotalImgScript.GetWidthInScreen() / 2 - NextButtonGUIScript.GetWidthInScreen() - 15;
		// Insets count y upward from the bottom, as OnGUI's Screen.height conversions show, so
		// subtracting the button height places it just under the total panel.
		nextButtonPixelInset.y = totalPixelInset.y - NextButtonGUIScript.GetHeightInScreen();
		NextButtonGUIScript.SetPixelInset(nextButtonPixelInset);
		QuitButtonGUI = (Transform)UnityEngine.Object.Instantiate(buttonGUI, buttonGUI.position, buttonGUI.rotation);
		QuitButtonGUIScript = (ButtonGUI)QuitButtonGUI.GetComponent(typeof(ButtonGUI));
		QuitButtonGUIScript.SetUnpressedImg(quitButtonUnpressed);
		QuitButtonGUIScript.SetPressedImg(quitButtonPressed);
		QuitButtonGUIScript.DoNotCenterX();
		QuitButtonGUIScript.DoNotChangeOffset();
		QuitButtonGUIScript.SetPositionZ(10);
		Rect quitButtonPixelInset = new Rect(0, 0, 400, 175);
		QuitButtonGUIScript.SetPixelInset(quitButtonPixelInset);
		// Mirrors the Next button: left-aligned 15 pixels inside the total panel's left edge.
		quitButtonPixelInset.x = screenStartingX + screenWidth / 2 - TotalImgScript.GetWidthInScreen() / 2 + 15;
		quitButtonPixelInset.y = totalPixelInset.y - QuitButtonGUIScript.GetHeightInScreen();
		QuitButtonGUIScript.SetPixelInset(quitButtonPixelInset);
	}

	/// <summary>
	/// Coroutine; callers must use StartCoroutine. The 0.2 s wait matches the show/hide interval
	/// given to the image panels.
	/// </summary>
	public virtual IEnumerator ShowScoreScreen()
	{
		scoreScreenIsShowing = true;
		TotalImgScript.ShowImg();
		ResultsImgScript.ShowImg();
		NextButtonGUIScript.ShowImg();
		QuitButtonGUIScript.ShowImg();
		yield return new WaitForSeconds(0.2f);
		showScore = true;
	}

	public virtual void HideScoreScreen()
	{
		scoreScreenIsShowing = false;
		showScore = false;
		TotalImgScript.HideImg();
		ResultsImgScript.HideImg();
		NextButtonGUIScript.HideImg();
		QuitButtonGUIScript.HideImg();
	}

	public virtual void setLevelTypeName(string tmpName)
	{
		levelTypeName = tmpName;
	}

	/// <summary>
	/// Expects the order: correct points, bonus points, total points, times correct, times wrong,
	/// times bonus.
	/// </summary>
	public virtual void SetPointsInfo(UnityScript.Lang.Array ptsInfo)
	{
		amountOfPtsCorrect = RuntimeServices.UnboxInt32(ptsInfo[0]);
		amountOfPtsBonus = RuntimeServices.UnboxInt32(ptsInfo[1]);
		amountOfPtsTotal = RuntimeServices.UnboxInt32(ptsInfo[2]);
		amountOfTimesCorrect = RuntimeServices.UnboxInt32(ptsInfo[3]);
		amountOfTimesWrong = RuntimeServices.UnboxInt32(ptsInfo[4]);
		amountOfTimesBonus = RuntimeServices.UnboxInt32(ptsInfo[5]);
	}

	public virtual void QuitDialogClosed()
	{
		if (scoreScreenIsShowing)
		{
			showingQuitDialog = false;
			StartCoroutine(ShowScoreScreen());
		}
	}

	public virtual void QuitDialogOpen()
	{
		// HideScoreScreen clears scoreScreenIsShowing, so it is set back to true; otherwise
		// QuitDialogClosed would not restore the panel.
		if (scoreScreenIsShowing)
		{
			showingQuitDialog = true;
			HideScoreScreen();
			scoreScreenIsShowing = true;
		}
	}

	public virtual void Update()
	{
		Touch touch = default(Touch);
		// Only the first touch is read, and only when it ends, so a press fires once per release.
		if (Input.touchCount > 0 && !showingQuitDialog)
		{
			touch = Input.touches[0];
			if (touch.phase == TouchPhase.Ended)
			{
				if (QuitButtonGUIScript.IsShowing() && QuitButtonGUIScript.isClickInImage(touch.position.x, touch.position.y))
				{
					// Setting showingQuitDialog blocks further input here until QuitDialogClosed
					// clears it.
					levelManagerScript.StartCoroutine(levelManagerScript.ShowQuitDialog());
					showingQuitDialog = true;
				}
				if (NextButtonGUIScript.IsShowing() && NextButtonGUIScript.isClickInImage(touch.position.x, touch.position.y))
				{
					levelManagerScript.NextButtonPressed();
				}
			}
		}
		// Mouse release is handled only when no touch is present, so a touch that Unity also
		// reports as a mouse click is not acted on twice.
		if (Input.GetMouseButtonUp(0) && Input.touchCount == 0 && !showingQuitDialog)
		{
			if (QuitButtonGUIScript.IsShowing() && QuitButtonGUIScript.isClickInImage(Input.mousePosition.x, Input.mousePosition.y))
			{
				levelManagerScript.StartCoroutine(levelManagerScript.ShowQuitDialog());
				showingQuitDialog = true;
			}
			if (NextButtonGUIScript.IsShowing() && NextButtonGUIScript.isClickInImage(Input.mousePosition.x, Input.mousePosition.y))
			{
				levelManagerScript.NextButtonPressed();
			}
		}
	}

	public virtual void OnGUI()
	{
		if (scoreScreenIsShowing && !showingQuitDialog)
		{
			// The GUI matrix scales drawing by the fitted size over native size times 1.5, so a
			// 720x1280 screen gives a ratio of 1.0. Positions below are screen pixels divided by
			// the ratio, while label widths and heights stay in scaled units.
			float horizontalMatrixRatio = (screenWidth / nativeHorizontalResolution) * 1.5f;
			float verticalMatrixRatio = (screenHeight / nativeVerticalResolution) * 1.5f;
			GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(horizontalMatrixRatio, verticalMatrixRatio, 1));
			Rect resultsPixelInset = ResultsImgScript.GetPixelInset();
			Rect totalPixelInset = TotalImgScript.GetPixelInset();
			// Screen.height - (y + height) converts the panel's bottom-up inset into the top-down
			// GUI y of its top edge; the name is drawn 75 scaled units above it.
			GUI.Label(new Rect((resultsPixelInset.x + 15) * (1 / horizontalMatrixRatio), (Screen.height - (resultsPixelInset.y + resultsPixelInset.height) - 75 * verticalMatrixRatio) * (1 / verticalMatrixRatio), 300, 65), levelTypeName, guiFontStyleWhite);
			if (showScore)
			{
				// The three result rows sit 350, 250 and 150 five-hundredths of the panel height
				// above its bottom edge, with the counts centred horizontally.
				GUI.Label(new Rect((resultsPixelInset.x + resultsPixelInset.width / 2 - 25) * (1 / horizontalMatrixRatio), (Screen.height - resultsPixelInset.y - ((350 * resultsPixelInset.height) / 500f)) * (1 / verticalMatrixRatio), 50, 60), amountOfTimesCorrect + string.Empty, guiFontStyleWhite);
				GUI.Label(new Rect((resultsPixelInset.x + resultsPixelInset.width / 2 - 25) * (1 / horizontalMatrixRatio), (Screen.height - resultsPixelInset.y - ((250 * resultsPixelInset.height) / 500f)) * (1 / verticalMatrixRatio), 50, 60), amountOfTimesWrong + string.Empty, guiFontStyleWhite);
				GUI.Label(new Rect((resultsPixelInset.x + resultsPixelInset.width / 2 - 25) * (1 / horizontalMatrixRatio), (Screen.height - resultsPixelInset.y - ((150 * resultsPixelInset.height) / 500f)) * (1 / verticalMatrixRatio), 50, 60), amountOfTimesBonus + string.Empty, guiFontStyleWhite);
				// The plus signs sit 285 thousandths of the panel width in from its right edge, on
				// the same three rows.
				GUI.Label(new Rect((resultsPixelInset.x + resultsPixelInset.width - ((285 * resultsPixelInset.width) / 1000f)) * (1 / horizontalMatrixRatio), (Screen.height - resultsPixelInset.y - ((350 * resultsPixelInset.height) / 500f)) * (1 / verticalMatrixRatio), 50, 60), "+", guiFontStyleWhite);
				GUI.Label(new Rect((resultsPixelInset.x + resultsPixelInset.width - ((285 * resultsPixelInset.width) / 1000f)) * (1 / horizontalMatrixRatio), (Screen.height - resultsPixelInset.y - ((250 * resultsPixelInset.height) / 500f)) * (1 / verticalMatrixRatio), 50, 60), "+", guiFontStyleWhite);
				GUI.Label(new Rect((resultsPixelInset.x + resultsPixelInset.width - ((285 * resultsPixelInset.width) / 1000f)) * (1 / horizontalMatrixRatio), (Screen.height - resultsPixelInset.y - ((150 * resultsPixelInset.height) / 500f)) * (1 / verticalMatrixRatio), 50, 60), "+", guiFontStyleWhite);
				// Right-aligns the points: each extra digit widens the label by 38 and moves it
				// left by the same fraction. For example, 1234 gives 100 + 3*38 = 214, so the
				// label starts 214/1000 of the panel width from the right edge.
				int WIDTH = 100;
				if (amountOfPtsCorrect > 9)
				{
					WIDTH += 38;
				}
				if (amountOfPtsCorrect > 99)
				{
					WIDTH += 38;
				}
				if (amountOfPtsCorrect > 999)
				{
					WIDTH += 38;
				}
				GUI.Label(new Rect((resultsPixelInset.x + resultsPixelInset.width - ((WIDTH * resultsPixelInset.width) / 1000f)) * (1 / horizontalMatrixRatio), (Screen.height - resultsPixelInset.y - ((350 * resultsPixelInset.height) / 500f)) * (1 / verticalMatrixRatio), WIDTH, 60), amountOfPtsCorrect + string.Empty, guiFontStyleWhite);
				WIDTH = 100;
				// The middle row's points label is the fixed text 0, not a stored field.
				GUI.Label(new Rect((resultsPixelInset.x + resultsPixelInset.width - ((WIDTH * resultsPixelInset.width) / 1000f)) * (1 / horizontalMatrixRatio), (Screen.height - resultsPixelInset.y - ((250 * resultsPixelInset.height) / 500f)) * (1 / verticalMatrixRatio), WIDTH, 60), "0", guiFontStyleWhite);
				WIDTH = 100;
				if (amountOfPtsBonus > 9)
				{
					WIDTH += 38;
				}
				if (amountOfPtsBonus > 99)
				{
					WIDTH += 38;
				}
				if (amountOfPtsBonus > 999)
				{
					WIDTH += 38;
				}
				GUI.Label(new Rect((resultsPixelInset.x + resultsPixelInset.width - ((WIDTH * resultsPixelInset.width) / 1000f)) * (1 / horizontalMatrixRatio), (Screen.height - resultsPixelInset.y - ((150 * resultsPixelInset.height) / 500f)) * (1 / verticalMatrixRatio), WIDTH, 60), amountOfPtsBonus + string.Empty, guiFontStyleWhite);
				// Scores for players 1 to 4 are read from the game manager on every OnGUI call, so
				// the totals follow live changes rather than SetPointsInfo.
				int amount1 = gameManagerScript.GetCurrentScore(1);
				int amount2 = gameManagerScript.GetCurrentScore(2);
				int amount3 = gameManagerScript.GetCurrentScore(3);
				int amount4 = gameManagerScript.GetCurrentScore(4);
				int totalAmount = amount1 + amount2 + amount3 + amount4;
				// Player rows use base width 190 plus 38 per extra digit, at 620, 525, 420 and 315
				// eight-hundred-twentieths of the panel height.
				WIDTH = 190;
				if (amount1 > 9)
				{
					WIDTH += 38;
				}
				if (amount1 > 99)
				{
					WIDTH += 38;
				}
				if (amount1 > 999)
				{
					WIDTH += 38;
				}
				GUI.Label(new Rect((totalPixelInset.x + totalPixelInset.width - ((WIDTH * totalPixelInset.width) / 1000f)) * (1 / horizontalMatrixRatio), (Screen.height - totalPixelInset.y - ((620 * totalPixelInset.height) / 820f)) * (1 / verticalMatrixRatio), WIDTH, 60), amount1 + " W", guiFontStyleWhite);
				WIDTH = 190;
				if (amount2 > 9)
				{
					WIDTH += 38;
				}
				if (amount2 > 99)
				{
					WIDTH += 38;
				}
				if (amount2 > 999)
				{
					WIDTH += 38;
				}
				GUI.Label(new Rect((totalPixelInset.x + totalPixelInset.width - ((WIDTH * totalPixelInset.width) / 1000f)) * (1 / horizontalMatrixRatio), (Screen.height - totalPixelInset.y - ((525 * totalPixelInset.height) / 820f)) * (1 / verticalMatrixRatio), WIDTH, 60), amount2 + " W", guiFontStyleWhite);
				WIDTH = 190;
				if (amount3 > 9)
				{
					WIDTH += 38;
				}
				if (amount3 > 99)
				{
					WIDTH += 38;
				}
				if (amount3 > 999)
				{
					WIDTH += 38;
				}
				GUI.Label(new Rect((totalPixelInset.x + totalPixelInset.width - ((WIDTH * totalPixelInset.width) / 1000f)) * (1 / horizontalMatrixRatio), (Screen.height - totalPixelInset.y - ((420 * totalPixelInset.height) / 820f)) * (1 / verticalMatrixRatio), WIDTH, 60), amount3 + " W", guiFontStyleWhite);
				WIDTH = 190;
				if (amount4 > 9)
				{
					WIDTH += 38;
				}
				if (amount4 > 99)
				{
					WIDTH += 38;
				}
				if (amount4 > 999)
				{
					WIDTH += 38;
				}
				GUI.Label(new Rect((totalPixelInset.x + totalPixelInset.width - ((WIDTH * totalPixelInset.width) / 1000f)) * (1 / horizontalMatrixRatio), (Screen.height - totalPixelInset.y - ((315 * totalPixelInset.height) / 820f)) * (1 / verticalMatrixRatio), WIDTH, 60), amount4 + " W", guiFontStyleWhite);
				// The sum uses the large font, base 300 plus 59 per extra digit, and shifts left
				// by WIDTH - 47. For example, 250 gives 418, so the label starts 371/1000 of the
				// panel width from the right edge.
				WIDTH = 300;
				if (totalAmount > 9)
				{
					WIDTH += 59;
				}
				if (totalAmount > 99)
				{
					WIDTH += 59;
				}
				if (totalAmount > 999)
				{
					WIDTH += 59;
				}
				GUI.Label(new Rect((totalPixelInset.x + totalPixelInset.width - ((WIDTH - 47) * totalPixelInset.width) / 1000f) * (1 / horizontalMatrixRatio), (Screen.height - totalPixelInset.y - ((200 * totalPixelInset.height) / 820f)) * (1 / verticalMatrixRatio), WIDTH, 80), totalAmount + " W", guiBIGFontStyleWhite);
			}
		}
	}

	/// <summary>
	/// Empty; the class works through Unity's Awake, Update and OnGUI callbacks and the public
	/// methods above.
	/// </summary>
	public virtual void Main()
	{
	}
}
