// Stand-in for the decal sample scripts (Decal, DecalMode, BulletMarkManager): a decal keeps the settings it is given;
// no mesh is cut or drawn.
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

	/// <summary>Would build the decal's mesh on the affected objects; nothing is drawn here.</summary>
	public void CalculateDecal() { }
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
