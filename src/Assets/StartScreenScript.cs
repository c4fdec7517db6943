/*
 * Runs the start screen menus. The player browses seven weapons and buys or upgrades them with
 * coins and gems, picks one of four gangs that unlock as missions are completed, uses a pause
 * menu, and can accept rewarded-ad prompts for currency. Start wires every button, restores the
 * stored weapon, adapts the layout to the screen's aspect ratio, and starts the OneSignal
 * notification SDK and the social sign-in. Click handlers change PlayerPrefs and the browsing
 * indexes WeaponInt and GangInt, then raise ChangeWeaponClicked or ChangeGangClicked. Update
 * redraws the flagged panel once and clears the flag. Currency totals, ownership, upgrade counts,
 * the selected weapon and the current mission live only in PlayerPrefs and are read back each time
 * rather than cached.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.Advertisements;

/// <summary>
/// One MonoBehaviour holds every start screen widget as an inspector reference. Each sound is
/// played through the AudioSource on this component's own GameObject, which is fetched with
/// GetComponent at every call, so that object must carry an AudioSource.
/// </summary>
public class StartScreenScript : MonoBehaviour
{
    /// <summary>
    /// Root of the weapon selection panel. OnPlayButtonClick and OnSelectGangCloseClick toggle it
    /// against SelectGang, so only one of the two panels is active at a time when moving between
    /// them.
    /// </summary>
    public GameObject SelectWeapons;
    /// <summary>
    /// Its RawImage is given the texture of the weapon currently being browsed, during the weapon
    /// redraw in Update.
    /// </summary>
    public GameObject Weapon;
    /// <summary>
    /// The weapon redraw uses these seven textures for indexes 1 to 7 in declaration order:
    /// UZITexture for 1, MGTexture for 2, G12Texture for 3, M4Texture for 4, AKTexture for 5,
    /// SCTexure for 6 and M82Texture for 7.
    /// </summary>
    public Texture UZITexture;
    public Texture MGTexture;
    public Texture G12Texture;
    public Texture M4Texture;
    public Texture AKTexture;
    public Texture SCTexure;
    public Texture M82Texture;
    /// <summary>
    /// Index of the weapon being browsed. The next and previous handlers keep it between 1 and 7.
    /// It differs from the stored SelectedWeapon, which changes only when the player confirms with
    /// the play button.
    /// </summary>
    public int WeaponInt;
    public Button NextWeapon;
    public Button PreviousWeapon;
    /// <summary>
    /// Dirty flag for the weapon panel. Any action that can change what the panel shows sets it,
    /// and Update clears it after one full redraw, so the PlayerPrefs lookups run only after a
    /// change.
    /// </summary>
    private bool ChangeWeaponClicked;
    public Text SelectWeaponText;
    public Text WeaponText;
    /// <summary>
    /// Shows the next upgrade cost or a status line. Its first two children are toggled together:
    /// child 0 is visible for the coin-priced first upgrade, child 1 for the gem-priced later ones,
    /// and both are hidden when fully upgraded.
    /// </summary>
    public Text BuyWeaponText;
    /// <summary>
    /// Three stat bars for the browsed weapon. Update sets them to fixed values per weapon and
    /// upgrade count.
    /// </summary>
    public Slider Slider1;
    public Slider Slider2;
    public Slider Slider3;
    /// <summary>
    /// UpgradeWeapon is shown for owned weapons. BuyWeapon (coins) and BuyWeaponG (gems) are shown
    /// together for unowned ones, and Update keeps the two groups mutually exclusive.
    /// </summary>
    public Button UpgradeWeapon;
    public Button BuyWeapon;
    public Button BuyWeaponG;
    public GameObject SelectGang;
    /// <summary>
    /// Two fixed bars per gang, set in the gang redraw.
    /// </summary>
    public Slider GangSlider1;
    public Slider GangSlider2;
    public Text GangText;
    public Text GangMultiplierText;
    public Text GangCompletionText;
    public Button SelectGangPlay;
    public Button SelectGangClose;
    public Button NextGang;
    public Button PreviousGang;
    public GameObject Gangs;
    /// <summary>
    /// After each gang redraw exactly one of these four objects is active, the one matching
    /// GangInt.
    /// </summary>
    public GameObject Gang1;
    public GameObject Gang2;
    public GameObject Gang3;
    public GameObject Gang4;
    public Text SelectGangText;
    /// <summary>
    /// Gang being browsed, from 1 to 4. OnPlayButtonClick resets it from CurrentMission. The next
    /// button only moves past a gang once its missions are done.
    /// </summary>
    public int GangInt;
    /// <summary>
    /// Dirty flag for the gang panel, handled like ChangeWeaponClicked. OnNextGangClick also reads
    /// it to ignore clicks that arrive before the last change was drawn.
    /// </summary>
    private bool ChangeGangClicked;
    /// <summary>
    /// Panel shown when the player tries to advance to a gang that is not unlocked yet.
    /// LockedContinue hides it again.
    /// </summary>
    public GameObject Locked;
    public Button LockedContinue;
    public Text TotalCoins;
    public Text TotalGems;
    public Button PauseButton;
    public Button CoinsButton;
    public Button GemsButton;
    /// <summary>
    /// PauseMenu holds Close, Privacy Policy and Exit Game. The last two open the shared
    /// confirmation dialog on top of it.
    /// </summary>
    public GameObject PauseMenu;
    public Button PauseClose;
    public Button PausePrivacyPolicy;
    public Button PauseExitGame;
    public Button PlayButton;
    /// <summary>
    /// Shared confirmation dialog used for both the privacy policy and the exit prompt. The two
    /// private flags below record which prompt it is showing.
    /// </summary>
    public GameObject PauseTextGameObject;
    public Text PauseTextTitle;
    public Text PauseText;
    public Button PauseTextYes;
    public Button PauseTextNo;
    /// <summary>
    /// Exactly one of these two flags is true after either pause opener runs. OnPauseTextYesClick
    /// picks its action from them.
    /// </summary>
    private bool PauseTextPrivacyPolicy;
    private bool PauseTextExitGame;
    /// <summary>
    /// Prompt offering a rewarded ad for gems. It is opened by the gems button, or by any purchase
    /// or upgrade whose gem price cannot be met.
    /// </summary>
    public GameObject GemsVideo;
    public Button GetGemsYes;
    public Button GetGemsNo;
    /// <summary>
    /// This class never sets it to true. Whenever it is true at an Update, 100 gems are credited,
    /// the flag is cleared and the prompt closes, so each true value pays out once.
    /// </summary>
    public bool WatchedGemsVideo;
    /// <summary>
    /// Prompt offering a rewarded ad for coins. It is opened by the coins button, or when a coin
    /// price cannot be met.
    /// </summary>
    public GameObject CoinsVideo;
    public Button GetCoinsYes;
    public Button GetCoinsNo;
    /// <summary>
    /// Works like WatchedGemsVideo but credits 1000 coins. Start clears it so a stale value is not
    /// paid out when the screen loads.
    /// </summary>
    public bool WatchedCoinsVideo;
    /// <summary>
    /// Static flag that Update sets to true after either ad reward is credited. This class neither
    /// reads nor clears it.
    /// </summary>
    public static bool WatchedRewardedVideoAd;
    /// <summary>
    /// LevelUpSound plays on successful upgrades and on credited ad rewards. Purchases and every
    /// other button play ClickSound.
    /// </summary>
    public AudioClip ClickSound;
    public AudioClip LevelUpSound;
    /// <summary>
    /// Start switches this canvas's CanvasScaler to height matching when CanvasMatch1 holds.
    /// </summary>
    public Canvas Canvas;
    /// <summary>
    /// Start repositions and rescales MenuGameObject and MenuB according to screen width and aspect
    /// ratio.
    /// </summary>
    public GameObject MenuGameObject;
    public GameObject MenuB;
    /// <summary>
    /// Static, set once in Start: true when width divided by height lies between 0.46 and 0.47
    /// inclusive, e.g. a 1080x2340 screen gives 0.4615.
    /// </summary>
    public static bool DisplayX;
    /// <summary>
    /// Static, set once in Start: true when width divided by height lies between 0.73 and 0.76
    /// inclusive, e.g. 1536x2048 gives exactly 0.75.
    /// </summary>
    public static bool CanvasMatch1;
    /// <summary>
    /// Loading panel activated by the gang play button.
    /// </summary>
    public GameObject Loading;
	public static bool PlayGamesActivated;
	

	/// <summary>
	/// Runs once before the first Update. It registers the listeners, sets the initial visibility,
	/// restores the stored weapon, fixes the layout for the screen shape and starts the
	/// notification and login services. Setting both dirty flags here makes the first Update draw
	/// the weapon panel and the gang panel.
	/// </summary>
	private void Start()
    {
        WeaponInt = 1;
        GangInt = 1;
        ChangeWeaponClicked = true;
        ChangeGangClicked = true;
        WatchedCoinsVideo = false;

        // Each listener is added once, here. The handlers only change state and raise a flag,
        // leaving the visual refresh to Update, so the listeners must be wired before any click
        // can arrive.
        NextWeapon.onClick.AddListener(OnNextWeaponClick);
        PreviousWeapon.onClick.AddListener(OnPreviousWeaponClick);
        UpgradeWeapon.onClick.AddListener(OnUpgradeWeaponClick);
        BuyWeapon.onClick.AddListener(OnBuyWeaponClick);
        BuyWeaponG.onClick.AddListener(OnBuyWeaponGClick);
        PauseButton.onClick.AddListener(OnPauseButtonClick);
        CoinsButton.onClick.AddListener(OnCoinsButtonClick);
        GemsButton.onClick.AddListener(OnGemsButtonClick);
        GetGemsYes.onClick.AddListener(OnGetGemsYesClick);
        GetGemsNo.onClick.AddListener(OnGetGemsNoClick);
        GetCoinsYes.onClick.AddListener(OnGetCoinsYesClick);
        GetCoinsNo.onClick.AddListener(OnGetCoinsNoClick);
        PauseClose.onClick.AddListener(OnPauseCloseClick);
        PausePrivacyPolicy.onClick.AddListener(OnPausePrivacyPolicyClick);
        PauseExitGame.onClick.AddListener(OnPauseExitGameClick);
        PauseTextYes.onClick.AddListener(OnPauseTextYesClick);
        PauseTextNo.onClick.AddListener(OnPauseTextNoClick);
        PlayButton.onClick.AddListener(OnPlayButtonClick);
        SelectGangPlay.onClick.AddListener(OnSelectGangPlayClick);
        SelectGangClose.onClick.AddListener(OnSelectGangCloseClick);
        NextGang.onClick.AddListener(OnNextGangClick);
        PreviousGang.onClick.AddListener(OnPreviousGangClick);
        LockedContinue.onClick.AddListener(OnLockedContinueClick);

        // The upgrade button starts visible because weapon 1 needs no purchase. The first Update
        // redraw corrects the buttons for whichever weapon was restored below.
        UpgradeWeapon.gameObject.SetActive(true);
        BuyWeapon.gameObject.SetActive(false);
        BuyWeaponG.gameObject.SetActive(false);
        // The gang panel stays hidden until the player presses play on the stored weapon, or on an
        // unowned one.
        SelectGang.SetActive(false);

        // PlayerPrefs.GetInt returns 0 for a missing key. On a fresh install weapon 1 is therefore
        // stored as the selection before the chain below reads it, so the play button's
        // PLAY/SELECT logic always has a valid stored index.
        if (PlayerPrefs.GetInt("SelectedWeapon") == 0)
        {
            PlayerPrefs.SetInt("SelectedWeapon", 1);
        }

        // Copies a stored selection of 1 to 7 into WeaponInt so the screen opens on the weapon the
        // player last chose. Any other stored value leaves WeaponInt at 1.
        if (PlayerPrefs.GetInt("SelectedWeapon") == 1)
        {
            WeaponInt = 1;
            ChangeWeaponClicked = true;
        }
        else if (PlayerPrefs.GetInt("SelectedWeapon") == 2)
        {
            WeaponInt = 2;
            ChangeWeaponClicked = true;
        }
        else if (PlayerPrefs.GetInt("SelectedWeapon") == 3)
        {
            WeaponInt = 3;
            ChangeWeaponClicked = true;
        }
        else if (PlayerPrefs.GetInt("SelectedWeapon") == 4)
        {
            WeaponInt = 4;
            ChangeWeaponClicked = true;
        }
        else if (PlayerPrefs.GetInt("SelectedWeapon") == 5)
        {
            WeaponInt = 5;
            ChangeWeaponClicked = true;
        }
        else if (PlayerPrefs.GetInt("SelectedWeapon") == 6)
        {
            WeaponInt = 6;
            ChangeWeaponClicked = true;
        }
        else if (PlayerPrefs.GetInt("SelectedWeapon") == 7)
        {
            WeaponInt = 7;
            ChangeWeaponClicked = true;
        }
        // The ratio is computed in floating point. For example, 1080x2340 gives 0.4615 and sets
        // DisplayX, 1536x2048 gives 0.75 and sets CanvasMatch1, and 1080x1920 gives 0.5625 and
        // sets neither.
        float width = Screen.width;
        float height = Screen.height;
        if (width / height >= 0.46f && width / height <= 0.47f)
        {
            DisplayX = true;
        }
        else
        {
            DisplayX = false;
        }
        if (width / height >= 0.73f && width / height <= 0.76)
        {
            CanvasMatch1 = true;
        }
        else
        {
            CanvasMatch1 = false;
        }
        // Three layout blocks follow. The first is for widths up to 850 without CanvasMatch1. The
        // second is for widths over 850 without CanvasMatch1, split on DisplayX. The third is for
        // CanvasMatch1 at any width. DisplayX only matters in the middle block, so a
        // 720-pixel-wide screen at ratio 0.46 gets the compact layout. This first block is the
        // compact layout, shared by narrow screens.
        if (Screen.width <= 850 && !CanvasMatch1)

        {
           
            MenuGameObject.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -58, 0);
            MenuGameObject.GetComponent<RectTransform>().localScale = new Vector3(1, 0.95f, 1);
            MenuB.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -50, 0);
            MenuB.GetComponent<RectTransform>().localScale = new Vector3(1.1f, 1, 1);
            SelectGangText.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -220, 0);
            Gangs.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -415, 0);
            SelectWeaponText.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -220, 0);

        }
        // On wider screens the tall-ratio case moves the menu further down (-140), stretches MenuB
        // vertically by 2.2 and lowers the titles and gang row. Any other wide screen gets the
        // same offsets and scales as the compact case.
        if (Screen.width > 850 && !CanvasMatch1)
        {
            if (DisplayX)
            {
                MenuGameObject.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -140, 0);
                MenuGameObject.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                MenuB.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -75, 0);
                MenuB.GetComponent<RectTransform>().localScale = new Vector3(1.1f, 2.2f, 1);
                SelectGangText.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -320, 0);
                Gangs.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -550, 0);
                SelectWeaponText.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -320, 0);

            }
            else
            {

                MenuGameObject.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -58, 0);
                MenuGameObject.GetComponent<RectTransform>().localScale = new Vector3(1, 0.95f, 1);
                MenuB.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -50, 0);
                MenuB.GetComponent<RectTransform>().localScale = new Vector3(1.1f, 1, 1);
                SelectGangText.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -220, 0);
                Gangs.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -415, 0);
                SelectWeaponText.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -220, 0);

            }
        }
       
          // The earlier blocks require !CanvasMatch1, so only this one runs for that ratio. A
          // matchWidthOrHeight of 1 makes the CanvasScaler scale by screen height. Vertical
          // offsets match the compact layout, while the menu and MenuB get larger horizontal
          // scales of 1.2 and 1.5.
          if (CanvasMatch1)
        {
            Canvas.GetComponent<CanvasScaler>().matchWidthOrHeight = 1;
       
            MenuGameObject.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -58, 0);
            MenuGameObject.GetComponent<RectTransform>().localScale = new Vector3(1.2f, 0.95f, 1);
            MenuB.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -50, 0);
            MenuB.GetComponent<RectTransform>().localScale = new Vector3(1.5f, 1, 1);
            SelectGangText.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -220, 0);
            Gangs.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -415, 0);
            SelectWeaponText.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -220, 0);
        }
           
        // Initialises the OneSignal push SDK with the app id string and registers
        // HandleNotificationOpened for opened notifications. The next line sets notifications that
        // arrive while the app is in focus to display as regular notifications.
        OneSignal.StartInit("YOUR_ONESIGNAL_APP_ID").HandleNotificationOpened(HandleNotificationOpened).EndInit();

        OneSignal.inFocusDisplayType = OneSignal.OSInFocusDisplayOption.Notification;

        // Starts sign-in through Unity's Social API for the local user. DidLogin is called with
        // the outcome once authentication finishes.
        Social.localUser.Authenticate(DidLogin);
    }

    /// <summary>
    /// Runs every frame, in this order: refreshes the currency labels, credits any pending ad
    /// reward, redraws the weapon panel if flagged, recomputes the play button label, and redraws
    /// the gang panel if flagged.
    /// </summary>
    void Update()
    {
		if (Input.GetKeyDown(KeyCode.T))
        {
            PlayerPrefs.SetInt("CurrentMission", PlayerPrefs.GetInt("CurrentMission") + 1);
        }

        if (Input.GetKeyDown(KeyCode.R))
        {
            PlayerPrefs.SetInt("TotalGemsInt", PlayerPrefs.GetInt("TotalGemsInt") + 500);
        }
        if (Input.GetKeyDown(KeyCode.X))
        {
            PlayerPrefs.DeleteAll();
        }
        // Both totals are read from PlayerPrefs every frame. A change made by any handler, or by a
        // reward below, shows up on the next frame without a separate refresh call.
        TotalCoins.text = PlayerPrefs.GetInt("TotalCoinsInt").ToString();
        TotalGems.text = PlayerPrefs.GetInt("TotalGemsInt").ToString();

        // A pending coins reward is applied once per flag: 1000 coins are added, the flag is
        // cleared in the same block, the prompt is closed and the level-up sound plays.
        // Time.timeScale is also set to 0, and WatchedRewardedVideoAd records that a reward was
        // given.
        if (WatchedCoinsVideo)
        {
            PlayerPrefs.SetInt("TotalCoinsInt", PlayerPrefs.GetInt("TotalCoinsInt") + 1000);
            WatchedCoinsVideo = false;
            CoinsVideo.SetActive(false);
            Time.timeScale = 0;
            WatchedRewardedVideoAd = true;
            gameObject.GetComponent<AudioSource>().PlayOneShot(LevelUpSound);
        }

        // Same sequence for gems, adding 100. If both flags are set in one frame, both rewards are
        // credited.
        if (WatchedGemsVideo)
        {
            PlayerPrefs.SetInt("TotalGemsInt", PlayerPrefs.GetInt("TotalGemsInt") + 100);
            WatchedGemsVideo = false;
            GemsVideo.SetActive(false);
            Time.timeScale = 0;
            WatchedRewardedVideoAd = true;
            gameObject.GetComponent<AudioSource>().PlayOneShot(LevelUpSound);
        }

        // The weapon redraw runs in two passes. The first sets the image, the name, which purchase
        // buttons show and their price labels. The second sets the stat sliders and the cost line
        // from the upgrade count. Each weapon has its own PlayerPrefs keys, e.g. OwnWeapon4 and
        // TimesUpgradedM4 for index 4.
        if (ChangeWeaponClicked)
        {
            // Index 1 has no ownership key here, so the upgrade button is shown for it
            // unconditionally.
            if (WeaponInt == 1)
            {
                Weapon.GetComponent<RawImage>().texture = UZITexture;

                WeaponText.text = "UZI";
                UpgradeWeapon.gameObject.SetActive(true);
                BuyWeapon.gameObject.SetActive(false);
                BuyWeaponG.gameObject.SetActive(false);
                // The label shows the count out of five, e.g. UPGRADE: 2/5. The count comes from
                // the same key that OnUpgradeWeaponClick increments.
                UpgradeWeapon.GetComponentInChildren<Text>().text = "UPGRADE: " + PlayerPrefs.GetInt("TimesUpgradedUZI") + "/5";



            }
            else if (WeaponInt == 2)
            {
                Weapon.GetComponent<RawImage>().texture = MGTexture;
                WeaponText.text = "MG5";
                // The ownership key becomes 1 after a purchase. A missing key reads 0, so an
                // unbought weapon shows both purchase buttons. A stored value other than 0 or 1
                // matches neither branch and leaves the buttons as they were.
                if (PlayerPrefs.GetInt("OwnWeapon2") == 1)
                {
                    UpgradeWeapon.gameObject.SetActive(true);
                    BuyWeapon.gameObject.SetActive(false);
                    BuyWeaponG.gameObject.SetActive(false);
                    UpgradeWeapon.GetComponentInChildren<Text>().text = "UPGRADE: " + PlayerPrefs.GetInt("TimesUpgradedMG") + "/5";
                }
                else if (PlayerPrefs.GetInt("OwnWeapon2") == 0)
                {
                    BuyWeapon.gameObject.SetActive(true);
                    BuyWeaponG.gameObject.SetActive(true);
                    UpgradeWeapon.gameObject.SetActive(false);
                    // These price labels are display only. OnBuyWeaponClick and OnBuyWeaponGClick
                    // hold their own copies of each price (15000 coins or 1000 gems for this
                    // index), and the two must be kept equal for the label to match the charge.
                    BuyWeapon.GetComponentInChildren<Text>().text = "15000";
                    BuyWeaponG.GetComponentInChildren<Text>().text = "1000";

                }
            }
            else if (WeaponInt == 3)
            {
                Weapon.GetComponent<RawImage>().texture = G12Texture;
                WeaponText.text = "12 G SHOTGUN";
                if (PlayerPrefs.GetInt("OwnWeapon3") == 1)
                {
                    UpgradeWeapon.gameObject.SetActive(true);
                    BuyWeapon.gameObject.SetActive(false);
                    BuyWeaponG.gameObject.SetActive(false);
                    UpgradeWeapon.GetComponentInChildren<Text>().text = "UPGRADE: " + PlayerPrefs.GetInt("TimesUpgradedG12") + "/5";
                }
                else if (PlayerPrefs.GetInt("OwnWeapon3") == 0)
                {
                    BuyWeapon.gameObject.SetActive(true);
                    BuyWeaponG.gameObject.SetActive(true);
                    UpgradeWeapon.gameObject.SetActive(false);
                    BuyWeapon.GetComponentInChildren<Text>().text = "15000";
                    BuyWeaponG.GetComponentInChildren<Text>().text = "1000";

                }
            }
            else if (WeaponInt == 4)
            {
                Weapon.GetComponent<RawImage>().texture = M4Texture;
                WeaponText.text = "M4 RIFLE";
                if (PlayerPrefs.GetInt("OwnWeapon4") == 1)
                {
                    UpgradeWeapon.gameObject.SetActive(true);
                    BuyWeapon.gameObject.SetActive(false);
                    BuyWeaponG.gameObject.SetActive(false);
                    UpgradeWeapon.GetComponentInChildren<Text>().text = "UPGRADE: " + PlayerPrefs.GetInt("TimesUpgradedM4") + "/5";
                }
                else if (PlayerPrefs.GetInt("OwnWeapon4") == 0)
                {
                    BuyWeapon.gameObject.SetActive(true);
                    BuyWeaponG.gameObject.SetActive(true);
                    UpgradeWeapon.gameObject.SetActive(false);
                    BuyWeapon.GetComponentInChildren<Text>().text = "20000";
                    BuyWeaponG.GetComponentInChildren<Text>().text = "1500";

                }
            }
            else if (WeaponInt == 5)
            {
                Weapon.GetComponent<RawImage>().texture = AKTexture;
                WeaponText.text = "AK RIFLE";
                if (PlayerPrefs.GetInt("OwnWeapon5") == 1)
                {
                    UpgradeWeapon.gameObject.SetActive(true);
                    BuyWeapon.gameObject.SetActive(false);
                    BuyWeaponG.gameObject.SetActive(false);
                    UpgradeWeapon.GetComponentInChildren<Text>().text = "UPGRADE: " + PlayerPrefs.GetInt("TimesUpgradedAK") + "/5";
                }
                else if (PlayerPrefs.GetInt("OwnWeapon5") == 0)
                {
                    BuyWeapon.gameObject.SetActive(true);
                    BuyWeaponG.gameObject.SetActive(true);
                    UpgradeWeapon.gameObject.SetActive(false);
                    BuyWeapon.GetComponentInChildren<Text>().text = "30000";
                    BuyWeaponG.GetComponentInChildren<Text>().text = "2000";

                }
            }
            else if (WeaponInt == 6)
            {
                Weapon.GetComponent<RawImage>().texture = SCTexure;
                WeaponText.text = "FN-S RIFLE";
                if (PlayerPrefs.GetInt("OwnWeapon6") == 1)
                {
                    UpgradeWeapon.gameObject.SetActive(true);
                    BuyWeapon.gameObject.SetActive(false);
                    BuyWeaponG.gameObject.SetActive(false);
                    UpgradeWeapon.GetComponentInChildren<Text>().text = "UPGRADE: " + PlayerPrefs.GetInt("TimesUpgradedSC") + "/5";
                }
                else if (PlayerPrefs.GetInt("OwnWeapon6") == 0)
                {
                    BuyWeapon.gameObject.SetActive(true);
                    BuyWeaponG.gameObject.SetActive(true);
                    UpgradeWeapon.gameObject.SetActive(false);
                    BuyWeapon.GetComponentInChildren<Text>().text = "70000";
                    BuyWeaponG.GetComponentInChildren<Text>().text = "5000";
                }
            }
            else if (WeaponInt == 7)
            {
                Weapon.GetComponent<RawImage>().texture = M82Texture;
                WeaponText.text = "M82 SNIPER";
                if (PlayerPrefs.GetInt("OwnWeapon7") == 1)
                {
                    UpgradeWeapon.gameObject.SetActive(true);
                    BuyWeapon.gameObject.SetActive(false);
                    BuyWeaponG.gameObject.SetActive(false);
                    UpgradeWeapon.GetComponentInChildren<Text>().text = "UPGRADE: " + PlayerPrefs.GetInt("TimesUpgradedM82") + "/5";
                }
                else if (PlayerPrefs.GetInt("OwnWeapon7") == 0)
                {
                    BuyWeapon.gameObject.SetActive(true);
                    BuyWeaponG.gameObject.SetActive(true);
                    UpgradeWeapon.gameObject.SetActive(false);
                    // The full price table for indexes 2 to 7 is 15000, 15000, 20000, 30000, 70000
                    // and 100000 coins, or 1000, 1000, 1500, 2000, 5000 and 8000 gems.
                    BuyWeapon.GetComponentInChildren<Text>().text = "100000";
                    BuyWeaponG.GetComponentInChildren<Text>().text = "8000";
                }

            }
            // In the second pass the slider values are fixed per weapon and level and never fall
            // as the count grows; the UZI, for example, goes from 2/8/8 at level 0 to 4/9/10 at
            // level 5. The cost text mirrors the thresholds in OnUpgradeWeaponClick. A count
            // outside 0 to 5 matches no branch and leaves the sliders and text from the previous
            // draw.
            if (WeaponInt == 1)
            {
                if (PlayerPrefs.GetInt("TimesUpgradedUZI") == 0)
                {
                    Slider1.value = 2;
                    Slider2.value = 8;
                    Slider3.value = 8;
                    // At level 0 the next cost is in coins, so child 0 is shown and child 1
                    // hidden.
                    BuyWeaponText.text = "NEXT UPGRADE: 1000";
                    BuyWeaponText.gameObject.transform.GetChild(0).gameObject.SetActive(true);
                    BuyWeaponText.gameObject.transform.GetChild(1).gameObject.SetActive(false);


                }

                else if (PlayerPrefs.GetInt("TimesUpgradedUZI") == 1)
                {
                    Slider1.value = 3;
                    Slider2.value = 8;
                    Slider3.value = 8;
                    // From level 1 on, every cost is in gems, so the two children swap. The UZI
                    // gem costs run 100, 100, 300, 300.
                    BuyWeaponText.text = "NEXT UPGRADE: 100";
                    BuyWeaponText.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                    BuyWeaponText.gameObject.transform.GetChild(1).gameObject.SetActive(true);

                }
                else if (PlayerPrefs.GetInt("TimesUpgradedUZI") == 2)
                {
                    Slider1.value = 3;
                    Slider2.value = 9;
                    Slider3.value = 8;
                    BuyWeaponText.text = "NEXT UPGRADE: 100";
                    BuyWeaponText.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                    BuyWeaponText.gameObject.transform.GetChild(1).gameObject.SetActive(true);

                }
                else if (PlayerPrefs.GetInt("TimesUpgradedUZI") == 3)
                {
                    Slider1.value = 3;
                    Slider2.value = 9;
                    Slider3.value = 9;
                    BuyWeaponText.text = "NEXT UPGRADE: 300";
                    BuyWeaponText.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                    BuyWeaponText.gameObject.transform.GetChild(1).gameObject.SetActive(true);

                }
                else if (PlayerPrefs.GetInt("TimesUpgradedUZI") == 4)
                {
                    Slider1.value = 4;
                    Slider2.value = 9;
                    Slider3.value = 9;
                    BuyWeaponText.text = "NEXT UPGRADE: 300";
                    BuyWeaponText.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                    BuyWeaponText.gameObject.transform.GetChild(1).gameObject.SetActive(true);

                }
                else if (PlayerPrefs.GetInt("TimesUpgradedUZI") == 5)
                {
                    Slider1.value = 4;
                    Slider2.value = 9;
                    Slider3.value = 10;
                    // At level 5 both children are hidden. OnUpgradeWeaponClick has no branch for
                    // level 5, so further presses only trigger a redraw.
                    BuyWeaponText.text = "FULLY UPGRADED";
                    BuyWeaponText.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                    BuyWeaponText.gameObject.transform.GetChild(1).gameObject.SetActive(false);

                }
            }
            else if (WeaponInt == 2)
            {
                // MG upgrades cost 1000 coins, then 100 gems for each of the four later steps.
                if (PlayerPrefs.GetInt("TimesUpgradedMG") == 0)
                {
                    Slider1.value = 3;
                    Slider2.value = 8;
                    Slider3.value = 8;
                    // Ownership is rechecked here because unowned weapons show BUY WEAPON instead
                    // of a cost. Only the level 0 branches also hide both children; the unowned
                    // branches at higher levels change the text alone.
                    if (PlayerPrefs.GetInt("OwnWeapon2") == 1)
                    {
                        BuyWeaponText.text = "NEXT UPGRADE: 1000";
                        BuyWeaponText.gameObject.transform.GetChild(0).gameObject.SetActive(true);
                        BuyWeaponText.gameObject.transform.GetChild(1).gameObject.SetActive(false);
                    }
                    else
                    {
                        BuyWeaponText.text = "BUY WEAPON";
                        BuyWeaponText.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                        BuyWeaponText.gameObject.transform.GetChild(1).gameObject.SetActive(false);
                    }

                }

                else if (PlayerPrefs.GetInt("TimesUpgradedMG") == 1)
                {
                    Slider1.value = 4;
                    Slider2.value = 8;
                    Slider3.value = 8;
                    if (PlayerPrefs.GetInt("OwnWeapon2") == 1)
                    {
                        BuyWeaponText.text = "NEXT UPGRADE: 100";
                        BuyWeaponText.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                        BuyWeaponText.gameObject.transform.GetChild(1).gameObject.SetActive(true);
                    }
                    else
                    {
                        BuyWeaponText.text = "BUY WEAPON";
                    }

                }
                else if (PlayerPrefs.GetInt("TimesUpgradedMG") == 2)
                {
                    Slider1.value = 4;
                    Slider2.value = 9;
                    Slider3.value = 8;
                    if (PlayerPrefs.GetInt("OwnWeapon2") == 1)
                    {
                        BuyWeaponText.text = "NEXT UPGRADE: 100";
                        BuyWeaponText.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                        BuyWeaponText.gameObject.transform.GetChild(1).gameObject.SetActive(true);
                    }
                    else
                    {
                        BuyWeaponText.text = "BUY WEAPON";
                    }

                }
                else if (PlayerPrefs.GetInt("TimesUpgradedMG") == 3)
                {
                    Slider1.value = 4;
                    Slider2.value = 9;
                    Slider3.value = 9;
                    if (PlayerPrefs.GetInt("OwnWeapon2") == 1)
                    {
                        BuyWeaponText.text = "NEXT UPGRADE: 100";
                        BuyWeaponText.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                        BuyWeaponText.gameObject.transform.GetChild(1).gameObject.SetActive(true);
                    }
                    else
                    {
                        BuyWeaponText.text = "BUY WEAPON";
                    }

                }
                else if (PlayerPrefs.GetInt("TimesUpgradedMG") == 4)
                {
                    Slider1.value = 5;
                    Slider2.value = 9;
                    Slider3.value = 9;
                    if (PlayerPrefs.GetInt("OwnWeapon2") == 1)
                    {
                        BuyWeaponText.text = "NEXT UPGRADE: 100";
                        BuyWeaponText.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                        BuyWeaponText.gameObject.transform.GetChild(1).gameObject.SetActive(true);
                    }
                    else
                    {
                        BuyWeaponText.text = "BUY WEAPON";
                    }

                }
                else if (PlayerPrefs.GetInt("TimesUpgradedMG") == 5)
                {
                    Slider1.value = 5;
                    Slider2.value = 9;
                    Slider3.value = 10;
                    if (PlayerPrefs.GetInt("OwnWeapon2") == 1)
                    {
                        BuyWeaponText.text = "FULLY UPGRADED";
                        BuyWeaponText.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                        BuyWeaponText.gameObject.transform.GetChild(1).gameObject.SetActive(false);
                    }
                    else
                    {
                        BuyWeaponText.text = "BUY WEAPON";
                    }

                }
            }
            else if (WeaponInt == 3)
            {
                // Shotgun upgrades cost 1000 coins, then 100, 100, 200 and 200 gems. Its bars
                // start at 7/1/3, a different profile from the rifles.
                if (PlayerPrefs.GetInt("TimesUpgradedG12") == 0)
                {
                    Slider1.value = 7;
                    Slider2.value = 1;
                    Slider3.value = 3;
                    if (PlayerPrefs.GetInt("OwnWeapon3") == 1)
                    {
                        BuyWeaponText.text = "NEXT UPGRADE: 1000";
                        BuyWeaponText.gameObject.transform.GetChild(0).gameObject.SetActive(true);
                        BuyWeaponText.gameObject.transform.GetChild(1).gameObject.SetActive(false);
                    }
                    else
                    {
                        BuyWeaponText.text = "BUY WEAPON";
                        BuyWeaponText.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                        BuyWeaponText.gameObject.transform.GetChild(1).gameObject.SetActive(false);
                    }

                }

                else if (PlayerPrefs.GetInt("TimesUpgradedG12") == 1)
                {
                    Slider1.value = 7;
                    Slider2.value = 1;
                    Slider3.value = 4;
                    if (PlayerPrefs.GetInt("OwnWeapon3") == 1)
                    {
                        BuyWeaponText.text = "NEXT UPGRADE: 100";
                        BuyWeaponText.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                        BuyWeaponText.gameObject.transform.GetChild(1).gameObject.SetActive(true);
                    }
                    else
                    {
                        BuyWeaponText.text = "BUY WEAPON";
                    }

                }
                else if (PlayerPrefs.GetInt("TimesUpgradedG12") == 2)
                {
                    Slider1.value = 8;
                    Slider2.value = 1;
                    Slider3.value = 4;
                    if (PlayerPrefs.GetInt("OwnWeapon3") == 1)
                    {
                        BuyWeaponText.text = "NEXT UPGRADE: 100";
                        BuyWeaponText.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                        BuyWeaponText.gameObject.transform.GetChild(1).gameObject.SetActive(true);
                    }
                    else
                    {
                        BuyWeaponText.text = "BUY WEAPON";
                    }

                }
                else if (PlayerPrefs.GetInt("TimesUpgradedG12") == 3)
                {
                    Slider1.value = 8;
                    Slider2.value = 2;
                    Slider3.value = 4;
                    if (PlayerPrefs.GetInt("OwnWeapon3") == 1)
                    {
                        BuyWeaponText.text = "NEXT UPGRADE: 200";
                        BuyWeaponText.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                        BuyWeaponText.gameObject.transform.GetChild(1).gameObject.SetActive(true);
                    }
                    else
                    {
                        BuyWeaponText.text = "BUY WEAPON";
                    }

                }
                else if (PlayerPrefs.GetInt("TimesUpgradedG12") == 4)
                {
                    Slider1.value = 8;
                    Slider2.value = 3;
                    Slider3.value = 4;
                    if (PlayerPrefs.GetInt("OwnWeapon3") == 1)
                    {
                        BuyWeaponText.text = "NEXT UPGRADE: 200";
                        BuyWeaponText.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                        BuyWeaponText.gameObject.transform.GetChild(1).gameObject.SetActive(true);
                    }
                    else
                    {
                        BuyWeaponText.text = "BUY WEAPON";
                    }

                }
                else if (PlayerPrefs.GetInt("TimesUpgradedG12") == 5)
                {
                    Slider1.value = 9;
                    Slider2.value = 3;
                    Slider3.value = 4;
                    if (PlayerPrefs.GetInt("OwnWeapon3") == 1)
                    {
                        BuyWeaponText.text = "FULLY UPGRADED";
                        BuyWeaponText.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                        BuyWeaponText.gameObject.transform.GetChild(1).gameObject.SetActive(false);
                    }
                    else
                    {
                        BuyWeaponText.text = "BUY WEAPON";
                    }

                }
            }
            else if (WeaponInt == 4)
            {
                // M4 upgrades cost 3000 coins, then 100, 200, 300 and 300 gems.
                if (PlayerPrefs.GetInt("TimesUpgradedM4") == 0)
                {
                    Slider1.value = 4;
                    Slider2.value = 8;
                    Slider3.value = 8;
                    if (PlayerPrefs.GetInt("OwnWeapon4") == 1)
                    {
                        BuyWeaponText.text = "NEXT UPGRADE: 3000";
                        BuyWeaponText.gameObject.transform.GetChild(0).gameObject.SetActive(true);
                        BuyWeaponText.gameObject.transform.GetChild(1).gameObject.SetActive(false);
                    }
                    else
                    {
                        BuyWeaponText.text = "BUY WEAPON";
                        BuyWeaponText.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                        BuyWeaponText.gameObject.transform.GetChild(1).gameObject.SetActive(false);
                    }

                }

                else if (PlayerPrefs.GetInt("TimesUpgradedM4") == 1)
                {
                    Slider1.value = 5;
                    Slider2.value = 8;
                    Slider3.value = 8;
                    if (PlayerPrefs.GetInt("OwnWeapon4") == 1)
                    {
                        BuyWeaponText.text = "NEXT UPGRADE: 100";
                        BuyWeaponText.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                        BuyWeaponText.gameObject.transform.GetChild(1).gameObject.SetActive(true);
                    }
                    else
                    {
                        BuyWeaponText.text = "BUY WEAPON";
                    }

                }
                else if (PlayerPrefs.GetInt("TimesUpgradedM4") == 2)
                {
                    Slider1.value = 5;
                    Slider2.value = 9;
                    Slider3.value = 8;
                    if (PlayerPrefs.GetInt("OwnWeapon4") == 1)
                    {
                        BuyWeaponText.text = "NEXT UPGRADE: 200";
                        BuyWeaponText.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                        BuyWeaponText.gameObject.transform.GetChild(1).gameObject.SetActive(true);
                    }
                    else
                    {
                        BuyWeaponText.text = "BUY WEAPON";
                    }

                }
                else if (PlayerPrefs.GetInt("TimesUpgradedM4") == 3)
                {
                    Slider1.value = 5;
                    Slider2.value = 9;
                    Slider3.value = 9;
                    if (PlayerPrefs.GetInt("OwnWeapon4") == 1)
                    {
                        BuyWeaponText.text = "NEXT UPGRADE: 300";
                        BuyWeaponText.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                        BuyWeaponText.gameObject.transform.GetChild(1).gameObject.SetActive(true);
                    }
                    else
                    {
                        BuyWeaponText.text = "BUY WEAPON";
                    }

                }
                else if (PlayerPrefs.GetInt("TimesUpgradedM4") == 4)
                {
                    Slider1.value = 6;
                    Slider2.value = 9;
                    Slider3.value = 9;
                    if (PlayerPrefs.GetInt("OwnWeapon4") == 1)
                    {
                        BuyWeaponText.text = "NEXT UPGRADE: 300";
                        BuyWeaponText.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                        BuyWeaponText.gameObject.transform.GetChild(1).gameObject.SetActive(true);
                    }
                    else
                    {
                        BuyWeaponText.text = "BUY WEAPON";
                    }

                }
                else if (PlayerPrefs.GetInt("TimesUpgradedM4") == 5)
                {
                    Slider1.value = 6;
                    Slider2.value = 9;
                    Slider3.value = 10;
                    if (PlayerPrefs.GetInt("OwnWeapon4") == 1)
                    {
                        BuyWeaponText.text = "FULLY UPGRADED";
                        BuyWeaponText.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                        BuyWeaponText.gameObject.transform.GetChild(1).gameObject.SetActive(false);
                    }
                    else
                    {
                        BuyWeaponText.text = "BUY WEAPON";
                    }

                }
            }
            else if (WeaponInt == 5)
            {
                // AK upgrades cost 3000 coins, then 100, 200, 300 and 500 gems.
                if (PlayerPrefs.GetInt("TimesUpgradedAK") == 0)
                {
                    Slider1.value = 5;
                    Slider2.value = 7;
                    Slider3.value = 8;
                    if (PlayerPrefs.GetInt("OwnWeapon5") == 1)
                    {
                        BuyWeaponText.text = "NEXT UPGRADE: 3000";
                        BuyWeaponText.gameObject.transform.GetChild(0).gameObject.SetActive(true);
                        BuyWeaponText.gameObject.transform.GetChild(1).gameObject.SetActive(false);
                    }
                    else
                    {
                        BuyWeaponText.text = "BUY WEAPON";
                        BuyWeaponText.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                        BuyWeaponText.gameObject.transform.GetChild(1).gameObject.SetActive(false);
                    }

                }

                else if (PlayerPrefs.GetInt("TimesUpgradedAK") == 1)
                {
                    Slider1.value = 5;
                    Slider2.value = 8;
                    Slider3.value = 8;
                    if (PlayerPrefs.GetInt("OwnWeapon5") == 1)
                    {
                        BuyWeaponText.text = "NEXT UPGRADE: 100";
                        BuyWeaponText.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                        BuyWeaponText.gameObject.transform.GetChild(1).gameObject.SetActive(true);
                    }
                    else
                    {
                        BuyWeaponText.text = "BUY WEAPON";
                    }

                }
                else if (PlayerPrefs.GetInt("TimesUpgradedAK") == 2)
                {
                    Slider1.value = 6;
                    Slider2.value = 8;
                    Slider3.value = 8;
                    if (PlayerPrefs.GetInt("OwnWeapon5") == 1)
                    {
                        BuyWeaponText.text = "NEXT UPGRADE: 200";
                        BuyWeaponText.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                        BuyWeaponText.gameObject.transform.GetChild(1).gameObject.SetActive(true);
                    }
                    else
                    {
                        BuyWeaponText.text = "BUY WEAPON";
                    }

                }
                else if (PlayerPrefs.GetInt("TimesUpgradedAK") == 3)
                {
                    Slider1.value = 6;
                    Slider2.value = 9;
                    Slider3.value = 8;
                    if (PlayerPrefs.GetInt("OwnWeapon5") == 1)
                    {
                        BuyWeaponText.text = "NEXT UPGRADE: 300";
                        BuyWeaponText.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                        BuyWeaponText.gameObject.transform.GetChild(1).gameObject.SetActive(true);
                    }
                    else
                    {
                        BuyWeaponText.text = "BUY WEAPON";
                    }

                }
                else if (PlayerPrefs.GetInt("TimesUpgradedAK") == 4)
                {
                    Slider1.value = 6;
                    Slider2.value = 9;
                    Slider3.value = 9;
                    if (PlayerPrefs.GetInt("OwnWeapon5") == 1)
                    {
                        BuyWeaponText.text = "NEXT UPGRADE: 500";
                        BuyWeaponText.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                        BuyWeaponText.gameObject.transform.GetChild(1).gameObject.SetActive(true);
                    }
                    else
                    {
                        BuyWeaponText.text = "BUY WEAPON";
                    }

                }
                else if (PlayerPrefs.GetInt("TimesUpgradedAK") == 5)
                {
                    Slider1.value = 7;
                    Slider2.value = 9;
                    Slider3.value = 9;
                    if (PlayerPrefs.GetInt("OwnWeapon5") == 1)
                    {
                        BuyWeaponText.text = "FULLY UPGRADED";
                        BuyWeaponText.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                        BuyWeaponText.gameObject.transform.GetChild(1).gameObject.SetActive(false);
                    }
                    else
                    {
                        BuyWeaponText.text = "BUY WEAPON";
                    }

                }
            }
            else if (WeaponInt == 6)
            {
                // Index 6 upgrades cost 3000 coins, then 500 gems for each later step.
                if (PlayerPrefs.GetInt("TimesUpgradedSC") == 0)
                {
                    Slider1.value = 7;
                    Slider2.value = 6;
                    Slider3.value = 4;
                    if (PlayerPrefs.GetInt("OwnWeapon6") == 1)
                    {
                        BuyWeaponText.text = "NEXT UPGRADE: 3000";
                        BuyWeaponText.gameObject.transform.GetChild(0).gameObject.SetActive(true);
                        BuyWeaponText.gameObject.transform.GetChild(1).gameObject.SetActive(false);
                    }
                    else
                    {
                        BuyWeaponText.text = "BUY WEAPON";
                        BuyWeaponText.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                        BuyWeaponText.gameObject.transform.GetChild(1).gameObject.SetActive(false);
                    }

                }

                else if (PlayerPrefs.GetInt("TimesUpgradedSC") == 1)
                {
                    Slider1.value = 8;
                    Slider2.value = 6;
                    Slider3.value = 4;
                    if (PlayerPrefs.GetInt("OwnWeapon6") == 1)
                    {
                        BuyWeaponText.text = "NEXT UPGRADE: 500";
                        BuyWeaponText.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                        BuyWeaponText.gameObject.transform.GetChild(1).gameObject.SetActive(true);
                    }
                    else
                    {
                        BuyWeaponText.text = "BUY WEAPON";
                    }

                }
                else if (PlayerPrefs.GetInt("TimesUpgradedSC") == 2)
                {
                    Slider1.value = 8;
                    Slider2.value = 6;
                    Slider3.value = 5;
                    if (PlayerPrefs.GetInt("OwnWeapon6") == 1)
                    {
                        BuyWeaponText.text = "NEXT UPGRADE: 500";
                        BuyWeaponText.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                        BuyWeaponText.gameObject.transform.GetChild(1).gameObject.SetActive(true);
                    }
                    else
                    {
                        BuyWeaponText.text = "BUY WEAPON";
                    }

                }
                else if (PlayerPrefs.GetInt("TimesUpgradedSC") == 3)
                {
                    Slider1.value = 9;
                    Slider2.value = 6;

                    Slider3.value = 5;
                    if (PlayerPrefs.GetInt("OwnWeapon6") == 1)
                    {
                        BuyWeaponText.text = "NEXT UPGRADE: 500";
                        BuyWeaponText.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                        BuyWeaponText.gameObject.transform.GetChild(1).gameObject.SetActive(true);
                    }
                    else
                    {
                        BuyWeaponText.text = "BUY WEAPON";
                    }

                }
                else if (PlayerPrefs.GetInt("TimesUpgradedSC") == 4)
                {
                    Slider1.value = 9;

                    Slider2.value = 6;
                    Slider3.value = 6;
                    if (PlayerPrefs.GetInt("OwnWeapon6") == 1)
                    {
                        BuyWeaponText.text = "NEXT UPGRADE: 500";
                        BuyWeaponText.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                        BuyWeaponText.gameObject.transform.GetChild(1).gameObject.SetActive(true);
                    }
                    else
                    {
                        BuyWeaponText.text = "BUY WEAPON";
                    }

                }
                else if (PlayerPrefs.GetInt("TimesUpgradedSC") == 5)
                {
                    Slider1.value = 9;
                    Slider2.value = 7;
                    Slider3.value = 6;
                    if (PlayerPrefs.GetInt("OwnWeapon6") == 1)
                    {
                        BuyWeaponText.text = "FULLY UPGRADED";
                        BuyWeaponText.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                        BuyWeaponText.gameObject.transform.GetChild(1).gameObject.SetActive(false);
                    }
                    else
                    {
                        BuyWeaponText.text = "BUY WEAPON";
                    }

                }
            }
            else if (WeaponInt == 7)
            {
                // M82 upgrades cost 5000 coins, then 1000 gems for each later step. Slider1 is 10
                // at every level.
                if (PlayerPrefs.GetInt("TimesUpgradedM82") == 0)
                {
                    Slider1.value = 10;
                    Slider2.value = 5;
                    Slider3.value = 3;
                    if (PlayerPrefs.GetInt("OwnWeapon7") == 1)
                    {
                        BuyWeaponText.text = "NEXT UPGRADE: 5000";
                        BuyWeaponText.gameObject.transform.GetChild(0).gameObject.SetActive(true);
                        BuyWeaponText.gameObject.transform.GetChild(1).gameObject.SetActive(false);
                    }
                    else
                    {
                        BuyWeaponText.text = "BUY WEAPON";
                        BuyWeaponText.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                        BuyWeaponText.gameObject.transform.GetChild(1).gameObject.SetActive(false);
                    }

                }

                else if (PlayerPrefs.GetInt("TimesUpgradedM82") == 1)
                {
                    Slider1.value = 10;
                    Slider2.value = 5;
                    Slider3.value = 4;
                    if (PlayerPrefs.GetInt("OwnWeapon7") == 1)
                    {
                        BuyWeaponText.text = "NEXT UPGRADE: 1000";
                        BuyWeaponText.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                        BuyWeaponText.gameObject.transform.GetChild(1).gameObject.SetActive(true);
                    }
                    else
                    {
                        BuyWeaponText.text = "BUY WEAPON";
                    }

                }
                else if (PlayerPrefs.GetInt("TimesUpgradedM82") == 2)
                {
                    Slider1.value = 10;
                    Slider2.value = 5;
                    Slider3.value = 5;
                    if (PlayerPrefs.GetInt("OwnWeapon7") == 1)
                    {
                        BuyWeaponText.text = "NEXT UPGRADE: 1000";
                        BuyWeaponText.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                        BuyWeaponText.gameObject.transform.GetChild(1).gameObject.SetActive(true);
                    }
                    else
                    {
                        BuyWeaponText.text = "BUY WEAPON";
                    }

                }
                else if (PlayerPrefs.GetInt("TimesUpgradedM82") == 3)
                {
                    Slider1.value = 10;
                    Slider2.value = 6;
                    Slider3.value = 5;
                    if (PlayerPrefs.GetInt("OwnWeapon7") == 1)
                    {
                        BuyWeaponText.text = "NEXT UPGRADE: 1000";
                        BuyWeaponText.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                        BuyWeaponText.gameObject.transform.GetChild(1).gameObject.SetActive(true);
                    }
                    else
                    {
                        BuyWeaponText.text = "BUY WEAPON";
                    }

                }
                else if (PlayerPrefs.GetInt("TimesUpgradedM82") == 4)
                {
                    Slider1.value = 10;
                    Slider2.value = 7;
                    Slider3.value = 5;
                    if (PlayerPrefs.GetInt("OwnWeapon7") == 1)
                    {
                        BuyWeaponText.text = "NEXT UPGRADE: 1000";
                        BuyWeaponText.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                        BuyWeaponText.gameObject.transform.GetChild(1).gameObject.SetActive(true);
                    }
                    else
                    {
                        BuyWeaponText.text = "BUY WEAPON";
                    }
                }
                else if (PlayerPrefs.GetInt("TimesUpgradedM82") == 5)
                {
                    Slider1.value = 10;
                    Slider2.value = 7;
                    Slider3.value = 6;
                    if (PlayerPrefs.GetInt("OwnWeapon7") == 1)
                    {
                        BuyWeaponText.text = "FULLY UPGRADED";
                        BuyWeaponText.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                        BuyWeaponText.gameObject.transform.GetChild(1).gameObject.SetActive(false);
                    }
                    else
                    {
                        BuyWeaponText.text = "BUY WEAPON";
                    }

                }
            }
            // The flag is cleared only after both passes, so one flagged change gives one complete
            // redraw. A handler that sets it again during a later frame schedules another.
            ChangeWeaponClicked = false;
        }

        // The play button label is recomputed every frame, outside the dirty flag.
        // OnPlayButtonClick writes SelectedWeapon without raising ChangeWeaponClicked, and this
        // keeps the label in step anyway. It reads PLAY when the browsed weapon is the stored
        // selection and SELECT when that weapon is owned but not selected.
        if (WeaponInt == 1)
        {

            if (PlayerPrefs.GetInt("SelectedWeapon") == 1)
            {
                PlayButton.GetComponentInChildren<Text>().text = "PLAY";
            }
            else if (PlayerPrefs.GetInt("SelectedWeapon") != 1)
            {
                PlayButton.GetComponentInChildren<Text>().text = "SELECT";
            }
        }
        if (WeaponInt == 2)
        {
            if (PlayerPrefs.GetInt("OwnWeapon2") == 1)
            {
                if (PlayerPrefs.GetInt("SelectedWeapon") == 2)
                {
                    PlayButton.GetComponentInChildren<Text>().text = "PLAY";
                }
                else if (PlayerPrefs.GetInt("SelectedWeapon") != 2)
                {
                    PlayButton.GetComponentInChildren<Text>().text = "SELECT";
                }
            }
            else if (PlayerPrefs.GetInt("OwnWeapon2") == 0)
            {
                // An unowned weapon shows PLAY. OnPlayButtonClick then opens gang selection
                // without touching SelectedWeapon, so the stored selection stays as it was.
                PlayButton.GetComponentInChildren<Text>().text = "PLAY";
            }

        }
        if (WeaponInt == 3)
        {
            if (PlayerPrefs.GetInt("OwnWeapon3") == 1)
            {
                if (PlayerPrefs.GetInt("SelectedWeapon") == 3)
                {
                    PlayButton.GetComponentInChildren<Text>().text = "PLAY";
                }
                else if (PlayerPrefs.GetInt("SelectedWeapon") != 3)
                {
                    PlayButton.GetComponentInChildren<Text>().text = "SELECT";
                }
            }
            else if (PlayerPrefs.GetInt("OwnWeapon3") == 0)
            {
                PlayButton.GetComponentInChildren<Text>().text = "PLAY";
            }

        }
        if (WeaponInt == 4)
        {
            if (PlayerPrefs.GetInt("OwnWeapon4") == 1)
            {
                if (PlayerPrefs.GetInt("SelectedWeapon") == 4)
                {
                    PlayButton.GetComponentInChildren<Text>().text = "PLAY";
                }
                else if (PlayerPrefs.GetInt("SelectedWeapon") != 4)
                {
                    PlayButton.GetComponentInChildren<Text>().text = "SELECT";
                }
            }
            else if (PlayerPrefs.GetInt("OwnWeapon4") == 0)
            {
                PlayButton.GetComponentInChildren<Text>().text = "PLAY";
            }
        }
        if (WeaponInt == 5)
        {
            if (PlayerPrefs.GetInt("OwnWeapon5") == 1)
            {
                if (PlayerPrefs.GetInt("SelectedWeapon") == 5)
                {
                    PlayButton.GetComponentInChildren<Text>().text = "PLAY";
                }
                else if (PlayerPrefs.GetInt("SelectedWeapon") != 5)
                {
                    PlayButton.GetComponentInChildren<Text>().text = "SELECT";
                }
            }
            else if (PlayerPrefs.GetInt("OwnWeapon5") == 0)
            {
                PlayButton.GetComponentInChildren<Text>().text = "PLAY";
            }
        }
        if (WeaponInt == 6)
        {
            if (PlayerPrefs.GetInt("OwnWeapon6") == 1)
            {
                if (PlayerPrefs.GetInt("SelectedWeapon") == 6)
                {
                    PlayButton.GetComponentInChildren<Text>().text = "PLAY";
                }
                else if (PlayerPrefs.GetInt("SelectedWeapon") != 6)
                {
                    PlayButton.GetComponentInChildren<Text>().text = "SELECT";
                }
            }
            else if (PlayerPrefs.GetInt("OwnWeapon6") == 0)
            {
                PlayButton.GetComponentInChildren<Text>().text = "PLAY";
            }
        }
        if (WeaponInt == 7)
        {
            if (PlayerPrefs.GetInt("OwnWeapon7") == 1)
            {
                if (PlayerPrefs.GetInt("SelectedWeapon") == 7)
                {
                    PlayButton.GetComponentInChildren<Text>().text = "PLAY";
                }
                else if (PlayerPrefs.GetInt("SelectedWeapon") != 7)
                {
                    PlayButton.GetComponentInChildren<Text>().text = "SELECT";
                }
            }
            else if (PlayerPrefs.GetInt("OwnWeapon7") == 0)
            {
                PlayButton.GetComponentInChildren<Text>().text = "PLAY";
            }
        }




        // The gang redraw shows the browsed gang's object, its multiplier line, its progress and
        // two fixed bars. The completed count is CurrentMission minus the gang's first mission
        // number, clamped to the 0 to 5 range by the branches.
        if (ChangeGangClicked)
        {
            if (GangInt == 1)
            {
                Gang1.SetActive(true);
                Gang2.SetActive(false);
                Gang3.SetActive(false);
                Gang4.SetActive(false);
                // Gang 1 has no multiplier, so its text is disabled. Gangs 2 to 4 enable it again
                // and set their own line.
                GangMultiplierText.enabled = false; 
                // CurrentMission values of 0 (missing key) and 1 both show 0/5, a value of 4 shows
                // 3/5, and anything above 5 shows 5/5.
                if (PlayerPrefs.GetInt("CurrentMission") <= 5)
                {
                    if (PlayerPrefs.GetInt("CurrentMission") >= 1)
                    {
                        GangCompletionText.text = (PlayerPrefs.GetInt("CurrentMission") - 1) + "/5 MISSIONS COMPLETED";

                    }
                    else
                    {
                        GangCompletionText.text = "0/5 MISSIONS COMPLETED";

                    }
                }

                else
                {
                    GangCompletionText.text = "5/5 MISSIONS COMPLETED";
                }
                GangSlider1.value = 2;
                GangSlider2.value = 3;
            }
            else if (GangInt == 2)
            {
                Gang2.SetActive(true);
                Gang1.SetActive(false);
                Gang3.SetActive(false);
                Gang4.SetActive(false);
                GangMultiplierText.enabled = true;
                GangMultiplierText.text = "+5 SCORE MULTIPLIER";
				// Gang 2 reads LOCKED up to mission 5. Missions 6 to 10 give 0/5 to 4/5, e.g.
				// mission 8 gives 8 - 6 = 2, and anything above 10 gives 5/5.
				if (PlayerPrefs.GetInt ("CurrentMission") <= 5) {
					GangCompletionText.text = "LOCKED";
				} 
                else  if (PlayerPrefs.GetInt("CurrentMission") > 5 && PlayerPrefs.GetInt("CurrentMission") <= 10)
                {
                    GangCompletionText.text = (PlayerPrefs.GetInt("CurrentMission") - 6) + "/5 MISSIONS COMPLETED";

                }
                else if (PlayerPrefs.GetInt("CurrentMission") > 10)
                {
                    GangCompletionText.text = "5/5 MISSIONS COMPLETED";
                }
                GangSlider1.value = 5;
                GangSlider2.value = 1;
            }
            else if (GangInt == 3)
            {
                Gang3.SetActive(true);
                Gang1.SetActive(false);
                Gang2.SetActive(false);
                Gang4.SetActive(false);
                GangMultiplierText.enabled = true;
                GangMultiplierText.text = "+10 SCORE MULTIPLIER";
				// Gang 3 follows the same pattern shifted by five: LOCKED up to 10, then 11 to 15
				// map to 0/5 to 4/5.
				if (PlayerPrefs.GetInt ("CurrentMission") <= 10) {
					GangCompletionText.text = "LOCKED";
				} 
                else  if (PlayerPrefs.GetInt("CurrentMission") > 10 && PlayerPrefs.GetInt("CurrentMission") <= 15)
                {
                    GangCompletionText.text = (PlayerPrefs.GetInt("CurrentMission") - 11) + "/5 MISSIONS COMPLETED";

                }
                else if (PlayerPrefs.GetInt("CurrentMission") > 15)
                {
                    GangCompletionText.text = "5/5 MISSIONS COMPLETED";
                }
                GangSlider1.value = 4;
                GangSlider2.value = 5;
            }
            else if (GangInt == 4)
            {
                Gang4.SetActive(true);
                Gang1.SetActive(false);
                Gang2.SetActive(false);
                Gang3.SetActive(false);
                GangMultiplierText.enabled = true;
                GangMultiplierText.text = "+15 SCORE MULTIPLIER";
				// Gang 4 is LOCKED up to 15, then 16 to 20 map to 0/5 to 4/5, and anything above
				// 20 shows 5/5.
				if (PlayerPrefs.GetInt ("CurrentMission") <= 15) {
					GangCompletionText.text = "LOCKED";
				} 
                else if (PlayerPrefs.GetInt("CurrentMission") > 15 && PlayerPrefs.GetInt("CurrentMission") <= 20)
                {
                    GangCompletionText.text = (PlayerPrefs.GetInt("CurrentMission") - 16) + "/5 MISSIONS COMPLETED";

                }
                else if (PlayerPrefs.GetInt("CurrentMission") > 20)
                {
                    GangCompletionText.text = "5/5 MISSIONS COMPLETED";
                }
                GangSlider1.value = 5;
                GangSlider2.value = 8;
            }
            // Cleared after the redraw. OnNextGangClick only advances while this is false, so a
            // second click in the same frame cannot skip a redraw.
            ChangeGangClicked = false;
        }
    }
    /// <summary>
    /// Registered with OneSignal in Start as the callback for opened notifications.
    /// </summary>
    private static void HandleNotificationOpened(OSNotificationOpenedResult result)
	{

	}

    //The 'Next Weapon' button
    private void OnNextWeaponClick()
    {
        // Stops at 7 without wrapping. The dirty flag is only raised when the index actually
        // moves, but the click sound plays either way.
        if(WeaponInt < 7)
        {
            WeaponInt++;
            ChangeWeaponClicked = true;
        }
        gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
    }
    //The 'Previous Weapon' button
    private void OnPreviousWeaponClick()
    {
        // Stops at 1 without wrapping, mirroring the next button.
        if (WeaponInt > 1)
        {
            WeaponInt--;
            ChangeWeaponClicked = true;
        }
        gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
    }

    //upgrade weapons - first upgrade uses coins, the rest use gems
    private void OnUpgradeWeaponClick()
    {
        
        // Each weapon's step reads its TimesUpgraded key and checks the balance for that step. On
        // success it writes count + 1 and deducts the price; on a shortfall it opens the matching
        // ad prompt instead. Ownership is not checked here, because the button is only visible for
        // owned weapons. For example, a UZI at level 3 with 350 gems becomes level 4 with 50 gems
        // left.
        if (WeaponInt == 1)
        {
            if (PlayerPrefs.GetInt("TimesUpgradedUZI") == 0)
            {
                // The step from level 0 to 1 is paid in coins, so a shortfall opens the coins
                // prompt rather than the gems one.
                if (PlayerPrefs.GetInt("TotalCoinsInt") >= 1000)
                {
                    PlayerPrefs.SetInt("TimesUpgradedUZI", 1);
                    // The balance is read again inside SetInt. In this main-thread handler it
                    // equals the value just tested, so the total stays at or above zero.
                    PlayerPrefs.SetInt("TotalCoinsInt", (PlayerPrefs.GetInt("TotalCoinsInt") - 1000));
                    gameObject.GetComponent<AudioSource>().PlayOneShot(LevelUpSound);
                }
                else
                {
                    CoinsVideo.SetActive(true);
                    gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
                }
            }
            else if (PlayerPrefs.GetInt("TimesUpgradedUZI") == 1)
            {
                // Every later step is paid in gems and checked against TotalGemsInt. The UZI
                // thresholds here are 100, 100, 300 and 300.
                if (PlayerPrefs.GetInt("TotalGemsInt") >= 100)
                {
                    PlayerPrefs.SetInt("TimesUpgradedUZI", 2);
                    PlayerPrefs.SetInt("TotalGemsInt", (PlayerPrefs.GetInt("TotalGemsInt") - 100));
                    gameObject.GetComponent<AudioSource>().PlayOneShot(LevelUpSound);
                }
                else
                {
                    GemsVideo.SetActive(true);
                    gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
                }
            }
            else if (PlayerPrefs.GetInt("TimesUpgradedUZI") == 2)
            {
                if (PlayerPrefs.GetInt("TotalGemsInt") >= 100)
                {
                    PlayerPrefs.SetInt("TimesUpgradedUZI", 3);
                    PlayerPrefs.SetInt("TotalGemsInt", (PlayerPrefs.GetInt("TotalGemsInt") - 100));
                    gameObject.GetComponent<AudioSource>().PlayOneShot(LevelUpSound);
                }
                else
                {
                    GemsVideo.SetActive(true);
                    gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
                }
            }
            else if (PlayerPrefs.GetInt("TimesUpgradedUZI") == 3)
            {
                if (PlayerPrefs.GetInt("TotalGemsInt") >= 300)
                {
                    PlayerPrefs.SetInt("TimesUpgradedUZI", 4);
                    PlayerPrefs.SetInt("TotalGemsInt", (PlayerPrefs.GetInt("TotalGemsInt") - 300));
                    gameObject.GetComponent<AudioSource>().PlayOneShot(LevelUpSound);
                }
                else
                {
                    GemsVideo.SetActive(true);
                    gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
                }
            }
            else if (PlayerPrefs.GetInt("TimesUpgradedUZI") == 4)
            {
                if (PlayerPrefs.GetInt("TotalGemsInt") >= 300)
                {
                    PlayerPrefs.SetInt("TimesUpgradedUZI", 5);
                    PlayerPrefs.SetInt("TotalGemsInt", (PlayerPrefs.GetInt("TotalGemsInt") - 300));
                    gameObject.GetComponent<AudioSource>().PlayOneShot(LevelUpSound);
                }
                else
                {
                    GemsVideo.SetActive(true);
                    gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
                }
            }
        }
        else if (WeaponInt == 2)
        {
            // The MG branch matches the UZI's coin step, then charges a flat 100 gems per later
            // step.
            if (PlayerPrefs.GetInt("TimesUpgradedMG") == 0)
            {
                if (PlayerPrefs.GetInt("TotalCoinsInt") >= 1000)
                {
                    PlayerPrefs.SetInt("TimesUpgradedMG", 1);
                    PlayerPrefs.SetInt("TotalCoinsInt", (PlayerPrefs.GetInt("TotalCoinsInt") - 1000));
                    gameObject.GetComponent<AudioSource>().PlayOneShot(LevelUpSound);
                }
                else
                {
                    CoinsVideo.SetActive(true);
                    gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
                }
            }
            else if (PlayerPrefs.GetInt("TimesUpgradedMG") == 1)
            {
                if (PlayerPrefs.GetInt("TotalGemsInt") >= 100)
                {
                    PlayerPrefs.SetInt("TimesUpgradedMG", 2);
                    PlayerPrefs.SetInt("TotalGemsInt", (PlayerPrefs.GetInt("TotalGemsInt") - 100));
                    gameObject.GetComponent<AudioSource>().PlayOneShot(LevelUpSound);
                }
                else
                {
                    GemsVideo.SetActive(true);
                    gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
                }
            }
            else if (PlayerPrefs.GetInt("TimesUpgradedMG") == 2)
            {
                if (PlayerPrefs.GetInt("TotalGemsInt") >= 100)
                {
                    PlayerPrefs.SetInt("TimesUpgradedMG", 3);
                    PlayerPrefs.SetInt("TotalGemsInt", (PlayerPrefs.GetInt("TotalGemsInt") - 100));
                    gameObject.GetComponent<AudioSource>().PlayOneShot(LevelUpSound);
                }
                else
                {
                    GemsVideo.SetActive(true);
                    gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
                }
            }
            else if (PlayerPrefs.GetInt("TimesUpgradedMG") == 3)
            {
                if (PlayerPrefs.GetInt("TotalGemsInt") >= 100)
                {
                    PlayerPrefs.SetInt("TimesUpgradedMG", 4);
                    PlayerPrefs.SetInt("TotalGemsInt", (PlayerPrefs.GetInt("TotalGemsInt") - 100));
                    gameObject.GetComponent<AudioSource>().PlayOneShot(LevelUpSound);
                }
                else
                {
                    GemsVideo.SetActive(true);
                    gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
                }
            }
            else if (PlayerPrefs.GetInt("TimesUpgradedMG") == 4)
            {
                if (PlayerPrefs.GetInt("TotalGemsInt") >= 100)
                {
                    PlayerPrefs.SetInt("TimesUpgradedMG", 5);
                    PlayerPrefs.SetInt("TotalGemsInt", (PlayerPrefs.GetInt("TotalGemsInt") - 100));
                    gameObject.GetComponent<AudioSource>().PlayOneShot(LevelUpSound);
                }
                else
                {
                    GemsVideo.SetActive(true);
                    gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
                }
            }
        }
        else if (WeaponInt == 3)
        {
            if (PlayerPrefs.GetInt("TimesUpgradedG12") == 0)
            {
                if (PlayerPrefs.GetInt("TotalCoinsInt") >= 1000)
                {
                    PlayerPrefs.SetInt("TimesUpgradedG12", 1);
                    PlayerPrefs.SetInt("TotalCoinsInt", (PlayerPrefs.GetInt("TotalCoinsInt") - 1000));
                    gameObject.GetComponent<AudioSource>().PlayOneShot(LevelUpSound);
                }
                else
                {
                    CoinsVideo.SetActive(true);
                    gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
                }
            }
            else if (PlayerPrefs.GetInt("TimesUpgradedG12") == 1)
            {
                if (PlayerPrefs.GetInt("TotalGemsInt") >= 100)
                {
                    PlayerPrefs.SetInt("TimesUpgradedG12", 2);
                    PlayerPrefs.SetInt("TotalGemsInt", (PlayerPrefs.GetInt("TotalGemsInt") - 100));
                    gameObject.GetComponent<AudioSource>().PlayOneShot(LevelUpSound);
                }
                else
                {
                    GemsVideo.SetActive(true);
                    gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
                }
            }
            else if (PlayerPrefs.GetInt("TimesUpgradedG12") == 2)
            {
                if (PlayerPrefs.GetInt("TotalGemsInt") >= 100)
                {
                    PlayerPrefs.SetInt("TimesUpgradedG12", 3);
                    PlayerPrefs.SetInt("TotalGemsInt", (PlayerPrefs.GetInt("TotalGemsInt") - 100));
                    gameObject.GetComponent<AudioSource>().PlayOneShot(LevelUpSound);
                }
                else
                {
                    GemsVideo.SetActive(true);
                    gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
                }
            }
            else if (PlayerPrefs.GetInt("TimesUpgradedG12") == 3)
            {
                if (PlayerPrefs.GetInt("TotalGemsInt") >= 200)
                {
                    PlayerPrefs.SetInt("TimesUpgradedG12", 4);
                    PlayerPrefs.SetInt("TotalGemsInt", (PlayerPrefs.GetInt("TotalGemsInt") - 200));
                    gameObject.GetComponent<AudioSource>().PlayOneShot(LevelUpSound);
                }
                else
                {
                    GemsVideo.SetActive(true);
                    gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
                }
            }
            else if (PlayerPrefs.GetInt("TimesUpgradedG12") == 4)
            {
                if (PlayerPrefs.GetInt("TotalGemsInt") >= 200)
                {
                    PlayerPrefs.SetInt("TimesUpgradedG12", 5);
                    PlayerPrefs.SetInt("TotalGemsInt", (PlayerPrefs.GetInt("TotalGemsInt") - 200));
                    gameObject.GetComponent<AudioSource>().PlayOneShot(LevelUpSound);
                }
                else
                {
                    GemsVideo.SetActive(true);
                    gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
                }
            }
        }
        else if (WeaponInt == 4)
        {
            // The M4 first step costs 3000 coins, three times the UZI, MG and shotgun first step.
            if (PlayerPrefs.GetInt("TimesUpgradedM4") == 0)
            {
                if (PlayerPrefs.GetInt("TotalCoinsInt") >= 3000)
                {
                    PlayerPrefs.SetInt("TimesUpgradedM4", 1);
                    PlayerPrefs.SetInt("TotalCoinsInt", (PlayerPrefs.GetInt("TotalCoinsInt") - 3000));
                    gameObject.GetComponent<AudioSource>().PlayOneShot(LevelUpSound);
                }
                else
                {
                    CoinsVideo.SetActive(true);
                    gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
                }
            }
            else if (PlayerPrefs.GetInt("TimesUpgradedM4") == 1)
            {
                if (PlayerPrefs.GetInt("TotalGemsInt") >= 100)
                {
                    PlayerPrefs.SetInt("TimesUpgradedM4", 2);
                    PlayerPrefs.SetInt("TotalGemsInt", (PlayerPrefs.GetInt("TotalGemsInt") - 100));
                    gameObject.GetComponent<AudioSource>().PlayOneShot(LevelUpSound);
                }
                else
                {
                    GemsVideo.SetActive(true);
                    gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
                }
            }
            else if (PlayerPrefs.GetInt("TimesUpgradedM4") == 2)
            {
                if (PlayerPrefs.GetInt("TotalGemsInt") >= 200)
                {
                    PlayerPrefs.SetInt("TimesUpgradedM4", 3);
                    PlayerPrefs.SetInt("TotalGemsInt", (PlayerPrefs.GetInt("TotalGemsInt") - 200));
                    gameObject.GetComponent<AudioSource>().PlayOneShot(LevelUpSound);
                }
                else
                {
                    GemsVideo.SetActive(true);
                    gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
                }
            }
            else if (PlayerPrefs.GetInt("TimesUpgradedM4") == 3)
            {
                if (PlayerPrefs.GetInt("TotalGemsInt") >= 300)
                {
                    PlayerPrefs.SetInt("TimesUpgradedM4", 4);
                    PlayerPrefs.SetInt("TotalGemsInt", (PlayerPrefs.GetInt("TotalGemsInt") - 300));
                    gameObject.GetComponent<AudioSource>().PlayOneShot(LevelUpSound);
                }
                else
                {
                    GemsVideo.SetActive(true);
                    gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
                }
            }
            else if (PlayerPrefs.GetInt("TimesUpgradedM4") == 4)
            {
                if (PlayerPrefs.GetInt("TotalGemsInt") >= 300)
                {
                    PlayerPrefs.SetInt("TimesUpgradedM4", 5);
                    PlayerPrefs.SetInt("TotalGemsInt", (PlayerPrefs.GetInt("TotalGemsInt") - 300));
                    gameObject.GetComponent<AudioSource>().PlayOneShot(LevelUpSound);
                }
                else
                {
                    GemsVideo.SetActive(true);
                    gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
                }
            }
        }
        else if (WeaponInt == 5)
        {
            if (PlayerPrefs.GetInt("TimesUpgradedAK") == 0)
            {
                if (PlayerPrefs.GetInt("TotalCoinsInt") >= 3000)
                {
                    PlayerPrefs.SetInt("TimesUpgradedAK", 1);
                    PlayerPrefs.SetInt("TotalCoinsInt", (PlayerPrefs.GetInt("TotalCoinsInt") - 3000));
                    gameObject.GetComponent<AudioSource>().PlayOneShot(LevelUpSound);
                }
                else
                {
                    CoinsVideo.SetActive(true);
                    gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
                }
            }
            else if (PlayerPrefs.GetInt("TimesUpgradedAK") == 1)
            {
                if (PlayerPrefs.GetInt("TotalGemsInt") >= 100)
                {
                    PlayerPrefs.SetInt("TimesUpgradedAK", 2);
                    PlayerPrefs.SetInt("TotalGemsInt", (PlayerPrefs.GetInt("TotalGemsInt") - 100));
                    gameObject.GetComponent<AudioSource>().PlayOneShot(LevelUpSound);
                }
                else
                {
                    GemsVideo.SetActive(true);
                    gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
                }
            }
            else if (PlayerPrefs.GetInt("TimesUpgradedAK") == 2)
            {
                if (PlayerPrefs.GetInt("TotalGemsInt") >= 200)
                {
                    PlayerPrefs.SetInt("TimesUpgradedAK", 3);
                    PlayerPrefs.SetInt("TotalGemsInt", (PlayerPrefs.GetInt("TotalGemsInt") - 200));
                    gameObject.GetComponent<AudioSource>().PlayOneShot(LevelUpSound);
                }
                else
                {
                    GemsVideo.SetActive(true);
                    gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
                }
            }
            else if (PlayerPrefs.GetInt("TimesUpgradedAK") == 3)
            {
                if (PlayerPrefs.GetInt("TotalGemsInt") >= 300)
                {
                    PlayerPrefs.SetInt("TimesUpgradedAK", 4);
                    PlayerPrefs.SetInt("TotalGemsInt", (PlayerPrefs.GetInt("TotalGemsInt") - 300));
                    gameObject.GetComponent<AudioSource>().PlayOneShot(LevelUpSound);
                }
                else
                {
                    GemsVideo.SetActive(true);
                    gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
                }
            }
            else if (PlayerPrefs.GetInt("TimesUpgradedAK") == 4)
            {
                if (PlayerPrefs.GetInt("TotalGemsInt") >= 500)
                {
                    PlayerPrefs.SetInt("TimesUpgradedAK", 5);
                    PlayerPrefs.SetInt("TotalGemsInt", (PlayerPrefs.GetInt("TotalGemsInt") - 500));
                    gameObject.GetComponent<AudioSource>().PlayOneShot(LevelUpSound);
                }
                else
                {
                    GemsVideo.SetActive(true);
                    gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
                }
            }
        }
        else if (WeaponInt == 6)
        {
            // Index 6 charges 500 gems for each of its four gem steps.
            if (PlayerPrefs.GetInt("TimesUpgradedSC") == 0)
            {
                if (PlayerPrefs.GetInt("TotalCoinsInt") >= 3000)
                {
                    PlayerPrefs.SetInt("TimesUpgradedSC", 1);
                    PlayerPrefs.SetInt("TotalCoinsInt", (PlayerPrefs.GetInt("TotalCoinsInt") - 3000));
                    gameObject.GetComponent<AudioSource>().PlayOneShot(LevelUpSound);
                }
                else
                {
                    CoinsVideo.SetActive(true);
                    gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
                }
            }
            else if (PlayerPrefs.GetInt("TimesUpgradedSC") == 1)
            {
                if (PlayerPrefs.GetInt("TotalGemsInt") >= 500)
                {
                    PlayerPrefs.SetInt("TimesUpgradedSC", 2);
                    PlayerPrefs.SetInt("TotalGemsInt", (PlayerPrefs.GetInt("TotalGemsInt") - 500));
                    gameObject.GetComponent<AudioSource>().PlayOneShot(LevelUpSound);
                }
                else
                {
                    GemsVideo.SetActive(true);
                    gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
                }
            }
            else if (PlayerPrefs.GetInt("TimesUpgradedSC") == 2)
            {
                if (PlayerPrefs.GetInt("TotalGemsInt") >= 500)
                {
                    PlayerPrefs.SetInt("TimesUpgradedSC", 3);
                    PlayerPrefs.SetInt("TotalGemsInt", (PlayerPrefs.GetInt("TotalGemsInt") - 500));
                    gameObject.GetComponent<AudioSource>().PlayOneShot(LevelUpSound);
                }
                else
                {
                    GemsVideo.SetActive(true);
                    gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
                }
            }
            else if (PlayerPrefs.GetInt("TimesUpgradedSC") == 3)
            {
                if (PlayerPrefs.GetInt("TotalGemsInt") >= 500)
                {
                    PlayerPrefs.SetInt("TimesUpgradedSC", 4);
                    PlayerPrefs.SetInt("TotalGemsInt", (PlayerPrefs.GetInt("TotalGemsInt") - 500));
                    gameObject.GetComponent<AudioSource>().PlayOneShot(LevelUpSound);
                }
                else
                {
                    GemsVideo.SetActive(true);
                    gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
                }
            }
            else if (PlayerPrefs.GetInt("TimesUpgradedSC") == 4)
            {
                if (PlayerPrefs.GetInt("TotalGemsInt") >= 500)
                {
                    PlayerPrefs.SetInt("TimesUpgradedSC", 5);
                    PlayerPrefs.SetInt("TotalGemsInt", (PlayerPrefs.GetInt("TotalGemsInt") - 500));
                    gameObject.GetComponent<AudioSource>().PlayOneShot(LevelUpSound);
                }
                else
                {
                    GemsVideo.SetActive(true);
                    gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
                }
            }
        }
        else if (WeaponInt == 7)
        {
            // The M82 is the most expensive line: 5000 coins, then 1000 gems four times. A full
            // upgrade costs 4000 gems in total.
            if (PlayerPrefs.GetInt("TimesUpgradedM82") == 0)
            {
                if (PlayerPrefs.GetInt("TotalCoinsInt") >= 5000)
                {
                    PlayerPrefs.SetInt("TimesUpgradedM82", 1);
                    PlayerPrefs.SetInt("TotalCoinsInt", (PlayerPrefs.GetInt("TotalCoinsInt") - 5000));
                    gameObject.GetComponent<AudioSource>().PlayOneShot(LevelUpSound);
                }
                else
                {
                    CoinsVideo.SetActive(true);
                    gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
                }
            }
            else if (PlayerPrefs.GetInt("TimesUpgradedM82") == 1)
            {
                if (PlayerPrefs.GetInt("TotalGemsInt") >= 1000)
                {
                    PlayerPrefs.SetInt("TimesUpgradedM82", 2);
                    PlayerPrefs.SetInt("TotalGemsInt", (PlayerPrefs.GetInt("TotalGemsInt") - 1000));
                    gameObject.GetComponent<AudioSource>().PlayOneShot(LevelUpSound);
                }
                else
                {
                    GemsVideo.SetActive(true);
                    gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
                }
            }
            else if (PlayerPrefs.GetInt("TimesUpgradedM82") == 2)
            {
                if (PlayerPrefs.GetInt("TotalGemsInt") >= 1000)
                {
                    PlayerPrefs.SetInt("TimesUpgradedM82", 3);
                    PlayerPrefs.SetInt("TotalGemsInt", (PlayerPrefs.GetInt("TotalGemsInt") - 1000));
                    gameObject.GetComponent<AudioSource>().PlayOneShot(LevelUpSound);
                }
                else
                {
                    GemsVideo.SetActive(true);
                    gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
                }
            }
            else if (PlayerPrefs.GetInt("TimesUpgradedM82") == 3)
            {
                if (PlayerPrefs.GetInt("TotalGemsInt") >= 1000)
                {
                    PlayerPrefs.SetInt("TimesUpgradedM82", 4);
                    PlayerPrefs.SetInt("TotalGemsInt", (PlayerPrefs.GetInt("TotalGemsInt") - 1000));
                    gameObject.GetComponent<AudioSource>().PlayOneShot(LevelUpSound);
                }
                else
                {
                    GemsVideo.SetActive(true);
                    gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
                }
            }
            else if (PlayerPrefs.GetInt("TimesUpgradedM82") == 4)
            {
                if (PlayerPrefs.GetInt("TotalGemsInt") >= 1000)
                {
                    PlayerPrefs.SetInt("TimesUpgradedM82", 5);
                    PlayerPrefs.SetInt("TotalGemsInt", (PlayerPrefs.GetInt("TotalGemsInt") - 1000));
                    gameObject.GetComponent<AudioSource>().PlayOneShot(LevelUpSound);
                }
                else
                {
                    GemsVideo.SetActive(true);
                    gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
                }
            }
        }
        
        // Raised unconditionally so the next frame shows the new count, cost line and slider
        // values. This includes a failed attempt, where nothing but the prompt changes.
        ChangeWeaponClicked = true;
    }

    //buy weapons - coins
    private void OnBuyWeaponClick()
    {
        // Coin purchase. On success it sets the ownership key to 1 and deducts the price; the
        // selected weapon is not changed, so the player still has to press SELECT. Index 1 matches
        // no branch. For example, 20000 coins at index 4 leaves 0 coins and sets OwnWeapon4.
        if (WeaponInt == 2)
        {
            if (PlayerPrefs.GetInt("TotalCoinsInt") >= 15000)
            {
                PlayerPrefs.SetInt("OwnWeapon2", 1);
                PlayerPrefs.SetInt("TotalCoinsInt", (PlayerPrefs.GetInt("TotalCoinsInt") - 15000));
            }
            else
            {
                // On a shortfall the coins prompt opens and nothing is deducted or stored.
                CoinsVideo.SetActive(true);
                
            }
        }
        else if (WeaponInt == 3)
        {
            if (PlayerPrefs.GetInt("TotalCoinsInt") >= 15000)
            {
                PlayerPrefs.SetInt("OwnWeapon3", 1);
                PlayerPrefs.SetInt("TotalCoinsInt", (PlayerPrefs.GetInt("TotalCoinsInt") - 15000));
            }
            else
            {
                CoinsVideo.SetActive(true);
                
            }
        }
        else if (WeaponInt == 4)
        {
            if (PlayerPrefs.GetInt("TotalCoinsInt") >= 20000)
            {
                PlayerPrefs.SetInt("OwnWeapon4", 1);
                PlayerPrefs.SetInt("TotalCoinsInt", (PlayerPrefs.GetInt("TotalCoinsInt") - 20000));
            }
            else
            {
                CoinsVideo.SetActive(true);
              
            }
        }
        else if (WeaponInt == 5)
        {
            if (PlayerPrefs.GetInt("TotalCoinsInt") >= 30000)
            {
                PlayerPrefs.SetInt("OwnWeapon5", 1);
                PlayerPrefs.SetInt("TotalCoinsInt", (PlayerPrefs.GetInt("TotalCoinsInt") - 30000));
            }
            else
            {
                CoinsVideo.SetActive(true);
                
            }
        }
        else if (WeaponInt == 6)
        {
            if (PlayerPrefs.GetInt("TotalCoinsInt") >= 70000)
            {
                PlayerPrefs.SetInt("OwnWeapon6", 1);
                PlayerPrefs.SetInt("TotalCoinsInt", (PlayerPrefs.GetInt("TotalCoinsInt") - 70000));
            }
            else
            {
                CoinsVideo.SetActive(true);
               
            }
        }
        else if (WeaponInt == 7)
        {
            if (PlayerPrefs.GetInt("TotalCoinsInt") >= 100000)
            {
                PlayerPrefs.SetInt("OwnWeapon7", 1);
                PlayerPrefs.SetInt("TotalCoinsInt", (PlayerPrefs.GetInt("TotalCoinsInt") - 100000));
            }
            else
            {
                CoinsVideo.SetActive(true);
               
            }
            
        }
        // The redraw replaces both buy buttons with the upgrade button once ownership reads 1.
        // Purchases play only the click sound, not the level-up sound.
        ChangeWeaponClicked = true;
        gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);

    }

    //buy weapons - gems
    private void OnBuyWeaponGClick()
    {
        // Gem purchase, with its own price list from 1000 to 8000 gems. The checks are separate
        // ifs rather than else-if, which behaves the same because WeaponInt equals at most one of
        // the values.
        if (WeaponInt == 2)
        {
            if (PlayerPrefs.GetInt("TotalGemsInt") >= 1000)
            {
                PlayerPrefs.SetInt("OwnWeapon2", 1);
                PlayerPrefs.SetInt("TotalGemsInt", (PlayerPrefs.GetInt("TotalGemsInt") - 1000));
            }
            else
            {
                // On a gem shortfall the gems prompt opens with no deduction.
                GemsVideo.SetActive(true);
                
            }
        }
        if (WeaponInt == 3)
        {
            if (PlayerPrefs.GetInt("TotalGemsInt") >= 1000)
            {
                PlayerPrefs.SetInt("OwnWeapon3", 1);
                PlayerPrefs.SetInt("TotalGemsInt", (PlayerPrefs.GetInt("TotalGemsInt") - 1000));
            }
            else
            {
                GemsVideo.SetActive(true);
               
            }
        }
        if (WeaponInt == 4)
        {
            if (PlayerPrefs.GetInt("TotalGemsInt") >= 1500)
            {
                PlayerPrefs.SetInt("OwnWeapon4", 1);
                PlayerPrefs.SetInt("TotalGemsInt", (PlayerPrefs.GetInt("TotalGemsInt") - 1500));
            }
            else
            {
                GemsVideo.SetActive(true);
                
            }
        }
        if (WeaponInt == 5)
        {
            if (PlayerPrefs.GetInt("TotalGemsInt") >= 2000)
            {
                PlayerPrefs.SetInt("OwnWeapon5", 1);
                PlayerPrefs.SetInt("TotalGemsInt", (PlayerPrefs.GetInt("TotalGemsInt") - 2000));
            }
            else
            {
                GemsVideo.SetActive(true);
                
            }
        }
        if (WeaponInt == 6)
        {
            if (PlayerPrefs.GetInt("TotalGemsInt") >= 5000)
            {
                PlayerPrefs.SetInt("OwnWeapon6", 1);
                PlayerPrefs.SetInt("TotalGemsInt", (PlayerPrefs.GetInt("TotalGemsInt") - 5000));
            }
            else
            {
                GemsVideo.SetActive(true);
              
            }
        }
        if (WeaponInt == 7)
        {
            if (PlayerPrefs.GetInt("TotalGemsInt") >= 8000)
            {
                PlayerPrefs.SetInt("OwnWeapon7", 1);
                PlayerPrefs.SetInt("TotalGemsInt", (PlayerPrefs.GetInt("TotalGemsInt") - 8000));
            }
            else
            {
                GemsVideo.SetActive(true);
                
            }
        }
        // Raised so the purchase buttons and cost line refresh on the next frame.
        ChangeWeaponClicked = true;
        gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);

    }

    
    //Opens pause menu
    private void OnPauseButtonClick()
    {
        // Opens the pause menu only if it is closed. The sound plays either way.
        if (!PauseMenu.activeSelf)
        {
            PauseMenu.SetActive(true);
            
        }
        gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
    }

    //coins button - opens rewarded ad prompt
    private void OnCoinsButtonClick()
    {
        // Opens the coins prompt directly. It is the same panel that appears when a coin price
        // cannot be met.
        CoinsVideo.SetActive(true);
        
        gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
    }

    //gems button - opens rewarded ad prompt
    private void OnGemsButtonClick()
    {
        // Opens the gems prompt directly, the counterpart of the coins button.
        GemsVideo.SetActive(true);
        
        gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
    }

    //gems button - YES - show rewarded ad
    private void OnGetGemsYesClick()
    {
        // While a gems reward is still pending, meaning the flag is true but Update has not yet
        // applied it, no second ad is requested. Once Update applies the reward it also closes
        // this prompt.
        if (!WatchedGemsVideo)
        {
            UnityAds.RewardedVideo.ShowGemsAd();
        }
        gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
    }

    //gems button - NO - close menu
    private void OnGetGemsNoClick()
    {
        // Closes the gems prompt without requesting an ad.
        GemsVideo.SetActive(false);
        
        gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
    }

    //coins button - YES - show rewarded ad
    private void OnGetCoinsYesClick()
    {
        // Same guard as the gems Yes button. The coins ad is only requested while no coins reward
        // is waiting to be credited.
        if (!WatchedCoinsVideo)
        {
            UnityAds.RewardedVideo.ShowCoinsAd();
        }
        
        gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
    }

    //coins button - NO - close menu
    private void OnGetCoinsNoClick()
    {
        // Closes the coins prompt without requesting an ad.
        CoinsVideo.SetActive(false);
        
        gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
    }

    //PAUSE MENU///
    //close
    private void OnPauseCloseClick()
    {
        // Acts, and plays the sound, only when the menu is open. The confirmation dialog's state
        // is left as is.
        if (PauseMenu.activeSelf)
        {
            PauseMenu.SetActive(false);
            gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
        }
    }

    //open privacy policy text
    private void OnPausePrivacyPolicyClick()
    {
        // Reuses the shared dialog. Setting this flag and clearing the other makes the Yes handler
        // take the privacy-policy branch only.
        PauseTextGameObject.SetActive(true);
        PauseTextPrivacyPolicy = true;
        PauseTextExitGame = false;
        PauseTextTitle.text = "Privacy Policy";
        PauseText.text = "Open the privacy\npolicy in your\nbrowser?";
        gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
    }

    //open exit game text
    private void OnPauseExitGameClick()
    {
        // Same dialog in exit mode. The flags are set the opposite way so that Yes quits.
        PauseTextGameObject.SetActive(true);
        PauseTextExitGame = true;
        PauseTextPrivacyPolicy = false;
        PauseTextTitle.text = "Exit Game";
        PauseText.text = "Do you want\nto exit the game?";
        gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
    }

	//pause text - YES - privacy policy
	//pause text - YES - exit game
	private void OnPauseTextYesClick()
	{
		// Branches on whichever opener ran last. If neither flag is set because the dialog was
		// never opened, Yes does nothing. The dialog is not hidden here, so it stays on screen
		// after the browser opens.
		if (PauseTextPrivacyPolicy && !PauseTextExitGame)
		{
			// Application.OpenURL hands the policy address to the system browser.
			Application.OpenURL ("https://privacy-policy.example/game");
			gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
		}
		else if (PauseTextExitGame && !PauseTextPrivacyPolicy)
		{
			// Application.Quit has no effect in the editor. The sound call after it still runs in
			// the same frame.
			Application.Quit ();
			gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
		}
	}
	
    
    //pause text - NO - close text
    private void OnPauseTextNoClick()
    {
        // Hides the dialog and leaves both mode flags set. The next opener overwrites them.
        PauseTextGameObject.SetActive(false);
        gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
    }

    //Select Weapon Play Button
    private void OnPlayButtonClick()
    {

        // The button confirms in two steps. On an owned weapon that is not yet selected, the first
        // press stores it as SelectedWeapon and relabels the button; a press when it is already
        // selected swaps to the gang panel. Weapon 1 is treated as owned.
        if (WeaponInt == 1)
        {
            if (PlayerPrefs.GetInt("SelectedWeapon") == 1)
            {
                SelectGang.SetActive(true);
                SelectWeapons.SetActive(false);
            }
            else
            {
                // Only the stored selection and label change here. The panel stays on weapon
                // selection until the button is pressed again.
                PlayerPrefs.SetInt("SelectedWeapon", 1);
                PlayButton.GetComponentInChildren<Text>().text = "PLAY";

            }
        }
        if (WeaponInt == 2)
        {
            if (PlayerPrefs.GetInt("OwnWeapon2") == 1)
            {
                if (PlayerPrefs.GetInt("SelectedWeapon") == 2)
                {
                    SelectGang.SetActive(true);
                    SelectWeapons.SetActive(false);
                }
                else
                {
                    PlayerPrefs.SetInt("SelectedWeapon", 2);
                    PlayButton.GetComponentInChildren<Text>().text = "PLAY";
                }
            }
            else
            {
                // An unowned weapon goes straight to gang selection, and SelectedWeapon keeps its
                // earlier value.
                SelectGang.SetActive(true);
                SelectWeapons.SetActive(false);
            }

        }
        if (WeaponInt == 3)
        {
            if (PlayerPrefs.GetInt("OwnWeapon3") == 1)
            {
                if (PlayerPrefs.GetInt("SelectedWeapon") == 3)
                {
                    SelectGang.SetActive(true);
                    SelectWeapons.SetActive(false);
                }
                else
                {
                    PlayerPrefs.SetInt("SelectedWeapon", 3);
                    PlayButton.GetComponentInChildren<Text>().text = "PLAY";
                }
            }
            else
            {
                SelectGang.SetActive(true);
                SelectWeapons.SetActive(false);
            }

        }
        if (WeaponInt == 4)
        {
            if (PlayerPrefs.GetInt("OwnWeapon4") == 1)
            {
                if (PlayerPrefs.GetInt("SelectedWeapon") == 4)
                {
                    SelectGang.SetActive(true);
                    SelectWeapons.SetActive(false);
                }
                else
                {
                    PlayerPrefs.SetInt("SelectedWeapon", 4);
                    PlayButton.GetComponentInChildren<Text>().text = "PLAY";
                }
            }
            else
            {
                SelectGang.SetActive(true);
                SelectWeapons.SetActive(false);
            }

        }
        if (WeaponInt == 5)
        {
            if (PlayerPrefs.GetInt("OwnWeapon5") == 1)
            {
                if (PlayerPrefs.GetInt("SelectedWeapon") == 5)
                {
                    SelectGang.SetActive(true);
                    SelectWeapons.SetActive(false);
                }
                else
                {
                    PlayerPrefs.SetInt("SelectedWeapon", 5);
                    PlayButton.GetComponentInChildren<Text>().text = "PLAY";
                }
            }
            else
            {
                SelectGang.SetActive(true);
                SelectWeapons.SetActive(false);
            }

        }
        if (WeaponInt == 6)
        {
            if (PlayerPrefs.GetInt("OwnWeapon6") == 1)
            {
                if (PlayerPrefs.GetInt("SelectedWeapon") == 6)
                {
                    SelectGang.SetActive(true);
                    SelectWeapons.SetActive(false);
                }
                else
                {
                    PlayerPrefs.SetInt("SelectedWeapon", 6);
                    PlayButton.GetComponentInChildren<Text>().text = "PLAY";
                }
            }
            else
            {
                SelectGang.SetActive(true);
                SelectWeapons.SetActive(false);
            }

        }
        if (WeaponInt == 7)
        {
            if (PlayerPrefs.GetInt("OwnWeapon7") == 1)
            {
                if (PlayerPrefs.GetInt("SelectedWeapon") == 7)
                {
                    SelectGang.SetActive(true);
                    SelectWeapons.SetActive(false);
                }
                else
                {
                    PlayerPrefs.SetInt("SelectedWeapon", 7);
                    PlayButton.GetComponentInChildren<Text>().text = "PLAY";
                }
            }
            else
            {
                SelectGang.SetActive(true);
                SelectWeapons.SetActive(false);
            }

        }

        // GangInt is reset to the gang that holds CurrentMission on every press: mission 0 or 5
        // gives 1, mission 12 gives 3, and mission 16 gives 4. The dirty flag then redraws it.
        // This runs even when the press only selected a weapon.
        if (PlayerPrefs.GetInt("CurrentMission") <= 5)
        {
            GangInt = 1;
        }
        else if (PlayerPrefs.GetInt("CurrentMission") > 5 && PlayerPrefs.GetInt("CurrentMission") <= 10)
        {
            GangInt = 2;
        }
        else if (PlayerPrefs.GetInt("CurrentMission") > 10 && PlayerPrefs.GetInt("CurrentMission") <= 15)
        {
            GangInt = 3;
        }
        else if (PlayerPrefs.GetInt("CurrentMission")> 15)
        {
            GangInt = 4;
        }
        ChangeGangClicked = true;
        gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);

    }


    //Begins the game with the selected gang
    private void OnSelectGangPlayClick()
    {
        
        // Stores the chosen gang under the GangInt key and loads Level1. Gang 1 is allowed at any
        // progress, while gangs 2, 3 and 4 need CurrentMission of at least 5, 10 or 15.
        // SceneManager.LoadScene completes after this frame, so the lines after these branches
        // still run.
        if (GangInt == 1)
        {
            PlayerPrefs.SetInt("GangInt", 1);
            SceneManager.LoadScene("Level1");
        }
        if (PlayerPrefs.GetInt("CurrentMission") >= 5 && GangInt == 2)
        {
            PlayerPrefs.SetInt("GangInt", 2);
            SceneManager.LoadScene("Level1");
        }
        else if (PlayerPrefs.GetInt("CurrentMission") >= 10 && GangInt == 3)
        {
            PlayerPrefs.SetInt("GangInt", 3);
            SceneManager.LoadScene("Level1");
        }
        else if (PlayerPrefs.GetInt("CurrentMission") >= 15 && GangInt == 4)
        {
            PlayerPrefs.SetInt("GangInt", 4);
            SceneManager.LoadScene("Level1");
        }
        // These static GUIControls fields are reset, and the loading panel shown, on every press,
        // whether or not a branch above started a scene load.
        GUIControls.PlayClicked = false;
        GUIControls.ShowStartScreen = true;
        GUIControls.PlayerCoins = 0;
        GUIControls.PlayerGems = 0;
        Loading.SetActive(true);
        gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
    }

    //Close the selection screen for gang
    private void OnSelectGangCloseClick()
    {
        
        // Returns to weapon selection. GangInt is left as is, and the next play press recomputes
        // it anyway.
        SelectWeapons.SetActive(true);
        SelectGang.SetActive(false);
        gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
    }

    //toggle
    private void OnNextGangClick()
    {
        // Advances only when the current gang's missions are done: leaving gang 1 needs a mission
        // above 5, gang 2 above 10, and gang 3 above 15. Otherwise the Locked panel opens and the
        // index stays. The !ChangeGangClicked guard ignores a click made before Update has drawn
        // the previous change. Gang 4 has no branch, so a click there only redraws.
        if (GangInt == 1 && !ChangeGangClicked)
        {
            if (PlayerPrefs.GetInt("CurrentMission") > 5)
            {
                GangInt = 2;
            }
            else
            {
                Locked.SetActive(true);
                GangInt = 1;
            }
        }
        else if (GangInt == 2 && !ChangeGangClicked)
        {
            if (PlayerPrefs.GetInt("CurrentMission") > 10)
            {
                GangInt = 3;
            }
            else
            {
                Locked.SetActive(true);
                GangInt = 2;
            }
        }
        else if (GangInt == 3 && !ChangeGangClicked)
        {
            if (PlayerPrefs.GetInt("CurrentMission") > 15)
            {
                GangInt = 4;
            }
            else
            {
                Locked.SetActive(true);
                GangInt = 3;
            }
        }
        // Raised even when nothing moved, so a locked attempt redraws the same gang.
        ChangeGangClicked = true;
        gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
    }

    //toggle
    private void OnPreviousGangClick()
    {
        // Going back needs no unlock check, because every lower gang was passed to get here. The
        // index stops at 1.
        if (GangInt > 1)
        {
            GangInt--;
            ChangeGangClicked = true;
        }
        gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
    }

    //lock screen for gang
    private void OnLockedContinueClick()
    {
        // Only hides the lock notice; GangInt was already kept at the locked-out gang's
        // predecessor.
        Locked.SetActive(false);
        gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
    }
	/// <summary>
	/// Receives the outcome of Social.localUser.Authenticate from Start. Both outcomes only write a
	/// log line.
	/// </summary>
	private void DidLogin(bool didLogin)
	{
		if (didLogin) 
		{
			Debug.Log ("1");
		}
		else
		{
			Debug.Log ("1");
		}
	}

	private void OnIAPXClick()
	{
		gameObject.GetComponent<AudioSource>().PlayOneShot(ClickSound);
	}

}
