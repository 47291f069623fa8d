/*
 * Builds and runs the main menu screen: Awake clones two prefab templates into five buttons and a
 * set of image widgets, sizes them against a 1080x1920 portrait reference, and starts ShowImages
 * to reveal them in a staggered order. Each frame, Update hit-tests the first touch or the mouse
 * through ImageClicked. It sends presses to ManageClickActionDown and releases to
 * ManageClickActionUp, keeps the sound and music cross overlays in step with the game manager, and
 * polls for the rate prompt. While that prompt is up, menu input is ignored and OnGUI draws two
 * invisible buttons over it. Releasing start, training or stats runs a coroutine that hides the
 * buttons and then loads the next scene through the game manager, so SetGameManager must have been
 * called before any of this input arrives.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class MainScreenMng : MonoBehaviour
{
    /// <summary>
    /// Template for the five menu buttons; Awake clones it once per button and configures each
    /// clone through its ButtonGUI component.
    /// </summary>
    public Transform buttonGUI;
    /// <summary>
    /// Template for every image widget (icons, title, crosses, rate prompt); each clone is driven
    /// through its GridCaseImgGUI component.
    /// </summary>
    public Transform imgGUI;
    /// <summary>
    /// Pressed and unpressed textures are handed in pairs to the matching button clone in Awake.
    /// </summary>
    public Texture startTestUnpressed;
    public Texture startTestPressed;
    public Texture statsUnpressed;
    public Texture statsPressed;
    public Texture creditsUnpressed;
    public Texture creditsPressed;
    public Texture trainingUnpressed;
    public Texture trainingPressed;
    public Texture exitUnpressed;
    public Texture exitPressed;
    public Texture twitterIcon;
    public Texture facebookIcon;
    public Texture soundIcon;
    public Texture musicIcon;
    public Texture BrainLabTitle;
    /// <summary>
    /// Cross texture drawn on the music or sound icon's rect while that channel is off.
    /// </summary>
    public Texture xImg;
    public AudioSource buttonPressed;
    public Texture gameCenter;
    public Texture scoreloop;
    public Texture rateItImg;
    public Texture removeAds;
    public Texture heyzapCheckin;
    /// <summary>
    /// Each Transform below is a clone created in Awake, paired with the component fetched from it;
    /// the rest of the class only talks to the component.
    /// </summary>
    private Transform RateItGUI;
    private GridCaseImgGUI RateItGUIScript;
    private Transform removeAdsGUI;
    private GridCaseImgGUI removeAdsGUIScript;
    private Transform instantiatedStartGUI;
    private ButtonGUI instantiatedStartGUIScript;
    private Transform instantiatedTrainingGUI;
    private ButtonGUI instantiatedTrainingGUIScript;
    private Transform instantiatedStatsGUI;
    private ButtonGUI instantiatedStatsGUIScript;
    private Transform instantiatedCreditsGUI;
    private ButtonGUI instantiatedCreditsGUIScript;
    private Transform instantiatedExitGUI;
    private ButtonGUI instantiatedExitGUIScript;
    private Transform InstantiatedTwitterIcon;
    private GridCaseImgGUI InstantiatedTwitterIconScript;
    private Transform InstantiatedFacebookIcon;
    private GridCaseImgGUI InstantiatedFacebookIconScript;
    private Transform InstantiatedSocialIcon;
    private GridCaseImgGUI InstantiatedSocialIconScript;
    private Transform InstantiatedSoundIcon;
    private GridCaseImgGUI InstantiatedSoundIconScript;
    private Transform InstantiatedSoundDisabledIcon;
    private GridCaseImgGUI InstantiatedSoundDisabledIconScript;
    private Transform InstantiatedMusicIcon;
    private GridCaseImgGUI InstantiatedMusicIconScript;
    private Transform InstantiatedMusicDisabledIcon;
    private GridCaseImgGUI InstantiatedMusicDisabledIconScript;
    private Transform InstantiatedBrainLabTitle;
    private GridCaseImgGUI InstantiatedBrainLabTitleScript;
    private Transform InstantiatedHeyzapBtn;
    private GridCaseImgGUI InstantiatedHeyzapBtnScript;
    /// <summary>
    /// Reference layout size in pixels, portrait, set in the constructor; several y offsets in
    /// Awake are scaled from the vertical value.
    /// </summary>
    private float nativeHorizontalResolution;
    private float nativeVerticalResolution;
    /// <summary>
    /// Left edge and size of the 9:16 area fitted into the real screen in Awake; right-aligned
    /// widgets are placed against screenStartingX + screenWidth.
    /// </summary>
    private float screenStartingX;
    private float screenWidth;
    private float screenHeight;
    /// <summary>
    /// Copy of the touch that last began or ended, read by ImageClicked when it is asked for touch
    /// coordinates.
    /// </summary>
    private Touch lastTouch;
    private GameObject gameManager;
    private GameManager gameManagerScript;
    /// <summary>
    /// True while the rate prompt is on screen; it blocks menu click handling in Update and enables
    /// the overlay buttons in OnGUI.
    /// </summary>
    private bool showingRateIt = false;
    /// <summary>
    /// Set once the prompt has been shown, which stops Update from calling showRateIt again.
    /// </summary>
    private bool hasShownRateIt = false;
    /// <summary>
    /// Sets the reference resolution before Awake reads it.
    /// </summary>
    public MainScreenMng()
    {
        nativeHorizontalResolution = 1080;
        nativeVerticalResolution = 1920;
    }
    /// <summary>
    /// Stores the manager object and caches its GameManager component; the click handlers and the
    /// scene-change coroutines call through gameManagerScript without a null check, so this must
    /// run before input is handled.
    /// </summary>
    public virtual void SetGameManager(GameObject tmpGameManager)
    {
        gameManager = tmpGameManager;
        gameManagerScript = (GameManager)gameManager.GetComponent(typeof(GameManager));
    }
    public virtual void Awake()
    {
        // Fits a 1080:1920 area into the screen. Portrait keeps the full width: a 720x1280 screen
        // gives screenWidth 1080*(720/1080)=720 and screenHeight 1920/1080*720=1280.
        if (Screen.width < Screen.height)
        {
            screenWidth = nativeHorizontalResolution * (Screen.width / nativeHorizontalResolution);
            screenHeight = nativeVerticalResolution / nativeHorizontalResolution * screenWidth;
        }
        else
        {
            // Landscape keeps the full height: a 1920x1080 screen gives screenHeight 1080 and
            // screenWidth 1080/1920*1080=607.5.
            screenHeight = nativeVerticalResolution * (Screen.height / nativeVerticalResolution);
            screenWidth = nativeHorizontalResolution / nativeVerticalResolution * screenHeight;
        }
        // Centres the area horizontally: 960-303.75=656.25 for the landscape example, 0 for the
        // portrait one. Screen.width / 2 is integer division, so an odd width drops half a pixel.
        screenStartingX = Screen.width / 2 - screenWidth / 2;
        // All five buttons share one template; each clone gets its own textures, timing, showing
        // type and inset below.
        instantiatedStartGUI = (Transform)Instantiate(buttonGUI, buttonGUI.position, buttonGUI.rotation);
        instantiatedStartGUIScript = (ButtonGUI)instantiatedStartGUI.GetComponent(typeof(ButtonGUI));
        instantiatedTrainingGUI = (Transform)Instantiate(buttonGUI, buttonGUI.position, buttonGUI.rotation);
        instantiatedTrainingGUIScript = (ButtonGUI)instantiatedTrainingGUI.GetComponent(typeof(ButtonGUI));
        instantiatedStatsGUI = (Transform)Instantiate(buttonGUI, buttonGUI.position, buttonGUI.rotation);
        instantiatedStatsGUIScript = (ButtonGUI)instantiatedStatsGUI.GetComponent(typeof(ButtonGUI));
        instantiatedCreditsGUI = (Transform)Instantiate(buttonGUI, buttonGUI.position, buttonGUI.rotation);
        instantiatedCreditsGUIScript = (ButtonGUI)instantiatedCreditsGUI.GetComponent(typeof(ButtonGUI));
        instantiatedExitGUI = (Transform)Instantiate(buttonGUI, buttonGUI.position, buttonGUI.rotation);
        instantiatedExitGUIScript = (ButtonGUI)instantiatedExitGUI.GetComponent(typeof(ButtonGUI));
        instantiatedStartGUIScript.SetUnpressedImg(startTestUnpressed);
        instantiatedStartGUIScript.SetPressedImg(startTestPressed);
        instantiatedTrainingGUIScript.SetUnpressedImg(trainingUnpressed);
        instantiatedTrainingGUIScript.SetPressedImg(trainingPressed);
        instantiatedStatsGUIScript.SetUnpressedImg(statsUnpressed);
        instantiatedStatsGUIScript.SetPressedImg(statsPressed);
        instantiatedCreditsGUIScript.SetUnpressedImg(creditsUnpressed);
        instantiatedCreditsGUIScript.SetPressedImg(creditsPressed);
        instantiatedExitGUIScript.SetUnpressedImg(exitUnpressed);
        instantiatedExitGUIScript.SetPressedImg(exitPressed);
        instantiatedStartGUIScript.SetShowHideInterval(0.3f);
        instantiatedTrainingGUIScript.SetShowHideInterval(0.3f);
        instantiatedStatsGUIScript.SetShowHideInterval(0.3f);
        instantiatedCreditsGUIScript.SetShowHideInterval(0.3f);
        instantiatedExitGUIScript.SetShowHideInterval(0.3f);
        instantiatedStartGUIScript.SetImgShowingType("falling");
        instantiatedTrainingGUIScript.SetImgShowingType("falling");
        instantiatedStatsGUIScript.SetImgShowingType("falling");
        instantiatedCreditsGUIScript.SetImgShowingType("falling");
        instantiatedExitGUIScript.SetImgShowingType("falling");
        // Button insets are in reference pixels with y counted from the bottom: start at 1050,
        // then training 850, stats 650, and credits and exit both at 450.
        instantiatedStartGUIScript.SetPixelInset(new Rect(0, 1050, 720, 200));
        instantiatedTrainingGUIScript.SetPixelInset(new Rect(0, 850, 460, 150));
        instantiatedStatsGUIScript.SetPixelInset(new Rect(0, 650, 460, 150));
        instantiatedCreditsGUIScript.SetPixelInset(new Rect(0, 450, 460, 150));
        instantiatedExitGUIScript.SetPixelInset(new Rect(0, 450, 460, 150));
        InstantiatedFacebookIcon = (Transform)Instantiate(imgGUI, imgGUI.position, imgGUI.rotation);
        InstantiatedFacebookIconScript = (GridCaseImgGUI)InstantiatedFacebookIcon.GetComponent(typeof(GridCaseImgGUI));
        InstantiatedFacebookIconScript.SetImg(facebookIcon);
        InstantiatedFacebookIconScript.SetShowHideInterval(0.01f);
        // Y is scaled by Screen.height/1920, e.g. 250*(1280/1920)≈166.7 on a 1280-high screen. The
        // inset is applied once with x 0 so GetWidthInScreen is read for this size, then again
        // with the right-aligned x.
        Rect FacebookIconPixelInset = new Rect(0, 250 * (Screen.height / nativeVerticalResolution), 130, 130);
        InstantiatedFacebookIconScript.SetPixelInset(FacebookIconPixelInset);
        // Right-aligns the icon inside the fitted area with a 5 px margin.
        FacebookIconPixelInset.x = screenStartingX + screenWidth - InstantiatedFacebookIconScript.GetWidthInScreen() - 5;
        InstantiatedFacebookIconScript.SetPixelInset(FacebookIconPixelInset);
        InstantiatedTwitterIcon = (Transform)Instantiate(imgGUI, imgGUI.position, imgGUI.rotation);
        InstantiatedTwitterIconScript = (GridCaseImgGUI)InstantiatedTwitterIcon.GetComponent(typeof(GridCaseImgGUI));
        InstantiatedTwitterIconScript.SetImg(twitterIcon);
        InstantiatedTwitterIconScript.SetShowHideInterval(0.01f);
        Rect TwitterIconPixelInset = new Rect(0, 250 * (Screen.height / nativeVerticalResolution), 130, 130);
        InstantiatedTwitterIconScript.SetPixelInset(TwitterIconPixelInset);
        // Places this icon just left of the facebook one: both widths plus a 15 px margin are
        // taken from the right edge, so the facebook inset must already be final.
        TwitterIconPixelInset.x = screenStartingX + screenWidth - InstantiatedTwitterIconScript.GetWidthInScreen() - InstantiatedFacebookIconScript.GetWidthInScreen() - 15;
        InstantiatedTwitterIconScript.SetPixelInset(TwitterIconPixelInset);
        InstantiatedSocialIcon = (Transform)Instantiate(imgGUI, imgGUI.position, imgGUI.rotation);
        InstantiatedSocialIconScript = (GridCaseImgGUI)InstantiatedSocialIcon.GetComponent(typeof(GridCaseImgGUI));
        InstantiatedSocialIconScript.SetImg(gameCenter);
        InstantiatedSocialIconScript.SetImg(scoreloop);
        InstantiatedSocialIconScript.SetShowHideInterval(0.01f);
        // This icon is left-aligned 20 px in from the fitted area, so its x is known up front and
        // one SetPixelInset is enough.
        Rect SocialIconPixelInset = new Rect(screenStartingX + 20, 250 * (Screen.height / nativeVerticalResolution), 130, 130);
        InstantiatedSocialIconScript.SetPixelInset(SocialIconPixelInset);
        InstantiatedMusicIcon = (Transform)Instantiate(imgGUI, imgGUI.position, imgGUI.rotation);
        InstantiatedMusicIconScript = (GridCaseImgGUI)InstantiatedMusicIcon.GetComponent(typeof(GridCaseImgGUI));
        InstantiatedMusicIconScript.SetImg(musicIcon);
        InstantiatedMusicIconScript.SetShowHideInterval(0.01f);
        // Top row: music sits at the left edge plus 5 px, on the scaled y of 1770.
        Rect MusicIconPixelInset = new Rect(0, 1770 * (Screen.height / nativeVerticalResolution), 130, 130);
        InstantiatedMusicIconScript.SetPixelInset(MusicIconPixelInset);
        MusicIconPixelInset.x = screenStartingX + 5;
        InstantiatedMusicIconScript.SetPixelInset(MusicIconPixelInset);
        // The cross is cloned one unit further along z, given z 10 and the same rect as the music
        // icon; Update shows it only while music is off.
        InstantiatedMusicDisabledIcon = (Transform)Instantiate(imgGUI, imgGUI.position + new Vector3(0, 0, 1), imgGUI.rotation);
        InstantiatedMusicDisabledIconScript = (GridCaseImgGUI)InstantiatedMusicDisabledIcon.GetComponent(typeof(GridCaseImgGUI));
        InstantiatedMusicDisabledIconScript.SetImg(xImg);
        InstantiatedMusicDisabledIconScript.SetShowHideInterval(0.01f);
        InstantiatedMusicDisabledIconScript.SetPositionZ(10);
        Rect MusicDisabledIconPixelInset = new Rect(0, 1770 * (Screen.height / nativeVerticalResolution), 130, 130);
        InstantiatedMusicDisabledIconScript.SetPixelInset(MusicDisabledIconPixelInset);
        MusicDisabledIconPixelInset.x = screenStartingX + 5;
        InstantiatedMusicDisabledIconScript.SetPixelInset(MusicDisabledIconPixelInset);
        InstantiatedSoundIcon = (Transform)Instantiate(imgGUI, imgGUI.position, imgGUI.rotation);
        InstantiatedSoundIconScript = (GridCaseImgGUI)InstantiatedSoundIcon.GetComponent(typeof(GridCaseImgGUI));
        InstantiatedSoundIconScript.SetImg(soundIcon);
        InstantiatedSoundIconScript.SetShowHideInterval(0.01f);
        Rect SoundIconPixelInset = new Rect(0, 1770 * (Screen.height / nativeVerticalResolution), 130, 130);
        InstantiatedSoundIconScript.SetPixelInset(SoundIconPixelInset);
        // Sound sits right of music, offset by music's width plus 15 px, so the music inset must
        // be final before this line.
        SoundIconPixelInset.x = screenStartingX + 15 + InstantiatedMusicIconScript.GetWidthInScreen();
        InstantiatedSoundIconScript.SetPixelInset(SoundIconPixelInset);
        InstantiatedSoundDisabledIcon = (Transform)Instantiate(imgGUI, imgGUI.position + new Vector3(0, 0, 1), imgGUI.rotation);
        InstantiatedSoundDisabledIconScript = (GridCaseImgGUI)InstantiatedSoundDisabledIcon.GetComponent(typeof(GridCaseImgGUI));
        InstantiatedSoundDisabledIconScript.SetImg(xImg);
        InstantiatedSoundDisabledIconScript.SetShowHideInterval(0.01f);
        InstantiatedSoundDisabledIconScript.SetPositionZ(10);
        Rect SoundDisabledIconPixelInset = new Rect(0, 1770 * (Screen.height / nativeVerticalResolution), 130, 130);
        InstantiatedSoundDisabledIconScript.SetPixelInset(SoundDisabledIconPixelInset);
        SoundDisabledIconPixelInset.x = screenStartingX + 15 + InstantiatedMusicIconScript.GetWidthInScreen();
        InstantiatedSoundDisabledIconScript.SetPixelInset(SoundDisabledIconPixelInset);
        removeAdsGUI = (Transform)Instantiate(imgGUI, imgGUI.position + new Vector3(0, 0, 1), imgGUI.rotation);
        removeAdsGUIScript = (GridCaseImgGUI)removeAdsGUI.GetComponent(typeof(GridCaseImgGUI));
        removeAdsGUIScript.SetImg(removeAds);
        removeAdsGUIScript.SetShowHideInterval(0.01f);
        removeAdsGUIScript.SetPositionZ(10);
        // Remove-ads banner, 618x110 on the top row, right-aligned with a 15 px margin.
        Rect removeAdsPixelInset = new Rect(0, 1770 * (Screen.height / nativeVerticalResolution), 618, 110);
        removeAdsGUIScript.SetPixelInset(removeAdsPixelInset);
        removeAdsPixelInset.x = screenStartingX + screenWidth - removeAdsGUIScript.GetWidthInScreen() - 15;
        removeAdsGUIScript.SetPixelInset(removeAdsPixelInset);
        InstantiatedBrainLabTitle = (Transform)Instantiate(imgGUI, imgGUI.position, imgGUI.rotation);
        InstantiatedBrainLabTitleScript = (GridCaseImgGUI)InstantiatedBrainLabTitle.GetComponent(typeof(GridCaseImgGUI));
        InstantiatedBrainLabTitleScript.SetImg(BrainLabTitle);
        InstantiatedBrainLabTitleScript.SetShowHideInterval(0.01f);
        Rect BrainLabTitlePixelInset = new Rect(0, 1300 * (Screen.height / nativeVerticalResolution), 900, 387);
        InstantiatedBrainLabTitleScript.SetPixelInset(BrainLabTitlePixelInset);
        // The title is centred on the whole screen width; because the fitted area is itself
        // centred, this matches the centre of that area.
        BrainLabTitlePixelInset.x = Screen.width / 2 - InstantiatedBrainLabTitleScript.GetWidthInScreen() / 2;
        InstantiatedBrainLabTitleScript.SetPixelInset(BrainLabTitlePixelInset);
        RateItGUI = (Transform)Instantiate(imgGUI, imgGUI.position, imgGUI.rotation);
        RateItGUIScript = (GridCaseImgGUI)RateItGUI.GetComponent(typeof(GridCaseImgGUI));
        RateItGUIScript.SetImg(rateItImg);
        RateItGUIScript.SetShowHideInterval(0.01f);
        // ShowImages does not reveal this prompt; only showRateIt does.
        RateItGUIScript.SetCenterX();
        RateItGUIScript.SetCenterY();
        RateItGUIScript.SetPositionZ(11);
        Rect rateItGuiPixelInset = new Rect(0, 0, 993, 1046);
        RateItGUIScript.SetPixelInset(rateItGuiPixelInset);
        // Adds a shift of 40*(width/1046) to the centred x; at an on-screen width of 993 that is
        // about 38 px.
        rateItGuiPixelInset.x = screenStartingX + screenWidth / 2 - RateItGUIScript.GetWidthInScreen() / 2 + 40 * (RateItGUIScript.GetWidthInScreen() / 1046);
        RateItGUIScript.SetPixelInset(rateItGuiPixelInset);
        InstantiatedHeyzapBtn = (Transform)Instantiate(imgGUI, imgGUI.position, imgGUI.rotation);
        InstantiatedHeyzapBtnScript = (GridCaseImgGUI)InstantiatedHeyzapBtn.GetComponent(typeof(GridCaseImgGUI));
        InstantiatedHeyzapBtnScript.SetImg(heyzapCheckin);
        InstantiatedHeyzapBtnScript.SetShowHideInterval(0.01f);
        InstantiatedHeyzapBtnScript.SetCenterX();
        InstantiatedHeyzapBtnScript.SetPositionZ(11);
        // The check-in button is centred by SetCenterX and placed on the scaled y of 235.
        Rect heyzapBtnPixelInset = new Rect(0, 235 * (Screen.height / nativeVerticalResolution), 350, 155);
        InstantiatedHeyzapBtnScript.SetPixelInset(heyzapBtnPixelInset);
        // Started only after every widget exists, since ShowImages calls into each script field.
        StartCoroutine_Auto(ShowImages());
    }
    public virtual IEnumerator ShowImages()
    {
        // Reveal order: after 0.1 s, the icons, title and exit appear together, then stats,
        // training and start follow at 0.1 s steps, and the check-in button comes last, about 0.5
        // s after start.
        yield return new WaitForSeconds(0.1f);
        InstantiatedTwitterIconScript.ShowImg();
        InstantiatedFacebookIconScript.ShowImg();
        InstantiatedSocialIconScript.ShowImg();
        InstantiatedBrainLabTitleScript.ShowImg();
        InstantiatedMusicIconScript.ShowImg();
        InstantiatedSoundIconScript.ShowImg();
        removeAdsGUIScript.ShowImg();
        instantiatedExitGUIScript.ShowImg();
        yield return new WaitForSeconds(0.1f);
        instantiatedStatsGUIScript.ShowImg();
        yield return new WaitForSeconds(0.1f);
        instantiatedTrainingGUIScript.ShowImg();
        yield return new WaitForSeconds(0.1f);
        instantiatedStartGUIScript.ShowImg();
        yield return new WaitForSeconds(0.1f);
        InstantiatedHeyzapBtnScript.ShowImg();
    }
    public virtual void Update()
    {
        // Stays empty when nothing was hit or no press or release happened this frame; the
        // handlers treat empty as no action.
        string imageClicked = string.Empty;
        Touch testTouch = default(Touch);
        if (Input.touchCount > 0)
        {
            testTouch = Input.touches[0];
            // Only begin and end phases are hit-tested; moved and stationary touches leave
            // imageClicked empty.
            if (testTouch.phase == TouchPhase.Began || testTouch.phase == TouchPhase.Ended)
            {
                lastTouch = testTouch;
                imageClicked = ImageClicked(true);
            }
        }
        // Mouse positions are hit-tested only while no touch is active, so a touch result from
        // above is not overwritten.
        if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonUp(0))
            if (Input.touchCount == 0)
                imageClicked = ImageClicked(false);
        // While the rate prompt is up, presses and releases are not handled here; OnGUI takes that
        // input instead.
        if (!showingRateIt)
        {
            // Press actions (links, toggles, purchase) fire on the down event, menu navigation on
            // the up event.
            if (Input.GetMouseButtonDown(0) || Input.touchCount > 0 && testTouch.phase == TouchPhase.Began)
                ManageClickActionDown(imageClicked);
            if (Input.GetMouseButtonUp(0) || testTouch.phase == TouchPhase.Ended)
                ManageClickActionUp(imageClicked);
        }
        // Each frame the crosses are synced to the manager's flags, so a change made elsewhere
        // still shows here; the IsShowing checks keep ShowImg and HideImg from being called every
        // frame.
        if (gameManagerScript)
        {
            if (gameManagerScript.GetIsSoundOn())
            {
                if (InstantiatedSoundDisabledIconScript.IsShowing()) InstantiatedSoundDisabledIconScript.HideImg();
            }
            else if (!InstantiatedSoundDisabledIconScript.IsShowing())
                InstantiatedSoundDisabledIconScript.ShowImg();
            if (gameManagerScript.GetIsMusicOn())
            {
                if (InstantiatedMusicDisabledIconScript.IsShowing()) InstantiatedMusicDisabledIconScript.HideImg();
            }
            else if (!InstantiatedMusicDisabledIconScript.IsShowing())
                InstantiatedMusicDisabledIconScript.ShowImg();
        }
        // Polls each frame until the prompt has been shown once.
        if (!hasShownRateIt) showRateIt();
    }
    /// <summary>
    /// Consumes the manager's activation flag by deactivating it, then shows the prompt only if the
    /// manager has no record of it being shown; hasShownRateIt is set only in that branch.
    /// </summary>
    public virtual void showRateIt()
    {
        if (gameManagerScript)
        {
            if (gameManagerScript.isRateItActivated())
            {
                gameManagerScript.deactivateRateIt();
                if (!gameManagerScript.getHasShownRateIt())
                {
                    hasShownRateIt = true;
                    RateItGUIScript.ShowImg();
                    showingRateIt = true;
                }
            }
        }
    }
    /// <summary>
    /// Hit-tests one point in screen pixels against every clickable widget. Tests run in order and
    /// later matches overwrite earlier ones, so where rects overlap the widget tested last wins:
    /// credits and exit share an inset, so a hit there returns exit. Returns empty when nothing
    /// matches.
    /// </summary>
    public virtual string ImageClicked(bool isTouch)
    {
        string clickedImage = string.Empty;
        float x = 0;
        float y = 0;
        if (isTouch)
        {
            x = lastTouch.position.x;
            y = lastTouch.position.y;
        }
        else
        {
            x = Input.mousePosition.x;
            y = Input.mousePosition.y;
        }
        if (instantiatedStartGUIScript.isClickInImage(x, y)) clickedImage = "starttest";
        if (instantiatedTrainingGUIScript.isClickInImage(x, y)) clickedImage = "training";
        if (instantiatedStatsGUIScript.isClickInImage(x, y)) clickedImage = "stats";
        if (instantiatedCreditsGUIScript.isClickInImage(x, y)) clickedImage = "credits";
        if (InstantiatedFacebookIconScript.isClickInImage(x, y)) clickedImage = "facebook";
        if (InstantiatedTwitterIconScript.isClickInImage(x, y)) clickedImage = "twitter";
        if (InstantiatedMusicIconScript.isClickInImage(x, y)) clickedImage = "music";
        if (InstantiatedSoundIconScript.isClickInImage(x, y)) clickedImage = "sound";
        if (InstantiatedSocialIconScript.isClickInImage(x, y)) clickedImage = "social";
        if (instantiatedExitGUIScript.isClickInImage(x, y)) clickedImage = "exit";
        if (removeAdsGUIScript.isClickInImage(x, y)) clickedImage = "removeAds";
        if (InstantiatedHeyzapBtnScript.isClickInImage(x, y)) clickedImage = "heyzapBtn";
        return clickedImage;
    }
    public virtual void ManageClickActionDown(string imageClicked)
    {
        // Menu buttons return early because they act on release in ManageClickActionUp; exit
        // matches no branch here.
        string localString = imageClicked;
        if (localString == "starttest") return;
        if (localString == "training") return;
        if (localString == "stats") return;
        if (localString == "credits") return;
        // Social links open an external page on press.
        if (localString == "facebook") Application.OpenURL("http://www.facebook.com/ExampleStudio");
        else if (localString == "twitter") Application.OpenURL("http://www.twitter.com/ExampleStudio");
        else if (localString == "music")
            if (InstantiatedMusicDisabledIconScript.IsShowing())
            {
                InstantiatedMusicDisabledIconScript.HideImg();
                gameManagerScript.SetIsMusicOn(true);
            }
            else
            {
                InstantiatedMusicDisabledIconScript.ShowImg();
                gameManagerScript.SetIsMusicOn(false);
            }
        else if (localString == "sound")
            if (InstantiatedSoundDisabledIconScript.IsShowing())
            {
                InstantiatedSoundDisabledIconScript.HideImg();
                gameManagerScript.SetIsSoundOn(true);
            }
            else
            {
                InstantiatedSoundDisabledIconScript.ShowImg();
                gameManagerScript.SetIsSoundOn(false);
            }
        else if (localString == "social") gameManagerScript.showScoreLoopEntry();
        else if (localString == "removeAds") gameManagerScript.requestPurchase("no_ads");
        else if (localString == "heyzapBtn") HeyzapLib.checkin();
    }
    /// <summary>
    /// Release actions: start, training and stats begin their hide-and-load coroutines, exit quits
    /// the application, and credits does nothing.
    /// </summary>
    public virtual void ManageClickActionUp(string imageClicked)
    {
        string localString = imageClicked;
        if (localString == "starttest") StartCoroutine_Auto(StartTest());
        else if (localString == "training") StartCoroutine_Auto(ShowTraining());
        else if (localString == "stats") StartCoroutine_Auto(ShowStats());
        else if (localString == "credits") return;
        else if (localString == "exit") Application.Quit();
    }
    /// <summary>
    /// Hides the buttons in the reverse of their reveal order, 0.1 s apart, waits 0.6 s more, then
    /// clears both mode flags and loads LabMenu, about 1 s from release to load.
    /// </summary>
    public virtual IEnumerator ShowTraining()
    {
        yield return new WaitForSeconds(0.1f);
        instantiatedExitGUIScript.HideImg();
        yield return new WaitForSeconds(0.1f);
        instantiatedStatsGUIScript.HideImg();
        yield return new WaitForSeconds(0.1f);
        instantiatedTrainingGUIScript.HideImg();
        yield return new WaitForSeconds(0.1f);
        instantiatedStartGUIScript.HideImg();
        yield return new WaitForSeconds(0.6f);
        gameManagerScript.SetIsInTest(false);
        gameManagerScript.SetIsInStats(false);
        gameManagerScript.LoadScene("LabMenu");
    }
    /// <summary>
    /// Same hide sequence, but sets the stats flag and leaves the test flag as it was before
    /// loading LabMenu.
    /// </summary>
    public virtual IEnumerator ShowStats()
    {
        yield return new WaitForSeconds(0.1f);
        instantiatedExitGUIScript.HideImg();
        yield return new WaitForSeconds(0.1f);
        instantiatedStatsGUIScript.HideImg();
        yield return new WaitForSeconds(0.1f);
        instantiatedTrainingGUIScript.HideImg();
        yield return new WaitForSeconds(0.1f);
        instantiatedStartGUIScript.HideImg();
        yield return new WaitForSeconds(0.6f);
        gameManagerScript.SetIsInStats(true);
        gameManagerScript.LoadScene("LabMenu");
    }
    /// <summary>
    /// Same hide sequence; clears stats and sets test before loading LabMenu. The three coroutines
    /// differ only in these flags.
    /// </summary>
    public virtual IEnumerator StartTest()
    {
        yield return new WaitForSeconds(0.1f);
        instantiatedExitGUIScript.HideImg();
        yield return new WaitForSeconds(0.1f);
        instantiatedStatsGUIScript.HideImg();
        yield return new WaitForSeconds(0.1f);
        instantiatedTrainingGUIScript.HideImg();
        yield return new WaitForSeconds(0.1f);
        instantiatedStartGUIScript.HideImg();
        yield return new WaitForSeconds(0.6f);
        gameManagerScript.SetIsInStats(false);
        gameManagerScript.SetIsInTest(true);
        gameManagerScript.LoadScene("LabMenu");
    }
    /// <summary>
    /// Adds two invisible hit areas over the rate prompt. GUI rects count y from the top while the
    /// inset's y counts from the bottom, hence Screen.height minus the inset's y.
    /// </summary>
    public virtual void OnGUI()
    {
        Rect rateItGuiPixelInset = RateItGUIScript.GetOriginalPixelInset();
        if (showingRateIt)
        {
            // Skips the hit areas until the prompt's inset has a size.
            if (rateItGuiPixelInset.width > 0)
            {
                // A style with no background keeps the buttons invisible, so only the prompt image
                // is seen.
                GUIStyle emptyButton = new GUIStyle();
                emptyButton.normal.background = null;
                // Close area: 200x200 starting 125 px left of the prompt's right edge and 75 px
                // above its top. It hides the prompt without recording it as shown in the manager.
                if (GUI.Button(new Rect(rateItGuiPixelInset.x + rateItGuiPixelInset.width - 125, Screen.height - (rateItGuiPixelInset.y + rateItGuiPixelInset.height) - 75, 200, 200), string.Empty, emptyButton))
                {
                    RateItGUIScript.HideImg();
                    showingRateIt = false;
                }

                // Rate area: 300x200 at the prompt's left edge, starting 175 px above its bottom
                // edge; for inset y 100 on a 1280-high screen it spans GUI y 1005 to 1205. It
                // opens the store page, records the prompt as shown in the manager and hides it.
                if (GUI.Button(new Rect(rateItGuiPixelInset.x, Screen.height - rateItGuiPixelInset.y - 175, 300, 200), string.Empty, emptyButton))
                {
                    Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.brainlab");
                    gameManagerScript.setShownRateIt();
                    RateItGUIScript.HideImg();
                    showingRateIt = false;
                }
            }
        }
    }
    public virtual void Main()
    {
    }
}
