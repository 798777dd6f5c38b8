/*
 * Drives a shield-carrying zombie enemy through a state machine: each do_ handler sets ai_status
 * to the next state, going from INIT to ENTER to FORWARD to WAIT_ATTACK to ATTACK and then back to
 * WAIT_ATTACK. hasShield is set in Start and cleared by dropShield, which Start passes to the
 * animation component together with the shield's hit points. While the shield is held, movement
 * uses the shield speed and plain attacks play the shield attack animation. dropShield swaps to
 * unshielded animations and rewrites the wait-action list.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class AI_ZOMBIE_SHIELD : AI_ZOMBIE_BASE
{
	/// <summary>
	/// Indexes into temp_data, the per-enemy tuning table.
	/// </summary>
	public new static int ITEM_ID_FORWARD_SPEED = 1;
	public new static int ITEM_ID_FORWARD_SHIFT = 2;
	public new static int ITEM_ID_ATTACK_WAIT_TIME = 3;
	public new static int ITEM_ID_ATTACK_PERIOD = 4;
	public new static int ITEM_ID_ATTACK_COUNT = 5;
	/// <summary>
	/// This has no initializer, so it is zero and shield speed is read from temp_data[0].
	/// </summary>
	[NonSerialized]
	public static int ITEM_ID_SHIELD_SPEED;
	[NonSerialized]
	public static int ITEM_ID_SHIELD_HP = 6;
	/// <summary>
	/// Current sideways sway offset and its direction, used only by do_FORWARD.
	/// </summary>
	private float shiftCount = 0f;
	private bool isShiftRight = false;
	private bool hasShield = false;
	private bool isFullProtected = false;

	public override void Start()
	{
		base.Start();
		// Unless the waypoint opts out of the height check, a spawn below ground is lifted to y =
		// 1.
		if (!curWayPoint.dontCheckHeight)
		{
			if (base.transform.position.y < 0f)
			{
				Vector3 position = base.transform.position;
				position.y = 1f;
				base.transform.position = position;
			}
		}
		hasShield = true;
		// Set from bit 128 of the waypoint's NPC type flags.
		isFullProtected = (curWayPoint.flags_NpcType & UnityBuiltins.parseInt(128)) == 128;
		aiAnimation.setEatenAction(AIAnimation_Zombie_Shield.ANIMATION_EATEN_SHIELD);
		aiAnimation.setEatResumeAction(AIAnimation_Zombie_Shield.ANIMATION_EAT_RESUME_SHIELD);
		aiAnimation.setWeaponHP(hpScript.getOriginalHP() * temp_data[ITEM_ID_SHIELD_HP] / 100, dropShield);
	}

	public override void Update()
	{
		base.Update();
	}

	public override void do_INIT()
	{
		curWayPoint = FindNext(enemyWayPointID, enemyWayPointStepID, isReverse);
		// setWaypoint gets true except when the waypoint is a turn point.
		setWaypoint(curWayPoint.flag_Dodge_Setting != EnemyWayPoint.DODGE_SETTING_TURN_POINT);
		ai_status = STATUS_ENTER;
	}

	public override bool checkCanEffect()
	{
		return true;
	}

	public override void dropShield()
	{
		if (UnityEngine.Debug.isDebugBuild)
		{
			UnityEngine.Debug.LogWarning(RuntimeServices.op_Addition(base.name, "->dropShield()"));
		}
		aiAnimation.setMoveAction(AIAnimation_Zombie_Shield.ANIMATION_MOVE);
		aiAnimation.setIdleAction(AIAnimation_Zombie_Shield.ANIMATION_IDLE);
		hasShield = false;
		aiAnimation.setEatenAction(AIAnimation_Zombie_Shield.ANIMATION_EATEN);
		aiAnimation.setEatResumeAction(AIAnimation_Zombie_Shield.ANIMATION_EAT_RESUME);
		changeWaitAction();
	}

	/// <summary>
	/// Any wait step whose first value is SHIELD_IDLE becomes a WAIT_ATTACK step, so the shield
	/// idle pose is not played after the shield is lost.
	/// </summary>
	public override void changeWaitAction()
	{
		for (int i = 0; i < AI_Attack_Wait_Action.length; i++)
		{
			tempArray = (UnityScript.Lang.Array)RuntimeServices.Coerce(AI_Attack_Wait_Action[i], typeof(UnityScript.Lang.Array));
			temp_wait_action = ArrayConvertToFloat(tempArray);
			if (temp_wait_action[0] == AIAnimation_Zombie_Shield.ANIMATION_SHIELD_IDLE)
			{
				if (UnityEngine.Debug.isDebugBuild)
				{
					UnityEngine.Debug.LogWarning(RuntimeServices.op_Addition(base.name, "->changeWaitAction"));
				}
				AI_Attack_Wait_Action[i] = new UnityScript.Lang.Array(AIAnimation_Zombie_Shield.ANIMATION_WAIT_ATTACK);
			}
		}
	}

	public override void do_ENTER()
	{
		if (doTurnMove((!hasShield) ? temp_data[ITEM_ID_FORWARD_SPEED] : temp_data[ITEM_ID_SHIELD_SPEED]))
		{
			// A turn point only chains to the next waypoint, and the zombie stays in ENTER.
			if (curWayPoint.flag_Dodge_Setting == EnemyWayPoint.DODGE_SETTING_TURN_POINT)
			{
				curWayPoint = FindNext(enemyWayPointID, enemyWayPointStepID, isReverse);
				setWaypoint(curWayPoint.flag_Dodge_Setting != EnemyWayPoint.DODGE_SETTING_TURN_POINT);
				return;
			}
			// If the waypoint belongs to an end-point group that differs from the assigned one, it
			// jumps to the assigned end point instead of the next waypoint.
			if (curWayPoint.useEndPointGroup && currentEndPointID != curWayPoint.endPointID)
			{
				if (UnityEngine.Debug.isDebugBuild)
				{
					UnityEngine.Debug.LogWarning(RuntimeServices.op_Addition(RuntimeServices.op_Addition(base.name, "->切換終點="), currentEndPointID));
				}
				curWayPoint = EnemyWayPoint.FindEndPoint(currentEndPointID);
				setWaypoint(false);
			}
			else
			{
				PickNextWaypoint(false);
			}
			// Sway restarts from the centre when forward motion begins.
			minumumStopRange = 0.2f;
			ai_status = STATUS_FORWARD;
			shiftCount = 0f;
		}
	}

	/// <summary>
	/// Sway is a triangle wave between -shift and +shift whose rate uses forward speed even while
	/// shielded. For example, with shift 2, speed 1, deltaTime 0.5 and shiftCount 1.5 moving right,
	/// newShift is 2.0, which is not below 2, so change is clamped to 0.5 and the direction flips.
	/// </summary>
	public override void do_FORWARD()
	{
		float change = 0f;
		float newShift = shiftCount;
		if (temp_data[ITEM_ID_FORWARD_SHIFT] != 0f)
		{
			if (isShiftRight)
			{
				change = (0f - Time.deltaTime) * temp_data[ITEM_ID_FORWARD_SPEED];
			}
			else
			{
				change = Time.deltaTime * temp_data[ITEM_ID_FORWARD_SPEED];
			}
			newShift += change;
			if (isShiftRight && !(newShift >= (0f - temp_data[ITEM_ID_FORWARD_SHIFT])))
			{
				change = 0f - temp_data[ITEM_ID_FORWARD_SHIFT] - shiftCount;
				shiftCount = 0f - temp_data[ITEM_ID_FORWARD_SHIFT];
				isShiftRight = false;
			}
			else if (!isShiftRight && !(newShift < temp_data[ITEM_ID_FORWARD_SHIFT]))
			{
				change = temp_data[ITEM_ID_FORWARD_SHIFT] - shiftCount;
				shiftCount = temp_data[ITEM_ID_FORWARD_SHIFT];
				isShiftRight = true;
			}
			else
			{
				shiftCount = newShift;
			}
		}
		// The sign of change picks the ±shift passed on; with zero shift, change stays 0 and +0 is
		// passed. A true result ends FORWARD.
		if (doZombieMove((!hasShield) ? temp_data[ITEM_ID_FORWARD_SPEED] : temp_data[ITEM_ID_SHIELD_SPEED], (!(change < 0f)) ? temp_data[ITEM_ID_FORWARD_SHIFT] : (0f - temp_data[ITEM_ID_FORWARD_SHIFT])))
		{
			aiAnimation.fixDirection(true);
			resetActionData();
			ai_status = STATUS_WAIT_ATTACK;
		}
	}

	public override void do_WAIT_ATTACK()
	{
		checkTarget();
		RotateTowards(target.position);
		// The wait time is checked before this frame's time is added, so the switch happens on the
		// first frame after the total reaches it.
		if (action_totaltime >= temp_data[ITEM_ID_ATTACK_WAIT_TIME])
		{
			resetActionData();
			ai_status = STATUS_ATTACK;
			return;
		}
		updateActionTime();
		updateActionTotalTime();
		if (action_index < AI_Attack_Wait_Action.length)
		{
			switch (action_status)
			{
			case 0:
				tempArray = (UnityScript.Lang.Array)RuntimeServices.Coerce(AI_Attack_Wait_Action[action_index], typeof(UnityScript.Lang.Array));
				temp_wait_action = ArrayConvertToFloat(tempArray);
				// In a wait step, -1 means play nothing and move on. Case 0 starts the animation
				// and case 1 waits for it to stop.
				if (temp_wait_action[0] != -1f)
				{
					aiAnimation.Play(aiAnimation.getState((int)temp_wait_action[0]));
					action_status++;
				}
				else
				{
					action_index++;
					action_status = 0;
					action_time = 0f;
				}
				break;
			case 1:
				if (!aiAnimation.isPlaying())
				{
					action_index++;
					action_status = 0;
					action_time = 0f;
				}
				break;
			}
		}
	}

	public override void do_ATTACK()
	{
		checkTarget();
		RotateTowards(target.position);
		// Each ATTACK_PERIOD ends one attack round. After ATTACK_COUNT rounds, the zombie returns
		// to WAIT_ATTACK with everything reset.
		if (attackCount < temp_data[ITEM_ID_ATTACK_COUNT])
		{
			if (action_totaltime >= temp_data[ITEM_ID_ATTACK_PERIOD])
			{
				attackHandler = false;
				resetActionData();
				attackCount++;
				return;
			}
			updateActionTime();
			updateActionTotalTime();
			if (action_index >= AI_Attack_Action.length)
			{
				return;
			}
			switch (action_status)
			{
			case 0:
			{
				tempArray = (UnityScript.Lang.Array)RuntimeServices.Coerce(AI_Attack_Action[action_index], typeof(UnityScript.Lang.Array));
				temp_attack_action = ArrayConvertToFloat(tempArray);
				float actionID = temp_attack_action[0];
				// temp_attack_action[0] keeps the unswapped ID, which is why case 1 accepts either
				// attack ID.
				if (actionID == AIAnimation_Zombie_Shield.ANIMATION_ATTACK && hasShield)
				{
					actionID = AIAnimation_Zombie_Shield.ANIMATION_SHIELD_ATTACK;
				}
				aiAnimation.Play(aiAnimation.getState((int)actionID));
				action_status++;
				checkTarget();
				aiAnimation.setTarget(target);
				aiAnimation.addBullet();
				aiAnimation.readyFire();
				break;
			}
			case 1:
				// The hit fires once per step, when action_time reaches temp_attack_action[1], and
				// attackHandler guards against repeats.
				if ((temp_attack_action[0] == AIAnimation_Zombie_Shield.ANIMATION_ATTACK || temp_attack_action[0] == AIAnimation_Zombie_Shield.ANIMATION_SHIELD_ATTACK) && !attackHandler && !(action_time < temp_attack_action[1]))
				{
					if (curWayPoint.destroyObject != null)
					{
						DestroyScript destroyScript = (DestroyScript)curWayPoint.destroyObject.GetComponent(typeof(DestroyScript));
						destroyScript.destroy(0f);
					}
					attackHandler = true;
					aiAnimation.fireLight();
					// Index 3 is a damage chance. For example, 0.3 applies weapon damage on about
					// 30% of hits, and otherwise the stage hit point from index 2 is applied.
					if (!(temp_attack_action[3] <= 0f) && !(UnityEngine.Random.Range(0f, 1f) >= temp_attack_action[3]))
					{
						applyDamage(hpScript.getWeaponDamage());
					}
					else
					{
						applyStageHitPoint((int)temp_attack_action[2]);
					}
				}
				else if (!((!(temp_attack_action[4] <= 0f)) ? (action_time < temp_attack_action[4]) : aiAnimation.isPlaying()))
				{
					action_index++;
					action_status = 0;
					action_time = 0f;
					attackHandler = false;
				}
				break;
			}
		}
		else
		{
			ai_status = STATUS_WAIT_ATTACK;
			resetALL();
		}
	}

	/// <summary>
	/// Raising attackCount to the limit makes the next do_ATTACK end the attack phase.
	/// </summary>
	public override void skipOneAttack()
	{
		attackCount = (int)temp_data[ITEM_ID_ATTACK_COUNT];
	}
}
