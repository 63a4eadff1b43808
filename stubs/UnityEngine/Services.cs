// Stand-in for the Unity engine: time, input, saved preferences, randomness, the application and its
// screen, JSON, logging and the platform's leaderboard service, as far as the game's scripts use them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        /// <summary>The frame's 0.02 s times timeScale.</summary>
        public static float deltaTime { get; internal set; }
    }

    /// <summary>The host sets the mouse and presses keys; a press or release counts in its own frame.</summary>
    public static class Input
    {
        static bool down, wasDown;
        static readonly HashSet<KeyCode> keys = new();
        public static Vector3 mousePosition { get; private set; }

        public static void SetMouse(float x, float y, bool pressed)
        {
            mousePosition = new(x, y, 0);
            down = pressed;
        }

        public static void PressKey(KeyCode key) => keys.Add(key);
        public static bool GetMouseButtonDown(int button) => down && !wasDown;
        public static bool GetMouseButtonUp(int button) => !down && wasDown;
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);

        internal static void EndFrame()
        {
            wasDown = down;
            keys.Clear();
        }
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new();
        public static int GetInt(string key) => ints.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    public static class Random
    {
        static readonly System.Random random = new();
        /// <summary>From min up to, not including, max.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Screen
    {
        public static int width = 1080, height = 1920;
    }

    public static class Application
    {
        static string dataPath = Path.Combine(Path.GetTempPath(), "unity-stand-in-data");

        /// <summary>A real writable folder, outside the checkout unless the host sets another.</summary>
        public static string persistentDataPath
        {
            get => Directory.CreateDirectory(dataPath).FullName;
            set => dataPath = value;
        }

        public static SystemLanguage systemLanguage =>
            (Environment.GetEnvironmentVariable("LANG") ?? "").StartsWith("ru") ? SystemLanguage.Russian : SystemLanguage.English;

        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
        public static void LoadLevel(int index) => Engine.LoadLater(index);
    }

    public class Camera : Component
    {
        public Rect rect = new(0, 0, 1, 1);

        /// <summary>The active camera on the object tagged "MainCamera".</summary>
        public static Camera main =>
            Engine.Objects().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c is not null);
    }

    /// <summary>Public fields of a serializable class.</summary>
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new() { IncludeFields = true };
        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(Convert.ToString(message, CultureInfo.InvariantCulture));
    }

    /// <summary>A plain stand-in for the platform's leaderboard service: it prints the score and its board, and calls back.</summary>
    public static class Social
    {
        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Console.WriteLine($"ReportScore {score} to {board}");
            callback(true);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.LoadLater(sceneName);
    }
}
