/*
 * Drives a zombie enemy through a per-frame state machine. do_INIT picks the first waypoint and
 * animation set. do_ENTER walks, climbs, rolls or lifts the zombie along turn points until it
 * reaches a stopping waypoint. do_FORWARD then advances it with a side-to-side weave, after which
 * do_WAIT_ATTACK and do_ATTACK alternate. Tuning values come from temp_data through the ITEM_ID_
 * indices, and the restriction bits of the current waypoint choose both the animation set in
 * setAction and the branch taken in do_ENTER. A waypoint with bit 32 makes a throw unit, whose
 * rounds cycle through RELOAD and LOAD and end in self-destruction after the configured loop
 * count.
 */
using UnityEngine;
using UnityScript.Lang;
[System.Serializable]
public class AI_ZOMBIE_MOVE : AI_ZOMBIE_BASE{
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
	public static int ITEM_ID_ATTACK_LOOP_COUNT=7;
	
	[System.NonSerialized]
	public static int ITEM_ID_ENTER_ACTION_PROBABILITY;
	
	/// <summary>
	/// Current sideways offset in do_FORWARD, kept between minus and plus the forward shift value.
	/// </summary>
	private float shiftCount;
	
	private bool isShiftRight;
	
	private bool isAnimatorLookAt=false;
	
	/// <summary>
	/// Stays true once the ordinary move set is applied, so consecutive ordinary waypoints keep the
	/// same randomly chosen move animation; climb and roll waypoints clear it so the next ordinary
	/// waypoint picks again.
	/// </summary>
	private bool hasSetMove=false;
	
	private bool isLift=false;
	
	/// <summary>
	/// Seconds spent in the current GetUpMove, used directly as the Lerp fraction, so the x and z
	/// slide completes after about one second whatever the rise speed.
	/// </summary>
	private float moveCnt=0.0f;
	
	private Vector3 savePos;
	
	private bool isThrowUnit=false;

	private bool isRolling = false;
	/// <summary>
	/// Enter speed used instead of the temp_data value while a roll waypoint is active.
	/// </summary>
	private float ROLLING_SPEED = 0.75f;
	
	public override void Start(){
		base.Start();
		// Spawns below ground are lifted to y=1 unless the waypoint opts out of the height check.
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
		setAction();
		ai_status=STATUS_ENTER;
	}
	
	public override void setAction(){
		isEffectPause = true;
		isRolling = false;
		// Non turn-point waypoints only test bit 64; the climb (8) and roll (16) bits are read
		// only on turn points.
		if(curWayPoint.flag_Dodge_Setting!=EnemyWayPoint.DODGE_SETTING_TURN_POINT){
			isLift=((curWayPoint.flags_Restrict_Action & UnityScript.Lang.UnityBuiltins.parseInt(64))==64);
			if(isLift){
				// savePos is the start point of the x and z interpolation in GetUpMove.
				savePos=transform.position;
				CharacterController parentController=gameObject.GetComponent(typeof(CharacterController)) as CharacterController;
				if(parentController) GameObject.Destroy(parentController);
			}
			if(!hasSetMove){
				// Random.Range(0,100) yields 0 to 99, so with temp_data[0]=30 the plain move is
				// chosen 70 times in 100 and the special move otherwise.
				aiAnimation.setMoveAction((Random.Range(0,100)>=temp_data[ITEM_ID_ENTER_ACTION_PROBABILITY])?AIAnimation_Zombie_Move.ANIMATION_MOVE:AIAnimation_Zombie_Move.ANIMATION_MOVE_SPECIAL);
				aiAnimation.setFlashedAction(AIAnimation_Zombie_Move.ANIMATION_FLASHED);
				aiAnimation.setFlashResumeAction(AIAnimation_Zombie_Move.ANIMATION_FLASH_RESUME);
				aiAnimation.setEatenAction(AIAnimation_Zombie_Move.ANIMATION_EATEN);
				aiAnimation.setEatResumeAction(AIAnimation_Zombie_Move.ANIMATION_EAT_RESUME);
				hasSetMove=true;
			}
		}else{
			if((curWayPoint.flags_Restrict_Action & UnityScript.Lang.UnityBuiltins.parseInt(8))==8){
				aiAnimation.setMoveAction(AIAnimation_Zombie_Move.ANIMATION_CLIMB);
				aiAnimation.setFlashedAction(AIAnimation_Zombie_Move.ANIMATION_CLIMB_FLASHED);
				aiAnimation.setFlashResumeAction(AIAnimation_Zombie_Move.ANIMATION_CLIMB_FLASH_RESUME);
				aiAnimation.setEatenAction(AIAnimation_Zombie_Move.ANIMATION_CLIMB_EATEN);
				aiAnimation.setEatResumeAction(AIAnimation_Zombie_Move.ANIMATION_CLIMB_EAT_RESUME);
				hasSetMove=false;
			}else if((curWayPoint.flags_Restrict_Action & UnityScript.Lang.UnityBuiltins.parseInt(16))==16){
				// A roll keeps effects running and replaces only the move animation; the flashed
				// and eaten animations stay as they were.
				isEffectPause = false;
				aiAnimation.setMoveAction(AIAnimation_Zombie_Move.ANIMATION_ROLL);
				hasSetMove=false;
				isRolling = true;
			}else{
				if(!hasSetMove){
					aiAnimation.setMoveAction((Random.Range(0,100)>=temp_data[ITEM_ID_ENTER_ACTION_PROBABILITY])?AIAnimation_Zombie_Move.ANIMATION_MOVE:AIAnimation_Zombie_Move.ANIMATION_MOVE_SPECIAL);
					aiAnimation.setFlashedAction(AIAnimation_Zombie_Move.ANIMATION_FLASHED);
					aiAnimation.setFlashResumeAction(AIAnimation_Zombie_Move.ANIMATION_FLASH_RESUME);
					aiAnimation.setEatenAction(AIAnimation_Zombie_Move.ANIMATION_EATEN);
					aiAnimation.setEatResumeAction(AIAnimation_Zombie_Move.ANIMATION_EAT_RESUME);
					hasSetMove=true;
				}
			}
		}
	}
	
	public override void do_ENTER(){
		// Lift waypoints rise with GetUpMove and all others use doTurnMove, at ROLLING_SPEED while
		// rolling; the branches below run only once the mover reports arrival.
		if(isLift?GetUpMove(temp_data[ITEM_ID_ENTER_SPEED]):doTurnMove(!isRolling?temp_data[ITEM_ID_ENTER_SPEED]:ROLLING_SPEED)){
			if(curWayPoint.flag_Dodge_Setting==EnemyWayPoint.DODGE_SETTING_TURN_POINT){
				curWayPoint=FindNext(enemyWayPointID,enemyWayPointStepID,isReverse);
				setWaypoint((curWayPoint.flag_Dodge_Setting!=EnemyWayPoint.DODGE_SETTING_TURN_POINT));
				setAction();
			}else if((curWayPoint.flags_Restrict_Action & UnityScript.Lang.UnityBuiltins.parseInt(32))==32){
				aiAnimation.SetSpeed(0f);
				aiAnimation.fixDirection(true);
				resetActionData();
				ai_status=STATUS_WAIT_ATTACK;	
				isThrowUnit=true;
			}else{
				// If the waypoint belongs to an end-point group other than the current one, the
				// unit jumps to the current group's end point instead of following the path.
				if(curWayPoint.useEndPointGroup && currentEndPointID!=curWayPoint.endPointID){
					if(Debug.isDebugBuild) Debug.LogWarning(name+"->切換終點="+currentEndPointID);
					curWayPoint=EnemyWayPoint.FindEndPoint(currentEndPointID);
					setWaypoint(false);
				}else PickNextWaypoint(false);
				setAction();
				minumumStopRange=0.2f;
				ai_status=STATUS_FORWARD;
				// The weave restarts from the centre for each forward run.
				shiftCount=0;
			}
		}
	}
	
	/// <summary>
	/// shiftCount moves at the forward speed toward +shift, flips at the limit, then moves toward
	/// -shift. Example with shift 2, speed 1, shiftCount 1.8 increasing and deltaTime 0.5: newCount
	/// 2.3 is not below 2, so shifter is clamped to 0.2, shiftCount becomes 2 and the direction
	/// turns to decreasing.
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
		// Only the sign of shifter reaches doZombieMove, as plus or minus the shift value; on
		// arrival the unit's facing is fixed and it starts waiting to attack.
		if(doZombieMove(temp_data[ITEM_ID_FORWARD_SPEED],(shifter<0)?(-temp_data[ITEM_ID_FORWARD_SHIFT]):temp_data[ITEM_ID_FORWARD_SHIFT])){
			aiAnimation.fixDirection(true);
			resetActionData();
			ai_status=STATUS_WAIT_ATTACK;	
		}
	}
	
	/// <summary>
	/// Plays the AI_Attack_Wait_Action entries in order, each waiting for its animation to end,
	/// until ATTACK_WAIT_TIME seconds pass. The time check runs before the timers advance, so a
	/// zero wait time switches to ATTACK on the first frame.
	/// </summary>
	public override void do_WAIT_ATTACK(){
		checkTarget();
		RotateTowards(target.position);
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
					// An entry whose first value is -1 plays nothing and is skipped at once.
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
	/// attackCount counts finished periods of ATTACK_PERIOD seconds, and the round ends after
	/// ATTACK_COUNT of them.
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
						// Entry values are [0] animation state, [1] hit time, [2] stage hit
						// points, [3] chance of damaging the target, and [4] end time, where zero
						// or less means waiting for the animation to stop.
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
						// The hit lands once per entry, only for the ANIMATION_ATTACK state, at
						// the hit time; attackHandler blocks repeats until the entry ends.
						if (temp_attack_action[0]==AIAnimation_Zombie_Move.ANIMATION_ATTACK && !attackHandler && action_time>=temp_attack_action[1]) {
							if(curWayPoint.destroyObject!=null){
								DestroyScript ds=curWayPoint.destroyObject.GetComponent(typeof(DestroyScript)) as DestroyScript;
								ds.destroy(0);
							}
							attackHandler=true;
							aiAnimation.fireLight();
							// With [3]=0.3, a roll below 0.3 (about 30 percent) damages the target
							// with the weapon damage; otherwise, or when [3] is 0, the stage hit
							// points from [2] apply.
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
			if(isThrowUnit){
				// Each finished round counts toward ATTACK_LOOP_COUNT. On reaching it, 999999
				// damage goes to the unit's own hpScript; otherwise RELOAD, then LOAD, play before
				// it waits again.
				if((attack_loop_count+=1)>=temp_data[ITEM_ID_ATTACK_LOOP_COUNT]){
					hpScript.applyDamage(999999f,false,HurtKind.Gun);
				}else{
					aiAnimation.Play(aiAnimation.getState(AIAnimation_Zombie_Move.ANIMATION_RELOAD));
					ai_status=STATUS_RELOAD;	
				}
			}else{
				ai_status=STATUS_WAIT_ATTACK;
				resetALL();
			}					
		}
	}
	
	/// <summary>
	/// Returns to WAIT_ATTACK once the load animation started in do_RELOAD ends.
	/// </summary>
	public override void do_LOAD(){
		if(!aiAnimation.isPlaying()){
			ai_status=STATUS_WAIT_ATTACK;
			resetALL();
		}
	}
	
	public override void do_RELOAD(){
		if(!aiAnimation.isPlaying()){
			aiAnimation.Play(aiAnimation.getState(AIAnimation_Zombie_Move.ANIMATION_LOAD));
			ai_status=STATUS_LOAD;
			aiAnimation.addBullet();
		}
	}

	/// <summary>
	/// Ends the current round on the next ATTACK frame by setting attackCount to the limit.
	/// </summary>
	public override void skipOneAttack(){
		attackCount=(int)(temp_data[ITEM_ID_ATTACK_COUNT]);
	}
	
	/// <summary>
	/// Raises y by speed per second up to the target height while sliding x and z from savePos
	/// toward the target. Example: with speed 2 and a height gap of 4, the rise takes about 2
	/// seconds, while x and z reach the target after 1. On arrival the unit snaps to the target,
	/// moveCnt resets and the call returns true. A unit already at or above the target height
	/// returns true on the first call.
	/// </summary>
	public override bool GetUpMove(float speed){
		if(transform.position.y<target_waypointPosition.y){
			float newHigh=transform.position.y+speed*Time.deltaTime;
			Vector3 tmp=transform.position;
			tmp.y=newHigh;
			transform.position=tmp;
			if(transform.position.y>=target_waypointPosition.y){
				float newY=target_waypointPosition.y;
				Vector3 tmpVar=transform.position;
				tmpVar.y=newY;
				transform.position=tmpVar;
			}
		}		
		if(moveCnt==0)savePos=transform.position;
		float newX=Mathf.Lerp(savePos.x,target_waypointPosition.x,moveCnt);
		Vector3 tmpX=transform.position;
		tmpX.x=newX;
		transform.position=tmpX;
		float newZ=Mathf.Lerp(savePos.z,target_waypointPosition.z,moveCnt);
		Vector3 tmpZ=transform.position;
		tmpZ.z=newZ;
		transform.position=tmpZ;
		moveCnt+=Time.deltaTime;
		if(transform.position.y >= target_waypointPosition.y){
			moveCnt=0;
			transform.position=target_waypointPosition;
			return true;
		}else{
			aiAnimation.SetSpeed(speed);
			return false;
		}
	}
	
}
