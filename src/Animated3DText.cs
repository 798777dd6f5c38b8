/// <summary>
/// Floating text that starts at a target (or its own spot) plus posShift, rises by aniOffset over
/// aniTime seconds while fading, then destroys its own GameObject.
/// </summary>
[System.Serializable]
public class Animated3DText : UnityEngine.MonoBehaviour
{
	public UnityEngine.Color FontColor = UnityEngine.Color.white;

	public UnityEngine.Transform targetTransform;

	public UnityEngine.Vector3 posShift = UnityEngine.Vector3.zero;

	public float aniTime = 2f;

	public UnityEngine.Vector3 aniOffset = new UnityEngine.Vector3(0f, 0.25f, 0f);

	public bool FadeOut = true;

	private UnityEngine.Transform thisTransform;

	private float passTime = 0f;

	private UnityEngine.Vector3 startPosition;

	private UnityEngine.Vector3 endPosition;

	private UnityEngine.Material material;

	public virtual void Awake()
	{
		// Reading renderer.material gives this renderer its own material instance, so the colour
		// and alpha changes below touch only this text.
		material = this.renderer.material;
		material.color = FontColor;
	}

	public virtual void Start()
	{
		thisTransform = this.transform;
		thisTransform.position = ((!(bool)(UnityEngine.Object)targetTransform) ? thisTransform.position : targetTransform.position) + posShift;
		startPosition = thisTransform.position;
		endPosition = thisTransform.position + aniOffset;
	}

	public virtual void Update()
	{
		passTime += UnityEngine.Time.deltaTime;
		if (passTime < aniTime)
		{
			thisTransform.position = UnityEngine.Vector3.Lerp(startPosition, endPosition, passTime / aniTime);
			if (FadeOut)
			{
				// Alpha runs from 3 to 0, so it stays at or above 1 for the first two thirds of
				// aniTime.
				float a = UnityEngine.Mathf.Lerp(3f, 0f, passTime / aniTime);
				UnityEngine.Color color = material.color;
				color.a = a;
				material.color = color;
			}
		}
		else
		{
			UnityEngine.Object.Destroy(thisTransform.gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
