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
	static float Z(Component ai) => ai.transform.position.z;

	[Fact]
	public void AWalkerEntersFollowsItsPathToTheEndWaitsAndHitsThePlayer()
	{
		Level level = Player();
		Path(20f, 12f, 5f);
		AI_ZOMBIE_BASE zombie = Zombie(LevelData.PROFILE_ZOMBIE_MOVE_FAST_01, 7, 100f);

		Engine.Run(1f);
		Assert.Equal(AI_ZOMBIE_BASE.STATUS_ENTER, zombie.ai_status);
		Assert.InRange(Z(zombie), 12.5f, 19f);
		Assert.True(Playing(zombie, "Run1") || Playing(zombie, "Run2"));
		Assert.True(Engine.RunUntil(() => level.calls.Count > 0, 10f));
		Assert.Equal(new[] { "applyDamage 7" }, level.calls);
		Assert.InRange(Z(zombie), 4.7f, 5.3f);
		Assert.Equal(AI_ZOMBIE_BASE.STATUS_ATTACK, zombie.ai_status);
	}

	[Fact]
	public void AThrowerReloadsBetweenItsRoundsAndLeavesAfterItsLoops()
	{
		Level level = Player();
		EnemyWayPoint[] path = Path(20f, 12f, 5f);
		path[1].flags_Restrict_Action = 32;
		AI_ZOMBIE_BASE zombie = Zombie(LevelData.PROFILE_ZOMBIE_MOVE_FAST_01, 7, 100f);

		Assert.True(Engine.RunUntil(() => zombie.ai_status == AI_ZOMBIE_BASE.STATUS_RELOAD, 10f));
		Assert.InRange(Z(zombie), 11.5f, 12.5f);
		Assert.True(Engine.RunUntil(() => level.calls.Contains("eraseNpc"), 10f));
		Assert.Equal(new[] { "applyDamage 7", "applyDamage 7", "applyDamage 7", "eraseNpc" }, level.calls);
		Engine.Step();
		Assert.True(zombie == null);
	}

	[Fact]
	public void APowerUpZombieSwellsIdleAndWakesStrongerOnAHitOrItsTimeout()
	{
		Player();
		Path(20f, 17f, 5f);
		AI_ZOMBIE_BASE hit = Zombie(LevelData.PROFILE_ZOMBIE_POWERUP_01, 10, 200f);
		AI_ZOMBIE_BASE waiting = Zombie(LevelData.PROFILE_ZOMBIE_POWERUP_01, 10, 200f);
		Engine.Step();
		Assert.Equal(300f, HP(hit).getHP());
		Assert.True(Engine.RunUntil(() => hit.ai_status == AI_ZOMBIE_BASE.STATUS_IDLE, 5f));
		Assert.Equal(200f, HP(hit).getHP());
		Assert.False(hit.GetComponent<ModelBodyAnimator>().boxScript.boxObj.activeSelf);

		Engine.Run(1.5f);
		Assert.InRange(hit.transform.localScale.x, 1.05f, 1.3f);
		HP(hit).applyDamage(20f, true, HurtKind.Gun);
		Engine.Run(0.1f);
		Assert.Equal(AI_ZOMBIE_BASE.STATUS_FORWARD, hit.ai_status);
		Assert.InRange(HP(hit).getWeaponDamage(), 14, 16);
		Assert.InRange(HP(hit).getHP(), 250f, 290f);
		Assert.True(Engine.RunUntil(() => waiting.ai_status == AI_ZOMBIE_BASE.STATUS_FORWARD, 2f));
		Assert.Equal(20, HP(waiting).getWeaponDamage());
		Assert.Equal(400f, HP(waiting).getHP());
		Assert.Equal(1.3f, waiting.transform.localScale.x, 3);
	}

	[Fact]
	public void AShieldZombieIsSlowUntilItsShieldBreaksThenSwitchesItsClips()
	{
		Player();
		Path(20f, 12f, 5f);
		AI_ZOMBIE_BASE zombie = Zombie(LevelData.PROFILE_ZOMBIE_SHIELD_01, 5, 100f, LevelData.EQUIPLIST[LevelData.EQUIPMENT_SHIELD]);
		Engine.Run(1f);
		float z = Z(zombie);
		Engine.Run(1f);
		Assert.InRange(z - Z(zombie), 0.7f, 0.85f);
		Assert.True(Playing(zombie, "RunShield"));

		RemoverBase shield = zombie.GetComponentInChildren<RemoverBase>();
		shield.applyDamage(49f);
		Assert.True(Playing(zombie, "RunShield"));
		shield.applyDamage(1f);
		Engine.Run(0.5f);
		z = Z(zombie);
		Engine.Run(1f);
		Assert.InRange(z - Z(zombie), 1.1f, 1.25f);
		Assert.True(Playing(zombie, "Run"));
		Assert.True(Engine.RunUntil(() => zombie.ai_status == AI_ZOMBIE_BASE.STATUS_WAIT_ATTACK, 10f));
		Engine.Run(0.3f);
		Assert.True(Playing(zombie, "Idle"));
		Assert.False(Playing(zombie, "IdleShield"));
	}

	[Fact]
	public void ATeleportZombieSidestepsGunHitsAndIsStunnedByExplosives()
	{
		Player();
		Path(20f, 12f, 5f);
		AI_ZOMBIE_BASE zombie = Zombie(LevelData.PROFILE_ZOMBIE_TELEPORT_01, 5, 100f);
		ModelHP hp = HP(zombie);
		Engine.Run(0.5f);
		float x = zombie.transform.position.x;
		Assert.False(hp.applyDamage(30f, true, HurtKind.Gun));
		Assert.Equal(100f, hp.getHP());
		Assert.Equal(x - 2f, zombie.transform.position.x, 3);
		Engine.Run(0.2f);
		Assert.True(Playing(zombie, "Dodge_R"));

		// It rests after the dodge, when hits hurt it, then goes on its way in.
		Assert.True(Engine.RunUntil(() => zombie.ai_status == AI_ZOMBIE_BASE.STATUS_IDLE, 2f));
		Engine.Step();
		hp.applyDamage(10f, true, HurtKind.Gun);
		Assert.Equal(90f, hp.getHP());
		Assert.True(Engine.RunUntil(() => zombie.ai_status == AI_ZOMBIE_BASE.STATUS_ENTER, 4f));

		x = zombie.transform.position.x;
		hp.applyDamage(30f, true, HurtKind.GrenadeBomb, 100f, 3f, zombie.transform.position, false);
		Assert.Equal(AI_ZOMBIE_BASE.STATUS_IDLE, zombie.ai_status);
		Assert.Equal(90f, hp.getHP());
		Engine.Step();
		hp.applyDamage(10f, true, HurtKind.Gun);
		Assert.Equal(x, zombie.transform.position.x);
		Assert.Equal(80f, hp.getHP());
	}

	[Fact]
	public void HitsLowerTheHPAndAHeadShotKillsIntoARagdollThatTheLevelHears()
	{
		Level level = Player();
		Path(20f, 12f, 5f);
		AI_ZOMBIE_BASE zombie = Zombie(LevelData.PROFILE_ZOMBIE_MOVE_SLOW_01, 5, 100f);
		ModelHP hp = HP(zombie);
		Engine.Run(0.5f);
		Assert.False(hp.applyDamage(30f, true, HurtKind.Gun, 10f, 0.5f, zombie.transform.position, true));
		Assert.Equal(70f, hp.getHP());
		Assert.True(hp.applyDamage(30f, true, HurtKind.HeadShot, 10f, 0.5f, zombie.transform.position, true));
		Assert.Equal(new[] { "showHitEffect Gun", "killNpc HeadShot" }, level.calls);

		Engine.Step();
		Assert.True(zombie == null);
		ModelDead body = (ModelDead)Object.FindObjectOfType(typeof(ModelDead));
		Assert.True(body.isDead && body.isHitFly);
		Assert.Null(body.GetComponent<ModelHP>());
		Assert.False(body.GetComponent<AI_Base>().enabled);
		Engine.Run(3.5f);
		Assert.True(body == null);
	}

	[Fact]
	public void FlashLightningAndEatHoldAZombieUntilTheirTimeEnds()
	{
		Player();
		Path(40f, 10f, 5f);
		AI_ZOMBIE_BASE zombie = Zombie(LevelData.PROFILE_ZOMBIE_MOVE_SLOW_01, 5, 100f);
		ModelBodyAnimator body = zombie.GetComponent<ModelBodyAnimator>();
		body.setEatObject("watermelon_R", "");
		Engine.Run(0.5f);

		zombie.setFlashTime(3f);
		Engine.Step();
		float z = Z(zombie);
		Engine.Run(2.8f);
		Assert.Equal(z, Z(zombie));
		Assert.True(Playing(zombie, "Giddy1"));
		Engine.Run(0.5f);
		Assert.True(Z(zombie) < z);

		zombie.setLightning(0.25f, 2f);
		Engine.Step();
		z = Z(zombie);
		Engine.Run(1.3f);
		Assert.Equal(z, Z(zombie));
		Engine.Run(0.5f);
		Assert.True(Z(zombie) < z);

		zombie.setEat(1f);
		Engine.Step();
		z = Z(zombie);
		Assert.True(body.rEatObj.activeSelf);
		Assert.True(zombie.isEffectState);
		Engine.Run(0.8f);
		Assert.Equal(z, Z(zombie));
		Assert.True(Playing(zombie, "Watermelon1"));
		Engine.Run(0.5f);
		Assert.False(body.rEatObj.activeSelf);
		Assert.False(zombie.isEffectState);
		Assert.True(Z(zombie) < z);
	}

	[Fact]
	public void PauseStopsEveryAIAndItsClipsUntilResume()
	{
		Player();
		Path(40f, 10f, 5f);
		AI_ZOMBIE_BASE first = Zombie(LevelData.PROFILE_ZOMBIE_MOVE_SLOW_01, 5, 100f);
		AI_ZOMBIE_BASE second = Zombie(LevelData.PROFILE_ZOMBIE_SHIELD_01, 5, 100f);
		Engine.Run(0.5f);
		// As the level's setAIPause does.
		foreach (AI_Base ai in Object.FindObjectsOfType<AI_Base>())
			ai.Pause();
		float z1 = Z(first), z2 = Z(second);
		Engine.Run(1f);
		Assert.Equal(z1, Z(first));
		Assert.Equal(z2, Z(second));
		Assert.Equal(0f, first.GetComponent<ModelAnimation>().speed);
		foreach (AI_Base ai in Object.FindObjectsOfType<AI_Base>())
			ai.Resume();
		Engine.Run(0.5f);
		Assert.True(Z(first) < z1 && Z(second) < z2);
		Assert.Equal(1f, first.GetComponent<ModelAnimation>().speed);
	}

	[Fact]
	public void ABossLosesAtMostItsCapAHitAndDiesIntoItsDeathModel()
	{
		Level level = Player();
		Path(20f, 12f, 5f);
		AI_ZOMBIE_BASE zombie = Zombie(LevelData.PROFILE_ZOMBIE_MOVE_SLOW_01, 5, 100f);
		ModelHP hp = HP(zombie);
		// As the level sets up a boss with a death model.
		hp.isBoss = true;
		hp.setEnemyDamage(10f);
		GameObject deadModel = new GameObject("zombie_dead");
		deadModel.AddComponent<ModelDead>();
		deadModel.SetActive(false);
		hp.isPerformDeath = true;
		hp.deadObject = deadModel;
		Engine.Run(0.5f);

		hp.applyDamage(500f, true, HurtKind.GrenadeBomb, 100f, 3f, Vector3.zero, false);
		hp.applyDamage(100f, true, HurtKind.HeadShot);
		Assert.Equal(80f, hp.getHP());
		for (int i = 0; i < 7; i++)
			hp.applyDamage(100f, true, HurtKind.Gun);
		Assert.True(hp.applyDamage(100f, true, HurtKind.Gun));
		Assert.Equal("killNpc Gun", level.calls.Last());
		Assert.True(deadModel.activeSelf);
		Assert.Equal(zombie.transform.position, deadModel.transform.position);
		Assert.True(deadModel.GetComponent<ModelDead>().isDead);
	}

	[Fact]
	public void HitPointsShowTheHitAndAHelmetTurnsAHeadShotIntoAPlainHit()
	{
		Level level = Player();
		Path(20f, 12f, 5f);
		AI_ZOMBIE_BASE zombie = Zombie(LevelData.PROFILE_ZOMBIE_MOVE_SLOW_01, 5, 100f);
		Transform head = Child("Bip001 Head", zombie.gameObject).transform;
		ModelHP hp = HP(zombie);
		// As the level's addHitPointDummy fills them for a helmeted model.
		hp.hitPointTF = (Transform[])ModelHit.addHitPoint(zombie.gameObject, "zombie_04_Shield").ToBuiltin(typeof(Transform));
		hp.helmetPointTF = (Transform[])ModelHit.addHelmetPoint(zombie.gameObject, "zombie_04_Shield").ToBuiltin(typeof(Transform));
		hp.hitParticle = new GameObject("blood");
		hp.helmetParticle = new GameObject("sparks");
		Assert.Equal(new[] { zombie.transform, head }, hp.hitPointTF.Select(t => t.parent));
		Assert.Same(head, hp.helmetPointTF.Single().parent);
		Assert.Empty(ModelHit.addHelmetPoint(zombie.gameObject, "zombie_01_Move_S"));
		Engine.Run(0.5f);

		Assert.False(hp.applyDamage(30f, true, HurtKind.HeadShot));
		Assert.Equal(70f, hp.getHP());
		Assert.Equal("showHitEffect Gun", level.calls.Single());
		Assert.NotNull(GameObject.Find("sparks(Clone)"));
		hp.applyDamage(30f, true, HurtKind.Gun);
		Assert.NotNull(GameObject.Find("blood(Clone)"));
	}

	[Fact]
	public void ASpawnPointSendsItsZombieToTheEndOfTheEndPointPathItNames()
	{
		Player();
		EnemyWayPoint[] path = Path(20f, 12f, 5f);
		EnemyWayPoint end = new GameObject("point2-0").AddComponent<EnemyWayPoint>();
		end.transform.position = new Vector3(4f, 0f, 6f);
		end.pointID = 2;
		EnemyWayPoint.RebuildWaypointList();
		Assert.Same(path[1], EnemyWayPoint.Find(EnemyWayPoint.getPointIdx(1, 1)));
		Assert.Equal(new object[] { 100 }, ((UnityScript.Lang.Array)EnemyWayPoint.NpcIDHashtable[0]).Cast<object>());
		Assert.Same(path[2], EnemyWayPoint.FindEndPoint(1));
		path[0].endPointID = 2;
		path[1].useEndPointGroup = true;
		path[1].endPointID = 1;
		AI_ZOMBIE_BASE zombie = Zombie(LevelData.PROFILE_ZOMBIE_MOVE_SLOW_01, 5, 100f);

		Assert.True(Engine.RunUntil(() => zombie.ai_status == AI_ZOMBIE_BASE.STATUS_WAIT_ATTACK, 20f));
		Assert.True(Vector3.Distance(end.transform.position, zombie.transform.position) < 0.3f);
	}

	[Fact]
	public void BigHeadModeGrowsTheHeadForItsTime()
	{
		Player();
		Path(20f, 12f, 5f);
		AI_ZOMBIE_BASE zombie = Zombie(LevelData.PROFILE_ZOMBIE_MOVE_SLOW_01, 5, 100f);
		GameObject head = Child("Head_zombie01", zombie.gameObject);
		zombie.GetComponent<ModelBodyAnimator>().headObj = head;
		HP(zombie).setBigHeadMode(1f);
		Engine.Run(0.5f);
		Assert.Equal(2f, head.transform.localScale.x);
		Engine.Run(0.6f);
		Assert.Equal(1f, head.transform.localScale.x);
	}
}
