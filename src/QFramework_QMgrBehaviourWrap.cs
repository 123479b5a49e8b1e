/*
 * Exposes QFramework.QMgrBehaviour to Lua through ToLua. Register builds the class table between
 * BeginClass and EndClass, naming QMonoBehaviour as the base so lookups that miss this table can
 * reach the base registration. Each static callback reads its arguments from the Lua stack, calls
 * the matching C# member and returns how many results it pushed. C# exceptions are turned into Lua
 * errors by toluaL_exception.
 */
using System;
using LuaInterface;

public class QFramework_QMgrBehaviourWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(QFramework.QMgrBehaviour), typeof(QFramework.QMonoBehaviour), null);
		L.RegFunction("Init", Init);
		L.RegFunction("RegisterEvent", RegisterEvent);
		L.RegFunction("UnRegistEvent", UnRegistEvent);
		L.RegFunction("SendMsg", SendMsg);
		L.RegFunction("SendEvent", SendEvent);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// Passing null as the setter makes ManagerId and Manager read-only from Lua.
		L.RegVar("ManagerId", get_ManagerId, null);
		L.RegVar("Manager", get_Manager, null);
		L.EndClass();
	}

	/// <summary>
	/// The attribute lets the native Lua runtime call this static method on AOT platforms such as
	/// IL2CPP, and every callback below carries it for the same reason.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		try
		{
			// Exactly one argument, the instance itself, is required, so Lua must call obj:Init()
			// with a colon; obj.Init() passes no self and fails the count check.
			ToLua.CheckArgsCount(L, 1);
			QFramework.QMgrBehaviour gen_to_be_invoked = (QFramework.QMgrBehaviour)ToLua.CheckObject<QFramework.QMgrBehaviour>(L, 1);
			gen_to_be_invoked.Init();
			return 0;
		}
		catch (Exception gen_e)
		{
			return LuaDLL.toluaL_exception(L, gen_e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RegisterEvent(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			QFramework.QMgrBehaviour gen_to_be_invoked = (QFramework.QMgrBehaviour)ToLua.CheckObject<QFramework.QMgrBehaviour>(L, 1);
			// ToVarObject accepts any Lua value, but the IConvertible cast below fails for values
			// such as a table, and the resulting InvalidCastException becomes a Lua error.
			object _type = ToLua.ToVarObject(L, 2);
			QFramework.OnEvent _onEvent = (QFramework.OnEvent)ToLua.CheckDelegate<QFramework.OnEvent>(L, 3);
			// The generic type argument is fixed to IConvertible, so RegisterEvent sees that type
			// whatever kind of key Lua passed.
			gen_to_be_invoked.RegisterEvent<System.IConvertible>((System.IConvertible)_type, _onEvent);
			return 0;
		}
		catch (Exception gen_e)
		{
			return LuaDLL.toluaL_exception(L, gen_e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int UnRegistEvent(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			QFramework.QMgrBehaviour gen_to_be_invoked = (QFramework.QMgrBehaviour)ToLua.CheckObject<QFramework.QMgrBehaviour>(L, 1);
			object _type = ToLua.ToVarObject(L, 2);
			QFramework.OnEvent _onEvent = (QFramework.OnEvent)ToLua.CheckDelegate<QFramework.OnEvent>(L, 3);
			// Arguments are converted exactly as in RegisterEvent, so both calls see the key under
			// the same IConvertible type argument.
			gen_to_be_invoked.UnRegistEvent<System.IConvertible>((System.IConvertible)_type, _onEvent);
			return 0;
		}
		catch (Exception gen_e)
		{
			return LuaDLL.toluaL_exception(L, gen_e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SendMsg(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			QFramework.QMgrBehaviour gen_to_be_invoked = (QFramework.QMgrBehaviour)ToLua.CheckObject<QFramework.QMgrBehaviour>(L, 1);
			QFramework.QMsg _msg = (QFramework.QMsg)ToLua.CheckObject<QFramework.QMsg>(L, 2);
			gen_to_be_invoked.SendMsg(_msg);
			return 0;
		}
		catch (Exception gen_e)
		{
			return LuaDLL.toluaL_exception(L, gen_e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SendEvent(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			QFramework.QMgrBehaviour gen_to_be_invoked = (QFramework.QMgrBehaviour)ToLua.CheckObject<QFramework.QMgrBehaviour>(L, 1);
			object _type = ToLua.ToVarObject(L, 2);
			gen_to_be_invoked.SendEvent<System.IConvertible>((System.IConvertible)_type);
			return 0;
		}
		catch (Exception gen_e)
		{
			return LuaDLL.toluaL_exception(L, gen_e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object gen_to_be_invoked = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object gen_other = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// UnityEngine.Object's overloaded == is used, so a destroyed object compares equal to
			// a nil that ToObject turned into null.
			bool gen_ret = gen_to_be_invoked == gen_other;
			LuaDLL.lua_pushboolean(L, gen_ret);
			return 1;
		}
		catch (Exception gen_e)
		{
			return LuaDLL.toluaL_exception(L, gen_e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ManagerId(IntPtr L)
	{
		object gen_to_be_invoked = null;

		try
		{
			// The type is not checked here: a nil self gives null, the property access throws, and
			// the nil-index message below is reported.
			gen_to_be_invoked = ToLua.ToObject(L, 1);
			QFramework.QMgrBehaviour gen_obj = (QFramework.QMgrBehaviour)gen_to_be_invoked;
			int gen_ret = gen_obj.ManagerId;
			// Returns 1 because exactly one value, the integer, is left on the stack for Lua.
			LuaDLL.lua_pushinteger(L, gen_ret);
			return 1;
		}
		catch (Exception gen_e)
		{
			return LuaDLL.toluaL_exception(L, gen_e, gen_to_be_invoked, "attempt to index ManagerId on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Manager(IntPtr L)
	{
		object gen_to_be_invoked = null;

		try
		{
			gen_to_be_invoked = ToLua.ToObject(L, 1);
			QFramework.QMgrBehaviour gen_obj = (QFramework.QMgrBehaviour)gen_to_be_invoked;
			QFramework.IManager gen_ret = gen_obj.Manager;
			ToLua.PushObject(L, gen_ret);
			return 1;
		}
		catch (Exception gen_e)
		{
			return LuaDLL.toluaL_exception(L, gen_e, gen_to_be_invoked, "attempt to index Manager on a nil value");
		}
	}
}
