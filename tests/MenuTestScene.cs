using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Starts the main menu through the host's own code (start/MenuScene) and drives it as a player does.</summary>
public abstract class MenuTestScene : TestScene
{
    protected Menu menu;
    protected const string Langs = "English Russian Spanish Turkish French Italian ChineseSimplified Belarusian Polish Ukrainian";
    const string Panels = "BasicBackground MainMenu Options AdvancedVideoOptions VideoOptions AudioOptions GameOptions LanguageOptions " +
        "KeyboardConfig DeleteData About HowToPlay ThanksForPlaying QuitGame ResumeButton PlayButton CheckpointUnlocked10Button " +
        "CheckpointUnlocked20Button CheckpointUnlocked30Button CheckpointUnlocked31Button CheckpointLocked10Button CheckpointLocked20Button " +
        "CheckpointLocked30Button CheckpointLocked31Button";

    /// <summary>As start/Program does: invariant culture, the paths, the scene, 5 frames.</summary>
    protected Menu StartMenu()
    {
        // Invariant culture makes numbers show with a point, as in "7.5", whatever the machine's
        // locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Saves and settings live under Dir, so Restart reads back what the last run wrote.
        MenuScene.SetPaths(Dir);
        menu = MenuScene.Build();
        Engine.Run(5);
        return menu;
    }

    /// <summary>Quits and starts the game again on the same save folder.</summary>
    protected Menu Restart()
    {
        int width = Screen.width, height = Screen.height; // the display keeps its mode between runs
        // Statics are cleared so the next start reads only the save folder and PlayerPrefs.
        ResetStatics();
        Screen.SetResolution(width, height, Screen.fullScreen);
        return StartMenu();
    }

    /// <summary>
    /// By name: the first match wins, and a missing name throws.
    /// </summary>
    protected static GameObject Obj(string name) => Engine.Objects.First(o => o.name == name);
    protected static T Get<T>(string name) where T : Component => Obj(name).GetComponent<T>();
    protected static bool Shown(string name) => Obj(name).activeInHierarchy;
    /// <summary>
    /// Line is 1-based, as in the save file format.
    /// </summary>
    protected static string Saved(string file, int line) => File.ReadAllLines(Path.Combine(Application.persistentDataPath, "saves", file))[line - 1];
    protected int Played(string clip) => menu.audioS.OneShots.Count(o => o.clip.name == clip);

    /// <summary>The shown panels and menu buttons, in a fixed order.</summary>
    protected static string ShownPanels() => string.Join(" ", Panels.Split(' ').Where(Shown));

    /// <summary>Clicks a shown button (its onClick as the scene wires it), then one frame.</summary>
    protected static void Click(params string[] buttons)
    {
        foreach (var name in buttons)
        {
            // Clicking a hidden button fails here instead of firing a handler a player could not
            // reach.
            Assert.True(Shown(name), name + " is not shown");
            Get<Button>(name).onClick.Invoke();
            Engine.Frame();
        }
    }

    /// <summary>A game in progress, set up directly: Escape on the main menu resumes it, then the black fade clears.</summary>
    protected static void InGame()
    {
        // The game must count as started with health above zero before Escape resumes it. 0.6 s
        // clears the black fade.
        global.GameStarted = true;
        global.Health = 100;
        Press("escape");
        Engine.RunSeconds(0.6f);
    }
}
