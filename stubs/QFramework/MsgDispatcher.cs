// Stand-in for QFramework logic messages (MsgDispatcher, IMsgReceiver, IMsgSender): string-named
// messages delivered to every registered callback; a destroyed MonoBehaviour receiver is dropped.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QFramework
{
    public interface IMsgReceiver
    {
    }

    public interface IMsgSender
    {
    }

    public static class MsgDispatcher
    {
        private static readonly ReceiverTable<string, Action<object[]>> mHandlers = new ReceiverTable<string, Action<object[]>>();

        public static void RegisterLogicMsg(this IMsgReceiver self, string msgName, Action<object[]> callback)
        {
            mHandlers.Register(msgName, self, callback);
        }

        public static void SendLogicMsg(this IMsgSender sender, string msgName, params object[] args)
        {
            mHandlers.Send(msgName, callback => callback(args));
        }
    }

    /// <summary>
    /// Callbacks by message key in registration order, each owner and callback once; cleared on
    /// EngineHost.OnReset. A send skips a callback removed while it runs and drops one whose Unity
    /// owner was destroyed.
    /// </summary>
    internal class ReceiverTable<TKey, TCallback> where TCallback : Delegate
    {
        private class Entry
        {
            public object Owner;
            public TCallback Callback;
        }

        private readonly Dictionary<TKey, List<Entry>> mTable = new Dictionary<TKey, List<Entry>>();

        public ReceiverTable()
        {
            EngineHost.OnReset += mTable.Clear;
        }

        public void Register(TKey key, object owner, TCallback callback)
        {
            if (!mTable.TryGetValue(key, out List<Entry> entries))
            {
                entries = new List<Entry>();
                mTable[key] = entries;
            }
            if (!entries.Exists(e => e.Owner == owner && Equals(e.Callback, callback)))
            {
                entries.Add(new Entry { Owner = owner, Callback = callback });
            }
        }

        /// <summary>Removes the owner's callback for the key; with no callback, every callback of the owner.</summary>
        public void UnRegister(TKey key, object owner, TCallback callback)
        {
            if (mTable.TryGetValue(key, out List<Entry> entries))
            {
                entries.RemoveAll(e => e.Owner == owner && (callback == null || Equals(e.Callback, callback)));
            }
        }

        public void Send(TKey key, Action<TCallback> invoke)
        {
            if (!mTable.TryGetValue(key, out List<Entry> entries))
            {
                return;
            }
            foreach (Entry entry in entries.ToArray())
            {
                if (!entries.Contains(entry))
                {
                    continue;
                }
                if (entry.Owner is UnityEngine.Object unityObject && unityObject == null)
                {
                    entries.Remove(entry);
                    continue;
                }
                invoke(entry.Callback);
            }
        }
    }
}
