using System;
using System.Globalization;
using System.IO;
using System.Threading;
using QFramework;
using QFramework.Example;
using UnityEngine;
using UnityEngine.UI;
using valneza.com;
using Xunit;

/// <summary>
/// Starts every test from a fresh engine: no objects, time at zero, an empty PlayerPrefs file.
/// </summary>
public static class TestHost
{
    public static void Fresh()
    {
        EngineHost.Reset();
        EngineHost.SceneBuilder = null;
        UnityEngine.Random.InitState(0);
        CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture;
        PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "planeshooter-test-" + Path.GetRandomFileName() + ".json");
    }

    // The program counts minutes away on the real clock: when this minute ends within two seconds,
    // waits for the next one, so a save written now and read at start sees the same minute.
    public static void WaitIfTheMinuteEndsSoon()
    {
        long left = TimeSpan.TicksPerMinute - DateTime.UtcNow.Ticks % TimeSpan.TicksPerMinute;
        if (left < 2 * TimeSpan.TicksPerSecond)
        {
            Thread.Sleep(TimeSpan.FromTicks(left + TimeSpan.TicksPerSecond / 10));
        }
    }

    // Writes the save (when given), starts the scene and runs past the logo to the main menu.
    public static MainPanel StartMenu(Action<SaveMapping> save = null)
    {
        if (save != null)
        {
            var mapping = new SaveMapping();
            save(mapping);
            mapping.Save();
        }
        Scene.Start();
        EngineHost.Run(3f);
        return UIMgr.GetPanel<MainPanel>();
    }

    // Ends the program and starts it again on the same PlayerPrefs file.
    public static MainPanel Restart()
    {
        string file = PlayerPrefs.FilePath;
        EngineHost.Reset();
        PlayerPrefs.FilePath = file;
        return StartMenu();
    }

    // A tap on a shown button or toggle, then one frame.
    public static void Tap(Selectable target)
    {
        Assert.True(target.isActiveAndEnabled, target.name + " is not shown");
        if (target is Toggle toggle)
        {
            toggle.isOn = !toggle.isOn;
        }
        else
        {
            ((Button)target).onClick.Invoke();
        }
        EngineHost.Step();
    }

    // The lines written to standard output (where Debug.Log goes) while the action runs.
    public static string[] Printed(Action action)
    {
        var writer = new StringWriter();
        TextWriter old = Console.Out;
        Console.SetOut(writer);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(old);
        }
        return writer.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
    }
}

/// <summary>
/// A test from a fresh host with the console captured: exceptions in Unity messages are printed and
/// the frame goes on, so the test fails if anything printed "Exception".
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected GameTest()
    {
        TestHost.Fresh();
        Console.SetOut(output);
    }

    protected string Output => output.ToString();

    public virtual void Dispose()
    {
        Console.SetOut(console);
        Assert.DoesNotContain("Exception", Output);
    }
}
