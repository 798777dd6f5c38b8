using UnityEngine;
using System;

/// <summary>
/// The clips of the power-up zombie (AnimationData.Zombie_PowerUP), in left/right pairs. It comes
/// in with its box, idles while it swells, wakes with its power-up clip and rushes.
/// </summary>
[Serializable]
public class AIAnimation_Zombie_PowerUp : AIAnimation_Base
{
	public static int ANIMATION_IDLE = 0;
	public static int ANIMATION_ENTER = 2;
	public static int ANIMATION_AWAKE_IDLE = 4;
	public static int ANIMATION_AWAKE = 6;
	public static int ANIMATION_MOVE = 8;
	public static int ANIMATION_MOVE_SPECIAL = 10;
	public static int ANIMATION_ATTACK = 12;
	public static int ANIMATION_FLASHED = 14;
	public static int ANIMATION_FLASH_RESUME = 16;
	public static int ANIMATION_EATEN = 18;
	public static int ANIMATION_EAT_RESUME = 20;

	public static string[] playAni = new string[] {
		"Idle", "Idle",
		"Box", "Box",
		"Idle", "Idle",
		"Power Up", "Power Up",
		"Rush", "Rush",
		"Rush", "Rush",
		"Attack", "Attack",
		"Giddy1", "Giddy1",
		"Giddy2", "Giddy2",
		"Watermelon1", "Watermelon1",
		"Giddy2", "Giddy2"
	};

	public override void Start()
	{
		minimumRunSpeed = 0.1f;
		SetStateName(playAni);
		setMoveAction(ANIMATION_ENTER);
		setIdleAction(ANIMATION_IDLE);
		setDeadAction(-1);
		setHurtAction(-1);
		setFlashedAction(ANIMATION_FLASHED);
		setFlashResumeAction(ANIMATION_FLASH_RESUME);
		setEatenAction(ANIMATION_EATEN);
		setEatResumeAction(ANIMATION_EAT_RESUME);
		modelAnimation.initAnimationData(AnimationData.getAnimationData(AnimationData.Zombie_PowerUP), AnimationData.Zombie_PowerUP);
	}
}
