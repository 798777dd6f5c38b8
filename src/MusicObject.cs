/*
 * Starts background music through the audio manager's single music source, either in Awake or
 * after a countdown. It uses bossClip when boss mode is on and a boss clip is set, and Clips[0]
 * otherwise. Because the manager keeps one music source, any play call replaces the current track,
 * and Stop and Pause act on whatever track is playing.
 */
using UnityEngine;
using System;


[System.Serializable]
public class MusicObject : AudioObject {

	
	public AudioClip[] Clips ;				
	public int Priority;
	public bool Loop;
	public bool playOnAwake = true;
	public float Volume = 1;
	public float timeToPlay;
	public bool isBossMusic = false;
	public AudioClip bossClip;

	public override void Awake()
	{
		if(playOnAwake){	
			if(isBossMusic){
				if(bossClip != null)
					AudioAmountManager.AddMusic(bossClip, Kind, IsBreak, Loop, Priority, Volume);
				else
					AudioAmountManager.AddMusic(Clips[0], Kind, IsBreak, Loop, Priority, Volume);
			}else{
				AudioAmountManager.AddMusic(Clips[0], Kind, IsBreak, Loop, Priority, Volume);
			}
		
		}
	}
	
	public virtual void PlayMusic(int idx)
	{
		
		PlayMusic(idx, Loop);		
	}
	
	public virtual void PlayMusic(int idx, bool loop) {
		if(idx < Clips.Length)
			AudioAmountManager.AddMusic(Clips[idx], Kind, IsBreak, loop, Priority, Volume);
	}
	
	
	/// <summary>
	/// Sets boss mode, so a pending delayed start also picks the boss clip.
	/// </summary>
	public virtual void PlayBossMusic(bool loop) {
	
		isBossMusic = true;
		
		
		if(bossClip != null)
			AudioAmountManager.AddMusic(bossClip, Kind, IsBreak, loop, Priority, Volume);
		else
			AudioAmountManager.AddMusic(Clips[0], Kind, IsBreak, loop, Priority, Volume);
	}
	
	

	
	public virtual void StopMusic() {
		AudioAmountManager.StopMusic();	 
	}
	
	public virtual void PauseMusic() {
		AudioAmountManager.PauseMusic();		
	}
	
	public virtual void Update() {
		// Only a positive timeToPlay starts the countdown; once it reaches zero this condition
		// fails, so the delayed start fires once.
		if(playOnAwake == false && timeToPlay > 0){
			timeToPlay -= Time.deltaTime;
			if(timeToPlay <= 0){
			if(isBossMusic){
					if(bossClip != null)
						AudioAmountManager.AddMusic(bossClip, Kind, IsBreak, Loop, Priority, Volume);
					else
						AudioAmountManager.AddMusic(Clips[0], Kind, IsBreak, Loop, Priority, Volume);
				}else{
					AudioAmountManager.AddMusic(Clips[0], Kind, IsBreak, Loop, Priority, Volume);
				}
			
			}
		}
	}
}
