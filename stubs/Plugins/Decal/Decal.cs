// Stand-in for the decal sample scripts (Decal, DecalMode, BulletMarkManager): a decal is a textured quad on its own
// transform, laid onto the objects it affects; no mesh is cut or drawn.
using System.Collections.Generic;
using UnityEngine;

public enum DecalMode { VOUMETRIC }

public class Decal : MonoBehaviour
{
	public static int dCount;

	public GameObject[] affectedObjects;
	public DecalMode decalMode;
	public float pushDistance;
	public Material decalMaterial;
	public Vector2 tiling = Vector2.one;
	public Vector2 offset = Vector2.zero;
	// What CalculateDecal made: the quad's corners in world space and their texture coordinates.
	public Vector3[] vertices = new Vector3[0];
	public Vector2[] uv = new Vector2[0];

	static Decal() { Engine.OnReset += () => dCount = 0; }

	// The decal looks along its forward axis onto the affected objects. Its quad is the transform's unit square,
	// lifted back off them by pushDistance, and shows the part of the texture that tiling and offset pick. With
	// no affected object left there is nothing to lay it on.
	public void CalculateDecal()
	{
		bool anyTarget = false;
		if (affectedObjects != null)
			foreach (GameObject go in affectedObjects)
				anyTarget |= go != null;
		if (!anyTarget)
		{
			vertices = new Vector3[0];
			uv = new Vector2[0];
			return;
		}
		vertices = new Vector3[4];
		uv = new Vector2[4];
		Vector3 lift = -transform.forward * pushDistance;
		for (int i = 0; i < 4; i++)
		{
			float cx = i == 1 || i == 2 ? 0.5f : -0.5f, cy = i >= 2 ? 0.5f : -0.5f;
			vertices[i] = transform.TransformPoint(new Vector3(cx, cy, 0f)) + lift;
			uv[i] = new Vector2(offset.x + (cx + 0.5f) * tiling.x, offset.y + (cy + 0.5f) * tiling.y);
		}
	}
}

// The bullet marks in place, oldest first. Past MaxMarks the oldest is destroyed. Add answers how far the new mark
// is lifted above the earlier ones, so that overlapping marks stack instead of sharing one depth.
public static class BulletMarkManager
{
	const int MaxMarks = 50;
	const float Step = 0.0002f;
	static readonly List<GameObject> marks = new List<GameObject>();

	static BulletMarkManager() { Engine.OnReset += () => marks.Clear(); }

	public static float Add(GameObject mark)
	{
		marks.RemoveAll(m => m == null || m == mark);
		if (marks.Count >= MaxMarks)
		{
			Object.Destroy(marks[0]);
			marks.RemoveAt(0);
		}
		marks.Add(mark);
		return marks.Count * Step;
	}
}
