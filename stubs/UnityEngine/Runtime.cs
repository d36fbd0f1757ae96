// Stand-in for Unity's Time, Input, Application, PlayerPrefs and Resources.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        internal const float step = 0.02f;

        /// <summary>
        /// Always 0.02 seconds here, unlike Unity, where deltaTime is the measured length of the
        /// last frame.
        /// </summary>
        public static float deltaTime => step;
        public static float time => (float)PlayerLoop.time;
    }

    public enum KeyCode
    {
        None = 0,
        Return = 13,
        Escape = 27,
        Alpha0 = 48,
        B = 98,
        O = 111,
        U = 117,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        Home = 278,
        F12 = 293,
        LeftShift = 304,
    }

    // The Player sets the keys, the mouse and the acceleration for each frame.
    public static class Input
    {
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> released = new HashSet<KeyCode>();
        internal static bool mouseHeld, mousePressed, mouseReleased;
        internal static Vector3 mouse;

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
        public static bool GetKeyUp(KeyCode key) => released.Contains(key);
        public static bool anyKeyDown => pressed.Count > 0 || mousePressed;
        /// <summary>
        /// Only button 0 is tracked; any other button always gives false, unlike Unity.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && mousePressed;
        public static Vector3 mousePosition => mouse;
        public static Vector3 acceleration => Vector3.zero;

        internal static void Reset()
        {
            held.Clear();
            pressed.Clear();
            released.Clear();
            mouseHeld = mousePressed = mouseReleased = false;
        }
    }

    public enum SystemLanguage
    {
        English = 10,
        Japanese = 22,
        Portuguese = 28,
    }

    public static class Application
    {
        public static string loadedLevelName => PlayerLoop.sceneName;
        public static int loadedLevel => PlayerLoop.sceneIndex;

        public static SystemLanguage systemLanguage
        {
            get
            {
                string language = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
                // Any culture other than Portuguese or Japanese is reported as English, unlike
                // Unity, which reports the system's actual language.
                return language == "pt" ? SystemLanguage.Portuguese : language == "ja" ? SystemLanguage.Japanese : SystemLanguage.English;
            }
        }

        // the scene is swapped at the end of the frame
        public static void LoadLevel(string name)
        {
            if (PlayerLoop.scenes.Any(s => s.name == name))
                PlayerLoop.pendingScene = name;
            else
                PlayerLoop.Log("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
        }

        public static void Quit() { PlayerLoop.quit = true; }
    }

    // Kept in a file so that they last between runs; the variable PLAYERPREFS_FILE names another file.
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;

        internal static string FilePath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
                return string.IsNullOrEmpty(path)
                    ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity3d", "PlayerPrefs.txt")
                    : path;
            }
        }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, object>();
                    if (File.Exists(FilePath))
                        foreach (string line in File.ReadAllLines(FilePath))
                        {
                            string[] parts = line.Split('\t', 3);
                            if (parts.Length < 3) continue;
                            if (parts[0] == "int") values[parts[1]] = int.Parse(parts[2], CultureInfo.InvariantCulture);
                            else if (parts[0] == "float") values[parts[1]] = float.Parse(parts[2], CultureInfo.InvariantCulture);
                            else values[parts[1]] = parts[2];
                        }
                }
                return values;
            }
        }

        internal static void Reset() { values = null; }

        static void Set(string key, object value)
        {
            Values[key] = value;
            // Every Set and DeleteKey rewrites the whole file at once, where Unity keeps changes
            // in memory until PlayerPrefs.Save or quit.
            Save();
        }

        static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
            File.WriteAllLines(FilePath, Values.Select(v =>
                (v.Value is int ? "int" : v.Value is float ? "float" : "string") + "\t" + v.Key + "\t" + Convert.ToString(v.Value, CultureInfo.InvariantCulture)));
        }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }

        public static int GetInt(string key) => Values.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static float GetFloat(string key) => Values.TryGetValue(key, out object v) && v is float f ? f : 0f;
        public static string GetString(string key) => Values.TryGetValue(key, out object v) && v is string s ? s : string.Empty;
        public static bool HasKey(string key) => Values.ContainsKey(key);

        public static void DeleteKey(string key)
        {
            if (Values.Remove(key))
                Save();
        }
    }

    // Reads src/Assets/Resources: a Sprite for each .png, an AudioClip for each .wav, sorted by name.
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        internal static string Root
        {
            get
            {
                for (DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
                {
                    string path = Path.Combine(dir.FullName, "src", "Assets", "Resources");
                    if (Directory.Exists(path))
                        return path;
                }
                return Path.Combine(Directory.GetCurrentDirectory(), "src", "Assets", "Resources");
            }
        }

        /// <summary>
        /// Only Sprite and AudioClip have a file type here; any other type gives an empty array
        /// from LoadAll and null from Load, unlike Unity, which loads its other asset types too.
        /// </summary>
        static string Extension<T>() => typeof(T) == typeof(AudioClip) ? ".wav" : typeof(T) == typeof(Sprite) ? ".png" : null;

        public static T[] LoadAll<T>(string path) where T : Object
        {
            string dir = Path.Combine(Root, path);
            if (Extension<T>() == null || !Directory.Exists(dir))
                return new T[0];
            return Directory.GetFiles(dir, "*" + Extension<T>())
                .OrderBy(f => Path.GetFileName(f), StringComparer.Ordinal)
                .Select(f => (T)LoadFile(f))
                .ToArray();
        }

        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(Root, path + Extension<T>());
            return Extension<T>() != null && File.Exists(file) ? (T)LoadFile(file) : null;
        }

        static Object LoadFile(string file)
        {
            if (!loaded.TryGetValue(file, out Object asset))
            {
                string name = Path.GetFileNameWithoutExtension(file);
                asset = file.EndsWith(".wav") ? new AudioClip(name, WavLength(file)) : new Sprite(name);
                loaded[file] = asset;
            }
            return asset;
        }

        // seconds of sound: the data chunk's size over the bytes per second of the fmt chunk
        static float WavLength(string file)
        {
            byte[] bytes = File.ReadAllBytes(file);
            int byteRate = 0, offset = 12;
            while (offset + 8 <= bytes.Length)
            {
                string id = System.Text.Encoding.ASCII.GetString(bytes, offset, 4);
                int size = BitConverter.ToInt32(bytes, offset + 4);
                if (id == "fmt ")
                    byteRate = BitConverter.ToInt32(bytes, offset + 16);
                else if (id == "data")
                    return byteRate == 0 ? 0f : (float)size / byteRate;
                offset += 8 + size + (size & 1);
            }
            return 0f;
        }
    }
}
