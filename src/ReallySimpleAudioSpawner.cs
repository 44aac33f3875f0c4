/*
 * Exercises an AudioSource SpawnPool on this object. One coroutine spawns a sound every
 * spawnInterval seconds for as long as it runs. If a music prefab is set, a second coroutine plays
 * music three times, ending it once with Despawn and twice with Stop.
 */
using System.Collections;
using PathologicalGames;
using UnityEngine;

public class ReallySimpleAudioSpawner : MonoBehaviour
{
    public AudioSource prefab;
    public AudioSource musicPrefab;
    /// <summary>
    /// This is the number of seconds between one-shot spawns. A value of 0 spawns one sound every
    /// frame.
    /// </summary>
    public float spawnInterval = 2f;

    // Access to this SpawnPool needs to be declared here, rather than in
    // Start() so it can be used by any other class methods.
    private SpawnPool pool;

    void Start()
    {
        // Define your SpawnPool instance once in Start.
        pool = GetComponent<SpawnPool>();

        // Spawn AudioSources at intervals in a coroutine.
        StartCoroutine(Spawner());

        // Spawn a music AudioSource in another coroutine (if were set in the inspector).
        if (musicPrefab != null)
        {
            StartCoroutine(MusicSpawner());
        }
    }


    /// <summary>
    /// Timeline from the start: music is spawned at 0s and despawned at 2s, respawned at 3s and
    /// stopped at 5s, then spawned again at 6s and stopped at 8s.
    /// </summary>
    IEnumerator MusicSpawner()
    {
        // Spawn music, wait for 2 seconds, then despawn it.
        AudioSource music = pool.Spawn(musicPrefab);
        yield return new WaitForSeconds(2);
        pool.Despawn(music.transform);
        yield return new WaitForSeconds(1);

        // Spawn another instance of music, wait 2 seconds, then stop it manually.
        music = pool.Spawn(musicPrefab);
        yield return new WaitForSeconds(2);
        music.Stop();
        yield return new WaitForSeconds(1);

        // Spawn yet another music instance.  Wait for 2 seconds, then tell the
        // music AudioSource to Stop() itself.
        music = pool.Spawn(musicPrefab);
        yield return new WaitForSeconds(2);
        music.Stop();   // pool.Despawn() ends up getting called by SpawnPool
                        // because the audio automatically deactivates after Stop()s.
    }

    IEnumerator Spawner()
    {
        // Runs until the object is disabled or destroyed. Nothing in this loop despawns the
        // sounds, so their return to the pool rests on SpawnPool alone.
        while (true)
        {
            // Spawn some AudioSources...
            AudioSource sound = pool.Spawn(prefab, transform.position, transform.rotation);
            // ...with some pitch variation (since these are short sound oneshots)...
            sound.pitch = Random.Range(0.7f, 1.4f);
            // ...wait a little bit, then let the SpawnPool deactivate them
            // since these are short sound one-shots.
            yield return new WaitForSeconds(spawnInterval);
        }
    }
}
