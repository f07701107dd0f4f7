/*
 * Static helpers that size and place UI elements from native design coordinates scaled by one
 * aspect factor, plus input tests for the play area and hovered game items, a counter label,
 * sprite-name cleanup and font fitting. Design layouts measure y from the top edge, so the
 * placement methods flip y against the native height. The font fitter builds a throwaway Text to
 * measure width and destroys it afterwards.
 */
using UnityEngine;
using UnityEngine.UI;
using hdoplatform.domain;

public class GUIHelper
{

    public GUIHelper() { }

    /// <summary>
    /// Get size and position from native design levels
    /// </summary>
    public static float GetImageAspectRatio(Image image)
    {
        // The float cast prevents integer division: a 300x200 texture gives 1.5, not 1.
        return (float)image.mainTexture.width / image.mainTexture.height;
    }

    public static void ResizeComponent(GameObject component, Vector2 NativeComponentsCoords, Vector2 GuiNativeSize, GUIParameters GUIParams)
    {
        // Only this variant tolerates a null component; the other methods read its components
        // directly.
        if (component == null) return;
        Image image = component.GetComponent<Image>();
        // The y flip turns a top-based design coordinate into a bottom-based one: with ASPECT 0.5,
        // native height 1536, y 100 and a 200 px texture, y becomes 0.5*(1536-100-200)=618.
        RectTransform rect = component.GetComponent<RectTransform>();
        //Resizing component
        rect.sizeDelta = new Vector2(GUIParams.ASPECT * image.mainTexture.width, GUIParams.ASPECT * image.mainTexture.height);
        //calculate anchored coordinates.
        rect.localPosition = new Vector3(
            GUIParams.ASPECT * NativeComponentsCoords.x,
            GUIParams.ASPECT * (GuiNativeSize.y - NativeComponentsCoords.y - image.mainTexture.height),
        rect.position.z);
    }

    public static void ResizeComponentOpposite(GameObject component, Vector2 NativeComponentsCoords, Vector2 GuiNativeSize, GUIParameters GUIParams)
    {
        Image image = component.GetComponent<Image>();
        RectTransform rect = component.GetComponent<RectTransform>();
        //Resizing component
        rect.sizeDelta = new Vector2(GUIParams.ASPECT * image.mainTexture.width, GUIParams.ASPECT * image.mainTexture.height);
        // x is kept as a distance from the right edge: native width 2048, x 1948 and ASPECT 0.5
        // give an offset of 50, so the element sits at ScreenWidth-50.
        float offsetX = GUIParams.ASPECT * (GuiNativeSize.x - NativeComponentsCoords.x);
        //calculate anchored coordinates.
        rect.localPosition = new Vector3(GUIParams.ScreenWidth - offsetX,
            GUIParams.ASPECT * (GuiNativeSize.y - NativeComponentsCoords.y - image.mainTexture.height),
        rect.position.z);
    }

    public static void ResizeComponentByAspect(GameObject component, float aspect, bool useNativeSize = true)
    {
        // With useNativeSize, the size is first reset to the sprite's pixel size, so repeated
        // calls do not compound. Without it, each call multiplies the current size again.
        if (useNativeSize)
            if (component.GetComponent<Image>() != null)
                component.GetComponent<Image>().SetNativeSize();
        RectTransform rect = component.GetComponent<RectTransform>();
        rect.sizeDelta *= aspect;
    }
    /// <summary>
    /// Sets an absolute size instead of scaling the current one.
    /// </summary>
    public static void ResizeComponentByAspect(GameObject component, Vector2 size, float aspect)
    {
        RectTransform rect = component.GetComponent<RectTransform>();
        rect.sizeDelta = size * aspect;
    }

    public static void RecalculateLocalCoords(GameObject component, Vector2 originalCoords, float aspect)
    {
        RectTransform rect = component.GetComponent<RectTransform>();
        rect.localPosition = originalCoords * aspect;
    }
    /// <summary>
    /// Helpers 
    /// </summary>
    public static string GetScopeString(int customCount = -1) {
        // -1 is the sentinel for reading the player's stored preview-hint count. Counts above 99
        // show as "+" and zero or negative counts as "-"; for example, 150 gives "+" and 7 gives
        // "7".
        int count = customCount == -1 ? AppController.Instance.hdoPlayer.FeaturePreviewHint : customCount;
        if (count > 99)
            return "+";
        else if (count <= 0)
            return "-";
        else
            return count.ToString();
    }

    public static bool IsPlayArea(Vector3 point)
    {
        // Viewport coordinates run from 0 to 1, so only points above the bottom 14% and inside 2%
        // margins on the other three sides count as play area.
        if (Camera.main.ScreenToViewportPoint(point).y > 0.14f)
            if (Camera.main.ScreenToViewportPoint(point).y < 0.98f)
                if (Camera.main.ScreenToViewportPoint(point).x > 0.02f)
                    if (Camera.main.ScreenToViewportPoint(point).x < 0.98f)
                        return true;
        return false;
    }

    public static bool IsActiveItem(Vector3 point)
    {
        var standaloneInputModuleEventSystem = GameObject.Find("EventSystem").GetComponent<UnityEngine.EventSystems.EventSystem>();
        bool isActive = false;
        // Only pointers over a UI object are checked. Each hovered object is tested against
        // whichever game-logic singletons exist, and the loop stops at the first hit.
        if (standaloneInputModuleEventSystem.IsPointerOverGameObject())
        {
            var elements = ExtendedStandaloneInputModule.GetPointerEventData().hovered;
            foreach (var element in elements)
            {
                if (GameLogicFind.Instance != null)
                    isActive = GameLogicFind.Instance.activeItems.Contains(element);
                if (GameLogicFindPair.Instance != null)
                    isActive = GameLogicFindPair.Instance.activeItems.Contains(element);
                if (GameLogicDifference.Instance != null)
                    isActive = GameLogicDifference.Instance.selectedElementsRight.Contains(element) || GameLogicDifference.Instance.selectedElementsLeft.Contains(element);
                if (isActive)
                {
                    Debug.Log("we hit active item with name " + element.name);
                    break;
                }
            }
         }
        return isActive;
    }

    /// <summary>
    /// Getting name of Sprite
    /// </summary>
    public static string GetSpriteName(GameObject tmpGO)
    {
        // Removes every "-copy" in the name, so "key-copy" yields "key".
        return tmpGO.GetComponent<Image>().sprite.name.Replace("-copy", string.Empty);
    }

    public static int GetOptimalFontSize(string textStr, FontStyle style, float maxWidth, int minFont, int maxFont) 
    {
        int counter = maxFont;
        
        //measure text
        GameObject meterGo = new GameObject("Temp");
		Text meterText = meterGo.AddComponent<Text>();
        meterText.font = Resources.Load<Font>(AppController.Instance.GUIParams.TextParams.DefaultFont);
        meterText.fontStyle = style;
        meterText.text = textStr;
        meterText.fontSize = counter;
        
        // preferredWidth depends on the current font size, so it is measured again after each size
        // change.
        float widthMeter = meterText.preferredWidth;
        
        while (true)
        {
            // Steps down one point at a time until the text fits or minFont is reached. With
            // maxFont 40 and minFont 20, a first fit at 34 returns 34; if even 20 is too wide, 20
            // is returned.
            if (widthMeter < maxWidth)
                break;
            if (counter <= minFont)
                break;
            
            counter--;
            meterText.fontSize = counter;
            widthMeter = meterText.preferredWidth;
        }
        Object.Destroy(meterGo);
        return counter;
    }
       
}
