/*
 * Drives a zombie that dodges by teleporting sideways while approaching. Teleporting is enabled in
 * Start, and do_INIT hooks getHitEvent into the HP script. A hit either teleports it, followed by
 * AWAKE for the dodge animation and then IDLE, or, for grenade and MGL hits or an effect state,
 * sends it straight to IDLE. After the respite time, IDLE returns to ENTER with teleporting
 * enabled again. When ENTER finishes, the hit hook is removed and teleporting disabled, and the
 * FORWARD, WAIT_ATTACK and ATTACK states run much like a normal zombie.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class AI_ZOMBIE_TELEPORT : AI_ZOMBIE_BASE
{
	public new static int ITEM_ID_FORWARD_SPEED = 1;
	public new static int ITEM_ID_FORWARD_SHIFT = 2;
	public new static int ITEM_ID_ATTACK_WAIT_TIME = 3;
	public new static int ITEM_ID_ATTACK_PERIOD = 4;
	public new static int ITEM_ID_ATTACK_COUNT = 5;
	/// <summary>
	/// This has no initializer, so it is zero and enter speed is read from temp_data[0].
	/// </summary>
	[NonSerialized]
	public static int ITEM_ID_ENTER_SPEED;
	[NonSerialized]
	public static int ITEM_ID_RESPITE_TIME = 6;
	[NonSerialized]
	public static int ITEM_ID_TELEPORT_DISTANCE = 7;
	private float shiftCount = 0f;
	private bool isShiftRight = false;
	private bool isAnimatorLookAt = false;
	/// <summary>
	/// canTeleport follows setTeleportStatus. teleportLeft picks the next jump's direction and
	/// flips after each jump.
	/// </summary>
	private bool canTeleport = true;
	private bool teleportLeft = false;

	public override void Start()
	{
		base.Start();
		if (!curWayPoint.dontCheckHeight)
		{
			if (base.transform.position.y < 0f)
			{
				Vector3 position = base.transform.position;
				position.y = 1f;
				base.transform.position = position;
			}
		}
		setTeleportStatus(true);
	}

	public override void Update()
	{
		base.Update();
	}

	public override void do_INIT()
	{
		curWayPoint = FindNext(enemyWayPointID, enemyWayPointStepID, isReverse);
		setWaypoint(curWayPoint.flag_Dodge_Setting != EnemyWayPoint.DODGE_SETTING_TURN_POINT);
		// Bit 2 of the waypoint's restrict-action flags sets the first jump direction.
		teleportLeft = (curWayPoint.flags_Restrict_Action & UnityBuiltins.parseInt(2)) == 2;
		ai_status = STATUS_ENTER;
		// Only during the approach do hits route to getHitEvent; do_ENTER clears this hook.
		hpScript.getHitEvent = getHitEvent;
	}

	public override void do_ENTER()
	{
		if (doTurnMove(temp_data[ITEM_ID_ENTER_SPEED]))
		{
			if (curWayPoint.flag_Dodge_Setting == EnemyWayPoint.DODGE_SETTING_TURN_POINT)
			{
				curWayPoint = FindNext(enemyWayPointID, enemyWayPointStepID, isReverse);
				setWaypoint(curWayPoint.flag_Dodge_Setting != EnemyWayPoint.DODGE_SETTING_TURN_POINT);
				// Each new turn-point waypoint resets the jump direction from its own flags.
				teleportLeft = (curWayPoint.flags_Restrict_Action & UnityBuiltins.parseInt(2)) == 2;
				return;
			}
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
			minumumStopRange = 0.2f;
			ai_status = STATUS_FORWARD;
			shiftCount = 0f;
			// From here on, hits no longer dodge, and setTeleportStatus(false) makes the zombie
			// hurtable and open to effects.
			hpScript.getHitEvent = null;
			setTeleportStatus(false);
		}
	}

	public override void getHitEvent()
	{
		if (UnityEngine.Debug.isDebugBuild)
		{
			UnityEngine.Debug.Log("getHitEvent()");
		}
		if (!canTeleport)
		{
			return;
		}
		// Explosive hurt kinds, or an active effect state, skip the dodge and give an IDLE respite
		// instead.
		if (hpScript.getHurtKind() == HurtKind.GrenadeBomb || hpScript.getHurtKind() == HurtKind.MGL || isEffectState)
		{
			hpScript.setDodgingStatus(false);
			setCanEffect(true);
			resetActionData();
			ai_status = STATUS_IDLE;
		}
		else
		{
			hpScript.setDodgingStatus(true);
			handleTeleport();
		}
	}

	/// <summary>
	/// Reports true whether or not it teleports.
	/// </summary>
	public override bool checkCanEffect()
	{
		if (UnityEngine.Debug.isDebugBuild)
		{
			UnityEngine.Debug.Log("checkCanEffect()");
		}
		if (canTeleport)
		{
			handleTeleport();
		}
		return true;
	}

	public override void handleTeleport()
	{
		if (UnityEngine.Debug.isDebugBuild)
		{
			UnityEngine.Debug.Log(RuntimeServices.op_Addition("1. position.x:", base.transform.position.x));
		}
		// For example, x = 3, distance 2 and teleportLeft true give 5. The flag then flips, so the
		// next jump returns to 3.
		float x = base.transform.position.x + ((!teleportLeft) ? (-1) : 1) * temp_data[ITEM_ID_TELEPORT_DISTANCE];
		Vector3 position = base.transform.position;
		position.x = x;
		base.transform.position = position;
		if (UnityEngine.Debug.isDebugBuild)
		{
			UnityEngine.Debug.Log(RuntimeServices.op_Addition("2. position.x:", base.transform.position.x));
		}
		teleportLeft = !teleportLeft;
		resetActionData();
		ai_status = STATUS_AWAKE;
		// The animation is chosen from the already-flipped flag, so a +x jump plays DODGE_L.
		aiAnimation.Play(aiAnimation.getState((!teleportLeft) ? AIAnimation_Zombie_Teleport.ANIMATION_DODGE_L : AIAnimation_Zombie_Teleport.ANIMATION_DODGE_R));
	}

	/// <summary>
	/// Teleport availability and vulnerability are opposites. While teleport is on, effects and
	/// hurt are off and dodging is on.
	/// </summary>
	public override void setTeleportStatus(bool _canTeleport)
	{
		canTeleport = _canTeleport;
		setCanEffect(!_canTeleport);
		hpScript.setHurtStatus(!_canTeleport);
		hpScript.setDodgingStatus(canTeleport);
	}

	public override void do_IDLE()
	{
		if (action_totaltime >= temp_data[ITEM_ID_RESPITE_TIME])
		{
			ai_status = STATUS_ENTER;
			setTeleportStatus(true);
		}
		else
		{
			// If action_totaltime is zero on entering, teleporting is turned off, so the respite
			// cannot be dodged out of.
			if (action_totaltime == 0f)
			{
				setTeleportStatus(false);
			}
			updateActionTotalTime();
		}
	}

	public override void do_AWAKE()
	{
		// AWAKE lasts until the dodge animation stops, then starts the IDLE respite.
		if (!aiAnimation.isPlaying())
		{
			resetActionData();
			ai_status = STATUS_IDLE;
			aiAnimation.Play(aiAnimation.getState(AIAnimation_Zombie_Teleport.ANIMATION_AWAKE_IDLE));
		}
	}

	/// <summary>
	/// Same sway as a normal zombie: a triangle wave between ±shift, driven by forward speed.
	/// </summary>
	public override void do_FORWARD()
	{
		float change = default(float);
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
		if (doZombieMove(temp_data[ITEM_ID_FORWARD_SPEED], (!(change < 0f)) ? temp_data[ITEM_ID_FORWARD_SHIFT] : (0f - temp_data[ITEM_ID_FORWARD_SHIFT])))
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
		// The wait time is checked before this frame's time is added. Wait steps with -1 are
		// skipped; otherwise case 0 plays and case 1 waits for the animation to end.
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
		// Each ATTACK_PERIOD ends one round; after ATTACK_COUNT rounds the zombie returns to
		// WAIT_ATTACK with everything reset.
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
				tempArray = (UnityScript.Lang.Array)RuntimeServices.Coerce(AI_Attack_Action[action_index], typeof(UnityScript.Lang.Array));
				temp_attack_action = ArrayConvertToFloat(tempArray);
				aiAnimation.Play(aiAnimation.getState((int)temp_attack_action[0]));
				// Records the animation ID of the step just started.
				last_action = (int)temp_attack_action[0];
				action_status++;
				checkTarget();
				aiAnimation.setTarget(target);
				aiAnimation.addBullet();
				aiAnimation.readyFire();
				break;
			case 1:
				// Outside the hit moment, the step ends after index 4's duration when positive, or
				// when the animation stops.
				if (!(temp_attack_action[0] == AIAnimation_Zombie_Teleport.ANIMATION_ATTACK && !attackHandler && !(action_time < temp_attack_action[1])))
				{
					if (!((!(temp_attack_action[4] <= 0f)) ? (action_time < temp_attack_action[4]) : aiAnimation.isPlaying()))
					{
						action_index++;
						action_status = 0;
						action_time = 0f;
						attackHandler = false;
					}
				}
				else
				{
					if (curWayPoint.destroyObject != null)
					{
						DestroyScript destroyScript = (DestroyScript)curWayPoint.destroyObject.GetComponent(typeof(DestroyScript));
						destroyScript.destroy(0f);
					}
					attackHandler = true;
					aiAnimation.fireLight();
					// Index 3 is the chance of applying weapon damage; otherwise the stage hit
					// point in index 2 is applied.
					if (!(temp_attack_action[3] <= 0f) && !(UnityEngine.Random.Range(0f, 1f) >= temp_attack_action[3]))
					{
						applyDamage(hpScript.getWeaponDamage());
					}
					else
					{
						applyStageHitPoint((int)temp_attack_action[2]);
					}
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
	/// Setting attackCount to the limit ends the attack phase on the next do_ATTACK.
	/// </summary>
	public override void skipOneAttack()
	{
		attackCount = (int)temp_data[ITEM_ID_ATTACK_COUNT];
	}
}
