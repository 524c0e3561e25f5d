/*
 * Tests that drive the menu scene the way a player would. Each test starts the scene with
 * StartMenu, sets fields on global or clicks the scene's buttons, and advances the engine by
 * frames or seconds. It then checks global fields, the shown panels, UI texts, PlayerPrefs, the
 * save files and the recorded one-shot sounds. Persistence is tested by changing settings or
 * progress, calling Restart to start again on the same save folder, and checking that the values
 * were read back.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : MenuTestScene
{
    [Fact] // the start program's own code shows the English main menu
    public void StartProgramShowsEnglishMainMenuWithVersion()
    {
        var output = new StringWriter();
        // The console streams are saved so the finally block can restore them; otherwise later
        // output would keep going into the StringWriter and the scripted reader.
        var (stdin, stdout) = (Console.In, Console.Out);
        Console.SetIn(new StringReader("OpenOptionsButton\n"));
        Console.SetOut(output);
        // Runs the real entry point with the save folder as its only argument. The program prints
        // the window state, reads the button name "OpenOptionsButton" from stdin, prints the
        // Options window, and ends when the input runs out.
        try { typeof(MenuScene).Assembly.EntryPoint.Invoke(null, new object[] { new[] { Dir } }); }
        finally { Console.SetIn(stdin); Console.SetOut(stdout); }
        // Line endings are normalized so the "\n" in the expected strings also match Windows
        // output.
        var shown = output.ToString().Replace("\r\n", "\n");
        Assert.Contains("[v 1.441] Window: Main  Menu: True", shown);
        Assert.Contains("  PlayButtonText: PLAY\n", shown);
        Assert.Contains("  OpenOptionsButtonText: OPTIONS\n", shown);
        // The "> " echo followed by the Options header shows that the scripted button was clicked
        // and the program printed the next window.
        Assert.Contains("> OpenOptionsButton\n[v 1.441] Window: Options", shown);
        Assert.Contains("  LookSensitivitySliderValueText: 7.5\n", shown);
    }

    [Fact] // PLAY starts the game
    public void PlayStartsTheGameAndEscapeOpensAndClosesThePauseMenu()
    {
        StartMenu();
        // Health is set to 100 so the newly started game is alive; the death handling tested below
        // reacts to Health reaching 0.
        global.Health = 100;
        Click("PlayButton");
        Assert.True(global.GameStarted);
        Assert.False(global.Menu);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("", ShownPanels());
        Press("escape");
        Assert.True(global.Menu);
        // The pause menu sets the time scale to 0.000001 rather than 0. It shows ResumeButton, and
        // all four checkpoints are locked because no wave has been visited yet.
        Assert.Equal(0.000001f, Time.timeScale);
        Assert.Equal("BasicBackground MainMenu ResumeButton PlayButton CheckpointLocked10Button CheckpointLocked20Button CheckpointLocked30Button CheckpointLocked31Button", ShownPanels());
        Click("ResumeButton");
        Assert.False(global.Menu);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void PanelHandlersShowTheirWindowWithCheckpointsHoverTextsAndTimeline()
    {
        StartMenu();
        global.Wave20Visited = true;
        // Wave20Visited unlocks only checkpoint 20, so every expected panel list ends with this
        // same suffix of PlayButton and the checkpoint buttons, whichever window is open.
        const string cp = " PlayButton CheckpointUnlocked20Button CheckpointLocked10Button CheckpointLocked30Button CheckpointLocked31Button";
        foreach (var step in new[] {
            "OpenAboutButton:About", "AboutBackButton:MainMenu", "OpenHowToPlayButton:HowToPlay", "HowToPlayBackButton:MainMenu",
            "QuitButton:QuitGame", "QuitGameBackButton:MainMenu", "OpenOptionsButton:Options", "OpenAdvancedVideoOptionsButton:AdvancedVideoOptions",
            "VideoOptionsBackButton:Options", "OpenLanguageOptionsButton:LanguageOptions", "LanguageOptionsBackButton:Options",
            "KeyboardConfigButton:KeyboardConfig", "KeyboardConfigBackButton:Options", "OpenDeleteDataButton:DeleteData",
            "DeleteDataBackButton:Options", "OptionsBackButton:MainMenu" })
        {
            // Each step is "button:panel". After the click, BasicBackground and exactly that panel
            // must be the only windows shown.
            var s = step.Split(':');
            Click(s[0]);
            Assert.Equal("BasicBackground " + s[1] + cp, ShownPanels());
        }
        foreach (var window in new[] { "GameOptions", "VideoOptions", "AudioOptions" }) // handlers without a button in this scene
        {
            // SendMessage calls OpenGameOptions, OpenVideoOptions or OpenAudioOptions by name, and
            // BackToMainMenu returns to MainMenu from each of them.
            menu.SendMessage("Open" + window);
            Assert.Equal("BasicBackground " + window + cp, ShownPanels());
            menu.BackToMainMenu();
            Assert.Equal("BasicBackground MainMenu" + cp, ShownPanels());
        }

        var hover = Get<Text>("CheckpointUnlocked20Text");
        // The hover handlers switch the checkpoint's Text on and off, and the change shows after
        // one frame.
        menu.CheckpointUnlocked20TextSetAlpha1();
        Engine.Frame();
        Assert.True(hover.enabled);
        menu.CheckpointUnlocked20TextSetAlpha0();
        Engine.Frame();
        Assert.False(hover.enabled);

        global.WaveNumber = 7;
        Engine.Frame();
        // With WaveNumber 7, exactly one timeline image is enabled, and it is the one named
        // TimelineSlider7.
        Assert.Equal("TimelineSlider7", Assert.Single(Engine.All<Image>(), i => i.name.StartsWith("TimelineSlider") && i.enabled).name);
    }

    [Fact] // Back (Escape) from the video or the audio options returns to the options panel
    public void BackFromVideoOrAudioOptionsReturnsToOptions()
    {
        StartMenu();
        Click("OpenOptionsButton");
        foreach (var window in new[] { "VideoOptions", "AudioOptions" }) // handlers without a button in this scene
        {
            menu.SendMessage("Open" + window);
            Assert.True(Shown(window));
            // Escape from these two windows goes back one level to Options, not to MainMenu.
            Press("escape");
            Assert.Equal("BasicBackground Options PlayButton CheckpointLocked10Button CheckpointLocked20Button CheckpointLocked30Button CheckpointLocked31Button", ShownPanels());
        }
    }

    [Fact]
    public void OptionsLoadDefaultsPreviewIntoGlobalSaveOnLeavingAndReadBack()
    {
        StartMenu();
        // Stored defaults are shown as derived text: LookSensitivity 750 is shown as "7.5", and
        // CameraFOV 25 is shown as "95" (25 + 70).
        Assert.Equal((13, 750, 25, 120, "mouse 0"), (global.GeneralVolume, global.LookSensitivity, global.CameraFOV, global.CameraFramerate, global.KeyAttack1));
        Assert.Equal((0, 120, 8), (QualitySettings.vSyncCount, Application.targetFrameRate, Texture.anisoGlobalMax));
        Assert.Equal(("95", "7.5", "NORMAL"), (Get<Text>("FOVSliderValueText").text, Get<Text>("LookSensitivitySliderValueText").text, Get<Text>("DifficultySliderValueText").text));

        Click("OpenOptionsButton");
        Get<Slider>("FOVSlider").value = 40;
        Get<Slider>("FramerateSlider").value = 60;
        Get<Slider>("DifficultySlider").value = 1;
        Get<Toggle>("VSyncToggle").isOn = true;
        Get<Toggle>("CameraBobToggle").isOn = false;
        Get<Dropdown>("AnisoFilteringDropdown").value = 0;
        // The dropdown's change handler applies the filtering at once, with no frame in between.
        // Value 0 is Disable.
        Assert.Equal(AnisotropicFiltering.Disable, QualitySettings.anisotropicFiltering);
        Assert.Equal((40, 60, 1, false, 1, 60), (global.CameraFOV, global.CameraFramerate, global.Difficulty, global.CameraBob, QualitySettings.vSyncCount, Application.targetFrameRate));
        // The FOV text follows the same offset: 40 + 70 = 110. Difficulty 1 is shown as "HARD".
        Assert.Equal(("110", "HARD"), (Get<Text>("FOVSliderValueText").text, Get<Text>("DifficultySliderValueText").text));
        Get<Slider>("GeneralVolumeSlider").value = 10;
        Engine.Frame();
        // Audio volume is GeneralVolume × 0.05 (10 × 0.05 = 0.5). It is applied in the frame after
        // the slider changes.
        Assert.Equal(0.5f, menu.audioS.volume, 4);
        Click("OptionsBackButton");
        // PlayerPrefs are written when Options is left with its back button. CameraBob false is
        // stored as 0.
        Assert.Equal((40, 1, 0), (PlayerPrefs.GetInt("FOV"), PlayerPrefs.GetInt("VSync"), PlayerPrefs.GetInt("CameraBob")));

        // vSync is cleared before the restart, so a value of 1 afterwards can only come from the
        // saved preference.
        QualitySettings.vSyncCount = 0;
        Restart();
        Assert.Equal((40, 60, 1, false, 10), (global.CameraFOV, global.CameraFramerate, global.Difficulty, global.CameraBob, global.GeneralVolume));
        Assert.Equal((1, 60, 40f), (QualitySettings.vSyncCount, Application.targetFrameRate, Get<Slider>("FOVSlider").value));
    }

    [Fact]
    public void ResolutionDropdownListsFrom720AndAppliesFullscreenIsSavedAndReadBack()
    {
        // The display starts at 1920 x 1080 fullscreen. The dropdown lists the modes sorted by
        // width, then height, and preselects the current one, index 5.
        Screen.SetResolution(1920, 1080, true);
        StartMenu();
        Click("OpenOptionsButton");
        var list = Get<Dropdown>("ScreenResolutionDropdown");
        Assert.Equal("1024 x 768 60Hz|1280 x 720 60Hz|1280 x 1024 60Hz|1366 x 768 60Hz|1600 x 900 60Hz|1920 x 1080 60Hz", string.Join("|", list.options.Select(o => o.text)));
        Assert.Equal(5, list.value);
        // Index 1 is 1280 x 720. It is applied at once, and the fullscreen flag is kept.
        list.value = 1;
        Assert.Equal((1280, 720, true), (Screen.width, Screen.height, Screen.fullScreen));
        Get<Toggle>("FullscreenToggle").isOn = false;
        // Turning the toggle off leaves fullscreen and stores 0 under FULLSCREEN. The default of 1
        // in the read shows that the key was actually written.
        Assert.Equal((false, 0), (Screen.fullScreen, PlayerPrefs.GetInt("FULLSCREEN", 1)));

        // Fullscreen is turned on again, so after Restart a false value proves the saved 0 was
        // applied.
        Screen.fullScreen = true;
        Restart();
        Assert.False(Screen.fullScreen);
        Assert.False(Get<Toggle>("FullscreenToggle").isOn);
        Assert.Equal(1, Get<Dropdown>("ScreenResolutionDropdown").value);
    }

    [Fact]
    public void KeyToggleThenPressedKeyRebindsDuplicateTurnsRedDefaultsRestore()
    {
        StartMenu();
        Click("OpenOptionsButton", "KeyboardConfigButton");
        var forward = Get<Toggle>("KeyForward_toggle");
        forward.isOn = true;
        Engine.Frame();
        // While a key toggle waits for input, its value text shows STR40 in upper case and
        // InputBlackPanel is enabled.
        Assert.Equal(LANG.STR40.ToUpperInvariant(), Get<Text>("KeyForward_value").text);
        Assert.True(menu.InputBlackPanel.enabled);
        Press("z");
        // The pressed key is stored in lower case and shown in upper case. The toggle and the
        // black panel switch off after the key is taken.
        Assert.Equal(("z", "Z", false, false), (global.KeyForward, Get<Text>("KeyForward_value").text, forward.isOn, menu.InputBlackPanel.enabled));

        Get<Toggle>("KeyJump_toggle").isOn = true;
        Engine.Frame();
        Press("d");
        Engine.Frame();
        // "d" is already KeyRight's default. Binding it to Jump clears KeyRight to "?" and colors
        // that entry red to mark the conflict.
        Assert.Equal(("d", "?", "?", Color.red), (global.KeyJump, global.KeyRight, Get<Text>("KeyRight_value").text, Get<Text>("KeyRight_value").color));

        Click("KeyboardConfigDefaultButton");
        // The defaults button restores every binding and clears the red mark.
        Assert.Equal(("w", "d", "space"), (global.KeyForward, global.KeyRight, global.KeyJump));
        Assert.Equal(("D", Color.white, "MOUSE 1"), (Get<Text>("KeyRight_value").text, Get<Text>("KeyRight_value").color, Get<Text>("KeyAttack1_value").text));
    }

    [Fact]
    public void EachLanguageButtonLoadsItsFileRelabelsMovesTheCheckAndSaves()
    {
        StartMenu();
        Click("OpenOptionsButton", "OpenLanguageOptionsButton");
        var english = File.ReadAllLines(Path.Combine(Application.dataPath, "Languages", "English.lang"));
        // The reversed order puts English last, so each click switches away from a different
        // language before English is checked.
        foreach (var lang in Langs.Split(' ').Reverse())
        {
            Click(lang + "_button");
            var lines = File.ReadAllLines(Path.Combine(Application.dataPath, "Languages", lang + ".lang"));
            Assert.Equal(english.Length, lines.Length);
            Assert.True(lang == "English" || lines[3] != english[3], lang + " is not translated");
            Assert.Equal((lines[3].ToUpperInvariant(), lines[5].ToUpperInvariant(), lines[204].ToUpperInvariant()),
                (Get<Text>("PlayButtonText").text, Get<Text>("OptionsHeaderText").text, Get<Text>("ShadowsText").text));
            // Only the clicked language's check image is enabled among all ten.
            Assert.Equal(lang, Assert.Single(Langs.Split(' '), l => Get<Image>(l + "_button_chek").enabled));
            Assert.Equal((lang, lang), (global.Language, Saved("save.txt", 11)));
        }
    }

    [Fact] // each language file has 220 lines, and line n becomes LANG.STRn up to the last
    public void LanguageFileLineNBecomesStrNUpToStr220()
    {
        StartMenu();
        foreach (var file in Directory.GetFiles(Path.Combine(Application.dataPath, "Languages"), "*.lang"))
            Assert.Equal(220, File.ReadAllLines(file).Length);
        // dataPath is pointed at a temporary folder holding a made-up English file whose line n
        // reads "line n". Reloading English then shows which line feeds each STR field, through
        // the last one.
        Application.dataPath = Path.Combine(Dir, "Data");
        Directory.CreateDirectory(Path.Combine(Dir, "Data", "Languages"));
        File.WriteAllLines(Path.Combine(Dir, "Data", "Languages", "English.lang"), Enumerable.Range(1, 220).Select(n => "line " + n));
        Click("OpenOptionsButton", "OpenLanguageOptionsButton", "English_button");
        Assert.Equal(("line 209", "line 210", "line 211", "line 220"), (LANG.STR209, LANG.STR210, LANG.STR211, LANG.STR220));
    }

    [Fact]
    public void ProgressFilesAreCreatedSavedReadBackAndDeleteDataResetsThem()
    {
        StartMenu();
        Assert.Equal(("English", "Not found", "0"), (Saved("save.txt", 11), Saved("figurines.txt", 4), Saved("stat.txt", 34)));
        global.Coins = 7;
        global.CollectedCoins = 12;
        global.Wave20Visited = true;
        global.Figurines3WasFound = true;
        global.TotalKillCount = 5;
        // The static savers write save.txt and figurines.txt right away. stat.txt is only written
        // by the running menu during play, so the test enters a game and waits 2 s.
        Menu.SaveProgress();
        Menu.SaveFigurines();
        InGame();
        Engine.RunSeconds(2f); // the menu saves stat.txt every 2 s of game time

        Restart();
        // FigurinesCount comes back as 1 because figurine 3 was found, and the loaded wave-20 flag
        // unlocks checkpoint 20 again.
        Assert.Equal((7, 12, true, 1, true, 5), (global.Coins, global.CollectedCoins, global.Wave20Visited, global.FigurinesCount, global.Figurines3WasFound, global.TotalKillCount));
        Assert.True(Shown("CheckpointUnlocked20Button"));

        // DeleteDataButton resets the progress fields in memory and rewrites the save files, so
        // zeroed values are read back from disk.
        Click("OpenOptionsButton", "OpenDeleteDataButton", "DeleteDataButton");
        Assert.Equal((0, 0, false, 0, 0), (global.Coins, global.CollectedCoins, global.Wave20Visited, global.FigurinesCount, global.TotalKillCount));
        Assert.Equal(("0", "0", "Not found", "0"), (Saved("save.txt", 3), Saved("save.txt", 7), Saved("figurines.txt", 4), Saved("stat.txt", 34)));

        var save = File.ReadAllLines(Path.Combine(Dir, "saves", "save.txt"));
        save[10] = "Klingon";
        File.WriteAllLines(Path.Combine(Dir, "saves", "save.txt"), save);
        Restart();
        Assert.Equal("English", global.Language);
        Assert.Equal("PLAY", Get<Text>("PlayButtonText").text);
    }

    [Fact]
    public void SlowMoKeyWheelDeathAndDevKeysControlTime()
    {
        StartMenu();
        InGame();
        // With two slow-motion charges, q uses one (2 → 1) and starts a 3 s bonus timer.
        global.SlowMo = 2;
        Press("q");
        Assert.Equal((3f, 1, true), (global.SlowMoBonusTimer, global.SlowMo, global.PlaySoundSlowMoOn));
        Engine.RunSeconds(0.4f);
        // Over 0.4 s the game time scale eases down to 0.4, and Time.timeScale follows it.
        Assert.Equal((0.4f, 0.4f), (global.timeScaleG, Time.timeScale));
        Press("q");
        // A second q ends the bonus early by clearing the timer, and the scale returns to 1 within
        // 0.7 s.
        Assert.Equal((true, 0f), (global.PlaySoundSlowMoOff, global.SlowMoBonusTimer));
        Engine.RunSeconds(0.7f);
        Assert.Equal((1f, 1f), (global.timeScaleG, Time.timeScale));
        global.SlowMo = 0;
        Press("q");
        // With no charges, q starts no bonus. It sets the error sound flag, a 1.5 s error text
        // timer and the alarm image alpha of 2.
        Assert.Equal((true, 1.5f, 2f, 0f), (global.PlayerPlaySoundErrorSlowMo, global.SlowMoErrorTextTimer, global.SlowMoAlarmImageAlpha, global.SlowMoBonusTimer));

        // Scrolling the wheel opens weapon selection, which slows time to 0.005. The mouse click
        // picks a weapon, and the next frame restores 1.
        global.LastWeaponSelect = global.WeaponSelect = 1;
        Input.SetAxis("Mouse ScrollWheel", 0.1f);
        Engine.Frame();
        Assert.Equal(0.005f, Time.timeScale, 5);
        Press("mouse 0");
        Engine.Frame(); // the frame of the click still runs at the weapon scale
        Assert.Equal((0f, 1f), (global.TimeSelectWeaponStopTime, Time.timeScale));

        // In dev mode, holding o for 0.4 s raises timeScaleF to about 2. Holding p for 0.4 s
        // lowers it to about 1.4, and i resets it to 1. Time.timeScale follows timeScaleF.
        global.DevMode = true;
        Input.SetKey("o", true);
        Engine.RunSeconds(0.4f);
        Input.SetKey("o", false);
        Assert.Equal(2f, global.timeScaleF, 1);
        Assert.Equal(global.timeScaleF, Time.timeScale, 4);
        Input.SetKey("p", true);
        Engine.RunSeconds(0.4f);
        Input.SetKey("p", false);
        Assert.Equal(1.4f, global.timeScaleF, 1);
        Press("i");
        Assert.Equal((1f, 1f), (global.timeScaleF, Time.timeScale));

        // On death the game scale falls gradually: about 0.8 after 1 s, and 0.4 after 4 s.
        global.Health = 0;
        Engine.RunSeconds(1f);
        Assert.Equal(0.8f, global.timeScaleG, 2);
        Engine.RunSeconds(3f);
        Assert.Equal((0.4f, 0.4f), (global.timeScaleG, Time.timeScale));
    }

    [Fact]
    public void ScreenFadesFollowTheirAlphasAndFadeOut()
    {
        StartMenu();
        InGame();
        string[] panels = { "BlackPanelFade", "PainPanelFade", "WhitePanelFade" };
        // With all alphas at 1, one frame enables each overlay at full alpha and already starts
        // fading them below 1. Within 1 s all reach 0 and are disabled.
        global.BlackPanelFadeAlpha = global.PainPanelFadeAlpha = global.WhitePanelFadeAlpha = global.LoadingTextAlpha = 1;
        Engine.Frame();
        foreach (var p in panels) Assert.Equal((true, 1f), (Get<Image>(p).enabled, Get<Image>(p).color.a));
        Assert.Equal((true, 1f), (Get<Text>("LoadingText").enabled, Get<Text>("LoadingText").color.a));
        Assert.True(global.BlackPanelFadeAlpha < 1 && global.PainPanelFadeAlpha < 1 && global.WhitePanelFadeAlpha < 1 && global.LoadingTextAlpha < 1);
        Engine.RunSeconds(1f);
        foreach (var p in panels) Assert.False(Get<Image>(p).enabled, p);
        Assert.False(Get<Text>("LoadingText").enabled);
        Assert.Equal(0f, global.BlackPanelFadeAlpha + global.PainPanelFadeAlpha + global.WhitePanelFadeAlpha + global.LoadingTextAlpha);

        // The death overlay fades in slowly and reaches 0.01 after 1 s. Escape hides it and resets
        // its alpha to 0.
        global.Health = 0;
        Engine.RunSeconds(1f);
        Assert.True(Get<Image>("DeathPanelFade").enabled);
        Assert.Equal(0.01f, global.DeathPanelFadeAlpha, 3);
        Press("escape");
        Engine.Frame();
        Assert.Equal((false, 0f), (Get<Image>("DeathPanelFade").enabled, global.DeathPanelFadeAlpha));
    }

    [Fact]
    public void TenVersionClicksOpenCheatsDevButtonFollowsDevModeF1F3Unlocks()
    {
        StartMenu();
        Assert.False(Shown("CheatsPanel"));
        // Each click on the version button plays SubmitSound. The tenth click activates cheats,
        // shows the panel and plays CheatsSound once.
        for (int i = 0; i < 10; i++) Click("VersionButton");
        Assert.True(global.CheatsActivated);
        Assert.True(Shown("CheatsPanel"));
        Assert.Equal((10, 1), (Played("SubmitSound"), Played("CheatsSound")));
        Click("GodModeButton", "WeaponFunButton");
        Assert.Equal((true, true, true, 1), (global.GodMode, Get<Toggle>("GodModeToggle").isOn, global.WeaponFun, Played("GodModeSound")));
        // Closing the cheats panel also turns off god mode and the weapon cheat.
        Click("CloseCheatsPanelButton");
        Assert.Equal((false, false, false), (Shown("CheatsPanel"), global.GodMode, global.WeaponFun));

        // The dev button appears within 0.6 s of DevMode being set, and its panel opens after a
        // click. Both hide within 1.1 s of DevMode being cleared.
        global.DevMode = true;
        Engine.RunSeconds(0.6f);
        Assert.True(Shown("DevButton"));
        Click("DevButton");
        Engine.RunSeconds(0.6f);
        Assert.True(Shown("DevPanel"));
        global.DevMode = false;
        Engine.RunSeconds(1.1f);
        Assert.Equal((false, false), (Shown("DevButton"), Shown("DevPanel")));

        // With GameIsAvailable false, PlayButton is hidden once the main menu is shown again.
        // Holding F1 and F3 in the same frame unlocks the game and plays GameUnlockedSound once.
        global.GameIsAvailable = false;
        Click("OpenAboutButton", "AboutBackButton");
        Assert.False(Shown("PlayButton"));
        Input.SetKey("f1", true);
        Input.SetKey("f3", true);
        Engine.Frame();
        Assert.Equal((true, true, 1), (global.GameIsAvailable, Shown("PlayButton"), Played("GameUnlockedSound")));
    }

    [Fact]
    public void EachMenuSoundPlaysItsClipAtGeneralVolumeAndNoneWhileNoSoundOnStart()
    {
        StartMenu();
        // Each pair maps a PlaySound handler suffix, such as the "Silder" handler, to its clip.
        // Every one-shot plays at 13 × 0.05 = 0.65, the default general volume.
        foreach (var pair in ("Cheats:Cheats Silder:Slider Select:Select Submit:Submit Play:Play GameUnlocked:GameUnlocked Toggle:Toggle " +
                              "Back:Back Error:Error DeleteData:DeleteData Health:Health SloMo:SloMo Energy:Energy Ammo:Ammo").Split(' '))
        {
            var s = pair.Split(':');
            menu.SendMessage("PlaySound" + s[0]);
            Assert.Equal((s[1] + "Sound", 13 * 0.05f), (menu.audioS.OneShots.Last().clip.name, menu.audioS.OneShots.Last().volume));
        }
        // While NoSoundOnStart is set, the source's volume is 0. The Play one-shot is still
        // recorded, both while the counter is set and again after 3 frames.
        global.NoSoundOnStart = 3;
        Engine.Frame();
        Assert.Equal(0f, menu.audioS.volume);
        menu.SendMessage("PlaySoundPlay"); // PLAY's own click starts the game
        Assert.Equal(1, Played("PlaySound"));
        Engine.Run(3);
        menu.SendMessage("PlaySoundPlay");
        Assert.Equal(2, Played("PlaySound"));
    }

    [Fact]
    public void EndGameTriggerOpensThanksForPlayingOnce()
    {
        StartMenu();
        InGame();
        // A trigger box with EndGameTrigger and a CharacterController tagged Player are created.
        // Within one frame the trigger opens ThanksForPlaying, returns to the menu and ends the
        // game.
        var end = Make("EndGame", typeof(BoxCollider), typeof(EndGameTrigger));
        end.GetComponent<BoxCollider>().isTrigger = true;
        var player = Make("Player", typeof(CharacterController));
        player.tag = "Player";
        Engine.Frame();
        Assert.Equal((true, false, false), (global.Menu, global.GameStarted, global.OpenThanksForPlaying));
        Assert.Equal("BasicBackground ThanksForPlaying PlayButton CheckpointLocked10Button CheckpointLocked20Button CheckpointLocked30Button CheckpointLocked31Button", ShownPanels());
        // The thanks text is STR132 followed by STR130, and OpenThanksForPlaying has already been
        // cleared once the window opened.
        Assert.Equal(LANG.STR132 + LANG.STR130, Get<Text>("ThanksForPlayingText").text);
        Click("ThanksForPlayingGoMenuButton");
        // The go-to-menu button needs a few frames before MainMenu replaces the thanks window.
        Engine.Run(5);
        Assert.True(Shown("MainMenu"));
        Assert.False(Shown("ThanksForPlaying"));
    }

    [Fact]
    public void LinksOpenTheirAddressesAndQuitQuits()
    {
        StartMenu();
        Click("OpenAboutButton", "DiscordButton", "TwitterButton", "WebSiteButton", "AboutBackButton", "QuitButton");
        // The three link buttons record their addresses in click order. QuitButton only opens the
        // confirmation window, and only QuitGameButton requests the quit.
        Assert.Equal(new[] { "https://discord.gg/exampleinvite", "https://twitter.com/ExampleStudio", "https://studio.example/" }, Application.OpenedURLs);
        Assert.False(Application.QuitRequested);
        Click("QuitGameButton");
        Assert.True(Application.QuitRequested);
    }

    [Fact]
    public void ChangeImageLoadsLavaPngIntoTheMenuRawImage()
    {
        StartMenu();
        // ChangeImage loads the image asynchronously. After two frames the menu's RawImage holds
        // the 8 x 8 texture.
        menu.ChangeImage();
        Engine.Run(2);
        var texture = menu.GetComponent<RawImage>().texture;
        Assert.NotNull(texture);
        Assert.Equal((8, 8), (texture.width, texture.height));
    }

    [Fact]
    public void CursorIsFreeInTheMenuAndLockedInGame()
    {
        // The cursor starts locked, so the free, visible cursor after StartMenu comes from the
        // menu itself.
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
        StartMenu();
        Assert.Equal((true, CursorLockMode.None), (Cursor.visible, Cursor.lockState));
        InGame();
        Assert.Equal((false, CursorLockMode.Locked), (Cursor.visible, Cursor.lockState));
    }

    [Fact]
    public void TypewriterTypesItsTextLetterByLetter()
    {
        // The typewriter is added to disabled text, and over 3 frames it leaves the full text
        // untouched.
        var go = Make("Hint", typeof(Text));
        var text = go.GetComponent<Text>();
        text.text = "AB C";
        text.enabled = false;
        go.AddComponent<UITextTypeWriter>();
        Engine.Run(3);
        Assert.Equal("AB C", text.text);
        text.enabled = true;
        Engine.Frame();
        // Once enabled, the text restarts from the first letter and adds about one letter every
        // 0.05 s. After 0.25 s in all, the four characters, including the space, are back.
        Assert.Equal("A", text.text);
        Engine.RunSeconds(0.05f);
        Assert.Equal("AB", text.text);
        Engine.RunSeconds(0.2f);
        Assert.Equal("AB C", text.text);
    }

    [Fact]
    public void DevButtonAnimationEventsLaughAndClickStartsItsAnimator()
    {
        StartMenu();
        global.DevMode = true;
        Engine.RunSeconds(0.6f);
        var dev = Get<DevButtonSoundEvent>("DevButton");
        // The dev button's Animator stays disabled until the first click enables it.
        Assert.False(dev.anim.enabled);
        Click("DevButton");
        Assert.True(dev.anim.enabled);
        // The animation event handlers aPlaySoundHaHa1 to 5 each play the matching HaHaSound clip,
        // in call order.
        for (int i = 1; i <= 5; i++) dev.SendMessage("aPlaySoundHaHa" + i);
        Assert.Equal("HaHaSound1 HaHaSound2 HaHaSound3 HaHaSound4 HaHaSound5", string.Join(" ", dev.audioS.OneShots.Select(o => o.clip.name)));
    }
}
