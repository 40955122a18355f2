// Stand-in for Unity's Time, Input, PlayerPrefs, Debug, Application and Gizmos: not Unity, only what the game scripts use.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime, time, timeScale = 1;
    }

    public enum KeyCode { Escape = 27, J = 106, K = 107, T = 116 }

    // A key is down or up in the frame in which the host presses or releases it.
    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
    }

    // Saved progress, in memory for the run; the host may preset it.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        public static int GetInt(string key) => values.TryGetValue(key, out var value) ? value : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    // No browser and no exit here: what the game asks for is recorded and logged.
    public static class Application
    {
        public static string openedURL;
        public static bool quitRequested;

        public static void OpenURL(string url)
        {
            openedURL = url;
            Debug.Log("OpenURL " + url);
        }

        public static void Quit()
        {
            quitRequested = true;
            Debug.Log("Application.Quit");
        }
    }

    public static class Gizmos
    {
        public static readonly List<(Vector3 from, Vector3 to)> lines = new List<(Vector3, Vector3)>();
        public static void DrawLine(Vector3 from, Vector3 to) => lines.Add((from, to));
    }
}
