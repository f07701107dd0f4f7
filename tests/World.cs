/*
 * Base class for engine tests: its constructor puts the engine's static state back to known values
 * before each test. StartApp builds the persistent app object, and Run and ActiveScene let a test
 * advance time and see which scene is active.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using hdoplatform.domain;
using SmartLocalization;
using Xunit;

// The engine's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a new run of the engine, with the build's scenes and the engine's defaults.
/// </summary>
public class World
{
    public World()
    {
        Engine.Reset();
        Engine.onSceneLoad = null;
        Application.systemLanguage = SystemLanguage.English;
        Application.platform = RuntimePlatform.LinuxPlayer;
        Debug.isDebugBuild = true;
        Screen.width = 1024;
        Screen.height = 768;
        SceneManager.scenes = new[] { "Premenu", "MainMenu", "Level1", "Level2", "Level3", "LoadScreen" };
        // Cleared so a container set by one test does not leak into the next.
        Environment.SetEnvironmentVariable("GTM_CONTAINER", null);
        LanguageManager.Instance.ChangeLanguage("en");
        // These singletons are static as well and would otherwise survive from an earlier test.
        GameLogicFind.Instance = null;
        GameLogicFindPair.Instance = null;
        GameLogicDifference.Instance = null;
    }

    // The game's persistent object, after its first frame.
    protected static AppController StartApp(int lastPlayedLevel = 0, AndroidSubPlatform store = AndroidSubPlatform.GooglePlay)
    {
        GameObject app = new GameObject("AppController");
        AppController controller = app.AddComponent<AppController>();
        controller.LastPlayedLevel = lastPlayedLevel;
        controller.subPlatform = store;
        app.AddComponent<LanguageController>();
        app.AddComponent<TAGsManager>();
        Engine.Frame();
        return controller;
    }

    protected static void Run(float seconds)
    {
        // Frames run until the summed deltas reach seconds: with deltaTime 0.25, Run(1) runs four
        // frames, and Run(0) runs none.
        for (float time = 0; time < seconds; time += Time.deltaTime)
            Engine.Frame();
    }

    protected static int ActiveScene
    {
        get { return SceneManager.GetActiveScene().buildIndex; }
    }
}
