using UnityEngine;

/// <summary>
/// The mission tips dialog shown before a level (a field of the level control).
/// </summary>
[System.Serializable]
public class MissionTipsHandler : MonoBehaviour
{
}
