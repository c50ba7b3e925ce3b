// Stand-in for the Unity engine (UnityEngine): time, input, application, screen, saved preferences and the log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        static float scaledDelta, unscaledDelta, levelStart;
        internal static bool inFixedStep;
        public static float time { get; private set; }
        public static float timeScale = 1;
        public static float deltaTime => scaledDelta;
        /// <summary>
        /// Gives the last unscaled frame step and ignores any value set, unlike Unity, where
        /// fixedDeltaTime is its own settable step, 0.02 by default.
        /// </summary>
        public static float fixedDeltaTime { get => unscaledDelta; set { } }
        public static float realtimeSinceStartup { get; private set; }
        public static float timeSinceLevelLoad => time - levelStart;
        public static int frameCount { get; private set; }

        internal static void Reset() { time = 0; timeScale = 1; scaledDelta = unscaledDelta = 0; realtimeSinceStartup = 0; levelStart = 0; frameCount = 0; }
        internal static void Advance(float dt)
        {
            unscaledDelta = dt;
            scaledDelta = dt * timeScale;
            time += scaledDelta;
            realtimeSinceStartup += dt;
            frameCount++;
        }
        internal static void LevelLoaded() => levelStart = time;
    }

    public enum KeyCode
    {
        None, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow, Menu = 319, Mouse0 = 323, Mouse1, Mouse2
    }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
        public int tapCount;
    }

    public static class Input
    {
        static readonly bool[] mouseHeld = new bool[3], mouseDown = new bool[3];
        static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();

        /// <summary>Host: the touches of the coming frames.</summary>
        public static List<Touch> Touches = new List<Touch>();
        public static Vector3 mousePosition { get; set; }

        public static bool GetMouseButton(int b) => mouseHeld[b];
        public static bool GetKeyDown(KeyCode k) => keysDown.Contains(k);
        // Unity's default input settings: "Fire1" is also the left mouse button.
        public static bool GetButton(string name) => name == "Fire1" && mouseHeld[0];
        /// <summary>
        /// Only "Fire1" is known here, and any other name gives false, whereas Unity throws for a
        /// button that is not set up in its input settings.
        /// </summary>
        public static bool GetButtonDown(string name) => name == "Fire1" && mouseDown[0];
        public static int touchCount => Touches.Count;
        public static Touch GetTouch(int i) => Touches[i];

        /// <summary>Host: press or release a mouse button (the down flag lasts one frame).</summary>
        public static void SetMouseButton(int b, bool held)
        {
            if (held && !mouseHeld[b]) mouseDown[b] = true;
            mouseHeld[b] = held;
        }
        /// <summary>Host: press or release a key (the down flag lasts one frame).</summary>
        public static void SetKey(KeyCode k, bool held)
        {
            if (held && keysHeld.Add(k)) keysDown.Add(k);
            if (!held) keysHeld.Remove(k);
        }

        internal static void EndFrame()
        {
            Array.Clear(mouseDown, 0, 3);
            keysDown.Clear();
        }
        internal static void Reset()
        {
            EndFrame(); Array.Clear(mouseHeld, 0, 3); keysHeld.Clear();
            Touches = new List<Touch>(); mousePosition = Vector3.zero;
        }
    }

    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor = 7, IPhonePlayer, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }

    public static class Application
    {
        internal static RuntimePlatform HostPlatform =>
            OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
        /// <summary>This machine's platform unless the host sets another.</summary>
        public static RuntimePlatform platform = HostPlatform;
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName { get; internal set; } = "";
        public static bool isLoadingLevel { get; internal set; }
        public static void LoadLevel(int index) => Engine.RequestLevel(index);
        public static void LoadLevel(string name) => Engine.RequestLevel(name);
        /// <summary>
        /// Only records the URL in Engine.OpenedUrls, while Unity opens it in the system browser.
        /// </summary>
        public static void OpenURL(string url) => Engine.OpenedUrls.Add(url);
        public static void Quit() => Engine.QuitRequested = true;
    }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
    }

    /// <summary>Saved preferences: kept in the file the host names with Open, only in memory when it names none.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        static string file;

        public static void Open(string path)
        {
            values.Clear();
            file = path;
            if (path != null && File.Exists(path))
                foreach (var line in File.ReadAllLines(path))
                {
                    int tab = line.IndexOf('\t');
                    if (tab > 0) values[Uri.UnescapeDataString(line.Substring(0, tab))] = Uri.UnescapeDataString(line.Substring(tab + 1));
                }
        }

        /// <summary>
        /// Every set rewrites the whole file at once, while Unity writes preferences to disk on
        /// Save or when the application quits.
        /// </summary>
        static void Set(string key, string value) { values[key] = value; Save(); }
        public static void Save()
        {
            if (file != null) File.WriteAllLines(file, values.Select(p => Uri.EscapeDataString(p.Key) + "\t" + Uri.EscapeDataString(p.Value)));
        }
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int def) => values.TryGetValue(key, out var v) && int.TryParse(v, out int i) ? i : def;
        public static void SetInt(string key, int value) => Set(key, value.ToString());
    }

    public static class Debug
    {
        static void Write(string kind, object message)
        {
            string text = message?.ToString() ?? "Null";
            if (kind != "") Engine.Errors.Add(kind + text);
            if (!Engine.Quiet) Console.WriteLine(kind + text);
        }
        public static void Log(object message) => Write("", message);
        public static void LogError(object message) => Write("Error: ", message);
        public static void LogException(Exception e) => Write("Exception: ", e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        /// <summary>
        /// These draw nothing, unlike Unity's, which draw lines in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 a, Vector3 b) { }
        public static void DrawLine(Vector3 a, Vector3 b, Color c) { }
        public static void DrawRay(Vector3 a, Vector3 d) { }
        public static void DrawRay(Vector3 a, Vector3 d, Color c) { }
    }
}
