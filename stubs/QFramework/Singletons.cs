// Stand-in for QFramework singletons (ISingleton, MonoSingleton<T>, MonoSingletonProperty<T>, Singleton<T>):
// lazily created or found instances, forgotten when their object is destroyed or EngineHost.Reset runs.
using System;
using UnityEngine;

namespace QFramework
{
    public interface ISingleton
    {
        void OnSingletonInit();
    }

    internal static class MonoSingletonCreator
    {
        /// <summary>
        /// Returns the live (active) component of type T, or a new GameObject named after T holding one.
        /// </summary>
        public static T FindOrCreate<T>() where T : MonoBehaviour
        {
            T instance = UnityEngine.Object.FindObjectOfType<T>();
            if (instance == null)
            {
                // A singleton made here outlives scene loads, as QFramework's creator does.
                var singletonObject = new GameObject(typeof(T).Name);
                UnityEngine.Object.DontDestroyOnLoad(singletonObject);
                instance = singletonObject.AddComponent<T>();
            }
            return instance;
        }
    }

    public abstract class MonoSingleton<T> : MonoBehaviour, ISingleton where T : MonoSingleton<T>
    {
        public static T Instance
        {
            get { return MonoSingletonProperty<T>.Instance; }
        }

        public virtual void OnSingletonInit()
        {
        }
    }

    public static class MonoSingletonProperty<T> where T : MonoBehaviour, ISingleton
    {
        private static T mInstance;

        static MonoSingletonProperty()
        {
            EngineHost.OnReset += () => mInstance = null;
        }

        public static T Instance
        {
            get
            {
                // A destroyed component compares equal to null, so a dead instance is replaced.
                if (mInstance == null)
                {
                    T instance = MonoSingletonCreator.FindOrCreate<T>();
                    // Awake of a new component may already have asked for (and set) the instance.
                    if (mInstance == null)
                    {
                        mInstance = instance;
                        instance.OnSingletonInit();
                    }
                }
                return mInstance;
            }
        }

        public static void Dispose()
        {
            if (mInstance != null)
            {
                UnityEngine.Object.Destroy(mInstance.gameObject);
            }
            mInstance = null;
        }
    }

    public abstract class Singleton<T> : ISingleton where T : Singleton<T>
    {
        protected static T mInstance;

        static Singleton()
        {
            EngineHost.OnReset += () => mInstance = null;
        }

        protected Singleton()
        {
        }

        public static T Instance
        {
            get
            {
                if (mInstance == null)
                {
                    // Subclasses keep their constructor private, as the pattern asks.
                    mInstance = (T)Activator.CreateInstance(typeof(T), true);
                    mInstance.OnSingletonInit();
                }
                return mInstance;
            }
        }

        public virtual void OnSingletonInit()
        {
        }
    }
}
