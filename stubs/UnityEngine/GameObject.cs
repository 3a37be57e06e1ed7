// Stand-in for Unity's GameObject (the engine cannot be had here): components, active state with its lifecycle calls, tag, layer, find by name or tag.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        // Every GameObject in the scene (templates of prefabs are not).
        internal static List<GameObject> scene = new List<GameObject>();

        internal List<Component> components = new List<Component>();
        internal bool isAsset;
        internal bool keepOnLoad;
        private bool activeSelf_ = true;
        private Transform transform_;

        /// <summary>
        /// Any int is kept here; Unity only takes layers 0 to 31 and reports an error otherwise.
        /// </summary>
        public int layer;
        /// <summary>
        /// Any string is accepted as a tag here; Unity throws when a tag not defined in its tag
        /// list is assigned.
        /// </summary>
        public string tag = "Untagged";

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool active)
        {
            this.name = name;
            activeSelf_ = active;
            isAsset = buildingAsset > 0;
            transform_ = new Transform();
            transform_.gameObject = this;
            components.Add(transform_);
            if (!isAsset)
                scene.Add(this);
        }

        public Transform transform
        {
            get { return transform_; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return activeSelf_; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (!activeSelf_)
                    return false;
                Transform p = transform_.parent;
                return (object)p == null || p.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            // A destroyed object ignores the call here, where Unity throws a
            // MissingReferenceException.
            if (activeSelf_ == value || destroyed)
                return;
            bool was = activeInHierarchy;
            activeSelf_ = value;
            if (was != activeInHierarchy)
                ActivateTree(!was);
        }

        // Calls Awake/OnEnable or OnDisable on this object and the children whose state follows it.
        internal void ActivateTree(bool on)
        {
            if (isAsset)
                return;
            Component[] list = components.ToArray();
            for (int i = 0; i < list.Length; i++)
            {
                MonoBehaviour mb = list[i] as MonoBehaviour;
                if ((object)mb == null || mb.destroyed || activeInHierarchy != on)
                    continue;
                if (on)
                    mb.Activate();
                else
                    mb.Deactivate();
            }
            Transform[] children = transform_.children.ToArray();
            for (int i = 0; i < children.Length; i++)
            {
                GameObject child = children[i].gameObject;
                if (child.activeSelf_ && !child.destroyed)
                    child.ActivateTree(on);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component c = AddComponentQuiet(type);
            MonoBehaviour mb = c as MonoBehaviour;
            if ((object)mb != null && !isAsset && activeInHierarchy)
                mb.Activate();
            return c;
        }

        internal Component AddComponentQuiet(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour && !isAsset)
                ProjectSettings.AddInExecutionOrder(MonoBehaviour.all, (MonoBehaviour)c);
            return c;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            for (int i = 0; i < components.Count; i++)
            {
                if (type.IsInstanceOfType(components[i]) && !components[i].destroyed)
                    return components[i];
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            Collect(found, false, true);
            return found.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            T[] found = GetComponentsInChildren<T>(false);
            return found.Length > 0 ? found[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> found = new List<T>();
            Collect(found, true, includeInactive);
            return found.ToArray();
        }

        private void Collect<T>(List<T> found, bool children, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
                return;
            for (int i = 0; i < components.Count; i++)
            {
                if (components[i] is T && !components[i].destroyed)
                    found.Add((T)(object)components[i]);
            }
            if (!children)
                return;
            for (int i = 0; i < transform_.children.Count; i++)
                transform_.children[i].gameObject.Collect(found, true, includeInactive);
        }

        // An active object by name, or by a path "a/b" walked down from an object named a.
        public static GameObject Find(string name)
        {
            string[] parts = name.Trim('/').Split('/');
            for (int i = 0; i < scene.Count; i++)
            {
                GameObject go = scene[i];
                if (go.destroyed || go.name != parts[0])
                    continue;
                Transform t = go.transform;
                for (int k = 1; k < parts.Length && (object)t != null; k++)
                    t = t.Find(parts[k]);
                if ((object)t != null && t.gameObject.activeInHierarchy)
                    return t.gameObject;
            }
            return null;
        }

        /// <summary>
        /// A tag no object uses, defined or not, gives an empty array here; Unity throws for a tag
        /// that is not defined.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> found = new List<GameObject>();
            for (int i = 0; i < scene.Count; i++)
            {
                if (!scene[i].destroyed && scene[i].tag == tag && scene[i].activeInHierarchy)
                    found.Add(scene[i]);
            }
            return found.ToArray();
        }

        // OnDisable then OnDestroy for the whole tree, then gone.
        internal void DestroyTree()
        {
            if (activeInHierarchy)
                ActivateTree(false);
            transform_.Detach();
            DestroyQuiet(true);
        }

        internal void DestroyQuiet(bool callbacks)
        {
            Transform[] children = transform_.children.ToArray();
            for (int i = 0; i < children.Length; i++)
                children[i].gameObject.DestroyQuiet(callbacks);
            Component[] list = components.ToArray();
            for (int i = 0; i < list.Length; i++)
            {
                if (callbacks && list[i] is MonoBehaviour)
                    ((MonoBehaviour)list[i]).Destroyed();
                list[i].destroyed = true;
                if (list[i] is MonoBehaviour)
                    MonoBehaviour.all.Remove((MonoBehaviour)list[i]);
            }
            destroyed = true;
            scene.Remove(this);
        }
    }
}
