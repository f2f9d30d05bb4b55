// Stand-in for Unity's UI (UnityEngine.UI) and scene manager (UnityEngine.SceneManagement): the
// members the scripts call. Nothing is drawn; the host program prints the texts.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Button : Behaviour { }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    // The scene is replaced at the end of the frame, by the one EngineLoop.build makes.
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { EngineLoop.pendingScene = sceneName; }
        public static void LoadScene(int sceneBuildIndex) { EngineLoop.pendingScene = EngineLoop.scenes[sceneBuildIndex]; }
        public static Scene GetActiveScene() { return new Scene { buildIndex = System.Array.IndexOf(EngineLoop.scenes, EngineLoop.activeScene) }; }
    }
}
