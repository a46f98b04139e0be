// Stand-in for the Unity engine, not the engine: time, input, screen, saved preferences, the
// application and the console. The host sets time and input; the rest is told on the console.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        // The frame's step times timeScale.
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    public enum KeyCode
    {
        Escape = 27,
        Space = 32,
        C = 99,
        J = 106,
        N = 110,
        O = 111,
        P = 112,
    }

    public enum TouchPhase { Began, Moved, Ended }

    public struct Touch
    {
        public TouchPhase phase { get; set; }
        public Vector2 position { get; set; }
    }

    // Keys and touches are handed in by the host for a frame.
    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        internal static readonly List<Touch> touches = new List<Touch>();

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];
    }

    public static class Screen
    {
        public static int width { get; } = 1280;
        public static int height { get; } = 720;
    }

    // Kept between launches in a small file in the working folder.
    public static class PlayerPrefs
    {
        internal static Dictionary<string, int> values;

        static Dictionary<string, int> Values => values ??= File.Exists(Host.prefsPath)
            ? File.ReadAllLines(Host.prefsPath).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key) => Values.GetValueOrDefault(key);
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void SetInt(string key, int value) { Values[key] = value; Save(); }
        public static void DeleteKey(string key) { Values.Remove(key); Save(); }

        static void Save() => File.WriteAllLines(Host.prefsPath, Values.Select(p => p.Key + "=" + p.Value));
    }

    public static class Application
    {
        public static void LoadLevel(string name)
        {
            Host.Say("[scene] load " + name);
            Host.sceneToLoad = name;
        }

        public static void Quit()
        {
            Host.Say("[app] quit");
            Host.quitting = true;
        }

        public static void OpenURL(string url) => Host.Say("[app] open " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Host.Say(message?.ToString());
    }
}
