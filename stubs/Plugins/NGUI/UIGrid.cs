// Stand-in for NGUI's layout and scrolling helpers: UIGrid and UITable (place their children), UIScrollView,
// UICenterOnChild (moves the scroll view over frames until the nearest child is centred), UIDraggableCamera
// and UIDragCamera (a drag on an object moves the camera).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }

	public Arrangement arrangement = Arrangement.Horizontal;
	public int maxPerLine;
	public float cellWidth = 200f, cellHeight = 200f;
	public bool sorted, hideInactive = true;
	/// <summary>Set to lay the children out at the next Update.</summary>
	public bool repositionNow;

	void Start() => Reposition();
	void Update() { if (repositionNow) { repositionNow = false; Reposition(); } }

	/// <summary>Puts the children in cells, line by line (maxPerLine a line, 0 = one line), downwards and to the right.</summary>
	public void Reposition()
	{
		List<Transform> list = transform.Cast<Transform>().Where(t => !hideInactive || t.gameObject.activeSelf).ToList();
		if (sorted) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		int x = 0, y = 0;
		foreach (Transform t in list)
		{
			float z = t.localPosition.z;
			t.localPosition = arrangement == Arrangement.Horizontal ? new Vector3(cellWidth * x, -cellHeight * y, z) : new Vector3(cellWidth * y, -cellHeight * x, z);
			if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
		}
	}
}

public class UITable : MonoBehaviour
{
	public enum Direction { Down, Up }

	public int columns;
	public Direction direction = Direction.Down;
	public Vector2 padding = Vector2.zero;
	public bool sorted, hideInactive = true;
	public bool repositionNow;

	void Start() => Reposition();
	void Update() { if (repositionNow) { repositionNow = false; Reposition(); } }

	/// <summary>Puts the children in rows of columns (0 = one row), each cell as wide and high as the widgets of
	/// the largest child in its column and row, plus padding on each side.</summary>
	public void Reposition()
	{
		List<Transform> list = transform.Cast<Transform>().Where(t => !hideInactive || t.gameObject.activeSelf).ToList();
		if (sorted) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		if (list.Count == 0) return;
		int cols = columns > 0 ? columns : list.Count, rows = (list.Count + cols - 1) / cols;
		Bounds[] b = new Bounds[list.Count];
		float[] colWidth = new float[cols], rowHeight = new float[rows];
		for (int i = 0; i < list.Count; i++)
		{
			b[i] = NGUIMath.CalculateRelativeWidgetBounds(transform, list[i]);
			b[i].center -= list[i].localPosition;
			colWidth[i % cols] = Mathf.Max(colWidth[i % cols], b[i].size.x);
			rowHeight[i / cols] = Mathf.Max(rowHeight[i / cols], b[i].size.y);
		}
		float y = 0f;
		for (int r = 0; r < rows; r++)
		{
			float x = 0f;
			for (int c = 0; c < cols && r * cols + c < list.Count; c++)
			{
				int i = r * cols + c;
				float py = direction == Direction.Down ? -(y + padding.y) - b[i].max.y : y + padding.y - b[i].min.y;
				list[i].localPosition = new Vector3(x + padding.x - b[i].min.x, py, list[i].localPosition.z);
				x += colWidth[c] + padding.x * 2f;
			}
			y += rowHeight[r] + padding.y * 2f;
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
	public Vector2 scale = Vector2.one;

	/// <summary>Moves the camera against the drag, so the content follows the finger.</summary>
	public void Drag(Vector2 delta) => transform.localPosition -= new Vector3(delta.x * scale.x, delta.y * scale.y, 0f);
}

public class UIDragCamera : MonoBehaviour
{
	public UIDraggableCamera draggableCamera;

	void OnDrag(Vector2 delta)
	{
		if (enabled && draggableCamera != null) draggableCamera.Drag(delta);
	}
}
