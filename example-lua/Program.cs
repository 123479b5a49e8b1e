using System;
using LuaInterface;
using QFramework;

/// <summary>
/// Opens a Lua state, places the four QFramework wraps in the module QFramework, runs a few Lua
/// lines through them and prints what they got back.
/// </summary>
public static class LuaExample
{
    public static void Main()
    {
        LuaState lua = Open();

        // ResMgr's singleton accessor is not wrapped, so the host hands the instance in.
        ResMgr.Instance.GetRes(new ResSearchRule("LanguageList"), true);
        lua["resMgr"] = ResMgr.Instance;
        lua.DoString(@"
local audio = QFramework.AudioManager
audio.PlayMusic('bgm')
local mgr = audio.Instance
mgr:RegisterEvent(42, function(key) received = key end)
mgr:SendEvent(42)
managerId = mgr.ManagerId
musicOn = audio.IsMusicOn
resCount = resMgr.Count
ok, err = pcall(audio.PlayMusic, 'bgm', 'yes')");

        Console.WriteLine("playing music: " + AudioManager.Instance.MusicUnit.Name);
        Console.WriteLine("event received by Lua: " + lua["received"]);
        Console.WriteLine("ManagerId: " + lua["managerId"]);
        Console.WriteLine("IsMusicOn: " + lua["musicOn"]);
        Console.WriteLine("ResMgr Count: " + lua["resCount"]);
        Console.WriteLine("wrong argument: ok=" + lua["ok"] + ", error=" + lua["err"]);
        lua.Dispose();
    }

    // The binder's part: a state with the four wraps in the module QFramework.
    public static LuaState Open()
    {
        LuaState lua = new LuaState();
        lua.BeginModule(null);
        lua.BeginModule("QFramework");
        QFramework_AudioManagerWrap.Register(lua);
        QFramework_QMgrBehaviourWrap.Register(lua);
        QFramework_QMonoBehaviourWrap.Register(lua);
        QFramework_ResMgrWrap.Register(lua);
        lua.EndModule();
        lua.EndModule();
        return lua;
    }
}
