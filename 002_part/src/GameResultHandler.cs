using UnityEngine;

/// <summary>
/// The level's result screen (a field of the level control).
/// </summary>
[System.Serializable]
public class GameResultHandler : MonoBehaviour
{
}
