/*
 * Sets the attached legacy Animation component, when present, to loop on Start.
 */
using UnityEngine;

[System.Serializable]
public class AnimationLoop : MonoBehaviour
{
	public AnimationLoop()
	{
		
	}
	
	public new void Start()
	{
		if(animation)
			animation.wrapMode = WrapMode.Loop;
	}

    public new void Main() { }
}
