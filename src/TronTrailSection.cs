using UnityEngine;

[System.Serializable]
public class TronTrailSection
{
	/// <summary>
	/// One sample of the trail; sections are ordered by time.
	/// </summary>
	public Vector3 point; // sampled bone position
	public Vector3 upDir; // sampled bone up direction
	public float time; // time when sampled.
}
