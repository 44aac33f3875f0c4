/*
 * Spawns the particle prefab from the named pool at this object's position and rotation every
 * spawnInterval seconds, for as long as the object stays active.
 */
using System.Collections;
using PathologicalGames;
using UnityEngine;

public class ReallySimpleParticleSpawner : MonoBehaviour
{
    public string poolName;			// Name of pool to spawn from.
    public ParticleSystem prefab;	// Particles to spawn.
    public float spawnInterval = 1f;// Interval between particle spawns.

    private void Start()
    {
        StartCoroutine(ParticleSpawner());
    }

    private IEnumerator ParticleSpawner()
    {
        // The pool is looked up by name on every pass. The first spawn happens right when Start
        // runs, before any wait, so the pool has to exist by then.
        while (true)
        {
            // Spawn a particle at the spawner's position with the spawner's rotation.
            PoolManager.Pools[poolName].Spawn(prefab, transform.position, transform.rotation);
            // Wait for a little bit before spawning another particle.
            yield return new WaitForSeconds(spawnInterval);
        }
    }
}
