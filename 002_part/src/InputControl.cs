using UnityEngine;

/// <summary>
/// The player's touch, aim and weapon input on the level's control object. The popups over the level
/// only name it.
/// </summary>
[System.Serializable]
public class InputControl : MonoBehaviour
{
}
