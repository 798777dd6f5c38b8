/*
 * Adds an optional fire sound with its own index, priority, kind, break flag and volume, played on
 * a pooled source or on a given one, and only while UseFire is set.
 */
using UnityEngine;
using System;


[System.Serializable]
public class AudioDynamicObjectOnEnemy : AudioDynamicObject {

	public bool UseFire = false;
	public AudioPriorityKind FireKind;
	public int FireIdx = 0;
	public int FirePriority = 128;
	public bool FireIsBreak;
	public float FireVolume = 1.0f;

	public override AudioSource PlayFireSound(){
		if(!UseFire)
			return null;
		else
			return PlaySound(FireIdx,FirePriority,FireKind, FireIsBreak, FireVolume);
	}

	public virtual void PlayFireSound(AudioSource asobj){
		if(UseFire){
			asobj.volume = FireVolume;
			PlaySound(asobj, FireIdx,FirePriority,FireKind, FireIsBreak);
		}
	}

}
