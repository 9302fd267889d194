// Stand-in for the Unity engine (not the engine itself): its static services. Prefs are held in
// memory for the run, the log goes to the console, and the device answers as the host sets it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => Values[key] = value;
        public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static void SetString(string key, string value) => Values[key] = value;
        public static void DeleteAll() => Values.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        /// <summary>
        /// Errors print to the console just like plain messages in this stub; Unity logs them at
        /// error level.
        /// </summary>
        public static void LogError(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) => maxExclusive > minInclusive ? generator.Next(minInclusive, maxExclusive) : minInclusive;
        public static void InitState(int seed) => generator = new System.Random(seed);
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float time => (float)EngineHost.Elapsed;
        public static float deltaTime => EngineHost.FrameTime * timeScale;
    }

    public static class Input
    {
        public static float GetAxis(string axisName) => EngineHost.Axes.TryGetValue(axisName, out float v) ? v : 0;
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaLocalAreaNetwork = 2
    }

    public static class Application
    {
        public static NetworkReachability internetReachability => EngineHost.Reachability;
        public static int loadedLevel => SceneManagement.SceneManager.BuildIndex(SceneManagement.SceneManager.GetActiveScene().name);

        /// <summary>
        /// This stub only logs the URL; Unity asks the platform to open it.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
        public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(SceneManagement.SceneManager.BuildName(index));
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public class WaitForSeconds
    {
        internal readonly float Seconds;

        public WaitForSeconds(float seconds)
        {
            Seconds = seconds;
        }
    }
}
