using UnityEngine;

/// <summary>
/// The player's touch, aim and weapon input on the level's control object. Only what the level
/// control calls so far: PauseAim holds the aim (the stage banner shows).
/// </summary>
[System.Serializable]
public class InputControl : MonoBehaviour
{
	protected bool isAimPaused;

	public virtual void PauseAim() { isAimPaused = true; }
}
