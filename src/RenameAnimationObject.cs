/*
 * Context-menu helper that renames this object and every descendant carrying an Animation after
 * that Animation's default clip.
 */
using UnityEngine;
using System;

[Serializable]
public class RenameAnimationObject : MonoBehaviour
{

	public RenameAnimationObject()
	{
	}

	[ContextMenu("RenameByAnimationClip")]
	public virtual void  RenameByAnimationClip()
	{

		Component[]	animations;
		animations	= GetComponentsInChildren(typeof(Animation));

		for(int i=0; i<animations.Length ; i++)
		{
			animations[i].gameObject.name = ((Animation)animations[i]).clip.name;
		}

	}
}
