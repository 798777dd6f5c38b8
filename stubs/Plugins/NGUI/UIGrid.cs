// Stand-in for NGUI's layout and scrolling helpers: UIGrid and UITable (place their children), UIScrollView,
// UICenterOnChild (moves the scroll view over frames until the nearest child is centred), UIDraggableCamera
// and UIDragCamera (a drag on an object moves the camera).
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200f;
	/// <summary>Set to lay the children out at the next Update.</summary>
	public bool repositionNow;

	void Start() => Reposition();
	void Update() { if (repositionNow) { repositionNow = false; Reposition(); } }

	/// <summary>Puts the active children in one line of cells, left to right.</summary>
	void Reposition()
	{
		int x = 0;
		foreach (Transform t in transform)
			if (t.gameObject.activeSelf) t.localPosition = new Vector3(cellWidth * x++, 0f, t.localPosition.z);
	}
}

public class UITable : MonoBehaviour
{
	void Start() => Reposition();

	/// <summary>Puts the active children in one row, each cell as wide as the child's widgets, tops level.</summary>
	public void Reposition()
	{
		float x = 0f;
		foreach (Transform t in transform)
		{
			if (!t.gameObject.activeSelf) continue;
			Bounds b = NGUIMath.CalculateRelativeWidgetBounds(transform, t);
			b.center -= t.localPosition;
			t.localPosition = new Vector3(x - b.min.x, -b.max.y, t.localPosition.z);
			x += b.size.x;
		}
	}
}

public class UIScrollView : MonoBehaviour
{
	Vector3 mStartPosition;
	Vector2 mStartClipOffset;

	void Awake()
	{
		mStartPosition = transform.localPosition;
		UIPanel panel = GetComponent<UIPanel>();
		if (panel != null) mStartClipOffset = panel.clipOffset;
	}

	/// <summary>Moves the content back to where it was when the view woke (its start).</summary>
	public void ResetPosition()
	{
		transform.localPosition = mStartPosition;
		UIPanel panel = GetComponent<UIPanel>();
		if (panel != null) panel.clipOffset = mStartClipOffset;
	}
}

public class UICenterOnChild : MonoBehaviour
{
	public delegate void OnFinished();

	public float springStrength = 8f;
	public OnFinished onFinished;

	GameObject mCenteredObject;
	UIPanel mPanel;
	Vector3 mTarget;
	bool mMoving;

	/// <summary>The child that is centred, or being centred.</summary>
	public GameObject centeredObject => mCenteredObject;

	void OnEnable() => Recenter();

	/// <summary>Centres the active child nearest to the centre of the view (as NGUI does when a drag ends).</summary>
	public void Recenter()
	{
		mPanel = GetComponentInParent<UIPanel>();
		Vector3 center = ViewCenter();
		Transform best = null;
		float bestDistance = float.MaxValue;
		foreach (Transform t in transform)
		{
			if (!t.gameObject.activeInHierarchy) continue;
			float d = (t.position - center).sqrMagnitude;
			if (d < bestDistance) { bestDistance = d; best = t; }
		}
		if (best != null) CenterOn(best);
	}

	/// <summary>Moves the view over frames until target is at its centre, then calls onFinished.</summary>
	public void CenterOn(Transform target)
	{
		if (mPanel == null) mPanel = GetComponentInParent<UIPanel>();
		mCenteredObject = target.gameObject;
		if (mPanel == null) { onFinished?.Invoke(); return; }
		Transform pt = mPanel.transform;
		Vector3 relative = (Vector3)mPanel.clipOffset - pt.InverseTransformPoint(target.position);
		relative.z = 0f;
		mTarget = pt.localPosition + relative;
		mMoving = true;
	}

	Vector3 ViewCenter() => mPanel != null ? mPanel.transform.TransformPoint(mPanel.clipOffset) : transform.position;

	void Update()
	{
		if (!mMoving || mPanel == null) return;
		Transform pt = mPanel.transform;
		Vector3 before = pt.localPosition;
		Vector3 after = Vector3.Lerp(before, mTarget, 1f - (float)System.Math.Exp(-springStrength * Time.unscaledDeltaTime));
		if ((mTarget - after).sqrMagnitude < 0.01f) after = mTarget;
		pt.localPosition = after;
		mPanel.clipOffset -= (Vector2)(after - before);
		if (after != mTarget) return;
		mMoving = false;
		onFinished?.Invoke();
	}
}

public class UIDraggableCamera : MonoBehaviour
{
	/// <summary>Moves the camera against the drag, so the content follows the finger.</summary>
	public void Drag(Vector2 delta) => transform.localPosition -= new Vector3(delta.x, delta.y, 0f);
}

public class UIDragCamera : MonoBehaviour
{
	public UIDraggableCamera draggableCamera;

	void OnDrag(Vector2 delta)
	{
		if (enabled && draggableCamera != null) draggableCamera.Drag(delta);
	}
}
