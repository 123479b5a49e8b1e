/*
 * Runs Lua through LuaExample.Open against the framework's wrapped C# types. The tests check that
 * calls made from Lua reach the C# singletons, that C# state and events read back into Lua, and
 * that bad arguments become Lua errors. Each test starts from TestHost.Fresh and disposes its Lua
 * state when the method ends. Lua numbers come back to C# as doubles, which is why counts and keys
 * are compared with 2.0 and 77.0.
 */
using LuaInterface;
using QFramework;
using Xunit;

public class LuaWrapTests
{
    [Fact]
    public void AudioManagerPlayMusicFromLuaSetsWhatIsPlaying()
    {
        TestHost.Fresh();
        using var lua = LuaExample.Open();
        lua.DoString("QFramework.AudioManager.PlayMusic('bgm')");
        Assert.Equal("bgm", AudioManager.Instance.MusicUnit.Name);
        Assert.True(AudioManager.Instance.MusicUnit.IsPlaying);
    }

    [Fact]
    public void ResMgrCountFromLuaReadsTheRealCount()
    {
        TestHost.Fresh();
        using var lua = LuaExample.Open();
        ResMgr.Instance.GetRes(new ResSearchRule("a"), true);
        ResMgr.Instance.GetRes(new ResSearchRule("b"), true);
        lua["resMgr"] = ResMgr.Instance;
        // Count is read with dot syntax as a property, while RemoveUnusedRes uses a colon so the
        // instance is passed as self.
        lua.DoString("before = resMgr.Count; resMgr:RemoveUnusedRes(); after = resMgr.Count");
        Assert.Equal(2.0, lua["before"]);
        Assert.Equal(0.0, lua["after"]);
        // The C# side agrees, so the Lua call acted on the real manager.
        Assert.Equal(0, ResMgr.Instance.Count);
    }

    [Fact]
    public void QMgrBehaviourEventRegisteredFromLuaReceivesAMessageSentFromCSharp()
    {
        TestHost.Fresh();
        using var lua = LuaExample.Open();
        lua.DoString("QFramework.AudioManager.Instance:RegisterEvent(77, function(key) got = key end)");
        AudioManager.Instance.SendEvent(77);
        Assert.Equal(77.0, lua["got"]);
    }

    [Fact]
    public void QMonoBehaviourHideAndShowFromLuaReachTheGameObject()
    {
        TestHost.Fresh();
        using var lua = LuaExample.Open();
        lua.DoString("QFramework.AudioManager.Instance:Hide()");
        Assert.False(AudioManager.Instance.gameObject.activeSelf);
        lua.DoString("QFramework.AudioManager.Instance:Show()");
        Assert.True(AudioManager.Instance.gameObject.activeSelf);
    }

    [Fact]
    public void AWrongArgumentRaisesALuaErrorInsteadOfCrashing()
    {
        TestHost.Fresh();
        using var lua = LuaExample.Open();
        // pcall catches the error, setting ok to false and err to the message, so nothing is
        // raised into C#.
        lua.DoString("ok, err = pcall(QFramework.AudioManager.PlayMusic, 'bgm', 1)");
        Assert.Equal(false, lua["ok"]);
        Assert.Contains("bad argument #2 (boolean expected, got number)", (string)lua["err"]);

        // Without pcall the same kind of argument error reaches C# as a LuaException.
        var e = Assert.Throws<LuaException>(() => lua.DoString("QFramework.AudioManager.Instance:SendMsg('x')"));
        Assert.Contains("bad argument #2 (QFramework.QMsg expected, got string)", e.Message);
        // The Lua state still works after both errors.
        lua.DoString("QFramework.AudioManager.PlayMusic('bgm')");
        Assert.Equal("bgm", AudioManager.Instance.MusicUnit.Name);
    }
}
