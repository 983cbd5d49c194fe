// Stand-in for Unity's UI and SceneManagement modules: what the scripts and the host call.
namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public int buildIndex; }

    public static class SceneManager
    {
        public static System.Action[] scenes; // the build settings' scene list, set by the host
        internal static int? pending;
        internal static Scene active;
        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;
        public static Scene GetActiveScene() => active;
    }
}
