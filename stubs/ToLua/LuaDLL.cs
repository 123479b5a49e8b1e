// Stand-in for ToLua's LuaInterface.LuaDLL: the Lua C API calls the wraps make, over KeraLua.
// A C# error never longjmps: luaL_throw/toluaL_exception return a marker and the message, and the
// Lua wrapper around every registered function raises them as a Lua error (see LuaState).
using System;
using Lua = KeraLua.Lua;
using LuaRegistry = KeraLua.LuaRegistry;
using LuaType = KeraLua.LuaType;

namespace LuaInterface
{
    public static class LuaDLL
    {
        public static int lua_gettop(IntPtr L)
        {
            return Lua.FromIntPtr(L).GetTop();
        }

        public static void lua_pushboolean(IntPtr L, bool value)
        {
            Lua.FromIntPtr(L).PushBoolean(value);
        }

        public static void lua_pushinteger(IntPtr L, long value)
        {
            Lua.FromIntPtr(L).PushInteger(value);
        }

        public static void lua_pushnumber(IntPtr L, double value)
        {
            Lua.FromIntPtr(L).PushNumber(value);
        }

        public static bool luaL_checkboolean(IntPtr L, int stackPos)
        {
            Lua l = Lua.FromIntPtr(L);
            if (l.Type(stackPos) != LuaType.Boolean)
            {
                throw ToLua.ArgError(L, stackPos, "boolean");
            }
            return l.ToBoolean(stackPos);
        }

        public static double luaL_checknumber(IntPtr L, int stackPos)
        {
            double? n = Lua.FromIntPtr(L).ToNumberX(stackPos);
            if (n == null)
            {
                throw ToLua.ArgError(L, stackPos, "number");
            }
            return n.Value;
        }

        /// <summary>Raises a Lua error with the message once the calling C# function returns this.</summary>
        public static int luaL_throw(IntPtr L, string message)
        {
            Lua l = Lua.FromIntPtr(L);
            l.RawGetInteger(LuaRegistry.Index, LuaState.Get(L).markerRef);
            l.PushString(message);
            return 2;
        }

        /// <summary>
        /// Raises the exception as a Lua error once the calling C# function returns this; when the
        /// receiver o is nil, msg (e.g. "attempt to index X on a nil value") is the message.
        /// </summary>
        public static int toluaL_exception(IntPtr L, Exception e, object o = null, string msg = null)
        {
            return luaL_throw(L, o == null && msg != null ? msg : e.Message);
        }
    }
}
