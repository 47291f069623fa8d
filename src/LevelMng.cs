/*
 * Runs one lab level. Awake builds the quit dialog, its Yes/No buttons, the close button, the
 * score screen and the final results overlay. Once SetGameManager and then SetIsRdyToLoadLevel
 * have been called, Update creates the level prefab chosen by LabNumber and LevelNumber and hands
 * it this object. Results come in through SetPointsInfo, which passes them to the score screen and
 * GameManager and updates records, the average and play counters. ShowScoreBoard and
 * NextButtonPressed use isInTest to choose the next screen. Update also polls taps and clicks that
 * open or close the quit dialog, which pauses the game through Time.timeScale.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LevelMng : MonoBehaviour {

	public Transform Lab1Lev1Mng;
	public Transform Lab1Lev2Mng;
	public Transform Lab1Lev3Mng;
	public Transform Lab1Lev4Mng;
	public Transform Lab2Lev1Mng;
	public Transform Lab2Lev2Mng;
	public Transform Lab2Lev3Mng;
	public Transform Lab2Lev4Mng;
	
	public Texture QuitDialog;
	public Texture QuitYesPressed;
	public Texture QuitYesUnpressed;
	public Texture QuitNoPressed;
	public Texture QuitNoUnpressed;
	
	public Transform buttonGUI;
	
	public GameObject GridCaseImgGUIPrefab;
	
	public Transform ScoreScreenMngGUI;
	public Transform FinalResultsGUI;
	
	public Texture closeButton;
	
	/// <summary>
	/// Reference portrait resolution; Awake fits a box with this 9:16 aspect inside the real screen
	/// and positions every overlay inside that box.
	/// </summary>
	private float nativeHorizontalResolution = 1080.0f;
	private float nativeVerticalResolution = 1920.0f;

	private GameObject QuitDialogGUI;
	private GridCaseImgGUI QuitDialogGUIScript;
	
	private Transform QuitYesGUI;
	private ButtonGUI QuitYesGUIScript;
	
	private Transform QuitNoGUI;
	private ButtonGUI QuitNoGUIScript;
	
	private Transform ScoreScreenMng;
	private ScoreScreenManager ScoreScreenMngScript;
	
	private Transform FinalResults;
	private ResultsMng FinalResultsScript;
	
	private GameObject closeButtonGUI;
	private GridCaseImgGUI closeButtonGUIScript;
	
	/// <summary>
	/// Defaults are lab 1, level 1, test mode, until the setters run.
	/// </summary>
	private int LabNumber = 1;
	private int LevelNumber = 1;
	private bool isInTest = true;
	private bool isLevelLoaded = false;
	/// <summary>
	/// Set by SetIsRdyToLoadLevel; together with isLevelLoaded it makes Update create the level
	/// prefab exactly once.
	/// </summary>
	private bool isReadyToLoadLevel = false;
	/// <summary>
	/// Level instance created in Update. ShowQuitDialog, HideQuitDialog and ShowScoreBoard
	/// dereference it, so they need the level to be loaded first.
	/// </summary>
	private Transform levelLoaded;
	
	
	private GameObject gameManager;
	private GameManager gameManagerScript;
	
	private float screenStartingX;
	private float screenWidth;
	private float screenHeight;
	
	private int amountOfTimesCorrect;
	private int amountOfTimesWrong;
	private int amountOfTimesBonus;
	
	private int amountOfPtsCorrect;
	private int amountOfPtsBonus;
	private int amountOfPtsTotal;
	
	//Get the highest local score by lab & level
	private int highestAllTimeLab1Lev1Score;
	private int highestAllTimeLab1Lev2Score;
	private int highestAllTimeLab1Lev3Score;
	private int highestAllTimeLab1Lev4Score;
	/// <summary>
	/// These cached records are filled only in SetIsRdyToLoadLevel, so the getters return values as
	/// of that call, not scores recorded later by SetPointsInfo.
	/// </summary>
	private int highestLab1Score;
	private int highestAllTimeLab2Lev1Score;
	private int highestAllTimeLab2Lev2Score;
	private int highestAllTimeLab2Lev3Score;
	private int highestAllTimeLab2Lev4Score;
	private int highestLab2Score;
	
	public virtual GameObject GetGameManager () {
		return gameManager;
	}
	
	/// <summary>
	/// Must run before SetIsRdyToLoadLevel, NextButtonPressed and SetPointsInfo, which all go
	/// through the cached gameManagerScript.
	/// </summary>
	public virtual void SetGameManager (GameObject tmpGameManager) {
		gameManager = tmpGameManager;
		gameManagerScript = (GameManager) gameManager.GetComponent(typeof(GameManager));
	}
	
	/// <summary>
	/// Reads the cached record. A lab other than 1 or 2, or a level outside 1 to 4, returns 0; for
	/// example (2, 3) gives the lab 2 level 3 record and (3, 1) gives 0.
	/// </summary>
	public virtual int GetHighestLevelScore (int labNumber, int levNumber) {
		int tmpHighestAllTimeScore = 0;
		switch(labNumber){
			case 1 :
				switch(levNumber){
					case 1 :
						tmpHighestAllTimeScore = highestAllTimeLab1Lev1Score;
						break;
					case 2 :
						tmpHighestAllTimeScore = highestAllTimeLab1Lev2Score;
						break;
					case 3 :
						tmpHighestAllTimeScore = highestAllTimeLab1Lev3Score;
						break;
					case 4 :
						tmpHighestAllTimeScore = highestAllTimeLab1Lev4Score;
						break;
				}
				break;
			case 2 :
				switch(levNumber){
					case 1 :
						tmpHighestAllTimeScore = highestAllTimeLab2Lev1Score;
						break;
					case 2 :
						tmpHighestAllTimeScore = highestAllTimeLab2Lev2Score;
						break;
					case 3 :
						tmpHighestAllTimeScore = highestAllTimeLab2Lev3Score;
						break;
					case 4 :
						tmpHighestAllTimeScore = highestAllTimeLab2Lev4Score;
						break;
				}
				break;

		}
		return tmpHighestAllTimeScore;
	}
	
	/// <summary>
	/// Labs other than 1 or 2 return 0.
	/// </summary>
	public virtual int GetHighestLabScore (int labNumber) {
		int tmpHighestAllTimeScore = 0;
		switch(labNumber){
			case 1 :
				tmpHighestAllTimeScore = highestLab1Score;
				break;
			case 2 :
				tmpHighestAllTimeScore = highestLab2Score;
				break;
		}
		return tmpHighestAllTimeScore;
	}
	
	public virtual void SetLabNumber (int tmpNumber) {
		LabNumber = tmpNumber;
	}
	
	/// <summary>
	/// Also sets the score screen's category label. Values outside 1 to 4 are stored but leave the
	/// label unchanged. This relies on ScoreScreenMngScript, which Awake creates.
	/// </summary>
	public virtual void SetLevelNumber (int tmpNumber) {
		LevelNumber = tmpNumber;
		switch (LevelNumber){
			case 1:
				ScoreScreenMngScript.setLevelTypeName("Memory");
				break;
			case 2:
				ScoreScreenMngScript.setLevelTypeName("Logic");
				break;
			case 3:
				ScoreScreenMngScript.setLevelTypeName("Calculation");
				break;
			case 4:
				ScoreScreenMngScript.setLevelTypeName("Visual");
				break;			
		}
	}

	public virtual int GetLevelNumber () {
		return LevelNumber;
	}

	public virtual int GetLabNumber () {
		return LabNumber;
	}
	
	public virtual bool GetIsInTest () {
		return isInTest;
	}
	
	public virtual void SetIsInTest (bool tmpBoolean) {
		isInTest = tmpBoolean;
	}

	/// <summary>
	/// Takes a snapshot of all eight level records and both lab records from the GameManager. It
	/// then gives this object to the score screen, through SendMessage, and to the final results so
	/// they can call back. Update creates the level on its next run.
	/// </summary>
	public virtual void SetIsRdyToLoadLevel () {
		isReadyToLoadLevel = true;
			
		highestAllTimeLab1Lev1Score = gameManagerScript.GetHighestLevelScore(1, 1);
		highestAllTimeLab1Lev2Score = gameManagerScript.GetHighestLevelScore(1, 2);
		highestAllTimeLab1Lev3Score = gameManagerScript.GetHighestLevelScore(1, 3);
		highestAllTimeLab1Lev4Score = gameManagerScript.GetHighestLevelScore(1, 4);
		highestLab1Score = gameManagerScript.GetHighestLabScore(1);
		
		highestAllTimeLab2Lev1Score = gameManagerScript.GetHighestLevelScore(2, 1);
		highestAllTimeLab2Lev2Score = gameManagerScript.GetHighestLevelScore(2, 2);
		highestAllTimeLab2Lev3Score = gameManagerScript.GetHighestLevelScore(2, 3);
		highestAllTimeLab2Lev4Score = gameManagerScript.GetHighestLevelScore(2, 4);
		highestLab2Score = gameManagerScript.GetHighestLabScore(2);
		
		ScoreScreenMng.gameObject.SendMessage("SetLevelManager", gameObject);
		FinalResultsScript.SetLevelManager(gameObject);
	}
	
	/// <summary>
	/// In test mode, levels 1 to 3 load the next level of the same lab; for example lab 2 level 3
	/// loads "Lab2Lev4". Level 4 swaps the per-level score screen for the final results. Outside
	/// test mode it returns to "MainScreen". A lab other than 1 or 2 at levels 1 to 3 does nothing.
	/// </summary>
	public virtual void NextButtonPressed() {
		if (isInTest){
			switch(LevelNumber){
				case 1:
					if(LabNumber == 1){
						gameManagerScript.LoadScene("Lab1Lev2");
					}
					else if (LabNumber == 2){
						gameManagerScript.LoadScene("Lab2Lev2");
					}
					break;
				case 2:
					if(LabNumber == 1){
						gameManagerScript.LoadScene("Lab1Lev3");
					}
					else if (LabNumber == 2){
						gameManagerScript.LoadScene("Lab2Lev3");
					}
					break;
				case 3:
					if(LabNumber == 1){
						gameManagerScript.LoadScene("Lab1Lev4");
					}
					else if (LabNumber == 2){
						gameManagerScript.LoadScene("Lab2Lev4");
					}
					break;
				case 4:
					ScoreScreenMngScript.HideScoreScreen();
					FinalResultsScript.SetLevelManager(gameObject);
					FinalResultsScript.StartCoroutine_Auto(FinalResultsScript.ShowScoreScreen());
					break;
			}
		} else {
			gameManagerScript.LoadScene("MainScreen");
		}
	}
	
	/// <summary>
	/// Expected layout: [0] correct points, [1] bonus points, [2] total points, [3] times correct,
	/// [4] times wrong, [5] bonus count; each is read as an int.
	/// </summary>
	public virtual void SetPointsInfo (UnityScript.Lang.Array ptsInfo) {
		amountOfPtsCorrect = (int) ptsInfo[0];
		amountOfPtsBonus = (int) ptsInfo[1];
		amountOfPtsTotal = (int) ptsInfo[2];
		
		amountOfTimesCorrect = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(ptsInfo[3]);
		amountOfTimesWrong = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(ptsInfo[4]);
		amountOfTimesBonus = (int) ptsInfo[5];
		
		ScoreScreenMngScript.SetPointsInfo(ptsInfo);
		// Every finished level reports its total points both as the current score for its level
		// number and as a candidate record.
		gameManagerScript.SetCurrentScore(LevelNumber, amountOfPtsTotal);
		
		gameManagerScript.SetHighestLevelScore(LabNumber, LevelNumber, amountOfPtsTotal);
		
		if(isInTest){
			if(LevelNumber == 4){
				//Set the highest lab score when the player is in test mode
				gameManagerScript.SetHighestLabScore(LabNumber);
			
				//Get avg score per run
				float tmpCurTotalScore = gameManagerScript.GetTotalCurrentScore();
				// Running mean over played test runs. With n runs, the new average is total/(n+1)
				// + oldAvg*n/(n+1). For example, n=3, old average 200, total 400 gives 100 + 150 =
				// 250, and the int cast truncates. This must happen before AddGamePlayed
				// increments n.
				float tmpOldValue = ((float)gameManagerScript.GetNumberOfGamesPlayed())/(gameManagerScript.GetNumberOfGamesPlayed()+1);
				float tmpCurValue = 1f/(gameManagerScript.GetNumberOfGamesPlayed()+1);
			
				gameManagerScript.SetAvgScorePerRun((int)(tmpCurTotalScore*tmpCurValue + gameManagerScript.GetAvgScorePerRun()*tmpOldValue));
			
				//Increment amount of games played
				gameManagerScript.AddGamePlayed();
			}
		}
		// Counts every finished level, whether or not the game is in test mode.
		gameManagerScript.AddCurrentGamePlayed();
		
		// Fires the rating prompt when the count reaches 2, 12, 22 and so on.
		if (gameManagerScript.GetCurrentGamePlayed() == 2 || (gameManagerScript.GetCurrentGamePlayed()-2)%10 == 0) {
			gameManagerScript.activateRateIt();
		}
		
		// Fires an interstitial every fifth finished level (5, 10, 15); the > 0 test excludes a
		// count of 0.
		if (gameManagerScript.GetCurrentGamePlayed() > 0 && gameManagerScript.GetCurrentGamePlayed()%5 == 0) {
			gameManagerScript.ActivateInterstitial();
		}
	}
	
	/// <summary>
	/// In portrait, the box takes the full screen width and a height of width*1920/1080; 720x1280
	/// gives 720x1280. In landscape it takes the full height; 1920x1080 gives width 607.5 and
	/// screenStartingX 960 - 303.75 = 656.25.
	/// </summary>
	public virtual void Awake() {
	
		if (Screen.width < Screen.height){ 
			screenWidth = nativeHorizontalResolution * (Screen.width / nativeHorizontalResolution);
			screenHeight = (nativeVerticalResolution/nativeHorizontalResolution) * screenWidth;
		} else {
			screenHeight = nativeVerticalResolution * (Screen.height / nativeVerticalResolution);
			screenWidth = (nativeHorizontalResolution/nativeVerticalResolution) * screenHeight;
		}
		
		screenStartingX = (Screen.width/2) - (screenWidth /2);
	
		QuitDialogGUI = (GameObject) Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position, GridCaseImgGUIPrefab.transform.rotation);
		QuitDialogGUIScript = (GridCaseImgGUI) QuitDialogGUI.GetComponent(typeof(GridCaseImgGUI));
		QuitDialogGUIScript.SetImg(QuitDialog);
		QuitDialogGUIScript.SetShowHideInterval(.2f);
		QuitDialogGUIScript.SetPositionZ(99);
		QuitDialogGUIScript.SetNoBumping();
		
		// The y offset 750 scales with screen height. The inset is first set with x 0 so
		// GetWidthInScreen can report the dialog's width, and then x is recomputed to center the
		// dialog in the box.
		Rect PixelInsetData = new Rect(0, (750 * (Screen.height / nativeVerticalResolution)), 940, 740);
		
		QuitDialogGUIScript.SetPixelInset(PixelInsetData);
		PixelInsetData.x = (screenStartingX + (screenWidth/2) - (QuitDialogGUIScript.GetWidthInScreen()/2));
		QuitDialogGUIScript.SetPixelInset(PixelInsetData);
		float quitDialogX = PixelInsetData.x;
		
		// The Yes button sits 10 px right of the dialog's left edge, slightly lower than the
		// dialog's top.
		QuitYesGUI = (Transform) Instantiate(buttonGUI, buttonGUI.position, buttonGUI.rotation);
		QuitYesGUIScript = (ButtonGUI) QuitYesGUI.GetComponent(typeof(ButtonGUI));
		QuitYesGUIScript.SetUnpressedImg(QuitYesUnpressed);
		QuitYesGUIScript.SetPressedImg(QuitYesPressed);
		QuitYesGUIScript.DoNotCenterX();
		QuitYesGUIScript.DoNotChangeOffset();
		QuitYesGUIScript.SetPositionZ(100);
		
		PixelInsetData = new Rect(PixelInsetData.x + 10, (760 * (Screen.height / nativeVerticalResolution)), 450, 200);
		QuitYesGUIScript.SetPixelInset(PixelInsetData);
		
		
		QuitNoGUI = (Transform) Instantiate(buttonGUI, buttonGUI.position, buttonGUI.rotation);
		QuitNoGUIScript = (ButtonGUI) QuitNoGUI.GetComponent(typeof(ButtonGUI));
		QuitNoGUIScript.SetUnpressedImg(QuitNoUnpressed);
		QuitNoGUIScript.SetPressedImg(QuitNoPressed);
		QuitNoGUIScript.DoNotCenterX();
		QuitNoGUIScript.DoNotChangeOffset();
		QuitNoGUIScript.SetPositionZ(100);
		
		PixelInsetData = new Rect(0, (760 * (Screen.height / nativeVerticalResolution)), 450, 200);
		QuitNoGUIScript.SetPixelInset(PixelInsetData);
		// The No button's right edge lines up with the dialog's right edge, using both widths
		// measured after their first insets.
		PixelInsetData.x = quitDialogX + QuitDialogGUIScript.GetWidthInScreen() - QuitNoGUIScript.GetWidthInScreen();
		QuitNoGUIScript.SetPixelInset(PixelInsetData);
		
		closeButtonGUI = (GameObject) Instantiate(GridCaseImgGUIPrefab, GridCaseImgGUIPrefab.transform.position, GridCaseImgGUIPrefab.transform.rotation);
		closeButtonGUIScript = (GridCaseImgGUI) closeButtonGUI.GetComponent(typeof(GridCaseImgGUI));
		closeButtonGUIScript.SetImg(closeButton);
		closeButtonGUIScript.SetShowHideInterval(.01f);
		
		// The close button sits near the top, 5 px inside the box's right edge. It is shown at
		// once and is the only overlay Awake shows.
		PixelInsetData = new Rect(0, (1800 * (Screen.height / nativeVerticalResolution)), 107, 103);
		closeButtonGUIScript.SetPixelInset(PixelInsetData);
		PixelInsetData.x = (screenStartingX + screenWidth - closeButtonGUIScript.GetWidthInScreen() - 5);
		closeButtonGUIScript.SetPixelInset(PixelInsetData);
		
		closeButtonGUIScript.ShowImg();
		
		// Both screens are created here so SetLevelNumber, SetIsRdyToLoadLevel and the quit dialog
		// handlers can use their scripts.
		ScoreScreenMng = (Transform) Instantiate(ScoreScreenMngGUI, ScoreScreenMngGUI.position, ScoreScreenMngGUI.rotation);
		ScoreScreenMngScript = (ScoreScreenManager) ScoreScreenMng.GetComponent(typeof(ScoreScreenManager));
		
		FinalResults = (Transform) Instantiate(FinalResultsGUI, FinalResultsGUI.position, FinalResultsGUI.rotation);
		FinalResultsScript = (ResultsMng) FinalResults.GetComponent(typeof(ResultsMng));
	}
	
	/// <summary>
	/// Tells the level (if active), the score screen and the results that the dialog is open. It
	/// then shows the dialog and then the buttons 0.15 s apart. Time.timeScale is set to 0 only
	/// after both waits, because WaitForSeconds uses scaled time and would never finish once time
	/// is frozen.
	/// </summary>
	public virtual IEnumerator ShowQuitDialog () {
		if(levelLoaded.gameObject.active)
			levelLoaded.gameObject.SendMessage("QuitDialogOpen");
		ScoreScreenMngScript.QuitDialogOpen();
		FinalResultsScript.QuitDialogOpen();
		
		QuitDialogGUIScript.ShowImg();
		
		yield return new WaitForSeconds(.15f);
		
		QuitYesGUIScript.ShowImg();
		QuitNoGUIScript.ShowImg();
		
		yield return new WaitForSeconds(.15f);
		
		Time.timeScale = 0;
	}
	
	/// <summary>
	/// Update restores Time.timeScale to 1 before starting this. Otherwise the 0.1 s wait would
	/// never end and the dialog would stay up.
	/// </summary>
	public virtual IEnumerator HideQuitDialog () {
		
		QuitYesGUIScript.HideImg();
		QuitNoGUIScript.HideImg();
		
		yield return new WaitForSeconds(.1f);
		
		QuitDialogGUIScript.HideImg();
		if(levelLoaded.gameObject.active)
			levelLoaded.gameObject.SendMessage("QuitDialogClosed");
		ScoreScreenMngScript.QuitDialogClosed();
		FinalResultsScript.QuitDialogClosed();
		
	}
	
	/// <summary>
	/// Deactivates the level instance, which stops ShowQuitDialog and HideQuitDialog from messaging
	/// it. Test mode shows the per-level score screen; otherwise it goes straight to the final
	/// results.
	/// </summary>
	public virtual void ShowScoreBoard () {
		levelLoaded.gameObject.active = false;
		if (isInTest) {
			ScoreScreenMngScript.StartCoroutine_Auto(ScoreScreenMngScript.ShowScoreScreen());
		} else {
			//Go Show Score board;
			FinalResultsScript.SetLevelManager(gameObject);
			FinalResultsScript.StartCoroutine_Auto(FinalResultsScript.ShowScoreScreen());
		}
	}
	
	public virtual void Update () {
		Touch TouchInfos = new Touch();
		
		// Needs lab 1 or 2 and level 1 to 4, because the instance is messaged right after the
		// switch.
		if(isReadyToLoadLevel && !isLevelLoaded){
			switch(LevelNumber){
				case 1:
					if(LabNumber == 1){
						levelLoaded = (Transform) Instantiate(Lab1Lev1Mng, Lab1Lev1Mng.position, Lab1Lev1Mng.rotation);
					}
					else if (LabNumber == 2){
						levelLoaded = (Transform) Instantiate(Lab2Lev1Mng, Lab2Lev1Mng.position, Lab2Lev1Mng.rotation);
					}
					break;
				case 2:
					if(LabNumber == 1){
						levelLoaded = (Transform) Instantiate(Lab1Lev2Mng, Lab1Lev2Mng.position, Lab1Lev2Mng.rotation);
					}
					else if (LabNumber == 2){
						levelLoaded = (Transform) Instantiate(Lab2Lev2Mng, Lab2Lev2Mng.position, Lab2Lev2Mng.rotation);
					}
					break;
				case 3:
					if(LabNumber == 1){
						levelLoaded = (Transform) Instantiate(Lab1Lev3Mng, Lab1Lev3Mng.position, Lab1Lev3Mng.rotation);
					}
					else if (LabNumber == 2){
						levelLoaded = (Transform) Instantiate(Lab2Lev3Mng, Lab2Lev3Mng.position, Lab2Lev3Mng.rotation);
					}
					break;
				case 4:
					if(LabNumber == 1){
						levelLoaded = (Transform) Instantiate(Lab1Lev4Mng, Lab1Lev4Mng.position, Lab1Lev4Mng.rotation);
					}
					else if (LabNumber == 2){
						levelLoaded = (Transform) Instantiate(Lab2Lev4Mng, Lab2Lev4Mng.position, Lab2Lev4Mng.rotation);
					}
					break;			
			}
			
			// Marking the level loaded right away keeps later frames from creating it again.
			levelLoaded.gameObject.SendMessage("SetLevelManager", gameObject);
			isLevelLoaded = true;
		}
		
		// Only the first touch is handled, and only on the frame it ends. Yes leaves for the main
		// screen and unfreezes time. No unfreezes time before hiding. The close button opens the
		// dialog only while the dialog is hidden.
		if (Input.touchCount > 0) {
			TouchInfos = Input.touches[0];
			if(TouchInfos.phase == TouchPhase.Ended){
				if(QuitYesGUIScript.IsShowing()){
					if(QuitYesGUIScript.isClickInImage(TouchInfos.position.x, TouchInfos.position.y)){
						gameManagerScript.LoadScene("MainScreen");
						Time.timeScale = 1;
					}
				}
				if(QuitNoGUIScript.IsShowing()){
					if(QuitNoGUIScript.isClickInImage(TouchInfos.position.x, TouchInfos.position.y)){
						Time.timeScale = 1;
						StartCoroutine_Auto(HideQuitDialog());
					}
				}
				if(!QuitDialogGUIScript.IsShowing() && closeButtonGUIScript.isClickInImage(TouchInfos.position.x, TouchInfos.position.y)) {
					StartCoroutine_Auto(ShowQuitDialog());
				}
			}
		}
		
		if(Input.GetMouseButtonUp(0)){
			// Skipped while any touch is present, so a tap is handled only by the touch branch
			// above.
			if(Input.touchCount == 0){
				if(QuitYesGUIScript.IsShowing()){
					if(QuitYesGUIScript.isClickInImage(Input.mousePosition.x, Input.mousePosition.y)){
						gameManagerScript.LoadScene("MainScreen");
						Time.timeScale = 1;
					}
				}
				if(QuitNoGUIScript.IsShowing()){
					if(QuitNoGUIScript.isClickInImage(Input.mousePosition.x, Input.mousePosition.y)){
						Time.timeScale = 1;
						StartCoroutine_Auto(HideQuitDialog());
					}
				}
				if(!QuitDialogGUIScript.IsShowing() && closeButtonGUIScript.isClickInImage(Input.mousePosition.x, Input.mousePosition.y)) {
					StartCoroutine_Auto(ShowQuitDialog());
				}
			}
		}
		
	}
}
