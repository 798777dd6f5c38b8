/*
 * Sets a tamper-protected integer to 10, logs it, adds 10 to its decoded value through GetValue
 * and logs the resulting 20.
 */
using Boo.Lang.Runtime;
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;


[Serializable]
public class MyTestACTJS : MonoBehaviour
{
	public ObscuredInt ti;
	
	public virtual void  Start()
	{
		ti = 10;
		
		UnityEngine.Debug.Log((" ToString : " + ti.ToString()));
		ti = ti.GetValue() + 10;
		
		UnityEngine.Debug.Log((" ToString : " + ti));
	}
	
	public virtual void  Update()
	{
	}

	public virtual void Main()
	{
	}
}
