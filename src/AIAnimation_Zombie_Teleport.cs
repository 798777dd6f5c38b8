/*
 * Names the teleporting zombie's clips as ten matching pairs, at indexes 0 to 18 in steps of two.
 * On Start it registers them and sets the move, idle, flashed and eaten actions; the dodge and
 * awake-idle indexes go to no setter here.
 */
using UnityEngine;
using System;

/// <summary>
/// The clips of the teleporting zombie (AnimationData.Zombie_Teleport), in left/right pairs: it
/// dodges to either side and rests after.
/// </summary>
[Serializable]
public class AIAnimation_Zombie_Teleport : AIAnimation_Base
{
	public static int ANIMATION_IDLE = 0;
	public static int ANIMATION_MOVE = 2;
	public static int ANIMATION_ATTACK = 4;
	/// <summary>
	/// Dodge_L at 6 and Dodge_R at 8 are separate actions, so the pair's left/right offset does not
	/// choose the dodge side.
	/// </summary>
	public static int ANIMATION_DODGE_L = 6;
	public static int ANIMATION_DODGE_R = 8;
	/// <summary>
	/// AWAKE_IDLE at 10 plays "Idle2", not the "Idle" clip at 0.
	/// </summary>
	public static int ANIMATION_AWAKE_IDLE = 10;
	public static int ANIMATION_FLASHED = 12;
	public static int ANIMATION_FLASH_RESUME = 14;
	public static int ANIMATION_EATEN = 16;
	public static int ANIMATION_EAT_RESUME = 18;

	public static string[] playAni = new string[] {
		"Idle", "Idle",
		"Run", "Run",
		"Attack", "Attack",
		"Dodge_L", "Dodge_L",
		"Dodge_R", "Dodge_R",
		"Idle2", "Idle2",
		"Giddy1", "Giddy1",
		"Giddy2", "Giddy2",
		"Watermelon1", "Watermelon1",
		"Giddy2", "Giddy2"
	};

	public override void Start()
	{
		minimumRunSpeed = 0.1f;
		SetStateName(playAni);
		setMoveAction(ANIMATION_MOVE);
		setIdleAction(ANIMATION_IDLE);
		setDeadAction(-1);
		setHurtAction(-1);
		setFlashedAction(ANIMATION_FLASHED);
		setFlashResumeAction(ANIMATION_FLASH_RESUME);
		setEatenAction(ANIMATION_EATEN);
		setEatResumeAction(ANIMATION_EAT_RESUME);
		modelAnimation.initAnimationData(AnimationData.getAnimationData(AnimationData.Zombie_Teleport), AnimationData.Zombie_Teleport);
	}
}
