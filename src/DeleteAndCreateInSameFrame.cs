/*
 * Repeatedly builds and tears down SpawnPools to exercise PoolManager's create and destroy paths.
 * Every two seconds it creates a pool from the prefab, then alternates between destroying one pool
 * by name and destroying all pools.
 */
using System.Collections;
using PathologicalGames;
using UnityEngine;

/// <summary>
/// This class tests creating and destroying a pool in
/// the same frame. Attach this to any GameObject at 
/// runtime to run the test.
/// </summary>
public class DeleteAndCreateInSameFrame : MonoBehaviour
{
    public SpawnPool poolPrefab;

    // Use this for initialization
    void Start()
    {
        StartCoroutine(DoIt());
    }

    IEnumerator DoIt()
    {
        while (true)
        {
            var pool = Instantiate(poolPrefab);
            yield return new WaitForSeconds(2f);

            // Destroying by name and then instantiating right away puts the removal and a new pool
            // with the same name into a single frame.
            PoolManager.Pools.Destroy(pool.poolName);
            pool = Instantiate(poolPrefab);
            yield return new WaitForSeconds(2f);
            
            PoolManager.Pools.DestroyAll();
        }
    }
}
