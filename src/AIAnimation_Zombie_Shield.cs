/*
 * Pairs each shield zombie action with its clip names: even indexes from 0 to 24 into a 26-name
 * playAni. On Start it sets the shielded move, idle, eaten and eat-resume actions as the defaults,
 * while the flashed pair is the same for both forms.
 */
using UnityEngine;
using System;

/// <summary>
/// The clips of the shield zombie (AnimationData.Zombie_Shield), in left/right pairs: a shield and
/// a plain form of each. It starts with its shield; AI_ZOMBIE_SHIELD.dropShield switches the clips.
/// </summary>
[Serializable]
public class AIAnimation_Zombie_Shield : AIAnimation_Base
{
	/// <summary>
	/// The indexes are written by hand, two apart, and each must equal the position of its pair in
	/// playAni; for example, 20 is "Watermelon1Shield" and 4 reuses the plain "Idle".
	/// </summary>
	public static int ANIMATION_IDLE = 0;
	public static int ANIMATION_SHIELD_IDLE = 2;
	public static int ANIMATION_WAIT_ATTACK = 4;
	public static int ANIMATION_MOVE = 6;
	public static int ANIMATION_SHIELD_MOVE = 8;
	public static int ANIMATION_ATTACK = 10;
	public static int ANIMATION_SHIELD_ATTACK = 12;
	public static int ANIMATION_FLASHED = 14;
	public static int ANIMATION_FLASH_RESUME = 16;
	public static int ANIMATION_EATEN = 18;
	public static int ANIMATION_EATEN_SHIELD = 20;
	public static int ANIMATION_EAT_RESUME = 22;
	public static int ANIMATION_EAT_RESUME_SHIELD = 24;

	public static string[] playAni = new string[] {
		"Idle", "Idle",
		"IdleShield", "IdleShield",
		"Idle", "Idle",
		"Run", "Run",
		"RunShield", "RunShield",
		"Attack", "Attack",
		"AttackShield", "AttackShield",
		"Giddy1", "Giddy1",
		"Giddy2", "Giddy2",
		"Watermelon1", "Watermelon1",
		"Watermelon1Shield", "Watermelon1Shield",
		"Giddy2", "Giddy2",
		"Giddy2", "Giddy2"
	};

	public override void Start()
	{
		minimumRunSpeed = 0.1f;
		SetStateName(playAni);
		// The shielded defaults are move 8 ("RunShield"), idle 2 ("IdleShield"), eaten 20 and eat
		// resume 24; both resume indexes, 22 and 24, play "Giddy2".
		setMoveAction(ANIMATION_SHIELD_MOVE);
		setIdleAction(ANIMATION_SHIELD_IDLE);
		setDeadAction(-1);
		setHurtAction(-1);
		setFlashedAction(ANIMATION_FLASHED);
		setFlashResumeAction(ANIMATION_FLASH_RESUME);
		setEatenAction(ANIMATION_EATEN_SHIELD);
		setEatResumeAction(ANIMATION_EAT_RESUME_SHIELD);
		modelAnimation.initAnimationData(AnimationData.getAnimationData(AnimationData.Zombie_Shield), AnimationData.Zombie_Shield);
	}
}
