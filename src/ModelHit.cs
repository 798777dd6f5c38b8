using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Puts on a model the dummies where hits show their particles: a HitPoint under each of its body
/// bones (the root when the model lacks the bone), and a HelmetPoint on the head of the models that
/// wear a helmet.
/// </summary>
public class ModelHit
{
	public static string[] hitBones = new string[] { "Bip001 Spine1", "Bip001 Head" };
	/// <summary>
	/// Model names (MODEL) starting with one of these wear a helmet.
	/// </summary>
	public static string[] helmetModels = new string[] { "zombie_04" };

	public static Array addHitPoint(GameObject _go, string model_name)
	{
		return addPoints(_go, "HitPoint", hitBones);
	}

	public static Array addHelmetPoint(GameObject _go, string model_name)
	{
		bool hasHelmet = System.Array.Exists(helmetModels, model_name.StartsWith);
		return addPoints(_go, "HelmetPoint", hasHelmet ? new string[] { "Bip001 Head" } : new string[0]);
	}

	static Array addPoints(GameObject _go, string _name, string[] _bones)
	{
		Array points = new Array();
		Transform[] tfs = _go.GetComponentsInChildren<Transform>();
		foreach (string bone in _bones)
		{
			Transform parent = ModelRagdoll.GetTF(bone, tfs);
			Transform point = new GameObject(_name).transform;
			point.parent = parent != null ? parent : _go.transform;
			point.localPosition = Vector3.zero;
			points.Add(point);
		}
		return points;
	}
}
