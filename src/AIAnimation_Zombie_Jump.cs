/*
 * Sets up the animation base for the jumping zombie by supplying the clip-name table, the index
 * constants that address it and, in Start, the actions the base plays for movement, idle, flash
 * and eaten states. Every clip name appears twice, so the base's direction offset of 0 or 1 always
 * lands on a valid entry. Each _LEFT constant is the even index of a pair and _RIGHT is the odd
 * index after it. The unsuffixed aliases equal the _LEFT index, which is the form the base
 * expects.
 */
using UnityEngine;
using System;

[Serializable]
public class AIAnimation_Zombie_Jump : AIAnimation_Base
{
	/// <summary>
	/// Static initialisers run in textual order, so each constant below is one more than the field
	/// it reads; a constant moved above the field it depends on would read 0 instead.
	/// </summary>
	public static int ANIMATION_JUMP_IDLE_LEFT	=	0;

	/// <summary>
	/// 46 names in 23 pairs, whose positions must match the constants below. Both entries of a pair
	/// are the same name, so neither facing nor the random pick in playHurt changes the clip.
	/// </summary>
	public static string[] playAni	=	new string[] {
									"Jump Idle",  
									"Jump Idle",  
									"Jump1", 	 
									"Jump1", 
									"Jump2",  
									"Jump2", 
									"Idle",    
									"Idle", 
									"Attack",   
									"Attack", 
									"Giddy1",
									"Giddy1",
									"Giddy2",  
									"Giddy2", 
									"Jump L Idle",  
									"Jump L Idle",  
									"Jump R Idle",  
									"Jump R Idle",  
									"Jump L1", 	 
									"Jump L1", 
									"Jump L2",  
									"Jump L2", 
									"Jump R1", 	 
									"Jump R1", 
									"Jump R2",  
									"Jump R2", 
									"Giddy L1",
									"Giddy L1",
									"Giddy L2",  
									"Giddy L2", 
									"Giddy R1",
									"Giddy R1",
									"Giddy R2",  
									"Giddy R2", 
									
									"Watermelon1",  
									"Watermelon1", 
									"Giddy2",  
									"Giddy2", 
									"Watermelon1 L",  
									"Watermelon1 L", 
									"Giddy L2",  
									"Giddy L2", 
									"Watermelon1 R",  
									"Watermelon1 R", 
									"Giddy R2",  
									"Giddy R2"
						};

	public static int ANIMATION_JUMP_IDLE_RIGHT	=	ANIMATION_JUMP_IDLE_LEFT+1;

	/// <summary>
	/// JUMP_UP_LEFT is 2, which selects "Jump1"; JUMP_DOWN_LEFT is 4, which selects "Jump2".
	/// </summary>
	public static int ANIMATION_JUMP_UP_LEFT	=	ANIMATION_JUMP_IDLE_RIGHT+1;
	public static int ANIMATION_JUMP_UP_RIGHT	=	ANIMATION_JUMP_UP_LEFT+1;

	public static int ANIMATION_JUMP_DOWN_LEFT	=	ANIMATION_JUMP_UP_RIGHT+1;
	public static int ANIMATION_JUMP_DOWN_RIGHT	=	ANIMATION_JUMP_DOWN_LEFT+1;

	/// <summary>
	/// WAIT_ATTACK_LEFT is 6 and plays "Idle"; ATTACK_LEFT is 8 and plays "Attack".
	/// </summary>
	public static int ANIMATION_WAIT_ATTACK_LEFT	=	ANIMATION_JUMP_DOWN_RIGHT+1;
	public static int ANIMATION_WAIT_ATTACK_RIGHT	=	ANIMATION_WAIT_ATTACK_LEFT+1;

	public static int ANIMATION_ATTACK_LEFT	=	ANIMATION_WAIT_ATTACK_RIGHT+1;
	public static int ANIMATION_ATTACK_RIGHT	=	ANIMATION_ATTACK_LEFT+1;

	/// <summary>
	/// FLASHED_LEFT is 10 and plays "Giddy1"; FLASH_RESUME_LEFT is 12 and plays "Giddy2".
	/// </summary>
	public static int ANIMATION_FLASHED_LEFT	=	ANIMATION_ATTACK_RIGHT+1;
	public static int ANIMATION_FLASHED_RIGHT	=	ANIMATION_FLASHED_LEFT+1;
	public static int ANIMATION_FLASH_RESUME_LEFT	=	ANIMATION_FLASHED_RIGHT+1;
	public static int ANIMATION_FLASH_RESUME_RIGHT	=	ANIMATION_FLASH_RESUME_LEFT+1;

	/// <summary>
	/// The FACELEFT and FACERIGHT groups begin at 14 ("Jump L Idle") and 16 ("Jump R Idle") and
	/// continue in the same order as the table.
	/// </summary>
	public static int ANIMATION_IDLE_FACELEFT_LEFT	=	ANIMATION_FLASH_RESUME_RIGHT+1;
	public static int ANIMATION_IDLE_FACELEFT_RIGHT	=	ANIMATION_IDLE_FACELEFT_LEFT+1;

	public static int ANIMATION_IDLE_FACERIGHT_LEFT	=	ANIMATION_IDLE_FACELEFT_RIGHT+1;
	public static int ANIMATION_IDLE_FACERIGHT_RIGHT	=	ANIMATION_IDLE_FACERIGHT_LEFT+1;

	public static int ANIMATION_JUMP_FACELEFT_UP_LEFT	=	ANIMATION_IDLE_FACERIGHT_RIGHT+1;
	public static int ANIMATION_JUMP_FACELEFT_UP_RIGHT	=	ANIMATION_JUMP_FACELEFT_UP_LEFT+1;
	public static int ANIMATION_JUMP_FACELEFT_DOWN_LEFT	=	ANIMATION_JUMP_FACELEFT_UP_RIGHT+1;
	public static int ANIMATION_JUMP_FACELEFT_DOWN_RIGHT	=	ANIMATION_JUMP_FACELEFT_DOWN_LEFT+1;

	public static int ANIMATION_JUMP_FACERIGHT_UP_LEFT	=	ANIMATION_JUMP_FACELEFT_DOWN_RIGHT+1;
	public static int ANIMATION_JUMP_FACERIGHT_UP_RIGHT	=	ANIMATION_JUMP_FACERIGHT_UP_LEFT+1;
	public static int ANIMATION_JUMP_FACERIGHT_DOWN_LEFT	=	ANIMATION_JUMP_FACERIGHT_UP_RIGHT+1;
	public static int ANIMATION_JUMP_FACERIGHT_DOWN_RIGHT	=	ANIMATION_JUMP_FACERIGHT_DOWN_LEFT+1;

	public static int ANIMATION_FLASHED_FACELEFT_LEFT	=	ANIMATION_JUMP_FACERIGHT_DOWN_RIGHT+1;
	public static int ANIMATION_FLASHED_FACELEFT_RIGHT	=	ANIMATION_FLASHED_FACELEFT_LEFT+1;
	public static int ANIMATION_FLASH_RESUME_FACELEFT_LEFT	=	ANIMATION_FLASHED_FACELEFT_RIGHT+1;
	public static int ANIMATION_FLASH_RESUME_FACELEFT_RIGHT	=	ANIMATION_FLASH_RESUME_FACELEFT_LEFT+1;

	public static int ANIMATION_FLASHED_FACERIGHT_LEFT	=	ANIMATION_FLASH_RESUME_FACELEFT_RIGHT+1;
	public static int ANIMATION_FLASHED_FACERIGHT_RIGHT	=	ANIMATION_FLASHED_FACERIGHT_LEFT+1;
	public static int ANIMATION_FLASH_RESUME_FACERIGHT_LEFT	=	ANIMATION_FLASHED_FACERIGHT_RIGHT+1;
	public static int ANIMATION_FLASH_RESUME_FACERIGHT_RIGHT	=	ANIMATION_FLASH_RESUME_FACERIGHT_LEFT+1;

	/// <summary>
	/// EATEN_LEFT is 34 and plays "Watermelon1"; EAT_RESUME_LEFT is 36 and reuses "Giddy2".
	/// </summary>
	public static int ANIMATION_EATEN_LEFT	=	ANIMATION_FLASH_RESUME_FACERIGHT_RIGHT+1;
	public static int ANIMATION_EATEN_RIGHT	=	ANIMATION_EATEN_LEFT+1;
	public static int ANIMATION_EAT_RESUME_LEFT	=	ANIMATION_EATEN_RIGHT+1;
	public static int ANIMATION_EAT_RESUME_RIGHT	=	ANIMATION_EAT_RESUME_LEFT+1;

	public static int ANIMATION_EATEN_FACELEFT_LEFT	=	ANIMATION_EAT_RESUME_RIGHT+1;
	public static int ANIMATION_EATEN_FACELEFT_RIGHT	=	ANIMATION_EATEN_FACELEFT_LEFT+1;
	public static int ANIMATION_EAT_RESUME_FACELEFT_LEFT	=	ANIMATION_EATEN_FACELEFT_RIGHT+1;
	public static int ANIMATION_EAT_RESUME_FACELEFT_RIGHT	=	ANIMATION_EAT_RESUME_FACELEFT_LEFT+1;

	public static int ANIMATION_EATEN_FACERIGHT_LEFT	=	ANIMATION_EAT_RESUME_FACELEFT_RIGHT+1;
	public static int ANIMATION_EATEN_FACERIGHT_RIGHT	=	ANIMATION_EATEN_FACERIGHT_LEFT+1;
	public static int ANIMATION_EAT_RESUME_FACERIGHT_LEFT	=	ANIMATION_EATEN_FACERIGHT_RIGHT+1;
	public static int ANIMATION_EAT_RESUME_FACERIGHT_RIGHT	=	ANIMATION_EAT_RESUME_FACERIGHT_LEFT+1;

	/// <summary>
	/// Evaluates to 46, the length of playAni; adding a pair means appending two names and one
	/// constant pair before this line.
	/// </summary>
	private static int ANIMATION_TOTAL_COUNT	=	ANIMATION_EAT_RESUME_FACERIGHT_RIGHT+1;



	/// <summary>
	/// Each alias is the _LEFT index, because getState adds the direction offset itself.
	/// </summary>
	public static int ANIMATION_JUMP_IDLE	=	ANIMATION_JUMP_IDLE_LEFT;
	public static int ANIMATION_JUMP_UP	=	ANIMATION_JUMP_UP_LEFT;
	public static int ANIMATION_JUMP_DOWN	=	ANIMATION_JUMP_DOWN_LEFT;
	public static int ANIMATION_WAIT_ATTACK	=	ANIMATION_WAIT_ATTACK_LEFT;
	public static int ANIMATION_ATTACK	=	ANIMATION_ATTACK_LEFT;
	public static int ANIMATION_FLASHED	=	ANIMATION_FLASHED_LEFT;
	public static int ANIMATION_FLASH_RESUME	=	ANIMATION_FLASH_RESUME_LEFT;
	public static int ANIMATION_IDLE_FACELEFT	=	ANIMATION_IDLE_FACELEFT_LEFT;
	public static int ANIMATION_IDLE_FACERIGHT	=	ANIMATION_IDLE_FACERIGHT_LEFT;
	public static int ANIMATION_JUMP_FACELEFT_UP	=	ANIMATION_JUMP_FACELEFT_UP_LEFT;
	public static int ANIMATION_JUMP_FACELEFT_DOWN	=	ANIMATION_JUMP_FACELEFT_DOWN_LEFT;
	public static int ANIMATION_JUMP_FACERIGHT_UP	=	ANIMATION_JUMP_FACERIGHT_UP_LEFT;
	public static int ANIMATION_JUMP_FACERIGHT_DOWN	=	ANIMATION_JUMP_FACERIGHT_DOWN_LEFT;

	public static int ANIMATION_FLASHED_FACELEFT	=	ANIMATION_FLASHED_FACELEFT_LEFT;
	public static int ANIMATION_FLASH_RESUME_FACELEFT	=	ANIMATION_FLASH_RESUME_FACELEFT_LEFT;

	public static int ANIMATION_FLASHED_FACERIGHT	=	ANIMATION_FLASHED_FACERIGHT_LEFT;
	public static int ANIMATION_FLASH_RESUME_FACERIGHT	=	ANIMATION_FLASH_RESUME_FACERIGHT_LEFT;
	public static int ANIMATION_EATEN	=	ANIMATION_EATEN_LEFT;
	public static int ANIMATION_EAT_RESUME	=	ANIMATION_EAT_RESUME_LEFT;
	public static int ANIMATION_EATEN_FACELEFT	=	ANIMATION_EATEN_FACELEFT_LEFT;
	public static int ANIMATION_EAT_RESUME_FACELEFT	=	ANIMATION_EAT_RESUME_FACELEFT_LEFT;

	public static int ANIMATION_EATEN_FACERIGHT	=	ANIMATION_EATEN_FACERIGHT_LEFT;
	public static int ANIMATION_EAT_RESUME_FACERIGHT	=	ANIMATION_EAT_RESUME_FACERIGHT_LEFT;

	public AIAnimation_Zombie_Jump()
	{
	}

	/// <summary>
	/// Replaces the empty base Start and runs after the base Awake has assigned modelAnimation.
	/// </summary>
	public override void Start() 
	{
		// Any speed above 0.1 given to SetSpeed plays JUMP_UP (2); otherwise it plays JUMP_IDLE
		// (0).
		minimumRunSpeed	=	0.1f;

		SetStateName( playAni );

		setMoveAction(	ANIMATION_JUMP_UP);
		setIdleAction(	ANIMATION_JUMP_IDLE);
		// -1 makes playHurt and playDeath skip playing anything for this zombie.
		setDeadAction(	-1);
		setHurtAction(	-1);
		setFlashedAction(	ANIMATION_FLASHED);
		setFlashResumeAction(	ANIMATION_FLASH_RESUME);
		setEatenAction(	ANIMATION_EATEN);
		setEatResumeAction(	ANIMATION_EAT_RESUME);
		// Passes the model the AnimationData entry selected by the Zombie_Jump key.
		modelAnimation.initAnimationData(AnimationData.getAnimationData(AnimationData.Zombie_Jump), AnimationData.Zombie_Jump);
	}
}
