/*
 * Runs once when the menu object starts. It first fills the Menu class's scene references, each by
 * looking up a UI object by its literal name with GameObject.Find and usually chaining
 * GetComponent. It then creates the save folder, requests and loads the saved statistics,
 * figurines, options and progress, applies the language and options, and draws the menu.
 * GameObject.Find only returns active objects, so every named object must exist and be active in
 * the scene when Start runs. If one is missing, the chained GetComponent call throws a
 * NullReferenceException and the rest of Start is skipped. The lookups come first so that the
 * load, language and drawing calls at the end run with every reference already assigned.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

public partial class Menu : MonoBehaviour
{
    /// <summary>
    /// Unity calls Start once for this component, before its first Update. All assignments below
    /// depend on the scene's object names matching these string literals exactly, including case.
    /// </summary>
    private void Start()
    {
        // The version label is looked up and filled with a literal string, so the shown version
        // changes only by editing this line.
        VersionText = UnityEngine.GameObject.Find("VersionText").GetComponent<UnityEngine.UI.Text>();
        VersionText.text = "v 1.441";
        // In a custom .NET format, '/' is replaced by the current culture's date separator, so the
        // separator characters in JDate follow the system locale. The result is then compared as
        // plain text just below.
        JDate = System.DateTime.Now.ToString("yyyy/MM/dd");
        // print is MonoBehaviour's shorthand for Debug.Log, so the date string goes to the Unity
        // log.
        print("JDate " + JDate);
        // Plain string equality against four fixed date strings. A match sets @global.Jack false,
        // and any other string sets it true. The @ prefix lets a class named global be used as an
        // identifier.
        if (JDate == "2020.10.27" || JDate == "2020.10.28" || JDate == "2020.10.29" || JDate == "2020.10.30")
        {
            @global.Jack = false;
        }
        else
        {
            @global.Jack = true;
        }
        @global.Jack = false;
        // audioS is not assigned anywhere in this method, so it must already hold a reference when
        // Start runs, or this line throws. Its volume is set to zero again near the end of Start.
        audioS.volume = 0f;
        // Logs the per-user data folder, which is the base path for the saves directory created
        // further down.
        Debug.Log(Application.persistentDataPath);
        PiratScullImage = UnityEngine.GameObject.Find("PiratScullImage").GetComponent<UnityEngine.UI.Image>();
        // The skull image's visibility follows the value of @global.Jack at this point, after the
        // flag's last assignment above.
        if (@global.Jack == true)
        {
            PiratScullImage.enabled = true;
        }
        else
        {
            PiratScullImage.enabled = false;
        }

        // Only the Image component is kept for the head-eyes object, so code that wants to hide it
        // works through the component rather than the GameObject.
        HeadEyesImage = UnityEngine.GameObject.Find("HeadEyesImage").GetComponent<UnityEngine.UI.Image>();

        // Text labels for the four cheat entries, found by name like every other field here.
        // Renaming one of these objects in the scene breaks Start at this line.
        GiveAllWeaponText = UnityEngine.GameObject.Find("GiveAllWeaponText").GetComponent<Text>();
        GiveAllAmmoText = UnityEngine.GameObject.Find("GiveAllAmmoText").GetComponent<Text>();
        GodModeText = UnityEngine.GameObject.Find("GodModeText").GetComponent<Text>();
        BombsText = UnityEngine.GameObject.Find("BombsText").GetComponent<Text>();




        // The timeline background plus 32 slider images numbered 0 through 31, each held in its
        // own field. Adding a segment needs a new scene object with the matching name, a new field
        // and a new lookup line. There is no array or loop to extend.
        TimelineImage = UnityEngine.GameObject.Find("TimelineImage").GetComponent<UnityEngine.UI.Image>();
        TimelineSlider0 = UnityEngine.GameObject.Find("TimelineSlider0").GetComponent<UnityEngine.UI.Image>();
        TimelineSlider1 = UnityEngine.GameObject.Find("TimelineSlider1").GetComponent<UnityEngine.UI.Image>();
        TimelineSlider2 = UnityEngine.GameObject.Find("TimelineSlider2").GetComponent<UnityEngine.UI.Image>();
        TimelineSlider3 = UnityEngine.GameObject.Find("TimelineSlider3").GetComponent<UnityEngine.UI.Image>();
        TimelineSlider4 = UnityEngine.GameObject.Find("TimelineSlider4").GetComponent<UnityEngine.UI.Image>();
        TimelineSlider5 = UnityEngine.GameObject.Find("TimelineSlider5").GetComponent<UnityEngine.UI.Image>();
        TimelineSlider6 = UnityEngine.GameObject.Find("TimelineSlider6").GetComponent<UnityEngine.UI.Image>();
        TimelineSlider7 = UnityEngine.GameObject.Find("TimelineSlider7").GetComponent<UnityEngine.UI.Image>();
        TimelineSlider8 = UnityEngine.GameObject.Find("TimelineSlider8").GetComponent<UnityEngine.UI.Image>();
        TimelineSlider9 = UnityEngine.GameObject.Find("TimelineSlider9").GetComponent<UnityEngine.UI.Image>();
        TimelineSlider10 = UnityEngine.GameObject.Find("TimelineSlider10").GetComponent<UnityEngine.UI.Image>();
        TimelineSlider11 = UnityEngine.GameObject.Find("TimelineSlider11").GetComponent<UnityEngine.UI.Image>();
        TimelineSlider12 = UnityEngine.GameObject.Find("TimelineSlider12").GetComponent<UnityEngine.UI.Image>();
        TimelineSlider13 = UnityEngine.GameObject.Find("TimelineSlider13").GetComponent<UnityEngine.UI.Image>();
        TimelineSlider14 = UnityEngine.GameObject.Find("TimelineSlider14").GetComponent<UnityEngine.UI.Image>();
        TimelineSlider15 = UnityEngine.GameObject.Find("TimelineSlider15").GetComponent<UnityEngine.UI.Image>();
        TimelineSlider16 = UnityEngine.GameObject.Find("TimelineSlider16").GetComponent<UnityEngine.UI.Image>();
        TimelineSlider17 = UnityEngine.GameObject.Find("TimelineSlider17").GetComponent<UnityEngine.UI.Image>();
        TimelineSlider18 = UnityEngine.GameObject.Find("TimelineSlider18").GetComponent<UnityEngine.UI.Image>();
        TimelineSlider19 = UnityEngine.GameObject.Find("TimelineSlider19").GetComponent<UnityEngine.UI.Image>();
        TimelineSlider20 = UnityEngine.GameObject.Find("TimelineSlider20").GetComponent<UnityEngine.UI.Image>();
        TimelineSlider21 = UnityEngine.GameObject.Find("TimelineSlider21").GetComponent<UnityEngine.UI.Image>();
        TimelineSlider22 = UnityEngine.GameObject.Find("TimelineSlider22").GetComponent<UnityEngine.UI.Image>();
        TimelineSlider23 = UnityEngine.GameObject.Find("TimelineSlider23").GetComponent<UnityEngine.UI.Image>();
        TimelineSlider24 = UnityEngine.GameObject.Find("TimelineSlider24").GetComponent<UnityEngine.UI.Image>();
        TimelineSlider25 = UnityEngine.GameObject.Find("TimelineSlider25").GetComponent<UnityEngine.UI.Image>();
        TimelineSlider26 = UnityEngine.GameObject.Find("TimelineSlider26").GetComponent<UnityEngine.UI.Image>();
        TimelineSlider27 = UnityEngine.GameObject.Find("TimelineSlider27").GetComponent<UnityEngine.UI.Image>();
        TimelineSlider28 = UnityEngine.GameObject.Find("TimelineSlider28").GetComponent<UnityEngine.UI.Image>();
        TimelineSlider29 = UnityEngine.GameObject.Find("TimelineSlider29").GetComponent<UnityEngine.UI.Image>();
        TimelineSlider30 = UnityEngine.GameObject.Find("TimelineSlider30").GetComponent<UnityEngine.UI.Image>();
        TimelineSlider31 = UnityEngine.GameObject.Find("TimelineSlider31").GetComponent<UnityEngine.UI.Image>();


        // Labels for checkpoints 10, 20 and 30, then "locked" labels for 10, 20, 30 and 31.
        // Checkpoint 31 has a locked label but no plain CheckpointText label.
        CheckpointText10 = UnityEngine.GameObject.Find("CheckpointText10").GetComponent<UnityEngine.UI.Text>();
        CheckpointText20 = UnityEngine.GameObject.Find("CheckpointText20").GetComponent<UnityEngine.UI.Text>();
        CheckpointText30 = UnityEngine.GameObject.Find("CheckpointText30").GetComponent<UnityEngine.UI.Text>();
        CheckpointLocked10Text = UnityEngine.GameObject.Find("CheckpointLocked10Text").GetComponent<UnityEngine.UI.Text>();
        CheckpointLocked20Text = UnityEngine.GameObject.Find("CheckpointLocked20Text").GetComponent<UnityEngine.UI.Text>();
        CheckpointLocked30Text = UnityEngine.GameObject.Find("CheckpointLocked30Text").GetComponent<UnityEngine.UI.Text>();
        CheckpointLocked31Text = UnityEngine.GameObject.Find("CheckpointLocked31Text").GetComponent<UnityEngine.UI.Text>();

        // The unlocked checkpoint buttons are kept as whole GameObjects, while their labels just
        // below are kept as Text components. The two sets use separate scene names, so a button
        // and its label are looked up independently.
        CheckpointUnlocked10GO = UnityEngine.GameObject.Find("CheckpointUnlocked10Button");
        CheckpointUnlocked20GO = UnityEngine.GameObject.Find("CheckpointUnlocked20Button");
        CheckpointUnlocked30GO = UnityEngine.GameObject.Find("CheckpointUnlocked30Button");
        CheckpointUnlocked31GO = UnityEngine.GameObject.Find("CheckpointUnlocked31Button");
        CheckpointUnlocked10Text = UnityEngine.GameObject.Find("CheckpointUnlocked10Text").GetComponent<UnityEngine.UI.Text>();
        CheckpointUnlocked20Text = UnityEngine.GameObject.Find("CheckpointUnlocked20Text").GetComponent<UnityEngine.UI.Text>();
        CheckpointUnlocked30Text = UnityEngine.GameObject.Find("CheckpointUnlocked30Text").GetComponent<UnityEngine.UI.Text>();
        CheckpointUnlocked31Text = UnityEngine.GameObject.Find("CheckpointUnlocked31Text").GetComponent<UnityEngine.UI.Text>();

        // The locked buttons mirror the unlocked ones for the same four checkpoints, 10, 20, 30
        // and 31, again stored as GameObjects.
        CheckpointLocked10GO = UnityEngine.GameObject.Find("CheckpointLocked10Button");
        CheckpointLocked20GO = UnityEngine.GameObject.Find("CheckpointLocked20Button");
        CheckpointLocked30GO = UnityEngine.GameObject.Find("CheckpointLocked30Button");
        CheckpointLocked31GO = UnityEngine.GameObject.Find("CheckpointLocked31Button");
        // One check-mark Image for each of the ten language buttons. A new language needs both a
        // scene object with this naming pattern and a field and line here.
        Russian_button_chek = UnityEngine.GameObject.Find("Russian_button_chek").GetComponent<UnityEngine.UI.Image>();
        English_button_chek = UnityEngine.GameObject.Find("English_button_chek").GetComponent<UnityEngine.UI.Image>();
        Belarusian_button_chek = UnityEngine.GameObject.Find("Belarusian_button_chek").GetComponent<UnityEngine.UI.Image>();
        Spanish_button_chek = UnityEngine.GameObject.Find("Spanish_button_chek").GetComponent<UnityEngine.UI.Image>();
        Turkish_button_chek = UnityEngine.GameObject.Find("Turkish_button_chek").GetComponent<UnityEngine.UI.Image>();
        French_button_chek = UnityEngine.GameObject.Find("French_button_chek").GetComponent<UnityEngine.UI.Image>();
        Italian_button_chek = UnityEngine.GameObject.Find("Italian_button_chek").GetComponent<UnityEngine.UI.Image>();
        ChineseSimplified_button_chek = UnityEngine.GameObject.Find("ChineseSimplified_button_chek").GetComponent<UnityEngine.UI.Image>();
        Polish_button_chek = UnityEngine.GameObject.Find("Polish_button_chek").GetComponent<UnityEngine.UI.Image>();
        Ukrainian_button_chek = UnityEngine.GameObject.Find("Ukrainian_button_chek").GetComponent<UnityEngine.UI.Image>();


        // Twenty-one key-binding toggles: nine for movement and actions, ten weapon slots numbered
        // 1 to 10, and two attack keys. Only the first nine get matching _text labels further
        // down.
        KeyForward_toggle = UnityEngine.GameObject.Find("KeyForward_toggle").GetComponent<UnityEngine.UI.Toggle>();
        KeyBack_toggle = UnityEngine.GameObject.Find("KeyBack_toggle").GetComponent<UnityEngine.UI.Toggle>();
        KeyLeft_toggle = UnityEngine.GameObject.Find("KeyLeft_toggle").GetComponent<UnityEngine.UI.Toggle>();
        KeyRight_toggle = UnityEngine.GameObject.Find("KeyRight_toggle").GetComponent<UnityEngine.UI.Toggle>();
        KeyJump_toggle = UnityEngine.GameObject.Find("KeyJump_toggle").GetComponent<UnityEngine.UI.Toggle>();
        KeyDash_toggle = UnityEngine.GameObject.Find("KeyDash_toggle").GetComponent<UnityEngine.UI.Toggle>();
        KeySlowMo_toggle = UnityEngine.GameObject.Find("KeySlowMo_toggle").GetComponent<UnityEngine.UI.Toggle>();
        KeyFlashlight_toggle = UnityEngine.GameObject.Find("KeyFlashlight_toggle").GetComponent<UnityEngine.UI.Toggle>();
        KeyAction_toggle = UnityEngine.GameObject.Find("KeyAction_toggle").GetComponent<UnityEngine.UI.Toggle>();
        KeyWeapon1_toggle = UnityEngine.GameObject.Find("KeyWeapon1_toggle").GetComponent<UnityEngine.UI.Toggle>();
        KeyWeapon2_toggle = UnityEngine.GameObject.Find("KeyWeapon2_toggle").GetComponent<UnityEngine.UI.Toggle>();
        KeyWeapon3_toggle = UnityEngine.GameObject.Find("KeyWeapon3_toggle").GetComponent<UnityEngine.UI.Toggle>();
        KeyWeapon4_toggle = UnityEngine.GameObject.Find("KeyWeapon4_toggle").GetComponent<UnityEngine.UI.Toggle>();
        KeyWeapon5_toggle = UnityEngine.GameObject.Find("KeyWeapon5_toggle").GetComponent<UnityEngine.UI.Toggle>();
        KeyWeapon6_toggle = UnityEngine.GameObject.Find("KeyWeapon6_toggle").GetComponent<UnityEngine.UI.Toggle>();
        KeyWeapon7_toggle = UnityEngine.GameObject.Find("KeyWeapon7_toggle").GetComponent<UnityEngine.UI.Toggle>();
        KeyWeapon8_toggle = UnityEngine.GameObject.Find("KeyWeapon8_toggle").GetComponent<UnityEngine.UI.Toggle>();
        KeyWeapon9_toggle = UnityEngine.GameObject.Find("KeyWeapon9_toggle").GetComponent<UnityEngine.UI.Toggle>();
        KeyWeapon10_toggle = UnityEngine.GameObject.Find("KeyWeapon10_toggle").GetComponent<UnityEngine.UI.Toggle>();

        KeyAttack1_toggle = UnityEngine.GameObject.Find("KeyAttack1_toggle").GetComponent<UnityEngine.UI.Toggle>();
        KeyAttack2_toggle = UnityEngine.GameObject.Find("KeyAttack2_toggle").GetComponent<UnityEngine.UI.Toggle>();


        // PressKeyText gets its literal value here, before load_language and Set_language run at
        // the end of Start.
        PressKeyText = "press key";
        OpenAboutButton = UnityEngine.GameObject.Find("OpenAboutButton").GetComponent<UnityEngine.UI.Button>();
        OpenAboutButtonText = UnityEngine.GameObject.Find("OpenAboutButtonText").GetComponent<Text>();

        OpenHowToPlayButton = UnityEngine.GameObject.Find("OpenHowToPlayButton").GetComponent<UnityEngine.UI.Button>();
        OpenHowToPlayButtonText = UnityEngine.GameObject.Find("OpenHowToPlayButtonText").GetComponent<Text>();

        OpenLanguageOptionsButton = UnityEngine.GameObject.Find("OpenLanguageOptionsButton").GetComponent<UnityEngine.UI.Button>();
        OpenLanguageOptionsButtonText = UnityEngine.GameObject.Find("OpenLanguageOptionsButtonText").GetComponent<Text>();
        // AdvancedVideoButton looks up the same scene name, OpenAdvancedVideoOptionsButton, as the
        // field assigned further down, so both fields hold the same Button component.
        AdvancedVideoButton = UnityEngine.GameObject.Find("OpenAdvancedVideoOptionsButton").GetComponent<UnityEngine.UI.Button>();
        OpenOptionsButton = UnityEngine.GameObject.Find("OpenOptionsButton").GetComponent<UnityEngine.UI.Button>();
        OpenOptionsButtonText = UnityEngine.GameObject.Find("OpenOptionsButtonText").GetComponent<Text>();
        HowToPlayHeaderText = UnityEngine.GameObject.Find("HowToPlayHeaderText").GetComponent<Text>();
        HowToPlayBackText = UnityEngine.GameObject.Find("HowToPlayBackText").GetComponent<Text>();
        AboutHeaderText = UnityEngine.GameObject.Find("AboutHeaderText").GetComponent<Text>();
        AboutBackText = UnityEngine.GameObject.Find("AboutBackText").GetComponent<Text>();
        SpecialThanksText = UnityEngine.GameObject.Find("SpecialThanksText").GetComponent<Text>();
        AuthorText = UnityEngine.GameObject.Find("AuthorText").GetComponent<Text>();
        OptionsHeaderText = UnityEngine.GameObject.Find("OptionsHeaderText").GetComponent<Text>();
        VideoOptionsHeaderText = UnityEngine.GameObject.Find("VideoOptionsHeaderText").GetComponent<Text>();
        AudioOptionsHeaderText = UnityEngine.GameObject.Find("AudioOptionsHeaderText").GetComponent<Text>();

        // Video-option labels for brightness, resolution and fullscreen. Their slider, dropdown
        // and toggle controls are looked up separately, further down.
        BrightnessText = UnityEngine.GameObject.Find("BrightnessText").GetComponent<Text>();
        ScreenResolutionText = UnityEngine.GameObject.Find("ScreenResolutionText").GetComponent<Text>();
        FullscreenText2 = UnityEngine.GameObject.Find("FullscreenText2").GetComponent<Text>();

        FramerateSliderText = UnityEngine.GameObject.Find("FramerateSliderText").GetComponent<Text>();
        FOVSliderText = UnityEngine.GameObject.Find("FOVSliderText").GetComponent<Text>();
        AntialiasingText = UnityEngine.GameObject.Find("AntialiasingText").GetComponent<Text>();
        MotionBlurText = UnityEngine.GameObject.Find("MotionBlurText").GetComponent<Text>();
        ShadowsText = UnityEngine.GameObject.Find("ShadowsText").GetComponent<Text>();
        ControlsOptionsHeaderText1 = UnityEngine.GameObject.Find("ControlsOptionsHeaderText1").GetComponent<Text>();
        GeneralVolumeText = UnityEngine.GameObject.Find("GeneralVolumeText").GetComponent<Text>();
        //controller
        KeyboardConfigButtonText = UnityEngine.GameObject.Find("KeyboardConfigButtonText").GetComponent<Text>();
        // Controller-related labels. The two ValueText fields are separate Text objects from the
        // slider captions, so a slider's caption and its shown number are different components.
        InvertYLookToggleText = UnityEngine.GameObject.Find("InvertYLookToggleText").GetComponent<Text>();
        LookSensitivitySliderText = UnityEngine.GameObject.Find("LookSensitivitySliderText").GetComponent<Text>();
        LookSensitivitySliderValueText = UnityEngine.GameObject.Find("LookSensitivitySliderValueText").GetComponent<Text>();
        DifficultySliderText = UnityEngine.GameObject.Find("DifficultySliderText").GetComponent<Text>();
        DifficultySliderValueText = UnityEngine.GameObject.Find("DifficultySliderValueText").GetComponent<Text>();
        //game
        GameOptionsHeaderText = UnityEngine.GameObject.Find("GameOptionsHeaderText").GetComponent<Text>();
        OpenLanguageOptionsButtonText = UnityEngine.GameObject.Find("OpenLanguageOptionsButtonText").GetComponent<Text>();
        // Texts for the game-options and language panels, the delete-data panel and the
        // keyboard-config panel come next. They are all plain Text lookups.
        OpenDeleteDataButtonText = UnityEngine.GameObject.Find("OpenDeleteDataButtonText").GetComponent<Text>();
        OptionsBackButtonText = UnityEngine.GameObject.Find("OptionsBackButtonText").GetComponent<Text>();
        LanguageOptionsHeaderText = UnityEngine.GameObject.Find("LanguageOptionsHeaderText").GetComponent<Text>();
        LanguageOptionsBackButtonText = UnityEngine.GameObject.Find("LanguageOptionsBackButtonText").GetComponent<Text>();
        VideoOptionsBackButtonText = UnityEngine.GameObject.Find("VideoOptionsBackButtonText").GetComponent<Text>();
        DeleteDataHeaderText = UnityEngine.GameObject.Find("DeleteDataHeaderText").GetComponent<Text>();
        DeleteDataButtonText = UnityEngine.GameObject.Find("DeleteDataButtonText").GetComponent<Text>();
        DeleteDataBackButtonText = UnityEngine.GameObject.Find("DeleteDataBackButtonText").GetComponent<Text>();
        KeyboardConfigHeaderText = UnityEngine.GameObject.Find("KeyboardConfigHeaderText").GetComponent<Text>();
        // Labels for the nine movement and action bindings. The weapon and attack toggles have no
        // matching label looked up here.
        KeyForward_text = UnityEngine.GameObject.Find("KeyForward_text").GetComponent<Text>();
        KeyBack_text = UnityEngine.GameObject.Find("KeyBack_text").GetComponent<Text>();
        KeyLeft_text = UnityEngine.GameObject.Find("KeyLeft_text").GetComponent<Text>();
        KeyRight_text = UnityEngine.GameObject.Find("KeyRight_text").GetComponent<Text>();
        KeyJump_text = UnityEngine.GameObject.Find("KeyJump_text").GetComponent<Text>();
        KeyDash_text = UnityEngine.GameObject.Find("KeyDash_text").GetComponent<Text>();
        KeySlowMo_text = UnityEngine.GameObject.Find("KeySlowMo_text").GetComponent<Text>();
        KeyFlashlight_text = UnityEngine.GameObject.Find("KeyFlashlight_text").GetComponent<Text>();
        KeyAction_text = UnityEngine.GameObject.Find("KeyAction_text").GetComponent<Text>();
        KeyboardConfigDefaultText = UnityEngine.GameObject.Find("KeyboardConfigDefaultText").GetComponent<Text>();
        KeyboardConfigBackText = UnityEngine.GameObject.Find("KeyboardConfigBackText").GetComponent<Text>();
        // The delete-data controls are held as Button components, separate from their Text labels.
        OpenDeleteDataButton = UnityEngine.GameObject.Find("OpenDeleteDataButton").GetComponent<UnityEngine.UI.Button>();
        DeleteDataButton = UnityEngine.GameObject.Find("DeleteDataButton").GetComponent<UnityEngine.UI.Button>();
        DeleteDataBackButton = UnityEngine.GameObject.Find("DeleteDataBackButton").GetComponent<UnityEngine.UI.Button>();

        DeleteDataButtonText = UnityEngine.GameObject.Find("DeleteDataButtonText").GetComponent<UnityEngine.UI.Text>();


        // The quit flow has three buttons: one that opens the quit panel, one that confirms, and a
        // back button. Each has its own label.
        QuitButton = UnityEngine.GameObject.Find("QuitButton").GetComponent<UnityEngine.UI.Button>();
        QuitButtonText = UnityEngine.GameObject.Find("QuitButtonText").GetComponent<Text>();
        QuitGameButton = UnityEngine.GameObject.Find("QuitGameButton").GetComponent<UnityEngine.UI.Button>();
        QuitGameButtonText = UnityEngine.GameObject.Find("QuitGameButtonText").GetComponent<Text>();
        QuitGameBackButton = UnityEngine.GameObject.Find("QuitGameBackButton").GetComponent<UnityEngine.UI.Button>();
        QuitGameBackButtonText = UnityEngine.GameObject.Find("QuitGameBackButtonText").GetComponent<Text>();
        KeyboardConfigButton = UnityEngine.GameObject.Find("KeyboardConfigButton").GetComponent<UnityEngine.UI.Button>();

        OpenAdvancedVideoOptionsButton = UnityEngine.GameObject.Find("OpenAdvancedVideoOptionsButton").GetComponent<UnityEngine.UI.Button>();
        // DevPanel and CheatsPanel are stored only as GameObjects. Like every lookup here, they
        // must be active at Start or these fields stay null; these two lines use no GetComponent,
        // so no exception is thrown at this point.
        DevPanel = UnityEngine.GameObject.Find("DevPanel");
        CheatsPanel = UnityEngine.GameObject.Find("CheatsPanel");
        //MessageForTesters
        MessageForTesters = UnityEngine.GameObject.Find("MessageForTesters");
        // The tester message object is held twice, as a GameObject and as its Text component, by
        // two Find calls with the same name. The name label below is handled the same way.
        MessageForTestersText = UnityEngine.GameObject.Find("MessageForTesters").GetComponent<Text>();
        MessageForTestersName = UnityEngine.GameObject.Find("MessageForTestersName");
        MessageForTestersNameText = UnityEngine.GameObject.Find("MessageForTestersName").GetComponent<Text>();


        // Top-level panels are stored as GameObjects. Find skips inactive objects, so each panel
        // has to be active in the scene when Start runs, even if it is meant to be hidden at
        // first.
        DevButtonGO = UnityEngine.GameObject.Find("DevButton");
        BasicBackgroundGO = UnityEngine.GameObject.Find("BasicBackground");
        MainMenuGO = UnityEngine.GameObject.Find("MainMenu");
        OptionsGO = UnityEngine.GameObject.Find("Options");

        // The ThanksForPlaying panel and its three text labels.
        ThanksForPlayingGO = UnityEngine.GameObject.Find("ThanksForPlaying");
        ThanksForPlayingText = UnityEngine.GameObject.Find("ThanksForPlayingText").GetComponent<Text>();
        ThanksForPlayingGoMenuText = UnityEngine.GameObject.Find("ThanksForPlayingGoMenuText").GetComponent<Text>();
        ThanksForPlayingHeaderText = UnityEngine.GameObject.Find("ThanksForPlayingHeaderText").GetComponent<Text>();

        // The remaining sub-panels, each found by its own name. A panel that starts inactive in
        // the scene leaves its field null.
        AboutGO = UnityEngine.GameObject.Find("About");
        HowToPlayGO = UnityEngine.GameObject.Find("HowToPlay");
        LanguageOptionsGO = UnityEngine.GameObject.Find("LanguageOptions");
        VideoOptionsGO = UnityEngine.GameObject.Find("VideoOptions");
        AdvancedVideoOptionsGO = UnityEngine.GameObject.Find("AdvancedVideoOptions");
        AudioOptionsGO = UnityEngine.GameObject.Find("AudioOptions");
        KeyboardConfigGO = UnityEngine.GameObject.Find("KeyboardConfig");
        GameOptionsGO = UnityEngine.GameObject.Find("GameOptions");
        DeleteDataGO = UnityEngine.GameObject.Find("DeleteData");
        QuitGameGO = UnityEngine.GameObject.Find("QuitGame");

        // Each of the four full-screen fade panels is kept as both an Image and a GameObject, with
        // two Find calls per name. The Image gives access to its color, the GameObject to its
        // active state.
        BlackPanelFade = UnityEngine.GameObject.Find("BlackPanelFade").GetComponent<UnityEngine.UI.Image>();
        BlackPanelFadeGO = UnityEngine.GameObject.Find("BlackPanelFade");

        PainPanelFade = UnityEngine.GameObject.Find("PainPanelFade").GetComponent<UnityEngine.UI.Image>();
        PainPanelFadeGO = UnityEngine.GameObject.Find("PainPanelFade");

        WhitePanelFade = UnityEngine.GameObject.Find("WhitePanelFade").GetComponent<UnityEngine.UI.Image>();
        WhitePanelFadeGO = UnityEngine.GameObject.Find("WhitePanelFade");

        DeathPanelFade = UnityEngine.GameObject.Find("DeathPanelFade").GetComponent<UnityEngine.UI.Image>();
        DeathPanelFadeGO = UnityEngine.GameObject.Find("DeathPanelFade");

        LoadingText = UnityEngine.GameObject.Find("LoadingText").GetComponent<Text>();

        // Option sliders. FOV and framerate each have a separate value label looked up next to the
        // slider.
        LookSensitivitySlider = UnityEngine.GameObject.Find("LookSensitivitySlider").GetComponent<UnityEngine.UI.Slider>();
        DifficultySlider = UnityEngine.GameObject.Find("DifficultySlider").GetComponent<UnityEngine.UI.Slider>();
        GeneralVolumeSlider = UnityEngine.GameObject.Find("GeneralVolumeSlider").GetComponent<UnityEngine.UI.Slider>();
        FOVSlider = UnityEngine.GameObject.Find("FOVSlider").GetComponent<UnityEngine.UI.Slider>();
        FOVSliderValueText = UnityEngine.GameObject.Find("FOVSliderValueText").GetComponent<UnityEngine.UI.Text>();
        FramerateSlider = UnityEngine.GameObject.Find("FramerateSlider").GetComponent<UnityEngine.UI.Slider>();
        FramerateSliderValueText = UnityEngine.GameObject.Find("FramerateSliderValueText").GetComponent<UnityEngine.UI.Text>();

        BrightnessSlider = UnityEngine.GameObject.Find("BrightnessSlider").GetComponent<UnityEngine.UI.Slider>();
        // Legacy UnityEngine.UI dropdowns, not TextMeshPro ones, even though TMPro is imported.
        // The component types must match what is in the scene, or GetComponent returns null.
        ScreenResolutionDropdown = UnityEngine.GameObject.Find("ScreenResolutionDropdown").GetComponent<UnityEngine.UI.Dropdown>();
        AnisoFilteringDropdown = UnityEngine.GameObject.Find("AnisoFilteringDropdown").GetComponent<UnityEngine.UI.Dropdown>();
        TextureQualityDropdown = UnityEngine.GameObject.Find("TextureQualityDropdown").GetComponent<UnityEngine.UI.Dropdown>();
        ShadowQualityDropdown = UnityEngine.GameObject.Find("ShadowQualityDropdown").GetComponent<UnityEngine.UI.Dropdown>();

        // Option toggles. Some are paired with a Text label looked up on the next line, while
        // others, such as SSAOToggle, are looked up alone.
        VSyncToggle = UnityEngine.GameObject.Find("VSyncToggle").GetComponent<UnityEngine.UI.Toggle>();
        VSyncText = UnityEngine.GameObject.Find("VSyncText").GetComponent<UnityEngine.UI.Text>();
        AimHitToggle = UnityEngine.GameObject.Find("AimHitToggle").GetComponent<UnityEngine.UI.Toggle>();
        AimHitText = UnityEngine.GameObject.Find("AimHitText").GetComponent<UnityEngine.UI.Text>();
        WeaponHUDToggle = UnityEngine.GameObject.Find("WeaponHUDToggle").GetComponent<UnityEngine.UI.Toggle>();
        WeaponHUDText = UnityEngine.GameObject.Find("WeaponHUDText").GetComponent<UnityEngine.UI.Text>();
        CameraBobToggle = UnityEngine.GameObject.Find("CameraBobToggle").GetComponent<UnityEngine.UI.Toggle>();
        CameraBobText = UnityEngine.GameObject.Find("CameraBobText").GetComponent<UnityEngine.UI.Text>();
        CameraTiltToggle = UnityEngine.GameObject.Find("CameraTiltToggle").GetComponent<UnityEngine.UI.Toggle>();
        CameraTiltText = UnityEngine.GameObject.Find("CameraTiltText").GetComponent<UnityEngine.UI.Text>();
        MotionBlurToggle = UnityEngine.GameObject.Find("MotionBlurToggle").GetComponent<UnityEngine.UI.Toggle>();
        AntialiasingToggle = UnityEngine.GameObject.Find("AntialiasingToggle").GetComponent<UnityEngine.UI.Toggle>();
        SSAOToggle = UnityEngine.GameObject.Find("SSAOToggle").GetComponent<UnityEngine.UI.Toggle>();
        ShadowsToggle = UnityEngine.GameObject.Find("ShadowsToggle").GetComponent<UnityEngine.UI.Toggle>();
        InvertYLookToggle = UnityEngine.GameObject.Find("InvertYLookToggle").GetComponent<UnityEngine.UI.Toggle>();

        // The resume and play buttons are held both as Button components and as GameObjects.
        ResumeButton = UnityEngine.GameObject.Find("ResumeButton").GetComponent<UnityEngine.UI.Button>();
        ResumeButtonText = UnityEngine.GameObject.Find("ResumeButtonText").GetComponent<Text>();
        ResumeButtonGO = UnityEngine.GameObject.Find("ResumeButton");
        PlayButton = UnityEngine.GameObject.Find("PlayButton").GetComponent<UnityEngine.UI.Button>();
        PlayButtonText = UnityEngine.GameObject.Find("PlayButtonText").GetComponent<Text>();
        Scene1ButtonText = UnityEngine.GameObject.Find("Scene1ButtonText").GetComponent<Text>();
        PlayButtonGO = UnityEngine.GameObject.Find("PlayButton");
        GodModeToggle = UnityEngine.GameObject.Find("GodModeToggle").GetComponent<UnityEngine.UI.Toggle>();
        // Creates the saves folder under the per-user data path. Directory.CreateDirectory does
        // nothing if the folder already exists. It runs before the file request and load calls, so
        // the folder exists when they run.
        Directory.CreateDirectory(Application.persistentDataPath + "/saves");
        // The three file-request calls run before any load call. The four loads then run in a
        // fixed order, with options before progress.
        StatFileRequest();
        SaveProgressFileRequest();
        FigurinesFileRequest();
        LoadStat();
        LoadFigurines();
        LoadOptions();
        LoadProgress();

        // Language handling runs after LoadOptions. It runs in the order load_language,
        // Set_language, then PreviewOption, and the next line logs the resulting @global.Language
        // value.
        load_language();
        Set_language();
        PreviewOption();
        Debug.Log("Язык : " + @global.Language);

        // DrawMenu is called here with @global.GameIsAvailable still holding whatever value it had
        // before this method set it.
        DrawMenu();
        // Sets the volume back to zero after the loads, language setup and first DrawMenu, so any
        // volume those calls set on audioS is replaced here.
        audioS.volume = 0f;
        // PlayButton is assigned by the lookups above, so this call has to stay after them.
        TrueSelect(PlayButton);
        // The flag is set true only now, between the two DrawMenu calls. The second call is the
        // first one to see it as true.
        @global.GameIsAvailable = true;
        // The second DrawMenu runs with GameIsAvailable true and with every load and language step
        // done, so it is the last drawing step of Start.
        DrawMenu();

    }
}
