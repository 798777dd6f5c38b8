/*
 * Static helpers: one derives the main camera's horizontal field of view from its vertical one and
 * its aspect ratio, and the other counts how many times an integer can be halved.
 */
using UnityEngine;

public class   Util{
	/// <summary>
	///	============================================
	///	Function : Get Horizital Fov
	///	Date : 20130419  
	/// <summary>
	public static float 	getHFOV()
	{
		float radVFOV=Camera.main.fieldOfView * Mathf.Deg2Rad;
		// Example: 60° vertical at aspect 16/9 gives tan 30° × 1.778 ≈ 1.026, atan ≈ 45.7°,
		// doubled ≈ 91.5°.
		float radHFOV=Mathf.Atan(Mathf.Tan(radVFOV*0.5f)*Camera.main.aspect)*2;
		float hFOV=radHFOV*Mathf.Rad2Deg;
		if(Debug.isDebugBuild){
			Debug.Log("vFOV="+Camera.main.fieldOfView+",hFOV="+hFOV);
		}
		return hFOV;
	}
	
	/// <summary>
	///	============================================
	///	Function : Get Power of 2
	///	Date : 20101127  
	/// <summary>
	public static int getPowerof2(int value)
    {
        int power = 0;
        // Floor of log2: 10 shifts to 5, 2, 1, returning 3; values of 1 or less return 0.
        while (value > 1) 
		{
            value >>=1;
            power++;
        }
        
        return power;
    }
}
