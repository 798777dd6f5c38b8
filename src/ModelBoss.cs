/*
 * Per-attack-step equipment data and boss references, paired with empty virtual hooks for
 * equipping a step and for the outShow appearance. The parameterless outShow only forwards a fixed
 * default position to the positioned overload.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class AttackStepEquip {
	public RuntimeAnimatorController controller;
	public GameObject weaponR;
	public GameObject weaponL;
	/// <summary>
	/// Stored per step as an index; nothing in this file reads it.
	/// </summary>
	public int useDummyIdx;
}
[System.Serializable]
public class ModelBoss : MonoBehaviour
{
	public int bossIdx;
	
	public AttackStepEquip[] attackStepEquip;

	[HideInInspector]
	public ModelBodyAnimator bodyScript;
	[HideInInspector]
	public ModelAnimator animatorScript;

	Array rightWeaponArray = new Array();
	Array leftWeaponArray = new Array();

	public GameObject outShowObj;

	[HideInInspector]
	public Transform defaultWeaponDummyR;
	[HideInInspector]
	public Transform defaultWeaponDummyL;
	public Transform otherWeaponDummyR;
	public Transform otherWeaponDummyL;

	[HideInInspector]
	public bool isInit;

	public virtual void setStepEquip(int _idx)
	{
	}

	public virtual void outShow()
	{
		// Default position when no position is given: x -4.7, y 10, z -10.
		outShow (new Vector3 (-4.7f, 10, -10));
	}
	public virtual void outShow(Vector3 _pos)
	{
		
	}
}
