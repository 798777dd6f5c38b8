using UnityEngine;

/// <summary>
/// The status machine of the zombie AIs. Each frame Update runs the do_* method of ai_status,
/// unless the AI is paused or frozen, or a flash, lightning or eat effect holds it: the effect's
/// clip plays while it lasts and its resume clip when it ends (a rolling zombie, isEffectPause
/// false, goes on under the effect). The action fields run the wait and attack lists of the AI
/// data, whose first row Start copies into temp_data.
/// </summary>
[System.Serializable]
public class AI_ZOMBIE_BASE : AI_Base
{
	public const int STATUS_INIT = 0;
	public const int STATUS_ENTER = 1;
	public const int STATUS_FORWARD = 2;
	public const int STATUS_WAIT_ATTACK = 3;
	public const int STATUS_ATTACK = 4;
	public const int STATUS_RELOAD = 5;
	public const int STATUS_LOAD = 6;
	public const int STATUS_IDLE = 7;
	public const int STATUS_AWAKE = 8;

	public int ai_status = STATUS_INIT;
	/// <summary>
	/// The entry of the wait or attack list that runs, and its step (0 start it, 1 play it out).
	/// </summary>
	protected int action_index;
	protected int action_status;
	/// <summary>
	/// Seconds in the current entry, and in the whole wait or attack pass.
	/// </summary>
	protected float action_time;
	protected float action_totaltime;
	protected int attackCount;
	protected int attack_loop_count;
	protected bool attackHandler;
	/// <summary>
	/// The end point this zombie heads for: the one of its spawn point.
	/// </summary>
	protected int currentEndPointID;

	public override void Start()
	{
		base.Start();
		temp_data = ArrayConvertToFloat(AI_Data);
		if ((bool)curWayPoint)
			currentEndPointID = curWayPoint.endPointID;
	}

	public override void Update()
	{
		if (isPaused || isFreeze)
			return;
		updateFlashStatus();
		updateLightningStatus();
		updateEatStatus();
		if (isFlashed || isLightning || isEat)
		{
			if (isEffectPause)
			{
				holdEffect();
				return;
			}
		}
		else if (isFlashedReset || isLightningReset || isEatReset)
			resumeEffect();
		switch (ai_status)
		{
			case STATUS_INIT: do_INIT(); break;
			case STATUS_ENTER: do_ENTER(); break;
			case STATUS_FORWARD: do_FORWARD(); break;
			case STATUS_WAIT_ATTACK: do_WAIT_ATTACK(); break;
			case STATUS_ATTACK: do_ATTACK(); break;
			case STATUS_RELOAD: do_RELOAD(); break;
			case STATUS_LOAD: do_LOAD(); break;
			case STATUS_IDLE: do_IDLE(); break;
			case STATUS_AWAKE: do_AWAKE(); break;
		}
	}

	/// <summary>
	/// When an effect takes hold (preStatus cleared by setFlashTime, setLightning or setEat), keeps
	/// what the AI was doing and plays the effect's clip: eaten with the eaten object in hand, else
	/// flashed.
	/// </summary>
	protected virtual void holdEffect()
	{
		if (preStatus != -1)
			return;
		preStatus = ai_status;
		preAction = aiAnimation.getCurrentAction();
		aiAnimation.setShowEatObject(isEat);
		aiAnimation.Play(aiAnimation.getState(isEat ? aiAnimation.getEatenAction() : aiAnimation.getFlashedAction()));
	}

	/// <summary>
	/// The effects are over: each one that ran is reset and plays its resume clip.
	/// </summary>
	protected virtual void resumeEffect()
	{
		if (isFlashedReset)
			resetFlashStatus();
		if (isLightningReset)
		{
			isLightningReset = false;
			isLightningResume = false;
			aiAnimation.Play(aiAnimation.getState(aiAnimation.getFlashResumeAction()));
		}
		if (isEatReset)
		{
			isEatReset = false;
			isEatResume = false;
			aiAnimation.setShowEatObject(false);
			setEffectState(false);
			aiAnimation.Play(aiAnimation.getState(aiAnimation.getEatResumeAction()));
		}
	}

	/// <summary>
	/// Lightning and eating count real seconds (Resume leaves the paused time out); lightning takes
	/// its stunned enemy off the live mission count when it ends.
	/// </summary>
	public override void updateLightningStatus()
	{
		if (!isLightning)
			return;
		lightningTimeCnt -= Time.realtimeSinceStartup - lightningTimePass;
		lightningTimePass = Time.realtimeSinceStartup;
		if (lightningTimeCnt <= 0f)
		{
			isLightning = false;
			ConstInstance.setMissionLightningNum(-1);
		}
	}

	public override void updateEatStatus()
	{
		if (!isEat)
			return;
		eatTimeCnt -= Time.realtimeSinceStartup - eatTimePass;
		eatTimePass = Time.realtimeSinceStartup;
		if (eatTimeCnt <= 0f)
			isEat = false;
	}

	public virtual void resetActionData()
	{
		action_index = 0;
		action_status = 0;
		action_time = 0f;
		action_totaltime = 0f;
	}

	/// <summary>
	/// Also starts a new attack round; the thrower's loop count runs on.
	/// </summary>
	public virtual void resetALL()
	{
		resetActionData();
		attackCount = 0;
		attackHandler = false;
	}

	public virtual void updateActionTime() { action_time += Time.deltaTime; }
	public virtual void updateActionTotalTime() { action_totaltime += Time.deltaTime; }

	/// <summary>
	/// Walks to the target waypoint heading for a point shift to its side (right when positive), so
	/// the zombie sways as the sign changes; the sway narrows on the way and ends on the target.
	/// True on arrival.
	/// </summary>
	public virtual bool doZombieMove(float speed, float shift)
	{
		Vector3 path = target_waypointPosition - start_waypointPosition;
		Vector3 left = target_waypointPosition - transform.position;
		path.y = left.y = 0f;
		float rest = path.sqrMagnitude > 0f ? Mathf.Clamp01(Vector3.Dot(left, path) / path.sqrMagnitude) : 0f;
		Vector3 side = Vector3.Cross(Vector3.up, path.normalized) * shift * rest;
		return !MoveTowards(start_waypointPosition, target_waypointPosition + side, speed, true, true, true, true);
	}

	/// <summary>
	/// Eases the scale toward the point t of the way from one scale to another.
	/// </summary>
	public virtual void tweenScale(Vector3 from, Vector3 to, float t)
	{
		transform.localScale = Vector3.Lerp(transform.localScale, Vector3.Lerp(from, to, t), 0.25f);
	}

	public virtual void setScale(Vector3 from, Vector3 to, float t)
	{
		transform.localScale = Vector3.Lerp(from, to, t);
	}

	// The steps of the machine and the hooks of the AIs that use them.
	public virtual void do_INIT() { }
	public virtual void setAction() { }
	public virtual void do_ENTER() { }
	public virtual void do_FORWARD() { }
	public virtual void do_WAIT_ATTACK() { }
	public virtual void do_ATTACK() { }
	public virtual void do_RELOAD() { }
	public virtual void do_LOAD() { }
	public virtual void do_IDLE() { }
	public virtual void do_AWAKE() { }
	public virtual void skipOneAttack() { }
	public virtual bool GetUpMove(float speed) { return false; }
	public virtual void getHitEvent() { }
	public virtual void handleAwake() { }
	public virtual void dropShield() { }
	public virtual void changeWaitAction() { }
	public virtual void handleTeleport() { }
	public virtual void setTeleportStatus(bool _canTeleport) { }
}
