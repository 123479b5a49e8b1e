// Stand-in for ToLua's small LuaInterface types: LuaException, MonoPInvokeCallbackAttribute,
// Lua_Debug (named by LuaHookFunc in src) and LuaFunction (a Lua function held from C#).
using System;
using Lua = KeraLua.Lua;
using LuaRegistry = KeraLua.LuaRegistry;
using LuaStatus = KeraLua.LuaStatus;

namespace LuaInterface
{
    public class LuaException : Exception
    {
        public LuaException(string message) : base(message)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type)
        {
        }
    }

    public struct Lua_Debug
    {
    }

    /// <summary>A Lua function kept in the registry; Call runs it in protected mode.</summary>
    public class LuaFunction
    {
        readonly LuaState state;
        internal readonly int reference;

        internal LuaFunction(LuaState state, int reference)
        {
            this.state = state;
            this.reference = reference;
        }

        public void Call(params object[] args)
        {
            Lua l = state.lua;
            int top = l.GetTop();
            try
            {
                l.RawGetInteger(LuaRegistry.Index, reference);
                foreach (object arg in args)
                {
                    ToLua.Push(l.Handle, arg);
                }
                if (l.PCall(args.Length, 0, 0) != LuaStatus.OK)
                {
                    throw new LuaException(l.ToString(-1, false));
                }
            }
            finally
            {
                l.SetTop(top);
            }
        }
    }
}
