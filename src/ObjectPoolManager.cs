/*
 * Singleton front for an array of EZObjectPools; pool(id, ...) takes the next object from
 * pools[id] at the given position and rotation.
 */
using EZObjectPools;
using UnityEngine;

public class ObjectPoolManager : MonoBehaviour
{
    public EZObjectPool[] pools;

    public static ObjectPoolManager instance
    {
        get;
        set;
    }

    private void Awake()
    {
        if (instance == null)
        {
            instance = GetComponent<ObjectPoolManager>();
        }
    }

    public void pool(int id, Vector3 position, Quaternion rotation, out GameObject obj)
    {
        // id must lie in 0..pools.Length - 1; obj receives whatever TryGetNextObject returns.
        pools[id].TryGetNextObject(position, rotation, out obj);
    }
}
