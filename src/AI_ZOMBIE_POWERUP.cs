/*
 * Drives a power-up zombie. It enters along turn points with ENTER_ADDITION times its original HP,
 * then stands idle, growing in power and size, until POWERUP_TIME passes or a hit or effect wakes
 * it. The share of POWERUP_TIME spent idle, powerCount over POWERUP_TIME, scales its weapon damage
 * and HP in do_AWAKE. After that it advances with a sideways weave and alternates WAIT_ATTACK and
 * ATTACK rounds. Effects are disabled in Start and enabled at the idle spot, where the hit
 * callback is hooked; waking unhooks it so waking happens once.
 */
using UnityEngine;
using UnityScript.Lang;
[System.Serializable]
public class AI_ZOMBIE_POWERUP : AI_ZOMBIE_BASE{
	[System.NonSerialized]
	public static int ITEM_ID_ENTER_SPEED=1;
	
	[System.NonSerialized]
	public static int ITEM_ID_FORWARD_SPEED=2;
	
	[System.NonSerialized]
	public static int ITEM_ID_FORWARD_SHIFT=3;
	
	[System.NonSerialized]
	public static int ITEM_ID_ATTACK_WAIT_TIME=4;
	
	[System.NonSerialized]
	public static int ITEM_ID_ATTACK_PERIOD=5;
	
	[System.NonSerialized]
	public static int ITEM_ID_ATTACK_COUNT=6;
	
	[System.NonSerialized]
	public static int ITEM_ID_POWERUP_TIME=7;
	
	[System.NonSerialized]
	public static int ITEM_ID_POWERUP_ADDITION=8;
	
	[System.NonSerialized]
	public static int ITEM_ID_POWERUP_SCALE=9;
	
	[System.NonSerialized]
	public static int ITEM_ID_ENTER_ADDITION=10;
	
	[System.NonSerialized]
	public static int ITEM_ID_ENTER_ACTION_PROBABILITY;
	
	private float shiftCount;
	
	private bool isShiftRight;
	
	private bool isAnimatorLookAt=false;
	
	/// <summary>
	/// Seconds spent idle, capped at POWERUP_TIME; it drives both the scale tween and the power-up
	/// multiplier.
	/// </summary>
	private float powerCount=0f;
	
	private float originalHP=0f;
	
	private Vector3 originalScaleValue=new Vector3(1f,1f,1f);
	
	private Vector3 targetScaleValue;
	
	/// <summary>
	/// Frame counter for the idle pulse, which runs in cycles of 20 frames.
	/// </summary>
	private int scaleCount=0;
	
	/// <summary>
	/// Scale reached at the end of the last pulse half, used as the next start or end point.
	/// </summary>
	private Vector3 currentScaleValue;
	
	public override void Start(){
		base.Start();
		setCanEffect(false);
		if(!curWayPoint.dontCheckHeight){
			if(transform.position.y<0){
				Vector3 newPos=transform.position;
				newPos.y=1;
				transform.position=newPos;
			}
		}
	}
	
	public override void Update(){
		base.Update();
	}
	

	public override void do_INIT(){
		curWayPoint=FindNext(enemyWayPointID,enemyWayPointStepID,isReverse);
		setWaypoint((curWayPoint.flag_Dodge_Setting!=EnemyWayPoint.DODGE_SETTING_TURN_POINT));
		ai_status=STATUS_ENTER;
		originalHP=hpScript.getOriginalHP();
		if(Debug.isDebugBuild) Debug.Log("do_INIT originalHP = "+originalHP);
		// This extra HP lasts only for the entry; on reaching the idle spot, do_ENTER cuts it back
		// to at most originalHP.
		hpScript.setHP(originalHP*temp_data[ITEM_ID_ENTER_ADDITION]);
		float tmpValue=temp_data[ITEM_ID_POWERUP_SCALE];
		targetScaleValue=new Vector3(tmpValue,tmpValue,tmpValue);
		scaleCount=0;
		currentScaleValue=originalScaleValue;
	}
	
	public override void do_ENTER(){
		if(doTurnMove(temp_data[ITEM_ID_ENTER_SPEED])){
			if(curWayPoint.flag_Dodge_Setting==EnemyWayPoint.DODGE_SETTING_TURN_POINT){
				curWayPoint=FindNext(enemyWayPointID,enemyWayPointStepID,isReverse);
				setWaypoint((curWayPoint.flag_Dodge_Setting!=EnemyWayPoint.DODGE_SETTING_TURN_POINT));
			}else{
				aiAnimation.Play(aiAnimation.getState(AIAnimation_Zombie_PowerUp.ANIMATION_AWAKE_IDLE));
				ai_status=STATUS_IDLE;
				// Example: with originalHP 100, an entry at 300 HP and 150 damage taken, 150
				// remains and is cut to 100; after 250 damage, the remaining 50 stays.
				float newHP=Mathf.Min(originalHP,hpScript.getHP());
				hpScript.setHP(newHP);
				aiAnimation.boxShow();
				// From here on, a hit while idle wakes the unit through getHitEvent.
				hpScript.getHitEvent=getHitEvent;
				setCanEffect(true);
			}
		}
	}
	
	public override void getHitEvent(){
		if(ai_status==STATUS_IDLE)
			handleAwake();
	}
	
	/// <summary>
	/// Effects never apply during ENTER; an effect arriving while idle wakes the unit and is
	/// allowed.
	/// </summary>
	public override bool checkCanEffect(){
		if(ai_status==STATUS_ENTER)
			return false;
		if(ai_status==STATUS_IDLE)
			handleAwake();
		return true;
	}
	
	public override void handleAwake(){
		// Clearing the callback first keeps later hits from calling handleAwake again.
		hpScript.getHitEvent=null;
		resetActionData();
		ai_status=STATUS_AWAKE;
		aiAnimation.Play(aiAnimation.getState(AIAnimation_Zombie_PowerUp.ANIMATION_AWAKE));
		// Jumps the scale to the point matching the power gathered so far, which ends the idle
		// pulse.
		setScale(originalScaleValue,targetScaleValue,powerCount/temp_data[ITEM_ID_POWERUP_TIME]);
	}
	
	public override void do_IDLE(){
		// Once the full time has passed, powerCount is pinned to POWERUP_TIME, so the multiplier
		// later becomes the full POWERUP_ADDITION.
		if(action_totaltime>=temp_data[ITEM_ID_POWERUP_TIME]){
			powerCount=temp_data[ITEM_ID_POWERUP_TIME];
			handleAwake();
			return;
		}else{
			updateActionTotalTime();
			powerCount+=Time.deltaTime;
			++scaleCount;
			// Within each 20-frame cycle, counts 0 to 12 tween from currentScaleValue toward the
			// target and store the result at 12; counts 13 to 19 tween between the original scale
			// and that stored scale and store the result at 19.
			if((scaleCount % 20) < 13){
				tweenScale(currentScaleValue,targetScaleValue,powerCount/temp_data[ITEM_ID_POWERUP_TIME]);
				if((scaleCount % 20)==12) currentScaleValue=transform.localScale;
			}else{
				tweenScale(originalScaleValue,currentScaleValue,powerCount/temp_data[ITEM_ID_POWERUP_TIME]);
				if((scaleCount % 20)==19) currentScaleValue=transform.localScale;
			}
		}
	}
	
	public override void do_AWAKE(){
		if(!aiAnimation.isPlaying()){
			if(Debug.isDebugBuild) Debug.Log("do_AWAKE powerCount = "+powerCount);
			// Mathf.Lerp clamps the fraction, so the multiplier runs from 1 to POWERUP_ADDITION.
			// Example: addition 3, time 10 and powerCount 5 give 2, turning weapon damage 40 into
			// 80 and HP 90 into 180; both results are truncated to int.
			float addition=Mathf.Lerp(1,temp_data[ITEM_ID_POWERUP_ADDITION],powerCount/temp_data[ITEM_ID_POWERUP_TIME]);
			if(Debug.isDebugBuild) Debug.Log("do_AWAKE addition = "+addition);
			int powerDamage=(int)(hpScript.getWeaponDamage()*addition);
			if(Debug.isDebugBuild) Debug.Log("do_AWAKE Attack powerUp = "+powerDamage);
			hpScript.setWeaponDamage(powerDamage);
			// Only HP up to originalHP is multiplied.
			float tmpHP=Mathf.Min(originalHP,hpScript.getHP());
			powerDamage=(int)(tmpHP*addition);
			if(Debug.isDebugBuild) Debug.Log("do_AWAKE HP powerUp = "+powerDamage);
			hpScript.setHP(powerDamage);
			aiAnimation.setIdleAction(AIAnimation_Zombie_PowerUp.ANIMATION_IDLE);
			aiAnimation.setMoveAction((Random.Range(0,100)>=temp_data[ITEM_ID_ENTER_ACTION_PROBABILITY])?AIAnimation_Zombie_PowerUp.ANIMATION_MOVE:AIAnimation_Zombie_PowerUp.ANIMATION_MOVE_SPECIAL);
			// A waypoint tied to a different end-point group sends the unit straight to the
			// current group's end point; otherwise it follows the path.
			if(curWayPoint.useEndPointGroup && currentEndPointID!=curWayPoint.endPointID){
				if(Debug.isDebugBuild) Debug.LogWarning(name+"->切換終點="+currentEndPointID);
				curWayPoint=EnemyWayPoint.FindEndPoint(currentEndPointID);
				setWaypoint(false);
			}else PickNextWaypoint(false);
			minumumStopRange=0.2f;
			ai_status=STATUS_FORWARD;
			shiftCount=0;
		}
	}
	
	/// <summary>
	/// shiftCount moves at the forward speed between -shift and +shift and is clamped at each
	/// limit, where the direction flips; only the sign of shifter reaches doZombieMove.
	/// </summary>
	public override void do_FORWARD(){
		float shifter=0;
		float newCount=shiftCount;
		if(temp_data[ITEM_ID_FORWARD_SHIFT]!=0){
			if(isShiftRight){
				shifter=-Time.deltaTime*temp_data[ITEM_ID_FORWARD_SPEED];
			}else{
				shifter=Time.deltaTime*temp_data[ITEM_ID_FORWARD_SPEED];
			}
			newCount+=shifter;
			if(isShiftRight && newCount<(-temp_data[ITEM_ID_FORWARD_SHIFT])){
				shifter=-temp_data[ITEM_ID_FORWARD_SHIFT]-shiftCount;
				shiftCount=-temp_data[ITEM_ID_FORWARD_SHIFT];
				isShiftRight=false;
			}else if(!isShiftRight && !(newCount<temp_data[ITEM_ID_FORWARD_SHIFT])){
				shifter=temp_data[ITEM_ID_FORWARD_SHIFT]-shiftCount;
				shiftCount=temp_data[ITEM_ID_FORWARD_SHIFT];
				isShiftRight=true;
			}else{
				shiftCount=newCount;
			}
		}
		if(doZombieMove(temp_data[ITEM_ID_FORWARD_SPEED],(shifter<0)?(-temp_data[ITEM_ID_FORWARD_SHIFT]):temp_data[ITEM_ID_FORWARD_SHIFT])){
			aiAnimation.fixDirection(true);
			resetActionData();
			ai_status=STATUS_WAIT_ATTACK;	
		}
	}
	
	public override void do_WAIT_ATTACK(){
		checkTarget();
		RotateTowards(target.position);
		// Wait entries play in order until ATTACK_WAIT_TIME seconds pass; an entry whose first
		// value is -1 is skipped.
		if(action_totaltime>=temp_data[ITEM_ID_ATTACK_WAIT_TIME]){
			resetActionData();
			ai_status=STATUS_ATTACK;
			return;
		}
		
		updateActionTime();
		updateActionTotalTime();
		
		if(action_index<AI_Attack_Wait_Action.length){
			switch(action_status){
				case 0:
					tempArray=AI_Attack_Wait_Action[action_index] as UnityScript.Lang.Array;
					temp_wait_action=ArrayConvertToFloat(tempArray);
					if(temp_wait_action[0]!=-1){
						aiAnimation.Play(aiAnimation.getState((int)temp_wait_action[0]));
						action_status++;
					}else{
						action_index++;
						action_status=0;
						action_time=0;
					}
					break;
				case 1:
					if(!aiAnimation.isPlaying()){
						action_index++;
						action_status=0;
						action_time=0;
					}
					break;
			}
		}
	}
	

	/// <summary>
	/// attackCount counts finished periods of ATTACK_PERIOD seconds. After ATTACK_COUNT of them,
	/// the unit returns to WAIT_ATTACK with everything reset and no reload cycle.
	/// </summary>
	public override void do_ATTACK(){
		checkTarget();
		RotateTowards(target.position);		if(attackCount<temp_data[ITEM_ID_ATTACK_COUNT]){
			if(action_totaltime>=temp_data[ITEM_ID_ATTACK_PERIOD]){
				attackHandler=false;
				resetActionData();
				attackCount++;
				return;
			}
			
			updateActionTime();
			updateActionTotalTime();
			
			if(action_index<AI_Attack_Action.length){
				switch(action_status){
					case 0:
						tempArray=AI_Attack_Action[action_index] as UnityScript.Lang.Array;
						temp_attack_action=ArrayConvertToFloat(tempArray);
						aiAnimation.Play(aiAnimation.getState((int)temp_attack_action[0]));
						last_action=(int)temp_attack_action[0];
						action_status++;
						checkTarget();
						aiAnimation.setTarget(target);
						aiAnimation.addBullet();
						aiAnimation.readyFire();
						break;
					case 1:
						// Fires once per entry at time [1] for the ANIMATION_ATTACK state,
						// damaging the target with chance [3] and otherwise applying [2] stage hit
						// points. The entry ends at time [4], or, when [4] is zero or less, when
						// the animation stops.
						if (temp_attack_action[0]==AIAnimation_Zombie_PowerUp.ANIMATION_ATTACK && !attackHandler && action_time>=temp_attack_action[1]) {
							if(curWayPoint.destroyObject!=null){
								DestroyScript ds=curWayPoint.destroyObject.GetComponent(typeof(DestroyScript)) as DestroyScript;
								ds.destroy(0);
							}
							attackHandler=true;
							aiAnimation.fireLight();
							if(temp_attack_action[3]>0 && !(Random.Range(0f,1f)>=temp_attack_action[3])){
								applyDamage(hpScript.getWeaponDamage());
							}else{
								applyStageHitPoint((int)temp_attack_action[2]);
							}
						}
						else if((temp_attack_action[4]>0 && action_time>=temp_attack_action[4]) || (temp_attack_action[4]<=0 && !aiAnimation.isPlaying())){
							action_index++;
							action_status=0;
							action_time=0;
							attackHandler=false;
						}
						break;
				}
			}
		}else{
			ai_status=STATUS_WAIT_ATTACK;
			resetALL();
		}
	}

	/// <summary>
	/// Ends the current round on the next ATTACK frame by setting attackCount to the limit.
	/// </summary>
	public override void skipOneAttack(){
		attackCount=(int)(temp_data[ITEM_ID_ATTACK_COUNT]);
	}
}
