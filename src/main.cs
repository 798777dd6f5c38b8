using UnityEngine;
using System;

[Serializable]
public class main : MonoBehaviour
{
	public main()
	{
	}

	// Use this for initialization
	public virtual void  Start ()
	{
		// Called once when the scene starts.
		Util.getHFOV();
	}
	
	// Update is called once per frame
	public virtual void Update () 
	{
	}
}
