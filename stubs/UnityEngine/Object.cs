// Stand-in for UnityEngine.Object: names, instance ids, "destroyed compares == null", Instantiate
// (clone of a GameObject tree), Destroy (deferred to the end of the frame), DontDestroyOnLoad.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        static int nextInstanceId;

        [NonSerialized] internal bool m_Destroyed;
        [NonSerialized] string m_Name;
        [NonSerialized] int m_InstanceID = ++nextInstanceId;

        public virtual string name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public int GetInstanceID()
        {
            return m_InstanceID;
        }

        // A memberwise copy with its own instance id (for assets such as Material or Sprite).
        internal Object CloneAsset()
        {
            Object copy = (Object)MemberwiseClone();
            copy.m_InstanceID = ++nextInstanceId;
            copy.m_Destroyed = false;
            return copy;
        }

        internal static bool IsAlive(Object o)
        {
            return !ReferenceEquals(o, null) && !o.m_Destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aAlive = IsAlive(a);
            bool bAlive = IsAlive(b);
            if (!aAlive && !bAlive)
            {
                // Null and destroyed objects all compare equal, as in Unity.
                return true;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            if (other == null)
            {
                return m_Destroyed;
            }
            return other is Object o && this == o;
        }

        public override int GetHashCode()
        {
            return m_InstanceID;
        }

        public override string ToString()
        {
            return (name ?? "") + " (" + GetType().FullName + ")";
        }

        // ---- Instantiate ----

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Cloner.Clone(original, null, null, null);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)Cloner.Clone(original, parent, null, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Cloner.Clone(original, null, position, rotation);
        }

        // ---- Destroy ----

        public static void Destroy(Object obj)
        {
            if (!IsAlive(obj))
            {
                return;
            }
            EngineHost.ScheduleDestroy(obj);
        }

        /// <summary>
        /// Unity applies this only to root objects and logs a warning for a child or a component on
        /// a child; this stub instead marks the root of the target's hierarchy.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if (ReferenceEquals(go, null) && target is Component c)
            {
                go = c.gameObject;
            }
            if (!ReferenceEquals(go, null))
            {
                go.transform.root.gameObject.dontDestroyOnLoad = true;
            }
        }

        // ---- Find ----

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (Object o in EngineHost.FindLiveObjects(typeof(T)))
            {
                return (T)o;
            }
            return null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (Object o in EngineHost.FindLiveObjects(typeof(T)))
            {
                found.Add((T)o);
            }
            return found.ToArray();
        }

    }
}
