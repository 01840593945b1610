// Stand-in for the Unity engine's services: Time, Input (set by the host), Random, Debug,
// Application, Screen, PlayerPrefs (a key/value store kept in a JSON file), Resources (data tables
// read from Resources/<name>.json beside the program) and SceneManager (runs the builder that the
// host registered for a scene name).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime = 0.02f;
        public static float time;
        public static int frameCount;
        public static float unscaledDeltaTime { get { return deltaTime; } }
        public static float realtimeSinceStartup { get { return time; } }
    }

    public enum KeyCode { Escape, F7 }

    public static class Input
    {
        public static Vector3 mousePosition;
        static bool held, down;
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();

        /// <summary>The host presses (true) or releases (false) the mouse button for the next frame.</summary>
        public static void SetMouseButton(bool pressed)
        {
            if (pressed && !held) down = true;
            held = pressed;
        }
        /// <summary>The host taps a key: down and up in the next frame.</summary>
        public static void TapKey(KeyCode key) { keysDown.Add(key); keysUp.Add(key); }
        internal static void EndFrame() { down = false; keysDown.Clear(); keysUp.Clear(); }

        public static bool GetMouseButton(int button) { return button == 0 && held; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static void InitState(int seed) { random = new System.Random(seed); }
        public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
        public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
        public static void LogWarningFormat(string format, params object[] args) { Log(string.Format(format, args)); }
        public static void LogError(object message) { Console.Error.WriteLine(message); }
        /// <summary>The exceptions that scripts threw; the player loop logs them and goes on, as the engine does.</summary>
        public static readonly List<Exception> exceptions = new List<Exception>();
        public static void LogException(Exception e) { exceptions.Add(e); LogError(e); }
    }

    public enum SystemLanguage { English, Chinese, ChineseSimplified }
    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static int targetFrameRate = 60;
        public static SystemLanguage systemLanguage = SystemLanguage.English;
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        /// <summary>The addresses that OpenURL was asked to open, in order.</summary>
        public static readonly List<string> openedURLs = new List<string>();
        public static void OpenURL(string url) { openedURLs.Add(url); }
    }

    public static class Screen
    {
        public static int width = 1080;
        public static int height = 1920;
    }

    public static class PlayerPrefs
    {
        class Store { public Dictionary<string, int> ints = new Dictionary<string, int>(); public Dictionary<string, string> strings = new Dictionary<string, string>(); }
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        static string path = System.IO.Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");
        static Store store = Read();
        static bool dirty;

        static Store Read() { return File.Exists(path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path), options) : new Store(); }

        /// <summary>The file the values are kept in; setting it reads what the file holds.</summary>
        public static string Path
        {
            get { return path; }
            set
            {
                path = value;
                store = Read();
                dirty = false;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) { return store.ints.TryGetValue(key, out int v) ? v : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return store.strings.TryGetValue(key, out string v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { store.ints[key] = value; dirty = true; }
        public static void SetString(string key, string value) { store.strings[key] = value; dirty = true; }
        public static void DeleteAll() { store = new Store(); dirty = true; }
        public static void Save()
        {
            if (!dirty) return;
            File.WriteAllText(path, JsonSerializer.Serialize(store, options));
            dirty = false;
        }
    }

    public static class Resources
    {
        class SkipObjects : JsonConverterFactory
        {
            public override bool CanConvert(Type t) { return typeof(Object).IsAssignableFrom(t) && !typeof(ScriptableObject).IsAssignableFrom(t); }
            public override JsonConverter CreateConverter(Type t, JsonSerializerOptions o) { return (JsonConverter)Activator.CreateInstance(typeof(Skip<>).MakeGenericType(t)); }
        }
        class Skip<T> : JsonConverter<T>
        {
            public override T Read(ref Utf8JsonReader reader, Type t, JsonSerializerOptions o) { reader.Skip(); return default(T); }
            public override void Write(Utf8JsonWriter writer, T value, JsonSerializerOptions o) { writer.WriteNullValue(); }
        }
        static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            IncludeFields = true,
            Converters = { new JsonStringEnumConverter(), new SkipObjects() },
        };

        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        /// <summary>Reads Resources/path.json beside the program into a T, once: later loads give the same object. Null when there is no such file.</summary>
        public static T Load<T>(string path) where T : Object
        {
            if (loaded.TryGetValue(path, out Object o)) return o as T;
            string file = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            if (!File.Exists(file)) return null;
            var t = (T)JsonSerializer.Deserialize(File.ReadAllText(file), typeof(T), options);
            t.name = path;
            loaded[path] = t;
            return t;
        }

        /// <summary>Forgets the loaded objects, as a new start of the program does.</summary>
        public static void UnloadAll() { loaded.Clear(); }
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
        /// <summary>The host's builders: each creates the objects of the scene of that name.</summary>
        public static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static Scene active;
        static string pending;
        static AsyncOperation pendingOperation;
        static float pendingDue;
        /// <summary>Seconds that LoadSceneAsync takes before the scene changes, as a device's loading time (0: at the end of the frame); a new start sets it back to 0.</summary>
        public static float asyncLoadSeconds;

        public static Scene GetActiveScene() { return active; }

        public static void LoadScene(string name) { pending = name; pendingOperation = null; pendingDue = 0; }
        public static AsyncOperation LoadSceneAsync(string name)
        {
            LoadScene(name);
            pendingDue = Time.time + asyncLoadSeconds;
            return pendingOperation = new AsyncOperation();
        }

        internal static void LoadPending()
        {
            if (pending == null || Time.time < pendingDue - 1e-4f) return;
            string name = pending;
            var op = pendingOperation;
            pending = null;
            PlayerLoop.DestroyScene();
            active = new Scene { name = name };
            PlayerLoop.Build(builders[name]);
            if (op != null) { op.progress = 1; op.isDone = true; }
        }

        internal static void Clear() { pending = null; pendingOperation = null; active = new Scene(); asyncLoadSeconds = 0; }
    }
}
