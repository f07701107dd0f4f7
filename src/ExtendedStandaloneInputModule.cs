using UnityEngine.EventSystems;

/// <summary>
/// Gives GUIHelper the objects under the mouse pointer.
/// </summary>
public class ExtendedStandaloneInputModule : StandaloneInputModule
{
    public static ExtendedStandaloneInputModule Instance;

    void Awake()
    {
        Instance = this;
    }

    public static PointerEventData GetPointerEventData()
    {
        return Instance.GetLastPointerEventData(kMouseLeftId);
    }
}
