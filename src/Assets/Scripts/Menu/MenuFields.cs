/*
 * Declares the fields of the Menu MonoBehaviour: sounds and tuning values set in the Inspector,
 * references to menu panels, fade overlays, buttons, toggles, sliders and dropdowns for the
 * options, language and key binding screens, and state for the checkpoint and timeline displays.
 * Because Menu is partial, every other part of the class reads and writes these same fields.
 * Public fields are serialized by Unity and keep their Inspector values. Private, unmarked and
 * static fields are not serialized, so their object references stay null until code assigns them
 * at runtime.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public partial class Menu : MonoBehaviour
{
	public float SaveStatRate;

	public string TempString;
	public string lang_name;

	/// <summary>
	/// This is the only AudioSource held here. The AudioClip fields below are just assets and make
	/// no sound unless played through a source such as this one.
	/// </summary>
	public AudioSource audioS;
	public AudioClip CheatsSound;
	public AudioClip SelectSound;
	public AudioClip SliderSound;
	public float SliderSoundRate;
	public AudioClip SubmitSound;
	public AudioClip PlaySound;
	public AudioClip ToggleSound;
	public AudioClip ErrorSound;
	public AudioClip DeleteDataSound;
	public AudioClip HealthSound;
	public AudioClip SloMoSound;
	public AudioClip EnergySound;
	public AudioClip AmmoSound;
	public AudioClip BackSound;
	public AudioClip GodModeSound;
	public AudioClip GameUnlockedSound;


	/// <summary>
	/// The default access in C# is private, so these and all later unmarked fields are hidden from
	/// the Inspector unless marked with SerializeField.
	/// </summary>
	private GameObject DevPanel;
	private GameObject CheatsPanel;

	private GameObject DevButtonGO;

	/// <summary>
	/// A float field starts at 0, so this timer reads zero until something sets it.
	/// </summary>
	private float ShowDevButtonGOTimer;


	private GameObject MessageForTesters;
	private Text MessageForTestersText;
	private Text VersionText;

	private GameObject MessageForTestersName;
	private Text MessageForTestersNameText;

	private GameObject BasicBackgroundGO;

	/// <summary>
	/// The Image components are kept apart from their GameObjects below. Changing an Image color
	/// does not show or hide the object, and SetActive on the GameObject does not change the color.
	/// </summary>
	private Image BlackPanelFade;
	private Image DeathPanelFade;
	private Image PainPanelFade;
	private Image WhitePanelFade;


	private Text LoadingText;



	/// <summary>
	/// Each GameObject here is the root of one menu screen. Whether a screen shows depends on the
	/// active state of its root and of that root's parents.
	/// </summary>
	private GameObject MainMenuGO;
	private GameObject OptionsGO;
	private GameObject ThanksForPlayingGO;
	private GameObject AboutGO;
	private GameObject HowToPlayGO;
	private GameObject VideoOptionsGO;
	private GameObject LanguageOptionsGO;
	private GameObject AdvancedVideoOptionsGO;
	private GameObject QuitGameGO;
	private GameObject AudioOptionsGO;
	private GameObject KeyboardConfigGO;
	private GameObject GameOptionsGO;
	private GameObject DeleteDataGO;

	private GameObject BlackPanelFadeGO;
	private GameObject DeathPanelFadeGO;
	private GameObject PainPanelFadeGO;
	private GameObject WhitePanelFadeGO;




	private Button ResumeButton;
	private Text ResumeButtonText;
	private GameObject ResumeButtonGO;

	private Button PlayButton;
	private Text PlayButtonText;
	private Text Scene1ButtonText;
	private GameObject PlayButtonGO;

	private Button OpenOptionsButton;
	private Text OpenOptionsButtonText;

	private Button OpenDeleteDataButton;

	private Button DeleteDataButton;
	private Button DeleteDataBackButton;

	private Button QuitButton;
	private Text QuitButtonText;

	private Button QuitGameButton;
	private Text QuitGameButtonText;

	private Button QuitGameBackButton;
	private Text QuitGameBackButtonText;





	private Image HeadEyesImage;


	private Text GiveAllWeaponText;
	private Text GiveAllAmmoText;
	private Text GodModeText;
	private Text BombsText;



	// Options and graphics tab

	private Text OptionsHeaderText;
	private Text VideoOptionsHeaderText;
	private Text AudioOptionsHeaderText;
	private Text BrightnessText;
	private Text ScreenResolutionText;
	private Text FullscreenText2;
	private Text FramerateSliderText;
	private Text FOVSliderText;
	private Text AntialiasingText;
	private Text ShadowsText;
	private Text MotionBlurText;



	private Text GeneralVolumeText;




	private Text ControlsOptionsHeaderText1;
	private Text KeyboardConfigButtonText;
	private Text InvertYLookToggleText;
	private Text LookSensitivitySliderText;
	private Text LookSensitivitySliderValueText;
	private Text DifficultySliderText;
	private Text DifficultySliderValueText;


	/// <summary>
	/// Unlike the Text fields around them, these are plain strings that hold wording only. They are
	/// serialized, so their Inspector values are what the class starts with.
	/// </summary>
	public string EasyText;
	public string MediumText;
	public string HardText;

	// другие ненужные для размещения текста
	private Text GameOptionsHeaderText;


	private Text OpenLanguageOptionsButtonText;

	private Text OpenDeleteDataButtonText;

	private Text OptionsBackButtonText;

	private Text LanguageOptionsHeaderText;
	private Text LanguageOptionsBackButtonText;

	private Text VideoOptionsBackButtonText;


	private Text DeleteDataHeaderText;
	private Text DeleteDataButtonText;
	private Text DeleteDataBackButtonText;


	// thanks for playing and about
	private Text KeyboardConfigHeaderText;
	private Text ThanksForPlayingHeaderText;
	private Text ThanksForPlayingText;
	private Text ThanksForPlayingGoMenuText;

	// how to play

	private Text HowToPlayHeaderText;
	private Text HowToPlayBackText;

	// about
	private Text AboutHeaderText;
	private Text AboutBackText;
	private Text SpecialThanksText;
	private Text AuthorText;



	private Text KeyboardConfigDefaultText;
	private Text KeyboardConfigBackText;


	/// <summary>
	/// Starts as false until it is assigned.
	/// </summary>
	private bool Options;




	// для выбора разрешения экрана
	private Dropdown DropdownX;





	/// <summary>
	/// Only this slider is public and serialized. The sliders after it are static and must be found
	/// and assigned in code.
	/// </summary>
	public Slider GeneralVolumeSlider;
	/// <summary>
	/// A static field is shared by every Menu instance and outlives any single scene. After a scene
	/// unload it can refer to a destroyed Slider, which Unity reports as null, until it is
	/// reassigned.
	/// </summary>
	static Slider BrightnessSlider;
	static Slider LookSensitivitySlider;
	static Slider DifficultySlider;

	static Slider FOVSlider;
	static Text FOVSliderValueText;

	static Slider FramerateSlider;
	static Text FramerateSliderValueText;

	/// <summary>
	/// Unlike the float timers above, this counter is an int, so it only holds whole steps.
	/// </summary>
	int DelayedClosingDropdownTimer;
	/// <summary>
	/// Each option from here on pairs a Toggle with an int named after it with a leading
	/// underscore. The int is a separate value from Toggle.isOn, and both start at their defaults.
	/// </summary>
	Toggle GodModeToggle;
	int _GodMode;

	Dropdown ScreenResolutionDropdown;

	Dropdown AnisoFilteringDropdown;

	Dropdown TextureQualityDropdown;

	Dropdown ShadowQualityDropdown;

	Text VSyncText;
	Toggle VSyncToggle;
	int _VSync;

	Text AimHitText;
	Toggle AimHitToggle;
	int _AimHit;

	Text WeaponHUDText;
	Toggle WeaponHUDToggle;
	int _WeaponHUD;

	Text CameraBobText;
	Toggle CameraBobToggle;
	int _CameraBob;

	Text CameraTiltText;
	Toggle CameraTiltToggle;
	int _CameraTilt;

	Toggle MotionBlurToggle;
	Toggle AntialiasingToggle;
	Toggle SSAOToggle;
	Toggle ShadowsToggle;

	Toggle InvertYLookToggle;





	Button OpenAboutButton;
	Text OpenAboutButtonText;
	Button OpenHowToPlayButton;
	Text OpenHowToPlayButtonText;

	Button OpenLanguageOptionsButton;

	Button AdvancedVideoButton;

	Button KeyboardConfigButton;
	Button OpenAdvancedVideoOptionsButton;



	int TumblerDrawMenu;










	/// <summary>
	/// For each bindable action the Toggle is private and unserialized, while its label and value
	/// Text fields are public and can be wired in the Inspector.
	/// </summary>
	Toggle KeyForward_toggle;
	public Text KeyForward_text;
	public Text KeyForward_value;

	Toggle KeyBack_toggle;
	public Text KeyBack_text;
	public Text KeyBack_value;

	Toggle KeyLeft_toggle;
	public Text KeyLeft_text;
	public Text KeyLeft_value;

	Toggle KeyRight_toggle;
	public Text KeyRight_text;
	public Text KeyRight_value;

	Toggle KeyJump_toggle;
	public Text KeyJump_text;
	public Text KeyJump_value;

	Toggle KeyDash_toggle;
	public Text KeyDash_text;
	public Text KeyDash_value;

	Toggle KeySlowMo_toggle;
	public Text KeySlowMo_text;
	public Text KeySlowMo_value;

	Toggle KeyFlashlight_toggle;
	public Text KeyFlashlight_text;
	public Text KeyFlashlight_value;



	Toggle KeyWeapon1_toggle;
	public Text KeyWeapon1_text;
	public Text KeyWeapon1_value;
	Toggle KeyWeapon2_toggle;
	public Text KeyWeapon2_text;
	public Text KeyWeapon2_value;
	Toggle KeyWeapon3_toggle;
	public Text KeyWeapon3_text;
	public Text KeyWeapon3_value;
	Toggle KeyWeapon4_toggle;
	public Text KeyWeapon4_text;
	public Text KeyWeapon4_value;
	Toggle KeyWeapon5_toggle;
	public Text KeyWeapon5_text;
	public Text KeyWeapon5_value;
	Toggle KeyWeapon6_toggle;
	public Text KeyWeapon6_text;
	public Text KeyWeapon6_value;
	Toggle KeyWeapon7_toggle;
	public Text KeyWeapon7_text;
	public Text KeyWeapon7_value;
	Toggle KeyWeapon8_toggle;
	public Text KeyWeapon8_text;
	public Text KeyWeapon8_value;
	Toggle KeyWeapon9_toggle;
	public Text KeyWeapon9_text;
	public Text KeyWeapon9_value;
	Toggle KeyWeapon10_toggle;
	public Text KeyWeapon10_text;
	public Text KeyWeapon10_value;

	Toggle KeyAction_toggle;
	public Text KeyAction_text;
	public Text KeyAction_value;
	Toggle KeyAttack1_toggle;
	public Text KeyAttack1_text;
	public Text KeyAttack1_value;
	Toggle KeyAttack2_toggle;
	public Text KeyAttack2_text;
	public Text KeyAttack2_value;

	public Image InputBlackPanel;
	/// <summary>
	/// This string is static, so every Menu instance sees one shared value.
	/// </summary>
	static string PressKeyText;

	/// <summary>
	/// A field named value is hidden by the implicit value parameter inside any property setter or
	/// event accessor of this class. In those places it can only be reached as this.value.
	/// </summary>
	string value;


	bool OneTimePlaySoundSlowMoOff;





	/// <summary>
	/// There are ten language marker images, one per language option.
	/// </summary>
	Image Russian_button_chek;
	Image English_button_chek;
	Image Belarusian_button_chek;
	Image Spanish_button_chek;
	Image Turkish_button_chek;
	Image French_button_chek;
	Image Italian_button_chek;
	Image Polish_button_chek;
	Image ChineseSimplified_button_chek;
	Image Ukrainian_button_chek;



	/// <summary>
	/// The timeline uses one base image plus thirty-two marker images numbered 0 to 31.
	/// </summary>
	Image TimelineImage;
	Image TimelineSlider0;
	Image TimelineSlider1;
	Image TimelineSlider2;
	Image TimelineSlider3;
	Image TimelineSlider4;
	Image TimelineSlider5;
	Image TimelineSlider6;
	Image TimelineSlider7;
	Image TimelineSlider8;
	Image TimelineSlider9;
	Image TimelineSlider10;
	Image TimelineSlider11;
	Image TimelineSlider12;
	Image TimelineSlider13;
	Image TimelineSlider14;
	Image TimelineSlider15;
	Image TimelineSlider16;
	Image TimelineSlider17;
	Image TimelineSlider18;
	Image TimelineSlider19;
	Image TimelineSlider20;
	Image TimelineSlider21;
	Image TimelineSlider22;
	Image TimelineSlider23;
	Image TimelineSlider24;
	Image TimelineSlider25;
	Image TimelineSlider26;
	Image TimelineSlider27;
	Image TimelineSlider28;
	Image TimelineSlider29;
	Image TimelineSlider30;
	Image TimelineSlider31;



	/// <summary>
	/// Checkpoint labels exist for 10, 20 and 30. The locked and unlocked groups below add a
	/// fourth, 31.
	/// </summary>
	Text CheckpointText10;
	Text CheckpointText20;
	Text CheckpointText30;


	Text CheckpointLocked10Text;
	/// <summary>
	/// Each alpha float starts at 0. As a Color alpha, 0 is fully transparent and 1 is opaque.
	/// </summary>
	float CheckpointLocked10TextAlpha;
	GameObject CheckpointLocked10GO;

	Text CheckpointLocked20Text;
	float CheckpointLocked20TextAlpha;
	GameObject CheckpointLocked20GO;

	Text CheckpointLocked30Text;
	float CheckpointLocked30TextAlpha;
	GameObject CheckpointLocked30GO;

	Text CheckpointLocked31Text;
	float CheckpointLocked31TextAlpha;
	GameObject CheckpointLocked31GO;




	/// <summary>
	/// The unlocked groups list their fields in a different order from the locked ones, but each
	/// still holds an alpha, a Text and a GameObject for the same checkpoint.
	/// </summary>
	float CheckpointUnlocked10TextAlpha;
	Text CheckpointUnlocked10Text;
	GameObject CheckpointUnlocked10GO;

	float CheckpointUnlocked20TextAlpha;
	Text CheckpointUnlocked20Text;
	GameObject CheckpointUnlocked20GO;

	float CheckpointUnlocked30TextAlpha;
	Text CheckpointUnlocked30Text;
	GameObject CheckpointUnlocked30GO;

	float CheckpointUnlocked31TextAlpha;
	Text CheckpointUnlocked31Text;
	GameObject CheckpointUnlocked31GO;


	/// <summary>
	/// Image reference that stays null until assigned, since it is not serialized.
	/// </summary>
	Image PiratScullImage;

	string JDate;
	/// <summary>
	/// UnityEngine.WWW downloads asynchronously. Its text and error are only meaningful after
	/// isDone is true or the request has been yielded on in a coroutine.
	/// </summary>
	WWW www;
}
