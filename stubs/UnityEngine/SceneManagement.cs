// Stand-in for Unity's SceneManager (engine, not available here): scenes are builders registered in Host.Scenes.
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
        public bool isLoaded => name != null;
        public bool IsValid() => name != null;
    }

    public static class SceneManager
    {
        static string NameOf(int index) => Host.Scenes.Keys.ElementAtOrDefault(index) ?? index.ToString();
        public static void LoadScene(string sceneName) => Host.LoadScene(sceneName);
        public static void LoadScene(int sceneBuildIndex) => Host.LoadScene(NameOf(sceneBuildIndex));
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => LoadSceneAsync(NameOf(sceneBuildIndex));
        // Progress reaches 0.9 on the next frame's end; the scene is built at the end of a frame once activation is allowed.
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            if (!Host.Scenes.ContainsKey(sceneName)) { Host.LoadScene(sceneName); return null; }
            var op = new AsyncOperation { scene = sceneName };
            Host.sceneOps.Add(op);
            return op;
        }
        public static Scene GetActiveScene() => new Scene { name = Host.sceneName, buildIndex = Host.Scenes.Keys.ToList().IndexOf(Host.sceneName) };
    }
}
