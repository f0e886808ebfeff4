/*
 * Pools copies per prefab in two shared static dictionaries: Spawn reuses a recycled copy or
 * instantiates one and records its prefab, and Recycle deactivates a copy and queues it under that
 * prefab. Only copies made by Spawn are ever pooled.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spawn takes a recycled copy of a prefab, or makes one; Recycle deactivates a copy and keeps it
/// for the next Spawn of its prefab.
/// </summary>
public static class ObjectPool
{
    private static readonly Dictionary<GameObject, List<GameObject>> pooled = new Dictionary<GameObject, List<GameObject>>();
    private static readonly Dictionary<GameObject, GameObject> prefabOf = new Dictionary<GameObject, GameObject>();

    public static GameObject Spawn(this GameObject prefab, Vector3 position)
    {
        GameObject obj = null;
        List<GameObject> list;
        if (pooled.TryGetValue(prefab, out list))
        {
            // Destroyed copies compare equal to null in Unity and are dropped before reuse.
            list.RemoveAll(o => o == null);
            if (list.Count > 0)
            {
                obj = list[0];
                list.RemoveAt(0);
            }
        }
        if (obj == null)
        {
            obj = Object.Instantiate(prefab);
            prefabOf[obj] = prefab;
        }
        obj.transform.position = position;
        obj.SetActive(true);
        return obj;
    }

    public static T Spawn<T>(this T prefab) where T : Component
    {
        // This overload always spawns at the world origin.
        return prefab.gameObject.Spawn(Vector3.zero).GetComponent<T>();
    }

    public static void Recycle(this GameObject obj)
    {
        obj.SetActive(false);
        GameObject prefab;
        // An object not made by Spawn is only deactivated and is not pooled.
        if (!prefabOf.TryGetValue(obj, out prefab))
            return;
        if (!pooled.ContainsKey(prefab))
            pooled[prefab] = new List<GameObject>();
        pooled[prefab].Add(obj);
    }
}
