/*
 * Shows a statistics screen for the selected lab. Awake builds a panel image and three buttons
 * from prefabs, stacking them downward from the top of a centred portrait column. Update sends a
 * finished touch or a mouse release to the button handlers, and each handler forwards to the
 * GameManager. OnGUI draws the lab's scores right-aligned over the panel on every GUI pass.
 * SetGameManager must run before the first OnGUI or button press, because every score read and
 * action goes through gameManagerScript.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class StatisticsMng : MonoBehaviour
{

	/// <summary>
	/// Sets the 1080x1920 portrait design size, which Awake and OnGUI use to scale the layout.
	/// </summary>
	public StatisticsMng()
	{
		this.nativeHorizontalResolution = 1080f;
		this.nativeVerticalResolution = 1920f;
	}

	public virtual void SetGameManager(GameObject tmpGameManager)
	{
		this.gameManager = tmpGameManager;
		// Caches the GameManager component so that OnGUI and the button handlers can call it
		// directly.
		this.gameManagerScript = (GameManager)this.gameManager.GetComponent(typeof(GameManager));
	}

	public virtual void Awake()
	{
		// Turns off Unity's layout pass for OnGUI, since only GUI.Label with explicit rectangles
		// is used.
		this.useGUILayout = false;
		this.guiFontStyleWhite = new GUIStyle();
		this.guiFontStyleWhite.font = this.textFont;
		this.guiFontStyleWhite.normal.textColor = new Color(1, 1, 1);
		this.guiBIGFontStyleWhite = new GUIStyle();
		this.guiBIGFontStyleWhite.font = this.textBigFont;
		this.guiBIGFontStyleWhite.normal.textColor = new Color(1, 1, 1);
		// Fits a 9:16 column to the screen. In portrait the width fills the screen: 720x1280 gives
		// 720 by 1280. In landscape the height fills it: 1920x1080 gives 607.5 wide by 1080 high.
		if (Screen.width < Screen.height)
		{
			this.screenWidth = this.nativeHorizontalResolution * ((float)Screen.width / this.nativeHorizontalResolution);
			this.screenHeight = this.nativeVerticalResolution / this.nativeHorizontalResolution * this.screenWidth;
		}
		else
		{
			this.screenHeight = this.nativeVerticalResolution * ((float)Screen.height / this.nativeVerticalResolution);
			this.screenWidth = this.nativeHorizontalResolution / this.nativeVerticalResolution * this.screenHeight;
		}
		// Left edge of the centred column. Screen.width / 2 is integer division. For 1920x1080
		// this is 960 - 303.75 = 656.25.
		this.screenStartingX = Screen.width / 2 - this.screenWidth / 2;
		this.statsMain = (GameObject)UnityEngine.Object.Instantiate(this.GridCaseImgGUIPrefab, this.GridCaseImgGUIPrefab.transform.position, this.GridCaseImgGUIPrefab.transform.rotation);
		this.statsMainScript = (GridCaseImgGUI)this.statsMain.transform.GetComponent(typeof(GridCaseImgGUI));
		this.statsMainScript.SetShowHideInterval(0.1f);
		this.statsMainScript.SetCenterX();
		this.statsMainScript.SetPositionZ(10);
		// The panel's y here is replaced below. The first SetPixelInset is only there so that
		// GetHeightInScreen can report the scaled height.
		this.statsMainScript.SetPixelInset(new Rect(0f, 650 * ((float)Screen.height / this.nativeVerticalResolution), 940, 1100));
		Rect newPixelInsetTmp = this.statsMainScript.GetOriginalPixelInset();
		// Pixel insets count from the bottom of the screen, so this puts the panel's top edge 5
		// pixels below the top of the screen.
		newPixelInsetTmp.y = Screen.height - 5 - this.statsMainScript.GetHeightInScreen();
		// Width and height go back to the 940x1100 design size before the inset is applied again.
		newPixelInsetTmp.width = 940;
		newPixelInsetTmp.height = 1100;
		this.statsMainScript.SetPixelInset(newPixelInsetTmp);
		this.statsMainScript.SetImg(this.statsMainImg);
		this.statsMainScript.ShowImg();
		this.leaderboardButton = (Transform)UnityEngine.Object.Instantiate(this.buttonGUI, this.buttonGUI.position, this.buttonGUI.rotation);
		this.leaderboardButtonScript = (ButtonGUI)this.leaderboardButton.GetComponent(typeof(ButtonGUI));
		this.leaderboardButtonScript.SetUnpressedImg(this.leaderboardUnpressed);
		this.leaderboardButtonScript.SetPressedImg(this.leaderboardPressed);
		this.leaderboardButtonScript.DoNotChangeOffset();
		// Any y works here, since it is overwritten once the button's on-screen height is known.
		this.leaderboardButtonScript.SetPixelInset(new Rect(0f, newPixelInsetTmp.y - 10, 720, 170));
		Rect leadButtonNewPixelInsetTmp = this.leaderboardButtonScript.GetOriginalPixelInset();
		// Puts the leaderboard button directly below the panel, with its top at the panel's bottom
		// edge.
		leadButtonNewPixelInsetTmp.y = newPixelInsetTmp.y - this.leaderboardButtonScript.GetHeightInScreen();
		leadButtonNewPixelInsetTmp.width = 720;
		leadButtonNewPixelInsetTmp.height = 170;
		this.leaderboardButtonScript.SetPixelInset(leadButtonNewPixelInsetTmp);
		this.leaderboardButtonScript.ShowImg();
		this.backButton = (Transform)UnityEngine.Object.Instantiate(this.buttonGUI, this.buttonGUI.position, this.buttonGUI.rotation);
		this.backButtonScript = (ButtonGUI)this.backButton.GetComponent(typeof(ButtonGUI));
		this.backButtonScript.SetUnpressedImg(this.backUnpressed);
		this.backButtonScript.SetPressedImg(this.backPressed);
		this.backButtonScript.DoNotChangeOffset();
		// Back and share are not centred. They sit side by side on one row under the leaderboard
		// button.
		this.backButtonScript.DoNotCenterX();
		this.backButtonScript.SetPixelInset(new Rect(0f, 180, 360, 170));
		Rect backButtonNewPixelInsetTmp = this.backButtonScript.GetOriginalPixelInset();
		backButtonNewPixelInsetTmp.y = leadButtonNewPixelInsetTmp.y - this.backButtonScript.GetHeightInScreen();
		// Right-aligns back to the column's centre line, so its right edge meets share's left
		// edge.
		backButtonNewPixelInsetTmp.x = this.screenStartingX + this.screenWidth / 2 - this.backButtonScript.GetWidthInScreen();
		backButtonNewPixelInsetTmp.width = 360;
		backButtonNewPixelInsetTmp.height = 170;
		this.backButtonScript.SetPixelInset(backButtonNewPixelInsetTmp);
		this.backButtonScript.ShowImg();
		this.shareButton = (Transform)UnityEngine.Object.Instantiate(this.buttonGUI, this.buttonGUI.position, this.buttonGUI.rotation);
		this.shareButtonScript = (ButtonGUI)this.shareButton.GetComponent(typeof(ButtonGUI));
		this.shareButtonScript.SetUnpressedImg(this.shareUnpressed);
		this.shareButtonScript.SetPressedImg(this.sharePressed);
		this.shareButtonScript.DoNotChangeOffset();
		this.shareButtonScript.DoNotCenterX();
		this.shareButtonScript.SetPixelInset(new Rect(0f, 180, 360, 170));
		Rect shareButtonNewPixelInsetTmp = this.shareButtonScript.GetOriginalPixelInset();
		shareButtonNewPixelInsetTmp.y = leadButtonNewPixelInsetTmp.y - this.shareButtonScript.GetHeightInScreen();
		// Share starts exactly at the column's centre line.
		shareButtonNewPixelInsetTmp.x = this.screenStartingX + this.screenWidth / 2;
		shareButtonNewPixelInsetTmp.width = 360;
		shareButtonNewPixelInsetTmp.height = 170;
		this.shareButtonScript.SetPixelInset(shareButtonNewPixelInsetTmp);
		this.shareButtonScript.ShowImg();
	}

	public virtual void Update()
	{
		Touch touch;
		touch = new Touch();
		// Only the first touch is checked, and only in the frame in which it ends.
		if (Input.touchCount > 0)
		{
			touch = Input.touches[0];
			if (touch.phase == TouchPhase.Ended)
			{
				// Each button is tested on its own, so a point inside overlapping images would run
				// more than one handler.
				if (this.backButtonScript.isClickInImage(touch.position.x, touch.position.y))	this.BackButton();
				if (this.leaderboardButtonScript.isClickInImage(touch.position.x, touch.position.y))	this.LeaderBoard();
				if (this.shareButtonScript.isClickInImage(touch.position.x, touch.position.y))	this.ShareBtn();
			}
		}
		// The touchCount == 0 check stops a touch that Unity also reports as a mouse release from
		// running a handler twice.
		if (Input.GetMouseButtonUp(0) && Input.touchCount == 0)
		{
			if (this.backButtonScript.isClickInImage(Input.mousePosition.x, Input.mousePosition.y))	this.BackButton();
			if (this.leaderboardButtonScript.isClickInImage(Input.mousePosition.x, Input.mousePosition.y))
				this.LeaderBoard();
			if (this.shareButtonScript.isClickInImage(Input.mousePosition.x, Input.mousePosition.y))
				this.ShareBtn();
		}
	}

	public virtual void ShareBtn() => this.gameManagerScript.shareScores();

	public virtual void LeaderBoard() => this.gameManagerScript.showScoreLoopEntry();

	/// <summary>
	/// Leaves the statistics screen by asking the GameManager to load the "LabMenu" scene.
	/// </summary>
	public virtual void BackButton() => this.gameManagerScript.LoadScene("LabMenu");

	public virtual void OnGUI()
	{
		// The GUI matrix scales the design by 1.5 times the column ratio. At 720x1280 both factors
		// are 1.0, and at 1080x1920 both are 1.5.
		float xResFactor = screenWidth / nativeHorizontalResolution * 1.5f;
		float yResFactor = screenHeight / nativeVerticalResolution * 1.5f;
		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(xResFactor, yResFactor, 1));
		int labSelected = this.gameManagerScript.GetLabSelected();
		// The panel's inset is read on every pass, so the labels follow the panel wherever Awake
		// placed it.
		Rect mainPixelInDevicePixels = this.statsMainScript.GetOriginalPixelInset();
		int labHighScoreTmp = this.gameManagerScript.GetHighestLabScore(labSelected);
		// The label widens by 38 for each digit beyond the first, up to four digits, and larger
		// values get no more room. A score of 150 gives 190 + 38 + 38 = 266.
		int textWidthTmp = 190;
		if (labHighScoreTmp > 9) textWidthTmp += 38;
		if (labHighScoreTmp > 99) textWidthTmp += 38;
		if (labHighScoreTmp > 999) textWidthTmp += 38;
		// x is the panel's right edge minus the label width scaled to the panel (266 * width /
		// 940), so longer numbers start further left. y turns the bottom-based inset into a
		// top-based GUI coordinate, then rises 1050/1250 of the panel height above its bottom
		// edge. Both are divided by the factors so the matrix maps them back to screen pixels.
		GUI.Label(new Rect((mainPixelInDevicePixels.x + mainPixelInDevicePixels.width - textWidthTmp * mainPixelInDevicePixels.width / 940) * (1 / xResFactor), (Screen.height - mainPixelInDevicePixels.y - 1050 * mainPixelInDevicePixels.height / 1250) * (1 / yResFactor), textWidthTmp, 60), labHighScoreTmp + " W", guiFontStyleWhite);
		int runTmp = this.gameManagerScript.GetNumberOfGamesPlayed();
		// The games-played row starts from a narrower base of 100 because it has no " W" suffix.
		textWidthTmp = 100;
		if (runTmp > 9) textWidthTmp += 38;
		if (runTmp > 99) textWidthTmp += 38;
		if (runTmp > 999) textWidthTmp += 38;
		// 950/1250 puts this row just below the lab's high score.
		GUI.Label(new Rect((mainPixelInDevicePixels.x + mainPixelInDevicePixels.width - textWidthTmp * mainPixelInDevicePixels.width / 940) * (1 / xResFactor), (Screen.height - mainPixelInDevicePixels.y - 950 * mainPixelInDevicePixels.height / 1250) * (1 / yResFactor), textWidthTmp, 60), runTmp + "", guiFontStyleWhite);
		int avgScorePerRunTmp = this.gameManagerScript.GetAvgScorePerRun();
		textWidthTmp = 190;
		if (avgScorePerRunTmp > 9) textWidthTmp += 38;
		if (avgScorePerRunTmp > 99) textWidthTmp += 38;
		if (avgScorePerRunTmp > 999) textWidthTmp += 38;
		// 850/1250 puts the average score per run one row lower.
		GUI.Label(new Rect((mainPixelInDevicePixels.x + mainPixelInDevicePixels.width - textWidthTmp * mainPixelInDevicePixels.width / 940) * (1 / xResFactor), (Screen.height - mainPixelInDevicePixels.y - 850 * mainPixelInDevicePixels.height / 1250) * (1 / yResFactor), textWidthTmp, 60), avgScorePerRunTmp + " W", guiFontStyleWhite);        
		// The best score for each of levels 1 to 4 in the selected lab, with each row lower down
		// the panel (560, 455, 350 and 245 out of 1250).
		int level1HighScoreTmp = this.gameManagerScript.GetHighestLevelScore(labSelected, 1);
		textWidthTmp = 190;
		if (level1HighScoreTmp > 9) textWidthTmp += 38;
		if (level1HighScoreTmp > 99) textWidthTmp += 38;
		if (level1HighScoreTmp > 999) textWidthTmp += 38;
		GUI.Label(new Rect((mainPixelInDevicePixels.x + mainPixelInDevicePixels.width - textWidthTmp * mainPixelInDevicePixels.width / 940) * (1 / xResFactor), (Screen.height - mainPixelInDevicePixels.y - 560 * mainPixelInDevicePixels.height / 1250) * (1 / yResFactor), textWidthTmp, 60), level1HighScoreTmp + " W", guiFontStyleWhite);
		int level2HighScoreTmp = this.gameManagerScript.GetHighestLevelScore(labSelected, 2);
		textWidthTmp = 190;
		if (level2HighScoreTmp > 9) textWidthTmp += 38;
		if (level2HighScoreTmp > 99) textWidthTmp += 38;
		if (level2HighScoreTmp > 999) textWidthTmp += 38;
		GUI.Label(new Rect((mainPixelInDevicePixels.x + mainPixelInDevicePixels.width - textWidthTmp * mainPixelInDevicePixels.width / 940) * (1 / xResFactor), (Screen.height - mainPixelInDevicePixels.y - 455 * mainPixelInDevicePixels.height / 1250) * (1 / yResFactor), textWidthTmp, 60), level2HighScoreTmp + " W", guiFontStyleWhite);
		int level3HighScoreTmp = this.gameManagerScript.GetHighestLevelScore(labSelected, 3);
		textWidthTmp = 190;
		if (level3HighScoreTmp > 9) textWidthTmp += 38;
		if (level3HighScoreTmp > 99) textWidthTmp += 38;
		if (level3HighScoreTmp > 999) textWidthTmp += 38;
		GUI.Label(new Rect((mainPixelInDevicePixels.x + mainPixelInDevicePixels.width - textWidthTmp * mainPixelInDevicePixels.width / 940) * (1 / xResFactor), (Screen.height - mainPixelInDevicePixels.y - 350 * mainPixelInDevicePixels.height / 1250) * (1 / yResFactor), textWidthTmp, 60), level3HighScoreTmp + " W", guiFontStyleWhite);
		int level4HighScoreTmp = this.gameManagerScript.GetHighestLevelScore(labSelected, 4);
		textWidthTmp = 190;
		if (level4HighScoreTmp > 9) textWidthTmp += 38;
		if (level4HighScoreTmp > 99) textWidthTmp += 38;
		if (level4HighScoreTmp > 999) textWidthTmp += 38;
		GUI.Label(new Rect((mainPixelInDevicePixels.x + mainPixelInDevicePixels.width - textWidthTmp * mainPixelInDevicePixels.width / 940) * (1 / xResFactor), (Screen.height - mainPixelInDevicePixels.y - 245 * mainPixelInDevicePixels.height / 1250) * (1 / yResFactor), textWidthTmp, 60), level4HighScoreTmp + " W", guiFontStyleWhite);
	}

	/// <summary>
	/// Design resolution set in the constructor. It is used both to size the column and to scale
	/// the GUI matrix.
	/// </summary>
	private float nativeHorizontalResolution;
	private float nativeVerticalResolution;
	public Texture statsMainImg;
	public Texture backUnpressed;
	public Texture backPressed;
	public Texture leaderboardUnpressed;
	public Texture leaderboardPressed;
	public Texture shareUnpressed;
	public Texture sharePressed;
	public GameObject GridCaseImgGUIPrefab;
	public Transform buttonGUI;
	public Font textFont;
	public Font textBigFont;
	/// <summary>
	/// Screen x of the column's left edge, where the back and share buttons are placed.
	/// </summary>
	private float screenStartingX;
	/// <summary>
	/// Size of the 9:16 column that Awake computes, in real screen pixels.
	/// </summary>
	private float screenWidth;
	private float screenHeight;
	private GUIStyle guiFontStyleWhite;
	private GUIStyle guiBIGFontStyleWhite;
	private GameObject statsMain;
	/// <summary>
	/// OnGUI reads this panel's inset to place every score label.
	/// </summary>
	private GridCaseImgGUI statsMainScript;
	private Transform backButton;
	private ButtonGUI backButtonScript;
	private Transform shareButton;
	private ButtonGUI shareButtonScript;
	private Transform leaderboardButton;
	private ButtonGUI leaderboardButtonScript;
	private GameObject gameManager;
	/// <summary>
	/// Null until SetGameManager is called. OnGUI and all three handlers depend on it.
	/// </summary>
	private GameManager gameManagerScript;
}
