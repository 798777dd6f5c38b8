/*
 * Keeps a capped first-in, first-out list of shell objects under one lazily created manager
 * object; adding past the cap destroys the oldest, and Init clears the list and sets a new cap.
 */
using UnityEngine;
using System;

[System.Serializable]
public class ShellAmountManager : MonoBehaviour {
	[NonSerialized]
	public static int maxAmounts = 20;
	
	[NonSerialized]
	static ShellAmountManager instance;
   	
   	public object ClearAllObject;
   	
	public UnityScript.Lang.Array objectArray = new UnityScript.Lang.Array();
	public float farDistance = -8;
	
	public virtual void Start () {
	
		if (instance== null)
            instance = this;	
	}
	
	public static void createObject(){
	    if(instance== null){
		    GameObject go = new GameObject("ShellAmountManager"); 
		    instance = go.AddComponent(Type.GetType("ShellAmountManager")) as ShellAmountManager;
		   	instance.objectArray = new UnityScript.Lang.Array();
	    }   	
	}
	
	public static void Init(int maxamount){
		
		if(instance== null){
			createObject();
		}else{
			Clear();
		}
		
		maxAmounts = maxamount;
		
	}
	
	public static bool getDistanceCanAdd(float distance_z){
		if(instance== null)
			createObject();
			
		// True when distance_z is at or beyond farDistance, e.g. -5 passes against the default -8
		// while -10 does not.
		return !(instance.farDistance > distance_z);
	}
			
	public static void Add(GameObject go){
		
		if(instance== null)
			createObject();
		
		GameObject shell=null;
		// With the default cap of 20, the 21st Add destroys and drops the first shell before
		// appending.
		if(instance.objectArray.length >= maxAmounts){

			shell= instance.objectArray[0] as GameObject;
			
			if(shell != null)
				Destroy(shell);
			
			instance.objectArray.RemoveAt(0);		
		}
		
		instance.objectArray.Add(go);	
		go.transform.parent = instance.transform;		
	}
	
	/// <summary>
	/// Clear does not create the manager, so it needs an existing instance.
	/// </summary>
	public static void Clear(){
		
		GameObject shell=null;
		
		if(instance.objectArray.length > 0){
			
			for(var i=0;i<instance.objectArray.length;i++){
				
				shell= instance.objectArray[i] as GameObject;
				
				Destroy(shell);
					
			}
			instance.objectArray.Clear();
			
		}
	}
}
