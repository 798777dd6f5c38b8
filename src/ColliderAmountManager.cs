/*
 * Recycles a fixed set of box-collider objects on the Weapon layer. Add creates colliders,
 * inactive and parented to the manager, until maxAmounts exist, then hands the existing ones out
 * in rotation. Each call sets only the position, so the caller must activate the object. Init and
 * Clear destroy the pool and reset the rotation.
 */
using UnityEngine;
using System;

[System.Serializable]
public class ColliderAmountManager : MonoBehaviour{
	[System.NonSerialized]
	static ColliderAmountManager instance = null;

	public int maxAmounts = 6;
	public UnityScript.Lang.Array objectArray = new UnityScript.Lang.Array();
	public int index = 0;

	public virtual void Start() {
		if(ColliderAmountManager.instance == null)
			ColliderAmountManager.instance = this;
	}
	
	public static void createObject(){
		if(instance == null){
			GameObject ae = new GameObject( "ColliderAmountManager");
			instance = ae.AddComponent("ColliderAmountManager") as ColliderAmountManager;
			instance.objectArray = new UnityScript.Lang.Array();
		}
	}

	public static void Init(int maxamount){

		if(instance == null )
			createObject();
		else
			Clear();
		instance.maxAmounts = maxamount;
		
	}	
	
	public static GameObject Add(Vector3 _pos) {

		if(instance == null)
			createObject();
		
		GameObject go = null;	

		// For example, with maxAmounts 6 the seventh call returns collider0 and moves index to 1,
		// and the twelfth returns collider5 and wraps index to 0.
		if(instance.objectArray.length >= instance.maxAmounts){
			go = instance.objectArray[instance.index] as GameObject;

			instance.index += 1;
			if(instance.index >= instance.maxAmounts)
				instance.index = 0;

		}else{

			go= new GameObject("collider" + instance.objectArray.length);
			go.layer = LayerMask.NameToLayer("Weapon");
			BoxCollider coll = (BoxCollider)go.AddComponent(typeof(BoxCollider));
			// The box spans local z from -2.4 to 0, and is 2 units tall and 1 wide.
			coll.center = new Vector3(0,0,-1.2f);
			coll.size = new Vector3(1.0f,2.0f,2.4f);
			
			instance.objectArray.Add(go);
			go.transform.parent = instance.transform;
			go.active = false;
		}

		go.transform.position = _pos;
		return go;
	}
	
	public static void Clear(){
		GameObject go = null;			
		
		if(instance.objectArray.length > 0 ){				
			
			for(int i = 0; i < instance.objectArray.length; i++)
			{					
				go = instance.objectArray[i]  as GameObject;
				Destroy(go);
			}
			instance.objectArray.Clear();
		}
		instance.index = 0;
	}
}
