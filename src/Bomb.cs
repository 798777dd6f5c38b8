using UnityEngine;

/// <summary>
/// A lobbed projectile: once its thrower gives it a target (IsTarget), it flies from where it starts
/// to targetTF on an arc lobHeight high and lands there after lobTime seconds, the time its
/// Grenade_Remover waits before it goes off. A target that is gone leaves it flying to its last place.
/// </summary>
[System.Serializable]
public class Bomb : MonoBehaviour
{
	public Transform targetTF;
	public bool IsTarget;
	public float lobTime = 1f;
	public float lobHeight = 2f;

	private Vector3 startPos;
	private Vector3 targetPos;
	private float lobTimeCnt;

	public virtual void Start()
	{
		startPos = transform.position;
	}

	public virtual void Update()
	{
		if (!IsTarget || lobTimeCnt >= lobTime)
			return;
		if (targetTF != null)
			targetPos = targetTF.position;
		lobTimeCnt += Time.deltaTime;
		float t = Mathf.Min(lobTimeCnt / lobTime, 1f);
		// The height over the straight line is a parabola: 0 at both ends, lobHeight half way.
		transform.position = Vector3.Lerp(startPos, targetPos, t) + Vector3.up * (4f * lobHeight * t * (1f - t));
	}
}
