/*
 * Shared enums used as indices and settings: test character models, zombie behaviours, audio
 * delays in samples, audio priority levels and audio source slots.
 */
using UnityEngine;
using System;

[System.Serializable]
public enum ATESTMODEL : int
{
	character_01_00_00_assault = 0,			// recovery( 正常応答 ) 
	character_01_00_00_snipe =				1,	// recovery03( あきれ? )
	character_01_01_00_assault =			2,	// HAND_UP( 降伏 )
	character_01_01_00_pistol =				3,	// SURPRISE( なんだ?)
	character_01_02_00_assault =			4,	// ARGUE( 口論 )
	character_01_02_01_assault =			5,	// ANGEL_UNCONSCIUS( 起こされる )
	character_01_03_00_assault =			6,	
	character_01_03_00_grenade =			7,	
	/// <summary>
	/// Equals the count of the eight preceding models and matches the eight rows of
	/// TestLoadCharacterAnimator.ATESTMODELLIST.
	/// </summary>
	Max =	8,
}


[System.Serializable]
public enum AI
{
	ZOMBIE_MOVE =		0,		// normal
	ZOMBIE_POWERUP =	1,		// 강하져라
	ZOMBIE_JUMP =		2,		// 점프
	ZOMBIE_SHIELD =		3,		// 보호막
	ZOMBIE_TELEPORT =	4,		// 없어졌다 나타났다
	Max  = 				5,	
}

[System.Serializable]
public enum AudioDelay : int
{
	Zero = 		0,
	/// <summary>
	/// Values are sample counts at 44100 samples per second; each step adds 4410, so Three is 13230
	/// samples, or 0.3 seconds.
	/// </summary>
	One = 		4410,	// to sample 4410/44100 = 0.1 sec 
	Two = 		(1 * 44100/10)*2,
	Three = 	(1 * 44100/10)*3,
	Four = 		(1 * 44100/10)*4,
	Five = 		(1 * 44100/10)*5,
	Six = 		(1 * 44100/10)*6,
	Seven = 	(1 * 44100/10)*7,
	Eigth = 	(1 * 44100/10)*8,
	Nine = 		(1 * 44100/10)*9,
	Ten = 		(1 * 44100/10)*10,
	MAX = 		(1 * 44100/10)*100,	// 10초
}

[System.Serializable]
public enum AudioPriorityKind : int
{
	NORMAL = 		0,
	BOOM = 			3,
	FIRE = 			4,
	MAX = 			5,
}

[System.Serializable]
public enum AUDIOSOURCE_KIND : int
{
	Fire =			0,
	Reload = 		1,
	Max =			2,
}
