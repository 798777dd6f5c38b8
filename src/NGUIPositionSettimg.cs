/// <summary>
/// Each time it is enabled, places this object in gameCamera's world at the screen spot where
/// targetTransform appears to nguiCamera, and logs every stage in debug builds.
/// </summary>
[System.Serializable]
public class NGUIPositionSettimg : UnityEngine.MonoBehaviour
{
	public UnityEngine.Camera nguiCamera;

	public UnityEngine.Camera gameCamera;

	public UnityEngine.Transform targetTransform;

	private UnityEngine.Transform thisTransform;

	public virtual void Awake()
	{
		thisTransform = this.transform;
	}

	public virtual void OnEnable()
	{
		setPosition();
	}

	public virtual void setPosition()
	{
		UnityEngine.Vector3 viewportPos = nguiCamera.WorldToViewportPoint(targetTransform.position);
		// The viewport z, which is the distance from nguiCamera, is reused as the distance in
		// front of gameCamera.
		UnityEngine.Vector3 gamePos = gameCamera.ViewportToWorldPoint(viewportPos);
		// The world point goes into localPosition, so it lands on the matching spot only when the
		// parent's transform is identity.
		thisTransform.localPosition = gamePos;
		if (UnityEngine.Debug.isDebugBuild)
		{
			UnityEngine.Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition("targetPosition = ", (object)targetTransform.position));
		}
		if (UnityEngine.Debug.isDebugBuild)
		{
			UnityEngine.Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition("ngui_pos = ", (object)viewportPos));
		}
		if (UnityEngine.Debug.isDebugBuild)
		{
			UnityEngine.Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition("game_pos = ", (object)gamePos));
		}
		if (UnityEngine.Debug.isDebugBuild)
		{
			UnityEngine.Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition("thisTransform.localPosition = ", (object)thisTransform.localPosition));
		}
		if (UnityEngine.Debug.isDebugBuild)
		{
			UnityEngine.Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition("thisTransform.position = ", (object)thisTransform.position));
		}
		if (UnityEngine.Debug.isDebugBuild)
		{
			// Converting back through gameCamera should repeat the x and y of viewportPos, which
			// checks the mapping.
			UnityEngine.Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition("gameCamera.WorldToViewportPoint = ", (object)gameCamera.WorldToViewportPoint(gamePos)));
		}
	}

	public virtual void Main()
	{
	}
}
