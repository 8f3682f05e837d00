// Part of a plain stand-in for the Unity engine: the base of engine objects (fake null after Destroy, Instantiate, Find).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName = "";

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !(o is null) && !o.destroyed;
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>Destroyed at the end of the current frame (the next Engine.Step's end when called between steps).</summary>
        public static void Destroy(Object obj)
        {
            if (!(obj is null))
                Engine.destroyQueue.Add(obj);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            T[] found = FindObjectsOfType<T>();
            return found.Length > 0 ? found[0] : null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            // Only components are gathered, so FindObjectsOfType<GameObject>() gives an empty
            // array here, while Unity returns the active GameObjects.
            foreach (GameObject g in Engine.objects)
                if (g.live && g.activeInHierarchy)
                    foreach (Component c in g.components)
                        if (c is T)
                            found.Add((T)(Object)c);
            return found.ToArray();
        }

        public static Object Instantiate(Object original)
        {
            Component c = original as Component;
            Transform t = (c != null ? c.gameObject : (GameObject)original).transform;
            return Clone(original, t.position, t.rotation);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Clone(original, position, rotation);
        }

        /// <summary>
        /// Copies the hierarchy of the original (its GameObject when a component is given): every component with
        /// its public and [SerializeField] fields; references into the original hierarchy point at the copy.
        /// </summary>
        static Object Clone(Object original, Vector3 position, Quaternion rotation)
        {
            Component c = original as Component;
            GameObject source = c != null ? c.gameObject : (GameObject)original;
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(source, null, map);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (KeyValuePair<object, object> pair in map)
                if (pair.Key is Component)
                    CopyFields(pair.Key, pair.Value, pair.Key.GetType(), map);
            foreach (Transform t in copy.transform.Tree())
                foreach (Component k in t.gameObject.components.ToArray())
                    Engine.Wake(k);
            return c != null ? (Object)map[c] : copy;
        }

        static GameObject CopyTree(GameObject g, Transform parent, Dictionary<object, object> map)
        {
            GameObject n = new GameObject(g.name);
            n.tag = g.tag;
            n.active = g.active;
            n.transform.Attach(parent);
            n.transform.localPosition = g.transform.localPosition;
            n.transform.localRotation = g.transform.localRotation;
            n.transform.localScale = g.transform.localScale;
            map[g] = n;
            map[g.transform] = n.transform;
            foreach (Component k in g.components)
            {
                if (k is Transform)
                    continue;
                Component m = (Component)Activator.CreateInstance(k.GetType(), true);
                m.go = n;
                n.components.Add(m);
                map[k] = m;
            }
            foreach (Transform child in g.transform.children)
                CopyTree(child.gameObject, n.transform, map);
            return n;
        }

        static void CopyFields(object from, object to, Type type, Dictionary<object, object> map)
        {
            for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsNotSerialized && !f.IsInitOnly && Saved(f.FieldType))
                        f.SetValue(to, CopyValue(f.GetValue(from), map));
        }

        static bool Saved(Type t)
        {
            if (t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t))
                return true;
            if (t.IsArray)
                return t.GetArrayRank() == 1 && !t.GetElementType().IsArray && Saved(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                return Saved(t.GetGenericArguments()[0]);
            return t.IsClass && (t.Attributes & TypeAttributes.Serializable) != 0 && !typeof(Delegate).IsAssignableFrom(t)
                && t.Assembly != typeof(object).Assembly;
        }

        static object CopyValue(object v, Dictionary<object, object> map)
        {
            // A null field stays null in the copy, while Unity's serializer gives a new instance
            // for a null [Serializable] class field and an empty array or list for a null one.
            if (v == null || v is Object)
            {
                object m;
                return v != null && map.TryGetValue(v, out m) ? m : v;
            }
            Type t = v.GetType();
            if (t.IsValueType || v is string)
                return v;
            if (t.IsArray)
            {
                Array a = (Array)v;
                Array r = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++)
                    r.SetValue(CopyValue(a.GetValue(i), map), i);
                return r;
            }
            if (v is IList)
            {
                IList l = (IList)Activator.CreateInstance(t);
                foreach (object e in (IList)v)
                    l.Add(CopyValue(e, map));
                return l;
            }
            object c = Activator.CreateInstance(t, true);
            CopyFields(v, c, t, map);
            return c;
        }
    }
}
