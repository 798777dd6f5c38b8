// Stand-in for NGUI's helper classes NGUITools (activation, adding children) and NGUIMath (widget bounds,
// keeping a rectangle inside an area).
using UnityEngine;

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state)
	{
		if (go != null) go.SetActive(state);
	}

	/// <summary>A new empty child on the parent's layer, at the parent's origin.</summary>
	public static GameObject AddChild(GameObject parent)
	{
		GameObject go = new GameObject("GameObject");
		Attach(parent, go);
		return go;
	}

	/// <summary>A copy of the prefab as a child on the parent's layer, at the parent's origin.</summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = (GameObject)Object.Instantiate(prefab);
		Attach(parent, go);
		return go;
	}

	static void Attach(GameObject parent, GameObject go)
	{
		if (parent == null) return;
		Transform t = go.transform;
		t.SetParent(parent.transform, false);
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		go.layer = parent.layer;
	}
}

public static class NGUIMath
{
	/// <summary>World-space bounds of the active widgets at and below t (a point at t when there is none).</summary>
	public static Bounds CalculateAbsoluteWidgetBounds(Transform t)
	{
		if (t == null) return new Bounds(Vector3.zero, Vector3.zero);
		bool any = false;
		Vector3 min = Vector3.zero, max = Vector3.zero;
		foreach (UIWidget w in t.GetComponentsInChildren<UIWidget>())
		{
			if (!w.enabled) continue;
			foreach (Vector3 c in w.worldCorners)
			{
				min = any ? Vector3.Min(min, c) : c;
				max = any ? Vector3.Max(max, c) : c;
				any = true;
			}
		}
		if (!any) return new Bounds(t.position, Vector3.zero);
		Bounds b = new Bounds();
		b.center = (min + max) * 0.5f;
		b.size = max - min;
		return b;
	}

	/// <summary>Bounds of the active widgets at and below content, in relativeTo's local space.</summary>
	internal static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content)
	{
		Bounds world = CalculateAbsoluteWidgetBounds(content);
		Vector3 a = relativeTo.InverseTransformPoint(world.min), b = relativeTo.InverseTransformPoint(world.max);
		Bounds local = new Bounds();
		local.center = (a + b) * 0.5f;
		local.size = Vector3.Max(a, b) - Vector3.Min(a, b);
		return local;
	}

	/// <summary>How far the rectangle (minRect..maxRect) must move to sit inside the area (minArea..maxArea);
	/// a rectangle larger than the area must cover it instead.</summary>
	public static Vector2 ConstrainRect(Vector2 minRect, Vector2 maxRect, Vector2 minArea, Vector2 maxArea) =>
		new Vector2(Constrain(minRect.x, maxRect.x, minArea.x, maxArea.x), Constrain(minRect.y, maxRect.y, minArea.y, maxArea.y));

	static float Constrain(float min, float max, float areaMin, float areaMax)
	{
		if (max - min <= areaMax - areaMin)
			return min < areaMin ? areaMin - min : max > areaMax ? areaMax - max : 0f;
		return min > areaMin ? areaMin - min : max < areaMax ? areaMax - max : 0f;
	}
}
