using UnityEngine;

/// <summary>
/// The hit and blast effects, by EFFECTKIND. So far each effect is made where it is asked for and
/// removed after effectTime seconds.
/// </summary>
[System.Serializable]
public class EffectAmountManager : MonoBehaviour
{
	[System.NonSerialized]
	public static float effectTime = 2f;

	public static GameObject addObject(int kind, GameObject prefab, Vector3 pos, Quaternion rot)
	{
		GameObject go = Instantiate(prefab, pos, rot) as GameObject;
		Destroy(go, effectTime);
		return go;
	}

	public static void playParticleSystem(GameObject prefab, Vector3 pos, Quaternion rot)
	{
		addObject(-1, prefab, pos, rot);
	}
}
