// Stand-in for the Unity engine's scene loading: it only records which scene is active.
namespace UnityEngine.SceneManagement
{
    /// <summary>Loads scenes.</summary>
    public static class SceneManager
    {
        static Scene active = new Scene();

        public static void LoadScene(string sceneName)
        {
            active = new Scene { name = sceneName };
            Debug.Log("LoadScene " + sceneName);
        }

        public static Scene GetActiveScene() { return active; }
    }

    /// <summary>A scene.</summary>
    public struct Scene
    {
        public string name;
    }
}
