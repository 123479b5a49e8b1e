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
        private class Handler
        {
            public IMsgReceiver Receiver;
            public Action<object[]> Callback;
        }

        private static readonly Dictionary<string, List<Handler>> mHandlers = new Dictionary<string, List<Handler>>();

        static MsgDispatcher()
        {
            EngineHost.OnReset += () => mHandlers.Clear();
        }

        public static void RegisterLogicMsg(this IMsgReceiver self, string msgName, Action<object[]> callback)
        {
            if (!mHandlers.TryGetValue(msgName, out List<Handler> handlers))
            {
                handlers = new List<Handler>();
                mHandlers[msgName] = handlers;
            }
            // The same receiver and callback are registered only once.
            if (handlers.Exists(h => h.Receiver == self && h.Callback == callback))
            {
                return;
            }
            handlers.Add(new Handler { Receiver = self, Callback = callback });
        }

        public static void SendLogicMsg(this IMsgSender sender, string msgName, params object[] args)
        {
            if (!mHandlers.TryGetValue(msgName, out List<Handler> handlers))
            {
                return;
            }
            foreach (Handler handler in handlers.ToArray())
            {
                // A callback run earlier in this loop may have unregistered this one.
                if (!handlers.Contains(handler))
                {
                    continue;
                }
                if (handler.Receiver is UnityEngine.Object unityObject && unityObject == null)
                {
                    handlers.Remove(handler);
                    continue;
                }
                handler.Callback(args);
            }
        }
    }
}
