using UnityEngine;
using System;

using CodeStage.AntiCheat.ObscuredTypes;

[Serializable]
public class WeaponRemover : RemoverBase
{	
	public bool isHurt;
	public float hurtTime = 0.3f;
	private float hurtTimeCnt;
	private bool isHit;
	
	public GameObject explosionObject;
	
	public bool dynamicTexture = false;
	public int textureNum = 3;
	private int hurtLv;
	private int hurtLvNow;
	private float hpUnit = 10;
	private float textureOffset;
	
	public TweenColor tweenColor;
	public Renderer objRenderer;
	
	public bool isDeadToHide;
	
	public override void Start(){
		if(objRenderer == null && renderer != null)
			objRenderer = renderer;
	}
	
	public override void Update(){
		
		if(isHurt)
		{
			isHit = false;
			hurtTimeCnt += Time.deltaTime;			
			if(hurtTimeCnt > hurtTime)
			{
				// Stops the counter at hurtTime so it does not keep growing while the object is
				// not hurt.
				hurtTimeCnt = hurtTime;
				isHurt = false;
			}
		}
	}
	
	public override void setHP(float _hp, System.Action _dead_event)
	{
		base.setHP(_hp, _dead_event);
		if(dynamicTexture)
		{
			// Splits max HP into textureNum stages, e.g. hpMax 30 with 3 textures gives 10 HP per
			// stage and an offset step of 1/3.
			hpUnit = hpMax / textureNum;
			textureOffset = 1.0f/textureNum;
		}
	}
	
	public override bool applyDamage(float _damage) {
		hp -= _damage;
		setHurt();
		// Anything below 1 HP counts as destroyed, so fractional remainders do not leave the
		// object alive.
		if (hp < 1){
			hp = 0;
			doDead();
		}
		else if(dynamicTexture){
			// Stage index is lost HP divided by hpUnit, capped at the last texture, e.g. 25 lost
			// over 10 gives stage 2.
			hurtLvNow = (int)((hpMax - hp)/hpUnit);
			if(hurtLvNow > textureNum - 1)
				hurtLvNow = textureNum - 1;
			if(hurtLv != hurtLvNow)
			{
				hurtLv = hurtLvNow;
				objRenderer.material.SetTextureOffset ("_MainTex",new Vector2(textureOffset*hurtLv,0));
			}
		}
		
		return (hp < 0.5f);

	}

	
	public override void setHurt()
	{
		isHurt = true;
		// Starts below zero so the Update in the same frame brings it to zero and the full
		// hurtTime still runs.
		hurtTimeCnt = -Time.deltaTime;	
		isHit 		= true;

		if(tweenColor == null)
			tweenColor = (TweenColor)gameObject.GetComponent("TweenColor");			
		if(tweenColor)
		{
			tweenColor.ResetToBeginning();
			tweenColor.Play();
		}
	}

	public override void doDead()
	{		
		// isDead stays false when the object is only hidden, so it can be shown again.
		isDead = !isDeadToHide;

		if (explosionObject)
		{
			GameObject bomb = (GameObject)GameObject.Instantiate(explosionObject);
			Boom_Remover bombC = (Boom_Remover)bomb.GetComponent("Boom_Remover");
			if(bombC != null){
				// A zero value keeps the explosion prefab's own setting.
				if(Radius != 0)
					bombC.SetbombRadius(Radius);
				if(bombEnemyDamage != 0)
					bombC.SetbombEnemyDamage(bombEnemyDamage);

				// 保持Test不會突然被調掉影響到效果
				if(bombEnemyDamage != 0)
					bombC.bombDamageMin = bombEnemyDamage;
				
				if(bombBossDamage != 0)
					bombC.setBombBossDamage(bombBossDamage);
				if(effectTime != 0)
					bombC.setEffectTime(effectTime);
				
				// 保持Test不會突然被調掉影響到效果
				if(effectTime != 0)
					bombC.effectMinTime = effectTime;
			}

			
			if (bomb != null){
				bomb.transform.position = transform.position;
				BombEffectAmountManager.Add(bomb);
			}
		}		
		
		if(setDeadEvent != null)
			setDeadEvent();
		
		if(removeKind == RemoveKind.Shield)
			ConstInstance.setMissionShieldNum(1);
		else if(removeKind == RemoveKind.Drum)
			ConstInstance.setMissionDrumNum(1);
	
		// Hidden objects are deactivated instead of destroyed, so they can be reused.
		if(isDeadToHide == false)
			Destroy(gameObject);
		else
			gameObject.SetActive(false);
	}
	
}
