// Small working replacement of the ObjectPool script the game took from outside: pools instances per prefab.
using System.Collections.Generic;
using UnityEngine;

public static class ObjectPool
{
    static Dictionary<Component, List<GameObject>> pools = new Dictionary<Component, List<GameObject>>();
    static Dictionary<GameObject, Component> prefabOf = new Dictionary<GameObject, Component>();

    public static void CreatePool<T>(T prefab) where T : Component
    {
        if (prefab != null && !pools.ContainsKey(prefab))
        {
            pools[prefab] = new List<GameObject>();
        }
    }

    public static T Spawn<T>(T prefab) where T : Component
    {
        return Spawn(prefab, Vector3.zero);
    }

    // Takes a recycled instance of a pooled prefab, or makes a new one; a prefab never pooled is only instantiated.
    public static T Spawn<T>(T prefab, Vector3 position) where T : Component
    {
        List<GameObject> pool;
        if (!pools.TryGetValue(prefab, out pool))
        {
            return (T)Object.Instantiate(prefab, position, Quaternion.identity);
        }
        while (pool.Count > 0)
        {
            GameObject pooled = pool[0];
            pool.RemoveAt(0);
            if (pooled != null)
            {
                pooled.transform.position = position;
                pooled.transform.rotation = Quaternion.identity;
                pooled.SetActive(true);
                return pooled.GetComponent<T>();
            }
        }
        T made = (T)Object.Instantiate(prefab, position, Quaternion.identity);
        prefabOf[made.gameObject] = prefab;
        return made;
    }

    // Returns the object to its prefab's pool, inactive, from whichever of its components; an object not from a pool is destroyed.
    public static void Recycle<T>(this T obj) where T : Component
    {
        Component prefab;
        if (!prefabOf.TryGetValue(obj.gameObject, out prefab))
        {
            Object.Destroy(obj.gameObject);
            return;
        }
        obj.transform.parent = null;
        obj.gameObject.SetActive(false);
        if (!pools[prefab].Contains(obj.gameObject))
        {
            pools[prefab].Add(obj.gameObject);
        }
    }
}
