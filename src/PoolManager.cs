/*
 * When resetPool is called, it deactivates every object in every enemy pool, in the thumb pool and
 * in the dead-particle pool.
 */
using EZObjectPools;
using UnityEngine;

public class PoolManager : MonoBehaviour
{
    public EZObjectPool[] enemyPools;

    public EZObjectPool thumbPool;

    public EZObjectPool deadParticlePool;

    public void resetPool()
    {
        for (int i = 0; i < enemyPools.Length; i++)
        {
            // All three pool fields must be assigned. Each pool's ObjectList is walked in place,
            // so every object the pools have created so far is covered.
            for (int j = 0; j < enemyPools[i].ObjectList.Count; j++)
            {
                enemyPools[i].ObjectList[j].SetActive(false);
            }
        }

        for (int i = 0; i < thumbPool.ObjectList.Count; i++)
        {
            thumbPool.ObjectList[i].SetActive(false);
        }

        for (int i = 0; i < deadParticlePool.ObjectList.Count; i++)
        {
            deadParticlePool.ObjectList[i].SetActive(false);
        }
    }
}
