/*
 * Destroys its own GameObject removeTime seconds after Start, three unless changed in the
 * inspector.
 */
using UnityEngine;
using System;

[Serializable]
public class RemoverMyObject : MonoBehaviour
{

	public float	removeTime;

	public RemoverMyObject()
	{
		removeTime=3f;
	}

	// Use this for initialization
	public virtual void  Start () 
	{
		Destroy(gameObject,removeTime);
	}
}
