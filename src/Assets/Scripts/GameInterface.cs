/*
 * Drives the in-game HUD. Each frame it reads state from the static global class and shows, hides,
 * fills, scales or fades Unity UI Text and Image components that Start finds by name. Update runs
 * a fixed sequence of Draw methods. Hearts, radar, slow motion and energy redraw on a 0.2 s
 * throttle kept in global.RenderInterfaceRate, ammo and coins on a 0.05 s local throttle, and
 * everything else runs every frame. Most Draw methods first disable their elements and then
 * re-enable them only while the menu is closed, the black fade panel is fully gone and the player
 * is alive. Timed messages count down fields that other scripts set in global, pickup and kill
 * notices are raised as global flags that this class clears and schedules with Invoke, and
 * Set_language copies localized strings from LANG.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Depends on every UI object named in Start existing in the loaded scene. GameObject.Find returns
/// null for a missing name, and the chained GetComponent call then throws, which ends Start before
/// the later fields are assigned. WeaponsRoundImage is the only lookup allowed to be absent.
/// </summary>
public class GameInterface : MonoBehaviour
{
    /// <summary>
    /// Scratch buffer shared by DrawSlowMo and DrawEnergy while they build a key label; its value
    /// means nothing between calls.
    /// </summary>
    private string TempString;

    /// <summary>
    /// Frame-rate readout, toggled with F1 in DrawFPS.
    /// </summary>
    private Text FPSText;

    /// <summary>
    /// Hit-marker image whose alpha follows global.AimHitAlpha in AimHitSetColor.
    /// </summary>
    private Image AimHitImage;

    /// <summary>
    /// Crosshair images. AimRed hides all the others while global.AimRedAlpha is positive. AimN
    /// belongs to weapon slot N, and the Z variants replace it while global.CameraZoomOn is set.
    /// Aim0 is the plain reticle, and AimFill is a fill image driven by global.AimFillValue.
    /// </summary>
    private Image AimRedImage;
    private Image Aim0Image;
    private Image Aim1Image;
    private Image Aim1ZImage;
    private Image Aim2Image;
    private Image Aim2ZImage;
    private Image Aim3Image;
    private Image Aim3ZImage;
    private Image Aim4Image;
    private Image Aim4ZImage;
    private Image Aim5Image;
    private Image Aim6Image;
    private Image Aim6ZImage;
    private Image Aim7Image;
    private Image Aim8Image;
    private Image Aim9Image;
    private Image Aim10Image;
    private Image AimFillImage;

    /// <summary>
    /// Per-aim offsets, each set to 2.5 in Start.
    /// </summary>
    private float Aim1Translate;
    private float Aim2Translate;
    private float Aim3Translate;
    private float Aim4Translate;
    private float Aim5Translate;
    private float Aim6Translate;
    private float Aim7Translate;
    private float Aim8Translate;
    private float Aim9Translate;
    private float Aim10Translate;

    /// <summary>
    /// SetSoundVolume rewrites the volume on every frame, so a value set in the Inspector does not
    /// last.
    /// </summary>
    public AudioSource audioS;
    public AudioClip TextSound;

    /// <summary>
    /// Live combo bar (fill, background and counter text), which DrawCombo hides and re-shows each
    /// frame.
    /// </summary>
    private Text ComboText;
    private Image ComboFillImage;
    private Image ComboFillBGImage;
    private Image ComboBGImage;

    /// <summary>
    /// Although public, both fields are overwritten in Start with components found by name, so
    /// Inspector assignments are replaced.
    /// </summary>
    public Animation ComboTextMessageAnimation;
    public Text ComboTextMessage;

    /// <summary>
    /// Seconds left during which the live combo bar stays hidden after a finished combo has been
    /// announced. DrawCombo sets it to 3 and counts it down.
    /// </summary>
    private float ComboNoShowBarTimer;

    /// <summary>
    /// Gray hearts are the empty health slots, enabled one per point of global.HealthMax by
    /// DrawHearts; the red Heart images in the next group follow global.Health instead.
    /// </summary>
    private Image GrayHeartHeadImage;
    private Image GrayHeart1Image;
    private Image GrayHeart2Image;
    private Image GrayHeart3Image;
    private Image GrayHeart4Image;
    private Image GrayHeart5Image;
    private Image GrayHeart6Image;
    private Image GrayHeart7Image;
    private Image GrayHeart8Image;
    private Image GrayHeart9Image;
    private Image GrayHeart10Image;

    /// <summary>
    /// DrawHearts shows HeartHeadEyes only while global.CheatsActivated is set, and Heart0 only
    /// when Health is exactly 1.
    /// </summary>
    private Image HeartHeadImage;
    private Image HeartHeadEyesImage;
    private Image Heart0Image;
    private Image Heart1Image;
    private Image Heart2Image;
    private Image Heart3Image;
    private Image Heart4Image;
    private Image Heart5Image;
    private Image Heart6Image;
    private Image Heart7Image;
    private Image Heart8Image;
    private Image Heart9Image;
    private Image Heart10Image;

    /// <summary>
    /// Ammo panel with one icon per weapon slot; DrawAmmo shows only the icon of the selected
    /// weapon.
    /// </summary>
    private Image AmmoPanelImage;
    private Image Ammo1Image;
    private Image Ammo2Image;
    private Image Ammo3Image;
    private Image Ammo4Image;
    private Image Ammo5Image;
    private Image Ammo6Image;
    private Image Ammo7Image;
    private Image Ammo8Image;
    private Image Ammo9Image;
    private Image Ammo10Image;

    /// <summary>
    /// Count for the selected weapon. Slot 1 gets AmmoInfinityImage instead.
    /// </summary>
    private Text AmmoText;

    private Image AmmoInfinityImage;

    /// <summary>
    /// Weapon selection bar, with one set of elements per slot 1 to 10: slot number, ammo count,
    /// name, panel, selected-panel highlight and icon. Slots 1 and 4 have extra name and icon
    /// variants used when global.Weapon1Dual or global.Weapon4Dual is set. Slot 1 shows an infinity
    /// image instead of a count.
    /// </summary>
    private Text Weapon1NumerText;
    private Text Weapon2NumerText;
    private Text Weapon3NumerText;
    private Text Weapon4NumerText;
    private Text Weapon5NumerText;
    private Text Weapon6NumerText;
    private Text Weapon7NumerText;
    private Text Weapon8NumerText;
    private Text Weapon9NumerText;
    private Text Weapon10NumerText;

    private Image Ammo1InfinityImage;
    private Text Ammo1Text;
    private Text Ammo2Text;
    private Text Ammo3Text;
    private Text Ammo4Text;
    private Text Ammo5Text;
    private Text Ammo6Text;
    private Text Ammo7Text;
    private Text Ammo8Text;
    private Text Ammo9Text;
    private Text Ammo10Text;

    private Text Weapon1NameText;
    private Text Weapon1NameText2;
    private Text Weapon2NameText;
    private Text Weapon3NameText;
    private Text Weapon4NameText;
    private Text Weapon4NameText2;
    private Text Weapon5NameText;
    private Text Weapon6NameText;
    private Text Weapon7NameText;
    private Text Weapon8NameText;
    private Text Weapon9NameText;
    private Text Weapon10NameText;

    private Image Weapon1Panel;
    private Image Weapon2Panel;
    private Image Weapon3Panel;
    private Image Weapon4Panel;
    private Image Weapon5Panel;
    private Image Weapon6Panel;
    private Image Weapon7Panel;
    private Image Weapon8Panel;
    private Image Weapon9Panel;
    private Image Weapon10Panel;

    private Image Weapon1PanelSelected;
    private Image Weapon2PanelSelected;
    private Image Weapon3PanelSelected;
    private Image Weapon4PanelSelected;
    private Image Weapon5PanelSelected;
    private Image Weapon6PanelSelected;
    private Image Weapon7PanelSelected;
    private Image Weapon8PanelSelected;
    private Image Weapon9PanelSelected;
    private Image Weapon10PanelSelected;

    private Image Weapon1Image;
    private Image Weapon1DualImage;
    private Image Weapon2Image;
    private Image Weapon3Image;
    private Image Weapon4Image;
    private Image Weapon4DualImage;
    private Image Weapon5Image;
    private Image Weapon6Image;
    private Image Weapon7Image;
    private Image Weapon8Image;
    private Image Weapon9Image;
    private Image Weapon10Image;

    /// <summary>
    /// Optional image. Start assigns it only if an object with that name exists, and every use
    /// checks it for null.
    /// </summary>
    private Image WeaponsRoundImage;

    /// <summary>
    /// Notification anchor. Ammo and kill notice prefabs are instantiated at its position and
    /// parented to it, while WeaponNameAndAmmoText shows the weapon-name or ammo-name banner.
    /// </summary>
    private Image AmmoMessagePanelImage;
    private Text WeaponNameAndAmmoText;
    private Color WeaponNameAndAmmoTextColor;

    /// <summary>
    /// DrawRadar switches this with SetActive, so the whole object and any scripts on it are
    /// deactivated while it is hidden.
    /// </summary>
    public GameObject MinimapRadar;

    /// <summary>
    /// Game-over, wave, checkpoint, arena and event texts. Each is shown while a matching countdown
    /// in global is positive and hidden when the menu is open, the fade panel is up or the player
    /// is dead. The game-over texts instead require the player to be dead.
    /// </summary>
    private Text GameOverText1;
    private Text GameOverText2;
    private Text GameOverText3;
    private Text GameOverText4;
    private Text WaveNumberText;
    private Text Wave31SecondText;
    private Text CheckpointText;
    private Text MessageExitArenaText;
    private Text BossFightText;
    private Color BossFightTextColor;
    private Text VictoryText;
    private Text AchTimerText;
    private Text DropWeaponText;
    private Text DropAmmoText;
    private Text FoundSecretPlaceText;
    private Text YouBrokeText;
    /// <summary>
    /// Message for YouBrokeText. It is chosen in Start and uppercased into the text by
    /// Set_language.
    /// </summary>
    private string YouBrokeTextLocal;

    /// <summary>
    /// DrawGameOverText resets these to true on every frame the player is alive.
    /// </summary>
    private bool OneShotSound1;
    private bool OneShotSound2;
    private bool OneShotSound3;

    /// <summary>
    /// Unscaled seconds since death, capped at 5 and reset to 0 while alive.
    /// </summary>
    private float GameOverTextDelay;
    /// <summary>
    /// One percent of the screen width in pixels, recomputed each frame; a width of 1920 gives
    /// 19.2.
    /// </summary>
    private float ScreenCoeff;

    /// <summary>
    /// Speech panel and sixteen speech lines. Each has its own countdown in global
    /// (SpeechPanelAlpha, SpeechAlpha1 to SpeechAlpha16), so several lines can be visible at once.
    /// </summary>
    private Image SpeechPanel;
    private Text Speech1Text;
    private Text Speech2Text;
    private Text Speech3Text;
    private Text Speech4Text;
    private Text Speech5Text;
    private Text Speech6Text;
    private Text Speech7Text;
    private Text Speech8Text;
    private Text Speech9Text;
    private Text Speech10Text;
    private Text Speech11Text;
    private Text Speech12Text;
    private Text Speech13Text;
    private Text Speech14Text;
    private Text Speech15Text;
    private Text Speech16Text;

    /// <summary>
    /// Notice prefabs spawned under AmmoMessagePanelImage. Each ammo prefab needs a Text on its
    /// second child (child index 1), which receives the "+amount" label. The kill prefabs are
    /// spawned unchanged.
    /// </summary>
    public GameObject Ammo1PlusImagePrefab;
    public GameObject Ammo2PlusImagePrefab;
    public GameObject Ammo3PlusImagePrefab;
    public GameObject Ammo4PlusImagePrefab;
    public GameObject Ammo5PlusImagePrefab;
    public GameObject Ammo6PlusImagePrefab;
    public GameObject Ammo7PlusImagePrefab;
    public GameObject Ammo8PlusImagePrefab;
    public GameObject Ammo9PlusImagePrefab;
    public GameObject Ammo10PlusImagePrefab;

    public GameObject Enemy0KillImagePrefab;
    public GameObject Enemy1KillImagePrefab;
    public GameObject Enemy2KillImagePrefab;
    public GameObject Enemy3KillImagePrefab;
    public GameObject Enemy4KillImagePrefab;
    public GameObject Enemy5KillImagePrefab;
    public GameObject Enemy6KillImagePrefab;
    public GameObject Enemy7KillImagePrefab;
    public GameObject Enemy8KillImagePrefab;
    public GameObject Enemy9KillImagePrefab;
    public GameObject Enemy10KillImagePrefab;
    public GameObject Enemy11KillImagePrefab;

    public GameObject SlowMoPlusImagePrefab;
    public GameObject EnergyPlusImagePrefab;
    public GameObject CoinPlusImagePrefab;
    public GameObject HealthPlusImagePrefab;

    public int SumEnergy;
    public int SumEnergyX;
    public int SumSlowMo;
    public int SumSlowMoX;
    public int SumCoin;
    public int SumCoinX;
    public int SumHealth;
    public int SumHealthX;

    /// <summary>
    /// Holds only the most recently spawned notice. Each spawn overwrites it, and nothing in this
    /// class destroys the instances.
    /// </summary>
    private GameObject tempPrefab;
    private Image tempImage;

    public Sprite AmmoIcon1;
    public Sprite AmmoIcon2;
    public Sprite AmmoIcon3;
    public Sprite AmmoIcon4;
    public Sprite AmmoIcon5;
    public Sprite AmmoIcon6;
    public Sprite AmmoIcon7;
    public Sprite AmmoIcon8;
    public Sprite AmmoIcon9;
    public Sprite AmmoIcon10;

    /// <summary>
    /// Delay queue shared by ammo and kill notices. Each raised flag is scheduled at the current
    /// value, which then grows by 0.35 s, and DrawAmmoPlus drains it by deltaTime. Three flags
    /// raised in one frame from zero get delays of 0, 0.35 and 0.70 s, so the notices appear one
    /// after another instead of on top of each other.
    /// </summary>
    private float AmmoPlusTimer;

    public Sprite EnemyIcon0;
    public Sprite EnemyIcon1;
    public Sprite EnemyIcon2;
    public Sprite EnemyIcon3;
    public Sprite EnemyIcon4;
    public Sprite EnemyIcon5;
    public Sprite EnemyIcon6;
    public Sprite EnemyIcon7;
    public Sprite EnemyIcon8;
    public Sprite EnemyIcon9;
    public Sprite EnemyIcon10;

    /// <summary>
    /// Coin counter widgets, redrawn on the 0.05 s throttle by DrawCoins.
    /// </summary>
    private Image CoinsPanel;
    private Image CoinsImage;
    private Text CoinsText;
    private Text CoinsMaxText;

    /// <summary>
    /// Low-ammo and no-ammo warnings and error messages, managed by DrawInfoTexts. Each error text
    /// also carries an Animation that restarts when a new error is raised.
    /// </summary>
    private Text LowAmmoText;
    private Text NoAmmoText;
    private Text SlowMoErrorText;
    private Text EnergyErrorText;
    private Animation SlowMoErrorTextAnimation;
    private Animation EnergyErrorTextAnimation;

    /// <summary>
    /// Instruction texts, shown while global.InstructionTextTimer is positive and
    /// global.CollectedCoins is below 50.
    /// </summary>
    private Text EnergyInstructionText;
    private Text SlowMoInstructionText;
    private Text HeartsInstructionText;
    private Text CoinErrorText;
    private Animation CoinErrorTextAnimation;

    /// <summary>
    /// Prompt that DrawBarrelText builds from the press string plus the action key in brackets.
    /// </summary>
    private Text TakeBarrelText;

    /// <summary>
    /// Slow-motion block: icon, fill, alarm overlay, value texts and a key hint. The hint's second
    /// panel lights up while the slow-motion key is held.
    /// </summary>
    private Image SlowMoPanel;
    private Image SlowMoImage;
    private Image SlowMoAlarmImage;
    private Image SlowMoImageFill;
    private Text SlowMoText;
    private Text SlowMoMaxText;

    private Image SlowMoKeyPanel;
    private Image SlowMoKeyPanel2;
    private Text SlowMoKeyText;

    /// <summary>
    /// Scratch copy of SlowMoAlarmImage.color, so that only its alpha is changed.
    /// </summary>
    private Color SlowMoAlarmColor;

    /// <summary>
    /// Resized on each throttled tick to fit the bound key's label.
    /// </summary>
    private RectTransform SlowMoKeyPanelRectTransform;
    private RectTransform SlowMoKeyPanel2RectTransform;

    /// <summary>
    /// Energy block, laid out like the slow-motion block but bound to the dash key.
    /// </summary>
    private Image EnergyPanel;
    private Image EnergyImage;
    private Image EnergyAlarmImage;
    private Color EnergyAlarmColor;
    private Image EnergyImageFill;
    private Text EnergyText;
    private Text EnergyMaxText;

    private Image EnergyKeyPanel;
    private Image EnergyKeyPanel2;
    private Text EnergyKeyText;

    private RectTransform EnergyKeyPanelRectTransform;
    private RectTransform EnergyKeyPanel2RectTransform;

    /// <summary>
    /// Save indicator. Both images fade together, and GameSavedImageGO, the first image's object,
    /// is rotated while it is visible.
    /// </summary>
    private Image GameSavedImage;
    private Image GameSavedImage2;
    private GameObject GameSavedImageGO;

    /// <summary>
    /// Countdown for the 0.05 s ammo and coins throttle. Unlike global.RenderInterfaceRate, it
    /// lives in this instance.
    /// </summary>
    private float RenderInterfaceRateLocal;

    /// <summary>
    /// Receives the combo reward through SendMessage in ComboReward.
    /// </summary>
    private GameObject CoinDispenser;
    /// <summary>
    /// Last combo reward computed in DrawCombo, before it is truncated to an int.
    /// </summary>
    public float RewardValue;

    /// <summary>
    /// Uppercased localized weapon names cached by Set_language and put into the banner by
    /// DrawWeaponName1 to DrawWeaponName10.
    /// </summary>
    private string WeaponName1;
    private string WeaponName2;
    private string WeaponName3;
    private string WeaponName4;
    private string WeaponName5;
    private string WeaponName6;
    private string WeaponName7;
    private string WeaponName8;
    private string WeaponName9;
    private string WeaponName10;

    /// <summary>
    /// Uppercased localized ammo names, put into the banner when an ammo notice spawns.
    /// </summary>
    private string WeaponAmmoName1;
    private string WeaponAmmoName2;
    private string WeaponAmmoName3;
    private string WeaponAmmoName4;
    private string WeaponAmmoName5;
    private string WeaponAmmoName6;
    private string WeaponAmmoName7;
    private string WeaponAmmoName8;
    private string WeaponAmmoName9;
    private string WeaponAmmoName10;

    /// <summary>
    /// Uppercased localized fragments that are joined with numbers at draw time, for example the
    /// combo label plus the count plus X.
    /// </summary>
    private string StrCoinsCollected;
    private string StrComboText;
    private string StrPress;
    private string StrWave;
    private string StrWavesCompleted;

    /// <summary>
    /// Seconds left during which Set_language runs every frame. Update resets it to 0.5 while the
    /// menu is open, so the strings are reapplied for as long as the menu is up and for half a
    /// second after it closes.
    /// </summary>
    private float DefferedTSet;

    /// <summary>
    /// Caches every HUD component by GameObject name; Unity calls it before the first Update, which
    /// depends on every field it fills. Names must match the scene hierarchy exactly. Each
    /// key-panel RectTransform is read only after its panel has been found, and the error-text
    /// Animations come from the same objects as their Texts.
    /// </summary>
    void Start()
    {
        FoundSecretPlaceText = GameObject.Find("FoundSecretPlaceText").GetComponent<Text>();
        YouBrokeText = GameObject.Find("YouBrokeText").GetComponent<Text>();
        DropWeaponText = GameObject.Find("DropWeaponText").GetComponent<Text>();
        DropAmmoText = GameObject.Find("DropAmmoText").GetComponent<Text>();

        SpeechPanel = GameObject.Find("SpeechPanel").GetComponent<Image>();

        Speech1Text = GameObject.Find("Speech1").GetComponent<Text>();
        Speech2Text = GameObject.Find("Speech2").GetComponent<Text>();
        Speech3Text = GameObject.Find("Speech3").GetComponent<Text>();
        Speech4Text = GameObject.Find("Speech4").GetComponent<Text>();
        Speech5Text = GameObject.Find("Speech5").GetComponent<Text>();
        Speech6Text = GameObject.Find("Speech6").GetComponent<Text>();
        Speech7Text = GameObject.Find("Speech7").GetComponent<Text>();
        Speech8Text = GameObject.Find("Speech8").GetComponent<Text>();
        Speech9Text = GameObject.Find("Speech9").GetComponent<Text>();
        Speech10Text = GameObject.Find("Speech10").GetComponent<Text>();
        Speech11Text = GameObject.Find("Speech11").GetComponent<Text>();
        Speech12Text = GameObject.Find("Speech12").GetComponent<Text>();
        Speech13Text = GameObject.Find("Speech13").GetComponent<Text>();
        Speech14Text = GameObject.Find("Speech14").GetComponent<Text>();
        Speech15Text = GameObject.Find("Speech15").GetComponent<Text>();
        Speech16Text = GameObject.Find("Speech16").GetComponent<Text>();

        TakeBarrelText = GameObject.Find("TakeBarrelText").GetComponent<Text>();

        GameOverText1 = GameObject.Find("GameOverText1").GetComponent<Text>();
        GameOverText2 = GameObject.Find("GameOverText2").GetComponent<Text>();
        GameOverText3 = GameObject.Find("GameOverText3").GetComponent<Text>();
        GameOverText4 = GameObject.Find("GameOverText4").GetComponent<Text>();
        WaveNumberText = GameObject.Find("WaveNumberText").GetComponent<Text>();
        Wave31SecondText = GameObject.Find("Wave31SecondText").GetComponent<Text>();
        CheckpointText = GameObject.Find("CheckpointText").GetComponent<Text>();
        MessageExitArenaText = GameObject.Find("MessageExitArenaText").GetComponent<Text>();
        BossFightText = GameObject.Find("BossFightText").GetComponent<Text>();
        VictoryText = GameObject.Find("VictoryText").GetComponent<Text>();
        AchTimerText = GameObject.Find("AchTimerText").GetComponent<Text>();

        FPSText = GameObject.Find("FPSText").GetComponent<Text>();

        CoinsText = GameObject.Find("CoinsText").GetComponent<Text>();
        CoinsPanel = GameObject.Find("CoinsPanel").GetComponent<Image>();
        CoinsImage = GameObject.Find("CoinsImage").GetComponent<Image>();
        CoinsMaxText = GameObject.Find("CoinsMaxText").GetComponent<Text>();

        SlowMoText = GameObject.Find("SlowMoText").GetComponent<Text>();
        SlowMoMaxText = GameObject.Find("SlowMoMaxText").GetComponent<Text>();

        SlowMoPanel = GameObject.Find("SlowMoPanel").GetComponent<Image>();
        SlowMoImage = GameObject.Find("SlowMoImage").GetComponent<Image>();

        SlowMoAlarmImage = GameObject.Find("SlowMoAlarmImage").GetComponent<Image>();
        SlowMoImageFill = GameObject.Find("SlowMoImageFill").GetComponent<Image>();

        SlowMoKeyPanel = GameObject.Find("SlowMoKeyPanel").GetComponent<Image>();
        SlowMoKeyPanel2 = GameObject.Find("SlowMoKeyPanel2").GetComponent<Image>();
        SlowMoKeyText = GameObject.Find("SlowMoKeyText").GetComponent<Text>();

        SlowMoKeyPanelRectTransform = SlowMoKeyPanel.GetComponent<RectTransform>();
        SlowMoKeyPanel2RectTransform = SlowMoKeyPanel2.GetComponent<RectTransform>();

        EnergyText = GameObject.Find("EnergyText").GetComponent<Text>();
        EnergyMaxText = GameObject.Find("EnergyMaxText").GetComponent<Text>();

        EnergyPanel = GameObject.Find("EnergyPanel").GetComponent<Image>();
        EnergyImage = GameObject.Find("EnergyImage").GetComponent<Image>();
        EnergyAlarmImage = GameObject.Find("EnergyAlarmImage").GetComponent<Image>();
        EnergyImageFill = GameObject.Find("EnergyImageFill").GetComponent<Image>();

        EnergyKeyPanel = GameObject.Find("EnergyKeyPanel").GetComponent<Image>();
        EnergyKeyPanel2 = GameObject.Find("EnergyKeyPanel2").GetComponent<Image>();
        EnergyKeyText = GameObject.Find("EnergyKeyText").GetComponent<Text>();

        EnergyKeyPanelRectTransform = EnergyKeyPanel.GetComponent<RectTransform>();
        EnergyKeyPanel2RectTransform = EnergyKeyPanel2.GetComponent<RectTransform>();

        AimHitImage = GameObject.Find("AimHit").GetComponent<Image>();

        AimRedImage = GameObject.Find("AimRed").GetComponent<Image>();
        Aim0Image = GameObject.Find("Aim0").GetComponent<Image>();
        Aim1Image = GameObject.Find("Aim1").GetComponent<Image>();
        Aim1ZImage = GameObject.Find("Aim1Z").GetComponent<Image>();
        Aim2Image = GameObject.Find("Aim2").GetComponent<Image>();
        Aim2ZImage = GameObject.Find("Aim2Z").GetComponent<Image>();
        Aim3Image = GameObject.Find("Aim3").GetComponent<Image>();
        Aim3ZImage = GameObject.Find("Aim3Z").GetComponent<Image>();
        Aim4Image = GameObject.Find("Aim4").GetComponent<Image>();
        Aim4ZImage = GameObject.Find("Aim4Z").GetComponent<Image>();
        Aim5Image = GameObject.Find("Aim5").GetComponent<Image>();
        Aim6Image = GameObject.Find("Aim6").GetComponent<Image>();
        Aim6ZImage = GameObject.Find("Aim6Z").GetComponent<Image>();
        Aim7Image = GameObject.Find("Aim7").GetComponent<Image>();
        Aim8Image = GameObject.Find("Aim8").GetComponent<Image>();
        Aim9Image = GameObject.Find("Aim9").GetComponent<Image>();
        Aim10Image = GameObject.Find("Aim10").GetComponent<Image>();
        AimFillImage = GameObject.Find("AimFill").GetComponent<Image>();

        ComboFillImage = GameObject.Find("ComboFillImage").GetComponent<Image>();
        ComboFillBGImage = GameObject.Find("ComboFillBGImage").GetComponent<Image>();
        ComboBGImage = GameObject.Find("ComboBGImage").GetComponent<Image>();

        ComboText = GameObject.Find("ComboText").GetComponent<Text>();

        ComboTextMessageAnimation = GameObject.Find("ComboTextMessageAnimation").GetComponent<Animation>();
        ComboTextMessage = GameObject.Find("ComboTextMessage").GetComponent<Text>();

        HeartHeadImage = GameObject.Find("HeartHead").GetComponent<Image>();
        HeartHeadEyesImage = GameObject.Find("HeartHeadEyes").GetComponent<Image>();
        Heart0Image = GameObject.Find("Heart0").GetComponent<Image>();
        Heart1Image = GameObject.Find("Heart1").GetComponent<Image>();
        Heart2Image = GameObject.Find("Heart2").GetComponent<Image>();
        Heart3Image = GameObject.Find("Heart3").GetComponent<Image>();
        Heart4Image = GameObject.Find("Heart4").GetComponent<Image>();
        Heart5Image = GameObject.Find("Heart5").GetComponent<Image>();
        Heart6Image = GameObject.Find("Heart6").GetComponent<Image>();
        Heart7Image = GameObject.Find("Heart7").GetComponent<Image>();
        Heart8Image = GameObject.Find("Heart8").GetComponent<Image>();
        Heart9Image = GameObject.Find("Heart9").GetComponent<Image>();
        Heart10Image = GameObject.Find("Heart10").GetComponent<Image>();

        GrayHeartHeadImage = GameObject.Find("GrayHeartHead").GetComponent<Image>();
        GrayHeart1Image = GameObject.Find("GrayHeart1").GetComponent<Image>();
        GrayHeart2Image = GameObject.Find("GrayHeart2").GetComponent<Image>();
        GrayHeart3Image = GameObject.Find("GrayHeart3").GetComponent<Image>();
        GrayHeart4Image = GameObject.Find("GrayHeart4").GetComponent<Image>();
        GrayHeart5Image = GameObject.Find("GrayHeart5").GetComponent<Image>();
        GrayHeart6Image = GameObject.Find("GrayHeart6").GetComponent<Image>();
        GrayHeart7Image = GameObject.Find("GrayHeart7").GetComponent<Image>();
        GrayHeart8Image = GameObject.Find("GrayHeart8").GetComponent<Image>();
        GrayHeart9Image = GameObject.Find("GrayHeart9").GetComponent<Image>();
        GrayHeart10Image = GameObject.Find("GrayHeart10").GetComponent<Image>();

        AmmoText = GameObject.Find("AmmoText").GetComponent<Text>();
        AmmoInfinityImage = GameObject.Find("AmmoInfinityImage").GetComponent<Image>();
        AmmoPanelImage = GameObject.Find("AmmoPanel").GetComponent<Image>();
        Ammo1Image = GameObject.Find("Ammo1Image").GetComponent<Image>();
        Ammo2Image = GameObject.Find("Ammo2Image").GetComponent<Image>();
        Ammo3Image = GameObject.Find("Ammo3Image").GetComponent<Image>();
        Ammo4Image = GameObject.Find("Ammo4Image").GetComponent<Image>();
        Ammo5Image = GameObject.Find("Ammo5Image").GetComponent<Image>();
        Ammo6Image = GameObject.Find("Ammo6Image").GetComponent<Image>();
        Ammo7Image = GameObject.Find("Ammo7Image").GetComponent<Image>();
        Ammo8Image = GameObject.Find("Ammo8Image").GetComponent<Image>();
        Ammo9Image = GameObject.Find("Ammo9Image").GetComponent<Image>();
        Ammo10Image = GameObject.Find("Ammo10Image").GetComponent<Image>();

        Weapon1NumerText = GameObject.Find("Weapon1NumerText").GetComponent<Text>();
        Weapon2NumerText = GameObject.Find("Weapon2NumerText").GetComponent<Text>();
        Weapon3NumerText = GameObject.Find("Weapon3NumerText").GetComponent<Text>();
        Weapon4NumerText = GameObject.Find("Weapon4NumerText").GetComponent<Text>();
        Weapon5NumerText = GameObject.Find("Weapon5NumerText").GetComponent<Text>();
        Weapon6NumerText = GameObject.Find("Weapon6NumerText").GetComponent<Text>();
        Weapon7NumerText = GameObject.Find("Weapon7NumerText").GetComponent<Text>();
        Weapon8NumerText = GameObject.Find("Weapon8NumerText").GetComponent<Text>();
        Weapon9NumerText = GameObject.Find("Weapon9NumerText").GetComponent<Text>();
        Weapon10NumerText = GameObject.Find("Weapon10NumerText").GetComponent<Text>();
        Ammo1Text = GameObject.Find("Ammo1Text").GetComponent<Text>();
        Ammo1InfinityImage = GameObject.Find("Ammo1InfinityImage").GetComponent<Image>();
        Ammo2Text = GameObject.Find("Ammo2Text").GetComponent<Text>();
        Ammo3Text = GameObject.Find("Ammo3Text").GetComponent<Text>();
        Ammo4Text = GameObject.Find("Ammo4Text").GetComponent<Text>();
        Ammo5Text = GameObject.Find("Ammo5Text").GetComponent<Text>();
        Ammo6Text = GameObject.Find("Ammo6Text").GetComponent<Text>();
        Ammo7Text = GameObject.Find("Ammo7Text").GetComponent<Text>();
        Ammo8Text = GameObject.Find("Ammo8Text").GetComponent<Text>();
        Ammo9Text = GameObject.Find("Ammo9Text").GetComponent<Text>();
        Ammo10Text = GameObject.Find("Ammo10Text").GetComponent<Text>();
        Weapon1NameText = GameObject.Find("Weapon1NameText").GetComponent<Text>();
        Weapon1NameText2 = GameObject.Find("Weapon1NameText2").GetComponent<Text>();
        Weapon2NameText = GameObject.Find("Weapon2NameText").GetComponent<Text>();
        Weapon3NameText = GameObject.Find("Weapon3NameText").GetComponent<Text>();
        Weapon4NameText = GameObject.Find("Weapon4NameText").GetComponent<Text>();
        Weapon4NameText2 = GameObject.Find("Weapon4NameText2").GetComponent<Text>();
        Weapon5NameText = GameObject.Find("Weapon5NameText").GetComponent<Text>();
        Weapon6NameText = GameObject.Find("Weapon6NameText").GetComponent<Text>();
        Weapon7NameText = GameObject.Find("Weapon7NameText").GetComponent<Text>();
        Weapon8NameText = GameObject.Find("Weapon8NameText").GetComponent<Text>();
        Weapon9NameText = GameObject.Find("Weapon9NameText").GetComponent<Text>();
        Weapon10NameText = GameObject.Find("Weapon10NameText").GetComponent<Text>();
        Weapon1Panel = GameObject.Find("Weapon1Panel").GetComponent<Image>();
        Weapon2Panel = GameObject.Find("Weapon2Panel").GetComponent<Image>();
        Weapon3Panel = GameObject.Find("Weapon3Panel").GetComponent<Image>();
        Weapon4Panel = GameObject.Find("Weapon4Panel").GetComponent<Image>();
        Weapon5Panel = GameObject.Find("Weapon5Panel").GetComponent<Image>();
        Weapon6Panel = GameObject.Find("Weapon6Panel").GetComponent<Image>();
        Weapon7Panel = GameObject.Find("Weapon7Panel").GetComponent<Image>();
        Weapon8Panel = GameObject.Find("Weapon8Panel").GetComponent<Image>();
        Weapon9Panel = GameObject.Find("Weapon9Panel").GetComponent<Image>();
        Weapon10Panel = GameObject.Find("Weapon10Panel").GetComponent<Image>();

        Weapon1PanelSelected = GameObject.Find("Weapon1PanelSelected").GetComponent<Image>();
        Weapon2PanelSelected = GameObject.Find("Weapon2PanelSelected").GetComponent<Image>();
        Weapon3PanelSelected = GameObject.Find("Weapon3PanelSelected").GetComponent<Image>();
        Weapon4PanelSelected = GameObject.Find("Weapon4PanelSelected").GetComponent<Image>();
        Weapon5PanelSelected = GameObject.Find("Weapon5PanelSelected").GetComponent<Image>();
        Weapon6PanelSelected = GameObject.Find("Weapon6PanelSelected").GetComponent<Image>();
        Weapon7PanelSelected = GameObject.Find("Weapon7PanelSelected").GetComponent<Image>();
        Weapon8PanelSelected = GameObject.Find("Weapon8PanelSelected").GetComponent<Image>();
        Weapon9PanelSelected = GameObject.Find("Weapon9PanelSelected").GetComponent<Image>();
        Weapon10PanelSelected = GameObject.Find("Weapon10PanelSelected").GetComponent<Image>();

        Weapon1Image = GameObject.Find("Weapon1Image").GetComponent<Image>();
        Weapon1DualImage = GameObject.Find("Weapon1DualImage").GetComponent<Image>();
        Weapon2Image = GameObject.Find("Weapon2Image").GetComponent<Image>();
        Weapon3Image = GameObject.Find("Weapon3Image").GetComponent<Image>();
        Weapon4Image = GameObject.Find("Weapon4Image").GetComponent<Image>();
        Weapon4DualImage = GameObject.Find("Weapon4DualImage").GetComponent<Image>();
        Weapon5Image = GameObject.Find("Weapon5Image").GetComponent<Image>();
        Weapon6Image = GameObject.Find("Weapon6Image").GetComponent<Image>();
        Weapon7Image = GameObject.Find("Weapon7Image").GetComponent<Image>();
        Weapon8Image = GameObject.Find("Weapon8Image").GetComponent<Image>();
        Weapon9Image = GameObject.Find("Weapon9Image").GetComponent<Image>();
        Weapon10Image = GameObject.Find("Weapon10Image").GetComponent<Image>();

        // The only lookup guarded against a missing object; WeaponsRoundImage stays null when the
        // scene lacks it.
        if (GameObject.Find("WeaponsRoundImage") != null) WeaponsRoundImage = GameObject.Find("WeaponsRoundImage").GetComponent<Image>();

        LowAmmoText = GameObject.Find("LowAmmoText").GetComponent<Text>();
        NoAmmoText = GameObject.Find("NoAmmoText").GetComponent<Text>();
        SlowMoErrorText = GameObject.Find("SlowMoErrorText").GetComponent<Text>();
        SlowMoInstructionText = GameObject.Find("SlowMoInstructionText").GetComponent<Text>();
        HeartsInstructionText = GameObject.Find("HeartsInstructionText").GetComponent<Text>();
        EnergyErrorText = GameObject.Find("EnergyErrorText").GetComponent<Text>();
        // Same objects as the error texts above: each carries both a Text and an Animation.
        SlowMoErrorTextAnimation = GameObject.Find("SlowMoErrorText").GetComponent<Animation>();
        EnergyErrorTextAnimation = GameObject.Find("EnergyErrorText").GetComponent<Animation>();
        EnergyInstructionText = GameObject.Find("EnergyInstructionText").GetComponent<Text>();
        CoinErrorText = GameObject.Find("CoinErrorText").GetComponent<Text>();
        CoinErrorTextAnimation = GameObject.Find("CoinErrorText").GetComponent<Animation>();

        AmmoMessagePanelImage = GameObject.Find("AmmoMessagePanelImage").GetComponent<Image>();
        WeaponNameAndAmmoText = GameObject.Find("WeaponNameAndAmmoText").GetComponent<Text>();

        Aim1Translate = 2.5f;
        Aim2Translate = 2.5f;
        Aim3Translate = 2.5f;
        Aim4Translate = 2.5f;
        Aim5Translate = 2.5f;
        Aim6Translate = 2.5f;
        Aim7Translate = 2.5f;
        Aim8Translate = 2.5f;
        Aim9Translate = 2.5f;
        Aim10Translate = 2.5f;

        // Kept as a GameObject because ComboReward only needs it as a SendMessage target.
        CoinDispenser = GameObject.Find("CoinDispenser");
        GameSavedImage = GameObject.Find("GameSavedImage").GetComponent<Image>();
        GameSavedImage2 = GameObject.Find("GameSavedImage2").GetComponent<Image>();
        // Same object as GameSavedImage, kept so that ShowGameSavedImage can rotate its transform.
        GameSavedImageGO = GameObject.Find("GameSavedImage");

        // Opens the half-second window so that Set_language fills all texts during the first
        // frames.
        DefferedTSet = 0.5f;

        // Default message, replaced below when global.SteamPlayerID equals one of the listed IDs.
        // The IDs all differ, so at most one replacement applies.
        YouBrokeTextLocal = "!!!";

        if (global.SteamPlayerID == "76561190000000001") YouBrokeTextLocal = "ЗОРБАН, ты ОПЯТЬ все сломал!";

        if (global.SteamPlayerID == "76561190000000002") YouBrokeTextLocal = "ВЕЛИМИР, КАКОГО ЧЁРТА ТЫ СЖЁГ КУБОК?!";

        if (global.SteamPlayerID == "76561190000000003") YouBrokeTextLocal = "Ростислав сжёг кубок.";

        if (global.SteamPlayerID == "76561190000000004") YouBrokeTextLocal = "МИЛЕНА СПАЛИЛА КУБОК";

        if (global.SteamPlayerID == "76561190000000005") YouBrokeTextLocal = "Кварц, ты все сломал!";

        if (global.SteamPlayerID == "76561190000000006") YouBrokeTextLocal = "Орбитрон, ты опять все сломал!";

        if (global.SteamPlayerID == "76561190000000007") YouBrokeTextLocal = "Тимофей спалил кубок!";

        if (global.SteamPlayerID == "76561190000000008") YouBrokeTextLocal = "Прохор, ты опять все сломал!";

        if (global.SteamPlayerID == "76561190000000009") YouBrokeTextLocal = "Ярополк спалил кубок!";

        if (global.SteamPlayerID == "76561190000000010") YouBrokeTextLocal = "Злата спалила кубок!";

        if (global.SteamPlayerID == "76561190000000011") YouBrokeTextLocal = "Флюксиус спалил кубок!";

        if (global.SteamPlayerID == "76561190000000012") YouBrokeTextLocal = "pixelowl спалил кубок!";

        if (global.SteamPlayerID == "76561190000000013") YouBrokeTextLocal = "Берти спалил кубок!";
    }

    /// <summary>
    /// Passes the reward as a message to any component on CoinDispenser that has a method named
    /// ComboReward. SendMessage by default logs an error when there is no receiver. DrawCombo calls
    /// this with RewardValue truncated toward zero, for example 33 for a 10x combo.
    /// </summary>
    private void ComboReward(int Count)
    {
        CoinDispenser.SendMessage("ComboReward", Count);
    }

    /// <summary>
    /// Runs once per frame. The language refresh comes before any drawing, and the order of the
    /// Draw calls below sets which notices claim the earliest delays in the shared queue.
    /// </summary>
    void Update()
    {
        DrawFPS();

        // Keeps the refresh window open for the whole time the menu is up.
        if (global.Menu == true) DefferedTSet = 0.5f;

        if (DefferedTSet > 0f)
        {
            DefferedTSet -= Time.deltaTime;

            Set_language();
        }

        ScreenCoeff = Screen.width * 0.01f;

        // Arena time accumulates in scaled seconds while the player is alive; the 10,000,000
        // ceiling stops further growth. DrawGameOverText shows it in Scene1.
        if (global.Health > 0 && global.ArenaTimer < 10000000f) global.ArenaTimer += Time.deltaTime;

        // Heart scale and crosshair alphas animate on every frame, outside both throttles.
        SetHeartImageScale();

        AimHitSetColor();

        AimRedSetColor();

        // With the menu open, both throttles stay at zero. The throttled Draw methods then run
        // every frame, hiding their elements, and the first frame after the menu closes draws them
        // at once.
        if (global.Menu == true) { global.RenderInterfaceRate = 0f; RenderInterfaceRateLocal = 0f; }

        // Shared 0.2 s throttle. Any leftover fraction is dropped when it is reset, so the real
        // interval is 0.2 s rounded up to whole frames.
        if (global.RenderInterfaceRate > 0f)
        {
            global.RenderInterfaceRate -= Time.deltaTime;
        }
        else
        {
            global.RenderInterfaceRate = 0.2f;

            DrawHearts();
            DrawRadar();
            DrawSlowMo();
            DrawEnergy();
        }

        // Faster local throttle for the ammo and coin counters.
        if (RenderInterfaceRateLocal > 0f)
        {
            RenderInterfaceRateLocal -= Time.deltaTime;
        }
        else
        {
            RenderInterfaceRateLocal = 0.05f;

            DrawAmmo();
            DrawCoins();
        }

        // A bonus timer of 3 maps to a full fill and 1.5 to half. Image.fillAmount clamps to 0..1,
        // so larger timers also show full.
        SlowMoImageFill.fillAmount = global.SlowMoBonusTimer / 3;
        // The energy bonus maps one second to a full fill.
        EnergyImageFill.fillAmount = global.EnergyBonusTimer / 1f;

        Aims();
        LimitAmmo();
        InstructionTextTimerF();
        DrawWeaponSelect();
        AimZoomMinus();
        SetSoundVolume();

        // Ammo notices are scheduled before kill notices, so within one frame they take the
        // earlier slots of AmmoPlusTimer.
        DrawAmmoPlus();
        DrawCoinPlusF();
        DrawHealthPlusF();
        DrawEnemyKill();

        DrawWeaponNameAndAmmoText();

        DrawWeaponName();

        DrawCombo();

        DrawWaveText();
        DrawWave31SecondText();
        DrawCheckpointText();
        DrawMessageExitArenaText();

        DrawDropAmmoText();
        DrawDropWeaponText();
        DrawFoundSecretPlaceText();
        DrawYouBrokeText();

        DrawSpeech();
        DrawGameOverText();
        DrawGameMessageText();
        ShowGameSavedImage();

        DrawEnergyAlarm();
        DrawSlowMoAlarm();

        DrawInfoTexts();
        DrawBarrelText();
    }

    /// <summary>
    /// Clamps each weapon's ammo in global to three digits on every frame; 1005 becomes 999. Counts
    /// at or below 999, including negative ones, are left untouched.
    /// </summary>
    public void LimitAmmo()
    {
        if (global.Weapon1Ammo > 999) { global.Weapon1Ammo = 999; }
        if (global.Weapon2Ammo > 999) { global.Weapon2Ammo = 999; }
        if (global.Weapon3Ammo > 999) { global.Weapon3Ammo = 999; }
        if (global.Weapon4Ammo > 999) { global.Weapon4Ammo = 999; }
        if (global.Weapon5Ammo > 999) { global.Weapon5Ammo = 999; }
        if (global.Weapon6Ammo > 999) { global.Weapon6Ammo = 999; }
        if (global.Weapon7Ammo > 999) { global.Weapon7Ammo = 999; }
        if (global.Weapon8Ammo > 999) { global.Weapon8Ammo = 999; }
        if (global.Weapon9Ammo > 999) { global.Weapon9Ammo = 999; }
        if (global.Weapon10Ammo > 999) { global.Weapon10Ammo = 999; }
    }

    /// <summary>
    /// Copies localized strings from LANG into cached fields and text components. Most are
    /// uppercased with ToUpper, which follows the current culture, while the speech lines keep
    /// their original case. It runs every frame while DefferedTSet is positive, so anything added
    /// here repeats on each of those frames.
    /// </summary>
    public void Set_language()
    {
        WeaponName1 = LANG.STR48.ToUpper();
        StrComboText = LANG.STR42.ToUpper();
        WeaponName2 = LANG.STR50.ToUpper();
        WeaponName3 = LANG.STR51.ToUpper();
        WeaponName4 = LANG.STR52.ToUpper();
        WeaponName5 = LANG.STR54.ToUpper();
        WeaponName6 = LANG.STR55.ToUpper();
        WeaponName7 = LANG.STR56.ToUpper();
        WeaponName8 = LANG.STR57.ToUpper();
        WeaponName9 = LANG.STR58.ToUpper();
        WeaponName10 = LANG.STR59.ToUpper();

        // Slots 1 and 4 have a second name text fed from the next LANG entry, shown instead of the
        // first when global.Weapon1Dual or global.Weapon4Dual is set.
        Weapon1NameText.text = LANG.STR48.ToUpper();
        Weapon1NameText2.text = LANG.STR49.ToUpper();
        Weapon2NameText.text = LANG.STR50.ToUpper();
        Weapon3NameText.text = LANG.STR51.ToUpper();
        Weapon4NameText.text = LANG.STR52.ToUpper();
        Weapon4NameText2.text = LANG.STR53.ToUpper();
        Weapon5NameText.text = LANG.STR54.ToUpper();
        Weapon6NameText.text = LANG.STR55.ToUpper();
        Weapon7NameText.text = LANG.STR56.ToUpper();
        Weapon8NameText.text = LANG.STR57.ToUpper();
        Weapon9NameText.text = LANG.STR58.ToUpper();
        Weapon10NameText.text = LANG.STR59.ToUpper();

        WeaponAmmoName1 = LANG.STR61.ToUpper();
        WeaponAmmoName2 = LANG.STR62.ToUpper();
        WeaponAmmoName3 = LANG.STR63.ToUpper();
        WeaponAmmoName4 = LANG.STR64.ToUpper();
        WeaponAmmoName5 = LANG.STR65.ToUpper();
        WeaponAmmoName6 = LANG.STR66.ToUpper();
        WeaponAmmoName7 = LANG.STR67.ToUpper();
        WeaponAmmoName8 = LANG.STR68.ToUpper();
        WeaponAmmoName9 = LANG.STR69.ToUpper();
        WeaponAmmoName10 = LANG.STR70.ToUpper();

        LowAmmoText.text = LANG.STR44.ToUpper();
        NoAmmoText.text = LANG.STR45.ToUpper();
        // Both error texts share one LANG entry.
        SlowMoErrorText.text = LANG.STR46.ToUpper();
        EnergyErrorText.text = LANG.STR46.ToUpper();
        StrCoinsCollected = LANG.STR72.ToUpper();
        GameOverText1.text = LANG.STR73.ToUpper();
        GameOverText3.text = LANG.STR74.ToUpper();
        GameOverText4.text = LANG.STR76.ToUpper();

        StrPress = LANG.STR75.ToUpper();
        StrWave = LANG.STR77.ToUpper();
        StrWavesCompleted = LANG.STR78.ToUpper();
        BossFightText.text = LANG.STR86.ToUpper();
        VictoryText.text = LANG.STR87.ToUpper();
        Wave31SecondText.text = LANG.STR88.ToUpper();

        Speech1Text.text = LANG.STR89;
        Speech2Text.text = LANG.STR90;
        Speech3Text.text = LANG.STR91;
        Speech4Text.text = LANG.STR92;
        Speech5Text.text = LANG.STR93;
        Speech6Text.text = LANG.STR94;
        Speech7Text.text = LANG.STR95;
        Speech8Text.text = LANG.STR96;
        Speech9Text.text = LANG.STR97;
        Speech10Text.text = LANG.STR98;
        Speech11Text.text = LANG.STR99;
        Speech12Text.text = LANG.STR100;
        Speech13Text.text = LANG.STR101;
        Speech14Text.text = LANG.STR102;
        Speech15Text.text = LANG.STR103;
        Speech16Text.text = LANG.STR104;

        MessageExitArenaText.text = LANG.STR106.ToUpper();
        DropWeaponText.text = LANG.STR111.ToUpper();
        DropAmmoText.text = LANG.STR112.ToUpper();
        CoinErrorText.text = LANG.STR113.ToUpper();
        FoundSecretPlaceText.text = LANG.STR135.ToUpper();

        // Uses the message chosen in Start rather than a LANG entry, so it does not change with
        // the language.
        YouBrokeText.text = YouBrokeTextLocal.ToUpper();

        CheckpointText.text = LANG.STR136.ToUpper();

        // The instruction texts reuse the first three speech strings, uppercased.
        EnergyInstructionText.text = LANG.STR91.ToUpper();
        SlowMoInstructionText.text = LANG.STR90.ToUpper();
        HeartsInstructionText.text = LANG.STR89.ToUpper();
    }

    /// <summary>
    /// Runs on the 0.2 s throttle, so the radar can stay on for up to one interval after death.
    /// Opening the menu hides it at once because the throttle is zeroed then.
    /// </summary>
    private void DrawRadar()
    {
        if (global.Menu == true || global.Health <= 0 || global.BlackPanelFadeAlpha > 0f)
        {
            MinimapRadar.SetActive(false);
        }
        else MinimapRadar.SetActive(true);
    }

    /// <summary>
    /// Hides the prompt every frame and shows it while global.TakeBarrelTextAlpha is positive. This
    /// method only reads that value and never counts it down, so whatever sets it has to clear it.
    /// With a press string of PRESS and a key of e, the text reads PRESS [E].
    /// </summary>
    private void DrawBarrelText()
    {
        TakeBarrelText.enabled = false;

        if (global.Menu == false && global.BlackPanelFadeAlpha <= 0f && global.Health > 0 && global.TakeBarrelTextAlpha > 0f)
        {
            TakeBarrelText.enabled = true;
            TakeBarrelText.text = StrPress + " [" + global.KeyAction.ToUpper() + "]";
        }
    }

    /// <summary>
    /// Uses unscaled time, so slow motion does not stretch the instruction period. The timer pauses
    /// while the menu is open or the fade panel is up. DrawSlowMo, DrawEnergy and DrawHearts read
    /// it.
    /// </summary>
    private void InstructionTextTimerF()
    {
        if (global.InstructionTextTimer > 0f && global.Menu == false && global.BlackPanelFadeAlpha <= 0f)
        {
            global.InstructionTextTimer -= Time.unscaledDeltaTime;
        }
    }

    /// <summary>
    /// Runs the combo lifecycle as well as its display. A combo stays alive only while
    /// global.ComboFillValue and global.EnemiesTotalComboTimeOff are both above 0. Other scripts
    /// raise the count and the fill; this method drains the fill, ends the combo, pays the reward
    /// and resets both values. All of this, including the drain, is skipped while the menu is open,
    /// the fade panel is up or the player is dead, so the combo freezes instead of ending in those
    /// states.
    /// </summary>
    private void DrawCombo()
    {
        // This countdown runs in every state, including the menu, unlike the rest of the method.
        if (ComboNoShowBarTimer > 0f)
        {
            ComboNoShowBarTimer -= Time.deltaTime;
        }

        // The live bar is hidden every frame and re-enabled below only while a combo is running
        // and the 3 s hold has passed.
        ComboFillImage.enabled = false;
        ComboFillBGImage.enabled = false;
        ComboText.enabled = false;

        // The finished-combo message and its background are turned off only here. During play they
        // stay enabled after a combo ends, while ComboTextMessageAnimation plays on them.
        if (global.Menu == true || global.BlackPanelFadeAlpha > 0f || global.Health <= 0)
        {
            ComboBGImage.enabled = false;
            ComboTextMessage.enabled = false;
        }

        if (global.Menu == false && global.BlackPanelFadeAlpha <= 0f && global.Health > 0)
        {
            if (global.ComboCount > 0)
            {
                if (ComboNoShowBarTimer <= 0f)
                {
                    ComboFillImage.enabled = true;
                    ComboFillBGImage.enabled = true;
                    ComboText.enabled = true;
                }

                // The drain rate grows with the count: 0.3 per second, plus 0.1 past 10, 20, 30
                // and 35 and 0.2 past 40. A 25x combo drains 0.5 per second and a 45x combo 0.9.
                global.ComboFillValue -= Time.deltaTime * 0.3f;

                if (global.ComboCount > 10) { global.ComboFillValue -= Time.deltaTime * 0.1f; }
                if (global.ComboCount > 20) { global.ComboFillValue -= Time.deltaTime * 0.1f; }
                if (global.ComboCount > 30) { global.ComboFillValue -= Time.deltaTime * 0.1f; }
                if (global.ComboCount > 35) { global.ComboFillValue -= Time.deltaTime * 0.1f; }
                if (global.ComboCount > 40) { global.ComboFillValue -= Time.deltaTime * 0.2f; }

                // A low fill drains more slowly. Each threshold the current value is below adds
                // 0.04 per second, tested in sequence on the updated value, and an active
                // slow-motion bonus adds another 0.04. At a fill of 0.08, a 25x combo loses 0.5
                // and regains 0.12, a net loss of 0.38 per second.
                if (global.ComboFillValue < 0.2f) global.ComboFillValue += Time.deltaTime * 0.04f;
                if (global.ComboFillValue < 0.1f) global.ComboFillValue += Time.deltaTime * 0.04f;
                if (global.ComboFillValue < 0.15f) global.ComboFillValue += Time.deltaTime * 0.04f;
                if (global.ComboFillValue < 0.05f) global.ComboFillValue += Time.deltaTime * 0.04f;
                if (global.SlowMoBonusTimer > 0f) global.ComboFillValue += Time.deltaTime * 0.04f;

                ComboFillImage.fillAmount = global.ComboFillValue;
                // Shows the combo label, a space, the count and X, so a 12-hit combo ends in 12X.
                ComboText.text = StrComboText + " " + global.ComboCount + "X";
            }

            // Either the fill ran out or 1.5 s passed with no enemies left. The check uses the
            // timeout from the previous frame, because that timeout is updated only at the end of
            // this method.
            if (global.EnemiesTotalComboTimeOff <= 0f || global.ComboFillValue <= 0f)
            {
                // A single hit ends silently; only counts of 2 or more are announced and rewarded.
                if (global.ComboCount > 1)
                {
                    ComboTextMessage.text = StrComboText + " " + global.ComboCount + "X";
                    global.ComboFinishPlaySound = true;
                    ComboBGImage.enabled = true;
                    ComboTextMessage.enabled = true;
                    // The reward is the square root of the count plus three times the count: 2x
                    // gives 7.41, 10x gives 33.16 and 25x gives 80. ComboReward receives it
                    // truncated to an int.
                    RewardValue = Mathf.Sqrt(global.ComboCount) + global.ComboCount * 3;

                    // The achievement flags are set at 10, 20 and 30 hits, and a larger count sets
                    // all the lower ones too.
                    if (global.ComboCount > 9) global.Ach8 = true;
                    if (global.ComboCount > 19) global.Ach9 = true;
                    if (global.ComboCount > 29) global.Ach10 = true;
                    
                    // Writes the reward to the Unity console log.
                    print("RewardValue = " + RewardValue);

                    ComboReward((int)RewardValue);
                    ComboTextMessageAnimation.Play();

                    // Keeps the live bar hidden for 3 s while the finished-combo message plays,
                    // even if a new combo starts.
                    ComboNoShowBarTimer = 3f;
                }

                // Runs whenever the end condition holds, including when there is no combo. A count
                // raised without also raising the fill above 0 is therefore cleared on the next
                // pass.
                global.ComboCount = 0;
                global.ComboFillValue = 0f;
            }

            // While any enemy remains, the timeout is held at 1.5 s. It drains only after the
            // count reaches zero, which gives the last combo 1.5 s to close.
            if (global.EnemiesTotalCount <= 0)
            {
                global.EnemiesTotalComboTimeOff -= Time.deltaTime;
            }
            else
            {
                global.EnemiesTotalComboTimeOff = 1.5f;
            }
        }
    }

    /// <summary>
    /// Hides the warning and error texts each frame, then shows each error text whose timer in
    /// global is positive and the low-ammo or no-ammo warning for the selected weapon. The timers
    /// count down only while the menu is closed, the fade is gone and the player is alive.
    /// </summary>
    private void DrawInfoTexts()
    {
        if (LowAmmoText.enabled) LowAmmoText.enabled = false;

        if (NoAmmoText.enabled) NoAmmoText.enabled = false;

        if (SlowMoErrorText.enabled) SlowMoErrorText.enabled = false;

        if (EnergyErrorText.enabled) EnergyErrorText.enabled = false;

        if (CoinErrorText.enabled) CoinErrorText.enabled = false;

        if (global.Menu == false && global.BlackPanelFadeAlpha <= 0f && global.Health > 0)
        {
            if (global.SlowMoErrorTextTimer > 0f)
            {
                SlowMoErrorText.enabled = true;
            }

            if (global.EnergyErrorTextTimer > 0f)
            {
                EnergyErrorText.enabled = true;
            }

            if (global.CoinErrorTextTimer > 0f)
            {
                CoinErrorText.enabled = true;
            }

            // The animation restarts only when the timer equals exactly 1.5f. That holds on the
            // first frame after another script sets this value, because the decrement comes after
            // this check. A timer set to any other value shows the text without restarting the
            // animation.
            if (global.SlowMoErrorTextTimer == 1.5f)
            {
                SlowMoErrorTextAnimation.Stop();
                SlowMoErrorTextAnimation.Play();
            }

            if (global.EnergyErrorTextTimer == 1.5f)
            {
                EnergyErrorTextAnimation.Stop();
                EnergyErrorTextAnimation.Play();
            }

            if (global.CoinErrorTextTimer == 1.5f)
            {
                CoinErrorTextAnimation.Stop();
                CoinErrorTextAnimation.Play();
            }

            // The timers are decremented after the checks above, so an error set to 1.5 stays up
            // for about 1.5 scaled seconds of play.
            if (global.SlowMoErrorTextTimer > 0f) global.SlowMoErrorTextTimer -= Time.deltaTime;
            if (global.EnergyErrorTextTimer > 0f) global.EnergyErrorTextTimer -= Time.deltaTime;
            if (global.CoinErrorTextTimer > 0f) global.CoinErrorTextTimer -= Time.deltaTime;

            // Low-ammo thresholds differ per weapon: 10 for slot 2, 4 for slots 3 and 9, 6 for
            // slot 4, 5 for slots 5 and 8, 20 for slots 6 and 7, and exactly 1 for slot 10. Slot 1
            // has no warning. A count of 0 shows the no-ammo text instead.
            if (global.WeaponSelect == 2)
            {
                if (global.Weapon2Ammo > 0 && global.Weapon2Ammo <= 10)
                {
                    LowAmmoText.enabled = true;
                }

                if (global.Weapon2Ammo == 0)
                {
                    NoAmmoText.enabled = true;
                }
            }
            if (global.WeaponSelect == 3)
            {
                if (global.Weapon3Ammo > 0 && global.Weapon3Ammo <= 4)
                {
                    LowAmmoText.enabled = true;
                }

                if (global.Weapon3Ammo == 0)
                {
                    NoAmmoText.enabled = true;
                }
            }
            if (global.WeaponSelect == 4)
            {
                if (global.Weapon4Ammo > 0 && global.Weapon4Ammo <= 6)
                {
                    LowAmmoText.enabled = true;
                }

                if (global.Weapon4Ammo == 0)
                {
                    NoAmmoText.enabled = true;
                }
            }
            if (global.WeaponSelect == 5)
            {
                if (global.Weapon5Ammo > 0 && global.Weapon5Ammo <= 5)
                {
                    LowAmmoText.enabled = true;
                }

                if (global.Weapon5Ammo == 0)
                {
                    NoAmmoText.enabled = true;
                }
            }
            if (global.WeaponSelect == 6)
            {
                if (global.Weapon6Ammo > 0 && global.Weapon6Ammo <= 20)
                {
                    LowAmmoText.enabled = true;
                }

                if (global.Weapon6Ammo == 0)
                {
                    NoAmmoText.enabled = true;
                }
            }
            if (global.WeaponSelect == 7)
            {
                if (global.Weapon7Ammo > 0 && global.Weapon7Ammo <= 20)
                {
                    LowAmmoText.enabled = true;
                }

                if (global.Weapon7Ammo == 0)
                {
                    NoAmmoText.enabled = true;
                }
            }
            if (global.WeaponSelect == 8)
            {
                if (global.Weapon8Ammo > 0 && global.Weapon8Ammo <= 5)
                {
                    LowAmmoText.enabled = true;
                }

                if (global.Weapon8Ammo == 0)
                {
                    NoAmmoText.enabled = true;
                }
            }
            if (global.WeaponSelect == 9)
            {
                if (global.Weapon9Ammo > 0 && global.Weapon9Ammo <= 4)
                {
                    LowAmmoText.enabled = true;
                }

                if (global.Weapon9Ammo == 0)
                {
                    NoAmmoText.enabled = true;
                }
            }
            if (global.WeaponSelect == 10)
            {
                if (global.Weapon10Ammo > 0 && global.Weapon10Ammo <= 1)
                {
                    LowAmmoText.enabled = true;
                }

                if (global.Weapon10Ammo == 0)
                {
                    NoAmmoText.enabled = true;
                }
            }
        }
    }

    /// <summary>
    /// global.WaveNumberTextAlpha works as a countdown in seconds; this method does not apply its
    /// value to the text colour. Like the timed texts below, it counts down only while the text can
    /// be shown, so it pauses in the menu, during the fade and after death.
    /// </summary>
    private void DrawWaveText()
    {
        if (global.Menu == false && global.BlackPanelFadeAlpha <= 0f && global.Health > 0)
        {
            if (global.WaveNumberTextAlpha > 0f)
            {
                global.WaveNumberTextAlpha -= Time.deltaTime;
                WaveNumberText.enabled = true;

                // Waves 1 to 30 show the wave label followed by the number. Any value of 31 or
                // more shows the waves-completed string instead.
                if (global.WaveNumber < 31)
                {
                    WaveNumberText.text = StrWave + " " + global.WaveNumber;
                }
                else
                {
                    WaveNumberText.text = StrWavesCompleted;
                }
            }
            else
            {
                WaveNumberText.enabled = false;
            }
        }
        else
        {
            if (WaveNumberText.enabled) WaveNumberText.enabled = false;
        }
    }

    /// <summary>
    /// Same countdown pattern as DrawWaveText, for the drop-weapon message.
    /// </summary>
    private void DrawDropWeaponText()
    {
        if (global.Menu == false && global.BlackPanelFadeAlpha <= 0f && global.Health > 0)
        {
            if (global.DropWeaponTextAlpha > 0f)
            {
                global.DropWeaponTextAlpha -= Time.deltaTime;
                DropWeaponText.enabled = true;
            }
            else
            {
                DropWeaponText.enabled = false;
            }
        }
        else
        {
            if (DropWeaponText.enabled) DropWeaponText.enabled = false;
        }
    }

    /// <summary>
    /// Same countdown pattern, for the secret-place message.
    /// </summary>
    private void DrawFoundSecretPlaceText()
    {
        if (global.Menu == false && global.BlackPanelFadeAlpha <= 0f && global.Health > 0)
        {
            if (global.FoundSecretPlaceTextAlpha > 0f)
            {
                global.FoundSecretPlaceTextAlpha -= Time.deltaTime;
                FoundSecretPlaceText.enabled = true;
            }
            else
            {
                FoundSecretPlaceText.enabled = false;
            }
        }
        else
        {
            if (FoundSecretPlaceText.enabled) FoundSecretPlaceText.enabled = false;
        }
    }

    /// <summary>
    /// Same countdown pattern, for the message chosen in Start.
    /// </summary>
    private void DrawYouBrokeText()
    {
        if (global.Menu == false && global.BlackPanelFadeAlpha <= 0f && global.Health > 0)
        {
            if (global.YouBrokeTextAlpha > 0f)
            {
                global.YouBrokeTextAlpha -= Time.deltaTime;
                YouBrokeText.enabled = true;
            }
            else
            {
                YouBrokeText.enabled = false;
            }
        }
        else
        {
            if (YouBrokeText.enabled) YouBrokeText.enabled = false;
        }
    }

    /// <summary>
    /// Same countdown pattern, for the drop-ammo message.
    /// </summary>
    private void DrawDropAmmoText()
    {
        if (global.Menu == false && global.BlackPanelFadeAlpha <= 0f && global.Health > 0)
        {
            if (global.DropAmmoTextAlpha > 0f)
            {
                global.DropAmmoTextAlpha -= Time.deltaTime;
                DropAmmoText.enabled = true;
            }
            else
            {
                DropAmmoText.enabled = false;
            }
        }
        else
        {
            if (DropAmmoText.enabled) DropAmmoText.enabled = false;
        }
    }

    /// <summary>
    /// Same countdown pattern, for the wave-31 text.
    /// </summary>
    private void DrawWave31SecondText()
    {
        if (global.Menu == false && global.BlackPanelFadeAlpha <= 0f && global.Health > 0)
        {
            if (global.Wave31SecondTextAlpha > 0f)
            {
                global.Wave31SecondTextAlpha -= Time.deltaTime;
                Wave31SecondText.enabled = true;
            }
            else
            {
                Wave31SecondText.enabled = false;
            }
        }
        else
        {
            if (Wave31SecondText.enabled) Wave31SecondText.enabled = false;
        }
    }

    /// <summary>
    /// The checkpoint text shows only while its countdown is strictly between 0 and 3 s, so a
    /// larger value delays it. Setting 4 keeps it hidden for 1 s and then shows it for 3 s.
    /// </summary>
    private void DrawCheckpointText()
    {
        if (global.Menu == false && global.BlackPanelFadeAlpha <= 0f && global.Health > 0)
        {
            if (global.CheckpointTextAlpha > 0f)
            {
                global.CheckpointTextAlpha -= Time.deltaTime;
            }

            if (global.CheckpointTextAlpha > 0f && global.CheckpointTextAlpha < 3f)
            {
                CheckpointText.enabled = true;
            }
            else
            {
                CheckpointText.enabled = false;
            }
        }
        else
        {
            if (CheckpointText.enabled) CheckpointText.enabled = false;
        }
    }

    /// <summary>
    /// Same delayed window as DrawCheckpointText, for the leave-arena message.
    /// </summary>
    private void DrawMessageExitArenaText()
    {
        if (global.Menu == false && global.BlackPanelFadeAlpha <= 0f && global.Health > 0)
        {
            if (global.MessageExitArenaTextAlpha > 0f)
            {
                global.MessageExitArenaTextAlpha -= Time.deltaTime;
            }

            if (global.MessageExitArenaTextAlpha > 0f && global.MessageExitArenaTextAlpha < 3f)
            {
                MessageExitArenaText.enabled = true;
            }
            else
            {
                MessageExitArenaText.enabled = false;
            }
        }
        else
        {
            if (MessageExitArenaText.enabled) MessageExitArenaText.enabled = false;
        }
    }

    /// <summary>
    /// The panel and each speech line have independent countdowns, so the panel can outlast its
    /// lines or end before them. Each element is touched only when its enabled state actually has
    /// to change.
    /// </summary>
    private void DrawSpeech()
    {
        if (global.Menu == false && global.BlackPanelFadeAlpha <= 0f && global.Health > 0)
        {
            if (global.SpeechPanelAlpha > 0f)
            {
                global.SpeechPanelAlpha -= Time.deltaTime;
                if (!SpeechPanel.enabled) SpeechPanel.enabled = true;
            }
            else
            {
                if (SpeechPanel.enabled) SpeechPanel.enabled = false;
            }
        }
        else
        {
            if (SpeechPanel.enabled) SpeechPanel.enabled = false;
        }

        if (global.Menu == false && global.BlackPanelFadeAlpha <= 0f && global.Health > 0)
        {
            if (global.SpeechAlpha1 > 0f)
            {
                global.SpeechAlpha1 -= Time.deltaTime;
                if (!Speech1Text.enabled) Speech1Text.enabled = true;
            }
            else
            {
                if (Speech1Text.enabled) Speech1Text.enabled = false;
            }
        }
        else
        {
            if (Speech1Text.enabled) Speech1Text.enabled = false;
        }

        if (global.Menu == false && global.BlackPanelFadeAlpha <= 0f && global.Health > 0)
        {
            if (global.SpeechAlpha2 > 0f)
            {
                global.SpeechAlpha2 -= Time.deltaTime;
                if (!Speech2Text.enabled) Speech2Text.enabled = true;
            }
            else
            {
                if (Speech2Text.enabled) Speech2Text.enabled = false;
            }
        }
        else
        {
            if (Speech2Text.enabled) Speech2Text.enabled = false;
        }

        if (global.Menu == false && global.BlackPanelFadeAlpha <= 0f && global.Health > 0)
        {
            if (global.SpeechAlpha3 > 0f)
            {
                global.SpeechAlpha3 -= Time.deltaTime;
                if (!Speech3Text.enabled) Speech3Text.enabled = true;
            }
            else
            {
                if (Speech3Text.enabled) Speech3Text.enabled = false;
            }
        }
        else
        {
            if (Speech3Text.enabled) Speech3Text.enabled = false;
        }

        if (global.Menu == false && global.BlackPanelFadeAlpha <= 0f && global.Health > 0)
        {
            if (global.SpeechAlpha4 > 0f)
            {
                global.SpeechAlpha4 -= Time.deltaTime;
                if (!Speech4Text.enabled) Speech4Text.enabled = true;
            }
            else
            {
                if (Speech4Text.enabled) Speech4Text.enabled = false;
            }
        }
        else
        {
            if (Speech4Text.enabled) Speech4Text.enabled = false;
        }

        if (global.Menu == false && global.BlackPanelFadeAlpha <= 0f && global.Health > 0)
        {
            if (global.SpeechAlpha5 > 0f)
            {
                global.SpeechAlpha5 -= Time.deltaTime;
                if (!Speech5Text.enabled) Speech5Text.enabled = true;
            }
            else
            {
                if (Speech5Text.enabled) Speech5Text.enabled = false;
            }
        }
        else
        {
            if (Speech5Text.enabled) Speech5Text.enabled = false;
        }

        if (global.Menu == false && global.BlackPanelFadeAlpha <= 0f && global.Health > 0)
        {
            if (global.SpeechAlpha6 > 0f)
            {
                global.SpeechAlpha6 -= Time.deltaTime;
                if (!Speech6Text.enabled) Speech6Text.enabled = true;
            }
            else
            {
                if (Speech6Text.enabled) Speech6Text.enabled = false;
            }
        }
        else
        {
            if (Speech6Text.enabled) Speech6Text.enabled = false;
        }

        if (global.Menu == false && global.BlackPanelFadeAlpha <= 0f && global.Health > 0)
        {
            if (global.SpeechAlpha7 > 0f)
            {
                global.SpeechAlpha7 -= Time.deltaTime;
                if (!Speech7Text.enabled) Speech7Text.enabled = true;
            }
            else
            {
                if (Speech7Text.enabled) Speech7Text.enabled = false;
            }
        }
        else
        {
            if (Speech7Text.enabled) Speech7Text.enabled = false;
        }

        if (global.Menu == false && global.BlackPanelFadeAlpha <= 0f && global.Health > 0)
        {
            if (global.SpeechAlpha8 > 0f)
            {
                global.SpeechAlpha8 -= Time.deltaTime;
                if (!Speech8Text.enabled) Speech8Text.enabled = true;
            }
            else
            {
                if (Speech8Text.enabled) Speech8Text.enabled = false;
            }
        }
        else
        {
            if (Speech8Text.enabled) Speech8Text.enabled = false;
        }

        if (global.Menu == false && global.BlackPanelFadeAlpha <= 0f && global.Health > 0)
        {
            if (global.SpeechAlpha9 > 0f)
            {
                global.SpeechAlpha9 -= Time.deltaTime;
                if (!Speech9Text.enabled) Speech9Text.enabled = true;
            }
            else
            {
                if (Speech9Text.enabled) Speech9Text.enabled = false;
            }
        }
        else
        {
            if (Speech9Text.enabled) Speech9Text.enabled = false;
        }

        if (global.Menu == false && global.BlackPanelFadeAlpha <= 0f && global.Health > 0)
        {
            if (global.SpeechAlpha10 > 0f)
            {
                global.SpeechAlpha10 -= Time.deltaTime;
                if (!Speech10Text.enabled) Speech10Text.enabled = true;
            }
            else
            {
                if (Speech10Text.enabled) Speech10Text.enabled = false;
            }
        }
        else
        {
            if (Speech10Text.enabled) Speech10Text.enabled = false;
        }

        if (global.Menu == false && global.BlackPanelFadeAlpha <= 0f && global.Health > 0)
        {
            if (global.SpeechAlpha11 > 0f)
            {
                global.SpeechAlpha11 -= Time.deltaTime;
                if (!Speech11Text.enabled) Speech11Text.enabled = true;
            }
            else
            {
                if (Speech11Text.enabled) Speech11Text.enabled = false;
            }
        }
        else
        {
            if (Speech11Text.enabled) Speech11Text.enabled = false;
        }

        if (global.Menu == false && global.BlackPanelFadeAlpha <= 0f && global.Health > 0)
        {
            if (global.SpeechAlpha12 > 0f)
            {
                global.SpeechAlpha12 -= Time.deltaTime;
                if (!Speech12Text.enabled) Speech12Text.enabled = true;
            }
            else
            {
                if (Speech12Text.enabled) Speech12Text.enabled = false;
            }
        }
        else
        {
            if (Speech12Text.enabled) Speech12Text.enabled = false;
        }

        if (global.Menu == false && global.BlackPanelFadeAlpha <= 0f && global.Health > 0)
        {
            if (global.SpeechAlpha13 > 0f)
            {
                global.SpeechAlpha13 -= Time.deltaTime;
                if (!Speech13Text.enabled) Speech13Text.enabled = true;
            }
            else
            {
                if (Speech13Text.enabled) Speech13Text.enabled = false;
            }
        }
        else
        {
            if (Speech13Text.enabled) Speech13Text.enabled = false;
        }

        if (global.Menu == false && global.BlackPanelFadeAlpha <= 0f && global.Health > 0)
        {
            if (global.SpeechAlpha14 > 0f)
            {
                global.SpeechAlpha14 -= Time.deltaTime;
                if (!Speech14Text.enabled) Speech14Text.enabled = true;
            }
            else
            {
                if (Speech14Text.enabled) Speech14Text.enabled = false;
            }
        }
        else
        {
            if (Speech14Text.enabled) Speech14Text.enabled = false;
        }

        if (global.Menu == false && global.BlackPanelFadeAlpha <= 0f && global.Health > 0)
        {
            if (global.SpeechAlpha15 > 0f)
            {
                global.SpeechAlpha15 -= Time.deltaTime;
                if (!Speech15Text.enabled) Speech15Text.enabled = true;
            }
            else
            {
                if (Speech15Text.enabled) Speech15Text.enabled = false;
            }
        }
        else
        {
            if (Speech15Text.enabled) Speech15Text.enabled = false;
        }

        if (global.Menu == false && global.BlackPanelFadeAlpha <= 0f && global.Health > 0)
        {
            if (global.SpeechAlpha16 > 0f)
            {
                global.SpeechAlpha16 -= Time.deltaTime;
                if (!Speech16Text.enabled) Speech16Text.enabled = true;
            }
            else
            {
                if (Speech16Text.enabled) Speech16Text.enabled = false;
            }
        }
        else
        {
            if (Speech16Text.enabled) Speech16Text.enabled = false;
        }
    }

    /// <summary>
    /// The boss-fight, victory and achievement-timer texts follow the same countdown pattern, each
    /// with its own timer.
    /// </summary>
    private void DrawGameMessageText()
    {
        if (global.Menu == false && global.BlackPanelFadeAlpha <= 0f && global.Health > 0)
        {
            if (global.BossFightTextAlpha > 0f)
            {
                global.BossFightTextAlpha -= Time.deltaTime;
                if (!BossFightText.enabled) BossFightText.enabled = true;
            }
            else
            {
                if (BossFightText.enabled) BossFightText.enabled = false;
            }
        }
        else
        {
            if (BossFightText.enabled) BossFightText.enabled = false;
        }

        if (global.Menu == false && global.BlackPanelFadeAlpha <= 0f && global.Health > 0)
        {
            if (global.VictoryTextAlpha > 0f)
            {
                global.VictoryTextAlpha -= Time.deltaTime;
                if (!VictoryText.enabled) VictoryText.enabled = true;
            }
            else
            {
                if (VictoryText.enabled) VictoryText.enabled = false;
            }
        }
        else
        {
            if (VictoryText.enabled) VictoryText.enabled = false;
        }

        if (global.Menu == false && global.BlackPanelFadeAlpha <= 0f && global.Health > 0)
        {
            if (global.AchTimerTextAlpha > 0f)
            {
                global.AchTimerTextAlpha -= Time.deltaTime;
                if (!AchTimerText.enabled) AchTimerText.enabled = true;
            }
            else
            {
                if (AchTimerText.enabled) AchTimerText.enabled = false;
            }
        }
        else
        {
            if (AchTimerText.enabled) AchTimerText.enabled = false;
        }
    }

    /// <summary>
    /// Unlike the other messages, these texts appear only while the player is dead.
    /// </summary>
    private void DrawGameOverText()
    {
        if (global.Health <= 0)
        {
            // Counts unscaled seconds, so Time.timeScale does not affect it.
            if (GameOverTextDelay < 5f) GameOverTextDelay += Time.unscaledDeltaTime;
        }
        else
        {
            GameOverTextDelay = 0f;
            OneShotSound1 = true;
            OneShotSound2 = true;
            OneShotSound3 = true;
        }

        // All four texts end up disabled on every frame; the block below re-enables them only
        // while the player is dead.
        if (GameOverText1.enabled = true) GameOverText1.enabled = false;
        if (GameOverText2.enabled = true) GameOverText2.enabled = false;
        if (GameOverText3.enabled = true) GameOverText3.enabled = false;
        if (GameOverText4.enabled = true) GameOverText4.enabled = false;

        if (global.Menu == false && global.BlackPanelFadeAlpha <= 0f && global.Health <= 0)
        {
            GameOverText1.enabled = true;
            GameOverText2.enabled = true;

            // In Scene1 the second line shows the arena time as hours, minutes and seconds; 3725 s
            // gives 01:02:05. The hh part is the TimeSpan hours component, so whole days are not
            // shown.
            if (global.CurrentScene == "Scene1")
            {
                GameOverText2.text = System.TimeSpan.FromSeconds(global.ArenaTimer).ToString(@"hh\:mm\:ss");
            }

            // In other scenes it shows the collected coins, and the third line appears once any of
            // waves 10, 20, 30 or 31 has been visited.
            if (global.CurrentScene != "Scene1")
            {
                GameOverText2.text = StrCoinsCollected + " " + global.CollectedCoins;

                if (global.Wave10Visited == true || global.Wave20Visited == true || global.Wave30Visited == true || global.Wave31Visited == true)
                {
                    GameOverText3.enabled = true;
                }
            }

            GameOverText4.enabled = true;

            // Holding F12 leaves only the second line visible.
            if (Input.GetKey(KeyCode.F12))
            {
                GameOverText1.enabled = false;
                GameOverText3.enabled = false;
                GameOverText4.enabled = false;
            }
        }
    }

    /// <summary>
    /// Throttled to 0.05 s. The widgets are turned off and, when play conditions hold, back on
    /// within the same call, so they stay visible between ticks for as long as those conditions
    /// hold.
    /// </summary>
    private void DrawCoins()
    {
        if (CoinsImage.enabled) CoinsImage.enabled = false;
        if (CoinsPanel.enabled) CoinsPanel.enabled = false;
        if (CoinsText.enabled) CoinsText.enabled = false;
        if (CoinsMaxText.enabled) CoinsMaxText.enabled = false;

        if (global.Menu == false && global.BlackPanelFadeAlpha <= 0f && global.Health > 0)
        {
            // Concatenating with an empty string turns the integer count into text.
            CoinsText.text = "" + global.Coins;

            if (!CoinsPanel.enabled) CoinsPanel.enabled = true;
            if (!CoinsImage.enabled) CoinsImage.enabled = true;
            if (!CoinsText.enabled) CoinsText.enabled = true;
            if (!CoinsMaxText.enabled) CoinsMaxText.enabled = true;
        }
    }

    /// <summary>
    /// Rebuilds the key hint from global.KeySlowMo even while the block is hidden, then shows the
    /// block during play. Because this runs on the 0.2 s throttle, the held-key highlight is
    /// sampled at most five times per second.
    /// </summary>
    private void DrawSlowMo()
    {
        if (SlowMoImage.enabled) SlowMoImage.enabled = false;
        if (SlowMoImageFill.enabled) SlowMoImageFill.enabled = false;
        if (SlowMoPanel.enabled) SlowMoPanel.enabled = false;
        if (SlowMoText.enabled) SlowMoText.enabled = false;
        if (SlowMoMaxText.enabled) SlowMoMaxText.enabled = false;
        if (SlowMoKeyText.enabled) SlowMoKeyText.enabled = false;
        if (SlowMoKeyPanel.enabled) SlowMoKeyPanel.enabled = false;
        if (SlowMoKeyPanel2.enabled) SlowMoKeyPanel2.enabled = false;
        if (SlowMoInstructionText.enabled) SlowMoInstructionText.enabled = false;

        // Key names are shortened: "left shift" becomes "Lshift" and then [LSHIFT], 8 characters,
        // giving a 48 by 14 panel. "right ctrl" becomes [RCTRL], 42 wide.
        TempString = global.KeySlowMo;
        TempString = TempString.Replace("right ", "R");
        TempString = TempString.Replace("left ", "L");

        SlowMoKeyText.text = "[" + TempString.ToUpper() + "]";

        SlowMoKeyPanelRectTransform.sizeDelta = new Vector2(SlowMoKeyText.text.Length * 6f, 14f);
        SlowMoKeyPanel2RectTransform.sizeDelta = new Vector2(SlowMoKeyText.text.Length * 6f, 14f);

        if (global.Menu == false && global.BlackPanelFadeAlpha <= 0f && global.Health > 0)
        {
            // The counter shows global.SlowMo as a plain integer, refreshed only on throttled
            // ticks.
            SlowMoText.text = "" + global.SlowMo;

            if (!SlowMoPanel.enabled) SlowMoPanel.enabled = true;
            if (!SlowMoImage.enabled) SlowMoImage.enabled = true;
            if (!SlowMoImageFill.enabled) SlowMoImageFill.enabled = true;
            if (!SlowMoText.enabled) SlowMoText.enabled = true;
            if (!SlowMoMaxText.enabled) SlowMoMaxText.enabled = true;
            if (!SlowMoKeyText.enabled) SlowMoKeyText.enabled = true;
            if (!SlowMoKeyPanel.enabled) SlowMoKeyPanel.enabled = true;
            // Input.GetKey with a string takes a Unity key name, and an unknown name throws an
            // ArgumentException.
            if (Input.GetKey(global.KeySlowMo)) SlowMoKeyPanel2.enabled = true;
            // The instruction appears only while the instruction timer runs and fewer than 50
            // coins have been collected.
            if (!SlowMoInstructionText.enabled && global.InstructionTextTimer > 0f && global.CollectedCoins < 50) SlowMoInstructionText.enabled = true;
        }
    }

    /// <summary>
    /// Pulsing overlay shown while global.SlowMo is 0. The current alpha is applied first and then
    /// moved toward 0.5 at 2 per second from either side. From 0 it reaches 0.5 in about 0.25 s and
    /// then hovers there.
    /// </summary>
    private void DrawSlowMoAlarm()
    {
        if (global.Menu == false && global.BlackPanelFadeAlpha <= 0f && global.Health > 0)
        {
            SlowMoAlarmColor = SlowMoAlarmImage.color;
            SlowMoAlarmColor.a = global.SlowMoAlarmImageAlpha;
            SlowMoAlarmImage.color = SlowMoAlarmColor;

            if (global.SlowMo == 0)
            {
                SlowMoAlarmImage.enabled = true;

                if (global.SlowMoAlarmImageAlpha > 0.5f)
                {
                    global.SlowMoAlarmImageAlpha -= 2f * Time.deltaTime;
                }

                if (global.SlowMoAlarmImageAlpha < 0.5f)
                {
                    global.SlowMoAlarmImageAlpha += 2f * Time.deltaTime;
                }
            }
            else
            {
                // Resetting the alpha to 0 makes the next alarm rise from transparent. The menu,
                // fade and death branch below leaves the alpha as it was.
                global.SlowMoAlarmImageAlpha = 0f;
                SlowMoAlarmImage.enabled = false;
            }
        }
        else
        {
            SlowMoAlarmImage.enabled = false;
        }
    }

    /// <summary>
    /// Same pulse for energy, but here the alpha is also reset to 0 when the fade is up or the
    /// player is dead; only the menu leaves it untouched.
    /// </summary>
    private void DrawEnergyAlarm()
    {
        if (global.Menu == false)
        {
            if (global.Energy == 0 && global.BlackPanelFadeAlpha <= 0f && global.Health > 0)
            {
                EnergyAlarmColor = EnergyAlarmImage.color;
                EnergyAlarmColor.a = global.EnergyAlarmImageAlpha;
                EnergyAlarmImage.color = EnergyAlarmColor;

                EnergyAlarmImage.enabled = true;

                if (global.EnergyAlarmImageAlpha > 0.5f)
                {
                    global.EnergyAlarmImageAlpha -= 2f * Time.deltaTime;
                }

                if (global.EnergyAlarmImageAlpha < 0.5f)
                {
                    global.EnergyAlarmImageAlpha += 2f * Time.deltaTime;
                }
            }
            else
            {
                global.EnergyAlarmImageAlpha = 0f;
                EnergyAlarmImage.enabled = false;
            }
        }
        else
        {
            EnergyAlarmImage.enabled = false;
        }
    }

    /// <summary>
    /// Mirror of DrawSlowMo for the energy block, with the dash key in the hint.
    /// </summary>
    private void DrawEnergy()
    {
        if (EnergyImage.enabled) EnergyImage.enabled = false;
        if (EnergyImageFill.enabled) EnergyImageFill.enabled = false;
        if (EnergyPanel.enabled) EnergyPanel.enabled = false;
        if (EnergyText.enabled) EnergyText.enabled = false;
        if (EnergyMaxText.enabled) EnergyMaxText.enabled = false;
        if (EnergyKeyText.enabled) EnergyKeyText.enabled = false;
        if (EnergyKeyPanel.enabled) EnergyKeyPanel.enabled = false;
        if (EnergyKeyPanel2.enabled) EnergyKeyPanel2.enabled = false;
        if (EnergyInstructionText.enabled) EnergyInstructionText.enabled = false;

        // The dash key name is shortened in the same way as the slow-motion key.
        TempString = global.KeyDash;
        TempString = TempString.Replace("right ", "R");
        TempString = TempString.Replace("left ", "L");

        EnergyKeyText.text = "[" + TempString.ToUpper() + "]";

        EnergyKeyPanelRectTransform.sizeDelta = new Vector2(EnergyKeyText.text.Length * 6f, 14f);
        EnergyKeyPanel2RectTransform.sizeDelta = new Vector2(EnergyKeyText.text.Length * 6f, 14f);

        if (global.Menu == false && global.BlackPanelFadeAlpha <= 0f && global.Health > 0)
        {
            EnergyText.text = "" + global.Energy;

            if (!EnergyPanel.enabled) EnergyPanel.enabled = true;
            if (!EnergyImage.enabled) EnergyImage.enabled = true;
            if (!EnergyText.enabled) EnergyText.enabled = true;
            if (!EnergyMaxText.enabled) EnergyMaxText.enabled = true;
            if (!EnergyKeyText.enabled) EnergyKeyText.enabled = true;
            if (!EnergyKeyPanel.enabled) EnergyKeyPanel.enabled = true;
            if (Input.GetKey(global.KeyDash)) EnergyKeyPanel2.enabled = true;
            // EnergyImageFill gets its fillAmount from Update on every frame, but it becomes
            // visible only on these throttled ticks.
            if (!EnergyImageFill.enabled) EnergyImageFill.enabled = true;
            if (!EnergyInstructionText.enabled && global.InstructionTextTimer > 0f && global.CollectedCoins < 50) EnergyInstructionText.enabled = true;
        }
    }

    /// <summary>
    /// Each raised kill flag in global is cleared, and the matching DrawEnemyNKill method is
    /// scheduled by name with Invoke at the current AmmoPlusTimer delay. If a target method is
    /// renamed, its string here has to change too. The flags are checked in fixed order from 0 to
    /// 11, which sets the order of notices raised in the same frame.
    /// </summary>
    private void DrawEnemyKill()
    {
        if (global.DrawEnemy0Kill == true)
        {
            global.DrawEnemy0Kill = false;
            Invoke("DrawEnemy0Kill", AmmoPlusTimer);
            AmmoPlusTimer += 0.35f;
        }

        if (global.DrawEnemy1Kill == true)
        {
            global.DrawEnemy1Kill = false;
            Invoke("DrawEnemy1Kill", AmmoPlusTimer);
            AmmoPlusTimer += 0.35f;
        }

        if (global.DrawEnemy2Kill == true)
        {
            global.DrawEnemy2Kill = false;
            Invoke("DrawEnemy2Kill", AmmoPlusTimer);
            AmmoPlusTimer += 0.35f;
        }

        if (global.DrawEnemy3Kill == true)
        {
            global.DrawEnemy3Kill = false;
            Invoke("DrawEnemy3Kill", AmmoPlusTimer);
            AmmoPlusTimer += 0.35f;
        }

        if (global.DrawEnemy4Kill == true)
        {
            global.DrawEnemy4Kill = false;
            Invoke("DrawEnemy4Kill", AmmoPlusTimer);
            AmmoPlusTimer += 0.35f;
        }

        if (global.DrawEnemy5Kill == true)
        {
            global.DrawEnemy5Kill = false;
            Invoke("DrawEnemy5Kill", AmmoPlusTimer);
            AmmoPlusTimer += 0.35f;
        }

        if (global.DrawEnemy6Kill == true)
        {
            global.DrawEnemy6Kill = false;
            Invoke("DrawEnemy6Kill", AmmoPlusTimer);
            AmmoPlusTimer += 0.35f;
        }

        if (global.DrawEnemy7Kill == true)
        {
            global.DrawEnemy7Kill = false;
            Invoke("DrawEnemy7Kill", AmmoPlusTimer);
            AmmoPlusTimer += 0.35f;
        }

        if (global.DrawEnemy8Kill == true)
        {
            global.DrawEnemy8Kill = false;
            Invoke("DrawEnemy8Kill", AmmoPlusTimer);
            AmmoPlusTimer += 0.35f;
        }

        if (global.DrawEnemy9Kill == true)
        {
            global.DrawEnemy9Kill = false;
            Invoke("DrawEnemy9Kill", AmmoPlusTimer);
            AmmoPlusTimer += 0.35f;
        }

        if (global.DrawEnemy10Kill == true)
        {
            global.DrawEnemy10Kill = false;
            Invoke("DrawEnemy10Kill", AmmoPlusTimer);
            AmmoPlusTimer += 0.35f;
        }

        if (global.DrawEnemy11Kill == true)
        {
            global.DrawEnemy11Kill = false;
            Invoke("DrawEnemy11Kill", AmmoPlusTimer);
            AmmoPlusTimer += 0.35f;
        }
    }

    private void DrawSlowMoPlusF()
    {
    }

    private void DrawEnergyPlusF()
    {
    }

    private void DrawHealthPlusF()
    {
    }

    private void DrawCoinPlusF()
    {
    }

    /// <summary>
    /// Same queue as DrawEnemyKill, for ammo pickups, and the one place where AmmoPlusTimer drains.
    /// It drains in whole-frame steps and can stop a little below 0, which shortens the next delay
    /// by that amount.
    /// </summary>
    private void DrawAmmoPlus()
    {
        if (global.DrawAmmo1Plus == true)
        {
            global.DrawAmmo1Plus = false;
            Invoke("DrawAmmo1Plus", AmmoPlusTimer);
            AmmoPlusTimer += 0.35f;
        }

        if (global.DrawAmmo2Plus == true)
        {
            global.DrawAmmo2Plus = false;
            Invoke("DrawAmmo2Plus", AmmoPlusTimer);
            AmmoPlusTimer += 0.35f;
        }

        if (global.DrawAmmo3Plus == true)
        {
            global.DrawAmmo3Plus = false;
            Invoke("DrawAmmo3Plus", AmmoPlusTimer);
            AmmoPlusTimer += 0.35f;
        }

        if (global.DrawAmmo4Plus == true)
        {
            global.DrawAmmo4Plus = false;
            Invoke("DrawAmmo4Plus", AmmoPlusTimer);
            AmmoPlusTimer += 0.35f;
        }

        if (global.DrawAmmo5Plus == true)
        {
            global.DrawAmmo5Plus = false;
            Invoke("DrawAmmo5Plus", AmmoPlusTimer);
            AmmoPlusTimer += 0.35f;
        }

        // Second ammo notice for slot 5. It uses the same prefab but takes its amount from
        // global.Weapon5ChildAmmo.
        if (global.DrawAmmo5PlusChild == true)
        {
            global.DrawAmmo5PlusChild = false;
            Invoke("DrawAmmo5PlusChild", AmmoPlusTimer);
            AmmoPlusTimer += 0.35f;
        }

        if (global.DrawAmmo6Plus == true)
        {
            global.DrawAmmo6Plus = false;
            Invoke("DrawAmmo6Plus", AmmoPlusTimer);
            AmmoPlusTimer += 0.35f;
        }

        if (global.DrawAmmo7Plus == true)
        {
            global.DrawAmmo7Plus = false;
            Invoke("DrawAmmo7Plus", AmmoPlusTimer);
            AmmoPlusTimer += 0.35f;
        }

        if (global.DrawAmmo8Plus == true)
        {
            global.DrawAmmo8Plus = false;
            Invoke("DrawAmmo8Plus", AmmoPlusTimer);
            AmmoPlusTimer += 0.35f;
        }

        if (global.DrawAmmo9Plus == true)
        {
            global.DrawAmmo9Plus = false;
            Invoke("DrawAmmo9Plus", AmmoPlusTimer);
            AmmoPlusTimer += 0.35f;
        }

        if (global.DrawAmmo10Plus == true)
        {
            global.DrawAmmo10Plus = false;
            Invoke("DrawAmmo10Plus", AmmoPlusTimer);
            AmmoPlusTimer += 0.35f;
        }

        if (AmmoPlusTimer > 0f)
        {
            AmmoPlusTimer -= Time.deltaTime;
        }
    }

    /// <summary>
    /// Name banners are set at once rather than queued. If several flags are raised in one frame,
    /// the last one checked decides the text.
    /// </summary>
    private void DrawWeaponName()
    {
        if (global.DrawWeaponName1G == true)
        {
            global.DrawWeaponName1G = false;
            DrawWeaponName1();
        }

        if (global.DrawWeaponName2G == true)
        {
            global.DrawWeaponName2G = false;
            DrawWeaponName2();
        }

        if (global.DrawWeaponName3G == true)
        {
            global.DrawWeaponName3G = false;
            DrawWeaponName3();
        }

        if (global.DrawWeaponName4G == true)
        {
            global.DrawWeaponName4G = false;
            DrawWeaponName4();
        }

        if (global.DrawWeaponName5G == true)
        {
            global.DrawWeaponName5G = false;
            DrawWeaponName5();
        }

        if (global.DrawWeaponName6G == true)
        {
            global.DrawWeaponName6G = false;
            DrawWeaponName6();
        }

        if (global.DrawWeaponName7G == true)
        {
            global.DrawWeaponName7G = false;
            DrawWeaponName7();
        }

        if (global.DrawWeaponName8G == true)
        {
            global.DrawWeaponName8G = false;
            DrawWeaponName8();
        }

        if (global.DrawWeaponName9G == true)
        {
            global.DrawWeaponName9G = false;
            DrawWeaponName9();
        }

        if (global.DrawWeaponName10G == true)
        {
            global.DrawWeaponName10G = false;
            DrawWeaponName10();
        }
    }

    /// <summary>
    /// Alpha 16 and scale 1.3 restart the banner animation in DrawWeaponNameAndAmmoText: a short
    /// hidden delay, about two seconds visible, and a quick shrink back from the enlarged size.
    /// </summary>
    private void DrawWeaponName1()
    {
        global.WeaponNameAndAmmoTextAlpha = 16f;
        global.WeaponNameAndAmmoTextScale = 1.3f;

        WeaponNameAndAmmoText.text = WeaponName1;
    }

    private void DrawWeaponName2()
    {
        global.WeaponNameAndAmmoTextAlpha = 16f;
        global.WeaponNameAndAmmoTextScale = 1.3f;

        WeaponNameAndAmmoText.text = WeaponName2;
    }

    private void DrawWeaponName3()
    {
        global.WeaponNameAndAmmoTextAlpha = 16f;
        global.WeaponNameAndAmmoTextScale = 1.3f;

        WeaponNameAndAmmoText.text = WeaponName3;
    }

    private void DrawWeaponName4()
    {
        global.WeaponNameAndAmmoTextAlpha = 16f;
        global.WeaponNameAndAmmoTextScale = 1.3f;

        WeaponNameAndAmmoText.text = WeaponName4;
    }

    private void DrawWeaponName5()
    {
        global.WeaponNameAndAmmoTextAlpha = 16f;
        global.WeaponNameAndAmmoTextScale = 1.3f;

        WeaponNameAndAmmoText.text = WeaponName5;
    }

    private void DrawWeaponName6()
    {
        global.WeaponNameAndAmmoTextAlpha = 16f;
        global.WeaponNameAndAmmoTextScale = 1.3f;

        WeaponNameAndAmmoText.text = WeaponName6;
    }

    private void DrawWeaponName7()
    {
        global.WeaponNameAndAmmoTextAlpha = 16f;
        global.WeaponNameAndAmmoTextScale = 1.3f;

        WeaponNameAndAmmoText.text = WeaponName7;
    }

    private void DrawWeaponName8()
    {
        global.WeaponNameAndAmmoTextAlpha = 16f;
        global.WeaponNameAndAmmoTextScale = 1.3f;

        WeaponNameAndAmmoText.text = WeaponName8;
    }

    private void DrawWeaponName9()
    {
        global.WeaponNameAndAmmoTextAlpha = 16f;
        global.WeaponNameAndAmmoTextScale = 1.3f;

        WeaponNameAndAmmoText.text = WeaponName9;
    }

    private void DrawWeaponName10()
    {
        global.WeaponNameAndAmmoTextAlpha = 16f;
        global.WeaponNameAndAmmoTextScale = 1.3f;

        WeaponNameAndAmmoText.text = WeaponName10;
    }

    /// <summary>
    /// Spawns the ammo notice at the panel, reparents it and labels it with the base pickup amount,
    /// for example +30 for a base of 30. It then reuses the name banner for the ammo name.
    /// SetParent keeps the world position and adjusts local scale, so the scale is reset to 1 to
    /// match the panel.
    /// </summary>
    private void DrawAmmo1Plus()
    {
        tempPrefab = Instantiate(Ammo1PlusImagePrefab, AmmoMessagePanelImage.transform.position, Quaternion.identity);
        tempPrefab.transform.SetParent(AmmoMessagePanelImage.gameObject.transform);
        tempPrefab.transform.localScale = new Vector3(1, 1, 1);
        // The label must be on child index 1; GetChild throws if the prefab has fewer than two
        // children.
        tempPrefab.transform.GetChild(1).GetComponent<Text>().text = "+" + global.Weapon1BaseAmmo;

        global.WeaponNameAndAmmoTextAlpha = 16f;
        global.WeaponNameAndAmmoTextScale = 1.3f;

        WeaponNameAndAmmoText.text = WeaponAmmoName1;
    }

    private void DrawAmmo2Plus()
    {
        tempPrefab = Instantiate(Ammo2PlusImagePrefab, AmmoMessagePanelImage.transform.position, Quaternion.identity);
        tempPrefab.transform.SetParent(AmmoMessagePanelImage.gameObject.transform);
        tempPrefab.transform.localScale = new Vector3(1, 1, 1);
        tempPrefab.transform.GetChild(1).GetComponent<Text>().text = "+" + global.Weapon2BaseAmmo;

        global.WeaponNameAndAmmoTextAlpha = 16f;
        global.WeaponNameAndAmmoTextScale = 1.3f;

        WeaponNameAndAmmoText.text = WeaponAmmoName2;
    }

    private void DrawAmmo3Plus()
    {
        tempPrefab = Instantiate(Ammo3PlusImagePrefab, AmmoMessagePanelImage.transform.position, Quaternion.identity);
        tempPrefab.transform.SetParent(AmmoMessagePanelImage.gameObject.transform);
        tempPrefab.transform.localScale = new Vector3(1, 1, 1);
        tempPrefab.transform.GetChild(1).GetComponent<Text>().text = "+" + global.Weapon3BaseAmmo;

        global.WeaponNameAndAmmoTextAlpha = 16f;
        global.WeaponNameAndAmmoTextScale = 1.3f;

        WeaponNameAndAmmoText.text = WeaponAmmoName3;
    }

    private void DrawAmmo4Plus()
    {
        tempPrefab = Instantiate(Ammo4PlusImagePrefab, AmmoMessagePanelImage.transform.position, Quaternion.identity);
        tempPrefab.transform.SetParent(AmmoMessagePanelImage.gameObject.transform);
        tempPrefab.transform.localScale = new Vector3(1, 1, 1);
        tempPrefab.transform.GetChild(1).GetComponent<Text>().text = "+" + global.Weapon4BaseAmmo;

        global.WeaponNameAndAmmoTextAlpha = 16f;
        global.WeaponNameAndAmmoTextScale = 1.3f;

        WeaponNameAndAmmoText.text = WeaponAmmoName4;
    }

    private void DrawAmmo5Plus()
    {
        tempPrefab = Instantiate(Ammo5PlusImagePrefab, AmmoMessagePanelImage.transform.position, Quaternion.identity);
        tempPrefab.transform.SetParent(AmmoMessagePanelImage.gameObject.transform);
        tempPrefab.transform.localScale = new Vector3(1, 1, 1);
        tempPrefab.transform.GetChild(1).GetComponent<Text>().text = "+" + global.Weapon5BaseAmmo;

        global.WeaponNameAndAmmoTextAlpha = 16f;
        global.WeaponNameAndAmmoTextScale = 1.3f;

        WeaponNameAndAmmoText.text = WeaponAmmoName5;
    }

    /// <summary>
    /// Same prefab and banner as DrawAmmo5Plus; only the amount differs.
    /// </summary>
    private void DrawAmmo5PlusChild()
    {
        tempPrefab = Instantiate(Ammo5PlusImagePrefab, AmmoMessagePanelImage.transform.position, Quaternion.identity);
        tempPrefab.transform.SetParent(AmmoMessagePanelImage.gameObject.transform);
        tempPrefab.transform.localScale = new Vector3(1, 1, 1);
        tempPrefab.transform.GetChild(1).GetComponent<Text>().text = "+" + global.Weapon5ChildAmmo;

        global.WeaponNameAndAmmoTextAlpha = 16f;
        global.WeaponNameAndAmmoTextScale = 1.3f;

        WeaponNameAndAmmoText.text = WeaponAmmoName5;
    }

    private void DrawAmmo6Plus()
    {
        tempPrefab = Instantiate(Ammo6PlusImagePrefab, AmmoMessagePanelImage.transform.position, Quaternion.identity);
        tempPrefab.transform.SetParent(AmmoMessagePanelImage.gameObject.transform);
        tempPrefab.transform.localScale = new Vector3(1, 1, 1);
        tempPrefab.transform.GetChild(1).GetComponent<Text>().text = "+" + global.Weapon6BaseAmmo;

        global.WeaponNameAndAmmoTextAlpha = 16f;
        global.WeaponNameAndAmmoTextScale = 1.3f;

        WeaponNameAndAmmoText.text = WeaponAmmoName6;
    }

    private void DrawAmmo7Plus()
    {
        tempPrefab = Instantiate(Ammo7PlusImagePrefab, AmmoMessagePanelImage.transform.position, Quaternion.identity);
        tempPrefab.transform.SetParent(AmmoMessagePanelImage.gameObject.transform);
        tempPrefab.transform.localScale = new Vector3(1, 1, 1);
        tempPrefab.transform.GetChild(1).GetComponent<Text>().text = "+" + global.Weapon7BaseAmmo;

        global.WeaponNameAndAmmoTextAlpha = 16f;
        global.WeaponNameAndAmmoTextScale = 1.3f;

        WeaponNameAndAmmoText.text = WeaponAmmoName7;
    }

    private void DrawAmmo8Plus()
    {
        tempPrefab = Instantiate(Ammo8PlusImagePrefab, AmmoMessagePanelImage.transform.position, Quaternion.identity);
        tempPrefab.transform.SetParent(AmmoMessagePanelImage.gameObject.transform);
        tempPrefab.transform.localScale = new Vector3(1, 1, 1);
        tempPrefab.transform.GetChild(1).GetComponent<Text>().text = "+" + global.Weapon8BaseAmmo;

        global.WeaponNameAndAmmoTextAlpha = 16f;
        global.WeaponNameAndAmmoTextScale = 1.3f;

        WeaponNameAndAmmoText.text = WeaponAmmoName8;
    }

    private void DrawAmmo9Plus()
    {
        tempPrefab = Instantiate(Ammo9PlusImagePrefab, AmmoMessagePanelImage.transform.position, Quaternion.identity);
        tempPrefab.transform.SetParent(AmmoMessagePanelImage.gameObject.transform);
        tempPrefab.transform.localScale = new Vector3(1, 1, 1);
        tempPrefab.transform.GetChild(1).GetComponent<Text>().text = "+" + global.Weapon9BaseAmmo;

        global.WeaponNameAndAmmoTextAlpha = 16f;
        global.WeaponNameAndAmmoTextScale = 1.3f;

        WeaponNameAndAmmoText.text = WeaponAmmoName9;
    }

    private void DrawAmmo10Plus()
    {
        tempPrefab = Instantiate(Ammo10PlusImagePrefab, AmmoMessagePanelImage.transform.position, Quaternion.identity);
        tempPrefab.transform.SetParent(AmmoMessagePanelImage.gameObject.transform);
        tempPrefab.transform.localScale = new Vector3(1, 1, 1);
        tempPrefab.transform.GetChild(1).GetComponent<Text>().text = "+" + global.Weapon10BaseAmmo;

        global.WeaponNameAndAmmoTextAlpha = 16f;
        global.WeaponNameAndAmmoTextScale = 1.3f;

        WeaponNameAndAmmoText.text = WeaponAmmoName10;
    }

    /// <summary>
    /// Kill notices only spawn the icon prefab and set no banner text.
    /// </summary>
    private void DrawEnemy0Kill()
    {
        tempPrefab = Instantiate(Enemy0KillImagePrefab, AmmoMessagePanelImage.transform.position, Quaternion.identity);
        tempPrefab.transform.SetParent(AmmoMessagePanelImage.gameObject.transform);
        tempPrefab.transform.localScale = new Vector3(1, 1, 1);
    }

    private void DrawEnemy1Kill()
    {
        tempPrefab = Instantiate(Enemy1KillImagePrefab, AmmoMessagePanelImage.transform.position, Quaternion.identity);
        tempPrefab.transform.SetParent(AmmoMessagePanelImage.gameObject.transform);
        tempPrefab.transform.localScale = new Vector3(1, 1, 1);
    }

    private void DrawEnemy2Kill()
    {
        tempPrefab = Instantiate(Enemy2KillImagePrefab, AmmoMessagePanelImage.transform.position, Quaternion.identity);
        tempPrefab.transform.SetParent(AmmoMessagePanelImage.gameObject.transform);
        tempPrefab.transform.localScale = new Vector3(1, 1, 1);
    }

    private void DrawEnemy3Kill()
    {
        tempPrefab = Instantiate(Enemy3KillImagePrefab, AmmoMessagePanelImage.transform.position, Quaternion.identity);
        tempPrefab.transform.SetParent(AmmoMessagePanelImage.gameObject.transform);
        tempPrefab.transform.localScale = new Vector3(1, 1, 1);
    }

    private void DrawEnemy4Kill()
    {
        tempPrefab = Instantiate(Enemy4KillImagePrefab, AmmoMessagePanelImage.transform.position, Quaternion.identity);
        tempPrefab.transform.SetParent(AmmoMessagePanelImage.gameObject.transform);
        tempPrefab.transform.localScale = new Vector3(1, 1, 1);
    }

    private void DrawEnemy5Kill()
    {
        tempPrefab = Instantiate(Enemy5KillImagePrefab, AmmoMessagePanelImage.transform.position, Quaternion.identity);
        tempPrefab.transform.SetParent(AmmoMessagePanelImage.gameObject.transform);
        tempPrefab.transform.localScale = new Vector3(1, 1, 1);
    }

    private void DrawEnemy6Kill()
    {
        tempPrefab = Instantiate(Enemy6KillImagePrefab, AmmoMessagePanelImage.transform.position, Quaternion.identity);
        tempPrefab.transform.SetParent(AmmoMessagePanelImage.gameObject.transform);
        tempPrefab.transform.localScale = new Vector3(1, 1, 1);
    }

    private void DrawEnemy7Kill()
    {
        tempPrefab = Instantiate(Enemy7KillImagePrefab, AmmoMessagePanelImage.transform.position, Quaternion.identity);
        tempPrefab.transform.SetParent(AmmoMessagePanelImage.gameObject.transform);
        tempPrefab.transform.localScale = new Vector3(1, 1, 1);
    }

    private void DrawEnemy8Kill()
    {
        tempPrefab = Instantiate(Enemy8KillImagePrefab, AmmoMessagePanelImage.transform.position, Quaternion.identity);
        tempPrefab.transform.SetParent(AmmoMessagePanelImage.gameObject.transform);
        tempPrefab.transform.localScale = new Vector3(1, 1, 1);
    }

    private void DrawEnemy9Kill()
    {
        tempPrefab = Instantiate(Enemy9KillImagePrefab, AmmoMessagePanelImage.transform.position, Quaternion.identity);
        tempPrefab.transform.SetParent(AmmoMessagePanelImage.gameObject.transform);
        tempPrefab.transform.localScale = new Vector3(1, 1, 1);
    }

    private void DrawEnemy10Kill()
    {
        tempPrefab = Instantiate(Enemy10KillImagePrefab, AmmoMessagePanelImage.transform.position, Quaternion.identity);
        tempPrefab.transform.SetParent(AmmoMessagePanelImage.gameObject.transform);
        tempPrefab.transform.localScale = new Vector3(1, 1, 1);
    }

    private void DrawEnemy11Kill()
    {
        tempPrefab = Instantiate(Enemy11KillImagePrefab, AmmoMessagePanelImage.transform.position, Quaternion.identity);
        tempPrefab.transform.SetParent(AmmoMessagePanelImage.gameObject.transform);
        tempPrefab.transform.localScale = new Vector3(1, 1, 1);
    }

    /// <summary>
    /// Draws the weapon bar. global.WeaponHUD keeps the whole bar visible. Otherwise
    /// global.AlphaWeaponSelect and the per-slot AlphaWeaponNSelect timers count down in seconds,
    /// and a positive one shows either the whole bar or just that slot. Unlike most HUD parts, it
    /// ignores Health and needs only a selected weapon.
    /// </summary>
    private void DrawWeaponSelect()
    {
        // Pinning the timer at 1 each frame means the bar lingers for about 1 s after WeaponHUD
        // turns false.
        if (global.WeaponHUD) global.AlphaWeaponSelect = 1;

        if (global.AlphaWeaponSelect > 0f)
        {
            global.AlphaWeaponSelect -= Time.deltaTime;
        }

        if (global.AlphaWeapon1Select > 0f)
        {
            global.AlphaWeapon1Select -= Time.deltaTime;
        }

        if (global.AlphaWeapon2Select > 0f)
        {
            global.AlphaWeapon2Select -= Time.deltaTime;
        }

        if (global.AlphaWeapon3Select > 0f)
        {
            global.AlphaWeapon3Select -= Time.deltaTime;
        }

        if (global.AlphaWeapon4Select > 0f)
        {
            global.AlphaWeapon4Select -= Time.deltaTime;
        }

        if (global.AlphaWeapon5Select > 0f)
        {
            global.AlphaWeapon5Select -= Time.deltaTime;
        }

        if (global.AlphaWeapon6Select > 0f)
        {
            global.AlphaWeapon6Select -= Time.deltaTime;
        }

        if (global.AlphaWeapon7Select > 0f)
        {
            global.AlphaWeapon7Select -= Time.deltaTime;
        }

        if (global.AlphaWeapon8Select > 0f)
        {
            global.AlphaWeapon8Select -= Time.deltaTime;
        }

        if (global.AlphaWeapon9Select > 0f)
        {
            global.AlphaWeapon9Select -= Time.deltaTime;
        }

        if (global.AlphaWeapon10Select > 0f)
        {
            global.AlphaWeapon10Select -= Time.deltaTime;
        }

        if (Weapon1NumerText.enabled) Weapon1NumerText.enabled = false;
        if (Weapon2NumerText.enabled) Weapon2NumerText.enabled = false;
        if (Weapon3NumerText.enabled) Weapon3NumerText.enabled = false;
        if (Weapon4NumerText.enabled) Weapon4NumerText.enabled = false;
        if (Weapon5NumerText.enabled) Weapon5NumerText.enabled = false;
        if (Weapon6NumerText.enabled) Weapon6NumerText.enabled = false;
        if (Weapon7NumerText.enabled) Weapon7NumerText.enabled = false;
        if (Weapon8NumerText.enabled) Weapon8NumerText.enabled = false;
        if (Weapon9NumerText.enabled) Weapon9NumerText.enabled = false;
        if (Weapon10NumerText.enabled) Weapon10NumerText.enabled = false;

        if (Weapon1Panel.enabled) Weapon1Panel.enabled = false;
        if (Weapon2Panel.enabled) Weapon2Panel.enabled = false;
        if (Weapon3Panel.enabled) Weapon3Panel.enabled = false;
        if (Weapon4Panel.enabled) Weapon4Panel.enabled = false;
        if (Weapon5Panel.enabled) Weapon5Panel.enabled = false;
        if (Weapon6Panel.enabled) Weapon6Panel.enabled = false;
        if (Weapon7Panel.enabled) Weapon7Panel.enabled = false;
        if (Weapon8Panel.enabled) Weapon8Panel.enabled = false;
        if (Weapon9Panel.enabled) Weapon9Panel.enabled = false;
        if (Weapon10Panel.enabled) Weapon10Panel.enabled = false;

        if (Weapon1PanelSelected.enabled) Weapon1PanelSelected.enabled = false;
        if (Weapon2PanelSelected.enabled) Weapon2PanelSelected.enabled = false;
        if (Weapon3PanelSelected.enabled) Weapon3PanelSelected.enabled = false;
        if (Weapon4PanelSelected.enabled) Weapon4PanelSelected.enabled = false;
        if (Weapon5PanelSelected.enabled) Weapon5PanelSelected.enabled = false;
        if (Weapon6PanelSelected.enabled) Weapon6PanelSelected.enabled = false;
        if (Weapon7PanelSelected.enabled) Weapon7PanelSelected.enabled = false;
        if (Weapon8PanelSelected.enabled) Weapon8PanelSelected.enabled = false;
        if (Weapon9PanelSelected.enabled) Weapon9PanelSelected.enabled = false;
        if (Weapon10PanelSelected.enabled) Weapon10PanelSelected.enabled = false;

        if (Weapon1Image.enabled) Weapon1Image.enabled = false;
        if (Weapon1DualImage.enabled) Weapon1DualImage.enabled = false;
        if (Weapon2Image.enabled) Weapon2Image.enabled = false;
        if (Weapon3Image.enabled) Weapon3Image.enabled = false;
        if (Weapon4Image.enabled) Weapon4Image.enabled = false;
        if (Weapon4DualImage.enabled) Weapon4DualImage.enabled = false;
        if (Weapon5Image.enabled) Weapon5Image.enabled = false;
        if (Weapon6Image.enabled) Weapon6Image.enabled = false;
        if (Weapon7Image.enabled) Weapon7Image.enabled = false;
        if (Weapon8Image.enabled) Weapon8Image.enabled = false;
        if (Weapon9Image.enabled) Weapon9Image.enabled = false;
        if (Weapon10Image.enabled) Weapon10Image.enabled = false;

        if (WeaponsRoundImage != null) WeaponsRoundImage.enabled = false;

        if (Ammo1InfinityImage.enabled) Ammo1InfinityImage.enabled = false;
        if (Ammo1Text.enabled) Ammo1Text.enabled = false;
        if (Ammo2Text.enabled) Ammo2Text.enabled = false;
        if (Ammo3Text.enabled) Ammo3Text.enabled = false;
        if (Ammo4Text.enabled) Ammo4Text.enabled = false;
        if (Ammo5Text.enabled) Ammo5Text.enabled = false;
        if (Ammo6Text.enabled) Ammo6Text.enabled = false;
        if (Ammo7Text.enabled) Ammo7Text.enabled = false;
        if (Ammo8Text.enabled) Ammo8Text.enabled = false;
        if (Ammo9Text.enabled) Ammo9Text.enabled = false;
        if (Ammo10Text.enabled) Ammo10Text.enabled = false;

        // Counts are written every frame, even while hidden. Slot 1 has no count text.
        Ammo2Text.text = "" + global.Weapon2Ammo;
        Ammo3Text.text = "" + global.Weapon3Ammo;
        Ammo4Text.text = "" + global.Weapon4Ammo;
        Ammo5Text.text = "" + global.Weapon5Ammo;
        Ammo6Text.text = "" + global.Weapon6Ammo;
        Ammo7Text.text = "" + global.Weapon7Ammo;
        Ammo8Text.text = "" + global.Weapon8Ammo;
        Ammo9Text.text = "" + global.Weapon9Ammo;
        Ammo10Text.text = "" + global.Weapon10Ammo;

        if (Weapon1NameText.enabled) Weapon1NameText.enabled = false;
        if (Weapon1NameText2.enabled) Weapon1NameText2.enabled = false;
        if (Weapon2NameText.enabled) Weapon2NameText.enabled = false;
        if (Weapon3NameText.enabled) Weapon3NameText.enabled = false;
        if (Weapon4NameText.enabled) Weapon4NameText.enabled = false;
        if (Weapon4NameText2.enabled) Weapon4NameText2.enabled = false;
        if (Weapon5NameText.enabled) Weapon5NameText.enabled = false;
        if (Weapon6NameText.enabled) Weapon6NameText.enabled = false;
        if (Weapon7NameText.enabled) Weapon7NameText.enabled = false;
        if (Weapon8NameText.enabled) Weapon8NameText.enabled = false;
        if (Weapon9NameText.enabled) Weapon9NameText.enabled = false;
        if (Weapon10NameText.enabled) Weapon10NameText.enabled = false;

        // global.WeaponSelect of 0 hides the whole bar.
        if (global.Menu == false && global.BlackPanelFadeAlpha <= 0f && global.WeaponSelect != 0)
        {
            // The round background follows only the whole-bar timer, not the per-slot ones.
            if (global.AlphaWeaponSelect > 0f && WeaponsRoundImage != null)
            {
                WeaponsRoundImage.enabled = true;
            }

            // For example, AlphaWeapon3Select at 1 with AlphaWeaponSelect at 0 shows only slot 3,
            // for one second.
            if (global.AlphaWeaponSelect > 0f || global.AlphaWeapon1Select > 0f)
            {
                if (global.Weapon1Available)
                {
                    Weapon1Panel.enabled = true;
                    Ammo1InfinityImage.enabled = true;
                    Weapon1NumerText.enabled = true;

                    // The dual icon replaces the single icon rather than being added to it.
                    if (global.Weapon1Dual)
                    {
                        Weapon1DualImage.enabled = true;
                    }
                    else
                    {
                        Weapon1Image.enabled = true;
                    }
                }

                // The selected highlight and name are shown even when the slot's weapon is not
                // available; the panel, icon and count need it to be available.
                if (global.WeaponSelect == 1)
                {
                    Weapon1PanelSelected.enabled = true;
                    if (global.Weapon1Dual)
                    {
                        Weapon1NameText2.enabled = true;
                    }
                    else
                    {
                        Weapon1NameText.enabled = true;
                    }
                }
            }

            if (global.AlphaWeaponSelect > 0f || global.AlphaWeapon2Select > 0f)
            {
                if (global.Weapon2Available)
                {
                    Weapon2Panel.enabled = true;
                    Ammo2Text.enabled = true;
                    Weapon2Image.enabled = true;
                    Weapon2NumerText.enabled = true;
                }

                if (global.WeaponSelect == 2)
                {
                    Weapon2PanelSelected.enabled = true;
                    Weapon2NameText.enabled = true;
                }
            }

            if (global.AlphaWeaponSelect > 0f || global.AlphaWeapon3Select > 0f)
            {
                if (global.Weapon3Available)
                {
                    Weapon3Panel.enabled = true;
                    Ammo3Text.enabled = true;
                    Weapon3Image.enabled = true;
                    Weapon3NumerText.enabled = true;
                }

                if (global.WeaponSelect == 3)
                {
                    Weapon3PanelSelected.enabled = true;
                    Weapon3NameText.enabled = true;
                }
            }

            if (global.AlphaWeaponSelect > 0f || global.AlphaWeapon4Select > 0f)
            {
                if (global.Weapon4Available)
                {
                    Weapon4Panel.enabled = true;
                    Ammo4Text.enabled = true;
                    Weapon4NumerText.enabled = true;
                    if (global.Weapon4Dual)
                    {
                        Weapon4DualImage.enabled = true;
                    }
                    else
                    {
                        Weapon4Image.enabled = true;
                    }
                }

                if (global.WeaponSelect == 4)
                {
                    Weapon4PanelSelected.enabled = true;
                    if (global.Weapon4Dual)
                    {
                        Weapon4NameText2.enabled = true;
                    }
                    else
                    {
                        Weapon4NameText.enabled = true;
                    }
                }
            }

            if (global.AlphaWeaponSelect > 0f || global.AlphaWeapon5Select > 0f)
            {
                if (global.Weapon5Available)
                {
                    Weapon5Panel.enabled = true;
                    Ammo5Text.enabled = true;
                    Weapon5Image.enabled = true;
                    Weapon5NumerText.enabled = true;
                }

                if (global.WeaponSelect == 5)
                {
                    Weapon5PanelSelected.enabled = true;
                    Weapon5NameText.enabled = true;
                }
            }

            if (global.AlphaWeaponSelect > 0f || global.AlphaWeapon6Select > 0f)
            {
                if (global.Weapon6Available)
                {
                    Weapon6Panel.enabled = true;
                    Ammo6Text.enabled = true;
                    Weapon6Image.enabled = true;
                    Weapon6NumerText.enabled = true;
                }

                if (global.WeaponSelect == 6)
                {
                    Weapon6PanelSelected.enabled = true;
                    Weapon6NameText.enabled = true;
                }
            }

            if (global.AlphaWeaponSelect > 0f || global.AlphaWeapon7Select > 0f)
            {
                if (global.Weapon7Available)
                {
                    Weapon7Panel.enabled = true;
                    Ammo7Text.enabled = true;
                    Weapon7Image.enabled = true;
                    Weapon7NumerText.enabled = true;
                }

                if (global.WeaponSelect == 7)
                {
                    Weapon7PanelSelected.enabled = true;
                    Weapon7NameText.enabled = true;
                }
            }

            if (global.AlphaWeaponSelect > 0f || global.AlphaWeapon8Select > 0f)
            {
                if (global.Weapon8Available)
                {
                    Weapon8Panel.enabled = true;
                    Ammo8Text.enabled = true;
                    Weapon8Image.enabled = true;
                    Weapon8NumerText.enabled = true;
                }

                if (global.WeaponSelect == 8)
                {
                    Weapon8PanelSelected.enabled = true;
                    Weapon8NameText.enabled = true;
                }
            }

            if (global.AlphaWeaponSelect > 0f || global.AlphaWeapon9Select > 0f)
            {
                if (global.Weapon9Available)
                {
                    Weapon9Panel.enabled = true;
                    Ammo9Text.enabled = true;
                    Weapon9Image.enabled = true;
                    Weapon9NumerText.enabled = true;
                }

                if (global.WeaponSelect == 9)
                {
                    Weapon9PanelSelected.enabled = true;
                    Weapon9NameText.enabled = true;
                }
            }

            if (global.AlphaWeaponSelect > 0f || global.AlphaWeapon10Select > 0f)
            {
                if (global.Weapon10Available)
                {
                    Weapon10Panel.enabled = true;
                    Ammo10Text.enabled = true;
                    Weapon10Image.enabled = true;
                    Weapon10NumerText.enabled = true;
                }

                if (global.WeaponSelect == 10)
                {
                    Weapon10PanelSelected.enabled = true;
                    Weapon10NameText.enabled = true;
                }
            }
        }
    }

    /// <summary>
    /// Throttled to 0.05 s. Shows the ammo panel whenever a weapon is selected. The selected
    /// weapon's icon and count appear only once global.PauseShooting is at or below 0.3, or 0.4 for
    /// slot 1. Like DrawWeaponSelect, it ignores Health.
    /// </summary>
    private void DrawAmmo()
    {
        if (AmmoInfinityImage.enabled) AmmoInfinityImage.enabled = false;
        if (AmmoText.enabled) AmmoText.enabled = false;
        if (AmmoPanelImage.enabled) AmmoPanelImage.enabled = false;
        if (Ammo1Image.enabled) Ammo1Image.enabled = false;
        if (Ammo2Image.enabled) Ammo2Image.enabled = false;
        if (Ammo3Image.enabled) Ammo3Image.enabled = false;
        if (Ammo4Image.enabled) Ammo4Image.enabled = false;
        if (Ammo5Image.enabled) Ammo5Image.enabled = false;
        if (Ammo6Image.enabled) Ammo6Image.enabled = false;
        if (Ammo7Image.enabled) Ammo7Image.enabled = false;
        if (Ammo8Image.enabled) Ammo8Image.enabled = false;
        if (Ammo9Image.enabled) Ammo9Image.enabled = false;
        if (Ammo10Image.enabled) Ammo10Image.enabled = false;

        if (global.Menu == false && global.BlackPanelFadeAlpha <= 0f && global.WeaponSelect != 0)
        {
            AmmoPanelImage.enabled = true;

            if (global.PauseShooting <= 0.4f)
            {
                AmmoPanelImage.enabled = true;
            }

            // Slot 1 shows the infinity image and never a count.
            if (global.WeaponSelect == 1)
            {
                AmmoInfinityImage.enabled = true;
                if (global.PauseShooting <= 0.4f)
                {
                    Ammo1Image.enabled = true;
                }
            }
            if (global.WeaponSelect == 2)
            {
                // The text is updated even while the threshold keeps it hidden, so it is current
                // when it appears.
                AmmoText.text = "" + global.Weapon2Ammo;
                if (global.PauseShooting <= 0.3f)
                {
                    AmmoText.enabled = true;
                    Ammo2Image.enabled = true;
                }
            }
            if (global.WeaponSelect == 3)
            {
                AmmoText.text = "" + global.Weapon3Ammo;
                if (global.PauseShooting <= 0.3f)
                {
                    AmmoText.enabled = true;
                    Ammo3Image.enabled = true;
                }
            }
            if (global.WeaponSelect == 4)
            {
                AmmoText.text = "" + global.Weapon4Ammo;
                if (global.PauseShooting <= 0.3f)
                {
                    AmmoText.enabled = true;
                    Ammo4Image.enabled = true;
                }
            }
            if (global.WeaponSelect == 5)
            {
                AmmoText.text = "" + global.Weapon5Ammo;
                if (global.PauseShooting <= 0.3f)
                {
                    AmmoText.enabled = true;
                    Ammo5Image.enabled = true;
                }
            }
            if (global.WeaponSelect == 6)
            {
                AmmoText.text = "" + global.Weapon6Ammo;
                if (global.PauseShooting <= 0.3f)
                {
                    AmmoText.enabled = true;
                    Ammo6Image.enabled = true;
                }
            }
            if (global.WeaponSelect == 7)
            {
                AmmoText.text = "" + global.Weapon7Ammo;
                if (global.PauseShooting <= 0.3f)
                {
                    AmmoText.enabled = true;
                    Ammo7Image.enabled = true;
                }
            }
            if (global.WeaponSelect == 8)
            {
                AmmoText.text = "" + global.Weapon8Ammo;
                if (global.PauseShooting <= 0.3f)
                {
                    AmmoText.enabled = true;
                    Ammo8Image.enabled = true;
                }
            }
            if (global.WeaponSelect == 9)
            {
                AmmoText.text = "" + global.Weapon9Ammo;
                if (global.PauseShooting <= 0.3f)
                {
                    AmmoText.enabled = true;
                    Ammo9Image.enabled = true;
                }
            }
            if (global.WeaponSelect == 10)
            {
                AmmoText.text = "" + global.Weapon10Ammo;
                if (global.PauseShooting <= 0.3f)
                {
                    AmmoText.enabled = true;
                    Ammo10Image.enabled = true;
                }
            }
        }
    }

    /// <summary>
    /// Counts the save indicator down at 2 per second in unscaled time, so it runs even with a
    /// timeScale of 0, and it is not gated on the menu. The indicator stays enabled while the value
    /// is at or above 0.
    /// </summary>
    private void ShowGameSavedImage()
    {
        if (global.GameSavedImageAlpha >= 0f)
        {
            global.GameSavedImageAlpha -= Time.unscaledDeltaTime * 2;

            // The colour is left alone until the value drops below 3.8; starting from 4 that takes
            // 0.1 s. Values above 1 render fully opaque once converted to vertex colours, so the
            // visible fade is the last 0.5 s.
            if (global.GameSavedImageAlpha < 3.8f)
            {
                Color c = GameSavedImage.color;
                c.a = global.GameSavedImageAlpha;
                GameSavedImage.color = c;
                GameSavedImage2.color = c;
            }

            if (!GameSavedImage.enabled) GameSavedImage.enabled = true;
            if (!GameSavedImage2.enabled) GameSavedImage2.enabled = true;
            
            // Spins mostly around z at 80 degrees per second, with a slight tilt of 1 degree per
            // second on x and y.
            GameSavedImageGO.transform.Rotate(Time.unscaledDeltaTime * 1f, Time.unscaledDeltaTime * 1f, Time.unscaledDeltaTime * 80f);
        }
        else
        {
            if (GameSavedImage.enabled) GameSavedImage.enabled = false;
            if (GameSavedImage2.enabled) GameSavedImage2.enabled = false;
        }
    }

    /// <summary>
    /// Throttled to 0.2 s. Clamps global.Health to 10 and hides every heart. During play it then
    /// shows one red heart per health point and one gray slot per point of global.HealthMax; with
    /// Health 3 and HealthMax 5 that means red hearts 1 to 3 and gray slots 1 to 5.
    /// </summary>
    private void DrawHearts()
    {
        // This writes back to global, so health above 10 from any source is cut to 10 on the next
        // tick.
        if (global.Health > 10) global.Health = 10;

        if (HeartHeadImage.enabled) HeartHeadImage.enabled = false;
        if (HeartHeadEyesImage.enabled) HeartHeadEyesImage.enabled = false;
        if (Heart0Image.enabled) Heart0Image.enabled = false;
        if (Heart1Image.enabled) Heart1Image.enabled = false;
        if (Heart2Image.enabled) Heart2Image.enabled = false;
        if (Heart3Image.enabled) Heart3Image.enabled = false;
        if (Heart4Image.enabled) Heart4Image.enabled = false;
        if (Heart5Image.enabled) Heart5Image.enabled = false;
        if (Heart6Image.enabled) Heart6Image.enabled = false;
        if (Heart7Image.enabled) Heart7Image.enabled = false;
        if (Heart8Image.enabled) Heart8Image.enabled = false;
        if (Heart9Image.enabled) Heart9Image.enabled = false;
        if (Heart10Image.enabled) Heart10Image.enabled = false;
        if (GrayHeartHeadImage.enabled) GrayHeartHeadImage.enabled = false;
        if (GrayHeart1Image.enabled) GrayHeart1Image.enabled = false;
        if (GrayHeart2Image.enabled) GrayHeart2Image.enabled = false;
        if (GrayHeart3Image.enabled) GrayHeart3Image.enabled = false;
        if (GrayHeart4Image.enabled) GrayHeart4Image.enabled = false;
        if (GrayHeart5Image.enabled) GrayHeart5Image.enabled = false;
        if (GrayHeart6Image.enabled) GrayHeart6Image.enabled = false;
        if (GrayHeart7Image.enabled) GrayHeart7Image.enabled = false;
        if (GrayHeart8Image.enabled) GrayHeart8Image.enabled = false;
        if (GrayHeart9Image.enabled) GrayHeart9Image.enabled = false;
        if (GrayHeart10Image.enabled) GrayHeart10Image.enabled = false;
        if (HeartsInstructionText.enabled) HeartsInstructionText.enabled = false;

        if (global.Menu == false && global.BlackPanelFadeAlpha <= 0f && global.Health > 0)
        {
            if (global.CheatsActivated == true && !HeartHeadEyesImage.enabled) HeartHeadEyesImage.enabled = true;
            // Every image was disabled above, so these GrayHeart1Image checks pass: Health of 1
            // adds Heart0, and any positive Health adds both head images.
            if (global.Health == 0 && !GrayHeart1Image.enabled) GrayHeart1Image.enabled = true;
            if (global.Health == 1 && !GrayHeart1Image.enabled) Heart0Image.enabled = true;
            if (global.Health > 0)
            {
                if (!GrayHeart1Image.enabled) HeartHeadImage.enabled = true;
                if (!GrayHeart1Image.enabled) GrayHeartHeadImage.enabled = true;
            }
            if (global.Health > 0 && !Heart1Image.enabled) Heart1Image.enabled = true;
            if (global.Health > 1 && !Heart2Image.enabled) Heart2Image.enabled = true;
            if (global.Health > 2 && !Heart3Image.enabled) Heart3Image.enabled = true;
            if (global.Health > 3 && !Heart4Image.enabled) Heart4Image.enabled = true;
            if (global.Health > 4 && !Heart5Image.enabled) Heart5Image.enabled = true;
            if (global.Health > 5 && !Heart6Image.enabled) Heart6Image.enabled = true;
            if (global.Health > 6 && !Heart7Image.enabled) Heart7Image.enabled = true;
            if (global.Health > 7 && !Heart8Image.enabled) Heart8Image.enabled = true;
            if (global.Health > 8 && !Heart9Image.enabled) Heart9Image.enabled = true;
            if (global.Health > 9 && !Heart10Image.enabled) Heart10Image.enabled = true;

            // HealthMax is not clamped; values above 10 simply show all ten gray slots.
            if (global.HealthMax > 0 && !GrayHeart1Image.enabled) GrayHeart1Image.enabled = true;
            if (global.HealthMax > 1 && !GrayHeart2Image.enabled) GrayHeart2Image.enabled = true;
            if (global.HealthMax > 2 && !GrayHeart3Image.enabled) GrayHeart3Image.enabled = true;
            if (global.HealthMax > 3 && !GrayHeart4Image.enabled) GrayHeart4Image.enabled = true;
            if (global.HealthMax > 4 && !GrayHeart5Image.enabled) GrayHeart5Image.enabled = true;
            if (global.HealthMax > 5 && !GrayHeart6Image.enabled) GrayHeart6Image.enabled = true;
            if (global.HealthMax > 6 && !GrayHeart7Image.enabled) GrayHeart7Image.enabled = true;
            if (global.HealthMax > 7 && !GrayHeart8Image.enabled) GrayHeart8Image.enabled = true;
            if (global.HealthMax > 8 && !GrayHeart9Image.enabled) GrayHeart9Image.enabled = true;
            if (global.HealthMax > 9 && !GrayHeart10Image.enabled) GrayHeart10Image.enabled = true;

            // Same instruction rule as the slow-motion and energy blocks: the timer must run and
            // fewer than 50 coins must have been collected.
            if (!HeartsInstructionText.enabled && global.InstructionTextTimer > 0f && global.CollectedCoins < 50) HeartsInstructionText.enabled = true;
        }
    }

    /// <summary>
    /// Every frame, pulls global.HeartImageScale toward 1 at 1 per second and snaps it to 1 once it
    /// is inside 0.8..1.2. A pulse set to 1.5 shrinks for 0.3 s and then jumps to 1. Only the
    /// hearts currently covered by Health are rescaled; the others keep the last scale they were
    /// given.
    /// </summary>
    private void SetHeartImageScale()
    {
        if (global.HeartImageScale < 1f) global.HeartImageScale += Time.deltaTime;
        if (global.HeartImageScale > 1f) global.HeartImageScale -= Time.deltaTime;
        if (global.HeartImageScale > 0.8f && global.HeartImageScale < 1.2f) global.HeartImageScale = 1f;

        if (global.Health > 0) SetImageScale(Heart1Image, global.HeartImageScale);
        if (global.Health > 1) SetImageScale(Heart2Image, global.HeartImageScale);
        if (global.Health > 2) SetImageScale(Heart3Image, global.HeartImageScale);
        if (global.Health > 3) SetImageScale(Heart4Image, global.HeartImageScale);
        if (global.Health > 4) SetImageScale(Heart5Image, global.HeartImageScale);
        if (global.Health > 5) SetImageScale(Heart6Image, global.HeartImageScale);
        if (global.Health > 6) SetImageScale(Heart7Image, global.HeartImageScale);
        if (global.Health > 7) SetImageScale(Heart8Image, global.HeartImageScale);
        if (global.Health > 8) SetImageScale(Heart9Image, global.HeartImageScale);
        if (global.Health > 9) SetImageScale(Heart10Image, global.HeartImageScale);
    }

    /// <summary>
    /// Keeps z at 1, so only the 2D size changes.
    /// </summary>
    private void SetImageScale(Image img, float sc)
    {
        img.transform.localScale = new Vector3(sc, sc, 1);
    }

    private void SetImageScale(Text txt, float sc)
    {
        txt.transform.localScale = new Vector3(sc, sc, 1);
    }

    /// <summary>
    /// The alpha is applied before the decrement, so the image shows the previous frame's value. It
    /// fades at 12 per second and turns on only once below 1.75, so a value set to 2 stays hidden
    /// for about 0.02 s. It hides at 0 or while the menu is open.
    /// </summary>
    private void AimHitSetColor()
    {
        Color c = AimHitImage.color;
        c.a = global.AimHitAlpha;
        AimHitImage.color = c;

        if (global.AimHitAlpha > 0f && global.Menu == false)
        {
            global.AimHitAlpha -= 12f * Time.deltaTime;

            if (global.AimHitAlpha < 1.75 && !AimHitImage.enabled)
            {
                AimHitImage.enabled = true;
            }
        }
        else
        {
            if (AimHitImage.enabled) AimHitImage.enabled = false;
        }
    }

    /// <summary>
    /// The red crosshair fades at 6 per second and appears at once. While its alpha is positive,
    /// Aims hides every other crosshair.
    /// </summary>
    private void AimRedSetColor()
    {
        Color c = AimRedImage.color;
        c.a = global.AimRedAlpha;
        AimRedImage.color = c;

        if (global.AimRedAlpha > 0f && global.Menu == false)
        {
            global.AimRedAlpha -= 6f * Time.deltaTime;

            if (!AimRedImage.enabled)
            {
                AimRedImage.enabled = true;
            }
        }
        else
        {
            if (AimRedImage.enabled) AimRedImage.enabled = false;
        }
    }

    /// <summary>
    /// Hides all crosshairs, then picks the ones for the selected weapon. A timeScaleG below 0.9
    /// adds the plain reticle Aim0 for an armed, living player and suppresses the crosshairs of
    /// slots 1, 2, 4 and 6. A timeScaleG of exactly 0.9 passes neither test, so those slots show
    /// nothing. Slots 3, 5 and 7 to 10 show their crosshair at any time scale.
    /// </summary>
    private void Aims()
    {
        if (Aim0Image.enabled) Aim0Image.enabled = false;
        if (Aim1Image.enabled) Aim1Image.enabled = false;
        if (Aim1ZImage.enabled) Aim1ZImage.enabled = false;
        if (Aim2Image.enabled) Aim2Image.enabled = false;
        if (Aim2ZImage.enabled) Aim2ZImage.enabled = false;
        if (Aim3Image.enabled) Aim3Image.enabled = false;
        if (Aim3ZImage.enabled) Aim3ZImage.enabled = false;
        if (Aim4Image.enabled) Aim4Image.enabled = false;
        if (Aim4ZImage.enabled) Aim4ZImage.enabled = false;
        if (Aim5Image.enabled) Aim5Image.enabled = false;
        if (Aim6Image.enabled) Aim6Image.enabled = false;
        if (Aim6ZImage.enabled) Aim6ZImage.enabled = false;
        if (Aim7Image.enabled) Aim7Image.enabled = false;
        if (Aim8Image.enabled) Aim8Image.enabled = false;
        if (Aim9Image.enabled) Aim9Image.enabled = false;
        if (Aim10Image.enabled) Aim10Image.enabled = false;
        if (AimFillImage.enabled) AimFillImage.enabled = false;

        if (global.Menu == false && global.BlackPanelFadeAlpha <= 0f && global.AimRedAlpha <= 0f)
        {
            // The fill is shown for slots 3, 4, 5, 8, 9 and 10, and for slot 7 only while
            // global.KeyAttack1 is held.
            if (global.WeaponSelect == 3 || global.WeaponSelect == 4 || global.WeaponSelect == 5 || (global.WeaponSelect == 7 && Input.GetKey(global.KeyAttack1)) || global.WeaponSelect == 8 || global.WeaponSelect == 9 || global.WeaponSelect == 10)
            {
                if (!AimFillImage.enabled) AimFillImage.enabled = true;
                AimFillImage.fillAmount = global.AimFillValue;
            }

            // An unarmed player gets only the plain reticle, and only while alive.
            if (global.WeaponSelect == 0 && global.Health > 0)
            {
                if (!Aim0Image.enabled) Aim0Image.enabled = true;
            }

            if (global.WeaponSelect != 0 && global.timeScaleG < 0.9f && global.Health > 0)
            {
                if (!Aim0Image.enabled) Aim0Image.enabled = true;
            }

            if (global.WeaponSelect == 1 && global.timeScaleG > 0.9f)
            {
                // Zoomed variants exist only for slots 1, 2, 3, 4 and 6.
                if (global.CameraZoomOn)
                {
                    Aim1ZImage.enabled = true;
                }
                else
                {
                    Aim1Image.enabled = true;
                }
            }

            if (global.WeaponSelect == 2 && global.timeScaleG > 0.9f)
            {
                if (global.CameraZoomOn)
                {
                    Aim2ZImage.enabled = true;
                }
                else
                {
                    Aim2Image.enabled = true;
                }
            }

            if (global.WeaponSelect == 3)
            {
                if (global.CameraZoomOn)
                {
                    Aim3ZImage.enabled = true;
                }
                else
                {
                    Aim3Image.enabled = true;
                }
            }

            if (global.WeaponSelect == 4 && global.timeScaleG > 0.9f)
            {
                if (global.CameraZoomOn)
                {
                    Aim4ZImage.enabled = true;
                }
                else
                {
                    Aim4Image.enabled = true;
                }
            }

            if (global.WeaponSelect == 5)
            {
                Aim5Image.enabled = true;
            }

            if (global.WeaponSelect == 6 && global.timeScaleG > 0.9f)
            {
                if (global.CameraZoomOn)
                {
                    Aim6ZImage.enabled = true;
                }
                else
                {
                    Aim6Image.enabled = true;
                }
            }

            if (global.WeaponSelect == 7)
            {
                Aim7Image.enabled = true;
            }

            if (global.WeaponSelect == 8)
            {
                Aim8Image.enabled = true;
            }

            if (global.WeaponSelect == 9)
            {
                Aim9Image.enabled = true;
            }

            if (global.WeaponSelect == 10)
            {
                Aim10Image.enabled = true;
            }
        }
    }

    /// <summary>
    /// Moves AimTranslateValue toward max while AimZoomValue is positive, or toward min otherwise,
    /// at speed units per second, and returns the new value. The clamp happens on the frame after a
    /// bound is crossed, so one frame can overshoot: with max 5, speed 10 and a 0.016 s frame, 4.9
    /// becomes 5.06 and then 5.
    /// </summary>
    private float AimZoom(float AimZoomValue, float AimTranslateValue, float min, float max, float speed)
    {
        if (AimZoomValue > 0f)
        {
            if (AimTranslateValue < max)
            {
                AimTranslateValue += Time.deltaTime * speed;
            }
            else
            {
                AimTranslateValue = max;
            }
        }
        else
        {
            if (AimTranslateValue > min)
            {
                AimTranslateValue -= Time.deltaTime * speed;
            }
            else
            {
                AimTranslateValue = min;
            }
        }

        return AimTranslateValue;
    }

    /// <summary>
    /// Counts each global aim zoom value down toward 0 at 1 per second; the last step can leave it
    /// slightly below 0.
    /// </summary>
    private void AimZoomMinus()
    {
        if (global.Aim1Zoom > 0f)
        {
            global.Aim1Zoom -= Time.deltaTime;
        }

        if (global.Aim2Zoom > 0f)
        {
            global.Aim2Zoom -= Time.deltaTime;
        }

        if (global.Aim3Zoom > 0f)
        {
            global.Aim3Zoom -= Time.deltaTime;
        }

        if (global.Aim4Zoom > 0f)
        {
            global.Aim4Zoom -= Time.deltaTime;
        }

        if (global.Aim5Zoom > 0f)
        {
            global.Aim5Zoom -= Time.deltaTime;
        }

        if (global.Aim6Zoom > 0f)
        {
            global.Aim6Zoom -= Time.deltaTime;
        }

        if (global.Aim7Zoom > 0f)
        {
            global.Aim7Zoom -= Time.deltaTime;
        }

        if (global.Aim8Zoom > 0f)
        {
            global.Aim8Zoom -= Time.deltaTime;
        }

        if (global.Aim9Zoom > 0f)
        {
            global.Aim9Zoom -= Time.deltaTime;
        }

        if (global.Aim10Zoom > 0f)
        {
            global.Aim10Zoom -= Time.deltaTime;
        }
    }

    /// <summary>
    /// Drives the banner set by DrawWeaponNameN and DrawAmmoNPlus. Alpha falls 8 per second, and
    /// the text is shown only while it is between 0 and 15.5. A reset to 16 keeps the banner hidden
    /// for 1/16 s and then shows it for about 1.94 s. Alpha above 1 renders as opaque, so the
    /// visible fade is the last 0.125 s.
    /// </summary>
    private void DrawWeaponNameAndAmmoText()
    {
        if (global.WeaponNameAndAmmoTextAlpha > 0f)
        {
            global.WeaponNameAndAmmoTextAlpha -= Time.deltaTime * 8f;
        }

        Color c = WeaponNameAndAmmoText.color;
        c.a = global.WeaponNameAndAmmoTextAlpha;
        WeaponNameAndAmmoText.color = c;

        if (global.Menu == false && global.BlackPanelFadeAlpha <= 0f && global.WeaponNameAndAmmoTextAlpha > 0f && global.WeaponNameAndAmmoTextAlpha < 15.5f)
        {
            if (!WeaponNameAndAmmoText.enabled) WeaponNameAndAmmoText.enabled = true;
        }
        else
        {
            if (WeaponNameAndAmmoText) WeaponNameAndAmmoText.enabled = false;
        }

        // Scale above 1.15 shrinks at 4.5 per second because both branches apply, and then at 0.5
        // per second. From 1.3 it reaches 1.15 in about 0.03 s and 1 about 0.3 s later. The
        // shrinking stops once the scale is at or below 1.
        if (global.WeaponNameAndAmmoTextScale > 1.15f)
        {
            global.WeaponNameAndAmmoTextScale -= Time.deltaTime * 4f;
        }

        if (global.WeaponNameAndAmmoTextScale > 1f)
        {
            global.WeaponNameAndAmmoTextScale -= Time.deltaTime * 0.5f;
        }

        SetImageScale(WeaponNameAndAmmoText, global.WeaponNameAndAmmoTextScale);
    }

    /// <summary>
    /// F1 toggles global.FPSon at any time. When the readout is on, the menu shows the fixed text
    /// FPS: 60, while play shows global.FPS.
    /// </summary>
    private void DrawFPS()
    {
        if (Input.GetKeyDown(KeyCode.F1)) { global.FPSon = !global.FPSon; }

        if (global.Menu == true)
        {
            FPSText.text = "FPS: " + global.FPS;

            if (global.FPSon)
            {
                FPSText.enabled = true;
                FPSText.text = "FPS: 60";
            }
            else
            {
                FPSText.enabled = false;
            }
        }
        else
        {
            FPSText.text = "FPS: " + global.FPS;

            if (global.FPSon)
            {
                if (!FPSText.enabled) FPSText.enabled = true;
            }
            else
            {
                if (FPSText.enabled) FPSText.enabled = false;
            }
        }
    }

    /// <summary>
    /// Volume is global.GeneralVolume times 0.05, so 10 gives 0.5 and 20 gives 1. While
    /// global.NoSoundOnStart is positive, the source is muted and the value drops by 1 per call. It
    /// therefore counts frames, not seconds: a value of 30 mutes about 30 frames.
    /// </summary>
    public void SetSoundVolume()
    {
        if (global.NoSoundOnStart <= 0f)
        {
            audioS.volume = global.GeneralVolume * 0.05f;
        }
        else
        {
            audioS.volume = 0;
            global.NoSoundOnStart--;
        }
    }
}
