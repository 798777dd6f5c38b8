/*
 * Destroys its own GameObject once its legacy Animation component has stopped playing and at least
 * waitTimeToDestroy seconds of real time have passed since Awake.
 */
using System;
using UnityEngine;

[Serializable]
public class AnimationCloseDelMySelf : MonoBehaviour
{
	public float waitTimeToDestroy = 1;

	public float timecnt = 0;
	

	public virtual void  Awake()
	{
		this.timecnt = Time.realtimeSinceStartup + this.waitTimeToDestroy;
	}

	public virtual void  Update()
	{
		if(this.animation.isPlaying == false && this.timecnt <= Time.realtimeSinceStartup)
			UnityEngine.Object.Destroy(this.gameObject);
	}

    public virtual void Main()
    {
    }
}
