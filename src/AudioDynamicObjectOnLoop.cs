/*
 * Replays a sound on a timer while UseLoop is set, picking a random clip from a range and starting
 * no new one while the last is still playing.
 */
using UnityEngine;
using System;


[System.Serializable]
public class AudioDynamicObjectOnLoop : AudioDynamicObject {
	
	public bool UseLoop = false;

	public AudioPriorityKind LoopKind;
	public int LoopIdx = 0;

	public int LoopIdxAmount = 0;
	public int LoopPriority = 128;
	public bool LoopIsBreak;	
	public float LoopTime = 5;
	public float LoopRandSeed = 3;
	private float LoopTimeCnt;

	private AudioSource MyASObject;

	/// <summary>
	/// Starting one second short of LoopTime makes the first sound come about a second after load;
	/// for example, LoopTime 5 starts the counter at 4.
	/// </summary>
	public override void Awake() {
		LoopTimeCnt = (LoopTime-1);
	}
	
	public override AudioSource PlayFireSound(){
		if(!UseLoop)
			return null;
		else if(LoopIdxAmount <= 1)
			return PlaySound(LoopIdx,LoopPriority,LoopKind, LoopIsBreak);
		else
			return PlaySound(LoopIdx + UnityEngine.Random.Range(0,LoopIdxAmount), LoopPriority, LoopKind, LoopIsBreak);
	}
	
	public virtual void Update() {
		if(UseLoop){
			LoopTimeCnt += Time.deltaTime;
			if(LoopTimeCnt >= LoopTime){
				// A new sound starts only once the held one has finished.
				if(MyASObject == null || !MyASObject.isPlaying){
					MyASObject = PlayFireSound();
				}
				// A random restart value shortens the next wait; LoopTime 5 with seed 3 gives 2 to
				// 5 seconds.
				if(LoopRandSeed > 0)
					LoopTimeCnt = UnityEngine.Random.Range(0,LoopRandSeed);
				else 
					LoopTimeCnt = 0;
			}

		}
	}
}
