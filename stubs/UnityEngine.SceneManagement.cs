// A plain stand-in for Unity's scene manager (UnityEngine.SceneManagement): the build's scenes
// by index and name; a scene is loaded by Engine at the start of the next frame.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        // The build's scene names, in build order, set by the host.
        public static string[] scenes = new string[0];
        internal static int active;

        public static int sceneCountInBuildSettings { get { return scenes.Length; } }

        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = active };
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.sceneToLoad = sceneBuildIndex;
        }

        public static void LoadScene(string sceneName)
        {
            LoadScene(Array.IndexOf(scenes, sceneName));
        }
    }
}
