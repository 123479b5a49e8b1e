// Stand-in for ToLua's LuaInterface.ToLua: moving values between C# and the Lua stack. C# objects
// travel as userdata holding a handle into the state's object table, with their class's metatable.
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.InteropServices;
using Lua = KeraLua.Lua;
using LuaRegistry = KeraLua.LuaRegistry;
using LuaType = KeraLua.LuaType;

namespace LuaInterface
{
    public static class ToLua
    {
        public static void CheckArgsCount(IntPtr L, int count)
        {
            int n = LuaDLL.lua_gettop(L);
            if (n != count)
            {
                throw new LuaException(string.Format("no overload for method takes '{0}' arguments", n));
            }
        }

        public static string CheckString(IntPtr L, int stackPos)
        {
            Lua l = Lua.FromIntPtr(L);
            LuaType type = l.Type(stackPos);
            if (type == LuaType.Nil)
            {
                return null;
            }
            if (type != LuaType.String && type != LuaType.Number)
            {
                throw ArgError(L, stackPos, "string");
            }
            return l.ToString(stackPos, false);
        }

        public static object CheckObject<T>(IntPtr L, int stackPos)
        {
            Lua l = Lua.FromIntPtr(L);
            if (l.IsNil(stackPos))
            {
                return null;
            }
            object o = ToObject(L, stackPos);
            if (!(o is T))
            {
                throw ArgError(L, stackPos, typeof(T).FullName);
            }
            return o;
        }

        /// <summary>nil gives null; a Lua function becomes a delegate of type T that calls it.</summary>
        public static T CheckDelegate<T>(IntPtr L, int stackPos) where T : Delegate
        {
            Lua l = Lua.FromIntPtr(L);
            LuaType type = l.Type(stackPos);
            if (type == LuaType.Nil)
            {
                return null;
            }
            if (type == LuaType.UserData && ToObject(L, stackPos) is T d)
            {
                return d;
            }
            if (type != LuaType.Function)
            {
                throw ArgError(L, stackPos, typeof(T).FullName);
            }
            LuaState state = LuaState.Get(L);
            // The same Lua function gives the same delegate, so it can be unregistered again.
            long key = l.ToPointer(stackPos).ToInt64() ^ typeof(T).TypeHandle.Value.ToInt64();
            Delegate cached;
            if (state.delegates.TryGetValue(key, out cached) && cached is T)
            {
                return (T)cached;
            }
            T created = CreateDelegate<T>(ToLuaFunction(L, stackPos));
            state.delegates[key] = created;
            return created;
        }

        /// <summary>The C# object of a userdata pushed by PushObject; null for anything else.</summary>
        public static object ToObject(IntPtr L, int stackPos)
        {
            Lua l = Lua.FromIntPtr(L);
            if (l.Type(stackPos) != LuaType.UserData || !l.GetMetaTable(stackPos))
            {
                return null;
            }
            LuaState state = LuaState.Get(L);
            bool ours = state.classPointers.Contains(l.ToPointer(-1));
            l.Pop(1);
            if (!ours)
            {
                return null;
            }
            object o;
            state.objects.TryGetValue(Marshal.ReadInt32(l.ToUserData(stackPos)), out o);
            return o;
        }

        /// <summary>Any Lua value as a C# value: numbers as double, functions as LuaFunction.</summary>
        public static object ToVarObject(IntPtr L, int stackPos)
        {
            Lua l = Lua.FromIntPtr(L);
            switch (l.Type(stackPos))
            {
                case LuaType.None:
                case LuaType.Nil:
                    return null;
                case LuaType.Boolean:
                    return l.ToBoolean(stackPos);
                case LuaType.Number:
                    return l.ToNumber(stackPos);
                case LuaType.String:
                    return l.ToString(stackPos, false);
                case LuaType.UserData:
                    return ToObject(L, stackPos);
                case LuaType.Function:
                    return ToLuaFunction(L, stackPos);
                // A table ends up here and throws. ToLua's ToVarObject returns a LuaTable for it.
                default:
                    throw new LuaException(string.Format("cannot convert a Lua {0} to a C# value", l.TypeName(stackPos)));
            }
        }

        public static object[] ToParamsObject(IntPtr L, int stackPos, int count)
        {
            object[] list = new object[Math.Max(count, 0)];
            for (int i = 0; i < list.Length; i++)
            {
                list[i] = ToVarObject(L, stackPos + i);
            }
            return list;
        }

        /// <summary>Pushes a C# value: null as nil, bools, numbers and strings as Lua values, the rest as objects.</summary>
        public static void Push(IntPtr L, object o)
        {
            Lua l = Lua.FromIntPtr(L);
            switch (o)
            {
                case null:
                    l.PushNil();
                    break;
                case bool b:
                    l.PushBoolean(b);
                    break;
                case string s:
                    l.PushString(s);
                    break;
                case int or long or short or byte or sbyte or uint or ushort:
                    l.PushInteger(Convert.ToInt64(o));
                    break;
                case float or double or decimal or ulong:
                    l.PushNumber(Convert.ToDouble(o));
                    break;
                case LuaFunction f:
                    l.RawGetInteger(LuaRegistry.Index, f.reference);
                    break;
                default:
                    PushObject(L, o);
                    break;
            }
        }

        public static void PushObject(IntPtr L, object o)
        {
            Lua l = Lua.FromIntPtr(L);
            if (o == null)
            {
                l.PushNil();
                return;
            }
            LuaState state = LuaState.Get(L);
            // Every push takes a new handle and a new userdata, so one object pushed twice gives
            // two userdata that are not rawequal. ToLua reuses the userdata it already holds for
            // that object.
            int handle = state.AddObject(o);
            Marshal.WriteInt32(l.NewUserData(sizeof(int)), handle);
            l.RawGetInteger(LuaRegistry.Index, state.ClassRefFor(o.GetType()));
            l.SetMetaTable(-2);
        }

        /// <summary>__tostring of the wrapped classes: the object's ToString.</summary>
        public static int op_ToString(IntPtr L)
        {
            try
            {
                object o = ToObject(L, 1);
                Lua.FromIntPtr(L).PushString(o != null ? o.ToString() : "null");
                return 1;
            }
            catch (Exception e)
            {
                return LuaDLL.toluaL_exception(L, e);
            }
        }

        internal static LuaException ArgError(IntPtr L, int stackPos, string expected)
        {
            Lua l = Lua.FromIntPtr(L);
            return new LuaException(string.Format("bad argument #{0} ({1} expected, got {2})", stackPos, expected, l.TypeName(stackPos)));
        }

        static LuaFunction ToLuaFunction(IntPtr L, int stackPos)
        {
            Lua l = Lua.FromIntPtr(L);
            l.PushCopy(stackPos);
            return new LuaFunction(LuaState.Get(L), l.Ref(LuaRegistry.Index));
        }

        // Builds a T whose parameters are handed to the Lua function (void delegates only).
        static T CreateDelegate<T>(LuaFunction func) where T : Delegate
        {
            MethodInfo invoke = typeof(T).GetMethod("Invoke");
            // Only delegates returning void can be built here. ToLua's DelegateFactory also builds
            // delegates that return a value, such as Func types.
            if (invoke.ReturnType != typeof(void))
            {
                throw new LuaException("only delegates returning void can wrap a Lua function: " + typeof(T).FullName);
            }
            ParameterExpression[] ps = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
            Expression args = Expression.NewArrayInit(typeof(object), ps.Select(p => (Expression)Expression.Convert(p, typeof(object))));
            Expression body = Expression.Call(Expression.Constant(func), typeof(LuaFunction).GetMethod("Call"), args);
            return Expression.Lambda<T>(body, ps).Compile();
        }
    }
}
