/*
 * Keeps inactive game objects in lists by name for reuse. getObject takes the oldest pooled object
 * under the key, or else instantiates the prefab of that name. Either way the object comes back
 * inactive, and the caller activates it.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Hands out inactive objects by key, the prefab's name: a pooled one first, else a new copy.
/// </summary>
public class ObjectPool : MonoBehaviour
{
    public static ObjectPool self;

    public GameObject[] prefabs;

    private Dictionary<string, List<GameObject>> pool = new Dictionary<string, List<GameObject>>();

    void Awake()
    {
        self = this;
    }

    public GameObject getObject(string key)
    {
        List<GameObject> pooled;
        if (pool.TryGetValue(key, out pooled) && pooled.Count > 0)
        {
            GameObject obj = pooled[0];
            pooled.RemoveAt(0);
            return obj;
        }

        GameObject prefab = System.Array.Find(prefabs, p => p.name == key);
        GameObject created = (GameObject)Instantiate(prefab);
        // Instantiate adds "(Clone)" to the name. Resetting it to the key lets addObject file the
        // copy under the same list.
        created.name = key;
        created.SetActive(false);
        return created;
    }

    public void addObject(GameObject obj)
    {
        obj.SetActive(false);
        if (!pool.ContainsKey(obj.name))
            pool[obj.name] = new List<GameObject>();
        pool[obj.name].Add(obj);
    }
}
