using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// Starts every test from a fresh engine: no objects, time at zero, an empty PlayerPrefs file.
/// </summary>
public static class TestHost
{
    public static void Fresh()
    {
        EngineHost.Reset();
        EngineHost.SceneBuilder = null;
        Random.InitState(0);
        CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture;
        PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "planeshooter-test-" + Path.GetRandomFileName() + ".json");
    }
}
