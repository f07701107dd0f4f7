using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using hdoplatform.domain;
using Xunit;

public class GUIHelperTests : World
{
    static GameObject Item(int width, int height)
    {
        GameObject item = new GameObject("Item");
        item.AddComponent<Image>().mainTexture = new Texture { width = width, height = height };
        return item;
    }

    [Fact]
    public void ResizeFollowsTheNativeDesignAsTheCommentsShow()
    {
        // AppController.Awake reads Screen, so these are set before StartApp; with them ASPECT is
        // 384 / 768 = 0.5 and ScreenWidth is 1280.
        Screen.width = 1280;
        Screen.height = 384;
        GUIParameters gui = StartApp().GUIParams;
        GameObject item = Item(60, 50);
        RectTransform rect = item.GetComponent<RectTransform>();
        GUIHelper.ResizeComponent(item, new Vector2(10, 100), new Vector2(1024, 768), gui);
        // 30x25 is the 60x50 native image times 0.5, and x 5 is 10 × 0.5. y 309 matches 384 − 100
        // × 0.5 − 25, the scaled height.
        Assert.Equal(new[] { 30f, 25f, 5f, 309f }, new[] { rect.sizeDelta.x, rect.sizeDelta.y, rect.localPosition.x, rect.localPosition.y });
        GUIHelper.ResizeComponentOpposite(item, new Vector2(900, 100), new Vector2(1024, 768), gui);
        // 1218 equals ScreenWidth 1280 less the 124 design units from x 900 to the 1024 edge,
        // scaled by 0.5 to 62; y stays 309.
        Assert.Equal(new[] { 1218f, 309f }, new[] { rect.localPosition.x, rect.localPosition.y });
        // There is no assertion: the test fails only if a null object throws.
        GUIHelper.ResizeComponent(null, new Vector2(10, 100), new Vector2(1024, 768), gui);
    }

    [Fact]
    public void ResizeByAspectAndLocalCoords()
    {
        GameObject item = Item(200, 100);
        RectTransform rect = item.GetComponent<RectTransform>();
        Assert.Equal(2f, GUIHelper.GetImageAspectRatio(item.GetComponent<Image>()));
        // From the native size each time, so repeated calls do not compound.
        GUIHelper.ResizeComponentByAspect(item, 0.5f);
        GUIHelper.ResizeComponentByAspect(item, 0.5f);
        Assert.Equal(new[] { 100f, 50f }, new[] { rect.sizeDelta.x, rect.sizeDelta.y });
        // With false the scale applies to the current 100x50, giving 50x25.
        GUIHelper.ResizeComponentByAspect(item, 0.5f, false);
        Assert.Equal(new[] { 50f, 25f }, new[] { rect.sizeDelta.x, rect.sizeDelta.y });
        // An explicit base of 40x20 times 1.5 gives 60x30, whatever the texture's size.
        GUIHelper.ResizeComponentByAspect(item, new Vector2(40, 20), 1.5f);
        Assert.Equal(new[] { 60f, 30f }, new[] { rect.sizeDelta.x, rect.sizeDelta.y });
        GUIHelper.RecalculateLocalCoords(item, new Vector2(10, 20), 1.5f);
        Assert.Equal(new[] { 15f, 30f }, new[] { rect.localPosition.x, rect.localPosition.y });
    }

    [Fact]
    public void ScopeStringShowsThePlayersCountWithinBounds()
    {
        StartApp().hdoPlayer.FeaturePreviewHint = 7;
        Assert.Equal("7", GUIHelper.GetScopeString());
        // Counts up to 99 are shown as they are, 100 as '+' and zero as '-'. The call without an
        // argument gives the 7 set on hdoPlayer.
        Assert.Equal("99", GUIHelper.GetScopeString(99));
        Assert.Equal("+", GUIHelper.GetScopeString(100));
        Assert.Equal("1", GUIHelper.GetScopeString(1));
        Assert.Equal("-", GUIHelper.GetScopeString(0));
    }

    [Theory]
    [InlineData(512, 384, true)]
    [InlineData(512, 107, false)]
    [InlineData(512, 753, false)]
    [InlineData(20, 384, false)]
    [InlineData(1004, 384, false)]
    public void PlayAreaIsTheViewportBand(float x, float y, bool inside)
    {
        // Only the centre point is inside; the points near the top, bottom, left and right edges
        // are outside.
        Assert.Equal(inside, GUIHelper.IsPlayArea(new Vector3(x, y, 0)));
    }

    [Theory]
    [InlineData("Find")]
    [InlineData("FindPair")]
    [InlineData("DifferenceLeft")]
    [InlineData("DifferenceRight")]
    public void ActiveItemUnderThePointerIsHitInEachGameMode(string mode)
    {
        GameObject eventSystem = new GameObject("EventSystem");
        eventSystem.AddComponent<EventSystem>();
        ExtendedStandaloneInputModule input = eventSystem.AddComponent<ExtendedStandaloneInputModule>();
        GameObject level = new GameObject("Level"), item = new GameObject("Clock");
        if (mode == "Find")
            level.AddComponent<GameLogicFind>().activeItems.Add(item);
        if (mode == "FindPair")
            level.AddComponent<GameLogicFindPair>().activeItems.Add(item);
        if (mode == "DifferenceLeft")
            level.AddComponent<GameLogicDifference>().selectedElementsLeft.Add(item);
        if (mode == "DifferenceRight")
            level.AddComponent<GameLogicDifference>().selectedElementsRight.Add(item);
        // This frame runs the Awake methods that set each Instance, which AddComponent here does
        // not run.
        Engine.Frame();
        Vector3 point = new Vector3(512, 384, 0);
        // A miss with nothing under the pointer, then with only an object no game mode lists; the
        // listed item is the hit.
        Assert.False(GUIHelper.IsActiveItem(point));
        input.mousePointer.hovered.Add(new GameObject("Wall"));
        Assert.False(GUIHelper.IsActiveItem(point));
        input.mousePointer.hovered.Add(item);
        Assert.True(GUIHelper.IsActiveItem(point));
    }

    [Fact]
    public void SpriteNameDropsCopy()
    {
        GameObject item = new GameObject("Star");
        item.AddComponent<Image>().sprite = new Sprite { name = "star-copy" };
        Assert.Equal("star", GUIHelper.GetSpriteName(item));
    }

    [Fact]
    public void OptimalFontSizeStepsDownUntilItFitsOrMinFont()
    {
        StartApp();
        // The stand-in measures each character as half the font size wide.
        Assert.Equal(19, GUIHelper.GetOptimalFontSize("abcdefghij", FontStyle.Normal, 100, 10, 30));
        // The size stays at the minimum 25 even though 10 × 25 × 0.5 = 125 overflows.
        Assert.Equal(25, GUIHelper.GetOptimalFontSize("abcdefghij", FontStyle.Normal, 100, 25, 30));
        // Find here sees inactive objects too, so null shows no object named Temp is left behind.
        Assert.Null(GameObject.Find("Temp"));
    }
}
