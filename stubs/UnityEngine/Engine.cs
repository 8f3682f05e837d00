// Part of a plain stand-in for the Unity engine: the host's side (scene, frame loop, prefabs, resources).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Game seconds a frame lasts before Time.timeScale.</summary>
        public static float DeltaTime = 0.02f;

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> destroyQueue = new List<Object>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static int frame;
        internal static double clock;
        internal static bool atEndOfFrame;
        static List<(MonoBehaviour target, string method, double time)> invokes = new List<(MonoBehaviour, string, double)>();
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
        static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        /// <summary>An empty scene: the old objects are destroyed (OnDisable/OnDestroy), time, input, preferences,
        /// resources and records (the services' too) start afresh, and Random is reseeded.</summary>
        public static void Reset()
        {
            foreach (GameObject g in objects.ToArray())
                if (g.transform.parent == null)
                    Kill(g);
            objects.Clear();
            destroyQueue.Clear();
            coroutines.Clear();
            invokes.Clear();
            contacts.Clear();
            frame = 0;
            DeltaTime = 0.02f;
            clock = 0;
            Time.time = 0;
            Time.timeScale = 1;
            Time.deltaTime = DeltaTime;
            Time.unscaledDeltaTime = DeltaTime;
            PlayerPrefs.values.Clear();
            Input.axes.Clear();
            Input.buttons.Clear();
            Input.multiTouchEnabled = false;
            Resources.assets.Clear();
            Application.LastLoadedLevel = null;
            Application.LastOpenedURL = null;
            Application.targetFrameRate = -1;
            Random.source = new System.Random(Random.Seed);
            InAppHandler.Requests.Clear();
            PlayServicesManager.UnlockedAchievements.Clear();
            AdManager.ShownPlacements.Clear();
            GAEventLogger.TutorialFlow = GAEventLogger.MainGameFlow = "";
        }

        /// <summary>A new GameObject kept as an asset: it and what is parented to it stay out of the scene.</summary>
        public static GameObject Prefab(string name)
        {
            GameObject g = new GameObject(name);
            g.isPrefab = true;
            return g;
        }

        public static void RegisterResource(string path, Object asset)
        {
            Resources.assets[path] = asset;
        }

        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames; i++)
                Frame();
        }

        static void Frame()
        {
            frame++;
            // Every frame lasts exactly DeltaTime, scaled by Time.timeScale, unlike Unity, where
            // deltaTime is the measured length of the last frame.
            Time.unscaledDeltaTime = DeltaTime;
            Time.deltaTime = DeltaTime * Time.timeScale;
            clock += Time.deltaTime;
            Time.time = (float)clock;
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject g in objects.ToArray())
                if (g.live)
                    foreach (Component c in g.components)
                        if (c is MonoBehaviour)
                            scripts.Add((MonoBehaviour)c);
            foreach (MonoBehaviour b in scripts)
                if (!b.started && Running(b))
                {
                    b.started = true;
                    Send(b, "Start");
                }
            // Only Update is sent here; Unity also calls FixedUpdate in each physics step and
            // LateUpdate after all Updates, and those methods never run here.
            foreach (MonoBehaviour b in scripts)
                if (b.started && Running(b))
                    Send(b, "Update");
            foreach (Coroutine c in coroutines.ToArray())
                if (c.Ready(false))
                    c.Run();
            foreach (var call in invokes.ToArray())
                if (clock + 1e-5 >= call.time)
                {
                    invokes.Remove(call);
                    if (!call.target.destroyed && !Send(call.target, call.method))
                        Debug.LogError("Trying to Invoke method: " + call.target.GetType().Name + "." + call.method + " couldn't be called.");
                }
            // Trigger messages come after Update, coroutines and Invoke calls; in Unity they come
            // in the physics step, before Update.
            Triggers();
            atEndOfFrame = true;
            foreach (Coroutine c in coroutines.ToArray())
                if (c.Ready(true))
                    c.Run();
            atEndOfFrame = false;
            coroutines.RemoveAll(c => c.done);
            while (destroyQueue.Count > 0)
            {
                Object o = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                if (o.destroyed)
                    continue;
                if (o is GameObject)
                    Kill((GameObject)o);
                else
                    Kill((Component)o);
            }
        }

        static bool Running(Behaviour b)
        {
            return b.enabled && !b.destroyed && b.gameObject.activeInHierarchy;
        }

        /// <summary>Contacts between enabled colliders' boxes (size around the world position) on active objects;
        /// one of the two needs a Rigidbody on it or an ancestor.</summary>
        static void Triggers()
        {
            List<Collider> colliders = new List<Collider>();
            foreach (GameObject g in objects.ToArray())
                if (g.live && g.activeInHierarchy)
                    foreach (Component c in g.components)
                        if (c is Collider && ((Collider)c).enabled)
                            colliders.Add((Collider)c);
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    Rigidbody ra = a.Body(), rb = b.Body();
                    if ((ra is null && rb is null) || ReferenceEquals(ra, rb) || !a.Touches(b))
                        continue;
                    if (!Contactable(a) || !Contactable(b))
                        continue;
                    now.Add((a, b));
                    // No OnTriggerExit is sent when a pair stops touching, though Unity sends one.
                    // Every enabled collider also acts as a trigger here, while Unity needs one of
                    // the pair marked as a trigger.
                    string message = contacts.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
                    Contact(a, b, message);
                    Contact(b, a, message);
                }
            contacts = now;
        }

        static void Contact(Collider self, Collider other, string message)
        {
            foreach (Component c in self.gameObject.components.ToArray())
                if (c is MonoBehaviour && Contactable(self) && Contactable(other))
                    Send((MonoBehaviour)c, message, other);
        }

        static bool Contactable(Collider c)
        {
            return c.enabled && !c.destroyed && c.gameObject.activeInHierarchy;
        }

        internal static void Schedule(MonoBehaviour target, string method, float delay)
        {
            invokes.Add((target, method, clock + delay));
        }

        internal static void CancelInvoke(MonoBehaviour target, string method)
        {
            invokes.RemoveAll(call => call.target == target && call.method == method);
        }

        /// <summary>Awake, then OnEnable when active and enabled: what a new component on a live object gets.</summary>
        internal static void Wake(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b == null)
                return;
            // Awake is sent even when the object is inactive. Unity holds Awake back until the
            // object first becomes active, and Activate never sends it.
            Send(b, "Awake");
            if (Running(b))
                Send(b, "OnEnable");
        }

        /// <summary>Applies a change of active state (SetActive, parent) and tells the scripts whose object
        /// became active (OnEnable) or inactive (OnDisable; their coroutines stop).</summary>
        internal static void Activate(GameObject root, Action change)
        {
            List<Transform> tree = root.transform.Tree();
            bool[] before = new bool[tree.Count];
            for (int i = 0; i < tree.Count; i++)
                before[i] = tree[i].gameObject.activeInHierarchy;
            change();
            for (int i = 0; i < tree.Count; i++)
            {
                GameObject g = tree[i].gameObject;
                bool after = g.activeInHierarchy;
                if (after == before[i] || !g.live)
                    continue;
                foreach (Component c in g.components.ToArray())
                {
                    MonoBehaviour b = c as MonoBehaviour;
                    if (b == null)
                        continue;
                    if (!after)
                        b.StopAllCoroutines();
                    if (b.enabled)
                        Send(b, after ? "OnEnable" : "OnDisable");
                }
            }
        }

        static void Kill(GameObject g)
        {
            if (g.live)
                foreach (Transform t in g.transform.Tree())
                    foreach (Component c in t.gameObject.components.ToArray())
                        Farewell(c);
            foreach (Transform t in g.transform.Tree())
            {
                t.gameObject.destroyed = true;
                foreach (Component c in t.gameObject.components)
                    c.destroyed = true;
                objects.Remove(t.gameObject);
            }
            g.transform.Attach(null);
        }

        static void Kill(Component c)
        {
            // Destroying a Transform silently does nothing here; Unity refuses it too, but logs an
            // error.
            if (c is Transform)
                return;
            if (c.gameObject.live)
                Farewell(c);
            c.destroyed = true;
            c.gameObject.components.Remove(c);
        }

        static void Farewell(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b == null)
                return;
            if (Running(b))
                Send(b, "OnDisable");
            b.StopAllCoroutines();
            Send(b, "OnDestroy");
        }

        /// <summary>Calls the most derived method of that name and parameter count, whatever its visibility;
        /// false when the script has none. A method that returns an IEnumerator runs as a coroutine.</summary>
        internal static bool Send(MonoBehaviour target, string name, params object[] args)
        {
            MethodInfo m = Method(target.GetType(), name, args.Length);
            if (m == null)
                return false;
            // An exception in a script method propagates out of the frame loop here. Unity logs it
            // and goes on with the other scripts.
            object result = m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
            if (result is IEnumerator)
                target.StartCoroutine((IEnumerator)result);
            return true;
        }

        static MethodInfo Method(Type type, string name, int count)
        {
            MethodInfo m;
            if (methods.TryGetValue((type, name, count), out m))
                return m;
            for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (candidate.Name == name && candidate.GetParameters().Length == count)
                    {
                        m = candidate;
                        break;
                    }
            methods[(type, name, count)] = m;
            return m;
        }
    }
}
