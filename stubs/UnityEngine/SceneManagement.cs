// Stand-in for UnityEngine.SceneManagement: LoadScene clears the scene (keeping DontDestroyOnLoad
// objects) at the end of the frame and lets the host rebuild it through EngineHost.SceneBuilder.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        // The name last given to LoadScene ("" until then and after EngineHost.Reset).
        internal static string activeSceneName = "";

        public static void LoadScene(string sceneName)
        {
            EngineHost.LoadScene(sceneName);
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = activeSceneName };
        }
    }
}
