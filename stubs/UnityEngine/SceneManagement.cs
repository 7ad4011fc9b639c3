// Stand-in for Unity's UnityEngine.SceneManagement (SceneManager, Scene) (plain C#; Unity is not here).
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; }
        public int buildIndex { get; }

        internal Scene(string name, int buildIndex) { this.name = name; this.buildIndex = buildIndex; }
    }

    // A load takes effect at the end of the frame (Engine.EndOfFrame).
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            int index = Engine.scenes.FindIndex(s => s.name == sceneName);
            if (index < 0) Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings.");
            else Engine.pendingScene = index;
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= Engine.scenes.Count)
                Debug.LogError("Scene with build index " + sceneBuildIndex + " couldn't be loaded because it has not been added to the build settings.");
            else Engine.pendingScene = sceneBuildIndex;
        }

        public static Scene GetActiveScene() => Engine.activeScene;
    }
}
