using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Fades the panel's image in while openPanel is true and out while it is false.
/// </summary>
public class PanelFadeAnimationScript : MonoBehaviour
{
    public bool openPanel = false;

    void Update()
    {
        Image panelImage = GetComponent<Image>();
        Color lastcolor = panelImage.color;
        float alpha = openPanel ? Math.Min(1, lastcolor.a + Time.deltaTime) : Math.Max(0, lastcolor.a - Time.deltaTime);
        panelImage.color = new Color(lastcolor.r, lastcolor.g, lastcolor.b, alpha);
    }
}
