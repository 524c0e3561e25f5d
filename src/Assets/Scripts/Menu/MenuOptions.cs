/*
 * Drives the menu's screens, its persisted settings and its sounds through shared state on the
 * @global object and private fields of this class. OpenQuitGame and the Select*OnClick methods
 * decide which control takes focus. DrawMenu hides every panel, then shows only the one named by
 * the Window string, along with the Play, Resume and checkpoint widgets allowed by the game's
 * progress flags. PreviewOption copies slider, dropdown and toggle values into @global and the
 * private 0/1 fields, and applies some of them to the engine at once. SaveOptions writes those
 * values to PlayerPrefs, and LoadOptions reads them back into @global, the widgets and the quality
 * settings.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public partial class Menu : MonoBehaviour
{    
    public void OpenQuitGame()
    {
        // The black fade panel is pushed to full opacity before the quit confirmation is drawn.
        @global.BlackPanelFadeAlpha = 1;
        // Focus starts on the quit screen's back button, so a confirm key pressed straight away
        // does not close the application.
        TrueSelect(QuitGameBackButton);
        // Window must be set before DrawMenu runs, because DrawMenu picks the visible panel by
        // comparing this string.
        Window = "QuitGame";

        DrawMenu();
    }
    public void QuitGame()
    {        
        Application.Quit();
    }
    /// <summary>
    /// Rebuilds panel visibility from scratch. Every panel, button and checkpoint marker is first
    /// deactivated, and then only what the current state allows is reactivated. The activeSelf
    /// checks skip SetActive calls on objects that are already inactive.
    /// </summary>
    void DrawMenu()
    {
        if (BasicBackgroundGO.activeSelf)
            BasicBackgroundGO.SetActive(false);
        if (MainMenuGO.activeSelf)
            MainMenuGO.SetActive(false);
        if (OptionsGO.activeSelf)
            OptionsGO.SetActive(false);

        if (AboutGO.activeSelf)
            AboutGO.SetActive(false);
        if (HowToPlayGO.activeSelf)
            HowToPlayGO.SetActive(false);
        if (ThanksForPlayingGO.activeSelf)
            ThanksForPlayingGO.SetActive(false);

        if (GameOptionsGO.activeSelf)
            GameOptionsGO.SetActive(false);
        if (DeleteDataGO.activeSelf)
            DeleteDataGO.SetActive(false);

        if (VideoOptionsGO.activeSelf)
            VideoOptionsGO.SetActive(false);
        if (LanguageOptionsGO.activeSelf)
            LanguageOptionsGO.SetActive(false);
        if (AdvancedVideoOptionsGO.activeSelf)
            AdvancedVideoOptionsGO.SetActive(false);

        if (AudioOptionsGO.activeSelf)
            AudioOptionsGO.SetActive(false);
        if (KeyboardConfigGO.activeSelf)
            KeyboardConfigGO.SetActive(false);

        if (ResumeButtonGO.activeSelf)
            ResumeButtonGO.SetActive(false);        
        if (PlayButtonGO.activeSelf)
            PlayButtonGO.SetActive(false);
                
        if (CheckpointUnlocked10GO.activeSelf)
            CheckpointUnlocked10GO.SetActive(false);
        if (CheckpointUnlocked20GO.activeSelf)
            CheckpointUnlocked20GO.SetActive(false);
        if (CheckpointUnlocked30GO.activeSelf)
            CheckpointUnlocked30GO.SetActive(false);
        if (CheckpointUnlocked31GO.activeSelf)
            CheckpointUnlocked31GO.SetActive(false);

        if (CheckpointLocked10GO.activeSelf)
            CheckpointLocked10GO.SetActive(false);
        if (CheckpointLocked20GO.activeSelf)
            CheckpointLocked20GO.SetActive(false);
        if (CheckpointLocked30GO.activeSelf)
            CheckpointLocked30GO.SetActive(false);
        if (CheckpointLocked31GO.activeSelf)
            CheckpointLocked31GO.SetActive(false);        

        if (QuitGameGO.activeSelf)
            QuitGameGO.SetActive(false);

        // When @global.Menu is false, nothing is reactivated, so the whole menu stays hidden.
        if (@global.Menu == true)
        {
            // The shared background shows under every menu window, including a Window value that
            // matches none of the names below, in which case only the background appears.
            BasicBackgroundGO.SetActive(true);

            // Window is matched by exact string, so a misspelled name shows no panel. At most one
            // of these panels can match a given value.
            if (Window == "Main")
                if (MainMenuGO.activeSelf == false)
                    MainMenuGO.SetActive(true);

            if (Window == "Options")
                OptionsGO.SetActive(true);

            if (Window == "About")
                AboutGO.SetActive(true);
            if (Window == "HowToPlay")
                HowToPlayGO.SetActive(true);
            if (Window == "ThanksForPlaying")
                ThanksForPlayingGO.SetActive(true);

            if (Window == "GameOptions")
                GameOptionsGO.SetActive(true);
            if (Window == "DeleteData")
                DeleteDataGO.SetActive(true);

            if (Window == "VideoOptions")
                VideoOptionsGO.SetActive(true);
            if (Window == "LanguageOptions")
                LanguageOptionsGO.SetActive(true);
            if (Window == "AdvancedVideoOptions")
                AdvancedVideoOptionsGO.SetActive(true);

            if (Window == "AudioOptions")
                AudioOptionsGO.SetActive(true);
            if (Window == "KeyboardConfig")
                KeyboardConfigGO.SetActive(true);
            
            if (Window == "QuitGame")
                QuitGameGO.SetActive(true);

            //Check if game started
            if (@global.GameStarted)
            {
                ResumeButtonGO.SetActive(true);
            }
            
            // Each checkpoint gets exactly one marker: the unlocked one if its wave was visited,
            // otherwise the locked one. For example, with only Wave10Visited true, Unlocked10,
            // Locked20, Locked30 and Locked31 are shown.
            if (@global.GameIsAvailable)
            {
                PlayButtonGO.SetActive(true);
                
                if (@global.Wave10Visited)
                    CheckpointUnlocked10GO.SetActive(true);
                if (@global.Wave20Visited)
                    CheckpointUnlocked20GO.SetActive(true);
                if (@global.Wave30Visited)
                    CheckpointUnlocked30GO.SetActive(true);
                if (@global.Wave31Visited)
                    CheckpointUnlocked31GO.SetActive(true);

                if (!@global.Wave10Visited)
                    CheckpointLocked10GO.SetActive(true);
                if (!@global.Wave20Visited)
                    CheckpointLocked20GO.SetActive(true);
                if (!@global.Wave30Visited)
                    CheckpointLocked30GO.SetActive(true);
                if (!@global.Wave31Visited)
                    CheckpointLocked31GO.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Sets every checkpoint caption alpha to zero, so the next DrawCheckpointTextAndImages call
    /// disables all eight texts.
    /// </summary>
    void AlphaZeroCheckpoint()
    {
        CheckpointLocked10TextAlpha = 0;
        CheckpointLocked20TextAlpha = 0;
        CheckpointLocked30TextAlpha = 0;
        CheckpointLocked31TextAlpha = 0;

        CheckpointUnlocked10TextAlpha = 0;
        CheckpointUnlocked20TextAlpha = 0;
        CheckpointUnlocked30TextAlpha = 0;
        CheckpointUnlocked31TextAlpha = 0;
    }
    /// <summary>
    /// Turns each checkpoint caption on while its alpha field is above zero and off otherwise. The
    /// fields are set by the public SetAlpha1/SetAlpha0 methods below and cleared by
    /// AlphaZeroCheckpoint. Each enabled flag is written only when it would change.
    /// </summary>
    void DrawCheckpointTextAndImages()
    {
        //Unlocked ...
        
        if (CheckpointUnlocked10TextAlpha > 0)
        {
            if (!CheckpointUnlocked10Text.enabled)
                CheckpointUnlocked10Text.enabled = true;            
        }
        else
        {
            if (CheckpointUnlocked10Text.enabled)
                CheckpointUnlocked10Text.enabled = false;
        }
        
        if (CheckpointUnlocked20TextAlpha > 0)
        {
            if (!CheckpointUnlocked20Text.enabled)
                CheckpointUnlocked20Text.enabled = true;            
        }
        else
        {
            if (CheckpointUnlocked20Text.enabled)
                CheckpointUnlocked20Text.enabled = false;
        }
        
        if (CheckpointUnlocked30TextAlpha > 0)
        {
            if (!CheckpointUnlocked30Text.enabled)
                CheckpointUnlocked30Text.enabled = true;            
        }
        else
        {
            if (CheckpointUnlocked30Text.enabled)
                CheckpointUnlocked30Text.enabled = false;
        }
        
        if (CheckpointUnlocked31TextAlpha > 0)
        {
            if (!CheckpointUnlocked31Text.enabled)
                CheckpointUnlocked31Text.enabled = true;            
        }
        else
        {
            if (CheckpointUnlocked31Text.enabled)
                CheckpointUnlocked31Text.enabled = false;
        }

        //Locked ...
        if (CheckpointLocked10TextAlpha > 0)
        {
            if (!CheckpointLocked10Text.enabled)
                CheckpointLocked10Text.enabled = true;            
        }
        else
        {
            if (CheckpointLocked10Text.enabled)
                CheckpointLocked10Text.enabled = false;
        }
        
        if (CheckpointLocked20TextAlpha > 0)
        {
            if (!CheckpointLocked20Text.enabled)
                CheckpointLocked20Text.enabled = true;            
        }
        else
        {
            if (CheckpointLocked20Text.enabled)
                CheckpointLocked20Text.enabled = false;
        }

        if (CheckpointLocked20TextAlpha > 0)
        {
            if (!CheckpointLocked20Text.enabled)
                CheckpointLocked20Text.enabled = true;
        }
        else
        {
            if (CheckpointLocked20Text.enabled)
                CheckpointLocked20Text.enabled = false;
        }

        if (CheckpointLocked30TextAlpha > 0)
        {
            if (!CheckpointLocked30Text.enabled)
                CheckpointLocked30Text.enabled = true;            
        }
        else
        {
            if (CheckpointLocked30Text.enabled)
                CheckpointLocked30Text.enabled = false;
        }

        if (CheckpointLocked31TextAlpha > 0)
        {
            if (!CheckpointLocked31Text.enabled)
                CheckpointLocked31Text.enabled = true;            
        }
        else
        {
            if (CheckpointLocked31Text.enabled)
                CheckpointLocked31Text.enabled = false;
        }
    }

    /// <summary>
    /// The SetAlpha1/SetAlpha0 pairs take no arguments and only set a single field, so each can be
    /// bound to one UI event. The caption itself changes only when DrawCheckpointTextAndImages next
    /// runs.
    /// </summary>
    public void CheckpointLocked10TextSetAlpha1()
    {
        CheckpointLocked10TextAlpha = 1;        
    }
    public void CheckpointLocked10TextSetAlpha0()
    {
        CheckpointLocked10TextAlpha = 0;
    }    
    public void CheckpointLocked20TextSetAlpha1()
    {
        CheckpointLocked20TextAlpha = 1;
    }
    public void CheckpointLocked20TextSetAlpha0()
    {
        CheckpointLocked20TextAlpha = 0;
    }
    public void CheckpointLocked30TextSetAlpha1()
    {
        CheckpointLocked30TextAlpha = 1;
    }
    public void CheckpointLocked30TextSetAlpha0()
    {
        CheckpointLocked30TextAlpha = 0;
    }
    public void CheckpointLocked31TextSetAlpha1()
    {
        CheckpointLocked31TextAlpha = 1;
    }
    public void CheckpointLocked31TextSetAlpha0()
    {
        CheckpointLocked31TextAlpha = 0;
    }

    public void CheckpointUnlocked10TextSetAlpha1()
    {
        CheckpointUnlocked10TextAlpha = 1;
    }
    public void CheckpointUnlocked10TextSetAlpha0()
    {
        CheckpointUnlocked10TextAlpha = 0;
    }
    public void CheckpointUnlocked20TextSetAlpha1()
    {
        CheckpointUnlocked20TextAlpha = 1;
    }
    public void CheckpointUnlocked20TextSetAlpha0()
    {
        CheckpointUnlocked20TextAlpha = 0;
    }
    public void CheckpointUnlocked30TextSetAlpha1()
    {
        CheckpointUnlocked30TextAlpha = 1;
    }
    public void CheckpointUnlocked30TextSetAlpha0()
    {
        CheckpointUnlocked30TextAlpha = 0;
    }
    public void CheckpointUnlocked31TextSetAlpha1()
    {
        CheckpointUnlocked31TextAlpha = 1;
    }
    public void CheckpointUnlocked31TextSetAlpha0()
    {
        CheckpointUnlocked31TextAlpha = 0;
    }

    /// <summary>
    /// Focuses a control in two steps: Select makes it the current selection, then its OnSelect
    /// handler is invoked directly as well, with no event data.
    /// </summary>
    void TrueSelect(Button button)
    {        
        button.Select();                
        button.OnSelect(null);        
    }
    void TrueSelect(Dropdown dropdown)
    {
        dropdown.Select();
        dropdown.OnSelect(null);
    }
    void TrueSelect(Slider slider)
    {
        slider.Select();
        slider.OnSelect(null);
    }
    
    public void PreviewOption()
    {
        @global.Difficulty = (int) DifficultySlider.value;
        // The difficulty slider runs over -1, 0 and 1. Any other value leaves the label unchanged.
        if (@global.Difficulty == -1)
            DifficultySliderValueText.text = EasyText;
        if (@global.Difficulty ==  0)
            DifficultySliderValueText.text = MediumText;
        if (@global.Difficulty ==  1)
            DifficultySliderValueText.text = HardText;
        
        @global.GeneralVolume = (int)GeneralVolumeSlider.value;

        if (BrightnessSlider != null)
            @global.Brightness = (int) BrightnessSlider.value;
        
        @global.LookSensitivity = (int) LookSensitivitySlider.value;
        // The sensitivity is stored as an integer a hundred times the shown value. For example,
        // the default of 750 is displayed as 7.5.
        LookSensitivitySliderValueText.text = "" + ( (float)@global.LookSensitivity / 100 );
        
        @global.CameraFOV = (int) FOVSlider.value;
        // FOV is stored as an offset from 70 degrees. For example, the default of 25 is displayed
        // as 95.
        FOVSliderValueText.text = "" + (@global.CameraFOV + 70f);

        @global.CameraFramerate = (int) FramerateSlider.value;
        FramerateSliderValueText.text = "" + (@global.CameraFramerate);
        // The slider value is used directly as Unity's target frame rate.
        Application.targetFrameRate = @global.CameraFramerate;

        // Dropdown indices are kept in fields here, but SaveOptions reads the dropdowns
        // themselves.
        _ShadowQuality = ShadowQualityDropdown.value;
        _TextureQuality = TextureQualityDropdown.value;
        _AnisoFiltering = AnisoFilteringDropdown.value;
        SetAnisoFiltering(_AnisoFiltering);

        // Each toggle is mirrored twice: as a 0/1 int that SaveOptions writes to PlayerPrefs, and
        // as a bool or engine setting used at runtime.
        if (VSyncToggle.isOn)
        {
            _VSync = 1;
            QualitySettings.vSyncCount = 1;
        }
        else
        {
            _VSync = 0;            
            QualitySettings.vSyncCount = 0;
        }

        if (WeaponHUDToggle.isOn)
        {
            _WeaponHUD = 1;
            @global.WeaponHUD = true;
        }
        else
        {
            _WeaponHUD = 0;
            @global.WeaponHUD = false;
        }
        if (CameraBobToggle.isOn)
        {
            _CameraBob = 1;
            @global.CameraBob = true;
        }
        else
        {
            _CameraBob= 0;
            @global.CameraBob = false;
        }
        if (CameraTiltToggle.isOn)
        {
            _CameraTilt = 1;
            @global.CameraTilt = true;
        }
        else
        {
            _CameraTilt = 0;
            @global.CameraTilt = false;
        }
        
        if (MotionBlurToggle.isOn)
        {
            _MotionBlur = 1;
            @global.MotionBlur = true;
        }
        else
        {
            _MotionBlur = 0;
            @global.MotionBlur = false;
        }
        
        if (AntialiasingToggle.isOn)
        {
            _Antialiasing = 1;
            @global.Antialiasing = true;
        }
        else
        {
            _Antialiasing = 0;
            @global.Antialiasing = false;
        }
        
        if (InvertYLookToggle.isOn)
        {
            _InvertYLook = 1;
            @global.InvertYLook = true;
        }
        else
        {
            _InvertYLook = 0;
            @global.InvertYLook = false;
        }
        
        if (AimHitToggle.isOn)
        {
            _AimHit = 1;
            @global.AimHitSoundOn = true;
        }
        else
        {
            _AimHit = 0;
            @global.AimHitSoundOn = false;
        }

        if (SSAOToggle.isOn)
        {
            _SSAO = 1;
            @global.SSAO = true;
        }
        else
        {
            _SSAO = 0;
            @global.SSAO = false;
        }

        if (ShadowsToggle.isOn)
        {
            _Shadows = 1;
            @global.Shadows = true;
        }
        else
        {
            _Shadows = 0;
            @global.Shadows = false;
        }
    }
    public void LoadOptions()
    {
        // The default volume of 13 becomes an audio volume of 0.65 through SetGeneralVolume's
        // factor of 0.05.
        @global.GeneralVolume = PlayerPrefs.GetInt("GeneralVolume", 13);
        GeneralVolumeSlider.value = @global.GeneralVolume;

        @global.LookSensitivity = PlayerPrefs.GetInt("LookSensitivity", 750);
        LookSensitivitySlider.value = @global.LookSensitivity;

        @global.Difficulty = PlayerPrefs.GetInt("Difficulty", 0);
        DifficultySlider.value = @global.Difficulty;

        @global.CameraFOV = PlayerPrefs.GetInt("FOV", 25);
        FOVSlider.value = @global.CameraFOV;

        @global.CameraFramerate = PlayerPrefs.GetInt("Framerate", 120);
        FramerateSlider.value = @global.CameraFramerate;

        @global.Brightness = PlayerPrefs.GetInt("Brightness", 0);
        BrightnessSlider.value = @global.Brightness;

        _ShadowQuality = PlayerPrefs.GetInt("ShadowQuality", 2);
        ShadowQualityDropdown.value = _ShadowQuality;

        _TextureQuality = PlayerPrefs.GetInt("TextureQuality", 2);
        TextureQualityDropdown.value = _TextureQuality;

        _AnisoFiltering = PlayerPrefs.GetInt("AnisoFiltering", 3);
        AnisoFilteringDropdown.value = _AnisoFiltering;
        SetAnisoFiltering(_AnisoFiltering);
      
        _VSync = PlayerPrefs.GetInt("VSync", 0);
        // For the stored 0/1 flags, only 1 counts as on. Any other stored value turns the toggle
        // and its setting off.
        if (_VSync == 1)
        {            
            VSyncToggle.isOn = true;
            QualitySettings.vSyncCount = 1;
        }
        else
        {            
            VSyncToggle.isOn = false;
            QualitySettings.vSyncCount = 0;
        }

        _MotionBlur = PlayerPrefs.GetInt("MotionBlur", 1);
        if (_MotionBlur == 1)
        {
            MotionBlurToggle.isOn = true;
            @global.MotionBlur = true;
        }
        else
        {
            MotionBlurToggle.isOn = false;
            @global.MotionBlur = false;
        }
        

        _WeaponHUD = PlayerPrefs.GetInt("WeaponHUD", 0);
        if (_WeaponHUD == 1)
        {
            WeaponHUDToggle.isOn = true;
            @global.WeaponHUD = true;
        }
        else
        {
            WeaponHUDToggle.isOn = false;
            @global.WeaponHUD = false;
        }
        _CameraBob = PlayerPrefs.GetInt("CameraBob", 1);
        if (_CameraBob == 1)
        {
            CameraBobToggle.isOn = true;
            @global.CameraBob = true;
        }
        else
        {
            CameraBobToggle.isOn = false;
            @global.CameraBob = false;
        }
        _CameraTilt = PlayerPrefs.GetInt("CameraTilt", 1);
        if (_CameraTilt == 1)
        {
            CameraTiltToggle.isOn = true;
            @global.CameraTilt = true;
        }
        else
        {
            CameraTiltToggle.isOn = false;
            @global.CameraTilt = false;
        }

        _Antialiasing = PlayerPrefs.GetInt("Antialiasing", 1);
        if (_Antialiasing == 1)
        {
            AntialiasingToggle.isOn = true;
            @global.Antialiasing = true;
        }
        else
        {
            AntialiasingToggle.isOn = false;
            @global.Antialiasing = false;
        }
        
        _SSAO = PlayerPrefs.GetInt("SSAO", 1);
        if (_SSAO == 1)
        {
            SSAOToggle.isOn = true;
            @global.SSAO = true;
        }
        else
        {
            SSAOToggle.isOn = false;
            @global.SSAO = false;
        }

        _AimHit = PlayerPrefs.GetInt("AimHit", 1);
        if (_AimHit == 1)
        {
            AimHitToggle.isOn = true;
            @global.AimHitSoundOn = true;
        }
        else
        {
            AimHitToggle.isOn = false;
            @global.AimHitSoundOn = false;
        }

        _Shadows = PlayerPrefs.GetInt("Shadows", 1);
        if (_Shadows == 1)
        {
            ShadowsToggle.isOn = true;
            @global.Shadows = true;
        }
        else
        {
            ShadowsToggle.isOn = false;
            @global.Shadows = false;
        }

        _InvertYLook = PlayerPrefs.GetInt("InvertYLook", 0);
        if (_InvertYLook == 1)
        {
            InvertYLookToggle.isOn = true;
            @global.InvertYLook = true;
        }
        else
        {
            InvertYLookToggle.isOn = false;
            @global.InvertYLook = false;
        }

        // Key bindings are stored as plain strings and loaded into @global without any validation.
        // Each default is used only when its key has never been saved.
        @global.KeyForward = PlayerPrefs.GetString("KeyForward", "w");
        @global.KeyRight = PlayerPrefs.GetString("KeyRight", "d");
        @global.KeyLeft = PlayerPrefs.GetString("KeyLeft", "a");
        @global.KeyDash = PlayerPrefs.GetString("KeyDash", "left shift");
        @global.KeyBack = PlayerPrefs.GetString("KeyBack", "s");

        @global.KeyJump = PlayerPrefs.GetString("KeyJump", "space");
        @global.KeySlowMo = PlayerPrefs.GetString("KeySlowMo", "q");
        @global.KeyFlashlight = PlayerPrefs.GetString("KeyFlashlight", "f");
        @global.KeyAction = PlayerPrefs.GetString("KeyAction", "e");

        @global.KeyWeapon1 = PlayerPrefs.GetString("KeyWeapon1", "1");
        @global.KeyWeapon2 = PlayerPrefs.GetString("KeyWeapon2", "2");
        @global.KeyWeapon3 = PlayerPrefs.GetString("KeyWeapon3", "3");
        @global.KeyWeapon4 = PlayerPrefs.GetString("KeyWeapon4", "4");
        @global.KeyWeapon5 = PlayerPrefs.GetString("KeyWeapon5", "5");
        @global.KeyWeapon6 = PlayerPrefs.GetString("KeyWeapon6", "6");
        @global.KeyWeapon7 = PlayerPrefs.GetString("KeyWeapon7", "7");
        @global.KeyWeapon8 = PlayerPrefs.GetString("KeyWeapon8", "8");
        @global.KeyWeapon9 = PlayerPrefs.GetString("KeyWeapon9", "9");
        @global.KeyWeapon10 = PlayerPrefs.GetString("KeyWeapon10", "0");

        @global.KeyAttack1 = PlayerPrefs.GetString("KeyAttack1", "mouse 0");
        @global.KeyAttack2 = PlayerPrefs.GetString("KeyAttack2", "mouse 1");
    }
    /// <summary>
    /// Maps the anisotropic dropdown index to a global texture limit. 0 or less disables the
    /// feature, and 1 to 4 force it on with limits 2, 4, 8 and 16. For example, the default index
    /// of 3 gives a limit of 8. An index above 4 forces the feature on but leaves the limits as
    /// they were.
    /// </summary>
    void SetAnisoFiltering(int value)
    {
        if (value > 0)
        {
            QualitySettings.anisotropicFiltering = AnisotropicFiltering.ForceEnable;
            
            if (value == 1)
                Texture.SetGlobalAnisotropicFilteringLimits(2, 2);
            if (value == 2)
                Texture.SetGlobalAnisotropicFilteringLimits(4, 4);
            if (value == 3)
                Texture.SetGlobalAnisotropicFilteringLimits(8, 8);
            if (value == 4)
                Texture.SetGlobalAnisotropicFilteringLimits(16, 16);
        }
        else
        {
            QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
            
            // The limits are reset to 2 even while the feature is disabled.
            Texture.SetGlobalAnisotropicFilteringLimits(2, 2);
        }
    }
    public void SaveOptions()
    {
        PlayerPrefs.SetInt("WeaponHUD", _WeaponHUD);
        PlayerPrefs.SetInt("CameraBob", _CameraBob);
        PlayerPrefs.SetInt("CameraTilt", _CameraTilt);
        PlayerPrefs.SetInt("Difficulty", @global.Difficulty);
        PlayerPrefs.SetInt("GeneralVolume", (int) GeneralVolumeSlider.value);

        PlayerPrefs.SetInt("Brightness", @global.Brightness);
        PlayerPrefs.SetInt("LookSensitivity", @global.LookSensitivity);
        PlayerPrefs.SetInt("FOV", @global.CameraFOV);
        PlayerPrefs.SetInt("Framerate", @global.CameraFramerate);
        PlayerPrefs.SetInt("ShadowQuality", ShadowQualityDropdown.value);        
        PlayerPrefs.SetInt("TextureQuality", TextureQualityDropdown.value);
        PlayerPrefs.SetInt("AnisoFiltering", AnisoFilteringDropdown.value);
        PlayerPrefs.SetInt("VSync", _VSync);        
        PlayerPrefs.SetInt("AimHit", _AimHit);        
        PlayerPrefs.SetInt("MotionBlur", _MotionBlur);
        PlayerPrefs.SetInt("Antialiasing", _Antialiasing);
        PlayerPrefs.SetInt("SSAO", _SSAO);
        PlayerPrefs.SetInt("Shadows", _Shadows);        
        PlayerPrefs.SetInt("InvertYLook", _InvertYLook);

        PlayerPrefs.SetString("KeyForward", @global.KeyForward);
        PlayerPrefs.SetString("KeyRight", @global.KeyRight);
        PlayerPrefs.SetString("KeyLeft", @global.KeyLeft);
        PlayerPrefs.SetString("KeyDash", @global.KeyDash);
        PlayerPrefs.SetString("KeyBack", @global.KeyBack);

        PlayerPrefs.SetString("KeyJump", @global.KeyJump);
        PlayerPrefs.SetString("KeySlowMo", @global.KeySlowMo);
        PlayerPrefs.SetString("KeyFlashlight", @global.KeyFlashlight);
        PlayerPrefs.SetString("KeyAction", @global.KeyAction);

        PlayerPrefs.SetString("KeyWeapon1", @global.KeyWeapon1);
        PlayerPrefs.SetString("KeyWeapon2", @global.KeyWeapon2);
        PlayerPrefs.SetString("KeyWeapon3", @global.KeyWeapon3);
        PlayerPrefs.SetString("KeyWeapon4", @global.KeyWeapon4);
        PlayerPrefs.SetString("KeyWeapon5", @global.KeyWeapon5);
        PlayerPrefs.SetString("KeyWeapon6", @global.KeyWeapon6);
        PlayerPrefs.SetString("KeyWeapon7", @global.KeyWeapon7);
        PlayerPrefs.SetString("KeyWeapon8", @global.KeyWeapon8);
        PlayerPrefs.SetString("KeyWeapon9", @global.KeyWeapon9);
        PlayerPrefs.SetString("KeyWeapon10", @global.KeyWeapon10);

        PlayerPrefs.SetString("KeyAttack1", @global.KeyAttack1);
        PlayerPrefs.SetString("KeyAttack2", @global.KeyAttack2);
        // Reading everything back right away pushes the stored values into @global, the widgets
        // and QualitySettings.
        LoadOptions();
    }

    // Sounds
    
    public void PlaySoundCheats()
    {
        // Menu sounds play only once @global.NoSoundOnStart has counted down to zero or below,
        // which keeps them silent during the start period.
        if (@global.NoSoundOnStart <= 0)
            audioS.PlayOneShot(CheatsSound);
    }
    public void PlaySoundSilder()
    {
        // Slider sounds are also throttled. A sound plays only while SliderSoundRate is at or
        // below zero, and playing it sets the rate to 0.05, so further calls stay silent until the
        // rate is lowered again.
        if (@global.NoSoundOnStart <= 0 && SliderSoundRate <= 0)
        {
            audioS.PlayOneShot(SliderSound);
            SliderSoundRate = 0.05f;
        }
    }
    public void PlaySoundSelect()
    {
        if (@global.NoSoundOnStart <= 0)
            audioS.PlayOneShot(SelectSound);
    }
    public void PlaySoundSubmit()
    {
        if (@global.NoSoundOnStart <= 0)
            audioS.PlayOneShot(SubmitSound);
    }
    public void PlaySoundPlay()
    {
        if (@global.NoSoundOnStart <= 0)
            audioS.PlayOneShot(PlaySound);
    }
    public void PlaySoundGameUnlocked()
    {
        if (@global.NoSoundOnStart <= 0)
            audioS.PlayOneShot(GameUnlockedSound);
    }
    public void PlaySoundToggle()
    {
        if (@global.NoSoundOnStart <= 0)
            audioS.PlayOneShot(ToggleSound);
    }
    public void PlaySoundBack()
    {
        if (@global.NoSoundOnStart <= 0)
            audioS.PlayOneShot(BackSound);
    }
    public void PlaySoundError()
    {
        if (@global.NoSoundOnStart <= 0)
            audioS.PlayOneShot(ErrorSound);
    }
    public void PlaySoundDeleteData()
    {
        if (@global.NoSoundOnStart <= 0)
            audioS.PlayOneShot(DeleteDataSound);
    }
    public void PlaySoundHealth()
    {
        // The health, slow-motion, energy and ammo sounds skip the NoSoundOnStart check and play
        // whenever they are called.
        audioS.PlayOneShot(HealthSound);
    }
    public void PlaySoundSloMo()
    {
        audioS.PlayOneShot(SloMoSound);
    }
    public void PlaySoundEnergy()
    {
        audioS.PlayOneShot(EnergySound);
    }
    public void PlaySoundAmmo()
    {
        audioS.PlayOneShot(AmmoSound);
    }
    public void SetGeneralVolume()
    {
        if (@global.NoSoundOnStart > 0)
            @global.NoSoundOnStart -= Time.deltaTime;

        if (@global.NoSoundOnStart <= 0)
            audioS.volume = @global.GeneralVolume * .05f;
        else 
        {
            audioS.volume = 0;
            @global.NoSoundOnStart--;
        }
    }
    /// <summary>
    /// Flips the dev panel flag and redraws the menu. The panel object itself changes only when
    /// ShowDevPanel runs.
    /// </summary>
    public void TumblerDevPanel()
    {
        @global.ShowDevPanel = !@global.ShowDevPanel;
        DrawMenu();
    }
    public void ShowDevPanel()
    {
        if (@global.ShowDevPanel)
            DevPanel.SetActive(true);
        else
            DevPanel.SetActive(false);
    }
    /// <summary>
    /// Runs its body at most every half second of real time. Because it uses unscaledDeltaTime, the
    /// countdown continues even when the game's time scale is zero.
    /// </summary>
    public void ShowDevButtonGO()
    {
        if (ShowDevButtonGOTimer <= 0)
        {
            ShowDevButtonGOTimer = 0.5f;            
            ShowDevPanel();

            // Without DevMode the dev button is hidden and the panel flag is cleared, so the panel
            // stays off from the next check on.
            if (@global.DevMode)
                DevButtonGO.SetActive(true);
            else 
            {
                DevButtonGO.SetActive(false);
                @global.ShowDevPanel = false;
            }
        }
        else
            ShowDevButtonGOTimer -= Time.unscaledDeltaTime;
    }

    public void SelectPlayOnClick()
    {
        
        // Focus goes to Resume when a game is in progress and to Play otherwise, matching the
        // button DrawMenu shows for that state.
        if (@global.GameStarted) 
        {
            TrueSelect(ResumeButton);
        }
        else
        {
            TrueSelect(PlayButton);
        }
    }
    public void SelectOptionsOnClick()
    {
    }
    public void SelectAudioOnClick()
    {
        // Each of these handlers moves focus to the first control of the panel being opened, so
        // keyboard or gamepad navigation starts inside that panel.
        TrueSelect(GeneralVolumeSlider);        
    }
    public void SelectVideoOnClick()
    {
        TrueSelect(BrightnessSlider);
    }
    public void SelectGameOptionsOnClick()
    {
        TrueSelect(OpenDeleteDataButton);        
    }
    public void SelectDeleteDataOnClick()
    {
        // In the delete data panel, focus starts on the back button, so a confirm key pressed
        // straight away does not trigger the deletion.
        TrueSelect(DeleteDataBackButton);
    }
    public void SelectQuitGameOnClick()
    {
        TrueSelect(QuitGameBackButton);
    }
    public void SelectAdvancedVideoOptionsOnClick()
    {
        TrueSelect(ShadowQualityDropdown);
    }
}
