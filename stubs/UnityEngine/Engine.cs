// Stand-in for the engine's static services: Time, Application, Screen, Input, PlayerPrefs,
// Resources, Debug, Handheld and RenderSettings. Their state is set by the frame step and the host.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now, sinceLoad;
        public static float deltaTime { get; internal set; }
        public static float time => (float)now;
        public static float timeSinceLevelLoad => (float)sinceLoad;
        public static float timeScale { get; set; } = 1;
        public static int frameCount { get; internal set; }
        internal static void Reset() { now = sinceLoad = 0; deltaTime = 0; timeScale = 1; frameCount = 0; }
    }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

    public static class Application
    {
        public static int loadedLevel { get; internal set; } = -1;
        public static string loadedLevelName { get; internal set; } = "";
        public static int levelCount => Host.levelCount;
        public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.LinuxPlayer;
        /// <summary>
        /// Always false in this stub, while in Unity it is true when the game runs inside the
        /// editor.
        /// </summary>
        public static bool isEditor => false;
        public static void LoadLevel(int index) => Host.LoadLevel(index);
        public static void LoadLevel(string name) => Host.LoadLevel(name);
        /// <summary>
        /// Only records the URL for the host to read. In Unity the system opens the URL, for
        /// example in a browser.
        /// </summary>
        public static void OpenURL(string url) => Host.OpenedUrl = url;
        internal static void Reset() { loadedLevel = -1; loadedLevelName = ""; platform = RuntimePlatform.LinuxPlayer; }
    }

    public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight }

    public static class Screen
    {
        public static int width { get; internal set; } = 800;
        public static int height { get; internal set; } = 480;
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
    }

    public enum KeyCode { None = 0, Escape = 27, Space = 32, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276 }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
        public int fingerId { get; set; }
    }

    public static class Input
    {
        internal static readonly bool[] mouseDown = new bool[3], mouseUp = new bool[3], mouseHeld = new bool[3];
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysHeld = new HashSet<KeyCode>(),
            keysReleasedAfterFrame = new HashSet<KeyCode>();
        internal static List<Touch> touchList = new List<Touch>();

        public static Vector3 mousePosition { get; internal set; }
        public static Vector3 acceleration { get; internal set; }
        public static bool GetMouseButtonDown(int button) => mouseDown[button];
        public static bool GetMouseButtonUp(int button) => mouseUp[button];
        public static bool GetMouseButton(int button) => mouseHeld[button];
        public static bool GetKey(KeyCode key) => keysHeld.Contains(key);
        public static bool GetKey(string name) => keysHeld.Contains(KeyByName(name));
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        public static int touchCount => touchList.Count;
        public static Touch GetTouch(int index) => touchList[index];

        /// <summary>
        /// This stub knows only these six names and throws for any other name, while Unity accepts
        /// many more key names.
        /// </summary>
        static KeyCode KeyByName(string name) => name switch
        {
            "left" => KeyCode.LeftArrow, "right" => KeyCode.RightArrow, "up" => KeyCode.UpArrow, "down" => KeyCode.DownArrow,
            "escape" => KeyCode.Escape, "space" => KeyCode.Space,
            _ => throw new ArgumentException("Input Key named: " + name + " is unknown"),
        };

        internal static void Reset()
        {
            Array.Clear(mouseDown, 0, 3); Array.Clear(mouseUp, 0, 3); Array.Clear(mouseHeld, 0, 3);
            keysDown.Clear(); keysHeld.Clear(); keysReleasedAfterFrame.Clear();
            touchList = new List<Touch>();
            mousePosition = acceleration = Vector3.zero;
        }
    }

    public static class PlayerPrefs
    {
        internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>(StringComparer.Ordinal);
        internal static string file;

        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key) => GetFloat(key, 0);
        public static float GetFloat(string key, float defaultValue) => values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;

        // One line a key: its type, the key and the value, separated by tabs (text escaped).
        public static void Save()
        {
            if (file == null) return;
            File.WriteAllLines(file, values.Select(p => (p.Value is int ? "int" : p.Value is float ? "float" : "string")
                + "\t" + Escape(p.Key) + "\t" + Escape(Convert.ToString(p.Value, CultureInfo.InvariantCulture))));
        }

        internal static void Load()
        {
            values.Clear();
            if (file == null || !File.Exists(file)) return;
            foreach (string[] f in File.ReadAllLines(file).Select(l => l.Split('\t')).Where(f => f.Length == 3))
            {
                string value = Unescape(f[2]);
                values[Unescape(f[1])] = f[0] == "int" ? int.Parse(value, CultureInfo.InvariantCulture)
                    : f[0] == "float" ? float.Parse(value, CultureInfo.InvariantCulture) : (object)value;
            }
        }

        static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n");
        static string Unescape(string s) => s.Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\");
    }

    public static class Resources
    {
        /// <summary>The project's Resources/ folder, copied beside the build's output.</summary>
        static string Root => Path.Combine(AppContext.BaseDirectory, "Resources");
        // The engine hands out one asset object a path.
        internal static readonly Dictionary<(string, Type), Object> loaded = new Dictionary<(string, Type), Object>();

        public static Object Load(string path) => Load(path, typeof(Object));
        public static Object Load(string path, Type type)
        {
            if (Host.constructing) throw new InvalidOperationException("Load is not allowed to be called from a MonoBehaviour constructor, call it in Awake or Start instead.");
            if (loaded.TryGetValue((path, type), out Object cached)) return cached;
            string dir = Path.GetDirectoryName(Path.Combine(Root, path)), name = Path.GetFileName(path);
            if (!Directory.Exists(dir)) return null;
            foreach (string file in Directory.GetFiles(dir, name + ".*"))
            {
                // Only these four extensions give an asset here. A .wav gives an empty AudioClip,
                // a .prefab gives a bare GameObject without the prefab's components, and a
                // .guiskin gives a blank skin, where Unity loads the saved content of the asset.
                Object asset = Path.GetExtension(file) switch
                {
                    ".png" => Texture2D.FromPng(file),
                    ".guiskin" => new GUISkin(),
                    ".wav" => new AudioClip(),
                    ".prefab" => new GameObject(name, true),
                    _ => null,
                };
                if (asset != null && type.IsInstanceOfType(asset))
                {
                    asset.name = name;
                    return loaded[(path, type)] = asset;
                }
            }
            return null;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Host.Logs.Add(message?.ToString() ?? "Null");
        public static void LogError(object message)
        {
            Log(message);
            Host.Errors.Add(message?.ToString() ?? "Null");
        }
        public static void LogException(Exception e) => LogError(e.ToString());
        /// <summary>
        /// Both overloads draw nothing in this stub, while in Unity the line shows in the editor's
        /// Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public static class Handheld
    {
        /// <summary>
        /// Only counts calls for the host, so nothing vibrates.
        /// </summary>
        public static void Vibrate() => Host.Vibrations++;
    }

    public static class RenderSettings
    {
        public static Color ambientLight { get; set; } = new Color(0.2f, 0.2f, 0.2f);
    }
}
