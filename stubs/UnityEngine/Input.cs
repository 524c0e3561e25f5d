// Stand-in for Unity's Input manager, Application and PlayerPrefs. The host and the tests press keys with Input.SetKey
// and move axes with Input.SetAxis; a press is "down" for the frame that follows it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Simulated keyboard, mouse-axis, application and preference state for code written against
    /// Unity; SetKey fills the held, down and up sets that the Get methods read, and EndFrame
    /// clears the one-frame sets.
    /// </summary>
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127, UpArrow = 273, DownArrow, RightArrow, LeftArrow, Insert,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
        Mouse0 = 323, Mouse1, Mouse2, Mouse3, Mouse4
    }

    public static class Input
    {
        static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly Dictionary<string, string[]> buttons = new Dictionary<string, string[]>
        {
            ["Back"] = new[] { "escape" }, ["Cancel"] = new[] { "escape" }, ["Submit"] = new[] { "return", "space" },
            ["Fire1"] = new[] { "left ctrl", "mouse 0" }, ["Fire2"] = new[] { "left alt", "mouse 1" }, ["Fire3"] = new[] { "left shift", "mouse 2" },
            ["Jump"] = new[] { "space" },
        };

        /// <summary>Stand-in only: presses (true) or releases (false) a key by its Unity name ("w", "left shift", "mouse 0").</summary>
        public static void SetKey(string name, bool pressed)
        {
            name = name.ToLowerInvariant();
            if (pressed && held.Add(name)) down.Add(name);
            if (!pressed && held.Remove(name)) up.Add(name);
        }
        /// <summary>Stand-in only: sets an axis; mouse axes fall back to 0 after one frame.</summary>
        public static void SetAxis(string name, float value) => axes[name] = value;

        internal static void EndFrame()
        {
            down.Clear(); up.Clear();
            foreach (var k in axes.Keys.Where(k => k.StartsWith("Mouse")).ToList()) axes[k] = 0f;
        }
        internal static void Reset() { held.Clear(); down.Clear(); up.Clear(); axes.Clear(); }

        public static string NameOf(KeyCode key)
        {
            if (key >= KeyCode.Alpha0 && key <= KeyCode.Alpha9) return (key - KeyCode.Alpha0).ToString();
            if (key >= KeyCode.Mouse0 && key <= KeyCode.Mouse4) return "mouse " + (key - KeyCode.Mouse0);
            switch (key)
            {
                case KeyCode.UpArrow: return "up";
                case KeyCode.DownArrow: return "down";
                case KeyCode.LeftArrow: return "left";
                case KeyCode.RightArrow: return "right";
                case KeyCode.LeftShift: return "left shift";
                case KeyCode.RightShift: return "right shift";
                case KeyCode.LeftControl: return "left ctrl";
                case KeyCode.RightControl: return "right ctrl";
                case KeyCode.LeftAlt: return "left alt";
                case KeyCode.RightAlt: return "right alt";
            }
            return key.ToString().ToLowerInvariant();
        }

        /// <summary>
        /// An unknown key name just gives false in this stub, unlike Unity, which throws.
        /// </summary>
        public static bool GetKey(string name) => held.Contains(name.ToLowerInvariant());
        public static bool GetKeyDown(string name) => down.Contains(name.ToLowerInvariant());
        public static bool GetKeyUp(string name) => up.Contains(name.ToLowerInvariant());
        public static bool GetKey(KeyCode key) => GetKey(NameOf(key));
        public static bool GetKeyDown(KeyCode key) => GetKeyDown(NameOf(key));
        public static bool GetKeyUp(KeyCode key) => GetKeyUp(NameOf(key));

        static string[] Button(string name) => buttons.TryGetValue(name, out var keys) ? keys : throw new ArgumentException("Input Button " + name + " is not setup.");
        public static bool GetButton(string name) => Button(name).Any(GetKey);
        public static bool GetButtonDown(string name) => Button(name).Any(GetKeyDown);

        /// <summary>
        /// Keyboard axes jump straight to -1, 0 or 1 here with no smoothing, unlike Unity's
        /// GetAxis, which eases toward the target value.
        /// </summary>
        public static float GetAxis(string name)
        {
            if (axes.TryGetValue(name, out var v) && v != 0f) return v;
            switch (name)
            {
                case "Horizontal": return (GetKey("d") || GetKey("right") ? 1f : 0f) - (GetKey("a") || GetKey("left") ? 1f : 0f);
                case "Vertical": return (GetKey("w") || GetKey("up") ? 1f : 0f) - (GetKey("s") || GetKey("down") ? 1f : 0f);
                case "Mouse X": case "Mouse Y": case "Mouse ScrollWheel": return 0f;
            }
            throw new ArgumentException("Input Axis " + name + " is not setup.");
        }
    }

    public static class Application
    {
        public static readonly List<string> OpenedURLs = new List<string>();
        public static string dataPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "Data");
        public static string persistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "arena-persistent");
        public static string streamingAssetsPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "Data", "StreamingAssets");
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        public static int targetFrameRate { get; set; } = -1;
        public static bool QuitRequested { get; set; }
        /// <summary>
        /// Unity opens the URL in the system browser, while this stub only records and logs it.
        /// </summary>
        public static void OpenURL(string url) { OpenedURLs.Add(url); Debug.Log("OpenURL " + url); }
        /// <summary>
        /// This stub sets a flag and logs instead of closing the player as Unity does.
        /// </summary>
        public static void Quit() { QuitRequested = true; Debug.Log("Application.Quit"); }
    }

    /// <summary>Kept in the file PlayerPrefs.txt under Application.persistentDataPath, one "key=value" a line.</summary>
    public static class PlayerPrefs
    {
        static string loadedFrom;
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        static Dictionary<string, string> Values()
        {
            if (loadedFrom == FilePath) return values;
            loadedFrom = FilePath;
            values.Clear();
            if (File.Exists(FilePath))
                foreach (var line in File.ReadAllLines(FilePath)) { int i = line.IndexOf('='); if (i > 0) values[line.Substring(0, i)] = line.Substring(i + 1); }
            return values;
        }
        /// <summary>
        /// The file is rewritten on every change, whereas Unity writes preferences on Save or at
        /// quit.
        /// </summary>
        static void Set(string key, string value) { Values()[key] = value; Save(); }
        static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath, Values().Select(p => p.Key + "=" + p.Value));
        }

        public static void SetInt(string key, int value) => Set(key, value.ToString(System.Globalization.CultureInfo.InvariantCulture));
        public static void SetString(string key, string value) => Set(key, value);
        public static int GetInt(string key, int defaultValue = 0) => Values().TryGetValue(key, out var v) && int.TryParse(v, out var r) ? r : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Values().TryGetValue(key, out var v) ? v : defaultValue;
    }
}
