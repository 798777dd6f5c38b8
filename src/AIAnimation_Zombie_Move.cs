using UnityEngine;
using System;
using System.Linq;

/// <summary>
/// The clips of a walking zombie (AnimationData.Zombie_Move): state names in left/right pairs, an
/// action id being the index of its left name. It climbs, rolls and, as a thrower, reloads and loads
/// with the clips of AnimationData.Zombie_Throw.
/// </summary>
[Serializable]
public class AIAnimation_Zombie_Move : AIAnimation_Base
{
	public static int ANIMATION_IDLE = 0;
	public static int ANIMATION_MOVE = 2;
	public static int ANIMATION_MOVE_SPECIAL = 4;
	public static int ANIMATION_ATTACK = 6;
	public static int ANIMATION_FLASHED = 8;
	public static int ANIMATION_FLASH_RESUME = 10;
	public static int ANIMATION_EATEN = 12;
	public static int ANIMATION_EAT_RESUME = 14;
	public static int ANIMATION_CLIMB = 16;
	public static int ANIMATION_CLIMB_FLASHED = 18;
	public static int ANIMATION_CLIMB_FLASH_RESUME = 20;
	public static int ANIMATION_CLIMB_EATEN = 22;
	public static int ANIMATION_CLIMB_EAT_RESUME = 24;
	public static int ANIMATION_ROLL = 26;
	public static int ANIMATION_RELOAD = 28;
	public static int ANIMATION_LOAD = 30;

	public static string[] playAni = new string[] {
		"Idle", "Idle",
		"Run1", "Run1",
		"Run2", "Run2",
		"Attack", "Attack",
		"Giddy1", "Giddy1",
		"Giddy2", "Giddy2",
		"Watermelon1", "Watermelon1",
		"Giddy2", "Giddy2",
		"Climb", "Climb",
		"Climb Giddy1", "Climb Giddy1",
		"Climb Giddy2", "Climb Giddy2",
		"Climb Watermelon1", "Climb Watermelon1",
		"Climb Giddy2", "Climb Giddy2",
		"Roll", "Roll",
		"Reload", "Reload",
		"Load", "Load"
	};

	public override void Start()
	{
		// A lower threshold than the base 1.0, so a slow walk plays the move clip.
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
		modelAnimation.initAnimationData(AnimationData.getAnimationData(AnimationData.Zombie_Move).Concat(AnimationData.getAnimationData(AnimationData.Zombie_Throw)).ToArray(), AnimationData.Zombie_Move);
	}
}
