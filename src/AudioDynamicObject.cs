/*
 * Plays one of several clips through the audio manager's pooled sources or on a source the caller
 * gives. The many overloads fill in the object's Priority, Kind, IsBreak, DelayTime and Volume and
 * funnel into three core methods. The delayed and volume-based variants take a pooled source from
 * AudioAmountManager.Add, while the AudioSource variants set that source's volume and play it with
 * PlayOneShot. An index past the end of Clips plays nothing, and returns null where a source is
 * expected.
 */
using UnityEngine;
using System;

[System.Serializable]
public class AudioDynamicObject : AudioObject {


	/// <summary>
	/// Every play method indexes this array by idx; index 0 is the default clip.
	/// </summary>
	public AudioClip[] Clips;

	public int Priority = 128;
	public AudioDelay DelayTime = AudioDelay.Zero;
	public float Volume = 1.0f;


	public virtual AudioSource PlayDelaySound(){
		return PlayDelaySound(0,Priority,Kind, IsBreak, DelayTime);
	}

	public virtual AudioSource PlayDelaySound(bool is_break){
		return PlayDelaySound(0,Priority,Kind, is_break, DelayTime);
	}

	public virtual AudioSource PlayDelaySound(int idx){
		return PlayDelaySound(idx,Priority,Kind, IsBreak, DelayTime);
	}

	public virtual AudioSource PlayDelaySound(int idx,bool is_break){
		return PlayDelaySound(idx,Priority,Kind, is_break, DelayTime);
	}

	public virtual AudioSource PlayDelaySound(AudioDelay delaytime){
		return PlayDelaySound(0,Priority,Kind, IsBreak, delaytime);
	}

	public virtual AudioSource PlayDelaySound(int idx,AudioDelay delaytime){
		return PlayDelaySound(idx,Priority,Kind, IsBreak, delaytime);
	}

	/// <summary>
	/// Core delayed play; the manager's delay overload plays at volume 1, so the Volume field does
	/// not reach this path.
	/// </summary>
	public virtual AudioSource PlayDelaySound(int idx, int priority, AudioPriorityKind kind_ , bool is_break, AudioDelay delaytime ){
		
		if(Clips.Length == 0 || idx >= Clips.Length )
			return null;
		
		return AudioAmountManager.Add(priority, Clips[idx], kind_, is_break, delaytime);

	}




	public virtual AudioSource PlaySound(){
		return PlaySound(0,Priority,Kind, IsBreak, Volume);
	}
	public virtual AudioSource PlaySound(bool is_break){
		return PlaySound(0,Priority,Kind, is_break, Volume);
	}

	public virtual AudioSource PlaySound(float volume){
		return PlaySound(0,Priority,Kind, IsBreak, volume);
	}
	public virtual AudioSource PlaySound(bool is_break, float volume){
		return PlaySound(0,Priority,Kind, is_break, volume);
	}

	public virtual AudioSource PlaySound(int idx){
		return PlaySound(idx,Priority,Kind, IsBreak, Volume);
	}

	public virtual AudioSource PlaySound(int idx, bool is_break){
		return PlaySound(idx,Priority,Kind, is_break, Volume);
	}

	public virtual AudioSource PlaySound(int idx, float volume){
		return PlaySound(idx,Priority,Kind, IsBreak, volume);
	}

	public virtual AudioSource PlaySound(int idx, bool is_break, float volume){
		return PlaySound(idx,Priority,Kind, is_break, volume);
	}

	/// <summary>
	/// Plays at the object's own Volume.
	/// </summary>
	public virtual AudioSource PlaySound(int idx, int priority, AudioPriorityKind kind_ , bool is_break ){
		return PlaySound(idx,priority,kind_, is_break, Volume);
	}

	/// <summary>
	/// Core immediate play; the returned pooled source is null when the index is out of range or
	/// the manager returns none.
	/// </summary>
	public virtual AudioSource PlaySound(int idx, int priority, AudioPriorityKind kind_ , bool is_break, float volume ){

		if(Clips.Length == 0 || idx >= Clips.Length )
			return null;
		
		return AudioAmountManager.Add(priority, Clips[idx], kind_, is_break, volume);

	}

	/// <summary>
	/// The base version plays nothing; subclasses override it to play a configured clip.
	/// </summary>
	public virtual AudioSource PlayFireSound(){
		return null;
	}






	/// <summary>
	/// Overloads that take a source set its volume and play on it instead of drawing from the pool.
	/// </summary>
	public virtual void PlaySound(AudioSource asobj){
		asobj.volume = Volume;
		PlaySound(asobj,0,Priority,Kind, IsBreak);
	}
	public virtual void PlaySound(AudioSource asobj, bool is_break){
		asobj.volume = Volume;
		PlaySound(asobj,0,Priority,Kind, is_break);
	}

	public virtual void PlaySound(AudioSource asobj, int idx){
		asobj.volume = Volume;
		PlaySound(asobj, idx,Priority,Kind, IsBreak);
	}
	
	public virtual void PlaySound(AudioSource asobj, int idx, bool is_break){
		asobj.volume = Volume;
		PlaySound(asobj, idx,Priority,Kind, is_break);
	}
	
	public virtual void PlaySound(AudioSource asobj, float volume){
		asobj.volume = volume;
		PlaySound(asobj, 0,Priority, Kind, IsBreak);
	}

	public virtual void PlaySound(AudioSource asobj, bool is_break, float volume){
		asobj.volume = volume;
		PlaySound(asobj, 0,Priority, Kind, is_break);
	}
	
	public virtual void PlaySound(AudioSource asobj, int idx, float volume){
		asobj.volume = volume;
		PlaySound(asobj, idx,Priority, Kind, IsBreak);
	}
	
	public virtual void PlaySound(AudioSource asobj, int idx, bool is_break, float volume){
		asobj.volume = volume;
		PlaySound(asobj, idx,Priority, Kind, is_break);
	}
	
	/// <summary>
	/// The given source plays Clips[idx] as a one-shot scaled by the manager's sound volume; a null
	/// source does nothing.
	/// </summary>
	public virtual void PlaySound(AudioSource asobj, int idx, int priority, AudioPriorityKind kind_ , bool is_break ){
		if(asobj == null || Clips.Length == 0 || idx >= Clips.Length )
			return;
		
		AudioAmountManager.Add(asobj, Clips[idx], kind_, is_break);
	}

}
