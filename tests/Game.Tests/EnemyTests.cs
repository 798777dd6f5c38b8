using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : GameTest
{
	/// <summary>The stage's first kind made another: its model (LevelData.MODELzombie_*), its first equipment (-1 none)
	/// and its profile.</summary>
	void Kind(int model, int equipment, int profile)
	{
		SetKind(19, model);
		SetKind(21, equipment);
		SetKind(23, profile);
	}

	static AI_ZOMBIE_BASE AI(Component zombie) => zombie.GetComponent<AI_ZOMBIE_BASE>();
	static bool Plays(Component zombie, string clip) => zombie.GetComponent<Animation>().IsPlaying(clip);
	static PlayerInfo Info => ConstInstance.getPlayerInfo();

	/// <summary>A shot at the middle of the zombie's body, below its head.</summary>
	static void BodyShot(Component zombie) => Shoot(zombie.transform.position + Vector3.up);

	/// <summary>How far the zombie comes toward the player in the next second.</summary>
	static float Pace(Component zombie)
	{
		float z = zombie.transform.position.z;
		Engine.Run(1f);
		return z - zombie.transform.position.z;
	}

	/// <summary>Until the zombie's AI is in the status.</summary>
	static void Until(Component zombie, int status, float seconds) => Assert.True(Engine.RunUntil(() => AI(zombie).ai_status == status, seconds));

	[Fact]
	public void AWalkerFollowsItsPathToItsEndThenHitsThePlayerWithItsKindsAttack()
	{
		// The stage's first kind hits for 4.
		SetKind(26, 4);
		GameControlZombie level = Level();
		Play(level);
		Await(1);
		ModelHP zombie = Zombies()[0];
		// Its path: its spawn point 30 m down the street, then the same x at 16 m and at 5 m.
		float x = EnemyWayPoint.Find(EnemyWayPoint.getPointIdx(AI(zombie).enemyWayPointID, 0)).transform.position.x;
		Engine.Run(1f);
		Assert.Equal(AI_ZOMBIE_BASE.STATUS_ENTER, AI(zombie).ai_status);
		Assert.True(Plays(zombie, "Run1") || Plays(zombie, "Run2"));
		Until(zombie, AI_ZOMBIE_BASE.STATUS_FORWARD, 15f);
		Assert.InRange(zombie.transform.position.z, 15.5f, 16.5f);

		float hp = Info.hp;
		Assert.True(Engine.RunUntil(() => Info.hp < hp, 20f));
		Assert.Equal(hp - 4f, (float)Info.hp);
		Assert.Equal(3, level.gui_playerHP.Count(icon => icon.gameObject.activeSelf));
		Assert.Equal(AI_ZOMBIE_BASE.STATUS_ATTACK, AI(zombie).ai_status);
		Assert.True(Plays(zombie, "Attack"));
		Assert.InRange(zombie.transform.position.z, 4.7f, 5.3f);
		Assert.InRange(zombie.transform.position.x, x - 0.6f, x + 0.6f);
	}

	[Fact]
	public void AThrowerReloadsBetweenItsRoundsAndLeavesUncountedAfterItsLoops()
	{
		// The Port map: walkers taking its outer paths stop at their throw point.
		Play(Level(GameMode.Endless, 1));
		AI_ZOMBIE_BASE thrower = null;
		Assert.True(Engine.RunUntil(() => (thrower = Object.FindObjectsOfType<AI_ZOMBIE_BASE>().FirstOrDefault(ai => ai.ai_status == AI_ZOMBIE_BASE.STATUS_RELOAD)) != null, 60f));
		EnemyWayPoint point = EnemyWayPoint.Find(EnemyWayPoint.getPointIdx(thrower.enemyWayPointID, 1));
		Assert.Equal(32, point.flags_Restrict_Action);
		Assert.True(Vector3.Distance(point.transform.position, thrower.transform.position) < 1.2f);
		Assert.True(Engine.RunUntil(() => Plays(thrower, "Reload"), 0.5f));
		Until(thrower, AI_ZOMBIE_BASE.STATUS_LOAD, 5f);
		Assert.True(Engine.RunUntil(() => Plays(thrower, "Load"), 0.5f));

		// Its third round ends its loops: it is gone, and neither a kill nor a score counts.
		Assert.True(Engine.RunUntil(() => thrower == null, 20f));
		Assert.Equal((0, 0, 0), (Info.killCount, Info.killScore, Info.killMoney));
	}

	[Fact]
	public void APowerUpZombieSwellsIdleAndWakesStrongerOnAHitOrItsTimeout()
	{
		Kind(LevelData.MODELzombie_02_PowerUp, -1, LevelData.PROFILE_ZOMBIE_POWERUP_01);
		// It hits for 10 and has 200 HP.
		SetKind(26, 10);
		SetKind(27, 200);
		Play(Level());
		Await(2);
		ModelHP hit = Zombies()[0], waiting = Zombies()[1];
		// It enters with half its HP again, and keeps its own once it stops (at 16 m) and breaks its box.
		Assert.Equal(300f, hit.hp);
		Until(hit, AI_ZOMBIE_BASE.STATUS_IDLE, 15f);
		Assert.Equal(200f, hit.hp);
		Assert.False(hit.GetComponent<ModelBodyAnimator>().boxScript.boxObj.activeSelf);

		// Half its power-up time idle: it has swollen, and a hit wakes it half as strong again.
		Engine.Run(1.5f);
		Assert.InRange(hit.transform.localScale.x, 1.05f, 1.3f);
		BodyShot(hit);
		Assert.True(Plays(hit, "Power Up"));
		Until(hit, AI_ZOMBIE_BASE.STATUS_FORWARD, 3f);
		Assert.InRange(hit.getWeaponDamage(), 14, 16);
		Assert.InRange(hit.hp, 245f, 265f);

		// Left alone, it wakes at the end of its time twice as strong and at its full size.
		Until(waiting, AI_ZOMBIE_BASE.STATUS_FORWARD, 8f);
		Assert.Equal(20, waiting.getWeaponDamage());
		Assert.Equal(400f, waiting.hp);
		Assert.Equal(1.3f, waiting.transform.localScale.x, 3);
	}

	[Fact]
	public void AShieldTakesTheShotsUntilItBreaksThenTheZombieRunsFasterWithoutItsShieldClips()
	{
		Kind(LevelData.MODELzombie_04_Shield, LevelData.EQUIPMENT_SHIELD, LevelData.PROFILE_ZOMBIE_SHIELD_01);
		Play(Level());
		Await(1);
		ModelHP zombie = Zombies()[0];
		Engine.Run(0.5f);
		Assert.InRange(Pace(zombie), 0.75f, 0.85f);
		Assert.True(Plays(zombie, "RunShield"));

		// Its shield holds half the zombie's HP: two shots of 30, which the zombie does not feel.
		WeaponRemover shield = zombie.GetComponentInChildren<WeaponRemover>();
		Shoot(shield.transform.position);
		Assert.Equal(20f, shield.hp);
		Assert.True(Plays(zombie, "RunShield"));
		Shoot(shield.transform.position);
		Assert.Equal(100f, zombie.hp);
		Assert.True(shield == null);
		Assert.Equal(1, Mission(MissionData.LEVEL_M_EVENT_SHIELD));

		Engine.Run(0.5f);
		Assert.InRange(Pace(zombie), 1.15f, 1.25f);
		Assert.True(Plays(zombie, "Run"));
		Until(zombie, AI_ZOMBIE_BASE.STATUS_WAIT_ATTACK, 30f);
		Engine.Run(0.3f);
		Assert.True(Plays(zombie, "Idle"));
		Assert.False(Plays(zombie, "IdleShield"));
	}

	[Fact]
	public void ATeleportZombieSidestepsGunHitsRestsAfterAndIsStunnedByAGrenade()
	{
		Kind(LevelData.MODELzombie_05_Teleport, -1, LevelData.PROFILE_ZOMBIE_TELEPORT_01);
		GameControlZombie level = Level();
		Play(level);
		Await(1);
		ModelHP zombie = Zombies()[0];
		Engine.Run(0.5f);
		float x = zombie.transform.position.x;
		BodyShot(zombie);
		Assert.Equal(100f, zombie.hp);
		Assert.InRange(zombie.transform.position.x, x - 2.1f, x - 1.9f);
		Assert.True(Plays(zombie, "Dodge_R"));

		// It rests after the dodge, when shots hurt it, then goes on its way in.
		Until(zombie, AI_ZOMBIE_BASE.STATUS_IDLE, 2f);
		Engine.Step();
		BodyShot(zombie);
		Assert.Equal(70f, zombie.hp);
		Until(zombie, AI_ZOMBIE_BASE.STATUS_ENTER, 4f);

		// A grenade thrown at it stuns it unhurt where it stands, and the rest lets the gun hurt it.
		x = zombie.transform.position.x;
		Press(level, "Grenade");
		BodyShot(zombie);
		Until(zombie, AI_ZOMBIE_BASE.STATUS_IDLE, 3f);
		Assert.Equal(70f, zombie.hp);
		Engine.Step();
		BodyShot(zombie);
		Assert.Equal(40f, zombie.hp);
		Assert.InRange(zombie.transform.position.x, x - 0.5f, x + 0.5f);
	}

	[Fact]
	public void HitsLowerTheHPAndAHeadShotKillsIntoARagdollThatTheLevelCounts()
	{
		Play(Level());
		Await(1);
		ModelHP zombie = Zombies()[0];
		BodyShot(zombie);
		Assert.Equal(70f, zombie.hp);
		Assert.Equal(AI_ZOMBIE_BASE.STATUS_ENTER, AI(zombie).ai_status);
		HeadShot();
		Engine.Step();
		Assert.True(zombie == null);
		Assert.Equal((1, 1, 100, 10), (Info.killCount, Info.headShotCount, Info.killScore, Info.killMoney));

		// Its body falls in its place, without its HP and with its AI off, and is cleared after its time.
		ModelDead body = Object.FindObjectOfType<ModelDead>();
		Assert.True(body.isDead);
		Assert.Null(body.GetComponent<ModelHP>());
		Assert.False(body.GetComponent<AI_Base>().enabled);
		Engine.Run(3.5f);
		Assert.True(body == null);
	}

	[Fact]
	public void ABossLosesAtMostATenthOfItsHPAHit()
	{
		// The slow walker's profile made a boss's: the level caps its hits at a tenth of its 100 HP.
		SetData(LevelData.NPC_PROFILE[LevelData.PROFILE_ZOMBIE_MOVE_SLOW_01], 6, 1);
		Play(Level());
		Await(1);
		ModelHP boss = Zombies()[0];
		Assert.True(boss.isBoss);
		BodyShot(boss);
		Assert.Equal(90f, boss.hp);
		HeadShot();
		Assert.Equal(80f, boss.hp);
	}

	[Fact]
	public void AHeadShotOnAHelmetIsAPlainHitThatShowsTheHelmetParticle()
	{
		// The shield zombie's model, which wears a helmet, without its shield.
		Kind(LevelData.MODELzombie_04_Shield, -1, LevelData.PROFILE_ZOMBIE_SHIELD_01);
		Play(Level());
		Await(1);
		ModelHP zombie = HeadShot();
		Assert.Equal(70f, zombie.hp);
		Assert.Equal((0, 0), (Info.killCount, Info.headShotCount));
		Assert.Contains("HitHelmet(Clone)", Pooled());
		Assert.DoesNotContain("HitBlood(Clone)", Pooled());
	}
}
