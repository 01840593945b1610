using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// On the player object: its poses, in the order the game controllers use them (0 idle, 1 and 2
/// casting, 3 showing the catch).
/// </summary>
public class ControllerFishRod : MonoBehaviour
{
    public List<GameObject> PlayerList = new List<GameObject>();
}
