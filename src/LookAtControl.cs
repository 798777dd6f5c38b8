/*
 * Turns the player toward a dummy target that follows touch input. The dummy is placed at the
 * player's position and pushed to world z deep_z. setDummyBound measures which world x and y range
 * the screen covers at the dummy's depth, using Camera.main. updateDummyPosition places the dummy
 * within that range by the touch's screen fraction, then turns the player toward it.
 */
using UnityEngine;

[System.Serializable]
public class LookAtControl : MonoBehaviour
{
	public Transform dummy;
	public Transform playerTransform;

	public float deep_z = -40;
	public float mini_y = 0.3f;

	private Rect boundRect = new Rect(0, 0, 10, 10);
	private Vector3 originPosition;
	private float Dummy_Z;

	public virtual void Start ()
	{
		if(playerTransform)
		{
			dummy.localPosition = playerTransform.localPosition;
			dummy.position = new Vector3(dummy.position.x, dummy.position.y, deep_z);
			originPosition = dummy.localPosition;
			setDummyBound();
		}
	}

	public virtual void setDummyBound ()
	{
		Dummy_Z = Camera.main.WorldToScreenPoint(dummy.position).z;

		// x is taken at the right screen edge and the far corner at the left edge, so a touch at
		// screen x 0 places the dummy at the world x seen at the right edge.
		boundRect.x = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, Dummy_Z)).x;
		// The lower bound is fixed at mini_y; the upper bound comes from the top of the screen.
		boundRect.y = mini_y;
		
		Vector3 max = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, Dummy_Z));
		
		boundRect.width = max.x - boundRect.x;
		boundRect.height = max.y - boundRect.y;
		if(Debug.isDebugBuild)Debug.Log("setDummyBound() boundRect = " + boundRect);
	}

	public virtual void updateDummyPosition (Vector2 touchPosition)
	{
		if(playerTransform)
		{
			// The x position is an offset from originPosition.x, while y is set absolutely. Touch
			// fractions run from 0 to 1 across the screen.
			dummy.localPosition = new Vector3(originPosition.x + Mathf.Lerp(boundRect.xMin, boundRect.xMax, touchPosition.x / Screen.width),dummy.localPosition.y,dummy.localPosition.z);
			dummy.localPosition = new Vector3(dummy.localPosition.x, Mathf.Lerp(boundRect.yMin, boundRect.yMax, touchPosition.y / Screen.height),dummy.localPosition.z);
			playerTransform.LookAt(dummy);
		}
	}

	public virtual void setPlayerTransform (Transform _tf)
	{
		// Only the first assignment sets up the dummy and bounds; later calls just swap the
		// target.
		if(playerTransform == null)
		{
			playerTransform = _tf;
			dummy.localPosition = playerTransform.localPosition;
			dummy.position = new Vector3(dummy.position.x, dummy.position.y, deep_z);
			originPosition = dummy.localPosition;
			setDummyBound();

		}
		else playerTransform = _tf;

	}
}
