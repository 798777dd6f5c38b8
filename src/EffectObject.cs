/*
 * Once setEffectData marks it playing, removes this component on the first frame that none of the
 * particle systems gathered under its object at Awake is playing.
 */
using UnityEngine;

[System.Serializable]
public class EffectObject : MonoBehaviour {

	public bool isPlaying;
	public int priority=128; //Note: lower number has higher priority
	public bool isBreak;

	public ParticleSystem[] myParticleSystem;
	
	public virtual void Awake(){
	
		myParticleSystem = gameObject.GetComponentsInChildren<ParticleSystem>();
	}
	
	public virtual void Update () {
		
		bool yes = true;	
		int i=0;
		int j=0;
		int n = myParticleSystem.Length;
		
		if(isPlaying){
			for(;i<n;i++){
				if(myParticleSystem[i].isPlaying == yes)
					break;

				j++;				
			}
			
			// j equals n only when the loop never broke; with no particle systems n is 0, so
			// removal happens at once.
			if(j == n)
				Destroy(this);
			
		}
	}
	
	public virtual void setEffectData(int _priority,bool _is_break){
		isPlaying = true;
		priority = _priority;
		isBreak = _is_break;
	}

	public virtual void eoInit(){
		isPlaying = false;
		priority=128; //Note: lower number has higher priority
		isBreak = false;
	}
	public virtual void Main(){}
}
