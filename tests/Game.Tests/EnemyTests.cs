using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class EnemyTests : GameTest
{
	/// <summary>The level's control on the player, as the enemies, the blasts and the player's input reach it: it notes
	/// their calls back, and passes shots and hits to the player's record as the level does.</summary>
	internal class Level : GameControlBase
	{
		public readonly List<string> calls = new List<string>();
		public override void applyDamage(float damage) => calls.Add("applyDamage " + damage);
		public override void applyStageHitPoint() => calls.Add("applyStageHitPoint");
		public override void killNpc(GameObject go, bool updateKill, bool isFlashed, HurtKind kind) => calls.Add("killNpc " + kind);
		public override void eraseNpc(GameObject go) => calls.Add("eraseNpc");
		public override void showHitEffect(GameObject go, HurtKind kind) => calls.Add("showHitEffect " + kind);
		public override void hitItem(DropItem item, GameObject go, int money) => calls.Add("hitItem " + item + " " + money);
		public override void updateTNTComboKill(int killNum) => calls.Add("updateTNTComboKill " + killNum);
		public override void updateShot() => ConstInstance.getPlayerInfo().updateShot();
		public override void updateHit(bool isHit) => ConstInstance.getPlayerInfo().updateHit(isHit);
		public override InputControl getInputControl() => GetComponent<InputControl>();
	}

	internal static Level Player()
	{
		GameObject player = new GameObject("Player") { tag = "Player" };
		return (Level)(ConstInstance.gameControl = player.AddComponent<Level>());
	}

	/// <summary>Path 1 from its spawn point, step 0, toward the player at the origin: one point a z.</summary>
	internal static EnemyWayPoint[] Path(params float[] zs)
	{
		EnemyWayPoint[] points = zs.Select((z, i) => new GameObject("point1-" + i).AddComponent<EnemyWayPoint>()).ToArray();
		for (int i = 0; i < zs.Length; i++)
		{
			points[i].transform.position = new Vector3(0f, 0f, zs[i]);
			points[i].pointID = 1;
			points[i].stepID = i;
		}
		points[0].npcIDs = new[] { 0 };
		EnemyWayPoint.RebuildWaypointList();
		return points;
	}

	/// <summary>A zombie as its prefab holds it (layer, tag, body, clips, HP) and as GameControlZombie spawns it: its
	/// HP and attack set, then setNpcAI's steps at the first spawn point of kind 0, then activated.</summary>
	internal static AI_ZOMBIE_BASE Zombie(int profile, int attack, float hp, string weapon = "")
	{
		GameObject go = new GameObject("zombie") { layer = LayerMask.NameToLayer("Enemy"), tag = "Tag_Blood" };
		go.SetActive(false);
		go.AddComponent<CharacterController>();
		Animation animation = go.AddComponent<Animation>();
		foreach (MyAnimation clip in AnimationData.ADatas.SelectMany(t => t))
			animation.AddClip(Resources.Load<AnimationClip>("Animations/" + clip.clipName), clip.clipName);
		go.AddComponent<ModelAnimation>();
		ModelBodyAnimator body = go.AddComponent<ModelBodyAnimator>();
		body.rHandObj.weaponObj.dummy = Child("Bip001 R Hand", go).transform;
		body.lHandObj.weaponObj.dummy = Child("Bip001 L Hand", go).transform;
		body.SetWeaponName("prefab/weapons/", weapon);
		body.boxScript = Widget<ParticleBox>("box", go);
		body.boxScript.boxObj = Child("crate", body.boxScript.gameObject);
		ModelHP modelHP = go.AddComponent<ModelHP>();
		modelHP.meleeDummy = Child("melee", go);
		modelHP.setDamageHP(attack, hp);

		int[] data = LevelData.getNpcProfileData(profile);
		Assembly game = typeof(ModelHP).Assembly;
		AI_ZOMBIE_BASE ai = (AI_ZOMBIE_BASE)go.AddComponent(game.GetType(LevelData.NPC_AI_NAME[data[1]][0]));
		ai.isflashable = data[3] == 1;
		ai.flashedTimeMin = data[4];
		ai.flashedTimeReduction = data[5];
		ai.setProfile(data);
		ai.setAIData(0);
		ai.setWayPoint((int)((UnityScript.Lang.Array)EnemyWayPoint.NpcIDHashtable[0])[0]);
		ai.setMeleeTip(true, 23f);
		go.AddComponent(game.GetType(LevelData.NPC_AI_NAME[data[1]][1]));
		go.SetActive(true);
		return ai;
	}

	static bool Playing(Component ai, string clip) => ai.GetComponent<Animation>().IsPlaying(clip);

	// ---- the zombies of the real level: the stage scene, its map's paths and the zombies its waves send ----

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
	public void FlashLightningAndEatHoldAZombieUntilTheirTimeEnds()
	{
		Play(Level());
		Await(1);
		ModelHP zombie = Zombies()[0];
		AI_ZOMBIE_BASE ai = AI(zombie);
		Engine.Run(0.5f);

		// A flash blast's 3 s.
		ai.setFlashTime(3f);
		Engine.Step();
		float z = zombie.transform.position.z;
		Engine.Run(2.8f);
		Assert.Equal(z, zombie.transform.position.z);
		Assert.True(Plays(zombie, "Giddy1"));
		Engine.Run(0.5f);
		Assert.True(zombie.transform.position.z < z);

		// A lightning bolt's 2 s, half a second of it spent striking.
		ai.setLightning(0.25f, 2f);
		Engine.Step();
		z = zombie.transform.position.z;
		Engine.Run(1.3f);
		Assert.Equal(z, zombie.transform.position.z);
		Engine.Run(0.5f);
		Assert.True(zombie.transform.position.z < z);

		// A watermelon blast puts the melon in its hands and holds it eating for 1 s.
		ModelBodyAnimator body = zombie.GetComponent<ModelBodyAnimator>();
		body.setEatObject("watermelon_R", "watermelon_R");
		ai.setEat(1f);
		Engine.Step();
		z = zombie.transform.position.z;
		Assert.True(body.rEatObj.activeSelf);
		Engine.Run(0.8f);
		Assert.Equal(z, zombie.transform.position.z);
		Assert.True(Plays(zombie, "Watermelon1"));
		Engine.Run(0.5f);
		Assert.False(body.rEatObj.activeSelf);
		Assert.True(zombie.transform.position.z < z);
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
