using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Game mode of a level. The level fills activeItems with the items the player can tap.
/// </summary>
public class GameLogicFind : MonoBehaviour
{
    public static GameLogicFind Instance;

    public List<GameObject> activeItems = new List<GameObject>();

    void Awake()
    {
        Instance = this;
    }
}
