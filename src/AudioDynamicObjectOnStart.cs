/*
 * Plays one clip on its own when the object starts, unless TurnOff is set by then. Awake chooses
 * the clip index, at random or as 0, and the index setters can change it before Start.
 */
using UnityEngine;
using System;

[System.Serializable]
public class AudioDynamicObjectOnStart : AudioDynamicObject {

	public bool TurnOff;
	private int clipIndex;
	public bool isRandMaxSeed = true;

	public virtual void SetTurnOff(bool _set){
		TurnOff = _set;
	}

	public override void Awake() {

		if(isRandMaxSeed == true)
			clipIndex = UnityEngine.Random.Range(0,Clips.Length);
		else if(Clips.Length > 0)
			clipIndex = 0;

	}	
	
	public virtual void Start() {
		if(TurnOff)
			return;

		// A nonzero DelayTime takes the delayed path, which plays at volume 1 instead of the
		// Volume field.
		if(DelayTime == AudioDelay.Zero)
			PlaySoundRand();
		else 
			PlayDelaySoundRand();
	}
	
	public virtual void SetPlaySoundIndex(int idx){
		if(idx < Clips.Length)
			clipIndex = idx;
		else if(Debug.isDebugBuild)
			Debug.LogError("  SetPlaySoundIndex is over rang : " + idx + "    ,Clips.Length :" + Clips.Length);
	}
	public virtual void SetPlaySoundIndexMax(){
		if(Clips.Length > 0)
			clipIndex = Clips.Length - 1;
		else if(Debug.isDebugBuild)
			Debug.LogError("  SetPlaySoundIndexMax - Clips.Length is Empty ");
	}

	public virtual void PlaySoundRand(){
		PlaySound(clipIndex);
	}

	
	public virtual void PlayDelaySoundRand(){
		PlayDelaySound(clipIndex);
	}

}
