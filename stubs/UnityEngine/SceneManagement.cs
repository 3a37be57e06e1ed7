// Stand-in for Unity's SceneManager (the engine cannot be had here): a scene is the builder the host registered under its name.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        private static Dictionary<string, Action> builders = new Dictionary<string, Action>();
        private static string pending;

        public static void Register(string sceneName, Action build)
        {
            builders[sceneName] = build;
        }

        // During a frame the scene changes when the frame ends, as in Unity; outside one, at once.
        public static void LoadScene(string sceneName)
        {
            if (!builders.ContainsKey(sceneName))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded: not registered");
                return;
            }
            pending = sceneName;
            if (!Engine.InFrame)
                LoadPending();
        }

        internal static void LoadPending()
        {
            if (pending == null)
                return;
            string sceneName = pending;
            pending = null;
            Engine.ClearScene();
            builders[sceneName]();
        }

        internal static void Reset()
        {
            pending = null;
        }
    }
}
