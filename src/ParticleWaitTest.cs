/*
 * Loops forever over three ways of ending pooled particle effects: waiting for an effect to die,
 * despawning it on a timer, and spawning with no despawn call at all.
 */
using System.Collections;
using PathologicalGames;
using UnityEngine;

/// <summary>
/// This class demonstrates a basic skill for particle management.
/// Attaching this to any GameObject will cause it to continually spawn
/// particles from the named pool, waiting for them to die out or
/// despawning them on a timer.
/// </summary>
public class ParticleWaitTest : MonoBehaviour
{
    public string particlesPoolName;
    public ParticleSystem particleSystemPrefab;
    

    public float spawnInterval = 0.25f;

    // Use this for initialization
    IEnumerator Start()
    {
        // The pool, the prefab and the prefab's position and rotation are read once when the
        // coroutine starts. Later changes to particlesPoolName or to the prefab's transform are
        // not picked up.
        SpawnPool particlesPool = PoolManager.Pools[particlesPoolName];
        ParticleSystem prefab = particleSystemPrefab;
        Vector3 prefabXform = particleSystemPrefab.transform.position;
        Quaternion prefabRot = particleSystemPrefab.transform.rotation;

        while (true)
        {
            yield return new WaitForSeconds(spawnInterval);

            // Spawn particles at the prefab's position and rotation, then wait until they die out.
            var particleEmitter = particlesPool.Spawn(prefab, prefabXform, prefabRot);
            // IsAlive(true) also counts child systems. It is checked only every 3 seconds, so the
            // loop can keep waiting up to 3 seconds after the effect has ended.
            while (particleEmitter.IsAlive(true))
            {
                yield return new WaitForSeconds(3f);
            }

            // Second variation.  Spawn and set the despawn timer.
            ParticleSystem particleEmitter2 = particlesPool.Spawn(prefab, prefabXform, prefabRot);
            particlesPool.Despawn(particleEmitter2.transform, 2);

            // Third variation.  Spawn particles after a short wait.
            yield return new WaitForSeconds(2f);

            // This instance gets no despawn call here, so whether it returns to the pool depends
            // on the pool's own settings.
            ParticleSystem particleEmitter3 = particlesPool.Spawn(prefab, prefabXform, prefabRot);
        }
    }
}
