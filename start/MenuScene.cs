// The main-menu scene, built as the Unity scene holds it: the Menu canvas with every object its scripts look up by name,
// the inspector fields, the UI event bindings and the menu's helper components. Art is left blank.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Turns the Layout text into a GameObject tree, one line per parent. It then attaches slider
/// ranges, dropdown options, click and preview listeners and inspector references, using the
/// dictionary of objects by name built along the way.
/// </summary>
public static class MenuScene
{
    /// <summary>
    /// Each language becomes a Lang_button with a Lang_button_chek child; the button names must
    /// match the Clicks keys, e.g. Russian_button maps to lang_russian.
    /// </summary>
    static readonly string[] Langs = { "Russian", "English", "Belarusian", "Spanish", "Turkish", "French", "Italian", "ChineseSimplified", "Polish", "Ukrainian" };
    /// <summary>
    /// Each entry becomes KeyEntry_toggle with KeyEntry_text and KeyEntry_value children, the names
    /// Inspect matches against Menu's fields such as KeyForward_toggle.
    /// </summary>
    static readonly string[] Keys = "Forward Back Left Right Jump Dash SlowMo Flashlight Action Weapon1 Weapon2 Weapon3 Weapon4 Weapon5 Weapon6 Weapon7 Weapon8 Weapon9 Weapon10 Attack1 Attack2".Split(' ');
    /// <summary>
    /// Each number yields a locked and an unlocked checkpoint button; only numbers below 31 also
    /// get a CheckpointText child.
    /// </summary>
    static readonly int[] Checkpoints = { 10, 20, 30, 31 };

    // "parent: children"; the component of each object follows from its name (TypeOf)
    const string Layout = @"
Canvas: BasicBackground PlayButton ResumeButton MainMenu Options AdvancedVideoOptions VideoOptions AudioOptions GameOptions LanguageOptions KeyboardConfig DeleteData About HowToPlay ThanksForPlaying QuitGame CheatsPanel DevPanel DevButton MessageForTesters MessageForTestersName InputBlackPanel BlackPanelFade PainPanelFade WhitePanelFade DeathPanelFade LoadingText
BasicBackground: VersionButton PiratScullImage HeadEyesImage TimelineImage
VersionButton: VersionText
PlayButton: PlayButtonText
ResumeButton: ResumeButtonText
MainMenu: OpenOptionsButton OpenAboutButton OpenHowToPlayButton QuitButton Scene1ButtonText
OpenOptionsButton: OpenOptionsButtonText
OpenAboutButton: OpenAboutButtonText
OpenHowToPlayButton: OpenHowToPlayButtonText
QuitButton: QuitButtonText
Options: OptionsHeaderText VideoOptionsHeaderText BrightnessText BrightnessSlider ScreenResolutionText ScreenResolutionDropdown FullscreenText2 FullscreenToggle ApplyResolutionButton FramerateSliderText FramerateSlider FramerateSliderValueText FOVSliderText FOVSlider FOVSliderValueText VSyncText VSyncToggle OpenAdvancedVideoOptionsButton AudioOptionsHeaderText GeneralVolumeText GeneralVolumeSlider ControlsOptionsHeaderText1 KeyboardConfigButton InvertYLookToggleText InvertYLookToggle LookSensitivitySliderText LookSensitivitySlider LookSensitivitySliderValueText DifficultySliderText DifficultySlider DifficultySliderValueText WeaponHUDText WeaponHUDToggle CameraBobText CameraBobToggle CameraTiltText CameraTiltToggle AimHitText AimHitToggle GameOptionsHeaderText OpenLanguageOptionsButton OpenDeleteDataButton OptionsBackButton
KeyboardConfigButton: KeyboardConfigButtonText
OpenLanguageOptionsButton: OpenLanguageOptionsButtonText
OpenDeleteDataButton: OpenDeleteDataButtonText
OptionsBackButton: OptionsBackButtonText
AdvancedVideoOptions: ShadowQualityDropdown TextureQualityDropdown AnisoFilteringDropdown AntialiasingText AntialiasingToggle MotionBlurText MotionBlurToggle ShadowsText ShadowsToggle SSAOToggle VideoOptionsBackButton
VideoOptionsBackButton: VideoOptionsBackButtonText
LanguageOptions: LanguageOptionsHeaderText LanguageOptionsBackButton
LanguageOptionsBackButton: LanguageOptionsBackButtonText
KeyboardConfig: KeyboardConfigHeaderText KeyboardConfigDefaultButton KeyboardConfigBackButton
KeyboardConfigDefaultButton: KeyboardConfigDefaultText
KeyboardConfigBackButton: KeyboardConfigBackText
DeleteData: DeleteDataHeaderText DeleteDataButton DeleteDataBackButton
DeleteDataButton: DeleteDataButtonText
DeleteDataBackButton: DeleteDataBackButtonText
About: AboutHeaderText SpecialThanksText AuthorText DiscordButton TwitterButton WebSiteButton AboutBackButton
AboutBackButton: AboutBackText
HowToPlay: HowToPlayHeaderText HowToPlayBackButton
HowToPlayBackButton: HowToPlayBackText
ThanksForPlaying: ThanksForPlayingHeaderText ThanksForPlayingText ThanksForPlayingGoMenuButton
ThanksForPlayingGoMenuButton: ThanksForPlayingGoMenuText
QuitGame: QuitGameButton QuitGameBackButton
QuitGameButton: QuitGameButtonText
QuitGameBackButton: QuitGameBackButtonText
CheatsPanel: GiveAllWeaponText GiveAllAmmoText BombsText GodModeButton GodModeToggle WeaponFunButton CloseCheatsPanelButton
GodModeButton: GodModeText";

    // Button -> Menu handlers (OnClick in the scene, comma-separated); every other "*BackButton" calls Back
    const string Clicks = @"PlayButton:PlaySoundPlay,PlayGame ResumeButton:BackToGame OpenOptionsButton:OpenOptions OpenAboutButton:OpenAbout
OpenHowToPlayButton:OpenHowToPlay QuitButton:OpenQuitGame QuitGameButton:QuitGame KeyboardConfigButton:OpenKeyboardConfig
OpenLanguageOptionsButton:OpenLanguageOptions OpenAdvancedVideoOptionsButton:OpenAdvancedVideoOptions OpenDeleteDataButton:OpenDeleteData
DeleteDataButton:ResetProgress KeyboardConfigDefaultButton:SetDefaultControls ThanksForPlayingGoMenuButton:Back VersionButton:VersionButton
GodModeButton:GODMODETumbler WeaponFunButton:WeaponFunOn CloseCheatsPanelButton:CloseCheatsPanel DevButton:TumblerDevPanel
DiscordButton:OpenDiscord TwitterButton:OpenTwitter WebSiteButton:OpenWebSite English_button:lang_English Russian_button:lang_russian
Spanish_button:lang_spanish Turkish_button:lang_Turkish French_button:lang_French Italian_button:lang_Italian
ChineseSimplified_button:lang_ChineseSimplified Belarusian_button:lang_Belarusian Polish_button:lang_Polish Ukrainian_button:lang_Ukrainian";

    /// <summary>
    /// Build reads a range for every active Slider by its name, so a slider added to Layout without
    /// an entry here throws KeyNotFoundException. All sliders are set to whole numbers, so
    /// DifficultySlider, for example, only takes -1, 0 and 1.
    /// </summary>
    static readonly Dictionary<string, (float min, float max)> SliderRanges = new Dictionary<string, (float, float)>
    {
        ["GeneralVolumeSlider"] = (0, 20), ["LookSensitivitySlider"] = (100, 2000), ["DifficultySlider"] = (-1, 1),
        ["FOVSlider"] = (0, 50), ["FramerateSlider"] = (30, 240), ["BrightnessSlider"] = (-10, 10),
    };
    /// <summary>
    /// Option texts are split on spaces and their index is the dropdown value, so
    /// AnisoFilteringDropdown=2 shows 4x.
    /// </summary>
    static readonly Dictionary<string, string> DropdownOptions = new Dictionary<string, string>
    {
        ["ShadowQualityDropdown"] = "Off Low Medium High", ["TextureQualityDropdown"] = "Low Medium High",
        ["AnisoFilteringDropdown"] = "Off 2x 4x 8x 16x",
    };

    /// <summary>The paths a built game has: Data next to the program (Languages, StreamingAssets), saves in <paramref name="persistent"/>.</summary>
    public static void SetPaths(string persistent)
    {
        Application.dataPath = Path.Combine(AppContext.BaseDirectory, "Data");
        Application.streamingAssetsPath = Path.Combine(Application.dataPath, "StreamingAssets");
        // A relative path is resolved against the current directory, so the default saves-run ends
        // up in the directory the host was started from.
        Application.persistentDataPath = Path.GetFullPath(persistent);
    }

    /// <summary>
    /// Tests run top to bottom and the first match wins, so Scene1ButtonText is a Text, not a
    /// Button. Trailing digits are trimmed only for the Text test: CheckpointText10 becomes a Text,
    /// while TimelineSlider5 fails the Slider test because of its digit and becomes an Image.
    /// Panels such as MainMenu match nothing and get only a Transform.
    /// </summary>
    static Type TypeOf(string n) =>
        n.StartsWith("MessageForTesters") || n.TrimEnd("0123456789".ToCharArray()).EndsWith("Text") || n.EndsWith("_text") || n.EndsWith("_value") ? typeof(Text)
        : n.EndsWith("Toggle") || n.EndsWith("_toggle") ? typeof(Toggle)
        : n.EndsWith("Slider") ? typeof(Slider)
        : n.EndsWith("Dropdown") ? typeof(Dropdown)
        : n.EndsWith("button", StringComparison.OrdinalIgnoreCase) ? typeof(Button)
        : n.EndsWith("Image") || n.EndsWith("Fade") || n.EndsWith("_chek") || n.StartsWith("TimelineSlider") || n == "BasicBackground" || n == "InputBlackPanel" ? typeof(Image)
        : null;

    /// <summary>Builds the menu, all objects active (Menu.Start finds them, then hides the panels), and returns its Menu.</summary>
    public static Menu Build()
    {
        // Lines are processed in order and each parent must already be in the dictionary, so the
        // generated lines are appended after Layout, whose lines create the objects they hang
        // from.
        var lines = Layout.Trim().Split('\n').Select(l => l.Trim()).ToList();
        lines.Add("TimelineImage: " + string.Join(" ", Enumerable.Range(0, 32).Select(i => "TimelineSlider" + i)));
        lines.Add("Canvas: " + string.Join(" ", Checkpoints.Select(c => $"CheckpointUnlocked{c}Button CheckpointLocked{c}Button")));
        foreach (int c in Checkpoints)
        {
            // For c = 10 this gives CheckpointUnlocked10Button: CheckpointUnlocked10Text
            // CheckpointText10; for c = 31 the CheckpointText child is left out.
            lines.Add($"CheckpointUnlocked{c}Button: CheckpointUnlocked{c}Text" + (c < 31 ? $" CheckpointText{c}" : ""));
            lines.Add($"CheckpointLocked{c}Button: CheckpointLocked{c}Text");
        }
        lines.Add("LanguageOptions: " + string.Join(" ", Langs.Select(l => l + "_button")));
        lines.AddRange(Langs.Select(l => $"{l}_button: {l}_button_chek"));
        lines.Add("KeyboardConfig: " + string.Join(" ", Keys.Select(k => $"Key{k}_toggle")));
        lines.AddRange(Keys.Select(k => $"Key{k}_toggle: Key{k}_text Key{k}_value"));

        var canvas = new GameObject("Canvas");
        var scene = new Dictionary<string, GameObject> { ["Canvas"] = canvas };
        // A component added to an active object gets Awake and OnEnable at once, while Start waits
        // for the first Engine frame, which runs only after Build has returned.
        var menu = canvas.AddComponent<Menu>();
        canvas.AddComponent<AudioSource>();
        canvas.AddComponent<RawImage>();
        canvas.AddComponent<CursorVisible>();
        foreach (var line in lines)
        {
            var parts = line.Split(':');
            foreach (var name in parts[1].Split(' ', StringSplitOptions.RemoveEmptyEntries))
            {
                var go = new GameObject(name);
                go.transform.SetParent(scene[parts[0].Trim()].transform, false);
                if (TypeOf(name) is Type t) go.AddComponent(t);
                scene[name] = go;
            }
        }

        // GetComponentsInChildren skips inactive objects; every object is still active here, so
        // all sliders are covered.
        foreach (var s in canvas.GetComponentsInChildren<Slider>()) { var r = SliderRanges[s.name]; s.minValue = r.min; s.maxValue = r.max; s.wholeNumbers = true; }
        foreach (var d in DropdownOptions) scene[d.Key].GetComponent<Dropdown>().options = d.Value.Split(' ').Select(o => new Dropdown.OptionData { text = o }).ToList();

        // Splitting with a null separator splits on any whitespace, line breaks included, so each
        // Name:Handlers pair is one token.
        var clicks = Clicks.Split((char[])null, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split(':')).ToDictionary(p => p[0], p => p[1]);
        foreach (var b in canvas.GetComponentsInChildren<Button>())
        {
            // An explicit entry takes precedence over the BackButton suffix rule; buttons with
            // neither, such as ApplyResolutionButton, get no listener here.
            string handler = clicks.TryGetValue(b.name, out var h) ? h : b.name.EndsWith("BackButton") ? "Back" : null;
            // Handlers run in listed order, so PlayButton sends PlaySoundPlay before PlayGame.
            // SendMessage reaches every MonoBehaviour on the canvas that has the method, not only
            // Menu, and a name with no receiver is logged as an error.
            if (handler != null) foreach (var name in handler.Split(',')) b.onClick.AddListener(() => menu.SendMessage(name));
        }
        string[] noPreview = { "FullscreenToggle", "GodModeToggle", "ScreenResolutionDropdown" };
        // Key-binding toggles and the noPreview controls are left out of previewing;
        // FullscreenToggle is wired to ApplyFULLSCREEN further down.
        foreach (var t in canvas.GetComponentsInChildren<Toggle>().Where(t => !t.name.StartsWith("Key") && !noPreview.Contains(t.name))) t.onValueChanged.AddListener(_ => menu.PreviewOption());
        foreach (var s in canvas.GetComponentsInChildren<Slider>()) s.onValueChanged.AddListener(_ => menu.PreviewOption());
        foreach (var d in canvas.GetComponentsInChildren<Dropdown>().Where(d => !noPreview.Contains(d.name))) d.onValueChanged.AddListener(_ => menu.PreviewOption());

        Inspect(menu, scene);
        // No object is named audioS, so Inspect cannot fill this field and it is assigned here.
        menu.audioS = canvas.GetComponent<AudioSource>();

        // This component is added after Inspect(menu), so its references are set by hand from the
        // named objects.
        var res = canvas.AddComponent<SetResolutionsAndFullscreen>();
        res.resDropdown = scene["ScreenResolutionDropdown"].GetComponent<Dropdown>();
        res.applyButton = scene["ApplyResolutionButton"].GetComponent<Button>();
        res.fullscreenToggle = scene["FullscreenToggle"].GetComponent<Toggle>();
        res.fullscreenToggle.onValueChanged.AddListener(_ => res.SendMessage("ApplyFULLSCREEN"));

        var dev = scene["DevButton"];
        var laugh = dev.AddComponent<DevButtonSoundEvent>();
        Inspect(laugh, scene);
        laugh.audioS = dev.AddComponent<AudioSource>();
        laugh.anim = dev.AddComponent<Animator>();
        laugh.anim.enabled = false;
        // DevButton already carries the TumblerDevPanel listener from Clicks. A click therefore
        // sends that message to the canvas first and then calls AnimOn.
        dev.GetComponent<Button>().onClick.AddListener(laugh.AnimOn);
        return menu;
    }

    // the inspector: each sound gets a blank clip, each empty UI reference the object of the same name
    static void Inspect(MonoBehaviour c, Dictionary<string, GameObject> scene)
    {
        // Only public or SerializeField fields are touched. Every AudioClip field gets a new clip
        // named after the field, replacing any value it had. A Component-typed field is filled
        // only while null and only when an object of exactly that name exists, and it gets null if
        // that object lacks the type.
        foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                     .Where(f => f.IsPublic || f.IsDefined(typeof(SerializeField))))
            if (f.FieldType == typeof(AudioClip)) f.SetValue(c, new AudioClip { name = f.Name });
            else if (typeof(Component).IsAssignableFrom(f.FieldType) && f.GetValue(c) == null && scene.TryGetValue(f.Name, out var go))
                f.SetValue(c, go.GetComponent(f.FieldType));
    }
}
