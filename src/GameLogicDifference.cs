using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Spot-the-difference mode of a level. The level fills the selectable elements of the right and
/// the left picture.
/// </summary>
public class GameLogicDifference : MonoBehaviour
{
    public static GameLogicDifference Instance;

    public List<GameObject> selectedElementsRight = new List<GameObject>();
    public List<GameObject> selectedElementsLeft = new List<GameObject>();

    void Awake()
    {
        Instance = this;
    }
}
