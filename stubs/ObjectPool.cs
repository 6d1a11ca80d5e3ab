// Stand-in for the object pool's GameObject extensions: copies of a prefab are kept when recycled and
// handed out again by Spawn instead of being made anew.
using System.Collections.Generic;
using UnityEngine;

public static class ObjectPool
{
    static readonly Dictionary<GameObject, List<GameObject>> copies = new Dictionary<GameObject, List<GameObject>>();
    static readonly HashSet<GameObject> pooled = new HashSet<GameObject>();

    // An inactive earlier copy, or a new one, placed under parent at position and activated.
    public static GameObject Spawn(this GameObject prefab, Transform parent, Vector3 position)
    {
        if (!copies.TryGetValue(prefab, out List<GameObject> list))
        {
            copies[prefab] = list = new List<GameObject>();
        }
        list.RemoveAll(o => o == null);
        GameObject obj = list.Find(o => !o.activeSelf);
        if (obj == null)
        {
            obj = Object.Instantiate(prefab, position, Quaternion.identity, parent);
            list.Add(obj);
            pooled.Add(obj);
            return obj;
        }
        obj.transform.parent = parent;
        obj.transform.position = position;
        obj.SetActive(true);
        return obj;
    }

    // A pooled copy waits inactive for reuse; anything else is destroyed.
    public static void Recycle(this GameObject obj)
    {
        if (pooled.Contains(obj))
        {
            obj.SetActive(false);
        }
        else
        {
            Object.Destroy(obj);
        }
    }
}
