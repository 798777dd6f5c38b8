/*
 * Caps the number of live bomb-effect objects. Each added object is reparented under a lazily
 * created manager. Once maxAmounts are held, the oldest is destroyed before the new one is
 * appended, so the list works as a first-in, first-out queue. Init sets the cap and, on an
 * existing manager, destroys everything it holds.
 */
using UnityEngine;
using System;

[System.Serializable]
public class BombEffectAmountManager : MonoBehaviour{
	[System.NonSerialized]
	static BombEffectAmountManager instance = null;

	public object ClearAllObject;
	
	public int maxAmounts = 3;
	private UnityScript.Lang.Array objectArray = new UnityScript.Lang.Array();
			
	public virtual void Start() {
		if(BombEffectAmountManager.instance == null)
			BombEffectAmountManager.instance = this;
	}
	
	public static void Init(int maxamount){
			
		if(instance == null ){
			GameObject ae = new UnityEngine.GameObject( "BombEffectAmountManager" );
			instance = ae.AddComponent( "BombEffectAmountManager" ) as BombEffectAmountManager;
			instance.objectArray = new UnityScript.Lang.Array();
			instance.maxAmounts = maxamount;
		}else{	
			Clear();
			instance.maxAmounts = maxamount;
		}
	}
	
	public static void Add(GameObject go) {
		if(instance == null){
			GameObject ae = new GameObject( "BombEffectAmountManager");
			instance = ae.AddComponent("BombEffectAmountManager") as BombEffectAmountManager;
			instance.objectArray = new UnityScript.Lang.Array();
		}
		
		GameObject oldest = null;
		

		// For example, with maxAmounts 3 and three effects held, adding a fourth destroys the
		// first and shifts the rest down.
		if(instance.objectArray.length >= instance.maxAmounts){
			oldest = instance.objectArray[0] as GameObject;
		
			if(oldest != null)
				Destroy(oldest);
			
		
			instance.objectArray.RemoveAt(0);
		}

		instance.objectArray.Add(go);
		go.transform.parent = instance.transform;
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
	}
}
