using UnityEngine;
using UnityEngine.SceneManagement;

namespace hdoplatform.domain
{
    /// <summary>
    /// Holds the game's state across scenes and moves to levels. Scene order: 0 the intro, 1
    /// MainMenu, levels from 2, the loading screen last.
    /// </summary>
    public class AppController : MonoBehaviour
    {
        public static AppController Instance;

        public int LevelToLoad;
        public int LastPlayedLevel;
        public float SoundVolume = 1;
        public HdoPlayer hdoPlayer = new HdoPlayer();
        public GUIParameters GUIParams = new GUIParameters();
        public AndroidSubPlatform subPlatform;

        void Awake()
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);

            // The GUI is laid out against a native 1024x768 design.
            GUIParams.ScreenWidth = Screen.width;
            GUIParams.ASPECT = Screen.height / 768f;
        }

        public void MoveToLevel(int level, bool withoutLoadScreen)
        {
            LevelToLoad = level;
            // The loading screen shows the level's story, then opens LevelToLoad.
            SceneManager.LoadScene(withoutLoadScreen ? level : SceneManager.sceneCountInBuildSettings - 1);
        }
    }
}
