/// <summary>
/// Floating NGUI widget that rises by aniOffset in local units over aniTime seconds, may drift
/// sideways and fade, then destroys itself. setPosition or setOffset fixes the start and end
/// points. If neither runs, both stay zero and the widget rises from y 0 to y 25.
/// </summary>
[System.Serializable]
[UnityEngine.RequireComponent(typeof(UIWidget))]
public class AnimatedNGUIObject : UnityEngine.MonoBehaviour
{
	public UnityEngine.Camera nguiCamera;

	public UnityEngine.Color FontColor = UnityEngine.Color.white;

	public UnityEngine.Transform targetTransform;

	public UnityEngine.Vector3 posShift = UnityEngine.Vector3.zero;

	public float aniTime = 2f;

	public UnityEngine.Vector3 aniOffset = new UnityEngine.Vector3(0f, 25f, 0f);

	public bool FadeOut = true;

	/// <summary>
	/// Static, so one switch turns sideways drift on or off for every instance at once.
	/// </summary>
	[System.NonSerialized]
	public static bool isDynamicMove;

	public float dynamicOffsetX = -50f;

	private UIWidget widget;

	private UnityEngine.Transform thisTransform;

	private float passTime = 0f;

	private UnityEngine.Vector3 startPosition;

	private UnityEngine.Vector3 endPosition;

	public virtual void Awake()
	{
		widget = this.GetComponent(typeof(UIWidget)) as UIWidget;
		widget.color = FontColor;
		thisTransform = this.transform;
	}

	/// <summary>
	/// Maps a world point seen by the main camera to the same screen spot under the NGUI camera,
	/// shifted by offset; must be called before Update starts the rise.
	/// </summary>
	public virtual void setPosition(UnityEngine.Vector3 targetPosition, UnityEngine.Vector2 offset)
	{
		UnityEngine.Vector3 viewportPos = UnityEngine.Camera.main.WorldToViewportPoint(targetPosition + posShift);
		UnityEngine.Vector3 position = nguiCamera.ViewportToWorldPoint(viewportPos);
		// Flattening z keeps only the screen placement; the depth from the main camera is dropped.
		position.z = 0f;
		thisTransform.position = position;
		setOffset(offset);
	}

	/// <summary>
	/// Starts the rise from where the object stands, shifted by offset in NGUI local units.
	/// </summary>
	public virtual void setOffset(UnityEngine.Vector2 offset)
	{
		thisTransform.localPosition += new UnityEngine.Vector3(offset.x, offset.y, 0f);
		startPosition = thisTransform.localPosition;
		endPosition = thisTransform.localPosition + aniOffset;
	}

	public virtual void Update()
	{
		passTime += UnityEngine.Time.deltaTime;
		if (passTime < aniTime)
		{
			// Only y follows the lerp. x is read back from the transform, so offsets and drift
			// along x persist. With aniTime 2, one second in puts y halfway, 12.5 above the start
			// for the default offset.
			float y = UnityEngine.Mathf.Lerp(startPosition.y, endPosition.y, passTime / aniTime);
			UnityEngine.Vector3 localPosition = thisTransform.localPosition;
			localPosition.y = y;
			thisTransform.localPosition = localPosition;
			if (isDynamicMove)
			{
				// Drift is per second: the default -50 moves the widget left by 50 local units
				// each second.
				float x = thisTransform.localPosition.x + UnityEngine.Time.deltaTime * dynamicOffsetX;
				UnityEngine.Vector3 driftPosition = thisTransform.localPosition;
				driftPosition.x = x;
				thisTransform.localPosition = driftPosition;
			}
			if (FadeOut)
			{
				float a = UnityEngine.Mathf.Lerp(3f, 0f, passTime / aniTime);
				UnityEngine.Color color = widget.color;
				color.a = a;
				widget.color = color;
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

	static AnimatedNGUIObject()
	{
	}
}
