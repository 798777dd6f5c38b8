using UnityEngine;

/// <summary>
/// The hit and blast effects, pooled by EFFECTKIND under one manager object that it makes on first
/// use. An effect plays through its EffectObject, which leaves it once its particles are done; a
/// finished effect of the same prefab is played again where the next one is asked for, and past the
/// kind's cap the oldest one that may be broken off (else the oldest) is taken.
/// </summary>
[System.Serializable]
public class EffectAmountManager : MonoBehaviour
{
	[System.NonSerialized]
	static EffectAmountManager instance;

	/// <summary>
	/// The most effects of one kind at once; maxAmounts[kind] when set above 0.
	/// </summary>
	public int maxAmount = 5;
	public int[] maxAmounts = new int[(int)EFFECTKIND.Max];
	/// <summary>
	/// How long an effect played outside the pools stays.
	/// </summary>
	public float effectTime = 2f;
	private UnityScript.Lang.Array[] objectArray = new UnityScript.Lang.Array[(int)EFFECTKIND.Max];

	public virtual void Start()
	{
		if (instance == null)
			instance = this;
	}

	public static void createObject()
	{
		if (instance == null)
			instance = new GameObject("EffectAmountManager").AddComponent<EffectAmountManager>();
	}

	/// <summary>
	/// Plays prefab's effect of the given kind at pos; a kind outside EFFECTKIND plays it outside the pools.
	/// </summary>
	public static GameObject addObject(int kind, GameObject prefab, Vector3 pos, Quaternion rot)
	{
		createObject();
		if (kind < 0 || kind >= instance.objectArray.Length)
			return playParticleSystem(prefab, pos, rot);
		UnityScript.Lang.Array pool = instance.getPool(kind);
		int idx = -1;
		int oldest = 0;
		for (int i = pool.length - 1; i >= 0; i--)
		{
			GameObject entry = pool[i] as GameObject;
			EffectObject eo = entry.GetComponent<EffectObject>();
			if (eo == null && entry.name == prefab.name + "(Clone)")
				idx = i;
			else if (eo != null && eo.isBreak)
				oldest = i;
		}
		GameObject go = null;
		if (idx == -1 && pool.length >= (instance.maxAmounts[kind] > 0 ? instance.maxAmounts[kind] : instance.maxAmount))
			idx = oldest;
		if (idx != -1)
		{
			go = pool[idx] as GameObject;
			pool.RemoveAt(idx);
			if (go.name != prefab.name + "(Clone)")
			{
				Destroy(go);
				go = null;
			}
		}
		if (go == null)
			go = Instantiate(prefab) as GameObject;
		go.transform.position = pos;
		go.transform.rotation = rot;
		pool.Add(go);
		go.transform.parent = instance.transform;
		play(go);
		return go;
	}

	/// <summary>
	/// The kind's effects, oldest first; those destroyed meanwhile are left out.
	/// </summary>
	UnityScript.Lang.Array getPool(int kind)
	{
		UnityScript.Lang.Array pool = objectArray[kind] ?? (objectArray[kind] = new UnityScript.Lang.Array());
		for (int i = pool.length - 1; i >= 0; i--)
			if ((pool[i] as GameObject) == null)
				pool.RemoveAt(i);
		return pool;
	}

	/// <summary>
	/// Plays prefab's effect once, outside the pools; it is removed after effectTime.
	/// </summary>
	public static GameObject playParticleSystem(GameObject prefab, Vector3 pos, Quaternion rot)
	{
		createObject();
		GameObject go = Instantiate(prefab, pos, rot) as GameObject;
		play(go);
		Destroy(go, instance.effectTime);
		return go;
	}

	static void play(GameObject go)
	{
		go.SetActive(true);
		EffectObject eo = go.GetComponent<EffectObject>();
		if (eo == null)
			eo = go.AddComponent<EffectObject>();
		eo.setEffectData(128, true);
		foreach (ParticleSystem ps in go.GetComponentsInChildren<ParticleSystem>())
			ps.Play();
	}
}
