// Stand-in for the Unity player loop: the host (example, tests) drives frames with a fixed step.
// Holds the scene's object lists, runs the messages in Unity's order, and resets everything.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineHost
    {
        public static float FrameTime = 1f / 60f;
        public static string ResourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");

        // Called by SceneManager.LoadScene after the old scene is cleared, with the scene's name.
        public static Action<string> SceneBuilder;

        public static event Action OnReset;
        public static event Action OnUpdate;

        internal static readonly List<GameObject> sceneObjects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Collider2D> colliders = new List<Collider2D>();
        internal static readonly List<Rigidbody2D> bodies = new List<Rigidbody2D>();
        internal static readonly List<Camera> cameras = new List<Camera>();
        static readonly List<Object> pendingDestroy = new List<Object>();
        static bool inStep;
        static string pendingScene;
        static double fixedAccumulator;

        public static void SetTouch(Vector2? delta)
        {
            Input.SetTouch(delta);
        }

        public static void PressKey(KeyCode key)
        {
            Input.PressKey(key);
        }

        // ---- frames ----

        public static void Step()
        {
            inStep = true;
            try
            {
                Time.Advance(FrameTime);
                Input.BeginFrame();
                RunStarts();

                fixedAccumulator += Time.deltaTime;
                while (fixedAccumulator >= Time.fixedDeltaTime - 1e-7 && Time.fixedDeltaTime > 0f)
                {
                    fixedAccumulator -= Time.fixedDeltaTime;
                    Time.BeginFixedStep();
                    SendToStarted("FixedUpdate");
                    Physics2D.Simulate(Time.fixedDeltaTime);
                    Time.EndFixedStep();
                }

                RunStarts();
                SendToStarted("Update");
                foreach (MonoBehaviour mb in behaviours.ToArray())
                {
                    if (!mb.m_Destroyed)
                    {
                        mb.RunCoroutines();
                        mb.RunInvokes();
                    }
                }
                OnUpdate?.Invoke();
                SendToStarted("LateUpdate");
                RunPendingDestroys();
                if (pendingScene != null)
                {
                    string scene = pendingScene;
                    pendingScene = null;
                    LoadSceneNow(scene);
                }
                Compact();
            }
            finally
            {
                inStep = false;
            }
        }

        public static void Run(float seconds)
        {
            double end = Time.unscaledTimeAsDouble + seconds - FrameTime * 1e-3;
            while (Time.unscaledTimeAsDouble < end)
            {
                Step();
            }
        }

        public static void Reset()
        {
            inStep = false;
            foreach (GameObject go in sceneObjects.ToArray())
            {
                if (!go.m_Destroyed && ReferenceEquals(go.transform.parentInternal, null))
                {
                    DestroyGameObject(go);
                }
            }
            sceneObjects.Clear();
            behaviours.Clear();
            colliders.Clear();
            bodies.Clear();
            cameras.Clear();
            pendingDestroy.Clear();
            pendingScene = null;
            fixedAccumulator = 0;
            Time.ResetTime();
            Input.ResetInput();
            Physics2D.ResetContacts();
            Resources.ClearCache();
            Application.targetFrameRate = -1;
            SceneManager.activeSceneName = "";
            OnReset?.Invoke();
        }

        static void RunStarts()
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (mb.isOn && !mb.started && !mb.m_Destroyed)
                {
                    mb.started = true;
                    object result = Messages.Send(mb, "Start");
                    if (result is System.Collections.IEnumerator routine && mb.isOn)
                    {
                        mb.StartCoroutine(routine);
                    }
                }
            }
        }

        // A per-frame message to every enabled behaviour that has had its Start.
        static void SendToStarted(string message)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (mb.isOn && mb.started && !mb.m_Destroyed)
                {
                    Messages.Send(mb, message);
                }
            }
        }

        static void Compact()
        {
            sceneObjects.RemoveAll(o => o.m_Destroyed);
            behaviours.RemoveAll(o => o.m_Destroyed);
            colliders.RemoveAll(o => o.m_Destroyed);
            bodies.RemoveAll(o => o.m_Destroyed);
            cameras.RemoveAll(o => o.m_Destroyed);
        }

        // ---- objects ----

        internal static IEnumerable<Object> FindLiveObjects(Type type)
        {
            foreach (GameObject go in sceneObjects.ToArray())
            {
                if (go.m_Destroyed || !go.activeInHierarchy)
                {
                    continue;
                }
                if (type.IsInstanceOfType(go))
                {
                    yield return go;
                }
                foreach (Component c in go.components.ToArray())
                {
                    if (!c.m_Destroyed && type.IsInstanceOfType(c))
                    {
                        yield return c;
                    }
                }
            }
        }

        // Brings a behaviour's Awake/OnEnable/OnDisable in line with its object's state.
        internal static void RefreshBehaviour(MonoBehaviour mb)
        {
            GameObject go = mb.m_GameObject;
            if (mb.m_Destroyed || ReferenceEquals(go, null) || !go.inScene || go.destroying)
            {
                return;
            }
            bool active = go.activeInHierarchy;
            if (active && !mb.awakened)
            {
                mb.awakened = true;
                Messages.Send(mb, "Awake");
                if (mb.m_Destroyed || go.destroying)
                {
                    return;
                }
                active = go.activeInHierarchy;
            }
            bool shouldBeOn = active && mb.enabled && mb.awakened;
            if (shouldBeOn && !mb.isOn)
            {
                mb.isOn = true;
                Messages.Send(mb, "OnEnable");
            }
            else if (!shouldBeOn)
            {
                SendDisable(mb);
            }
            if (!go.activeInHierarchy)
            {
                mb.StopAllCoroutines();
            }
        }

        // Refreshes every behaviour of an object and its descendants (after SetActive or reparenting).
        internal static void RefreshTree(GameObject root)
        {
            if (!root.inScene)
            {
                return;
            }
            foreach (GameObject go in Subtree(root))
            {
                foreach (Component c in go.components.ToArray())
                {
                    if (c is MonoBehaviour mb)
                    {
                        RefreshBehaviour(mb);
                    }
                }
            }
        }

        internal static List<GameObject> Subtree(GameObject root)
        {
            List<GameObject> list = new List<GameObject>();
            AddSubtree(root.transform, list);
            return list;
        }

        static void AddSubtree(Transform t, List<GameObject> list)
        {
            list.Add(t.m_GameObject);
            foreach (Transform child in t.childList.ToArray())
            {
                AddSubtree(child, list);
            }
        }

        internal static void ScheduleDestroy(Object obj)
        {
            pendingDestroy.Add(obj);
        }

        static void RunPendingDestroys()
        {
            if (pendingDestroy.Count == 0)
            {
                return;
            }
            List<Object> due = new List<Object>(pendingDestroy);
            pendingDestroy.Clear();
            foreach (Object o in due)
            {
                DestroyNow(o);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (!Object.IsAlive(obj))
            {
                return;
            }
            if (obj is GameObject go)
            {
                DestroyGameObject(go);
            }
            else if (obj is Transform)
            {
                Debug.LogError("Can't destroy Transform component of '" + obj.name + "'.");
            }
            else if (obj is Component c)
            {
                DestroyComponent(c);
            }
            else
            {
                obj.m_Destroyed = true;
            }
        }

        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                SendDisable(mb);
                SendDestroy(mb);
            }
            MarkDestroyed(c);
            c.m_GameObject.components.Remove(c);
        }

        static void SendDisable(MonoBehaviour mb)
        {
            if (mb.isOn)
            {
                mb.isOn = false;
                Messages.Send(mb, "OnDisable");
            }
        }

        // OnDestroy only reaches behaviours that had their Awake.
        static void SendDestroy(MonoBehaviour mb)
        {
            if (mb.awakened)
            {
                Messages.Send(mb, "OnDestroy");
            }
        }

        static void MarkDestroyed(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                mb.StopAllCoroutines();
                mb.CancelInvoke();
            }
            c.m_Destroyed = true;
        }

        static void DestroyGameObject(GameObject root)
        {
            if (root.m_Destroyed || root.destroying)
            {
                return;
            }
            List<GameObject> tree = Subtree(root);
            foreach (GameObject go in tree)
            {
                go.destroying = true;
            }
            // The whole tree is disabled first, then destroyed.
            foreach (GameObject go in tree)
            {
                foreach (Component c in go.components.ToArray())
                {
                    if (c is MonoBehaviour mb)
                    {
                        SendDisable(mb);
                    }
                }
            }
            foreach (GameObject go in tree)
            {
                foreach (Component c in go.components.ToArray())
                {
                    if (c is MonoBehaviour mb)
                    {
                        SendDestroy(mb);
                    }
                }
            }
            foreach (GameObject go in tree)
            {
                foreach (Component c in go.components)
                {
                    MarkDestroyed(c);
                }
                go.m_Destroyed = true;
            }
            Transform parent = root.transform.parentInternal;
            if (!ReferenceEquals(parent, null))
            {
                parent.childList.Remove(root.transform);
                root.transform.parentInternal = null;
            }
        }

        // ---- scenes ----

        internal static void LoadScene(string sceneName)
        {
            // Outside Step the scene is swapped at once, unlike Unity, where LoadScene completes
            // in a later frame; inside a step the load waits until the end of that step.
            if (inStep)
            {
                pendingScene = sceneName;
            }
            else
            {
                LoadSceneNow(sceneName);
            }
        }

        static void LoadSceneNow(string sceneName)
        {
            foreach (GameObject go in sceneObjects.ToArray())
            {
                if (!go.m_Destroyed && ReferenceEquals(go.transform.parentInternal, null) && !go.dontDestroyOnLoad)
                {
                    DestroyGameObject(go);
                }
            }
            Compact();
            SceneManager.activeSceneName = sceneName;
            SceneBuilder?.Invoke(sceneName);
        }
    }
}
