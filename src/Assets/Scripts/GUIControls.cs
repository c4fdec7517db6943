/*
 * A Unity component that runs the in-game interface: the health and armor sliders, score, coins
 * and gems, missions, timed levels, regenerating play energy ("PlayerTotals"), the continue,
 * game-over and win screens, rewarded-ad payouts, vest purchases and graphics settings. Start
 * resets per-run fields, attaches every button and slider listener, restores saved progress from
 * PlayerPrefs and lays out the HUD for the screen's aspect ratio. Update then polls static flags
 * such as PlayerScript.PlayerHit, AddScore, GameOver, PlayerWon and the Watched* flags each frame,
 * and writes the results to text and PlayerPrefs. One-shot steps are guarded by bool latches that
 * Update clears after they run. Time.timeScale serves as the pause switch: 0 on menus, 1 in play,
 * and a ramp up from 0.3 after a continue.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Rendering;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using System;

public class GUIControls : MonoBehaviour
{
    //Display Player's totals
    public GameObject Player;
    /// <summary>
    /// Mirrors PlayerScript.PlayerTotals. It is copied only when PlayerScript.PlayerHit is raised.
    /// Below 50 it turns PlayerTotalsColor red, and at 0 or less it raises ShowContinuePlaying.
    /// </summary>
    public Slider PlayerTotalsSlider;
    /// <summary>
    /// Mirrors PlayerScript.ArmorTotals. It stays hidden until a vest is used and is hidden again,
    /// with WithVest cleared, once its value drops to 0 or below.
    /// </summary>
    public Slider PlayerArmorSlider;
    /// <summary>
    /// The RawImage tint on this object is switched only between green and red by the health value.
    /// </summary>
    public GameObject PlayerTotalsColor;

    //Gang object's spawn position
    public GameObject ObjectSpawn;

    //Display score for the current gameplay
    public int PlayerScore;
    /// <summary>
    /// Refreshed every frame from PlayerScore. It is hidden on the start, win and game-over screens
    /// and shown again by the play and restart handlers.
    /// </summary>
    public Text ScoreText;

    //Display score multiplier
    public Text ScoreMultiplierText;

    //Display mission completion text
    public Text MissionCompletionText;

    //Store player score from score multiplier, time, and killing enemies, if it's higher than the highscore then save it as the best score
    private int EnemyScoreInt;
    /// <summary>
    /// Kill counter for the enemy score term. It starts at 1 in Start and rises by one each time
    /// AddScore is consumed, so each kill is worth more than the last. At multiplier 3 the first
    /// kill sets EnemyScoreInt to 3*10*1 = 30 and the second sets it to 60.
    /// </summary>
    private int TimesAddedScore;
    /// <summary>
    /// Static request flag. Update reads it only while Time.timeScale &gt; 0, turns it into a new
    /// EnemyScoreInt and clears it, so a request made while paused waits until play resumes.
    /// </summary>
    public static bool AddScore;

    //Store the player's collected coins for the current gameplay to be added to the total 
    public static int PlayerCoins;
    /// <summary>
    /// Shows the static PlayerCoins. The static survives scene loads, so the restart, store and
    /// start-screen handlers zero it by hand. Start does not reset it.
    /// </summary>
    public Text CoinsText;

    //Store the player's collected gems for the current gameplay to be added to the total
    public static int PlayerGems;
    /// <summary>
    /// Shows the static PlayerGems, which follows the same reset rules as PlayerCoins.
    /// </summary>
    public Text GemsText;

    //Store player best score for the current gameplay
    public static int HighScore;

    //Check if player won
    public static bool PlayerWon;
    /// <summary>
    /// Win panel. It is shown once per scene by the PlayerWon block in Update, together with the
    /// fixed 5000 coin and 500 gem reward.
    /// </summary>
    public GameObject PlayerWonGameObject;
    /// <summary>
    /// Latch for the win payout. It is true from Start and cleared after the first payout, so the
    /// reward is added to the saved totals only once even though PlayerWon stays true every frame.
    /// </summary>
    private bool AddWonTotals;
    /// <summary>
    /// Leaves the win screen by loading the StartScreen scene.
    /// </summary>
    public Button WonNext;

    //Check if player can continue or lost
    public static bool GameOver;
    /// <summary>
    /// Game-over panel. It is opened by the game-over block in Update or directly by the No answer
    /// on the continue prompt.
    /// </summary>
    public GameObject GameOverGameObject;
    /// <summary>
    /// Latch for the game-over bookkeeping: high score, mission saves, energy cost and the
    /// interstitial ad. Reset to true by the restart and store handlers.
    /// </summary>
    private bool AddGameOverTotals;

    //Display player's score for the current gameplay
    public Text GameOverScoreText;
    /// <summary>
    /// Shows the best score after the game-over block compares PlayerScore with the saved
    /// HighScoreInt.
    /// </summary>
    public Text GameOverHighScoreText;

    //Display coins and gems being rewarded
    public Text CoinsReward;
    /// <summary>
    /// Shows the run's gems while the game-over screen is up, or double that after the
    /// double-rewards payout has been applied.
    /// </summary>
    public Text GemsReward;

    //Player Rewards
    public Button RestartGame;
    /// <summary>
    /// Store button; its handler clears the run state and loads the StartScreen scene.
    /// </summary>
    public Button GameOverStore;
    /// <summary>
    /// Submits the score and then opens the leaderboard through LeaderboardsScript on this same
    /// GameObject.
    /// </summary>
    public Button Leaderboards;

    //Double rewards button
    public Button DoubleRewards;

    //Continue playing option
    public static bool ShowContinuePlaying;
    /// <summary>
    /// Set after each continue. While it is set, Update raises Time.timeScale from 0.3 back toward
    /// 1 in real time and clears the flag once the scale passes 1.
    /// </summary>
    public static bool StartContinuePlayingTimer;
    /// <summary>
    /// Latch so the continue prompt's setup (texts, banking coins and gems, pause, leaderboard
    /// submit) runs once per death. It is set true again each time the player continues.
    /// </summary>
    private bool AddContinueTotals;
    /// <summary>
    /// Continue prompt panel. It is opened by the setup block in Update and closed by the Yes and
    /// No handlers.
    /// </summary>
    public GameObject ContinuePlaying;
    /// <summary>
    /// Prompt text. It is chosen from TimesContinuedPlaying as a video offer for the first
    /// continue, then 100, 300, 500 and 1000 gems.
    /// </summary>
    public Text ContinuePlayingText;
    /// <summary>
    /// The label of this button's child Text is rewritten each frame to "Yes" or "Get Gems",
    /// depending on whether the player can pay the next continue price.
    /// </summary>
    public Button ContinuePlayingYes;
    /// <summary>
    /// Declines the continue and sends the player to the game-over screen.
    /// </summary>
    public Button ContinuePlayingNo;
    /// <summary>
    /// Counts the continues in this scene instance. A scene reload creates a fresh component, so it
    /// starts again at 0. It picks the price tier: 0 means video, 1 means 100 gems, 2 means 300, 3
    /// means 500, and above 3 means 1000.
    /// </summary>
    private int TimesContinuedPlaying;

    //Check if player watched rewarded video or clicked skip for continue playing video
    public static bool WatchedRewardedVideoAd;
    /// <summary>
    /// Polled by Update and by the Yes handler. When it is true on the first continue, the player
    /// is revived and the flag is cleared.
    /// </summary>
    public bool WatchedContinuePlayingVideo;
    /// <summary>
    /// When true, Update grants 1000 coins once, closes the coins panel, leaves the game paused and
    /// clears the flag.
    /// </summary>
    public bool WatchedCoinsVideo;
    /// <summary>
    /// When true, Update arms Rewards2X and clears this flag; the game-over block then pays the
    /// run's coins and gems a second time.
    /// </summary>
    public bool WatchedDoubleRewardsVideo;

    //Displays total coins and total gems
    public Text TotalCoinsText;
    /// <summary>
    /// The totals shown here are read from the saved TotalGemsInt, not from the per-run counter.
    /// </summary>
    public Text TotalGemsText;

    //Pause starts screen
    public Button ShowStartScreenButton;

    //Check if user wants to show start screen
    public static bool ShowStartScreen;

    //Check if user clicked play
    public static bool PlayClicked;

    //Main menu scene objects
    public GameObject StartScreen;
    /// <summary>
    /// Start-screen Play button. Its handler refuses to start while the Completed panel is open or
    /// when no energy is left.
    /// </summary>
    public Button StartScreenPlay;
    /// <summary>
    /// Opens the pause panel from the start screen.
    /// </summary>
    public Button StartScreenPause;
    /// <summary>
    /// Shows the saved HighScoreInt, read once in Start.
    /// </summary>
    public Text StartScreenHighScoreText;

    //Menu to refill shots
    public GameObject Menu;
    /// <summary>
    /// Second menu panel. Only its position and scale are set here, chosen by the screen layout
    /// branch in Start.
    /// </summary>
    public GameObject MenuB;
    /// <summary>
    /// Energy refill panel. It opens when play or restart is attempted with no energy, or from the
    /// totals button when below 5.
    /// </summary>
    public GameObject Refill;
    /// <summary>
    /// Buys a full refill to 5 for 500 gems, or opens the gems video panel when the player cannot
    /// afford it.
    /// </summary>
    public Button RefillYes;
    /// <summary>
    /// Closes the refill panel without changes.
    /// </summary>
    public Button RefillNo;
    /// <summary>
    /// Shows the refill panel only when energy is below 5 and the coins video panel is closed.
    /// </summary>
    public Button TotalsButton;
    /// <summary>
    /// Offers a rewarded video for 100 gems.
    /// </summary>
    public GameObject GemsVideo;
    /// <summary>
    /// Requests the gems ad only while no earlier gems reward is still waiting to be paid.
    /// </summary>
    public Button GetGemsYes;
    /// <summary>
    /// Closes the gems video panel.
    /// </summary>
    public Button GetGemsNo;
    /// <summary>
    /// Opens the gems video panel unconditionally.
    /// </summary>
    public Button GemsButton;
    /// <summary>
    /// When true, Update pays 100 gems once, closes GemsVideo, pauses the game and clears the flag.
    /// </summary>
    public bool WatchedGemsVideo;
    /// <summary>
    /// Offers a rewarded video for 1000 coins.
    /// </summary>
    public GameObject CoinsVideo;
    /// <summary>
    /// Requests the coins ad only while no earlier coins reward is still waiting to be paid.
    /// </summary>
    public Button GetCoinsYes;
    /// <summary>
    /// Closes the coins video panel.
    /// </summary>
    public Button GetCoinsNo;
    /// <summary>
    /// Opens the coins video panel only when it and the refill panel are both closed.
    /// </summary>
    public Button CoinsButton;

    //Completed missions objects
    public GameObject Completed;
    /// <summary>
    /// True when the saved mission index is beyond the range of the selected gang. In that case
    /// Start freezes the game, the score uses a fixed per-gang rate and the mission banner tells
    /// the player to pick another gang.
    /// </summary>
    public static bool CompletedMissions;
    /// <summary>
    /// Returns to the start screen so another gang can be chosen.
    /// </summary>
    public Button CompletedYes;
    /// <summary>
    /// Dismisses the completed notice. The game resumes only if play had already been clicked.
    /// </summary>
    public Button CompletedNo;

    //Pause menu objects
    public GameObject Paused;
    /// <summary>
    /// Opens the graphics panel from pause and marks the settings as changed.
    /// </summary>
    public Button PausedGraphics;
    /// <summary>
    /// Leaves to the StartScreen scene with the run counters cleared.
    /// </summary>
    public Button PausedStartScreen;

    //Graphics menu objects
    public GameObject GraphicsGameObject;
    /// <summary>
    /// Shadow type and resolution are set from the saved toggle and quality values in Start and by
    /// the graphics handlers.
    /// </summary>
    public Light DirectionalLight;
    /// <summary>
    /// Assigned in the inspector but not read here.
    /// </summary>
    public Camera MainCamera;
    /// <summary>
    /// Closes the graphics panel.
    /// </summary>
    public Button GraphicsExit;
    /// <summary>
    /// Values 1 to 3 select a quality level and shadow resolution; 0 is the untouched default set
    /// in Start.
    /// </summary>
    public Slider GraphicsQualitySlider;
    /// <summary>
    /// Written straight to QualitySettings.shadowDistance and saved as an int.
    /// </summary>
    public Slider ShadowsDistanceSlider;
    /// <summary>
    /// Switches the directional light between soft shadows and none.
    /// </summary>
    public Toggle ShadowsToggle;

    //Display level up text when player gets to a new level
    public Text LevelUpText;
    /// <summary>
    /// While it is set, Update enlarges LevelUpText from scale 0.5 to 1.5 and then hides it and
    /// clears the flag.
    /// </summary>
    public static bool ShowLevelUpText;
    /// <summary>
    /// Current scale of the level-up text. It grows by 2 per second, so a pop from 0.5 lasts about
    /// half a second.
    /// </summary>
    private float TextSize;
    /// <summary>
    /// Seconds of scaled play time since Start. It stops while Time.timeScale is 0 and drives the
    /// levels, the time part of the score and the 5-second vest window.
    /// </summary>
    private float GameTime;
    /// <summary>
    /// Static level number, set to 1 in Start and advanced by Update every 10 seconds up to 10.
    /// </summary>
    public static int CurrentLevel;
    /// <summary>
    /// Set true whenever Update advances CurrentLevel. It is never cleared in this class.
    /// </summary>
    public static bool LevelUp;

    //Bullet proof vest objects and methods
    public static bool WithVest;
    /// <summary>
    /// Vest shop panel. Opening it pauses the game and its close button resumes play.
    /// </summary>
    public GameObject BuyVest;
    /// <summary>
    /// Vest button. It is shown at play start from mission 3 onward and removed after 5 seconds of
    /// play or once a vest is used.
    /// </summary>
    public Button VestButton;
    /// <summary>
    /// Shows the saved vest count. It is refreshed only during the first 5 seconds of play.
    /// </summary>
    public Text TotalBulletproofVests;
    /// <summary>
    /// Buys a vest for 500 coins.
    /// </summary>
    public Button BuyVestC;
    /// <summary>
    /// Buys a vest for 100 gems.
    /// </summary>
    public Button BuyVestG;
    /// <summary>
    /// Closes the vest shop and resumes play.
    /// </summary>
    public Button BuyVestX;

    //Missions objects
    public GameObject CompletedMission;
    /// <summary>
    /// Seconds left on the "mission complete" notice. It resets to 1 after each notice.
    /// </summary>
    private float CompletedMissionTimer;
    /// <summary>
    /// Set when a mission's goal is reached. It keeps the completion check from advancing again
    /// until the one-second notice has finished.
    /// </summary>
    public bool ShowCompletedMission;
    private bool CompletedMission1;
    //Track how many times shot, collisions, enemies shot, points, gems, coins
    public static int Mission5TimesShot;
    /// <summary>
    /// The counters below are static, loaded from PlayerPrefs in Start and saved on game over only
    /// for the mission that is current then, so their values carry over between runs.
    /// </summary>
    public static int Mission6TimesHit;
    public static int Mission7ShotY;
    public static int Mission8Points;
    public static int Mission9Gems;
    public static int Mission10Enemies;
    public static int Mission11TimesShot;
    public static int Mission16Enemies;
    public static int Mission17ShotY;
    public static int Mission19Coins;
    public static int Mission20Points;
    /// <summary>
    /// Mission banner. It is shown for 3 seconds at start and again after each completed mission.
    /// </summary>
    public GameObject PlayMissions;
    /// <summary>
    /// The banner text is chosen by ShowMissionsText from the mission index and the
    /// CompletedMissions flag.
    /// </summary>
    public Text PlayMissionsText;
    /// <summary>
    /// Seconds left on the mission banner. It resets to 3 when the banner closes.
    /// </summary>
    private float PlayMissionsTimer;
    /// <summary>
    /// While it is set, Update counts PlayMissionsTimer down and keeps the banner visible.
    /// </summary>
    private bool StartPlayMissionsTimer;
    
    //Coins and gems game object
    public GameObject CoinsGameObject;
    /// <summary>
    /// The gem counter object is hidden on menus and shown during play.
    /// </summary>
    public GameObject GemsGameObject;

    //Ad objects and methods
    public static bool StartAdTimer;
    /// <summary>
    /// Raised when AdTimer reaches zero. The next game-over shows an interstitial ad if one is
    /// ready, then clears this flag and restarts the timer.
    /// </summary>
    public static bool CanShowAd;
    /// <summary>
    /// Static, so it survives scene reloads. Start sets it to 50 only while it is 0. Update counts
    /// it down in unscaled seconds, so it also runs while paused.
    /// </summary>
    public static float AdTimer;
    /// <summary>
    /// Set after the double payout, so that GemsReward and CoinsReward show twice the run's
    /// amounts.
    /// </summary>
    private bool AddedRewards;
    /// <summary>
    /// One-frame trigger for the double payout in the game-over block.
    /// </summary>
    private bool Rewards2X;

    //Audio clips
    public AudioClip LevelUpSound;
    /// <summary>
    /// Played on button presses.
    /// </summary>
    public AudioClip ClickSound;

    //Timer objects
    DateTime New;
    /// <summary>
    /// Refreshed to the current clock at the top of each Update; the energy countdown is computed
    /// from it.
    /// </summary>
    DateTime Today = DateTime.Now;
    /// <summary>
    /// Shows the saved energy count, which is not the PlayerTotals field of this class.
    /// </summary>
    public Text TotalsText;
    /// <summary>
    /// Shows the minute and second of the next energy refill, or "5/5" when energy is full.
    /// </summary>
    public Text TimeText;
    public bool AddTotal;
    public static bool SetTotals;
    public static bool SetAdTime;
    /// <summary>
    /// Holds a DateTime printed as text, which Update parses again to pull out the minute and
    /// second.
    /// </summary>
    public string TimeRemaining;
    public int PlayerTotals;

    //Empty objects to determine screen size
    public Canvas Canvas;
    /// <summary>
    /// Set in Start when width/height is between 0.46 and 0.47. For example, 1080x2340 gives
    /// 0.4615, which selects the lower HUD layout on screens wider than 850 pixels.
    /// </summary>
    public static bool DisplayX;
    /// <summary>
    /// Set in Start when width/height is between 0.73 and 0.76. For example, 1536x2048 gives 0.75,
    /// which switches the canvas scaler to match height and uses its own HUD positions.
    /// </summary>
    public static bool CanvasMatch1;

    //Loading screen
    public GameObject Loading;

    /// <summary>
    /// Runs once per scene load. It resets the per-run state, wires the listeners, restores saved
    /// progress and settings, and decides whether play starts at once or waits behind the start
    /// screen or the completed-missions notice.
    /// </summary>
    void Start()
    {
        // A fresh run starts at full health and armor, with the armor bar hidden until a vest is
        // used.
        PlayerTotalsSlider.value = 100;
        PlayerArmorSlider.value = 100;
        PlayerArmorSlider.gameObject.SetActive(false);
        VestButton.gameObject.SetActive(false);
        PlayerTotalsColor.GetComponent<RawImage>().color = Color.green;
        GameTime = 0;
        LevelUp = false;
        CurrentLevel = 1;
        ShowLevelUpText = false;
        TextSize = .5f;
        LevelUpText.enabled = false;
        PlayerWon = false;
        AddWonTotals = true;
        GameOver = false;
        AddGameOverTotals = true;
        AddContinueTotals = true;
        ShowContinuePlaying = false;
        StartContinuePlayingTimer = false;
        WatchedRewardedVideoAd = false;
        WatchedContinuePlayingVideo = false;
        WatchedCoinsVideo = false;
        WatchedDoubleRewardsVideo = false;
        ShowStartScreenButton.gameObject.SetActive(false);
        AddScore = false;
        // Starting at 1 makes the first kill worth ScoreMultiplier*10.
        TimesAddedScore = 1;
        // The mission banner is shown for 3 seconds at the start of every scene.
        PlayMissionsTimer = 3;
        StartPlayMissionsTimer = true;
        PlayMissionsText.enabled = true;
        PlayMissions.SetActive(true);
        ShowCompletedMission = false;
        CompletedMission1 = false;
        CompletedMission.SetActive(false);
        DoubleRewards.gameObject.SetActive(true);
        // The notice lasts one second per completed mission.
        CompletedMissionTimer = 1;

        // The ad countdown runs from the first frame. AdTimer itself is static, so it continues
        // from its value in the previous scene.
        StartAdTimer = true;

        //Listeners to give player rewards (continue playing for gems, restart game, store, leaderboards
        GameOverStore.onClick.AddListener(OnGameOverStoreClick);
        // Listeners are added here for this instance. Reloading the scene creates a new component,
        // so they are not stacked across runs.
        RestartGame.onClick.AddListener(OnRestartGameClick);
        Leaderboards.onClick.AddListener(OnLeaderboardsClick);
        RefillYes.onClick.AddListener(OnRefillYesClick);
        RefillNo.onClick.AddListener(OnRefillNoClick);
        ContinuePlayingYes.onClick.AddListener(OnContinuePlayingYesClick);
        ContinuePlayingNo.onClick.AddListener(OnContinuePlayingNoClick);
        ShowStartScreenButton.onClick.AddListener(OnShowStartScreenButtonClick);
        StartScreenPlay.onClick.AddListener(OnStartScreenPlayClick);
        StartScreenPause.onClick.AddListener(OnStartScreenPauseClick);

        TotalsButton.onClick.AddListener(OnTotalsButtonClick);
        GemsButton.onClick.AddListener(OnGemsButtonClick);
        GetGemsYes.onClick.AddListener(OnGetGemsYesClick);
        GetGemsNo.onClick.AddListener(OnGetGemsNoClick);
        CoinsButton.onClick.AddListener(OnCoinsButtonClick);
        GetCoinsYes.onClick.AddListener(OnGetCoinsYesClick);
        GetCoinsNo.onClick.AddListener(OnGetCoinsNoClick);

        WonNext.onClick.AddListener(OnWonNextClick);
        CompletedYes.onClick.AddListener(OnCompletedYesClick);
        CompletedNo.onClick.AddListener(OnCompletedNoClick);
        DoubleRewards.onClick.AddListener(OnDoubleRewardsClick);

        VestButton.onClick.AddListener(OnVestButtonClick);
        BuyVestC.onClick.AddListener(OnBuyVestClick);
        BuyVestG.onClick.AddListener(OnBuyVestGClick);
        BuyVestX.onClick.AddListener(OnBuyVestXClick);

        GraphicsExit.onClick.AddListener(OnGraphicsExitClick);
        PausedGraphics.onClick.AddListener(OnPausedGraphicsClick);
        PausedStartScreen.onClick.AddListener(OnPausedStartScreenClick);
        // The handlers take no arguments and read their controls directly, so the value passed by
        // the event is dropped by these wrappers.
        GraphicsQualitySlider.onValueChanged.AddListener(delegate { OnGraphisQualitySliderValueChanged(); });
        ShadowsDistanceSlider.onValueChanged.AddListener(delegate { OnShadowsDistanceValueChanged(); });
        ShadowsToggle.onValueChanged.AddListener(delegate { OnShadowsToggleValueChanged(); });

        //Initialize
        Advertisement.Initialize("YOUR_GAME_ID", true);

        //Recall player's high score
        HighScore = PlayerPrefs.GetInt("HighScoreInt");
        // The best score is shown on the start screen when the scene loads.
        StartScreenHighScoreText.text = "High Score:\n" + HighScore;

        //Score multiplier
        if (PlayerPrefs.GetInt("ScoreMultiplier") == 0)
        {
            // An unset multiplier is read as 0, so it is forced to 1. This keeps the score
            // formulas from multiplying by zero.
            PlayerPrefs.SetInt("ScoreMultiplier", 1);
        }

        //Show screen if user has not clicked play before
        if (PlayClicked == false)
        {
            // PlayClicked is static and survives reloads. The start screen appears only until Play
            // is pressed once, and restarts go straight into play.
            ShowStartScreen = true;
            if (AdTimer == 0)
            {
                // The first countdown in a session is 50 seconds. Later scenes keep the running
                // value because AdTimer is static.
                AdTimer = 50;
            }
        }
        else
        {
            ShowStartScreen = false;
        }
        //Show buttons to play and pause when going to and from main menu
        if (ShowStartScreen == true && PlayClicked == false)
        {
            // The start screen hides the HUD and freezes the game with Time.timeScale = 0 until
            // the Play handler sets it back to 1.
            StartScreen.SetActive(true);
            StartScreenPlay.gameObject.SetActive(true);
            ScoreText.gameObject.SetActive(false);
            CoinsGameObject.SetActive(false);
            GemsGameObject.SetActive(false);
            StartScreenPause.gameObject.SetActive(true);
            PlayerTotalsSlider.gameObject.SetActive(false);
            PlayerArmorSlider.gameObject.SetActive(false);
            Time.timeScale = 0;
        }

        if (PlayClicked == true)
        {
            StartScreenPlay.gameObject.SetActive(false);
            StartScreenPause.gameObject.SetActive(false);
            // Vests are offered only from mission 3 onward.
            if (PlayerPrefs.GetInt("CurrentMission") >= 3)
            {
                VestButton.gameObject.SetActive(true);
            }
        }
        // The cumulative mission counters are restored so that progress made in earlier runs
        // counts toward the goal.
        Mission5TimesShot = PlayerPrefs.GetInt("Mission5TimesShot");
        Mission6TimesHit = PlayerPrefs.GetInt("Mission6TimesHit");
        Mission7ShotY = PlayerPrefs.GetInt("Mission7ShotY");
        Mission8Points = PlayerPrefs.GetInt("Mission8Points");
        Mission9Gems = PlayerPrefs.GetInt("Mission9Gems");
        Mission10Enemies = PlayerPrefs.GetInt("Mission10Enemies");
        Mission11TimesShot = PlayerPrefs.GetInt("Mission11TimesShot");
        Mission16Enemies = PlayerPrefs.GetInt("Mission16Enemies");
        Mission19Coins = PlayerPrefs.GetInt("Mission19Coins");
        Mission20Points = PlayerPrefs.GetInt("Mission20Points");
        if (PlayerPrefs.GetInt("CurrentMission") == 0)
        {
            // An unset mission index (0) becomes mission 1.
            PlayerPrefs.SetInt("CurrentMission", 1);
        }

        //Display message if user completed mission, if mission completed user can't play, y/n to play again options
        if (ObjectSpawn.GetComponent<ObjectSpawn>().GangInt == 1)
        {
            // Each gang covers a block of missions: gang 1 missions 1 to 5, gang 2 up to 10, gang
            // 3 up to 15, and gang 4 is never blocked. For example, with CurrentMission 7, gang 1
            // shows the Completed notice and freezes the game, while gang 2 plays normally.
            if (PlayerPrefs.GetInt("CurrentMission") <= 5)
            {
                Completed.SetActive(false);
                CompletedMissions = false;
            }
            else if (PlayerPrefs.GetInt("CurrentMission") > 5)
            {
                Completed.SetActive(true);
                CompletedMissions = true;
                Time.timeScale = 0;
            }
        }
        else if (ObjectSpawn.GetComponent<ObjectSpawn>().GangInt == 2)
        {
            if (PlayerPrefs.GetInt("CurrentMission") <= 10)
            {
                Completed.SetActive(false);
                CompletedMissions = false;
            }
            else if (PlayerPrefs.GetInt("CurrentMission") > 10)
            {
                Completed.SetActive(true);
                CompletedMissions = true;
                Time.timeScale = 0;
            }
        }
        else if (ObjectSpawn.GetComponent<ObjectSpawn>().GangInt == 3)
        {
            if (PlayerPrefs.GetInt("CurrentMission") <= 15)
            {
                Completed.SetActive(false);
                CompletedMissions = false;
            }
            else if (PlayerPrefs.GetInt("CurrentMission") > 15)
            {
                Completed.SetActive(true);
                CompletedMissions = true;
                Time.timeScale = 0;
            }
        }
        else if (ObjectSpawn.GetComponent<ObjectSpawn>().GangInt == 4)
        {
            Completed.SetActive(false);
            CompletedMissions = false;
        }

        // Called after CompletedMissions is settled, because the banner text depends on it.
        ShowMissionsText();

        //Show multiplier
        if (PlayerPrefs.GetInt("CurrentMission") > PlayerPrefs.GetInt("ScoreMultiplier") && PlayerPrefs.GetInt("ScoreMultiplier") < 20)
        {
            // The multiplier is raised to the mission number and capped at 20. For example,
            // mission 7 with a saved multiplier of 4 becomes X7. Mission 21 with a multiplier of
            // 19 first becomes 21, which the next check cuts back to 20.
            PlayerPrefs.SetInt("ScoreMultiplier", PlayerPrefs.GetInt("CurrentMission"));
        }

        if (PlayerPrefs.GetInt("ScoreMultiplier") > 20)
        {
            PlayerPrefs.SetInt("ScoreMultiplier", 20);
        }

        //Set Total(s) for shooting if it's not set
        if (PlayerPrefs.GetInt("PlayerTotals") < 0)
        {
            // Negative energy is reset to a full 5, and the refill clock is cleared and restarted.
            PlayerPrefs.SetInt("PlayerTotals", 5);
            PlayerPrefs.SetInt("AddTotal", 0);
            PlayerPrefs.SetString("New", DateTime.Now.ToString());
        }

        //Set Total(s) for shooting if user has not played before
        if (PlayerPrefs.GetInt("PlayerTotals") == 0 && HighScore == 0)
        {
            // A player with no energy and no high score is taken to be new and gets 5 units.
            PlayerPrefs.SetInt("PlayerTotals", 5);
            PlayerPrefs.SetInt("AddTotal", 0);
            PlayerPrefs.SetString("New", DateTime.Now.ToString());
        }

        //Retain Total Value
        if (PlayerPrefs.GetInt("PlayerTotals") == 5)
        {
            // At full energy, the pending-refill flag is cleared and the refill clock is set to
            // now on every load.
            PlayerPrefs.SetInt("PlayerTotals", 5);
            PlayerPrefs.SetInt("AddTotal", 0);
            PlayerPrefs.SetString("New", DateTime.Now.ToString());
        }

        //Size of the screen
        float width = Screen.width;
        float height = Screen.height;
        // A portrait screen gives a ratio below 1. The narrow bands below pick layouts for
        // specific phone shapes.
        float aspectRatio = width / height;

        if (aspectRatio >= .46f && aspectRatio <= .47f)
        {
            DisplayX = true;
        }
        else
        {
            DisplayX = false;
        }

        if (aspectRatio >= .73f && aspectRatio <= .76)
        {
            CanvasMatch1 = true;
        }
        else
        {
            CanvasMatch1 = false;
        }

        // Screens up to 850 pixels wide that are not in the 0.73 to 0.76 band use the compact HUD
        // positions.
        if (Screen.width <= 850 && CanvasMatch1 == false)
        {
            Menu.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -58, 0);
            Menu.GetComponent<RectTransform>().localScale = new Vector3(1.07f, .9f, 1);
            MenuB.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -60, 0);
            MenuB.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            StartScreenPause.GetComponent<RectTransform>().anchoredPosition = new Vector3(58, -53, 0);
            CoinsGameObject.GetComponent<RectTransform>().anchoredPosition = new Vector3(-155, -40, 0);
            GemsGameObject.GetComponent<RectTransform>().anchoredPosition = new Vector3(155, -40, 0);
            ScoreText.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -50, 0);
            ScoreMultiplierText.GetComponent<RectTransform>().anchoredPosition = new Vector3(-75, -50, 0);
            MissionCompletionText.GetComponent<RectTransform>().anchoredPosition = new Vector3(50, -50, 0);
        }
        else if (Screen.width > 850 && CanvasMatch1 == false)
        {
            // Wider screens in the 0.46 to 0.47 band move the HUD down (score at -140 instead of
            // -50) and double MenuB's height.
            if (DisplayX == true)
            {
                Menu.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -120, 0);
                Menu.GetComponent<RectTransform>().localScale = new Vector3(1.07f, .9f, 1);
                MenuB.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, 0, 0);
                MenuB.GetComponent<RectTransform>().localScale = new Vector3(1, 2, 1);
                StartScreenPause.GetComponent<RectTransform>().anchoredPosition = new Vector3(58, -112, 0);
                CoinsGameObject.GetComponent<RectTransform>().anchoredPosition = new Vector3(-155, -80, 0);
                GemsGameObject.GetComponent<RectTransform>().anchoredPosition = new Vector3(155, -80, 0);
                ScoreText.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -140, 0);
                ScoreMultiplierText.GetComponent<RectTransform>().anchoredPosition = new Vector3(-75, -140, 0);
                MissionCompletionText.GetComponent<RectTransform>().anchoredPosition = new Vector3(50, -140, 0);
            }
            else
            {
                Menu.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -58, 0);
                Menu.GetComponent<RectTransform>().localScale = new Vector3(1.07f, .9f, 1);
                MenuB.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -60, 0);
                MenuB.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                StartScreenPause.GetComponent<RectTransform>().anchoredPosition = new Vector3(58, -53, 0);
                CoinsGameObject.GetComponent<RectTransform>().anchoredPosition = new Vector3(-155, -40, 0);
                GemsGameObject.GetComponent<RectTransform>().anchoredPosition = new Vector3(155, -40, 0);
                ScoreText.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -50, 0);
                ScoreMultiplierText.GetComponent<RectTransform>().anchoredPosition = new Vector3(-75, -50, 0);
                MissionCompletionText.GetComponent<RectTransform>().anchoredPosition = new Vector3(50, -50, 0);
            }
        }

        //Scale UI to 1 for certain phones
        if (CanvasMatch1 == true)
        {
            // Matching height (1) instead of width makes this band scale the UI from screen
            // height. The menus are widened to 1.2 to fill the space.
            Canvas.GetComponent<CanvasScaler>().matchWidthOrHeight = 1;
            Menu.GetComponent<RectTransform>().anchoredPosition = new Vector3(-28, -58, 0);
            Menu.GetComponent<RectTransform>().localScale = new Vector3(1.2f, .9f, 1);
            MenuB.GetComponent<RectTransform>().anchoredPosition = new Vector3(30, -60, 0);
            MenuB.GetComponent<RectTransform>().localScale = new Vector3(1.2f, 1, 1);
            StartScreenPause.GetComponent<RectTransform>().anchoredPosition = new Vector3(58, -53, 0);
            CoinsGameObject.GetComponent<RectTransform>().anchoredPosition = new Vector3(-155, -40, 0);
            GemsGameObject.GetComponent<RectTransform>().anchoredPosition = new Vector3(155, -40, 0);
            ScoreText.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -50, 0);
            ScoreMultiplierText.GetComponent<RectTransform>().anchoredPosition = new Vector3(-75, -50, 0);
            MissionCompletionText.GetComponent<RectTransform>().anchoredPosition = new Vector3(50, -50, 0);
        }

        // Until the player changes a graphics setting, shadows are off at distance 30 and the
        // quality slider sits at 0. Setting slider and toggle values fires their listeners, which
        // act only while the graphics panel is open.
        if (PlayerPrefs.GetInt("ChangedSettings") == 0)
        {
            GraphicsQualitySlider.value = 0;
            ShadowsDistanceSlider.value = 30;
            ShadowsToggle.isOn = false;

            QualitySettings.shadowDistance = 30;
            DirectionalLight.shadows = LightShadows.None;
        }
        else
        {
            GraphicsQualitySlider.value = PlayerPrefs.GetInt("GraphicsQualitySliderValue");
            // GetInt's second argument makes 30 the distance when no value was ever saved.
            ShadowsDistanceSlider.value = PlayerPrefs.GetInt("ShadowsDistanceSliderValue", 30);

            // Saved quality 1, 2 or 3 maps to low, medium or high shadow resolution; any other
            // value leaves the light as it is.
            if (PlayerPrefs.GetInt("GraphicsQualitySliderValue") == 1)
            {
                DirectionalLight.shadowResolution = LightShadowResolution.Low;
            }
            else if (PlayerPrefs.GetInt("GraphicsQualitySliderValue") == 2)
            {
                DirectionalLight.shadowResolution = LightShadowResolution.Medium;
            }
            else if (PlayerPrefs.GetInt("GraphicsQualitySliderValue") == 3)
            {
                DirectionalLight.shadowResolution = LightShadowResolution.High;
            }

            // A saved 0, or no saved value, keeps shadows off; anything else turns soft shadows
            // on.
            if (PlayerPrefs.GetInt("EnableShadows") == 0)
            {
                ShadowsToggle.isOn = false;
                DirectionalLight.shadows = LightShadows.None;
            }
            else
            {
                ShadowsToggle.isOn = true;
                DirectionalLight.shadows = LightShadows.Soft;
            }

            QualitySettings.shadowDistance = PlayerPrefs.GetInt("ShadowsDistanceSliderValue", 30);
        }
    }

    /// <summary>
    /// Per-frame driver. The order matters: energy clock, mission progress and completion, banners,
    /// level timing, health, score, overlays, then the game-over payouts. Each section reads flags
    /// that earlier sections or the handlers may have set this same frame.
    /// </summary>
    void Update()
    {
        //Calculate time played
        GameTime += Time.deltaTime;

        //Get time(s) until refill or plus 1 of total
        Today = DateTime.Now;
        // The energy count comes from PlayerPrefs on every frame, so a change made anywhere shows
        // up immediately.
        TotalsText.text = PlayerPrefs.GetInt("PlayerTotals").ToString();

        // The countdown is recomputed only when the stored refill time's hour is not 0.
        if (DateTime.Parse(PlayerPrefs.GetString("New")).Hour != 0)
        {
            // "New" holds the time at which energy returns to 5. Each missing unit below 4 moves
            // the next refill 30 minutes earlier than New, so the subtracted span grows by 30
            // minutes per unit: 4 adds nothing, 3 adds 30 minutes, 2 adds 1 hour, 1 adds 1 hour
            // 30, and 0 adds 2 hours.
            if (PlayerPrefs.GetInt("PlayerTotals") == 4)
            {
                TimeRemaining = DateTime.Parse(PlayerPrefs.GetString("New")).Subtract(new System.TimeSpan(Today.Day, Today.Hour, Today.Minute, Today.Second)).ToString();
            }
            if (PlayerPrefs.GetInt("PlayerTotals") == 3)
            {
                TimeRemaining = DateTime.Parse(PlayerPrefs.GetString("New")).Subtract(new System.TimeSpan(Today.Day, Today.Hour, Today.Minute + 30, Today.Second)).ToString();
            }
            if (PlayerPrefs.GetInt("PlayerTotals") == 2)
            {
                TimeRemaining = DateTime.Parse(PlayerPrefs.GetString("New")).Subtract(new System.TimeSpan(Today.Day, Today.Hour + 1, Today.Minute, Today.Second)).ToString();
            }
            if (PlayerPrefs.GetInt("PlayerTotals") == 1)
            {
                TimeRemaining = DateTime.Parse(PlayerPrefs.GetString("New")).Subtract(new System.TimeSpan(Today.Day, Today.Hour + 1, Today.Minute + 30, Today.Second)).ToString();
            }
            if (PlayerPrefs.GetInt("PlayerTotals") == 0)
            {
                TimeRemaining = DateTime.Parse(PlayerPrefs.GetString("New")).Subtract(new System.TimeSpan(Today.Day, Today.Hour + 2, Today.Minute, Today.Second)).ToString();
            }

            if (PlayerPrefs.GetInt("PlayerTotals") <= 4)
            {
                // Only the minute and second fields of the parsed result are shown, without zero
                // padding, so five minutes and seven seconds reads "5:7".
                TimeText.text = DateTime.Parse(TimeRemaining).Minute + ":" + DateTime.Parse(TimeRemaining).Second;
            }
            else
            {
                TimeText.text = "5/5";
            }
        }

        //Test removing 1 from total
        if (Input.GetKeyDown("w"))
        {
            // Test key: spends one energy unit and flags the refill clock to be updated below in
            // the same frame.
            PlayerPrefs.SetInt("SetTotals", 1);
            PlayerPrefs.SetInt("PlayerTotals", PlayerPrefs.GetInt("PlayerTotals") - 1);
        }

        //Removing 1 totals, adding 30 minutes
        if (PlayerPrefs.GetInt("SetTotals") == 1)
        {
            if (PlayerPrefs.GetInt("PlayerTotals") == 4)
            {
                PlayerPrefs.SetString("New", Today.Add(new System.TimeSpan(0, 0, 30, 0)).ToString());
                PlayerPrefs.SetInt("AddTotal", 1);
            }
            if (PlayerPrefs.GetInt("PlayerTotals") == 3)
            {
                PlayerPrefs.SetString("New", DateTime.Parse(PlayerPrefs.GetString("New")).Add(new System.TimeSpan(0, 0, 30, 0)).ToString());
                PlayerPrefs.SetInt("AddTotal", 1);
            }
            if (PlayerPrefs.GetInt("PlayerTotals") == 2)
            {
                PlayerPrefs.SetString("New", DateTime.Parse(PlayerPrefs.GetString("New")).Add(new System.TimeSpan(0, 0, 30, 0)).ToString());
                PlayerPrefs.SetInt("AddTotal", 1);
            }
            if (PlayerPrefs.GetInt("PlayerTotals") == 1)
            {
                PlayerPrefs.SetString("New", DateTime.Parse(PlayerPrefs.GetString("New")).Add(new System.TimeSpan(0, 0, 30, 0)).ToString());
                PlayerPrefs.SetInt("AddTotal", 1);
            }
            if (PlayerPrefs.GetInt("PlayerTotals") == 0)
            {
                PlayerPrefs.SetString("New", DateTime.Parse(PlayerPrefs.GetString("New")).Add(new System.TimeSpan(0, 0, 30, 0)).ToString());
                PlayerPrefs.SetInt("AddTotal", 1);
            }

            // Clearing the flag keeps New from being pushed again on the next frame.
            PlayerPrefs.SetInt("SetTotals", 0);
        }

        //Add 1 to totals when time is up
        if (PlayerPrefs.GetInt("PlayerTotals") == 4)
        {
            // Reaching New completes the refill to 5 and clears AddTotal, so no further timing is
            // pending.
            if (DateTime.Now >= DateTime.Parse(PlayerPrefs.GetString("New")) && PlayerPrefs.GetInt("AddTotal") == 1)
            {
                PlayerPrefs.SetInt("PlayerTotals", 5);
                PlayerPrefs.SetInt("AddTotal", 0);
            }
        }
        if (PlayerPrefs.GetInt("PlayerTotals") == 3)
        {
            // With 3 units, the next one is due 30 minutes before New. With the example above,
            // energy goes from 3 to 4 at 12:30 and from 4 to 5 at 13:00.
            if (DateTime.Now >= DateTime.Parse(PlayerPrefs.GetString("New")).Subtract(new System.TimeSpan(0, 0, 30, 0)) && PlayerPrefs.GetInt("AddTotal") == 1)
            {
                PlayerPrefs.SetInt("PlayerTotals", 4);
                PlayerPrefs.SetInt("AddTotal", 1);
            }
        }
        if (PlayerPrefs.GetInt("PlayerTotals") == 2)
        {
            if (DateTime.Now >= DateTime.Parse(PlayerPrefs.GetString("New")).Subtract(new System.TimeSpan(0, 1, 0, 0)) && PlayerPrefs.GetInt("AddTotal") == 1)
            {
                PlayerPrefs.SetInt("PlayerTotals", 3);
                PlayerPrefs.SetInt("AddTotal", 1);
            }
        }
        if (PlayerPrefs.GetInt("PlayerTotals") == 1)
        {
            if (DateTime.Now >= DateTime.Parse(PlayerPrefs.GetString("New")).Subtract(new System.TimeSpan(0, 1, 30, 0)) && PlayerPrefs.GetInt("AddTotal") == 1)
            {
                PlayerPrefs.SetInt("PlayerTotals", 2);
                PlayerPrefs.SetInt("AddTotal", 1);
            }
        }
        if (PlayerPrefs.GetInt("PlayerTotals") == 0)
        {
            if (DateTime.Now >= DateTime.Parse(PlayerPrefs.GetString("New")).Subtract(new System.TimeSpan(0, 2, 0, 0)) && PlayerPrefs.GetInt("AddTotal") == 1)
            {
                PlayerPrefs.SetInt("PlayerTotals", 1);
                PlayerPrefs.SetInt("AddTotal", 1);
            }
        }

        //Mission text
        if (PlayerPrefs.GetInt("CurrentMission") == 1)
        {
            MissionCompletionText.text = PlayerScore + "/50";
        }
        else if (PlayerPrefs.GetInt("CurrentMission") == 2)
        {
            MissionCompletionText.text = PlayerGems + "/20";
        }
        else if (PlayerPrefs.GetInt("CurrentMission") == 3)
        {
            MissionCompletionText.text = PlayerCoins + "/80";
        }
        else if (PlayerPrefs.GetInt("CurrentMission") == 4)
        {
            MissionCompletionText.text = PlayerScript.TotalEnemiesShot + "/20";
        }
        else if (PlayerPrefs.GetInt("CurrentMission") == 5)
        {
            // The running count is a static counter that is saved when the game ends during
            // mission 5.
            MissionCompletionText.text = Mission5TimesShot + "/500";
        }
        else if (PlayerPrefs.GetInt("CurrentMission") == 6)
        {
            MissionCompletionText.text = Mission6TimesHit + "/2";
        }
        else if (PlayerPrefs.GetInt("CurrentMission") == 7)
        {
            MissionCompletionText.text = Mission7ShotY + "/5";
        }
        else if (PlayerPrefs.GetInt("CurrentMission") == 8)
        {
            if (PlayerPrefs.GetInt("Mission8Points") == 0)
            {
                MissionCompletionText.text = PlayerScore + "/5000";
            }
            else
            {
                MissionCompletionText.text = Mission8Points + PlayerScore + "/5000";
            }
        }
        else if (PlayerPrefs.GetInt("CurrentMission") == 9)
        {
            if (PlayerPrefs.GetInt("Mission9Gems") == 0)
            {
                MissionCompletionText.text = PlayerGems + "/200";
            }
            else
            {
                MissionCompletionText.text = Mission9Gems + PlayerGems + "/200";
            }
        }
        else if (PlayerPrefs.GetInt("CurrentMission") == 10)
        {
            if (PlayerPrefs.GetInt("Mission10Enemies") == 0)
            {
                MissionCompletionText.text = PlayerScript.TotalEnemiesShot + "/100";
            }
            else
            {
                MissionCompletionText.text = Mission10Enemies + PlayerScript.TotalEnemiesShot + "/100";
            }
        }
        else if (PlayerPrefs.GetInt("CurrentMission") == 11)
        {
            MissionCompletionText.text = Mission11TimesShot + "/1500";
        }
        else if (PlayerPrefs.GetInt("CurrentMission") == 12)
        {
            MissionCompletionText.text = PlayerCoins + "/200";
        }
        else if (PlayerPrefs.GetInt("CurrentMission") == 13)
        {
            MissionCompletionText.text = PlayerScript.TotalEnemiesShot + "/40";
        }
        else if (PlayerPrefs.GetInt("CurrentMission") == 14)
        {
            MissionCompletionText.text = PlayerGems + "/100";
        }
        else if (PlayerPrefs.GetInt("CurrentMission") == 15)
        {
            MissionCompletionText.text = PlayerScore + "/10000";
        }
        else if (PlayerPrefs.GetInt("CurrentMission") == 16)
        {
            if(PlayerPrefs.GetInt("Mission16Enemies") == 0)
            {
                MissionCompletionText.text = PlayerScript.TotalEnemiesShot + "/200";
            }
            else
            {
                MissionCompletionText.text = Mission16Enemies + PlayerScript.TotalEnemiesShot + "/200";
            }
        }
        else if (PlayerPrefs.GetInt("CurrentMission") == 17)
        {
            MissionCompletionText.text = Mission17ShotY + "/10";
        }
        else if (PlayerPrefs.GetInt("CurrentMission") == 18)
        {
            // GunScript's static shot counter is shown as it stands.
            MissionCompletionText.text = GunScript.TimesShot + "/500";
        }
        else if (PlayerPrefs.GetInt("CurrentMission") == 19)
        {
            if(PlayerPrefs.GetInt("Mission19Coins") == 0)
            {
                MissionCompletionText.text = PlayerCoins + "/1000";
            }
            else
            {
                MissionCompletionText.text = Mission19Coins + PlayerCoins + "/1000";
            }
        }
        else if (PlayerPrefs.GetInt("CurrentMission") == 20)
        {
            if(PlayerPrefs.GetInt("Mission20Points") == 0)
            {
                MissionCompletionText.text = PlayerScore + "/50000";
            }
            else
            {
                MissionCompletionText.text = Mission20Points + PlayerScore + "/50000";
            }
        }

        //Complete the mission once its count reaches the goal shown, then go on to the next mission
        string[] MissionProgress = MissionCompletionText.text.Split('/');
        if (PlayClicked == true && Time.timeScale > 0 && CompletedMissions == false && ShowCompletedMission == false && PlayerWon == false && PlayerPrefs.GetInt("CurrentMission") <= 20 && int.Parse(MissionProgress[0]) >= int.Parse(MissionProgress[1]))
        {
            // Moving to the next mission is saved at once. The notice flag stops the same goal
            // from advancing the mission again on the next frame.
            PlayerPrefs.SetInt("CurrentMission", PlayerPrefs.GetInt("CurrentMission") + 1);
            ShowCompletedMission = true;
        }

        //Display mission complete for 1 second, then display mission
        if (ShowCompletedMission == true)
        {
            // Scaled time is used, so the notice waits while the game is paused.
            CompletedMissionTimer = CompletedMissionTimer - (1 * Time.deltaTime);

            if (CompletedMission.activeSelf == false)
            {
                CompletedMission.SetActive(true);
                // The banner text is refreshed for the new mission the first time the notice
                // appears.
                ShowMissionsText();
            }
        }

        if (CompletedMissionTimer <= 0 && ShowCompletedMission == true)
        {
            CompletedMission.SetActive(false);
            // When the notice ends, the timer resets and the 3-second banner for the next mission
            // starts.
            CompletedMissionTimer = 1;
            StartPlayMissionsTimer = true;
            CompletedMission1 = true;

            // A gang is won when the mission index passes its last mission: gang 1 at 6, gang 2 at
            // 11, gang 3 at 16. Gang 4 has no win here.
            if (ObjectSpawn.GetComponent<ObjectSpawn>().GangInt == 1)
            {
                if (PlayerPrefs.GetInt("CurrentMission") >= 6)
                {
                    PlayerWon = true;
                }
            }
            else if (ObjectSpawn.GetComponent<ObjectSpawn>().GangInt == 2)
            {
                if (PlayerPrefs.GetInt("CurrentMission") >= 11)
                {
                    PlayerWon = true;
                }
            }
            else if (ObjectSpawn.GetComponent<ObjectSpawn>().GangInt == 3)
            {
                if (PlayerPrefs.GetInt("CurrentMission") >= 16)
                {
                    PlayerWon = true;
                }
            }

            ShowCompletedMission = false;
        }

        if (StartPlayMissionsTimer == true)
        {
            // The banner countdown also uses scaled time and stays visible until it runs out.
            PlayMissionsTimer = PlayMissionsTimer - (1 * Time.deltaTime);

            if (PlayMissions.activeSelf == false)
            {
                PlayMissions.SetActive(true);
            }
            if (PlayMissionsText.enabled == false)
            {
                PlayMissionsText.enabled = true;
            }
        }

        if (PlayMissionsTimer <= 0 && StartPlayMissionsTimer == true)
        {
            StartPlayMissionsTimer = false;
            PlayMissionsText.enabled = false;
            PlayMissions.SetActive(false);
            // Resetting to 3 readies the banner for the next completed mission.
            PlayMissionsTimer = 3;
        }

        //Show that player leveled up
        if (ShowLevelUpText == true)
        {
            // The text grows 2 units per second from 0.5. For example, it passes 1.5 after about
            // 0.5 seconds and is then hidden, with its size reset for the next level.
            if (TextSize <= 1.5f)
            {
                TextSize = TextSize + Time.deltaTime * 2;
                LevelUpText.enabled = true;
                LevelUpText.text = "Level " + CurrentLevel + "!";
            }

            if (TextSize > 1.5f)
            {
                ShowLevelUpText = false;
                TextSize = .5f;
                LevelUpText.enabled = false;
            }

            LevelUpText.rectTransform.localScale = new Vector3(TextSize, TextSize, TextSize);
        }

        #region AdsTimer

        //Countdown for video ad and enable ad
        if (StartAdTimer == true)
        {
            // Unscaled time keeps the ad countdown running on paused menus.
            AdTimer = AdTimer - (1 * Time.unscaledDeltaTime);
        }

        // When the countdown ends, the next interval is loaded now (50 seconds, or 100 after the
        // player has watched a rewarded video). The countdown is then stopped until the game-over
        // block shows an ad and restarts it.
        if (AdTimer <= 0 && CanShowAd == false)
        {
            if (WatchedRewardedVideoAd == false)
            {
                AdTimer = 50;
            }
            else
            {
                AdTimer = 100;
            }
            CanShowAd = true;
            StartAdTimer = false;
        }
        #endregion

        //Remove bulletproof vest button
        if (GameTime >= 5 && VestButton.gameObject.activeSelf == true)
        {
            VestButton.gameObject.SetActive(false);
        }

        //Get totals for the bulletproof vests
        if (GameTime < 5)
        {
            // The vest count is refreshed only while the vest button can still be used.
            TotalBulletproofVests.text = PlayerPrefs.GetInt("TotalBulletproofVests").ToString();
        }

        #region Level Up
        //Level up every 10 seconds until level 10
        //Levels 1-10
        if (GameTime > 10 && GameTime <= 20 && CurrentLevel == 1)
        {
            LevelUp = true;
            CurrentLevel = 2;
            this.gameObject.GetComponent<AudioSource>().PlayOneShot(LevelUpSound);
        }

        if (GameTime > 20 && GameTime <= 30 && CurrentLevel == 2)
        {
            LevelUp = true;
            CurrentLevel = 3;
            this.gameObject.GetComponent<AudioSource>().PlayOneShot(LevelUpSound);
        }

        if (GameTime > 30 && GameTime <= 40 && CurrentLevel == 3)
        {
            LevelUp = true;
            CurrentLevel = 4;
            this.gameObject.GetComponent<AudioSource>().PlayOneShot(LevelUpSound);
        }

        if (GameTime > 40 && GameTime <= 50 && CurrentLevel == 4)
        {
            LevelUp = true;
            CurrentLevel = 5;
            this.gameObject.GetComponent<AudioSource>().PlayOneShot(LevelUpSound);
        }

        if (GameTime > 50 && GameTime <= 60 && CurrentLevel == 5)
        {
            LevelUp = true;
            CurrentLevel = 6;
            this.gameObject.GetComponent<AudioSource>().PlayOneShot(LevelUpSound);
        }

        if (GameTime > 60 && GameTime <= 70 && CurrentLevel == 6)
        {
            LevelUp = true;
            CurrentLevel = 7;
            this.gameObject.GetComponent<AudioSource>().PlayOneShot(LevelUpSound);
        }

        if (GameTime > 70 && GameTime <= 80 && CurrentLevel == 7)
        {
            LevelUp = true;
            CurrentLevel = 8;
            this.gameObject.GetComponent<AudioSource>().PlayOneShot(LevelUpSound);
        }

        if (GameTime > 80 && GameTime <= 90 && CurrentLevel == 8)
        {
            LevelUp = true;
            CurrentLevel = 9;
            this.gameObject.GetComponent<AudioSource>().PlayOneShot(LevelUpSound);
        }

        if (GameTime > 90 && GameTime <= 100 && CurrentLevel == 9)
        {
            LevelUp = true;
            CurrentLevel = 10;
            this.gameObject.GetComponent<AudioSource>().PlayOneShot(LevelUpSound);
        }
        #endregion

        //If player hits an enemy then change player total(s) to slider
        if (PlayerScript.PlayerHit == true)
        {
            PlayerTotalsSlider.value = Player.GetComponent<PlayerScript>().PlayerTotals;

            PlayerArmorSlider.value = Player.GetComponent<PlayerScript>().ArmorTotals;

            //Change player total color
            if (PlayerTotalsSlider.value < 50)
            {
                // Below half health the bar turns red; at 50 or above it is green.
                PlayerTotalsColor.GetComponent<RawImage>().color = Color.red;
            }
            else if (PlayerTotalsSlider.value >= 50)
            {
                PlayerTotalsColor.GetComponent<RawImage>().color = Color.green;
            }

            //Show continue playing text if player total is 0
            if (PlayerTotalsSlider.value <= 0)
            {
                // A health value of 0 or less opens the continue flow, which is set up further
                // down in this frame.
                ShowContinuePlaying = true;
            }

            // An empty armor bar removes the vest effect and hides the bar. The activeSelf check
            // makes this happen once.
            if (PlayerArmorSlider.value <= 0 && PlayerArmorSlider.gameObject.activeSelf == true)
            {
                PlayerArmorSlider.gameObject.SetActive(false);
                WithVest = false;
            }

            PlayerScript.PlayerHit = false;
        }

        //Set Player Score Multiplier Text
        if (CompletedMissions == false)
        {
            // Normal play shows the saved multiplier, which Start has capped at 20.
            ScoreMultiplierText.text = "X" + PlayerPrefs.GetInt("ScoreMultiplier");
        }

        //Adjust score multiplier once mission is completed
        if (CompletedMissions == true)
        {
            // A completed gang shows a fixed multiplier of X5, X10, X15 or X20. This matches the
            // per-second rates used for the score below.
            if (ObjectSpawn.GetComponent<ObjectSpawn>().GangInt == 1)
            {
                ScoreMultiplierText.text = "X5";
            }
            else if (ObjectSpawn.GetComponent<ObjectSpawn>().GangInt == 2)
            {
                ScoreMultiplierText.text = "X10";
            }
            else if (ObjectSpawn.GetComponent<ObjectSpawn>().GangInt == 3)
            {
                ScoreMultiplierText.text = "X15";
            }
            else if (ObjectSpawn.GetComponent<ObjectSpawn>().GangInt == 4)
            {
                ScoreMultiplierText.text = "X20";
            }
        }

        //Keep track of player's score for current gameplay
        if (Time.timeScale > 0)
        {
            if (AddScore == true)
            {
                // The enemy term is replaced with the latest value rather than added to. For
                // example, after the third kill at X2 it is 2*10*3 = 60.
                EnemyScoreInt = PlayerPrefs.GetInt("ScoreMultiplier") * 10 * TimesAddedScore;
                TimesAddedScore++;
                AddScore = false;
            }

            if(CompletedMissions == false)
            {
                // Score = GameTime * multiplier * 2 + enemy term. For example, 30 seconds at X3
                // with one kill worth 30 gives 30*3*2 + 30 = 210.
                PlayerScore = (int)((GameTime * (PlayerPrefs.GetInt("ScoreMultiplier") * 2)) + EnemyScoreInt);
            }
            else if(CompletedMissions == true)
            {
                if (ObjectSpawn.GetComponent<ObjectSpawn>().GangInt == 1)
                {
                    // Completed gangs score at a fixed 10, 20, 30 or 40 per second, which is twice
                    // the X5 to X20 shown above.
                    PlayerScore = (int)((GameTime * 10) + EnemyScoreInt);
                }
                else if(ObjectSpawn.GetComponent<ObjectSpawn>().GangInt == 2)
                {
                    PlayerScore = (int)((GameTime * 20) + EnemyScoreInt);
                }
                else if(ObjectSpawn.GetComponent<ObjectSpawn>().GangInt == 3)
                {
                    PlayerScore = (int)((GameTime * 30) + EnemyScoreInt);
                }
                else if(ObjectSpawn.GetComponent<ObjectSpawn>().GangInt == 4)
                {
                    PlayerScore = (int)((GameTime * 40) + EnemyScoreInt);
                }
            }

            // The menu panel is hidden while play runs and reopened by the continue and game-over
            // sections.
            if(Menu.activeSelf == true)
            {
                Menu.SetActive(false);
            }
        }

        //Show score
        ScoreText.text = PlayerScore.ToString();

        //Show Player's coins per gameplay
        CoinsText.text = PlayerCoins.ToString();

        //Show Player's gems per gameplay
        GemsText.text = PlayerGems.ToString();

        //Show the Player's total coins and total gems
        if (ShowContinuePlaying == true)
        {
            TotalCoinsText.text = PlayerPrefs.GetInt("TotalCoinsInt").ToString();
            TotalGemsText.text = PlayerPrefs.GetInt("TotalGemsInt").ToString();
        }

        //Show the Player's total coins and total gems when player won or lost
        if (PlayerWon == true || GameOver == true)
        {
            TotalCoinsText.text = PlayerPrefs.GetInt("TotalCoinsInt").ToString();
            TotalGemsText.text = PlayerPrefs.GetInt("TotalGemsInt").ToString();
        }

        //Show the Player's total coins and total gems while on start screen
        if (ShowStartScreen == true)
        {
            TotalCoinsText.text = PlayerPrefs.GetInt("TotalCoinsInt").ToString();
            TotalGemsText.text = PlayerPrefs.GetInt("TotalGemsInt").ToString();
        }

        //Show the Player's total coins and total gems when out of shots
        if (ShowContinuePlaying == true)
        {
            TotalCoinsText.text = PlayerPrefs.GetInt("TotalCoinsInt").ToString();
            TotalGemsText.text = PlayerPrefs.GetInt("TotalGemsInt").ToString();

            // The first continue is paid with a video. If the watched flag arrives while the
            // prompt is up, play resumes here without another press. The run's coins and gems,
            // which were banked when the prompt opened, are taken back out of the totals, so they
            // are not counted twice the next time the prompt banks them.
            if (TimesContinuedPlaying == 0)
            {
                if (WatchedContinuePlayingVideo == true)
                {
                    ContinuePlaying.SetActive(false);
                    PlayerPrefs.SetInt("TotalCoinsInt", PlayerPrefs.GetInt("TotalCoinsInt") - PlayerCoins);
                    PlayerPrefs.SetInt("TotalGemsInt", PlayerPrefs.GetInt("TotalGemsInt") - PlayerGems);
                    CoinsGameObject.SetActive(true);
                    GemsGameObject.SetActive(true);
                    ShowStartScreenButton.gameObject.SetActive(false);
                    GameOver = false;
                    ShowContinuePlaying = false;
                    TimesContinuedPlaying = TimesContinuedPlaying + 1;
                    StartContinuePlayingTimer = true;
                    // Play resumes at 0.3 speed and ramps up to full speed in the block further
                    // down.
                    Time.timeScale = .3f;
                    AddContinueTotals = true;
                    Player.GetComponent<PlayerScript>().PlayerTotals = 100;
                    PlayerTotalsColor.GetComponent<RawImage>().color = Color.green;
                    PlayerTotalsSlider.value = 100;
                    WatchedContinuePlayingVideo = false;
                    // Marking a rewarded view makes the next interstitial interval 100 seconds
                    // instead of 50.
                    WatchedRewardedVideoAd = true;
                }
            }

            if (Menu.activeSelf == false)
            {
                Menu.SetActive(true);
            }
        }

        #region Ads and More Watched true if watched ads
        if (WatchedGemsVideo == true)
        {
            // The gems video pays 100 gems once. The flag is cleared and the game stays paused,
            // because this panel is only reached from menus.
            PlayerPrefs.SetInt("TotalGemsInt", PlayerPrefs.GetInt("TotalGemsInt") + 100);
            WatchedGemsVideo = false;
            GemsVideo.SetActive(false);
            Time.timeScale = 0;
            WatchedRewardedVideoAd = true;
            this.gameObject.GetComponent<AudioSource>().PlayOneShot(LevelUpSound);
        }

        if (WatchedCoinsVideo == true)
        {
            // The coins video pays 1000 coins once under the same rules.
            PlayerPrefs.SetInt("TotalCoinsInt", PlayerPrefs.GetInt("TotalCoinsInt") + 1000);
            WatchedCoinsVideo = false;
            CoinsVideo.SetActive(false);
            Time.timeScale = 0;
            WatchedRewardedVideoAd = true;
            this.gameObject.GetComponent<AudioSource>().PlayOneShot(LevelUpSound);
        }

        if (WatchedDoubleRewardsVideo == true)
        {
            // This only arms the double payout; the game-over section applies it on the next pass.
            Rewards2X = true;
            WatchedDoubleRewardsVideo = false;
            WatchedRewardedVideoAd = true;
            this.gameObject.GetComponent<AudioSource>().PlayOneShot(LevelUpSound);
        }
        #endregion

        #region ContinuePlayingText for ad or gems
        if (ShowContinuePlaying == true)
        {
            if (TimesContinuedPlaying == 0)
            {
                // The first continue costs a video, so it is always offered.
                ContinuePlayingYes.GetComponentInChildren<Text>().text = "Yes";
            }

            if (TimesContinuedPlaying == 1)
            {
                // Later continues compare the saved gems minus this run's gems, because the run's
                // gems were already banked when the prompt opened. For example, a total of 150
                // that includes 30 from this run leaves 120, which is enough for the 100-gem
                // continue.
                if (PlayerPrefs.GetInt("TotalGemsInt") - PlayerGems >= 100)
                {
                    ContinuePlayingYes.GetComponentInChildren<Text>().text = "Yes";
                }
                else
                {
                    ContinuePlayingYes.GetComponentInChildren<Text>().text = "Get Gems";
                }
            }

            if (TimesContinuedPlaying == 2)
            {
                if (PlayerPrefs.GetInt("TotalGemsInt") - PlayerGems >= 300)
                {
                    ContinuePlayingYes.GetComponentInChildren<Text>().text = "Yes";
                }
                else
                {
                    ContinuePlayingYes.GetComponentInChildren<Text>().text = "Get Gems";
                }
            }
            if (TimesContinuedPlaying == 3)
            {
                if (PlayerPrefs.GetInt("TotalGemsInt") - PlayerGems >= 500)
                {
                    ContinuePlayingYes.GetComponentInChildren<Text>().text = "Yes";
                }
                else
                {
                    ContinuePlayingYes.GetComponentInChildren<Text>().text = "Get Gems";
                }
            }

            if (TimesContinuedPlaying > 3)
            {
                if (PlayerPrefs.GetInt("TotalGemsInt") - PlayerGems >= 1000)
                {
                    ContinuePlayingYes.GetComponentInChildren<Text>().text = "Yes";
                }
                else
                {
                    ContinuePlayingYes.GetComponentInChildren<Text>().text = "Get Gems";
                }
            }
        }
        #endregion

        // One-time setup for each death: pick the price text, bank the run's coins and gems into
        // the saved totals, show the prompt with the start-screen button, freeze the game and
        // submit the score to the leaderboard.
        if (ShowContinuePlaying == true && AddContinueTotals == true)
        {
            if (TimesContinuedPlaying == 0)
            {
                ContinuePlayingText.text = "Watch a quick video\nto continue playing?";
            }
            else if (TimesContinuedPlaying == 1)
            {
                ContinuePlayingText.text = "Continue playing\nfor 100 gems?";
            }
            else if (TimesContinuedPlaying == 2)
            {
                ContinuePlayingText.text = "Continue playing\nfor 300 gems?";
            }
            else if (TimesContinuedPlaying == 3)
            {
                ContinuePlayingText.text = "Continue playing\nfor 500 gems?";
            }
            else if (TimesContinuedPlaying > 3)
            {
                ContinuePlayingText.text = "Continue playing\nfor 1000 gems?";
            }
            // This is where a run's coins and gems enter the saved totals. Continuing subtracts
            // them again, and declining keeps them.
            PlayerPrefs.SetInt("TotalCoinsInt", PlayerPrefs.GetInt("TotalCoinsInt") + PlayerCoins);
            PlayerPrefs.SetInt("TotalGemsInt", PlayerPrefs.GetInt("TotalGemsInt") + PlayerGems);
            ContinuePlaying.SetActive(true);
            ShowStartScreenButton.gameObject.SetActive(true);
            CoinsGameObject.SetActive(false);
            GemsGameObject.SetActive(false);
            Time.timeScale = 0;
            AddContinueTotals = false;

            // The leaderboard component is looked up on this same GameObject.
            gameObject.GetComponent<LeaderboardsScript>().OnAddScoreToLeaderboard();
        }

        if (StartContinuePlayingTimer == true && ShowContinuePlaying == false && GameOver == false && PlayerWon == false)
        {            
            if (Time.timeScale <= 1)
            {
                // The scale rises by one fifth per real second. Starting from 0.3 it reaches 1
                // after about 3.5 seconds, then it is clamped and the ramp stops.
                Time.timeScale = Time.timeScale + Time.unscaledDeltaTime / 5;
            }

            if (Time.timeScale > 1)
            {
                Time.timeScale = 1;
                StartContinuePlayingTimer = false;
            }
        }

        //End of game when targets destroyed
        if (PlayerWon == true && GameOver == false && ShowContinuePlaying == false)
        {
            // The win payout runs once per scene. It adds 5000 coins and 500 gems, hides the HUD,
            // shows the menu and freezes the game.
            if (AddWonTotals == true)
            {
                PlayerWonGameObject.SetActive(true);
                CoinsGameObject.SetActive(false);
                GemsGameObject.SetActive(false);
                ScoreText.gameObject.SetActive(false);
                PlayerTotalsSlider.gameObject.SetActive(false);
                PlayerArmorSlider.gameObject.SetActive(false);

                //Add coins and gems to player totals
                PlayerPrefs.SetInt("TotalCoinsInt", PlayerPrefs.GetInt("TotalCoinsInt") + 5000);
                PlayerPrefs.SetInt("TotalGemsInt", PlayerPrefs.GetInt("TotalGemsInt") + 500);
                TotalCoinsText.text = PlayerPrefs.GetInt("TotalCoinsInt").ToString();
                TotalGemsText.text = PlayerPrefs.GetInt("TotalGemsInt").ToString();

                ShowStartScreenButton.gameObject.SetActive(true);
                if(Menu.activeSelf == false)
                {
                    Menu.SetActive(true);
                }
                AddWonTotals = false;
                Time.timeScale = 0;
            }
        }

        //End of game when running out of shots or collisions
        if (GameOver == true && ShowContinuePlaying == false && PlayerWon == false)
        {
            // The game-over bookkeeping runs once per scene instance. It records the score and
            // best score, saves the current mission's counter, spends energy and may show an ad.
            if (AddGameOverTotals == true)
            {
                GameOverGameObject.SetActive(true);
                CoinsGameObject.SetActive(false);
                GemsGameObject.SetActive(false);
                ScoreText.gameObject.SetActive(false);
                PlayerTotalsSlider.gameObject.SetActive(false);
                PlayerArmorSlider.gameObject.SetActive(false);

                //Add score for gameover screen
                GameOverScoreText.text = "Score: " + PlayerScore;

                //Set and display best score
                if (PlayerScore > HighScore)
                {
                    // A new best is saved to PlayerPrefs at once; otherwise the stored best is
                    // reread for display.
                    PlayerPrefs.SetInt("HighScoreInt", PlayerScore);
                    HighScore = PlayerScore;
                    GameOverHighScoreText.text = "Best: " + PlayerScore;
                }
                else
                {
                    HighScore = PlayerPrefs.GetInt("HighScoreInt");
                    GameOverHighScoreText.text = "Best: " + HighScore;
                }

                //Save Mission Totals
                if (PlayerPrefs.GetInt("CurrentMission") == 5)
                {
                    PlayerPrefs.SetInt("Mission5TimesShot", Mission5TimesShot);
                }
                else if (PlayerPrefs.GetInt("CurrentMission") == 6)
                {
                    PlayerPrefs.SetInt("Mission6TimesHit", Mission6TimesHit);
                }
                else if (PlayerPrefs.GetInt("CurrentMission") == 7)
                {
                    PlayerPrefs.SetInt("Mission7ShotY", Mission7ShotY);
                }
                else if (PlayerPrefs.GetInt("CurrentMission") == 8)
                {
                    PlayerPrefs.SetInt("Mission8Points", PlayerScore + PlayerPrefs.GetInt("Mission8Points"));
                }
                else if (PlayerPrefs.GetInt("CurrentMission") == 9)
                {
                    PlayerPrefs.SetInt("Mission9Gems", PlayerGems + PlayerPrefs.GetInt("Mission9Gems"));
                }
                else if (PlayerPrefs.GetInt("CurrentMission") == 10)
                {
                    PlayerPrefs.SetInt("Mission10Enemies", PlayerScript.TotalEnemiesShot + PlayerPrefs.GetInt("Mission10Enemies"));
                }
                else if (PlayerPrefs.GetInt("CurrentMission") == 11)
                {
                    PlayerPrefs.SetInt("Mission11TimesShot", Mission11TimesShot);
                }
                else if(PlayerPrefs.GetInt("CurrentMission") == 16)
                {
                    PlayerPrefs.SetInt("Mission16Enemies", PlayerScript.TotalEnemiesShot + PlayerPrefs.GetInt("Mission16Enemies"));
                }
                else if(PlayerPrefs.GetInt("CurrentMission") == 19)
                {
                    PlayerPrefs.SetInt("Mission19Coins", PlayerCoins + PlayerPrefs.GetInt("Mission19Coins"));
                }
                else if(PlayerPrefs.GetInt("CurrentMission") == 20)
                {
                    PlayerPrefs.SetInt("Mission20Points", PlayerScore + PlayerPrefs.GetInt("Mission20Points"));
                }

                //Display totals
                TotalCoinsText.text = PlayerPrefs.GetInt("TotalCoinsInt").ToString();
                TotalGemsText.text = PlayerPrefs.GetInt("TotalGemsInt").ToString();

                ShowStartScreenButton.gameObject.SetActive(true);
                Time.timeScale = 0;

                //Subtract from total(s) after each game
                if (PlayerPrefs.GetInt("CurrentMission") >= 3)
                {
                    PlayerPrefs.SetInt("PlayerTotals", PlayerPrefs.GetInt("PlayerTotals") - 1);
                    PlayerPrefs.SetInt("SetTotals", 1);
                }

                //Add video ad
                if (CanShowAd == true)
                {
                    // The ad is shown only when the interval has run out and an ad is ready. After
                    // showing it, the countdown restarts. If no ad is ready, the service is
                    // initialized again and CanShowAd stays set for the next game over.
                    if (Advertisement.IsReady())
                    {
                        Advertisement.Show();
                        StartAdTimer = true;
                        CanShowAd = false;
                    }
                    else
                    {
                        Advertisement.Initialize("YOUR_GAME_ID", true);
                    }
                }

                AddGameOverTotals = false;
            }
        }

        //Calculate coins, gems, and/or double rewards, add to total if player played/exits after adding
        if (GameOver == true)
        {
            TotalCoinsText.text = PlayerPrefs.GetInt("TotalCoinsInt").ToString();
            TotalGemsText.text = PlayerPrefs.GetInt("TotalGemsInt").ToString();

            // Until the doubling is applied, the reward texts show this run's coins and gems.
            if (Rewards2X == false && AddedRewards == false)
            {
                CoinsReward.text = PlayerCoins.ToString();
                GemsReward.text = PlayerGems.ToString();
            }

            if (Rewards2X == false && AddedRewards == true)
            {
                // After doubling, twice the run's amounts are shown. For example, 40 coins reads
                // 80.
                CoinsReward.text = (PlayerCoins * 2).ToString();
                GemsReward.text = (PlayerGems * 2).ToString();
            }

            if (Rewards2X == true)
            {
                // The run's amounts were banked once when the continue prompt opened, so adding
                // them again here doubles them. The button is hidden and AddedRewards keeps the
                // doubled display.
                PlayerPrefs.SetInt("TotalCoinsInt", PlayerPrefs.GetInt("TotalCoinsInt") + PlayerCoins);
                PlayerPrefs.SetInt("TotalGemsInt", PlayerPrefs.GetInt("TotalGemsInt") + PlayerGems);
                DoubleRewards.gameObject.SetActive(false);
                Rewards2X = false;
                AddedRewards = true;
            }

            if(Menu.activeSelf == false)
            {
                Menu.SetActive(true);
            }
        }

        //Give gems
        if (Input.GetKeyDown("r"))
        {
            // Debug key: adds 100 gems to the saved total.
            PlayerPrefs.SetInt("TotalGemsInt", PlayerPrefs.GetInt("TotalGemsInt") + 100);
        }

        //Reset progress for testing
        if (Input.GetKeyDown("x"))
        {
            // Debug key: wipes all saved progress and settings, then stores the current time under
            // New so the refill clock still has a time to parse on later frames.
            PlayerPrefs.DeleteAll();
            PlayerPrefs.SetString("New", DateTime.Now.ToString());
        }
    }

    /// <summary>
    /// Sets the mission banner from the saved mission index: one line of text per mission from 1 to
    /// 20, and a closing message past 20. A completed gang's message replaces it, because the
    /// second check runs after the first.
    /// </summary>
    void ShowMissionsText()
    {
        if (CompletedMissions == false)
        {
            if (PlayerPrefs.GetInt("CurrentMission") == 1)
            {
                PlayMissionsText.text = "Score 50 Points";
            }
            else if (PlayerPrefs.GetInt("CurrentMission") == 2)
            {
                PlayMissionsText.text = "Collect 20 Gems";
            }
            else if (PlayerPrefs.GetInt("CurrentMission") == 3)
            {
                PlayMissionsText.text = "Collect 80 Coins";
            }
            else if (PlayerPrefs.GetInt("CurrentMission") == 4)
            {
                PlayMissionsText.text = "Shoot 20 Enemies";
            }
            else if (PlayerPrefs.GetInt("CurrentMission") == 5)
            {
                PlayMissionsText.text = "Shoot a total of\n500 Bullets";
            }
            else if (PlayerPrefs.GetInt("CurrentMission") == 6)
            {
                PlayMissionsText.text = "Bump into 2 Enemies";
            }
            else if (PlayerPrefs.GetInt("CurrentMission") == 7)
            {
                PlayMissionsText.text = "Shoot 5 Yellow Enemies";
            }
            else if (PlayerPrefs.GetInt("CurrentMission") == 8)
            {
                PlayMissionsText.text = "Score a total of\n5,000 points";
            }
            else if (PlayerPrefs.GetInt("CurrentMission") == 9)
            {
                PlayMissionsText.text = "Collect a total of\n200 Gems";
            }
            else if (PlayerPrefs.GetInt("CurrentMission") == 10)
            {
                PlayMissionsText.text = "Shoot a total of\n100 Enemies";
            }
            else if (PlayerPrefs.GetInt("CurrentMission") == 11)
            {
                PlayMissionsText.text = "Shoot a total of\n1500 Bullets";
            }
            else if (PlayerPrefs.GetInt("CurrentMission") == 12)
            {
                PlayMissionsText.text = "Collect 200 Coins\nin one run";
            }
            else if (PlayerPrefs.GetInt("CurrentMission") == 13)
            {
                PlayMissionsText.text = "Shoot 40 Enemies\nin one run";
            }
            else if (PlayerPrefs.GetInt("CurrentMission") == 14)
            {
                PlayMissionsText.text = "Collect 100 Gems\nin one run";
            }
            else if (PlayerPrefs.GetInt("CurrentMission") == 15)
            {
                PlayMissionsText.text = "Score 10,000 Points\nin one run";
            }
            else if (PlayerPrefs.GetInt("CurrentMission") == 16)
            {
                PlayMissionsText.text = "Shoot a total of\n200 Enemies";
            }
            else if (PlayerPrefs.GetInt("CurrentMission") == 17)
            {
                PlayMissionsText.text = "Shoot 10 Yellow Enemies\nin one run";
            }
            else if (PlayerPrefs.GetInt("CurrentMission") == 18)
            {
                PlayMissionsText.text = "Shoot 500 Bullets\nin one run";
            }
            else if (PlayerPrefs.GetInt("CurrentMission") == 19)
            {
                PlayMissionsText.text = "Collect a total of\n1000 Coins";
            }
            else if (PlayerPrefs.GetInt("CurrentMission") == 20)
            {
                PlayMissionsText.text = "Score a total of\n50,000 Points";
            }
            else if (PlayerPrefs.GetInt("CurrentMission") > 20)
            {
                PlayMissionsText.text = "All missions completed!\nThank you for playing!";
            }
        }

        if (CompletedMissions == true)
        {
            PlayMissionsText.text = "Missions completed.\nSelect another gang.";
        }
    }

    /// <summary>
    /// Opens the pause panel with a click sound.
    /// </summary>
    void OnMainMenuClick()
    {
        Paused.SetActive(true);
        gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
    }

    /// <summary>
    /// Leaves for the StartScreen scene. The static run counters are cleared first, because statics
    /// survive scene loads, and the game-over latch is reset.
    /// </summary>
    void OnGameOverStoreClick()
    {
        GameOver = false;
        GameOverGameObject.SetActive(false);
        ContinuePlaying.SetActive(false);
        PlayerCoins = 0;
        PlayerGems = 0;
        AddGameOverTotals = true;
        Loading.SetActive(true);
        SceneManager.LoadScene("StartScreen");
        gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
    }

    /// <summary>
    /// The score is submitted before the leaderboard is shown, so the board can include this run.
    /// </summary>
    void OnLeaderboardsClick()
    {
        gameObject.GetComponent<LeaderboardsScript>().OnAddScoreToLeaderboard();
        gameObject.GetComponent<LeaderboardsScript>().OnShowLeaderboard();
        gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
    }

    /// <summary>
    /// Requests the double-rewards ad. Update pays out once WatchedDoubleRewardsVideo becomes true.
    /// </summary>
    void OnDoubleRewardsClick()
    {        
            UnityAds.RewardedVideo.ShowDoubleRewardsAd();
            gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
    }

    /// <summary>
    /// Restarting needs at least one energy unit. Otherwise the refill panel opens instead.
    /// </summary>
    void OnRestartGameClick()
    {
        //if player has energy/totals left
        if (PlayerPrefs.GetInt("PlayerTotals") >= 1)
        {
            GameOverGameObject.SetActive(false);
            CoinsGameObject.SetActive(true);
            GemsGameObject.SetActive(true);
            ShowStartScreenButton.gameObject.SetActive(false);
            ScoreText.gameObject.SetActive(true);
            PlayerTotalsSlider.gameObject.SetActive(true);
            GameOver = false;
            PlayerScore = 0;
            PlayerCoins = 0;
            PlayerGems = 0;
            Time.timeScale = 1;
            AddGameOverTotals = true;
            Rewards2X = false;
            AddedRewards = false;
            Loading.SetActive(true);
            // Reloads the current level. PlayClicked is still true, so the new Start skips the
            // start screen and play begins at once.
            Application.LoadLevel(Application.loadedLevel);
            gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
        }
        else
        {
            Refill.SetActive(true);
        }
        gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
    }

    /// <summary>
    /// Clears the win latch and loads the StartScreen scene.
    /// </summary>
    void OnWonNextClick()
    {
        AddWonTotals = false;
        gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
        Loading.SetActive(true);
        SceneManager.LoadScene("StartScreen");
    }

    /// <summary>
    /// A full refill costs 500 gems. Gems are charged only when energy is below 5; a player with
    /// too few gems is sent to the gems video panel instead.
    /// </summary>
    void OnRefillYesClick()
    {
        if (PlayerPrefs.GetInt("TotalGemsInt") >= 500)
        {
            if (PlayerPrefs.GetInt("PlayerTotals") < 5)
            {
                PlayerPrefs.SetInt("PlayerTotals", 5);
                PlayerPrefs.SetInt("AddTotal3", 0);
                PlayerPrefs.SetInt("TotalGemsInt", PlayerPrefs.GetInt("TotalGemsInt") - 500);
                Refill.SetActive(false);
            }
        }
        else
        {
            GemsVideo.SetActive(true);
        }
        gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
    }

    void OnRefillNoClick()
    {
        Refill.SetActive(false);
        gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
    }

    void OnGetGemsYesClick()
    {
        if (WatchedGemsVideo == false)
        {
            // Requests the gems ad only when no earlier gems reward is still waiting to be paid in
            // Update.
            UnityAds.RewardedVideo.ShowGemsAd();
        }
        gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
    }

    void OnGetGemsNoClick()
    {
        GemsVideo.SetActive(false);
        gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
    }

    void OnGetCoinsYesClick()
    {
        if (WatchedCoinsVideo == false)
        {
            // Requests the coins ad only when no earlier coins reward is still waiting to be paid
            // in Update.
            UnityAds.RewardedVideo.ShowCoinsAd();
        }
        gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
    }

    void OnGetCoinsNoClick()
    {
        CoinsVideo.SetActive(false);
        gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
    }

    /// <summary>
    /// Clearing PlayClicked before the new Start runs makes the StartScreen scene show the start
    /// screen again.
    /// </summary>
    void OnCompletedYesClick()
    {
        SceneManager.LoadScene("StartScreen");
        PlayClicked = false;
        ShowStartScreen = true;
        Loading.SetActive(true);

        gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
    }

    void OnCompletedNoClick()
    {
        // From the start screen the game stays frozen; if play was already clicked, the game
        // resumes.
        Completed.SetActive(false);
        if (PlayClicked == true)
        {
            Time.timeScale = 1;
        }
        gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
    }

    /// <summary>
    /// The first continue needs a video: pressing Yes starts the ad, and the revive happens here or
    /// in Update once the watched flag is set. Later continues check the gem price against the
    /// saved gems minus this run's gems.
    /// </summary>
    void OnContinuePlayingYesClick()
    {
        if (TimesContinuedPlaying == 0)
        {
            if (WatchedContinuePlayingVideo == false)
            {
                gameObject.GetComponent<UnityAds>().ShowContinuePlayingAd();
            }

            if (WatchedContinuePlayingVideo == true)
            {
                // The revive steps match Update's video path: unbank the run's coins and gems,
                // restore full health, count the continue and start the slow-motion ramp at 0.3.
                ContinuePlaying.SetActive(false);
                PlayerPrefs.SetInt("TotalCoinsInt", PlayerPrefs.GetInt("TotalCoinsInt") - PlayerCoins);
                PlayerPrefs.SetInt("TotalGemsInt", PlayerPrefs.GetInt("TotalGemsInt") - PlayerGems);
                CoinsGameObject.SetActive(true);
                GemsGameObject.SetActive(true);
                ShowStartScreenButton.gameObject.SetActive(false);
                GameOver = false;
                ShowContinuePlaying = false;
                TimesContinuedPlaying = TimesContinuedPlaying + 1;
                StartContinuePlayingTimer = true;
                Time.timeScale = .3f;
                Player.GetComponent<PlayerScript>().PlayerTotals = 100;
                PlayerTotalsColor.GetComponent<RawImage>().color = Color.green;
                PlayerTotalsSlider.value = 100;
                AddContinueTotals = true;
                WatchedContinuePlayingVideo = false;
            }
        }
        else if ((TimesContinuedPlaying == 1 && PlayerPrefs.GetInt("TotalGemsInt") - PlayerGems >= 100) || (TimesContinuedPlaying == 2 && PlayerPrefs.GetInt("TotalGemsInt") - PlayerGems >= 300) || (TimesContinuedPlaying == 3 && PlayerPrefs.GetInt("TotalGemsInt") - PlayerGems >= 500) || (TimesContinuedPlaying > 3 && PlayerPrefs.GetInt("TotalGemsInt") - PlayerGems >= 1000))
        {
            // Paid revive: the run's banked coins and gems are removed first, then the price. The
            // price is chosen from the count after the increment, so count 2 charges 100. For
            // example, a total of 250 that includes 30 from this run drops to 220 and then to 120.
            ContinuePlaying.SetActive(false);
            PlayerPrefs.SetInt("TotalCoinsInt", PlayerPrefs.GetInt("TotalCoinsInt") - PlayerCoins);
            PlayerPrefs.SetInt("TotalGemsInt", PlayerPrefs.GetInt("TotalGemsInt") - PlayerGems);
            CoinsGameObject.SetActive(true);
            GemsGameObject.SetActive(true);
            ShowStartScreenButton.gameObject.SetActive(false);
            GameOver = false;
            ShowContinuePlaying = false;
            TimesContinuedPlaying = TimesContinuedPlaying + 1;
            StartContinuePlayingTimer = true;
            Time.timeScale = .3f;
            AddContinueTotals = true;
            Player.GetComponent<PlayerScript>().PlayerTotals = 100;
            PlayerTotalsColor.GetComponent<RawImage>().color = Color.green;
            PlayerTotalsSlider.value = 100;
            if (TimesContinuedPlaying == 2)
            {
                PlayerPrefs.SetInt("TotalGemsInt", PlayerPrefs.GetInt("TotalGemsInt") - 100);
            }
            if (TimesContinuedPlaying == 3)
            {
                PlayerPrefs.SetInt("TotalGemsInt", PlayerPrefs.GetInt("TotalGemsInt") - 300);
            }
            if (TimesContinuedPlaying == 4)
            {
                PlayerPrefs.SetInt("TotalGemsInt", PlayerPrefs.GetInt("TotalGemsInt") - 500);
            }
            if (TimesContinuedPlaying > 4)
            {
                PlayerPrefs.SetInt("TotalGemsInt", PlayerPrefs.GetInt("TotalGemsInt") - 1000);
            }

        }
        else
        {
            // A player who cannot afford the continue is offered the gems video.
            GemsVideo.SetActive(true);
        }
        gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
    }

    void OnContinuePlayingNoClick()
    {
        // Declining moves to game over. The game-over section in Update then runs its one-time
        // bookkeeping on the next frame.
        ContinuePlaying.SetActive(false);
        GameOverGameObject.SetActive(true);
        GameOver = true;
        ShowContinuePlaying = false;
        gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
    }

    /// <summary>
    /// Opens the pause panel from in-game or from the end-of-run screens.
    /// </summary>
    void OnShowStartScreenButtonClick()
    {
        Paused.SetActive(true);
        gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
    }

    void OnStartScreenPlayClick()
    {
        // Play is blocked while the completed-missions notice is open.
        if (Completed.activeSelf == false)
        {
            // Starting needs at least one energy unit. This unlocks the HUD, offers the vest from
            // mission 3, and unfreezes time.
            if (PlayerPrefs.GetInt("PlayerTotals") >= 1)
            {
                PlayClicked = true;
                ShowStartScreen = false;
                StartScreen.SetActive(false);
                StartScreenPlay.gameObject.SetActive(false);
                ScoreText.gameObject.SetActive(true);
                CoinsGameObject.SetActive(true);
                GemsGameObject.SetActive(true);
                StartScreenPause.gameObject.SetActive(false);
                PlayerTotalsSlider.gameObject.SetActive(true);

                if (PlayerPrefs.GetInt("CurrentMission") >= 3)
                {
                    VestButton.gameObject.SetActive(true);
                }

                Time.timeScale = 1;

                gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
            }
            else
            {
                Refill.SetActive(true);
                gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
            }
        }
    }

    /// <summary>
    /// Opens the pause panel from the start screen.
    /// </summary>
    void OnStartScreenPauseClick()
    {
        Paused.SetActive(true);
        gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
    }

    /// <summary>
    /// Opens the privacy policy page in the system browser.
    /// </summary>
    void OnPrivacyPolicyClick()
    {
        Application.OpenURL("https://privacy.example/game-privacy-policy");
    }

    void OnTotalsButtonClick()
    {
        // The refill panel opens only when energy is below 5 and does not open over the coins
        // video panel.
        if (PlayerPrefs.GetInt("PlayerTotals") < 5 && CoinsVideo.activeSelf == false)
        {
            Refill.SetActive(true);
        }

        gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
    }

    void OnGemsButtonClick()
    {
        // Opens the gems video panel.
        GemsVideo.SetActive(true);
        gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
    }

    void OnCoinsButtonClick()
    {
        // The coins video panel opens only when neither it nor the refill panel is already open.
        if (CoinsVideo.activeSelf == false && Refill.activeSelf == false)
        {
            CoinsVideo.SetActive(true);
        }
        gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
    }

    void OnVestButtonClick()
    {
        // A stored vest is used at once: armor is shown and the button is hidden. Without one, the
        // game pauses and the vest shop opens.
        if (PlayerPrefs.GetInt("TotalBulletproofVests") >= 1)
        {
            WithVest = true;
            PlayerPrefs.SetInt("TotalBulletproofVests", PlayerPrefs.GetInt("TotalBulletproofVests") - 1);
            VestButton.gameObject.SetActive(false);
            PlayerArmorSlider.gameObject.SetActive(true);
            gameObject.GetComponent<AudioSource>().PlayOneShot(LevelUpSound);
        }
        else
        {
            Time.timeScale = 0;
            BuyVest.SetActive(true);
            gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
        }
    }

    void OnBuyVestClick()
    {
        // A vest costs 500 coins. A player who cannot afford it is offered the coins video
        // instead.
        if (PlayerPrefs.GetInt("TotalCoinsInt") >= 500)
        {
            PlayerPrefs.SetInt("TotalBulletproofVests", PlayerPrefs.GetInt("TotalBulletproofVests") + 1);
            PlayerPrefs.SetInt("TotalCoinsInt", PlayerPrefs.GetInt("TotalCoinsInt") - 500);
            gameObject.GetComponent<AudioSource>().PlayOneShot(LevelUpSound);
        }
        else
        {
            CoinsVideo.SetActive(true);
            gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
        }
    }

    void OnBuyVestGClick()
    {
        // A vest costs 100 gems. A player who cannot afford it is offered the gems video instead.
        if (PlayerPrefs.GetInt("TotalGemsInt") >= 100)
        {
            PlayerPrefs.SetInt("TotalBulletproofVests", PlayerPrefs.GetInt("TotalBulletproofVests") + 1);
            PlayerPrefs.SetInt("TotalGemsInt", PlayerPrefs.GetInt("TotalGemsInt") - 100);
            gameObject.GetComponent<AudioSource>().PlayOneShot(LevelUpSound);
        }
        else
        {
            GemsVideo.SetActive(true);
            gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
        }
    }

    /// <summary>
    /// Closing the shop sets time back to 1, because opening it froze the game.
    /// </summary>
    void OnBuyVestXClick()
    {
        BuyVest.SetActive(false);
        Time.timeScale = 1;
        gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
    }

    void OnGraphicsExitClick()
    {
        GraphicsGameObject.SetActive(false);
        gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
    }

    /// <summary>
    /// Slider 1 selects quality level 0 with low shadows, 2 selects level 1 with medium shadows,
    /// and 3 selects level 1 with high shadows. Each choice is saved so Start can restore it.
    /// Changes are applied only while the graphics panel is open.
    /// </summary>
    void OnGraphisQualitySliderValueChanged()
    {
        if (GraphicsGameObject.activeSelf == true)
        {
            if (GraphicsQualitySlider.value == 1)
            {
                QualitySettings.SetQualityLevel(0);
                DirectionalLight.shadowResolution = LightShadowResolution.Low;
                PlayerPrefs.SetInt("GraphicsQualitySliderValue", 1);
            }
            else if (GraphicsQualitySlider.value == 2)
            {
                QualitySettings.SetQualityLevel(1);
                DirectionalLight.shadowResolution = LightShadowResolution.Medium;
                PlayerPrefs.SetInt("GraphicsQualitySliderValue", 2);
            }
            else if (GraphicsQualitySlider.value == 3)
            {
                QualitySettings.SetQualityLevel(1);
                DirectionalLight.shadowResolution = LightShadowResolution.High;
                PlayerPrefs.SetInt("GraphicsQualitySliderValue", 3);
            }
        }

        PlayerPrefs.SetInt("ChangedSettings", 1);
    }

    /// <summary>
    /// The distance is applied live and saved as an int, which truncates fractional slider values.
    /// </summary>
    void OnShadowsDistanceValueChanged()
    {
        if (GraphicsGameObject.activeSelf == true)
        {
            QualitySettings.shadowDistance = ShadowsDistanceSlider.value;
            PlayerPrefs.SetInt("ChangedSettings", 1);
            PlayerPrefs.SetInt("ShadowsDistanceSliderValue", (int)ShadowsDistanceSlider.value);
        }
    }

    /// <summary>
    /// Soft shadows or none, saved as 1 or 0 under EnableShadows. Start reads that value back.
    /// </summary>
    void OnShadowsToggleValueChanged()
    {
        if (GraphicsGameObject.activeSelf == true)
        {
            if (ShadowsToggle.isOn == true)
            {
                DirectionalLight.shadows = LightShadows.Soft;
                PlayerPrefs.SetInt("EnableShadows", 1);
            }
            else
            {
                DirectionalLight.shadows = LightShadows.None;
                PlayerPrefs.SetInt("EnableShadows", 0);
            }

            PlayerPrefs.SetInt("ChangedSettings", 1);
            gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
        }
    }

    /// <summary>
    /// Opening the graphics panel from pause marks the settings as changed, so Start restores the
    /// saved values from now on.
    /// </summary>
    void OnPausedGraphicsClick()
    {
        GraphicsGameObject.SetActive(true);
        Paused.SetActive(false);
        PlayerPrefs.SetInt("ChangedSettings", 1);
        gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
    }

    /// <summary>
    /// Returns to the StartScreen scene. The static run state is cleared, and PlayClicked is reset
    /// so the next Start shows the start screen.
    /// </summary>
    void OnPausedStartScreenClick()
    {
        SceneManager.LoadScene("StartScreen");
        ShowStartScreen = true;
        PlayClicked = false;
        GameOver = false;
        GameOverGameObject.SetActive(false);
        ContinuePlaying.SetActive(false);
        PlayerCoins = 0;
        PlayerGems = 0;
        Loading.SetActive(true);
        gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
    }
}
