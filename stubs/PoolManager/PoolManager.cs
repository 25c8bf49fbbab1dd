// Stands in for the object-pool asset "PoolManager" (pools of prefab instances set up in a scene):
// a pool is made on first use, its prefabs come from the stand-in engine's Resources, and Spawn
// makes an instance of the prefab through the engine.
using System.Collections.Generic;
using UnityEngine;

public static class PoolManager
{
    public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
}

public class SpawnPoolsDict
{
    private Dictionary<string, SpawnPool> mPools = new Dictionary<string, SpawnPool>();

    public SpawnPool this[string poolName]
    {
        get
        {
            SpawnPool pool;
            if (!mPools.TryGetValue(poolName, out pool))
            {
                pool = new SpawnPool(poolName);
                mPools[poolName] = pool;
            }
            return pool;
        }
    }
}

public class SpawnPool
{
    public string poolName;
    public readonly PrefabsDict prefabs = new PrefabsDict();
    private int mSpawnCount = 0;

    public SpawnPool(string name)
    {
        poolName = name;
    }

    public Transform Spawn(Transform prefab)
    {
        GameObject inst = (GameObject)Object.Instantiate(prefab.gameObject);
        mSpawnCount++;
        inst.name = prefab.name + mSpawnCount.ToString("000");
        return inst.transform;
    }
}

public class PrefabsDict
{
    private Dictionary<string, Transform> mPrefabs = new Dictionary<string, Transform>();

    public Transform this[string prefabName]
    {
        get
        {
            Transform prefab;
            if (!mPrefabs.TryGetValue(prefabName, out prefab))
            {
                GameObject go = (GameObject)Resources.Load("Prefabs/" + prefabName);
                prefab = go.transform;
                mPrefabs[prefabName] = prefab;
            }
            return prefab;
        }
    }
}
