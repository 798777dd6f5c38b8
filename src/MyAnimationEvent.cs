/*
 * Hides its own object when CloseMySelfTF is called, and each frame copies targetMove's local
 * position onto itself while a target is assigned.
 */
using Boo.Lang.Runtime;
using System;
using System.Runtime.CompilerServices;
using UnityEngine;


[Serializable]
public class MyAnimationEvent : MonoBehaviour
{
	public Transform targetMove;
	
	public virtual void  CloseMySelfTF()
	{
		gameObject.SetActive(false);
	}
	
	public virtual void  Update()
	{
		if (targetMove)transform.localPosition = targetMove.localPosition;
	}

	public virtual void Main()
	{
	}
}
