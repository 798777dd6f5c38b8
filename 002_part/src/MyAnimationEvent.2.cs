[System.Serializable]
public class MyAnimationEvent : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform targetMove;

	/// <summary>
	/// Meant as an animation event target; it hides this object rather than destroying it.
	/// </summary>
	public virtual void CloseMySelfTF()
	{
		this.gameObject.SetActive(false);
	}

	public virtual void Update()
	{
		// Follows the target's local position every frame, not its world position.
		if ((bool)(UnityEngine.Object)targetMove)
		{
			this.transform.localPosition = targetMove.localPosition;
		}
	}

	public virtual void Main()
	{
	}
}
