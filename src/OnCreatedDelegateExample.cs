/*
 * Registers RunMe with PoolManager in Awake, so that when the pool named poolName is created,
 * RunMe is called with it and logs its name.
 */
using UnityEngine;
using PathologicalGames;

public class OnCreatedDelegateExample : MonoBehaviour
{
    public string poolName = "Shapes";

    void Awake()
    {
        PoolManager.Pools.AddOnCreatedDelegate(
            poolName,
            new SpawnPoolsDict.OnCreatedDelegate(RunMe)
        );
    }

    public void RunMe(SpawnPool pool)
    {
        Debug.Log("OnCreatedDelegateExample RunMe ran for pool " + pool.poolName);
    }
}
