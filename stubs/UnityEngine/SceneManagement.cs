// Stand-in for Unity's UnityEngine.SceneManagement (no scene files): loading a scene only sets the active scene's name.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>The active scene's name at start and after Engine.Reset.</summary>
        public const string FirstScene = "Main";
        internal static string active = FirstScene;
        public static Scene GetActiveScene() => new Scene { name = active };
        /// <summary>Nothing is destroyed or built: there are no scene files.</summary>
        public static void LoadScene(string sceneName) => active = sceneName;
    }
}
