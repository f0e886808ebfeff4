// Stand-in for UnityEngine.SceneManagement (Unity engine): LoadScene destroys what is not kept
// with DontDestroyOnLoad, makes the scene active and raises sceneLoaded, where the host builds it.
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public struct Scene
    {
        private readonly string sceneName;

        internal Scene(string name)
        {
            sceneName = name;
        }

        public string name
        {
            get { return sceneName; }
        }
    }

    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene()
        {
            return new Scene(World.activeScene);
        }

        /// <summary>Loads at the end of the current frame, or at once between frames.</summary>
        public static void LoadScene(string sceneName)
        {
            World.LoadScene(sceneName);
        }

        internal static void RaiseSceneLoaded(Scene scene)
        {
            if (sceneLoaded != null)
                sceneLoaded(scene, LoadSceneMode.Single);
        }
    }
}
