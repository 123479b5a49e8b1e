/*
 * Managed mirrors of Lua C API constants and callback signatures: hook events, their bit masks,
 * thread status codes and ToLua flags.
 */
using System;

namespace LuaInterface
{
    public enum EventOp
    {
        None = 0,
        Add = 1,
        Sub = 2,
    }

    /// <summary>
    /// Receives the lua_State pointer and returns the number of results it pushed.
    /// </summary>
    public delegate int LuaCSFunction(IntPtr luaState);

    public enum LuaHookFlag
    {
        LUA_HOOKCALL = 0,
        LUA_HOOKRET = 1,
        LUA_HOOKLINE = 2,
        LUA_HOOKCOUNT = 3,
        LUA_HOOKTAILRET = 4,
    }

    public delegate void LuaHookFunc(IntPtr L, ref Lua_Debug ar);

    /// <summary>
    /// Combinable bit flags; each one is 1 shifted left by the matching LuaHookFlag value.
    /// </summary>
    public enum LuaMask
    {
        LUA_MASKCALL = 1,
        LUA_MASKRET = 2,
        LUA_MASKLINE = 4,
        LUA_MASKCOUNT = 8,
    }

    public enum LuaThreadStatus
    {
        LUA_YIELD = 1,
        LUA_ERRRUN = 2,
        LUA_ERRSYNTAX = 3,
        LUA_ERRMEM = 4,
        LUA_ERRERR = 5,
    }

    public static class ToLuaFlags
    {
        public const int INDEX_ERROR = 1;
        public const int USE_INT64 = 2;
    }
}
