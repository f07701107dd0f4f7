/*
 * Drives the intro and loading screens frame by frame and checks their timing, their taps and the
 * scene they open. Index 0 is the intro, 1 is MainMenu and 5 is the loading screen, which
 * MoveToLevel opens as the last build index. A requested scene loads only at the next
 * Engine.Frame, so frames run before each check of ActiveScene.
 */
using UnityEngine;
using UnityEngine.UI;
using hdoplatform.domain;
using Xunit;

public class ScreenTests : World
{
    Text story;
    AudioSource click;

    // Opens the loading screen for a level as the game does, building it as it loads.
    AppController OpenLoadScreen(int level)
    {
        // Builds the loading screen's objects only when that scene loads; story and click keep its
        // Text and AudioSource for the asserts.
        Engine.onSceneLoad = name =>
        {
            if (name != "LoadScreen")
                return;
            GameObject screen = new GameObject("LoadScreen");
            click = screen.AddComponent<AudioSource>();
            LoadScreenController controller = screen.AddComponent<LoadScreenController>();
            controller.activityIndicator = new GameObject("ActivityIndicator");
            controller.storyText = new GameObject("StoryText");
            story = controller.storyText.AddComponent<Text>();
        };
        AppController app = StartApp();
        app.MoveToLevel(level, false);
        // MoveToLevel only records the scene. This frame loads it, builds it through onSceneLoad
        // and runs the controller's Awake and Start.
        Engine.Frame();
        return app;
    }

    static PremenuManager Intro(GameObject crossPromoPanel = null)
    {
        PremenuManager intro = new GameObject("Premenu").AddComponent<PremenuManager>();
        intro.activityIndicator = new GameObject("ActivityIndicator");
        intro.frontImage = new GameObject("FrontImage");
        intro.frontImage.AddComponent<Image>().color = new Color(1, 1, 1, 0);
        intro.frontBackground = new GameObject("FrontBackground");
        intro.frontBackground.AddComponent<Image>();
        intro.crossPromoPanel = crossPromoPanel;
        return intro;
    }

    [Theory]
    [InlineData(3, "In the back of the library, look for a torn map, and a key.")]
    [InlineData(5, "Well done. Every secret of the house is found.")]
    public void LoadScreenShowsTheLevelsStoryOrTheEndMessage(int level, string text)
    {
        OpenLoadScreen(level);
        // Level 3 gets its story, and a level of 5 gets the end message instead.
        Assert.Equal(5, ActiveScene);
        Assert.Equal(text, story.text);
    }

    [Theory]
    [InlineData(3, 3)]
    [InlineData(5, 1)]
    public void LoadScreenTapAfterTwoSecondsClicksAndLoads(int level, int scene)
    {
        AppController app = OpenLoadScreen(level);
        app.SoundVolume = 0.4f;
        // A tap at about 1 s is ignored, with no click and no load. A tap at about 2.5 s opens the
        // level, or MainMenu for level 5, and plays the click at SoundVolume 0.4.
        Run(1);
        Engine.Tap();
        Run(0.5f);
        Assert.Equal(5, ActiveScene);
        Assert.False(click.isPlaying);
        Run(1);
        Engine.Tap();
        Run(0.2f);
        Assert.Equal(scene, ActiveScene);
        Assert.True(click.isPlaying);
        Assert.Equal(0.4f, click.volume);
    }

    [Fact]
    public void LoadScreenLoadsByItselfAfterTwentySeconds()
    {
        OpenLoadScreen(3);
        // With no tap the screen is still up at about 19.8 s and has opened level 3 by 20.2 s.
        Run(19.8f);
        Assert.Equal(5, ActiveScene);
        Run(0.4f);
        Assert.Equal(3, ActiveScene);
    }

    [Fact]
    public void IntroFadesTheBackgroundOutThenTheImageIn()
    {
        StartApp();
        PremenuManager intro = Intro();
        // After 0.5 s the background's alpha is near 0.5 and the front image is still clear. By
        // 1.5 s the background is gone and the image is part way in.
        Run(0.5f);
        Assert.InRange(intro.frontBackground.GetComponent<Image>().color.a, 0.45f, 0.55f);
        Assert.Equal(0, intro.frontImage.GetComponent<Image>().color.a);
        Run(1);
        Assert.True(intro.frontBackground.GetComponent<Image>().color.a <= 0);
        Assert.InRange(intro.frontImage.GetComponent<Image>().color.a, 0.3f, 0.6f);
    }

    [Theory]
    [InlineData(0, 2)]
    [InlineData(3, 3)]
    public void IntroTapAfterTwoSecondsOpensTheLastPlayedLevelsLoadScreen(int lastPlayed, int level)
    {
        // A last played level of 0 opens index 2, the first level, and 3 opens 3. The tap at 1 s
        // is ignored and the one at 2.5 s moves to the loading screen.
        AppController app = StartApp(lastPlayed);
        Intro();
        Run(1);
        Engine.Tap();
        Run(0.5f);
        Assert.Equal(0, ActiveScene);
        Run(1);
        Engine.Tap();
        Run(0.2f);
        Assert.Equal(5, ActiveScene);
        Assert.Equal(level, app.LevelToLoad);
    }

    [Fact]
    public void IntroMovesOnByItselfAfterFiveSeconds()
    {
        StartApp();
        Intro();
        // Left alone, the intro moves on between 4.9 s and 5.2 s.
        Run(4.9f);
        Assert.Equal(0, ActiveScene);
        Run(0.3f);
        Assert.Equal(5, ActiveScene);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void IntroWithCrossPromoOpensItAndWaitsForSetReadyToSkip(bool tap)
    {
        GameObject panel = new GameObject("CrossPromo");
        panel.SetActive(false);
        panel.AddComponent<Image>().color = new Color(1, 1, 1, 0);
        panel.AddComponent<PanelFadeAnimationScript>();
        StartApp();
        PremenuManager intro = Intro(panel);
        Run(0.5f);
        // The hidden panel is switched on, and its fade script raises alpha by deltaTime each
        // frame, to about 0.5 after 0.5 s.
        Assert.True(panel.activeSelf);
        Assert.InRange(panel.GetComponent<Image>().color.a, 0.45f, 0.55f);
        Run(2);
        // Until SetReadyToSkip(true), neither a tap at 2.5 s nor 6.5 s in all moves the intro on.
        // After it, a tap moves on within 0.2 s, or the intro moves on by itself within 5.2 s.
        Engine.Tap();
        Run(4);
        Assert.Equal(0, ActiveScene);
        intro.SetReadyToSkip(true);
        if (tap)
            Engine.Tap();
        Run(tap ? 0.2f : 5.2f);
        Assert.Equal(5, ActiveScene);
    }

    [Fact]
    public void QuittingStopsTheIntro()
    {
        StartApp();
        Intro();
        Run(1);
        // Engine.Quit calls OnApplicationQuit on the intro, and after that it stays in scene 0
        // even past its five seconds.
        Engine.Quit();
        Run(6);
        Assert.Equal(0, ActiveScene);
    }
}
