// Stand-in for Unity's Screen, QualitySettings, Cursor, SceneManager, SystemLanguage, textures/sprites and WWW (file:// only).
using System;
using System.IO;

namespace UnityEngine
{
    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
        public int refreshRate { get; set; }
    }

    public static class Screen
    {
        static readonly int[,] modes = { { 800, 600 }, { 1024, 768 }, { 1280, 720 }, { 1280, 1024 }, { 1366, 768 }, { 1600, 900 }, { 1920, 1080 } };
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;
        public static bool fullScreen { get; set; } = true;
        /// <summary>
        /// The list is fixed here. Unity lists the display's supported modes.
        /// </summary>
        public static Resolution[] resolutions
        {
            get
            {
                Resolution[] r = new Resolution[modes.GetLength(0)];
                for (int i = 0; i < r.Length; i++) r[i] = new Resolution { width = modes[i, 0], height = modes[i, 1], refreshRate = 60 };
                return r;
            }
        }
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width; Screen.height = height; fullScreen = fullscreen;
        }
    }

    public enum AnisotropicFiltering { Disable = 0, ForceEnable = 2 }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; } = 1;
        public static AnisotropicFiltering anisotropicFiltering { get; set; }
    }

    public enum CursorLockMode { None = 0, Locked = 1 }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
        public static CursorLockMode lockState { get; set; }
    }

    public enum SystemLanguage
    {
        Belarusian = 3, English = 10, French = 14, Italian = 21, Polish = 27, Russian = 30, Spanish = 34, Turkish = 37,
        Ukrainian = 38, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42
    }

    public class Texture : Object
    {
        public int width { get; set; }
        public int height { get; set; }
        public static int anisoGlobalMax { get; private set; } = 16;
        public static void SetGlobalAnisotropicFilteringLimits(int forcedMin, int globalMax)
        {
            anisoGlobalMax = globalMax;
        }
    }

    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public sealed class Sprite : Object { }

    public class WWW : CustomYieldInstruction, IDisposable
    {
        public bool isDone { get; }
        public Texture2D texture { get; }
        public override bool keepWaiting => !isDone;

        public WWW(string url)
        {
            isDone = true;
            string path = url.StartsWith("file://") ? url.Substring(7) : null;
            if (path == null || !File.Exists(path)) return;
            byte[] b = File.ReadAllBytes(path);
            bool png = b.Length >= 24 && b[0] == 0x89 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G';
            texture = png ? new Texture2D(b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19], b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23])
                          : new Texture2D(8, 8);
        }

        public void Dispose() { }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static string activeSceneName { get; set; } = "";
        public static Scene GetActiveScene() => new Scene { name = activeSceneName };
    }
}
