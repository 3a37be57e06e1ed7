// The host's side of the engine stand-in (Unity's player loop): frames of 1/60 s, the keys and mouse, the data folder. Used by the example and the tests only.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public const float Step = 1f / 60f;

        private static string dataPath = Path.Combine(Directory.GetCurrentDirectory(), "GameData");
        private static List<KeyCode> releaseAfterFrame = new List<KeyCode>();

        internal static bool InFrame;

        // Set by Application.Quit.
        public static bool QuitRequested { get; internal set; }

        // Application.dataPath and persistentDataPath; the folder is made when set.
        public static string DataPath
        {
            get { return dataPath; }
            set
            {
                dataPath = Path.GetFullPath(value);
                Directory.CreateDirectory(dataPath);
            }
        }

        // Everything goes, DontDestroyOnLoad objects too; time back to 0, timeScale 1, keys and mouse up.
        public static void Reset()
        {
            GameObject[] all = GameObject.scene.ToArray();
            for (int i = 0; i < all.Length; i++)
                all[i].DestroyQuiet(false);
            GameObject.scene.Clear();
            MonoBehaviour.all.Clear();
            Object.ClearPending();
            Resources.Reset();
            PlayerPrefs.Reset();
            SceneManager.Reset();
            Time.Reset();
            Input.Reset();
            Screen.Reset();
            releaseAfterFrame.Clear();
            QuitRequested = false;
            InFrame = false;
        }

        // One frame: Start where pending, Update, FixedUpdate, LateUpdate, coroutines, then the end-of-frame destroys.
        public static void Frame()
        {
            InFrame = true;
            Time.NextFrame();
            MonoBehaviour[] list = MonoBehaviour.all.ToArray();
            for (int i = 0; i < list.Length; i++)
            {
                if (!list[i].started && list[i].IsLive)
                    list[i].CallStart();
            }
            list = MonoBehaviour.all.ToArray();
            CallAll(list, "Update");
            CallAll(list, "FixedUpdate");
            CallAll(list, "LateUpdate");
            for (int i = 0; i < list.Length; i++)
            {
                if (!list[i].destroyed && list[i].gameObject.activeInHierarchy)
                    list[i].StepCoroutines();
            }
            Object.ProcessDestroys();
            InFrame = false;
            SceneManager.LoadPending();
            Input.ClearEdges();
            for (int i = 0; i < releaseAfterFrame.Count; i++)
                Input.SetKey(releaseAfterFrame[i], false);
            releaseAfterFrame.Clear();
        }

        public static void Run(int frames)
        {
            for (int i = 0; i < frames; i++)
                Frame();
        }

        // A down edge makes GetKeyDown true for the next frame only.
        public static void SetKey(KeyCode key, bool down)
        {
            Input.SetKey(key, down);
        }

        // Down for the next frame, then up.
        public static void Press(KeyCode key)
        {
            Input.SetKey(key, true);
            releaseAfterFrame.Add(key);
        }

        public static void SetMouse(Vector3 position, int button, bool down)
        {
            Input.mousePosition = position;
            Input.SetMouse(button, down);
        }

        // Scene change: OnDisable/OnDestroy for every object not kept by DontDestroyOnLoad.
        internal static void ClearScene()
        {
            GameObject[] all = GameObject.scene.ToArray();
            for (int i = 0; i < all.Length; i++)
            {
                if (!all[i].destroyed && (object)all[i].transform.parent == null && !all[i].keepOnLoad)
                    all[i].DestroyTree();
            }
        }

        private static void CallAll(MonoBehaviour[] list, string method)
        {
            for (int i = 0; i < list.Length; i++)
            {
                if (list[i].started && list[i].IsLive && list[i].enabledFrame != Time.frameCount)
                    list[i].Call(method);
            }
        }
    }
}
