/*
 * Caches shared flyweights by string key and builds unshared flyweights around them. GetFlyweight
 * creates and stores a Tflyweight on the first request for a key and returns the cached one
 * afterwards. Both unshared variants create a new object on every call. The three-argument form
 * also attaches the shared flyweight for its key.
 */
using System.Collections.Generic;
using UnityEngine;
using valneza.com;

namespace valneza.com
{
    public class FlyweightFactor<Tflyweight, TunsharedFlyweight, T>
                 where Tflyweight : Flyweight<T>, new() where TunsharedFlyweight : UnsharedCoincreteFlyweight<T>, new()
    {
        private Dictionary<string, Flyweight<T>> Flyweights = new Dictionary<string, Flyweight<T>>();

        /// <summary>
        /// 获取内部属性 可共享的
        /// </summary>
        public Tflyweight GetFlyweight(string key,T content)
        {
            if (Flyweights.ContainsKey(key))
            {
                // For an existing key the content argument is ignored. For example, a call with
                // key "a" and content X, followed by one with "a" and Y, returns the object still
                // holding X.
                return Flyweights[key] as Tflyweight;
            }
            else
            {
                Tflyweight tf = new Tflyweight();
                tf.Content = content;
                Flyweights[key] = tf;
                return tf;

            }
        }
        /// <summary>
        /// 不可共享外部属性
        /// </summary>
        public TunsharedFlyweight GetUnsharedFlyweight(T content)
        {
           
            // Not cached: each call yields a fresh object with no shared flyweight attached.
            TunsharedFlyweight unshared = new TunsharedFlyweight();
            unshared.UnsharedContent = content;
            return unshared;

        }

        public TunsharedFlyweight GetUnsharedFlyweight(string key, T sharedContent, T unsharedContent)
        {
            //获取共享的享元对象
            Tflyweight tf = GetFlyweight(key, sharedContent);
            //不可共享的
            TunsharedFlyweight unShared = new TunsharedFlyweight();
            unShared.UnsharedContent = unsharedContent;

            unShared.SetFlyweight(tf);
            return unShared;
        }
    }
}
