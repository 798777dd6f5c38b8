/*
 * Plays the animation named by playAnimation on the attached legacy Animation.
 */
using UnityEngine;

[System.Serializable]
public class PlayAnimationItem : MonoBehaviour {

	public string playAnimation;

	public virtual void PlayAnimation(){

		if(playAnimation != string.Empty)
			animation.Play(playAnimation);
	
	}


}
