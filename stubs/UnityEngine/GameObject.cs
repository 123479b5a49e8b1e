// Stand-in for UnityEngine.GameObject, Component and Behaviour: a tree of objects holding
// components, with tags, layers, activation (OnEnable/OnDisable) and component look-ups.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        Transform m_Transform;
        bool m_Active = true;
        string m_Tag = "Untagged";
        internal bool inScene;
        internal bool dontDestroyOnLoad;
        internal bool destroying;

        /// <summary>
        /// A plain field that takes any int in this stub, while Unity's layer property accepts only
        /// 0 to 31 and logs an error for other values.
        /// </summary>
        public int layer;

        public GameObject(string name) : this(name, true)
        {
        }

        public GameObject(string name, params Type[] components) : this(name, true)
        {
            foreach (Type t in components)
            {
                AddComponent(t);
            }
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            this.inScene = inScene;
            m_Transform = new Transform();
            m_Transform.m_GameObject = this;
            components.Add(m_Transform);
            if (inScene)
            {
                EngineHost.sceneObjects.Add(this);
            }
        }

        public Transform transform
        {
            get { return m_Transform; }
        }

        public string tag
        {
            get { return m_Tag; }
            // Any string is accepted here and null becomes Untagged, while Unity throws when the
            // tag is not defined in the tag manager.
            set { m_Tag = value ?? "Untagged"; }
        }

        public bool CompareTag(string tag)
        {
            return m_Tag == tag;
        }

        public bool activeSelf
        {
            get { return m_Active; }
        }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = m_Transform; !ReferenceEquals(t, null); t = t.parentInternal)
                {
                    if (!t.m_GameObject.m_Active)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (m_Active == value)
            {
                return;
            }
            m_Active = value;
            EngineHost.RefreshTree(this);
        }

        // Replaces the Transform with a RectTransform (as Unity does for UI objects), keeping place and children.
        internal void UseRectTransform()
        {
            if (m_Transform is RectTransform)
            {
                return;
            }
            RectTransform rt = new RectTransform();
            rt.m_GameObject = this;
            rt.TakeOver(m_Transform);
            components[components.IndexOf(m_Transform)] = rt;
            m_Transform.m_Destroyed = true;
            m_Transform = rt;
        }

        // ---- components ----

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(RectTransform) || componentType == typeof(Transform))
            {
                if (componentType == typeof(RectTransform))
                {
                    UseRectTransform();
                }
                return m_Transform;
            }
            AddRequiredComponents(componentType);
            Component c = CreateComponent(componentType);
            AttachComponent(c, true);
            return c;
        }

        // [RequireComponent] types missing on this object are added first, as Unity does.
        internal void AddRequiredComponents(Type componentType)
        {
            foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (req.m_Type0 != null && !req.m_Type0.IsAbstract && ReferenceEquals(GetComponent(req.m_Type0), null))
                {
                    AddComponent(req.m_Type0);
                }
            }
        }

        internal static Component CreateComponent(Type componentType)
        {
            if (componentType.IsAbstract || !typeof(Component).IsAssignableFrom(componentType))
            {
                throw new ArgumentException("AddComponent: " + componentType.FullName + " is not a concrete Component type");
            }
            return (Component)Activator.CreateInstance(componentType, true);
        }

        // Adds a created component; with wake, an in-scene active object runs Awake/OnEnable at once.
        internal void AttachComponent(Component c, bool wake)
        {
            c.m_GameObject = this;
            components.Add(c);
            if (inScene)
            {
                c.OnRegister();
                if (wake && c is MonoBehaviour mb)
                {
                    EngineHost.RefreshBehaviour(mb);
                }
            }
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (type.IsInstanceOfType(c) && !c.m_Destroyed)
                {
                    return c;
                }
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            CollectComponents(typeof(T), list);
            return list.ToArray();
        }

        internal void CollectComponents<T>(Type type, List<T> list)
        {
            foreach (Component c in components)
            {
                if (type.IsInstanceOfType(c) && !c.m_Destroyed)
                {
                    list.Add((T)(object)c);
                }
            }
        }

        public T GetComponentInChildren<T>()
        {
            return (T)(object)GetComponentInChildren(typeof(T));
        }

        Component GetComponentInChildren(Type type)
        {
            if (!activeInHierarchy)
            {
                return null;
            }
            Component c = GetComponent(type);
            if (!ReferenceEquals(c, null))
            {
                return c;
            }
            foreach (Transform child in m_Transform.childList)
            {
                c = child.m_GameObject.GetComponentInChildren(type);
                if (!ReferenceEquals(c, null))
                {
                    return c;
                }
            }
            return null;
        }

        public T[] GetComponentsInChildren<T>()
        {
            List<T> list = new List<T>();
            CollectInChildren(typeof(T), list);
            return list.ToArray();
        }

        void CollectInChildren<T>(Type type, List<T> list)
        {
            if (!activeInHierarchy)
            {
                return;
            }
            CollectComponents(type, list);
            foreach (Transform child in m_Transform.childList)
            {
                child.m_GameObject.CollectInChildren(type, list);
            }
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = m_Transform; !ReferenceEquals(t, null); t = t.parentInternal)
            {
                Component c = t.m_GameObject.GetComponent(typeof(T));
                if (!ReferenceEquals(c, null))
                {
                    return (T)(object)c;
                }
            }
            return default(T);
        }

        // ---- finding objects in the scene ----

        // An active object by name; a name with '/' is a path (a leading '/' anchors it at a root).
        public static GameObject Find(string name)
        {
            bool anchored = name.StartsWith("/");
            string[] parts = name.Trim('/').Split('/');
            foreach (GameObject go in EngineHost.sceneObjects)
            {
                if (go.m_Destroyed || !go.activeInHierarchy || go.name != parts[parts.Length - 1])
                {
                    continue;
                }
                Transform t = go.m_Transform;
                bool match = true;
                for (int i = parts.Length - 2; i >= 0; i--)
                {
                    t = t.parentInternal;
                    if (ReferenceEquals(t, null) || t.name != parts[i])
                    {
                        match = false;
                        break;
                    }
                }
                if (match && (!anchored || ReferenceEquals(t.parentInternal, null)))
                {
                    return go;
                }
            }
            return null;
        }

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindWithTag(string tag)
        {
            foreach (GameObject go in EngineHost.sceneObjects)
            {
                if (!go.m_Destroyed && go.m_Tag == tag && go.activeInHierarchy)
                {
                    return go;
                }
            }
            return null;
        }

    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject m_GameObject;

        public GameObject gameObject
        {
            get { return m_GameObject; }
        }

        public Transform transform
        {
            get { return ReferenceEquals(m_GameObject, null) ? null : m_GameObject.transform; }
        }

        public override string name
        {
            get { return ReferenceEquals(m_GameObject, null) ? base.name : m_GameObject.name; }
            set
            {
                if (ReferenceEquals(m_GameObject, null))
                {
                    base.name = value;
                }
                else
                {
                    m_GameObject.name = value;
                }
            }
        }

        public bool CompareTag(string tag)
        {
            return m_GameObject.CompareTag(tag);
        }

        // Called when the component joins the scene (engine lists such as colliders and cameras;
        // destroyed ones leave those lists at the end of the frame).
        internal virtual void OnRegister()
        {
        }

        public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() { return m_GameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return m_GameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return m_GameObject.GetComponentsInChildren<T>(); }
        public T GetComponentInParent<T>() { return m_GameObject.GetComponentInParent<T>(); }
    }

    public class Behaviour : Component
    {
        [SerializeField] bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value)
                {
                    return;
                }
                m_Enabled = value;
                if (this is MonoBehaviour mb)
                {
                    EngineHost.RefreshBehaviour(mb);
                }
            }
        }

        public virtual bool isActiveAndEnabled
        {
            get { return m_Enabled && !ReferenceEquals(m_GameObject, null) && m_GameObject.activeInHierarchy; }
        }
    }
}
