// Stand-in for the PoolManager object-pool library (PathologicalGames; not available here): pools by name; Spawn reuses a despawned copy of a prefab or instantiates one, Despawn deactivates it, with OnSpawned/OnDespawned messages and created-pool delegates.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

namespace PathologicalGames
{
    public static class PoolManager
    {
        public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
    }

    public class SpawnPoolsDict
    {
        public delegate void OnCreatedDelegate(SpawnPool pool);
        readonly Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool>();
        readonly Dictionary<string, OnCreatedDelegate> onCreated = new Dictionary<string, OnCreatedDelegate>();

        public SpawnPool this[string poolName] => pools.TryGetValue(poolName, out var p) && p != null ? p
            : throw new KeyNotFoundException("PoolManager: no SpawnPool named '" + poolName + "'");

        // Called with each pool of that name when it is created.
        public void AddOnCreatedDelegate(string poolName, OnCreatedDelegate createdDelegate)
        {
            onCreated.TryGetValue(poolName, out var d);
            onCreated[poolName] = d + createdDelegate;
        }

        internal void Add(SpawnPool pool)
        {
            if (pools.TryGetValue(pool.poolName, out var old) && old != null)
            {
                Debug.LogError("PoolManager: a SpawnPool named '" + pool.poolName + "' already exists");
                return;
            }
            pools[pool.poolName] = pool;
            if (onCreated.TryGetValue(pool.poolName, out var d)) d(pool);
        }

        internal void Remove(SpawnPool pool)
        {
            if (pools.TryGetValue(pool.poolName, out var p) && ReferenceEquals(p, pool)) pools.Remove(pool.poolName);
        }

        // The pool leaves the list at once; its object is destroyed at the end of the frame.
        public void Destroy(string poolName)
        {
            if (!pools.TryGetValue(poolName, out var p)) { Debug.LogError("PoolManager: unable to destroy '" + poolName + "', no such pool"); return; }
            pools.Remove(poolName);
            if (p != null) Object.Destroy(p.gameObject);
        }

        public void DestroyAll()
        {
            foreach (var p in pools.Values) if (p != null) Object.Destroy(p.gameObject);
            pools.Clear();
        }
    }

    /// <summary>
    /// Unlike the library's SpawnPool, this one has no preloading, instance limits, culling or
    /// per-prefab options: copies are made only on demand, and despawned copies are kept until they
    /// are reused or the pool is destroyed.
    /// </summary>
    public class SpawnPool : MonoBehaviour
    {
        public string poolName = "";
        readonly List<Transform> spawned = new List<Transform>(), despawned = new List<Transform>();
        readonly Dictionary<Transform, Transform> prefabOf = new Dictionary<Transform, Transform>();

        void Awake()
        {
            if (string.IsNullOrEmpty(poolName)) poolName = name.Replace("Pool", "").Replace("(Clone)", "");
            PoolManager.Pools.Add(this);
        }

        void OnDestroy()
        {
            PoolManager.Pools.Remove(this);
            foreach (var t in prefabOf.Keys) if (t != null) Destroy(t.gameObject);
        }

        public T Spawn<T>(T prefab, Vector3 pos, Quaternion rot) where T : Component
            => Started(SpawnCore(prefab.transform, null, true, pos, rot).GetComponent<T>());

        public T Spawn<T>(T prefab, Transform parent = null) where T : Component
            => Started(SpawnCore(prefab.transform, parent, false, default, default).GetComponent<T>());

        public Transform Spawn(GameObject prefab, Vector3 pos, Quaternion rot)
            => SpawnCore(prefab.transform, null, true, pos, rot);

        Transform SpawnCore(Transform prefab, Transform parent, bool placed, Vector3 pos, Quaternion rot)
        {
            despawned.RemoveAll(t => t == null);
            var inst = despawned.FirstOrDefault(t => ReferenceEquals(prefabOf[t], prefab));
            if (inst != null) despawned.Remove(inst);
            else
            {
                int n = prefabOf.Values.Count(p => ReferenceEquals(p, prefab)) + 1;
                inst = Instantiate(prefab);
                inst.name = prefab.name + n.ToString("000");
                prefabOf[inst] = prefab;
            }
            inst.SetParent(parent != null ? parent : transform, false);
            if (placed) { inst.position = pos; inst.rotation = rot; }
            spawned.Add(inst);
            inst.gameObject.SetActive(true);
            inst.gameObject.BroadcastMessage("OnSpawned", this);
            return inst;
        }

        // Sounds and particle effects play when spawned and go back to the pool when they end.
        T Started<T>(T c) where T : Component
        {
            if (c is AudioSource a) { a.Play(); StartCoroutine(DespawnWhen(a.transform, () => !a.isPlaying)); }
            else if (c is ParticleSystem ps) { ps.Play(); StartCoroutine(DespawnWhen(ps.transform, () => !ps.IsAlive(true))); }
            return c;
        }

        IEnumerator DespawnWhen(Transform inst, Func<bool> ended)
        {
            yield return null;
            while (inst != null && inst.gameObject.activeInHierarchy && !ended()) yield return null;
            if (inst != null && spawned.Contains(inst)) Despawn(inst);
        }

        public void Despawn(Transform instance)
        {
            if (!spawned.Remove(instance))
            {
                if (despawned.Contains(instance)) Debug.LogWarning("SpawnPool " + poolName + ": " + instance.name + " has already been despawned");
                else Debug.LogError("SpawnPool " + poolName + ": " + (instance == null ? "null" : instance.name) + " not found in the pool");
                return;
            }
            despawned.Add(instance);
            instance.gameObject.BroadcastMessage("OnDespawned", this);
            instance.gameObject.SetActive(false);
        }

        public void Despawn(Transform instance, float seconds) => StartCoroutine(DespawnLater(instance, seconds));

        IEnumerator DespawnLater(Transform instance, float seconds)
        {
            yield return new WaitForSeconds(seconds);
            if (instance != null && spawned.Contains(instance)) Despawn(instance);
        }
    }
}
