using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LocalizationTests : World
{
    const string EnglishLevel1 = "In the back of the library, look for a torn map, and a key.";

    [Theory]
    [InlineData(SystemLanguage.Japanese, "ja", "図書館の奥で, 破れた地図と、 鍵を探そう。 ")]
    [InlineData(SystemLanguage.English, "en", EnglishLevel1)]
    [InlineData(SystemLanguage.Chinese, "zh-CHS", EnglishLevel1)]
    [InlineData(SystemLanguage.Unknown, "en", EnglishLevel1)]
    public void SystemLanguageGivesTheCultureAndItsText(SystemLanguage language, string code, string text)
    {
        Application.systemLanguage = language;
        StartApp();
        Assert.Equal(code, LanguageController.Instance.GetLanguage());
        Assert.Equal(text, LanguageController.Instance.GetString("Level1text"));
    }

    [Fact]
    public void MissingKeyIsWrongKeyInDebugAndTheKeyInRelease_EmptyTextIsTheKey()
    {
        string file = Path.Combine(AppContext.BaseDirectory, "Resources", "Localization", "Language.nl.txt");
        // A Dutch file whose one key has an empty value. It is deleted in finally, so later tests
        // find no Dutch file.
        File.WriteAllText(file, "Level0text=\n");
        try
        {
            Application.systemLanguage = SystemLanguage.Dutch;
            StartApp();
            // An empty value falls back to the key itself.
            Assert.Equal("Level0text", LanguageController.Instance.GetString("Level0text"));
            Assert.Equal("wrong key", LanguageController.Instance.GetString("no_such_key"));
            Debug.isDebugBuild = false;
            Assert.Equal("no_such_key", LanguageController.Instance.GetString("no_such_key"));
        }
        finally
        {
            File.Delete(file);
        }
    }

    [Fact]
    public void GetImageGivesTheTextureTheLanguageNames()
    {
        Application.systemLanguage = SystemLanguage.Japanese;
        StartApp();
        Assert.Equal("Textures/title_ja", LanguageController.Instance.GetImage("title_image").name);
        // Called before its Awake, a controller applies the system language itself.
        Application.systemLanguage = SystemLanguage.English;
        LanguageController early = new GameObject("Languages").AddComponent<LanguageController>();
        Assert.Equal("Textures/title_en", early.GetImage("title_image").name);
    }

    [Fact]
    public void EndDialogHoldsTheLocalizedReplayPromptHidden()
    {
        Application.systemLanguage = SystemLanguage.Japanese;
        StartApp();
        GameObject message = new GameObject("ScoreMessage");
        message.AddComponent<Text>();
        new GameObject("EndScreen").AddComponent<EndScreenResiser>().ScoreMessage = message;
        // The frame runs the end screen's Awake and Start. After it the message holds the Japanese
        // replay prompt and is hidden.
        Engine.Frame();
        Assert.Equal("もう一度、 このレベルを遊びますか？", message.GetComponent<Text>().text);
        Assert.False(message.activeSelf);
    }
}
