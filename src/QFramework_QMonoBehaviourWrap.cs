/*
 * Exposes QFramework.QMonoBehaviour to Lua through ToLua and registers UnityEngine.MonoBehaviour
 * as its base. Register fills the class table with callbacks that pull arguments off the Lua
 * stack, invoke the instance member and report how many results they pushed, and C# exceptions are
 * converted into Lua errors. The QMgrBehaviour wrapper uses this class as its base and registers
 * its own SendMsg, SendEvent and Manager on the derived table.
 */
using System;
using LuaInterface;

public class QFramework_QMonoBehaviourWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(QFramework.QMonoBehaviour), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("Process", Process);
		L.RegFunction("Show", Show);
		L.RegFunction("Hide", Hide);
		L.RegFunction("SendMsg", SendMsg);
		L.RegFunction("SendEvent", SendEvent);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("Manager", get_Manager, null);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Process(IntPtr L)
	{
		try
		{
			// Process takes a variable number of arguments, so it reads the stack top instead of
			// calling CheckArgsCount.
			int gen_param_count = LuaDLL.lua_gettop(L);
			QFramework.QMonoBehaviour gen_to_be_invoked = (QFramework.QMonoBehaviour)ToLua.CheckObject<QFramework.QMonoBehaviour>(L, 1);
			// The Lua number is truncated to int, so 3.7 becomes 3, and a missing or non-numeric
			// second argument raises a Lua error.
			int _mEventID = (int)LuaDLL.luaL_checknumber(L, 2);
			// Every value after self and the event id goes into the params array. For
			// obj:Process(5, a, b) the top is 4, so 2 values are read starting at index 3, and
			// with no extra values the count is 0.
			object[] _mMessages = ToLua.ToParamsObject(L, 3, gen_param_count - 2);
			gen_to_be_invoked.Process(_mEventID, _mMessages);
			return 0;
		}
		catch (Exception gen_e)
		{
			return LuaDLL.toluaL_exception(L, gen_e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Show(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			QFramework.QMonoBehaviour gen_to_be_invoked = (QFramework.QMonoBehaviour)ToLua.CheckObject<QFramework.QMonoBehaviour>(L, 1);
			gen_to_be_invoked.Show();
			return 0;
		}
		catch (Exception gen_e)
		{
			return LuaDLL.toluaL_exception(L, gen_e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Hide(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			QFramework.QMonoBehaviour gen_to_be_invoked = (QFramework.QMonoBehaviour)ToLua.CheckObject<QFramework.QMonoBehaviour>(L, 1);
			gen_to_be_invoked.Hide();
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
			QFramework.QMonoBehaviour gen_to_be_invoked = (QFramework.QMonoBehaviour)ToLua.CheckObject<QFramework.QMonoBehaviour>(L, 1);
			// CheckObject rejects a second argument that is not a QMsg with a Lua error before
			// SendMsg runs.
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
			QFramework.QMonoBehaviour gen_to_be_invoked = (QFramework.QMonoBehaviour)ToLua.CheckObject<QFramework.QMonoBehaviour>(L, 1);
			object _type = ToLua.ToVarObject(L, 2);
			// As in the derived wrapper, a Lua value whose converted form is not IConvertible
			// fails this cast and surfaces as a Lua error.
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
	static int get_Manager(IntPtr L)
	{
		object gen_to_be_invoked = null;

		try
		{
			// ToObject does not check the type, so a nil or mistyped self fails at the cast or the
			// property access and is reported with the fallback message.
			gen_to_be_invoked = ToLua.ToObject(L, 1);
			QFramework.QMonoBehaviour gen_obj = (QFramework.QMonoBehaviour)gen_to_be_invoked;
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
