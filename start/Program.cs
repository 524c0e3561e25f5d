// The host: builds the main menu, runs the frame loop and drives it from standard input, one line at a time:
// a key name ("escape", "w") presses that key for a frame; a Button's name clicks it; a Toggle's name flips it;
// "SliderName=0.5" / "DropdownName=2" set a value. After start-up and after each line it prints what the menu shows.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// Values like "Volume=0.5" are parsed, and numbers printed, with '.' as the decimal mark whatever
// the machine's locale.
CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
MenuScene.SetPaths(args.Length > 0 ? args[0] : "saves-run");
var menu = MenuScene.Build();
@global.Health = 4; // the player (its controller is not in this repository) is alive, with the hearts of Timeline's first checkpoint
// Window is a non-public field of Menu. If it is renamed, GetField gives null and Show throws.
var window = typeof(Menu).GetField("Window", BindingFlags.Instance | BindingFlags.NonPublic);
Engine.Run(20); // 0.4 s: the cursor follows the menu every 0.3 s (CursorVisible)
Show();

string line;
while (!Application.QuitRequested && (line = Console.ReadLine()) != null)
{
    line = line.Trim();
    if (line == "") continue;
    // A count of 2 keeps any further '=' in the value. A line without '=' gives one part, so it
    // can only click, flip or press a key.
    var parts = line.Split('=', 2);
    var go = GameObject.Find(parts[0]);
    if (parts.Length == 2 && go?.GetComponent<Slider>() is Slider slider) slider.value = float.Parse(parts[1]);
    else if (parts.Length == 2 && go?.GetComponent<Dropdown>() is Dropdown dropdown) dropdown.value = int.Parse(parts[1]);
    else if (go?.GetComponent<Button>() is Button button) button.onClick.Invoke();
    else if (go?.GetComponent<Toggle>() is Toggle toggle) toggle.isOn = !toggle.isOn;
    else if (Engine.Objects.Any(o => o.name == parts[0])) Console.WriteLine(parts[0] + " is not shown");
    else { Input.SetKey(line, true); Engine.Frame(); Input.SetKey(line, false); }
    // Twenty frames after every line let timed effects finish before the state is printed.
    Engine.Run(20);
    Console.WriteLine("> " + line);
    Show();
}

void Show()
{
    Console.WriteLine($"[{GameObject.Find("VersionText")?.GetComponent<Text>().text}] Window: {window.GetValue(menu)}  Menu: {@global.Menu}  timeScale: {Time.timeScale}  cursor: {Cursor.lockState}");
    // Lists only text a player could read: enabled, not fully transparent and not empty.
    foreach (var t in Engine.All<Text>().Where(t => t.enabled && t.color.a > 0 && !string.IsNullOrEmpty(t.text)))
        Console.WriteLine($"  {t.name}: {t.text}");
    Console.WriteLine("  buttons: " + string.Join(" ", Engine.All<Button>().Select(b => b.name)));
    Console.WriteLine("  toggles: " + string.Join(" ", Engine.All<Toggle>().Select(t => t.name + (t.isOn ? " on" : " off"))));
    Console.WriteLine("  sliders: " + string.Join(" ", Engine.All<Slider>().Select(s => s.name + "=" + s.value)));
    Console.WriteLine("  dropdowns: " + string.Join(" ", Engine.All<Dropdown>().Select(d => d.name + "=" + d.value + (d.options.Count > 0 ? " " + d.options[d.value].text : ""))));
}
