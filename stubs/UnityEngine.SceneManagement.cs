// Stand-in for Unity's scene manager (UnityEngine.SceneManagement): a load takes effect at the end
// of the frame, when the engine stand-in has the host build the scene.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.pending = sceneName;
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            Engine.pending = Engine.scenes[sceneBuildIndex];
            Engine.pendingOperation = new AsyncOperation();
            return Engine.pendingOperation;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = Engine.scene };
        }
    }
}
