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
        // -1 is the mouse pointer.
        return Instance.GetLastPointerEventData(-1);
    }
}
