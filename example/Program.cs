// The host's part, as Unity does it: the build's scenes, one persistent object, and each scene's
// objects built and wired as the inspector would as the scene loads; then frames.
// dotnet run --project example -- <SystemLanguage> <last played level> [tap seconds]
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using hdoplatform.domain;

Application.systemLanguage = Enum.Parse<SystemLanguage>(args[0]);
// Seconds become a frame number at the fixed deltaTime, so 2.5 s gives 125, and -1 never matches.
// Build resets frame for each scene, so the tap repeats at the same frame of every later scene.
int tapFrame = args.Length > 2 ? (int)(float.Parse(args[2], CultureInfo.InvariantCulture) / Time.deltaTime) : -1;
// The order matters: AppController expects the intro at 0, MainMenu at 1 and the loading screen
// last.
SceneManager.scenes = new[] { "Premenu", "MainMenu", "Level1", "Level2", "Level3", "LoadScreen" };

GameObject app = new GameObject("AppController");
app.AddComponent<AppController>().LastPlayedLevel = int.Parse(args[1]);
app.AddComponent<LanguageController>();
app.AddComponent<TAGsManager>();

string scene = null;
int frame = 0;
Text shown = null;
GameObject endMessage = null;
Engine.onSceneLoad = Build;
// Scene 0 is active from the start and no LoadScene asks for it, so it is built by hand.
Build("Premenu");

while (scene != "MainMenu")
{
    if (frame == tapFrame)
        Engine.Tap();
    Engine.Frame();
    // frame is 0 here only when Build ran inside this Frame, after the new scene's Awake and Start
    // have already run.
    if (frame == 0 && shown != null)
        Console.WriteLine("  story text: " + shown.text);
    if (frame == 0 && endMessage != null)
    {
        Console.WriteLine("  end dialog: " + endMessage.GetComponent<Text>().text + " (shown: " + endMessage.activeSelf + ")");
        break;
    }
    frame++;
}

GameObject Child(string name, bool active = true)
{
    GameObject go = new GameObject(name);
    go.SetActive(active);
    return go;
}

void Build(string name)
{
    Console.WriteLine("Scene: " + name);
    scene = name;
    frame = 0;
    shown = null;
    if (name == "Premenu")
    {
        PremenuManager intro = Child("Premenu").AddComponent<PremenuManager>();
        intro.activityIndicator = Child("ActivityIndicator", false);
        intro.frontImage = Child("FrontImage");
        intro.frontImage.AddComponent<Image>().color = new Color(1, 1, 1, 0);
        intro.frontBackground = Child("FrontBackground");
        intro.frontBackground.AddComponent<Image>();
        intro.storyText = Child("StoryText").AddComponent<Text>();
    }
    else if (name == "LoadScreen")
    {
        GameObject loadScreen = Child("LoadScreen");
        loadScreen.AddComponent<AudioSource>();
        LoadScreenController controller = loadScreen.AddComponent<LoadScreenController>();
        controller.image = Child("Image");
        controller.activityIndicator = Child("ActivityIndicator", false);
        controller.storyText = Child("StoryText");
        shown = controller.storyText.AddComponent<Text>();
    }
    else if (name.StartsWith("Level"))
    {
        EndScreenResiser endScreen = Child("EndScreen").AddComponent<EndScreenResiser>();
        endScreen.ScoreMessage = endMessage = Child("ScoreMessage");
        endMessage.AddComponent<Text>();
    }
}
