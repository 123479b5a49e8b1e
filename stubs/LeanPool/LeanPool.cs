// Stand-in for Lean Pool (Lean.Pool.LeanPool): clones of a prefab are deactivated on Despawn and
// reused by the next Spawn of that prefab; IPoolable components hear OnSpawn/OnDespawn.
using System.Collections.Generic;
using UnityEngine;

namespace Lean.Pool
{
    public static class LeanPool
    {
        // Clone in use -> its prefab; despawned clones per prefab (and all of them); delayed despawns.
        static readonly Dictionary<GameObject, GameObject> spawned = new Dictionary<GameObject, GameObject>();
        static readonly HashSet<GameObject> waiting = new HashSet<GameObject>();
        static readonly Dictionary<GameObject, Stack<GameObject>> despawned = new Dictionary<GameObject, Stack<GameObject>>();
        static readonly List<KeyValuePair<GameObject, float>> delayed = new List<KeyValuePair<GameObject, float>>();

        static LeanPool()
        {
            EngineHost.OnReset += Clear;
            EngineHost.OnUpdate += Tick;
        }

        public static GameObject Spawn(GameObject prefab)
        {
            return Spawn(prefab, prefab.transform.position, prefab.transform.rotation);
        }

        /// <summary>
        /// Pools here are only the static tables keyed by prefab. No LeanGameObjectPool component
        /// is made, as Lean Pool does, so there are no capacity, preload or recycle settings, and
        /// the number of kept clones has no limit.
        /// </summary>
        public static GameObject Spawn(GameObject prefab, Vector3 position, Quaternion rotation)
        {
            GameObject clone = null;
            Stack<GameObject> free;
            if (despawned.TryGetValue(prefab, out free))
            {
                // Skip clones destroyed while they waited.
                while (free.Count > 0 && clone == null)
                {
                    clone = free.Pop();
                    waiting.Remove(clone);
                }
            }
            if (clone != null)
            {
                clone.transform.SetParent(null, false);
                clone.transform.position = position;
                clone.transform.rotation = rotation;
                clone.SetActive(true);
            }
            else
            {
                clone = Object.Instantiate(prefab, position, rotation);
            }
            spawned[clone] = prefab;
            foreach (IPoolable poolable in clone.GetComponentsInChildren<IPoolable>())
            {
                poolable.OnSpawn();
            }
            return clone;
        }

        /// <summary>
        /// Returns a clone to its pool (after delay seconds of game time); a clone already back is
        /// left alone; anything not spawned here is destroyed.
        /// </summary>
        public static void Despawn(GameObject clone, float delay = 0f)
        {
            if (clone == null)
            {
                return;
            }
            if (delay > 0f)
            {
                delayed.Add(new KeyValuePair<GameObject, float>(clone, delay));
                return;
            }
            if (waiting.Contains(clone))
            {
                return;
            }
            GameObject prefab;
            if (!spawned.TryGetValue(clone, out prefab))
            {
                Object.Destroy(clone);
                return;
            }
            foreach (IPoolable poolable in clone.GetComponentsInChildren<IPoolable>())
            {
                poolable.OnDespawn();
            }
            spawned.Remove(clone);
            clone.SetActive(false);
            Stack<GameObject> free;
            if (!despawned.TryGetValue(prefab, out free))
            {
                free = new Stack<GameObject>();
                despawned[prefab] = free;
            }
            free.Push(clone);
            waiting.Add(clone);
        }

        public static void DespawnAll()
        {
            foreach (GameObject clone in new List<GameObject>(spawned.Keys))
            {
                Despawn(clone);
            }
        }

        static void Tick()
        {
            List<GameObject> due = new List<GameObject>();
            for (int i = delayed.Count - 1; i >= 0; i--)
            {
                float left = delayed[i].Value - Time.deltaTime;
                if (left <= 0f)
                {
                    due.Add(delayed[i].Key);
                    delayed.RemoveAt(i);
                }
                else
                {
                    delayed[i] = new KeyValuePair<GameObject, float>(delayed[i].Key, left);
                }
            }
            foreach (GameObject clone in due)
            {
                Despawn(clone);
            }
        }

        static void Clear()
        {
            spawned.Clear();
            despawned.Clear();
            waiting.Clear();
            delayed.Clear();
        }
    }
}
