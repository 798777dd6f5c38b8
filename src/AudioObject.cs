/*
 * Base audio component: on Awake it plays the clip of an attached AudioSource through the audio
 * manager.
 */
using UnityEngine;
using System;

[System.Serializable]
public class AudioObject : MonoBehaviour {

	public AudioPriorityKind Kind;
	public bool IsBreak;

	public virtual void Awake() {
		if(audio)
			if(audio.clip != null)
				AudioAmountManager.Add(audio, audio.clip, Kind, IsBreak);
			else if(Debug.isDebugBuild)
				Debug.LogError(" *audio.clip  is  Empty !");
	}	
}
