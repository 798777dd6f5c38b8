using UnityEngine;

[System.Serializable]
public class ShellAmountManager : MonoBehaviour
{
	[System.NonSerialized]
	static private ShellAmountManager instance;

	public System.Object ClearAllObject;
	public int maxAmounts = 20;
	public UnityScript.Lang.Array objectArray;
	public float farDistance = -8.0f;

	public virtual void Start()
	{
		if (instance == null)instance = this;
	}
	static public void createObject()
	{
		if (instance == null)
		{
			GameObject go = new GameObject("ShellAmountManager");
			instance = go.AddComponent("ShellAmountManager") as ShellAmountManager;
			instance.objectArray = new UnityScript.Lang.Array();
		}
	}
	static public void Init(int maxamount)
	{
		if (instance == null)createObject();
		else Clear();
		instance.maxAmounts = maxamount;
	}
	static public bool getDistanceCanAdd(float distance_z)
	{
		if (instance == null) createObject();
		// Accepts only distance_z >= farDistance, so with -8, -8 passes and -9 is rejected.
		return !(instance.farDistance > distance_z);
	}
	static public void Add(GameObject go)
	{
		if (instance == null) createObject();
		GameObject newgo = null;

		// Oldest entry goes first. With maxAmounts 20, the 21st Add destroys index 0 before
		// appending.
		if (instance.objectArray.length >= instance.maxAmounts)
		{
			newgo = instance.objectArray[0] as GameObject;
			if (newgo != null)
				Destroy(newgo);
			instance.objectArray.RemoveAt(0);
		}
		instance.objectArray.Add(go);
		// Parenting under the manager keeps tracked shells grouped under one scene object.
		go.transform.parent = instance.transform;
	}
	static public void Clear()
	{
		GameObject newgo = null;
		// Init calls this only after instance exists.
		if (instance.objectArray.length > 0)
		{
			for (int i = 0; i < instance.objectArray.length; i++)
			{
				newgo = instance.objectArray[i] as GameObject;
				Destroy(newgo);
			}
			instance.objectArray.Clear();
		}
	}
}
