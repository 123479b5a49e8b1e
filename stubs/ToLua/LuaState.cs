// Stand-in for ToLua's LuaInterface.LuaState: a real Lua 5.4 state (KeraLua) where the generated
// *Wrap classes register C# classes as tables of functions and properties inside module tables.
using System;
using System.Collections.Generic;
using Lua = KeraLua.Lua;
using LuaRegistry = KeraLua.LuaRegistry;
using LuaStatus = KeraLua.LuaStatus;

namespace LuaInterface
{
    public class LuaState : IDisposable
    {
        // Lua side of the classes. A C# function never raises a Lua error itself (a longjmp across
        // managed frames is not safe): it returns the marker and a message, and `wrap` raises it.
        // A class table holds its functions; ".get"/".set" hold property accessors; ".base" links
        // to the nearest registered base class; it is also the metatable of its instances.
        const string Helpers = @"
local marker = ...
local rawget, rawequal, select, error, setmetatable, tostring = rawget, rawequal, select, error, setmetatable, tostring
local function check(...)
    if rawequal((...), marker) then
        error(select(2, ...), 2)
    end
    return ...
end
local function wrap(f)
    return function(...) return check(f(...)) end
end
local function newclass()
    local class = { ['.get'] = {}, ['.set'] = {} }
    local function index(self, key)
        local c = class
        repeat
            local v = rawget(c, key)
            if v ~= nil then return v end
            local get = rawget(c, '.get')[key]
            if get ~= nil then return get(self) end
            c = rawget(c, '.base')
        until c == nil
        error(""field or property '"" .. tostring(key) .. ""' does not exist"", 2)
    end
    local function newindex(self, key, value)
        local c = class
        repeat
            local set = rawget(c, '.set')[key]
            if set ~= nil then return set(self, value) end
            if rawget(c, '.get')[key] ~= nil then
                error(""property '"" .. tostring(key) .. ""' is read-only"", 2)
            end
            c = rawget(c, '.base')
        until c == nil
        error(""field or property '"" .. tostring(key) .. ""' does not exist"", 2)
    end
    class.__index = index
    class.__newindex = newindex
    setmetatable(class, { __index = index, __newindex = newindex })
    return class
end
return { wrap = wrap, newclass = newclass }
";

        static readonly Dictionary<IntPtr, LuaState> states = new Dictionary<IntPtr, LuaState>();

        internal readonly Lua lua;
        internal readonly Dictionary<int, object> objects = new Dictionary<int, object>();
        internal readonly HashSet<IntPtr> classPointers = new HashSet<IntPtr>();
        internal readonly Dictionary<long, Delegate> delegates = new Dictionary<long, Delegate>();
        internal int markerRef;
        internal int objectClassRef;
        readonly Dictionary<Type, int> classRefs = new Dictionary<Type, int>();
        readonly Dictionary<Type, Type> classBases = new Dictionary<Type, Type>();
        readonly Stack<int> modules = new Stack<int>();
        readonly List<KeraLua.LuaFunction> keepAlive = new List<KeraLua.LuaFunction>();
        readonly KeraLua.LuaFunction collect;
        int helpersRef;
        int nextHandle = 1;
        int currentClassRef;

        public LuaState()
        {
            lua = new Lua(true);
            states[lua.Handle] = this;
            collect = Collect;

            lua.NewTable();
            markerRef = lua.Ref(LuaRegistry.Index);
            if (lua.LoadString(Helpers, "tolua") != LuaStatus.OK)
            {
                throw new LuaException(lua.ToString(-1));
            }
            lua.RawGetInteger(LuaRegistry.Index, markerRef);
            lua.Call(1, 1);
            helpersRef = lua.Ref(LuaRegistry.Index);
            objectClassRef = NewClass();
        }

        internal static LuaState Get(IntPtr L)
        {
            LuaState state;
            if (states.TryGetValue(L, out state))
            {
                return state;
            }
            return states[Lua.FromIntPtr(L).MainThread.Handle];
        }

        public void BeginModule(string name)
        {
            PushModule();
            if (name != null)
            {
                lua.PushString(name);
                lua.RawGet(-2);
                if (lua.IsNil(-1))
                {
                    lua.Pop(1);
                    lua.NewTable();
                    lua.PushString(name);
                    lua.PushCopy(-2);
                    lua.RawSet(-4);
                }
                lua.Remove(-2);
            }
            modules.Push(lua.Ref(LuaRegistry.Index));
        }

        public void EndModule()
        {
            lua.Unref(LuaRegistry.Index, modules.Pop());
        }

        public void BeginClass(Type t, Type baseType, string name = null)
        {
            currentClassRef = NewClass();
            classRefs[t] = currentClassRef;
            classBases[t] = baseType;
            PushModule();
            lua.PushString(name ?? t.Name);
            lua.RawGetInteger(LuaRegistry.Index, currentClassRef);
            lua.RawSet(-3);
            lua.Pop(1);
        }

        public void RegFunction(string name, LuaCSFunction func)
        {
            SetClassEntry(null, name, func);
        }

        public void RegVar(string name, LuaCSFunction get, LuaCSFunction set)
        {
            if (get != null)
            {
                SetClassEntry(".get", name, get);
            }
            if (set != null)
            {
                SetClassEntry(".set", name, set);
            }
        }

        public void EndClass()
        {
            // Link every class to its nearest registered base, whatever order they came in.
            foreach (KeyValuePair<Type, int> pair in classRefs)
            {
                Type b = classBases[pair.Key];
                while (b != null && !classRefs.ContainsKey(b))
                {
                    b = b.BaseType;
                }
                if (b == null)
                {
                    continue;
                }
                lua.RawGetInteger(LuaRegistry.Index, pair.Value);
                lua.PushString(".base");
                lua.RawGetInteger(LuaRegistry.Index, classRefs[b]);
                lua.RawSet(-3);
                lua.Pop(1);
            }
        }

        /// <summary>Runs a chunk; a Lua error (also one raised from C#) comes out as LuaException.</summary>
        public void DoString(string chunk)
        {
            int top = lua.GetTop();
            try
            {
                if (lua.LoadString(chunk, "LuaState.DoString") != LuaStatus.OK || lua.PCall(0, 0, 0) != LuaStatus.OK)
                {
                    throw new LuaException(lua.ToString(-1));
                }
            }
            finally
            {
                lua.SetTop(top);
            }
        }

        /// <summary>A global: read as a C# value (ToLua.ToVarObject), written from one (ToLua.Push).</summary>
        public object this[string name]
        {
            // Here name is read and written as one global. ToLua's indexer also follows a dotted
            // path such as "a.b.c" through nested tables.
            get
            {
                lua.GetGlobal(name);
                try
                {
                    return ToLua.ToVarObject(lua.Handle, -1);
                }
                finally
                {
                    lua.Pop(1);
                }
            }
            set
            {
                ToLua.Push(lua.Handle, value);
                lua.SetGlobal(name);
            }
        }

        public void Dispose()
        {
            if (lua.Handle == IntPtr.Zero)
            {
                return;
            }
            IntPtr handle = lua.Handle;
            lua.Close();
            states.Remove(handle);
            objects.Clear();
        }

        // The registry ref of the class table for an object: its type's or nearest registered base's.
        internal int ClassRefFor(Type t)
        {
            for (Type c = t; c != null; c = c.BaseType)
            {
                int r;
                if (classRefs.TryGetValue(c, out r))
                {
                    return r;
                }
            }
            return objectClassRef;
        }

        internal int AddObject(object o)
        {
            int handle = nextHandle++;
            objects[handle] = o;
            return handle;
        }

        void PushModule()
        {
            if (modules.Count == 0)
            {
                lua.PushGlobalTable();
            }
            else
            {
                lua.RawGetInteger(LuaRegistry.Index, modules.Peek());
            }
        }

        int NewClass()
        {
            lua.RawGetInteger(LuaRegistry.Index, helpersRef);
            lua.GetField(-1, "newclass");
            lua.Call(0, 1);
            lua.PushString("__gc");
            lua.PushCFunction(collect);
            lua.RawSet(-3);
            classPointers.Add(lua.ToPointer(-1));
            int r = lua.Ref(LuaRegistry.Index);
            lua.Pop(1);
            return r;
        }

        // Sets key to the wrapped function in the current class table, or in its ".get"/".set" table.
        void SetClassEntry(string accessors, string key, LuaCSFunction func)
        {
            lua.RawGetInteger(LuaRegistry.Index, currentClassRef);
            if (accessors != null)
            {
                lua.PushString(accessors);
                lua.RawGet(-2);
                lua.Remove(-2);
            }
            lua.PushString(key);
            PushWrapped(func);
            lua.RawSet(-3);
            lua.Pop(1);
        }

        void PushWrapped(LuaCSFunction func)
        {
            KeraLua.LuaFunction f = new KeraLua.LuaFunction(func);
            keepAlive.Add(f);
            lua.RawGetInteger(LuaRegistry.Index, helpersRef);
            lua.GetField(-1, "wrap");
            lua.Remove(-2);
            lua.PushCFunction(f);
            lua.Call(1, 1);
        }

        // __gc of every class: forget the object behind a collected userdata.
        static int Collect(IntPtr L)
        {
            Lua l = Lua.FromIntPtr(L);
            LuaState state;
            if (l != null && states.TryGetValue(l.MainThread.Handle, out state))
            {
                IntPtr ud = l.ToUserData(1);
                if (ud != IntPtr.Zero)
                {
                    state.objects.Remove(System.Runtime.InteropServices.Marshal.ReadInt32(ud));
                }
            }
            return 0;
        }
    }
}
