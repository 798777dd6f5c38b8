/*
 * Stage intro display. SetLevel builds the two level digits by spawning entries of
 * LevelNumberObject under two anchor transforms and replaces any digits from an earlier call. The
 * Open and Close methods show or hide one of three stage objects. DelMySelft and DelRoot destroy
 * this object or its whole hierarchy.
 */
using System;
using UnityEngine;


[Serializable]
public class ShowStageEvent : MonoBehaviour
{
	public GameObject Stage1;

	public GameObject Stage2;

	public GameObject Stage3;

	public int LevelBig = 1;

	public int LevelSmall = 1;

	public Transform DummyLevelBig;

	public Transform DummyLevelSmall;

	/// <summary>
	/// Indexed from 1 by level number: level n uses element n-1.
	/// </summary>
	public GameObject[] LevelNumberObject;

	private GameObject LevelBigObject;

	private GameObject LevelSmallObject;
	

	public virtual void  SetLevel(int lb, int ls)
	{
		// Without both anchors and at least one digit prefab, nothing changes, not even the stored
		// levels.
		if (DummyLevelBig == null || DummyLevelSmall == null || LevelNumberObject.Length == 0)
		{
			if (Debug.isDebugBuild)
				Debug.LogError(" *SetLevel() - DummyLevelBig or DummyLevelSmall or LevelNumberObject is Empty !");
		}
		else
		{
			LevelBig = lb;
			LevelSmall = ls;

			
			// A level of 0 is logged and treated as 1. Other values must lie between 1 and
			// LevelNumberObject.Length, because they are used directly as 1-based indices.
			if(LevelBig == 0)
			{
				if (Debug.isDebugBuild)
					Debug.LogError(" *SetLevel() - LevelBig   == 0 ");
				
				LevelBig = 1;
			}
			if(LevelSmall == 0)
			{
				if (Debug.isDebugBuild)
					Debug.LogError(" *SetLevel() - LevelSmall  == 0 ");
				LevelSmall = 1;
			}
			
			// The earlier digit is destroyed before the new one is made, so repeated calls leave
			// only one digit under each anchor.
			if (LevelBigObject!= null) UnityEngine.Object.Destroy(LevelBigObject);
			// For example, lb = 3 spawns LevelNumberObject[2] at DummyLevelBig's pose and parents
			// it there.
			LevelBigObject = (GameObject)UnityEngine.Object.Instantiate(LevelNumberObject[LevelBig - 1], DummyLevelBig.position, DummyLevelBig.rotation);
			LevelBigObject.transform.parent = DummyLevelBig;
			if (LevelSmallObject!= null) UnityEngine.Object.Destroy(LevelSmallObject);
			LevelSmallObject = (GameObject)UnityEngine.Object.Instantiate(LevelNumberObject[LevelSmall - 1], DummyLevelSmall.position, DummyLevelSmall.rotation);
			LevelSmallObject.transform.parent = DummyLevelSmall;
		}
	}


	public virtual void  Close1()
	{
		if (Stage1 != null)
			Stage1.SetActiveRecursively(false);
		else if (Debug.isDebugBuild)
			Debug.LogError(" *Close1() - Stage1  is Empty !");
	}

	public virtual void  Close2()
	{
		if (Stage2 != null)
			Stage2.SetActiveRecursively(false);
		else if (Debug.isDebugBuild)
			Debug.LogError(" *Close2() - Stage2  is Empty !");
	}

	public virtual void  Close3()
	{
		if (Stage3 != null)
			Stage3.SetActiveRecursively(false);
		else if (Debug.isDebugBuild)
			Debug.LogError(" *Close3() - Stage3  is Empty !");
	}


	public virtual void  Open1()
	{
		if (Stage1 != null)
			Stage1.SetActiveRecursively(true);
		else if (Debug.isDebugBuild)
			Debug.LogError(" *Open1() - Stage1  is Empty !");
	}

	public virtual void  Open2()
	{
		if (Stage2 != null)
			Stage2.SetActiveRecursively(true);
		else if (Debug.isDebugBuild)
			Debug.LogError(" *Open2() - Stage2  is Empty !");
	}

	public virtual void  Open3()
	{
		if (Stage3 != null)
			Stage3.SetActiveRecursively(true);
		else if (Debug.isDebugBuild)
			Debug.LogError(" *Open3() - Stage3  is Empty !");
	}

	public virtual void  DelMySelft()
	{
		UnityEngine.Object.Destroy(this.gameObject);
	}

	public virtual void  DelRoot()
	{
		// Destroys the top of this object's hierarchy, which takes this object and all its
		// siblings with it.
		UnityEngine.Object.Destroy(this.transform.root.gameObject);
	}

    public virtual void Main()
    {
    }
}
