/*
 * Activates every assigned debug GameObject at Start and skips empty slots; this component never
 * deactivates them.
 */
using UnityEngine;
using System;

[Serializable]
public class showDebugObject : MonoBehaviour
{
	public GameObject[] debugObjects;

	public showDebugObject()
	{

	}

	// Use this for initialization
	public virtual void Start() {

		if ( debugObjects.Length > 0 )
		{
			for( int i=0; i<debugObjects.Length; i++ )
			{
				if ( debugObjects[i] )
				debugObjects[i].SetActive(true);
			}
		}
	}
}
