// Stand-in for UnityEngine.MonoBehaviour: Unity messages found by reflection, coroutines (yield null,
// WaitForSeconds, nested routines), and Invoke/InvokeRepeating by method name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awakened;
        [NonSerialized] internal bool isOn;
        [NonSerialized] internal bool started;
        [NonSerialized] internal readonly List<Coroutine> coroutines = new List<Coroutine>();
        [NonSerialized] internal readonly List<InvokeEntry> invokes = new List<InvokeEntry>();

        public override bool isActiveAndEnabled
        {
            get { return isOn; }
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }

        internal override void OnRegister()
        {
            EngineHost.behaviours.Add(this);
        }

        // ---- coroutines ----

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return StartCoroutineNamed(routine);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = Messages.FindMethod(GetType(), methodName);
            if (m == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            return StartCoroutineNamed((IEnumerator)m.Invoke(this, Messages.NoArgs));
        }

        Coroutine StartCoroutineNamed(IEnumerator routine)
        {
            if (routine == null)
            {
                return null;
            }
            if (m_Destroyed || ReferenceEquals(m_GameObject, null) || !m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine(routine);
            coroutines.Add(co);
            co.Advance();
            return co;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine co in coroutines)
            {
                co.Stop();
            }
            coroutines.Clear();
        }

        // ---- Invoke ----

        public void Invoke(string methodName, float time)
        {
            AddInvoke(methodName, time, -1f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            AddInvoke(methodName, time, repeatRate);
        }

        void AddInvoke(string methodName, float time, float repeatRate)
        {
            MethodInfo m = Messages.FindMethod(GetType(), methodName);
            if (m == null)
            {
                Debug.LogError("Trying to Invoke method: " + GetType().Name + "." + methodName + " couldn't be called.");
                return;
            }
            invokes.Add(new InvokeEntry { method = m, due = Time.timeAsDouble + time, rate = repeatRate });
        }

        public void CancelInvoke()
        {
            invokes.Clear();
        }

        // Runs the invokes that are due (each at most once per frame).
        internal void RunInvokes()
        {
            if (invokes.Count == 0)
            {
                return;
            }
            foreach (InvokeEntry e in invokes.ToArray())
            {
                if (m_Destroyed || !invokes.Contains(e) || e.due > Time.timeAsDouble)
                {
                    continue;
                }
                if (e.rate > 0f)
                {
                    e.due += e.rate;
                }
                else
                {
                    invokes.Remove(e);
                }
                Messages.Call(this, e.method, Messages.NoArgs);
            }
        }

        // Advances this behaviour's coroutines whose wait is over.
        internal void RunCoroutines()
        {
            if (coroutines.Count == 0)
            {
                return;
            }
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (m_Destroyed || !m_GameObject.activeInHierarchy)
                {
                    return;
                }
                if (!co.done && co.IsReady())
                {
                    co.Advance();
                }
                if (co.done)
                {
                    coroutines.Remove(co);
                }
            }
        }

        internal sealed class InvokeEntry
        {
            public MethodInfo method;
            public double due;
            public float rate;
        }
    }

    public sealed class Coroutine
    {
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        int waitFrame;
        double resumeAt;

        internal Coroutine(IEnumerator routine)
        {
            stack.Push(routine);
        }

        internal void Stop()
        {
            done = true;
            stack.Clear();
        }

        // Every wait lasts at least until the next frame; WaitForSeconds also until its time (scaled) is up.
        internal bool IsReady()
        {
            return Time.frameCount > waitFrame && Time.timeAsDouble >= resumeAt;
        }

        // Runs the routine (and nested routines it yields) up to its next wait.
        internal void Advance()
        {
            while (!done)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Stop();
                    return;
                }
                if (done)
                {
                    return;
                }
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count == 0)
                    {
                        done = true;
                    }
                    continue;
                }
                object y = top.Current;
                // Nested routines run inline.
                if (y is IEnumerator nested)
                {
                    stack.Push(nested);
                    continue;
                }
                // Every yielded value other than an IEnumerator or WaitForSeconds, including a
                // Coroutine returned by StartCoroutine, waits only until the next frame here,
                // while Unity waits for a yielded Coroutine to finish.
                waitFrame = Time.frameCount;
                resumeAt = y is WaitForSeconds s ? Time.timeAsDouble + s.seconds : 0;
                return;
            }
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    // Unity messages looked up by name on a behaviour's type and its base types (any visibility).
    internal static class Messages
    {
        internal static readonly object[] NoArgs = new object[0];
        static readonly Dictionary<(Type, string), MethodInfo> cache = new Dictionary<(Type, string), MethodInfo>();

        // A method with no parameters or with one parameter (for messages such as OnTriggerEnter2D).
        internal static MethodInfo FindMethod(Type type, string name)
        {
            lock (cache)
            {
                if (cache.TryGetValue((type, name), out MethodInfo found))
                {
                    return found;
                }
                MethodInfo m = null;
                for (Type t = type; t != null && t != typeof(MonoBehaviour) && m == null; t = t.BaseType)
                {
                    foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (candidate.Name == name && candidate.GetParameters().Length <= 1 && !candidate.IsGenericMethodDefinition)
                        {
                            if (m == null || candidate.GetParameters().Length == 0)
                            {
                                m = candidate;
                            }
                        }
                    }
                }
                cache[(type, name)] = m;
                return m;
            }
        }

        // Sends a message if the behaviour has it; exceptions are logged and the frame goes on, as in Unity.
        internal static object Send(MonoBehaviour mb, string name, object arg = null)
        {
            MethodInfo m = FindMethod(mb.GetType(), name);
            if (m == null)
            {
                return null;
            }
            return Call(mb, m, m.GetParameters().Length == 0 ? NoArgs : new object[] { arg });
        }

        internal static object Call(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            try
            {
                return m.Invoke(mb, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
        }
    }
}
