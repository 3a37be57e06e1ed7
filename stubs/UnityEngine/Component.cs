// Stand-in for Unity's Component, Behaviour and MonoBehaviour (the engine cannot be had here): the scripts' lifecycle methods found by name, coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject gameObject_;

        public GameObject gameObject
        {
            get { return gameObject_; }
            internal set { gameObject_ = value; }
        }

        public Transform transform
        {
            get { return gameObject_.transform; }
        }

        public override string name
        {
            get { return gameObject_.name; }
            set { gameObject_.name = value; }
        }

        public bool CompareTag(string tag)
        {
            return gameObject_.tag == tag;
        }

        public T GetComponent<T>()
        {
            return gameObject_.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return gameObject_.GetComponentInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return gameObject_.GetComponentsInChildren<T>(includeInactive);
        }

        internal void DestroyComponent()
        {
            MonoBehaviour mb = this as MonoBehaviour;
            if ((object)mb != null)
            {
                mb.Destroyed();
                MonoBehaviour.all.Remove(mb);
            }
            gameObject_.components.Remove(this);
            destroyed = true;
        }
    }

    public class Behaviour : Component
    {
        private bool enabled_ = true;

        public bool enabled
        {
            get { return enabled_; }
            set
            {
                if (enabled_ == value)
                    return;
                enabled_ = value;
                EnabledChanged();
            }
        }

        internal virtual void EnabledChanged()
        {
        }
    }

    public class MonoBehaviour : Behaviour
    {
        // Every script in the scene, in script execution order, else in the order they were added.
        internal static List<MonoBehaviour> all = new List<MonoBehaviour>();
        private static Dictionary<Type, Dictionary<string, MethodInfo>> magic = new Dictionary<Type, Dictionary<string, MethodInfo>>();

        internal bool awoken;
        internal bool started;
        private bool enableCalled;
        internal int enabledFrame = -1;
        internal List<Coroutine> coroutines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null)
                return null;
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine(routine);
            coroutines.Add(co);
            co.Run();
            if (co.done)
                coroutines.Remove(co);
            return co;
        }

        public void StopCoroutine(IEnumerator routine)
        {
            for (int i = coroutines.Count - 1; i >= 0; i--)
            {
                if (coroutines[i].routine == routine)
                    StopAt(i);
            }
        }

        public void StopAllCoroutines()
        {
            for (int i = coroutines.Count - 1; i >= 0; i--)
                StopAt(i);
        }

        private void StopAt(int i)
        {
            coroutines[i].done = true;
            coroutines.RemoveAt(i);
        }

        internal void StepCoroutines()
        {
            Coroutine[] list = coroutines.ToArray();
            for (int i = 0; i < list.Length; i++)
            {
                if (destroyed || !gameObject.activeInHierarchy)
                    return;
                list[i].Step();
                if (list[i].done)
                    coroutines.Remove(list[i]);
            }
        }

        // The object became active in the hierarchy (or the script was added to an active one).
        internal void Activate()
        {
            if (!awoken)
            {
                awoken = true;
                Call("Awake");
            }
            if (enabled && !enableCalled && !destroyed && gameObject.activeInHierarchy)
                CallOnEnable();
        }

        internal void Deactivate()
        {
            StopAllCoroutines();
            if (enableCalled)
            {
                enableCalled = false;
                Call("OnDisable");
            }
        }

        internal void Destroyed()
        {
            Deactivate();
            if (awoken)
                Call("OnDestroy");
        }

        internal override void EnabledChanged()
        {
            if (enabled && awoken && !enableCalled && gameObject.activeInHierarchy)
                CallOnEnable();
            else if (!enabled && enableCalled)
            {
                enableCalled = false;
                Call("OnDisable");
            }
        }

        // Switched on during a frame: Update and the rest from the next frame on, as in Unity's loop.
        private void CallOnEnable()
        {
            enableCalled = true;
            enabledFrame = Engine.InFrame ? Time.frameCount : -1;
            Call("OnEnable");
        }

        internal bool IsLive
        {
            get { return !destroyed && enabled && gameObject.activeInHierarchy; }
        }

        internal void CallStart()
        {
            started = true;
            IEnumerator routine = Call("Start") as IEnumerator;
            if (routine != null)
                StartCoroutine(routine);
        }

        // A lifecycle method by name, private or inherited; an exception is printed and the frame goes on.
        internal object Call(string method)
        {
            MethodInfo m = FindMagic(GetType(), method);
            if (m == null)
                return null;
            try
            {
                return m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                return null;
            }
        }

        private static MethodInfo FindMagic(Type type, string method)
        {
            Dictionary<string, MethodInfo> methods;
            if (!magic.TryGetValue(type, out methods))
            {
                methods = new Dictionary<string, MethodInfo>();
                magic[type] = methods;
            }
            MethodInfo m;
            if (methods.TryGetValue(method, out m))
                return m;
            // Only parameterless methods are found, so lifecycle methods Unity calls with an
            // argument, such as OnApplicationPause or OnCollisionEnter, are never found by this
            // lookup.
            for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            methods[method] = m;
            return m;
        }
    }
}
