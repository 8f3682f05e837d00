// Part of a plain stand-in for the Unity engine: a scene object holding components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool isPrefab;
        Transform t;

        public GameObject(string name)
        {
            this.name = name;
            tag = "Untagged";
            t = new Transform();
            t.go = this;
            components.Add(t);
            Engine.objects.Add(this);
        }

        public string tag { get; set; }
        public Transform transform { get { return t; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && (t.parent == null || t.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>In the scene: not destroyed and not part of a prefab asset.</summary>
        internal bool live
        {
            get { return !destroyed && !t.root.gameObject.isPrefab; }
        }

        public Collider collider { get { return GetComponent<Collider>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }

        public void SetActive(bool value)
        {
            if (value != active)
                Engine.Activate(this, delegate { active = value; });
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public T AddComponent<T>() where T : Component
        {
            T c = (T)Activator.CreateInstance(typeof(T), true);
            c.go = this;
            components.Add(c);
            if (live)
                Engine.Wake(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T)
                    return (T)(object)c;
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component c in components)
                if (c is T)
                    found.Add((T)(object)c);
            return found.ToArray();
        }

        /// <summary>The first one on an active object among this object and its children, depth first.</summary>
        public T GetComponentInChildren<T>()
        {
            foreach (T c in GetComponentsInChildren<T>())
                if (((Component)(object)c).gameObject.activeInHierarchy)
                    return c;
            return default(T);
        }

        /// <summary>This object's and its children's, depth first (inactive children only when asked for, as in Unity).</summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> found = new List<T>();
            foreach (Transform child in t.Tree())
                if (includeInactive || child == t || child.gameObject.activeInHierarchy)
                    found.AddRange(child.gameObject.GetComponents<T>());
            return found.ToArray();
        }

        /// <summary>Calls the method on every MonoBehaviour of this object; logs an error when none has it.</summary>
        public void SendMessage(string methodName)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour && Engine.Send((MonoBehaviour)c, methodName))
                    received = true;
            if (!received)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name)
        {
            // Only a whole object name matches here; Unity's Find also accepts a hierarchy path
            // with slashes between names.
            foreach (GameObject g in Engine.objects)
                if (g.name == name && g.live && g.activeInHierarchy)
                    return g;
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined gives null here, and an empty array from
            // FindGameObjectsWithTag, unlike Unity, which throws for a tag missing from its tag
            // list.
            GameObject[] found = FindGameObjectsWithTag(tag);
            return found.Length > 0 ? found[0] : null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> found = new List<GameObject>();
            foreach (GameObject g in Engine.objects)
                if (g.tag == tag && g.live && g.activeInHierarchy)
                    found.Add(g);
            return found.ToArray();
        }
    }
}
