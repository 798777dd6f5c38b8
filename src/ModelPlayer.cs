using UnityEngine;

/// <summary>
/// The player's body, on the object tagged Player that the level's control sits on
/// (GameControlBase.getPlayerScript).
/// </summary>
[System.Serializable]
public class ModelPlayer : MonoBehaviour
{
}
