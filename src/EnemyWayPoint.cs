using System.Collections;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// A point of an enemy path in the scene. The points with one pointID make a path, walked by
/// stepID (0 to 98); a point index packs both as pointID * 100 + stepID. RebuildWaypointList files
/// the scene's points in the static tables: waypointHashtable (pointID: the Array of its points)
/// and NpcIDHashtable (a kind of the stage row: the Array of the point indexes where it may spawn).
/// </summary>
[System.Serializable]
public class EnemyWayPoint : MonoBehaviour
{
	/// <summary>
	/// A flag_Dodge_Setting: a corner the enemy passes on its way in, without stopping.
	/// </summary>
	[System.NonSerialized]
	public static int DODGE_SETTING_TURN_POINT = 1;
	[System.NonSerialized]
	public static Hashtable waypointHashtable = new Hashtable();
	[System.NonSerialized]
	public static Hashtable NpcIDHashtable = new Hashtable();

	public int pointID;
	public int stepID;
	/// <summary>
	/// The kinds of the stage row (their NPC index) that may spawn here.
	/// </summary>
	public int[] npcIDs = new int[0];
	/// <summary>
	/// The first wave that may spawn here.
	/// </summary>
	public int enableWave;
	[HideInInspector]
	public bool hasUsed;
	/// <summary>
	/// Added to the height of an enemy that spawns here.
	/// </summary>
	public float shiftHeight;
	/// <summary>
	/// An enemy stops up to this far before or past the point, on its line to it.
	/// </summary>
	public float randomRange;
	public int flag_Dodge_Setting;
	public bool dontCheckHeight;
	/// <summary>
	/// Bits: 2 faces left, 8 climbs, 16 rolls, 32 throws from here, 64 rises.
	/// </summary>
	public int flags_Restrict_Action;
	/// <summary>
	/// Bits: 128 full protection.
	/// </summary>
	public int flags_NpcType;
	/// <summary>
	/// An enemy arriving here goes on to the end point it spawned for (the last step of path
	/// endPointID) when that is not this point's.
	/// </summary>
	public bool useEndPointGroup;
	public int endPointID;
	/// <summary>
	/// Removed (its DestroyScript) by the first attack made from here.
	/// </summary>
	public GameObject destroyObject;

	public static int getPointIdx(int pointID, int stepID) { return pointID * 100 + stepID; }
	public static int getPointID(int pointIdx) { return pointIdx / 100; }
	public static int getStepID(int pointIdx) { return pointIdx % 100; }

	public static void RebuildWaypointList()
	{
		clear();
		foreach (EnemyWayPoint point in FindObjectsOfType(typeof(EnemyWayPoint)))
		{
			if (!waypointHashtable.ContainsKey(point.pointID))
				waypointHashtable[point.pointID] = new Array();
			((Array)waypointHashtable[point.pointID]).Add(point);
			foreach (int npcID in point.npcIDs)
			{
				if (!NpcIDHashtable.ContainsKey(npcID))
					NpcIDHashtable[npcID] = new Array();
				((Array)NpcIDHashtable[npcID]).Add(getPointIdx(point.pointID, point.stepID));
			}
		}
	}

	/// <summary>
	/// The point at a point index, or null.
	/// </summary>
	public static EnemyWayPoint Find(int pointIdx)
	{
		Array points = waypointHashtable[getPointID(pointIdx)] as Array;
		if (points != null)
			foreach (EnemyWayPoint point in points)
				if (point.stepID == getStepID(pointIdx))
					return point;
		return null;
	}

	/// <summary>
	/// The last step of path endPointID, or null.
	/// </summary>
	public static EnemyWayPoint FindEndPoint(int endPointID)
	{
		EnemyWayPoint end = null;
		Array points = waypointHashtable[endPointID] as Array;
		if (points != null)
			foreach (EnemyWayPoint point in points)
				if (end == null || point.stepID > end.stepID)
					end = point;
		return end;
	}

	public static void clear()
	{
		waypointHashtable.Clear();
		NpcIDHashtable.Clear();
	}
}
