// Stand-in for Unity's SceneManager (engine, not available here): scenes are builders registered in Host.Scenes.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Host.LoadScene(sceneName);
        // Progress reaches 0.9 on the next frame's end; the scene is built at the end of a frame once activation is allowed.
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            if (!Host.Scenes.ContainsKey(sceneName)) { Host.LoadScene(sceneName); return null; }
            var op = new AsyncOperation { scene = sceneName };
            Host.sceneOps.Add(op);
            return op;
        }
        public static Scene GetActiveScene() => new Scene { name = Host.sceneName };
    }
}
