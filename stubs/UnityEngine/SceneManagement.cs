// Stand-in for the engine's scene manager: a load takes effect at the end of the frame, and builds
// the scene that the driver registered under that index or name (Engine.RegisterScene).
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name;
    }

    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Engine.RequestLoad(sceneBuildIndex);
        public static void LoadScene(string sceneName) => Engine.RequestLoad(sceneName);
        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.ActiveSceneIndex, name = Engine.ActiveSceneName };
    }
}
