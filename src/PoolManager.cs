/*
 * Static Spawn and Despawn calls go through the single instance set in Awake. Spawn reuses the
 * most recently despawned object of the type, or else instantiates the prefab and records its
 * type. Despawn deactivates the object and, if Spawn made it, returns it to that type's list once.
 * Objects that Spawn did not make are only deactivated.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// Holds one prefab per PoolType; despawned objects are reused before new ones are instantiated.
public class PoolManager : MonoBehaviour
{
    [Serializable]
    public class Pool
    {
        public PoolType Type;
        public GameObject Prefab;
    }

    private static PoolManager Instance;

    [SerializeField] private List<Pool> _pools = new List<Pool>();

    /// <summary>
    /// Per type, inactive objects ready for reuse, taken last in, first out.
    /// </summary>
    private readonly Dictionary<PoolType, List<GameObject>> _despawned = new Dictionary<PoolType, List<GameObject>>();
    /// <summary>
    /// The type of each object this pool instantiated; Despawn pools only objects found here.
    /// </summary>
    private readonly Dictionary<GameObject, PoolType> _spawnedTypes = new Dictionary<GameObject, PoolType>();

    private void Awake()
    {
        Instance = this;
    }

    // Without a rotation the prefab's own rotation is used, as Instantiate does.
    public static GameObject Spawn(PoolType type, Vector3 position)
    {
        // GetPrefab throws KeyNotFoundException when no pool entry has this type.
        return Spawn(type, position, Instance.GetPrefab(type).transform.rotation);
    }

    public static GameObject Spawn(PoolType type, Vector3 position, Quaternion rotation)
    {
        GameObject obj = Instance.TakeDespawned(type);
        if (obj)
        {
            obj.transform.position = position;
            obj.transform.rotation = rotation;
        }
        else
        {
            obj = Instantiate(Instance.GetPrefab(type), position, rotation);
            Instance._spawnedTypes[obj] = type;
        }
        // Activated after positioning, since pooled objects reset themselves in OnEnable.
        obj.SetActive(true);
        return obj;
    }

    public static void Despawn(GameObject obj)
    {
        if (!obj) return;
        obj.SetActive(false);
        if (Instance._spawnedTypes.TryGetValue(obj, out PoolType type))
        {
            List<GameObject> despawned = Instance.DespawnedList(type);
            // A double despawn keeps one entry, so two Spawn calls cannot get the same object.
            if (!despawned.Contains(obj))
            {
                despawned.Add(obj);
            }
        }
    }

    public static void Despawn(GameObject obj, float delay)
    {
        // The coroutine runs on the manager, so the wait goes on while the object itself is
        // disabled.
        Instance.StartCoroutine(Instance.DespawnCoroutine(obj, delay));
    }

    private IEnumerator DespawnCoroutine(GameObject obj, float delay)
    {
        yield return new WaitForSeconds(delay);
        Despawn(obj);
    }

    private GameObject GetPrefab(PoolType type)
    {
        // A linear search; if a type has two entries, the first one wins.
        Pool pool = _pools.Find(item => item.Type == type);
        if (pool == null)
        {
            throw new KeyNotFoundException("PoolManager has no prefab for " + type);
        }
        return pool.Prefab;
    }

    // Destroyed objects (e.g. with a destroyed parent) are dropped instead of reused.
    private GameObject TakeDespawned(PoolType type)
    {
        List<GameObject> despawned = DespawnedList(type);
        while (despawned.Count > 0)
        {
            // Taking from the end means removal never shifts the rest of the list.
            GameObject obj = despawned[despawned.Count - 1];
            despawned.RemoveAt(despawned.Count - 1);
            if (obj) return obj;
        }
        return null;
    }

    private List<GameObject> DespawnedList(PoolType type)
    {
        if (!_despawned.TryGetValue(type, out List<GameObject> despawned))
        {
            despawned = new List<GameObject>();
            _despawned[type] = despawned;
        }
        return despawned;
    }
}
