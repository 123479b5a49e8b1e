/*
 * Exposes QFramework.AudioManager to Lua through ToLua. Register builds a Lua class linked to
 * QMgrBehaviour's class and binds each Lua name to a static callback in this class. When Lua calls
 * one of these names, the callback reads its arguments from the Lua stack at L, forwards them to
 * an AudioManager instance or static member, pushes any result, and returns the number of values
 * pushed. Any C# exception is turned into a Lua error by toluaL_exception instead of escaping into
 * native code. Register has to run on the Lua state before Lua code can use these names.
 */
using System;
using QFramework;

public class QFramework_AudioManagerWrap
{
	/// <summary>
	/// Builds the Lua-side class; every RegFunction and RegVar must come between BeginClass and
	/// EndClass. Passing QMgrBehaviour as the base type links this class to that base class's
	/// registration.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(QFramework.AudioManager), typeof(QFramework.QMgrBehaviour));
		L.RegFunction("OnSingletonInit", new LuaInterface.LuaCSFunction(OnSingletonInit));
		L.RegFunction("Dispose", new LuaInterface.LuaCSFunction(Dispose));
		L.RegFunction("Init", new LuaInterface.LuaCSFunction(Init));
		L.RegFunction("CheckAudioListener", new LuaInterface.LuaCSFunction(CheckAudioListener));
		L.RegFunction("On", new LuaInterface.LuaCSFunction(On));
		L.RegFunction("Off", new LuaInterface.LuaCSFunction(Off));
		L.RegFunction("SetSoundOn", new LuaInterface.LuaCSFunction(SetSoundOn));
		L.RegFunction("SetSoundOff", new LuaInterface.LuaCSFunction(SetSoundOff));
		L.RegFunction("SetVoiceOn", new LuaInterface.LuaCSFunction(SetVoiceOn));
		L.RegFunction("SetVoiceOff", new LuaInterface.LuaCSFunction(SetVoiceOff));
		L.RegFunction("SetMusicOn", new LuaInterface.LuaCSFunction(SetMusicOn));
		L.RegFunction("SetMusicOff", new LuaInterface.LuaCSFunction(SetMusicOff));
		L.RegFunction("PlayMusic", new LuaInterface.LuaCSFunction(PlayMusic));
		L.RegFunction("PlaySound", new LuaInterface.LuaCSFunction(PlaySound));
		L.RegFunction("StopMusic", new LuaInterface.LuaCSFunction(StopMusic));
		L.RegFunction("StopVoice", new LuaInterface.LuaCSFunction(StopVoice));
		L.RegFunction("PauseMusic", new LuaInterface.LuaCSFunction(PauseMusic));
		L.RegFunction("ResumeMusic", new LuaInterface.LuaCSFunction(ResumeMusic));
		L.RegFunction("PlayVoice", new LuaInterface.LuaCSFunction(PlayVoice));
		// Maps Lua's == metamethod to op_Equality, so comparing two AudioManager values in Lua
		// uses Unity's equality. __tostring uses ToLua's shared handler instead of a callback
		// here.
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// SoundOn is the only variable given a setter. Every later RegVar passes null, so Lua can
		// read those values but has no setter to assign them through.
		L.RegVar("SoundOn", new LuaInterface.LuaCSFunction(get_SoundOn), new LuaInterface.LuaCSFunction(set_SoundOn));
		// ManagerId and the three volume getters read the instance in stack slot 1. IsOn,
		// IsSoundOn, IsMusicOn, IsVoiceOn and Instance read static members and ignore the stack.
		L.RegVar("ManagerId", new LuaInterface.LuaCSFunction(get_ManagerId), null);
		L.RegVar("IsOn", new LuaInterface.LuaCSFunction(get_IsOn), null);
		L.RegVar("IsSoundOn", new LuaInterface.LuaCSFunction(get_IsSoundOn), null);
		L.RegVar("IsMusicOn", new LuaInterface.LuaCSFunction(get_IsMusicOn), null);
		L.RegVar("IsVoiceOn", new LuaInterface.LuaCSFunction(get_IsVoiceOn), null);
		L.RegVar("SoundVolume", new LuaInterface.LuaCSFunction(get_SoundVolume), null);
		L.RegVar("MusicVolume", new LuaInterface.LuaCSFunction(get_MusicVolume), null);
		L.RegVar("VoiceVolume", new LuaInterface.LuaCSFunction(get_VoiceVolume), null);
		L.RegVar("Instance", new LuaInterface.LuaCSFunction(get_Instance), null);
		L.EndClass();
	}

	/// <summary>
	/// Native Lua calls into managed code through this delegate type, and AOT platforms such as
	/// IL2CPP require the attribute for that. Every callback in this class carries it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int OnSingletonInit(IntPtr L)
	{
		try
		{
			// Exactly one argument, the AudioManager itself, is required, so Lua must call this
			// with colon syntax, as in mgr:OnSingletonInit(). CheckObject raises a Lua error if
			// slot 1 is not an AudioManager.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			QFramework.AudioManager obj = (QFramework.AudioManager)LuaInterface.ToLua.CheckObject<QFramework.AudioManager>(L, 1);
			obj.OnSingletonInit();
			// Returning 0 tells Lua that no results were pushed.
			return 0;
		}
		catch (Exception e)
		{
			// Converts the exception into a Lua error and returns what that call returns. This
			// keeps the exception from unwinding through the native Lua frames.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		try
		{
			// Same self-only check as OnSingletonInit: one argument, and it must be an
			// AudioManager.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			QFramework.AudioManager obj = (QFramework.AudioManager)LuaInterface.ToLua.CheckObject<QFramework.AudioManager>(L, 1);
			obj.Dispose();
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Init(IntPtr L)
	{
		try
		{
			// Init uses the same colon-call pattern: one self argument, no results.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			QFramework.AudioManager obj = (QFramework.AudioManager)LuaInterface.ToLua.CheckObject<QFramework.AudioManager>(L, 1);
			obj.Init();
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CheckAudioListener(IntPtr L)
	{
		try
		{
			// CheckAudioListener runs on the instance passed in slot 1. Any other argument count
			// is an error.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			QFramework.AudioManager obj = (QFramework.AudioManager)LuaInterface.ToLua.CheckObject<QFramework.AudioManager>(L, 1);
			obj.CheckAudioListener();
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int On(IntPtr L)
	{
		try
		{
			// On is static, so zero arguments are required and Lua must call it with dot syntax.
			// Colon syntax would pass the class as an extra argument and fail this count check.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			QFramework.AudioManager.On();
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Off(IntPtr L)
	{
		try
		{
			// Static with zero arguments, the same as On.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			QFramework.AudioManager.Off();
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetSoundOn(IntPtr L)
	{
		try
		{
			// The sound, voice and music on/off switches are all static calls with no arguments,
			// so dot syntax is needed for each.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			QFramework.AudioManager.SetSoundOn();
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetSoundOff(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			QFramework.AudioManager.SetSoundOff();
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetVoiceOn(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			QFramework.AudioManager.SetVoiceOn();
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetVoiceOff(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			QFramework.AudioManager.SetVoiceOff();
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetMusicOn(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			QFramework.AudioManager.SetMusicOn();
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetMusicOff(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			QFramework.AudioManager.SetMusicOff();
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PlayMusic(IntPtr L)
	{
		try
		{
			// The argument count on the stack chooses the overload. Each longer form adds one
			// trailing parameter, so Lua can leave off only trailing arguments. For example,
			// PlayMusic("bgm", true) gives a count of 2 and calls the (string, bool) overload.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				string arg0 = LuaInterface.ToLua.CheckString(L, 1);
				QFramework.AudioManager.PlayMusic(arg0);
				return 0;
			}
			else if (count == 2)
			{
				string arg0 = LuaInterface.ToLua.CheckString(L, 1);
				// luaL_checkboolean raises a Lua error if slot 2 is not a boolean.
				bool arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
				QFramework.AudioManager.PlayMusic(arg0, arg1);
				return 0;
			}
			else if (count == 3)
			{
				string arg0 = LuaInterface.ToLua.CheckString(L, 1);
				bool arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
				// Wraps the Lua function in slot 3 as a System.Action. A value of the wrong type
				// raises an error inside CheckDelegate.
				System.Action arg2 = (System.Action)LuaInterface.ToLua.CheckDelegate<System.Action>(L, 3);
				QFramework.AudioManager.PlayMusic(arg0, arg1, arg2);
				return 0;
			}
			else if (count == 4)
			{
				string arg0 = LuaInterface.ToLua.CheckString(L, 1);
				bool arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
				System.Action arg2 = (System.Action)LuaInterface.ToLua.CheckDelegate<System.Action>(L, 3);
				System.Action arg3 = (System.Action)LuaInterface.ToLua.CheckDelegate<System.Action>(L, 4);
				QFramework.AudioManager.PlayMusic(arg0, arg1, arg2, arg3);
				return 0;
			}
			else if (count == 5)
			{
				string arg0 = LuaInterface.ToLua.CheckString(L, 1);
				bool arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
				System.Action arg2 = (System.Action)LuaInterface.ToLua.CheckDelegate<System.Action>(L, 3);
				System.Action arg3 = (System.Action)LuaInterface.ToLua.CheckDelegate<System.Action>(L, 4);
				bool arg4 = LuaInterface.LuaDLL.luaL_checkboolean(L, 5);
				QFramework.AudioManager.PlayMusic(arg0, arg1, arg2, arg3, arg4);
				return 0;
			}
			else if (count == 6)
			{
				string arg0 = LuaInterface.ToLua.CheckString(L, 1);
				bool arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
				System.Action arg2 = (System.Action)LuaInterface.ToLua.CheckDelegate<System.Action>(L, 3);
				System.Action arg3 = (System.Action)LuaInterface.ToLua.CheckDelegate<System.Action>(L, 4);
				bool arg4 = LuaInterface.LuaDLL.luaL_checkboolean(L, 5);
				// luaL_checknumber returns a double, which is narrowed to the float the
				// six-argument overload takes.
				float arg5 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 6);
				QFramework.AudioManager.PlayMusic(arg0, arg1, arg2, arg3, arg4, arg5);
				return 0;
			}
			else
			{
				// A count of 0 or more than 6 matches no overload and becomes a Lua error.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: QFramework.AudioManager.PlayMusic");
			}
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PlaySound(IntPtr L)
	{
		try
		{
			// Overload selection works as in PlayMusic, accepting 1 to 4 arguments. Every branch
			// pushes the returned AudioUnit, so Lua receives exactly one result.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				string arg0 = LuaInterface.ToLua.CheckString(L, 1);
				QFramework.AudioUnit o = QFramework.AudioManager.PlaySound(arg0);
				// PushObject hands the AudioUnit to Lua as a userdata, and the callback then
				// reports 1 result.
				LuaInterface.ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 2)
			{
				string arg0 = LuaInterface.ToLua.CheckString(L, 1);
				bool arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
				QFramework.AudioUnit o = QFramework.AudioManager.PlaySound(arg0, arg1);
				LuaInterface.ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 3)
			{
				string arg0 = LuaInterface.ToLua.CheckString(L, 1);
				bool arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
				// Slot 3 must be a Lua function, which becomes an Action that receives the
				// AudioUnit.
				System.Action<QFramework.AudioUnit> arg2 = (System.Action<QFramework.AudioUnit>)LuaInterface.ToLua.CheckDelegate<System.Action<QFramework.AudioUnit>>(L, 3);
				QFramework.AudioUnit o = QFramework.AudioManager.PlaySound(arg0, arg1, arg2);
				LuaInterface.ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 4)
			{
				string arg0 = LuaInterface.ToLua.CheckString(L, 1);
				bool arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
				System.Action<QFramework.AudioUnit> arg2 = (System.Action<QFramework.AudioUnit>)LuaInterface.ToLua.CheckDelegate<System.Action<QFramework.AudioUnit>>(L, 3);
				// The Lua number is truncated toward zero by the cast. For example, 2.7 becomes 2
				// and -1.5 becomes -1.
				int arg3 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
				QFramework.AudioUnit o = QFramework.AudioManager.PlaySound(arg0, arg1, arg2, arg3);
				LuaInterface.ToLua.PushObject(L, o);
				return 1;
			}
			else
			{
				// Any count outside 1 to 4 becomes a Lua error.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: QFramework.AudioManager.PlaySound");
			}
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int StopMusic(IntPtr L)
	{
		try
		{
			// The stop, pause and resume calls are static with no arguments.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			QFramework.AudioManager.StopMusic();
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int StopVoice(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			QFramework.AudioManager.StopVoice();
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PauseMusic(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			QFramework.AudioManager.PauseMusic();
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ResumeMusic(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			QFramework.AudioManager.ResumeMusic();
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PlayVoice(IntPtr L)
	{
		try
		{
			// Only one or two arguments are accepted: the name string, then an optional boolean.
			// PlayVoice returns nothing to Lua.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				string arg0 = LuaInterface.ToLua.CheckString(L, 1);
				QFramework.AudioManager.PlayVoice(arg0);
				return 0;
			}
			else if (count == 2)
			{
				string arg0 = LuaInterface.ToLua.CheckString(L, 1);
				bool arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
				QFramework.AudioManager.PlayVoice(arg0, arg1);
				return 0;
			}
			else
			{
				// Zero arguments, or three or more, raise this error.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: QFramework.AudioManager.PlayVoice");
			}
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// ToObject is used here instead of CheckObject, so a nil operand is allowed and
			// becomes null. The cast to UnityEngine.Object means == uses Unity's overloaded
			// operator, which also treats a destroyed object as equal to null. A non-Unity object
			// in either slot fails the cast and becomes a Lua error.
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SoundOn(IntPtr L)
	{
		// o is declared before the try so the catch can pass it, together with a message naming
		// the property, to toluaL_exception. The reported error can then account for a nil self
		// value.
		object o = null;

		try
		{
			// The self value is read without a type check. If it is nil, obj is null, reading the
			// property throws, and the catch reports the failure.
			o = LuaInterface.ToLua.ToObject(L, 1);
			QFramework.AudioManager obj = (QFramework.AudioManager)o;
			// Lua receives the BoolReactiveProperty object itself, not a plain boolean. Lua code
			// reads or changes the flag through that object's own members.
			UniRx.BoolReactiveProperty ret = obj.SoundOn;
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index SoundOn on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ManagerId(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			QFramework.AudioManager obj = (QFramework.AudioManager)o;
			int ret = obj.ManagerId;
			// ManagerId is pushed as a Lua integer rather than a float number.
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index ManagerId on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsOn(IntPtr L)
	{
		try
		{
			// Static and independent of any arguments, so this works with both mgr.IsOn and
			// AudioManager.IsOn.
			LuaInterface.LuaDLL.lua_pushboolean(L, QFramework.AudioManager.IsOn);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsSoundOn(IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushboolean(L, QFramework.AudioManager.IsSoundOn);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsMusicOn(IntPtr L)
	{
		try
		{
			// Static read of the music flag, pushed as a Lua boolean.
			LuaInterface.LuaDLL.lua_pushboolean(L, QFramework.AudioManager.IsMusicOn);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsVoiceOn(IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushboolean(L, QFramework.AudioManager.IsVoiceOn);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SoundVolume(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			QFramework.AudioManager obj = (QFramework.AudioManager)o;
			float ret = obj.SoundVolume;
			// The float volume is widened to a Lua number when pushed.
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index SoundVolume on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MusicVolume(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			QFramework.AudioManager obj = (QFramework.AudioManager)o;
			float ret = obj.MusicVolume;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index MusicVolume on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_VoiceVolume(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			QFramework.AudioManager obj = (QFramework.AudioManager)o;
			float ret = obj.VoiceVolume;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index VoiceVolume on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		try
		{
			// Pushes the singleton the static Instance property returns. Stack arguments are
			// ignored.
			LuaInterface.ToLua.Push(L, QFramework.AudioManager.Instance);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_SoundOn(IntPtr L)
	{
		object o = null;

		try
		{
			// Slot 1 holds the AudioManager that the assignment targets, and slot 2 holds the new
			// value.
			o = LuaInterface.ToLua.ToObject(L, 1);
			QFramework.AudioManager obj = (QFramework.AudioManager)o;
			// The new value must be a BoolReactiveProperty, so assigning a Lua boolean raises an
			// error.
			UniRx.BoolReactiveProperty arg0 = (UniRx.BoolReactiveProperty)LuaInterface.ToLua.CheckObject<UniRx.BoolReactiveProperty>(L, 2);
			// This replaces the property object, not its value. Anything subscribed to the
			// previous BoolReactiveProperty stays attached to that old object.
			obj.SoundOn = arg0;
			// A setter pushes nothing back to Lua, so it returns 0.
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index SoundOn on a nil value");
		}
	}
}
