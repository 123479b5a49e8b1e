/*
 * Exposes the QFramework.ResMgr singleton to Lua through ToLua and registers MonoSingleton<ResMgr>
 * as its base. Each callback checks the Lua stack, forwards the call to the static Init or to an
 * instance member, and converts C# exceptions into Lua errors. GetRes is the only overloaded entry
 * and picks its C# call from the argument count, while Count is exposed read-only.
 */
using System;
using LuaInterface;

public class QFramework_ResMgrWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(QFramework.ResMgr), typeof(QFramework.MonoSingleton<QFramework.ResMgr>), null);
		L.RegFunction("Init", Init);
		L.RegFunction("InitResMgr", InitResMgr);
		L.RegFunction("ClearOnUpdate", ClearOnUpdate);
		L.RegFunction("PushIEnumeratorTask", PushIEnumeratorTask);
		L.RegFunction("GetRes", GetRes);
		L.RegFunction("RemoveUnusedRes", RemoveUnusedRes);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("Count", get_Count, null);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		try
		{
			// Init is static, so zero arguments are expected. Lua must call ResMgr.Init() with a
			// dot, because a colon call would pass self and fail the count check.
			ToLua.CheckArgsCount(L, 0);
			QFramework.ResMgr.Init();
			return 0;
		}
		catch (Exception gen_e)
		{
			return LuaDLL.toluaL_exception(L, gen_e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int InitResMgr(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// InitResMgr, by contrast, needs the instance as argument 1.
			QFramework.ResMgr gen_to_be_invoked = (QFramework.ResMgr)ToLua.CheckObject<QFramework.ResMgr>(L, 1);
			gen_to_be_invoked.InitResMgr();
			return 0;
		}
		catch (Exception gen_e)
		{
			return LuaDLL.toluaL_exception(L, gen_e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ClearOnUpdate(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			QFramework.ResMgr gen_to_be_invoked = (QFramework.ResMgr)ToLua.CheckObject<QFramework.ResMgr>(L, 1);
			gen_to_be_invoked.ClearOnUpdate();
			return 0;
		}
		catch (Exception gen_e)
		{
			return LuaDLL.toluaL_exception(L, gen_e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int PushIEnumeratorTask(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			QFramework.ResMgr gen_to_be_invoked = (QFramework.ResMgr)ToLua.CheckObject<QFramework.ResMgr>(L, 1);
			// The task must already be a C# IEnumeratorTask held by Lua, and any other value fails
			// CheckObject.
			QFramework.IEnumeratorTask _task = (QFramework.IEnumeratorTask)ToLua.CheckObject<QFramework.IEnumeratorTask>(L, 2);
			gen_to_be_invoked.PushIEnumeratorTask(_task);
			return 0;
		}
		catch (Exception gen_e)
		{
			return LuaDLL.toluaL_exception(L, gen_e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetRes(IntPtr L)
	{
		try
		{
			// GetRes has two Lua forms, chosen by stack size: self plus rule, or self, rule and a
			// createNew flag.
			int gen_param_count = LuaDLL.lua_gettop(L);

			if (gen_param_count == 2)
			{
				QFramework.ResMgr gen_to_be_invoked = (QFramework.ResMgr)ToLua.CheckObject<QFramework.ResMgr>(L, 1);
				QFramework.ResSearchRule _searchRule = (QFramework.ResSearchRule)ToLua.CheckObject<QFramework.ResSearchRule>(L, 2);
				// The two-argument form passes false for createNew.
				QFramework.IRes gen_ret = gen_to_be_invoked.GetRes(_searchRule, false);
				ToLua.PushObject(L, gen_ret);
				return 1;
			}
			if (gen_param_count == 3)
			{
				QFramework.ResMgr gen_to_be_invoked = (QFramework.ResMgr)ToLua.CheckObject<QFramework.ResMgr>(L, 1);
				QFramework.ResSearchRule _searchRule = (QFramework.ResSearchRule)ToLua.CheckObject<QFramework.ResSearchRule>(L, 2);
				// luaL_checkboolean raises a Lua error when the third argument is not a boolean,
				// so nil is not taken as false here.
				bool _createNew = LuaDLL.luaL_checkboolean(L, 3);
				QFramework.IRes gen_ret = gen_to_be_invoked.GetRes(_searchRule, _createNew);
				ToLua.PushObject(L, gen_ret);
				return 1;
			}

			// Any other count, such as a bare obj:GetRes() with only self, ends here with a Lua
			// error that names the method.
			return LuaDLL.luaL_throw(L, "invalid arguments to method: QFramework.ResMgr.GetRes");
		}
		catch (Exception gen_e)
		{
			return LuaDLL.toluaL_exception(L, gen_e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RemoveUnusedRes(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			QFramework.ResMgr gen_to_be_invoked = (QFramework.ResMgr)ToLua.CheckObject<QFramework.ResMgr>(L, 1);
			gen_to_be_invoked.RemoveUnusedRes();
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
			// Equality uses UnityEngine.Object's ==, so a destroyed ResMgr equals nil on the Lua
			// side.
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
	static int get_Count(IntPtr L)
	{
		object gen_to_be_invoked = null;

		try
		{
			// A nil self yields null, Count then throws, and toluaL_exception receives the object
			// together with the nil-index message.
			gen_to_be_invoked = ToLua.ToObject(L, 1);
			QFramework.ResMgr gen_obj = (QFramework.ResMgr)gen_to_be_invoked;
			int gen_ret = gen_obj.Count;
			LuaDLL.lua_pushinteger(L, gen_ret);
			return 1;
		}
		catch (Exception gen_e)
		{
			return LuaDLL.toluaL_exception(L, gen_e, gen_to_be_invoked, "attempt to index Count on a nil value");
		}
	}
}
