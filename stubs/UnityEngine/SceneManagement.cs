// Stand-in for the Unity engine (not the engine itself): scene loading. A load takes effect at the
// start of the next frame; scenes are numbered in the order they are first loaded.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public enum LoadSceneMode
    {
        Single
    }

    public static class SceneManager
    {
        static readonly List<string> Scenes = new List<string>();
        static string active = "";

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static void LoadScene(string sceneName) => EngineHost.PendingScene = sceneName;
        public static Scene GetActiveScene() => new Scene { name = active };

        internal static int BuildIndex(string sceneName) => Scenes.IndexOf(sceneName);
        internal static string BuildName(int index) => Scenes[index];

        internal static void Activate(string sceneName)
        {
            active = sceneName;
            if (!Scenes.Contains(sceneName))
            {
                Scenes.Add(sceneName);
            }
            sceneLoaded?.Invoke(GetActiveScene(), LoadSceneMode.Single);
        }

        internal static void Clear()
        {
            Scenes.Clear();
            active = "";
            sceneLoaded = null;
        }
    }
}
