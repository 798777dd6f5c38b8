using System.Linq;
using UnityEngine;
using Xunit;

public class WeaponTests : GameTest
{
	static int Enemy => LayerMask.NameToLayer("Enemy");
	static GameObject Particle(string name) => Resources.Load<GameObject>("Prefab/particles/" + name);

	/// <summary>The stage as it holds the player: the camera at the player's eyes looking down the street (+z), the
	/// level's control with the input, the crosshair's four sprites, the spread, the hit particles and the HUD labels.</summary>
	static InputControl Player(out EnemyTests.Level level)
	{
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>().transform.position = new Vector3(0f, 1.5f, 0f);
		level = EnemyTests.Player();
		GameObject go = level.gameObject;
		WeaponsManager weapons = go.AddComponent<WeaponsManager>();
		foreach (EFFECTKIND kind in new[] { EFFECTKIND.Wood, EFFECTKIND.Metal, EFFECTKIND.Water, EFFECTKIND.Blood, EFFECTKIND.Dust })
			weapons.particleGOs[(int)kind] = Particle("Hit" + kind);
		AimControl aim = go.AddComponent<AimControl>();
		aim.aimNguiUp = Widget<UISprite>("up");
		aim.aimNguiDown = Widget<UISprite>("down");
		aim.aimNguiLeft = Widget<UISprite>("left");
		aim.aimNguiRight = Widget<UISprite>("right");
		InputControl input = go.AddComponent<InputControl>();
		input.weaponMgrScript = weapons;
		input.aimCtrScript = aim;
		input.accuracyCtrScript = go.AddComponent<AccuracyControl>();
		input.fireLayerMask = LayerMask.GetMask("Default", "Enemy");
		input.gui_bullet = Widget<UILabel>("bullet");
		input.gui_magazine = Widget<UILabel>("magazine");
		input.gui_grenade = Widget<UILabel>("grenade");
		return input;
	}

	static T Widget<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();

	/// <summary>An enemy as its prefab holds it: on the Enemy layer, tagged by its blood, a body collider and its head
	/// part, whose own collider points at the body.</summary>
	static ModelHP Zombie(Vector3 pos, float hp)
	{
		GameObject go = new GameObject("zombie") { layer = Enemy, tag = "Tag_Blood" };
		go.transform.position = pos;
		BoxCollider body = go.AddComponent<BoxCollider>();
		body.center = new Vector3(0f, 0.8f, 0f);
		body.size = new Vector3(0.8f, 1.6f, 0.6f);
		GameObject head = new GameObject("Head_01") { layer = Enemy, tag = "Tag_Blood" };
		head.transform.parent = go.transform;
		head.transform.localPosition = new Vector3(0f, 1.75f, 0f);
		head.AddComponent<BoxCollider>().size = Vector3.one * 0.3f;
		head.AddComponent<ColliderSet>().myScriptTF = go.transform;
		go.AddComponent<ModelBodyAnimator>().headObj = head;
		ModelHP modelHP = go.AddComponent<ModelHP>();
		modelHP.setDamageHP(5, hp);
		return modelHP;
	}

	/// <summary>A stage object: a box on the Default layer, tagged by its surface.</summary>
	static GameObject Box(string tag, Vector3 pos, Vector3 size)
	{
		GameObject go = new GameObject(tag) { tag = tag };
		go.transform.position = pos;
		go.AddComponent<BoxCollider>().size = size;
		return go;
	}

	/// <summary>A breakable prop with its HP, as the stage makes it.</summary>
	static WeaponRemover Prop(RemoveKind kind, Vector3 pos, float hp, System.Action dead)
	{
		WeaponRemover prop = Box("Tag_Metal", pos, Vector3.one).AddComponent<WeaponRemover>();
		prop.removeKind = kind;
		prop.setHP(hp, dead);
		return prop;
	}

	static void Touch(Vector3 world, TouchPhase phase) =>
		Engine.SetTouches(new Touch { position = Camera.main.WorldToScreenPoint(world), phase = phase });

	/// <summary>A tap: the touch begins for a frame and is lifted, till the gun may fire again.</summary>
	static void Tap(Vector3 world)
	{
		Touch(world, TouchPhase.Began);
		Engine.Step();
		Engine.SetTouches();
		Engine.Run(0.1f);
	}


	[Fact]
	public void ATouchOnAnEnemyShootsItsBodyOrHeadTheMagazineEmptiesAndReloadsAndTheCrosshairSpreadsAndRecovers()
	{
		InputControl input = Player(out EnemyTests.Level level);
		ModelHP zombie = Zombie(new Vector3(0f, 0f, 10f), 100f);
		PlayerInfo info = ConstInstance.getPlayerInfo();
		Engine.Step();
		Assert.Equal("30/30", input.gui_bullet.text);

		Touch(new Vector3(0f, 1f, 10f), TouchPhase.Began);
		Engine.Step();
		Assert.Equal(70f, zombie.getHP());
		Assert.Equal(new[] { "showHitEffect Gun" }, level.calls);
		Assert.Equal((1, 1), (info.totalShotCount, info.hitCount));
		Assert.Equal("29/30", input.gui_bullet.text);
		Assert.Equal((Vector2)Camera.main.WorldToScreenPoint(new Vector3(0f, 1f, 10f)), input.aimCtrScript.aimPos);
		Assert.True(input.aimCtrScript.stability > 0f);
		Engine.SetTouches();
		Engine.Run(1f);
		Assert.Equal(0f, input.aimCtrScript.stability);
		Assert.Equal(Vector2.zero, input.accuracyCtrScript.deviationAimPos);

		Tap(new Vector3(0f, 1.75f, 10f));
		Assert.Equal("killNpc HeadShot", level.calls.Last());

		// Held on the empty street, the automatic gun fires out its magazine, hitting nothing, and reloads.
		Touch(new Vector3(4f, 1f, 10f), TouchPhase.Began);
		Engine.Step();
		Touch(new Vector3(4f, 1f, 10f), TouchPhase.Stationary);
		Assert.True(Engine.RunUntil(() => input.gui_bullet.text == "0/30", 5f));
		Assert.Equal((30, 2), (info.totalShotCount, info.hitCount));
		Engine.SetTouches();
		Engine.Run(2.5f);
		Assert.Equal("0/30", input.gui_bullet.text);
		Engine.Run(0.6f);
		Assert.Equal("30/30", input.gui_bullet.text);
	}

	[Fact]
	public void TheGrenadeButtonThrowsAGrenadeThatFliesToTheTouchedPointAndBlowsUpWhatIsNear()
	{
		InputControl input = Player(out EnemyTests.Level level);
		ModelHP near = Zombie(new Vector3(0f, 0f, 10f), 300f);
		ModelHP far = Zombie(new Vector3(6f, 0f, 10f), 300f);
		Engine.Step();
		Assert.Equal("x3", input.gui_grenade.text);

		input.OnClickGrenade();
		Tap(new Vector3(0f, 1f, 10f));
		Assert.Equal("x2", input.gui_grenade.text);
		Assert.Equal(0, ConstInstance.getPlayerInfo().totalShotCount);
		Transform grenade = Object.FindObjectOfType<Bomb>().transform;
		Engine.Run(0.4f);
		Assert.InRange(grenade.position.z, 3f, 7f);
		Assert.True(grenade.position.y > 2f);
		Engine.Run(0.8f);
		Assert.True(grenade == null);
		Assert.Equal(new[] { "killNpc GrenadeBomb" }, level.calls);
		Assert.Equal(300f, far.getHP());
		Assert.Equal(1, Mission(MissionData.LEVEL_M_EVENT_BOMB_COMBO));
	}

	/// <summary>A blast of the kind a metre in front of a zombie of 1000 HP, a tenth of a second on.</summary>
	static AI_ZOMBIE_BASE Blast(BOOMKIND kind, out EnemyTests.Level level)
	{
		Player(out level);
		EnemyTests.Path(20f, 12f, 5f);
		AI_ZOMBIE_BASE zombie = EnemyTests.Zombie(LevelData.PROFILE_ZOMBIE_MOVE_FAST_01, 5, 1000f);
		Engine.Step();
		Boom_Remover blast = ((GameObject)Object.Instantiate(Resources.Load("Prefab/particles/WeaponEffect/explosion_grenade"))).GetComponent<Boom_Remover>();
		blast.transform.position = zombie.transform.position + Vector3.back;
		blast.setBombKind(kind);
		Engine.Run(0.1f);
		return zombie;
	}

	[Theory]
	[InlineData(BOOMKIND.Normal, HurtKind.GrenadeBomb, -1)]
	[InlineData(BOOMKIND.Flame, HurtKind.MGL, MissionData.LEVEL_M_EVENT_FLAME_GRENADE)]
	[InlineData(BOOMKIND.Freeze, HurtKind.MGL, MissionData.LEVEL_M_EVENT_FREEZE_GRENADE)]
	[InlineData(BOOMKIND.Lightning, HurtKind.MGL, MissionData.LEVEL_M_EVENT_LIGHTNING_GRENADE)]
	[InlineData(BOOMKIND.Watermelon, HurtKind.MGL, MissionData.LEVEL_M_EVENT_EATWATERMELON_GRENADE)]
	[InlineData(BOOMKIND.TNTBox, HurtKind.TNTBomb, -1)]
	[InlineData(BOOMKIND.MetalPail, HurtKind.OilBomb, MissionData.LEVEL_M_EVENT_FLAME_GRENADE)]
	[InlineData(BOOMKIND.MGL, HurtKind.MGL, -1)]
	[InlineData(BOOMKIND.BigBomb, HurtKind.GrenadeBomb, -1)]
	public void ABlastHurtsTheEnemiesInItsRadiusByItsKindAndCountsItsMission(BOOMKIND kind, HurtKind hurt, int mission)
	{
		AI_ZOMBIE_BASE zombie = Blast(kind, out EnemyTests.Level level);
		Assert.Contains("showHitEffect " + hurt, level.calls);
		// Within 1.8 of its centre a blast does its whole damage to enemies, 50 by default.
		Assert.Equal(950f, zombie.GetComponent<ModelHP>().getHP());
		Assert.Equal(kind == BOOMKIND.TNTBox || kind == BOOMKIND.MetalPail, level.calls.Contains("updateTNTComboKill 1"));
		if (mission != -1)
			Assert.Equal(1, Mission(mission));
	}

	[Fact]
	public void AFlashBlindsTheEnemiesInItsRadiusWithoutHurtingThem()
	{
		AI_ZOMBIE_BASE zombie = Blast(BOOMKIND.Flash, out EnemyTests.Level level);
		Assert.True(zombie.isFlashed);
		Assert.Equal(1000f, zombie.GetComponent<ModelHP>().getHP());
		Assert.Empty(level.calls);
	}

	[Fact]
	public void ShotPropsLoseHPAndBreakRaisingTheirEventMissionAndBlast()
	{
		Player(out EnemyTests.Level level);
		int broken = 0;
		WeaponRemover drum = Prop(RemoveKind.Drum, new Vector3(-2f, 1f, 10f), 60f, () => broken++);
		WeaponRemover tnt = Prop(RemoveKind.TNTBox, new Vector3(2f, 1f, 10f), 30f, () => broken++);
		tnt.explosionObject = Resources.Load<GameObject>("Prefab/particles/WeaponEffect/explosion_grenade");
		ModelHP zombie = Zombie(new Vector3(3f, 0f, 10f), 1000f);
		Engine.Step();

		Tap(drum.transform.position);
		Assert.Equal(30f, drum.hp);
		Assert.True(drum.isHurt);
		Tap(drum.transform.position);
		Assert.True(drum == null);
		Assert.Equal(1, broken);
		Assert.Equal(1, Mission(MissionData.LEVEL_M_EVENT_DRUM));

		Tap(tnt.transform.position);
		Engine.Step();
		Assert.True(tnt == null);
		Assert.Equal(2, broken);
		Assert.Contains("showHitEffect TNTBomb", level.calls);
		Assert.Contains("updateTNTComboKill 1", level.calls);
		Assert.True(zombie.getHP() < 1000f);

		// A shield zombie's shield takes the shots in front of it until it breaks.
		EnemyTests.Path(20f, 12f, 5f);
		AI_ZOMBIE_BASE shielded = EnemyTests.Zombie(LevelData.PROFILE_ZOMBIE_SHIELD_01, 5, 100f, LevelData.EQUIPLIST[LevelData.EQUIPMENT_SHIELD]);
		Engine.Step();
		Transform hand = shielded.GetComponent<ModelBodyAnimator>().rHandObj.weaponObj.dummy;
		hand.localPosition = new Vector3(0f, 1f, 1f);
		for (int i = 0; i < 2; i++)
			Tap(hand.position);
		Assert.Equal(100f, shielded.GetComponent<ModelHP>().getHP());
		Assert.Equal(1, Mission(MissionData.LEVEL_M_EVENT_SHIELD));
		Assert.True(shielded.GetComponentInChildren<WeaponRemover>() == null);
	}

	[Fact]
	public void HitsLeaveTheParticleOfTheSurfaceTheyHit()
	{
		Player(out EnemyTests.Level level);
		GameObject wood = Box("Tag_Wood", new Vector3(-2f, 1f, 10f), Vector3.one);
		Box("Tag_Metal", new Vector3(2f, 1f, 10f), Vector3.one);
		Engine.Step();
		Tap(wood.transform.position);
		Tap(new Vector3(2f, 1f, 10f));
		Assert.Equal(new[] { "HitWood(Clone)", "HitMetal(Clone)" }, Pooled());
		Assert.True(Vector3.Distance(new Vector3(-2f, 1f, 9.5f), GameObject.Find("HitWood(Clone)").transform.position) < 0.2f);

		// An enemy's bullet path runs along its clip over the water, splashing it, and then hurts the player.
		Box("Tag_Water", new Vector3(0f, -0.5f, 5f), new Vector3(10f, 1f, 10f));
		GameObject path = new GameObject("bullet path");
		path.transform.position = new Vector3(0f, 1f, 5f);
		path.AddComponent<Animation>().AddClip(Resources.Load<AnimationClip>("Animations/path0"), "path0");
		path.AddComponent<BulletMarkPath>().setDamage(7);
		Engine.Run(0.5f);
		Assert.Contains("HitWater(Clone)", Pooled());
		Assert.Empty(level.calls);
		Engine.Run(0.6f);
		Assert.Equal(new[] { "applyDamage 7" }, level.calls);
		Assert.True(path == null);
	}

	[Fact]
	public void PoolsKeepToTheirCapsAndRemoversRemoveOnTime()
	{
		Player(out _);
		for (int i = 0; i < 25; i++)
			ShellAmountManager.Add(new GameObject("shell" + i));
		for (int i = 0; i < 4; i++)
			BombEffectAmountManager.Add(new GameObject("blast" + i));
		for (int i = 0; i < 7; i++)
			EffectAmountManager.addObject((int)EFFECTKIND.Blood, Particle("HitBlood"), Vector3.zero, Quaternion.identity);
		GameObject[] colliders = Enumerable.Range(0, 8).Select(i => ColliderAmountManager.Add(Vector3.forward * i)).ToArray();
		GameObject dust = new GameObject("dust");
		DestroyScript destroyScript = dust.AddComponent<DestroyScript>();
		destroyScript.object1Particle = Particle("HitDust");
		destroyScript.effectKind = EFFECTKIND.Dust;
		GameObject pin = new GameObject("pin");
		pin.AddComponent<RemoverMyObject>().removeTime = 1f;
		Engine.Step();

		Assert.Equal(20, GameObject.Find("ShellAmountManager").transform.childCount);
		Assert.True(GameObject.Find("shell4") == null && GameObject.Find("shell5") != null);
		Assert.Equal(3, GameObject.Find("BombEffectAmountManager").transform.childCount);
		Assert.Equal(5, Pooled().Length);
		Assert.Equal(6, colliders.Distinct().Count());
		Assert.Same(colliders[0], colliders[6]);
		Assert.Equal(Vector3.forward * 6f, colliders[0].transform.position);

		destroyScript.destroy(0.5f);
		Assert.Contains("HitDust_low(Clone)", Pooled());
		Engine.Run(0.4f);
		Assert.True(dust != null);
		Engine.Run(0.2f);
		Assert.True(dust == null);
		Assert.True(pin != null);
		Engine.Run(0.5f);
		Assert.True(pin == null);
	}

	[Fact]
	public void InTheLimitedModeTheGunReloadsOnlyFromTheMagazinesLeftAndTheKnifeSlashesOnlyWithKnivesLeft()
	{
		InputControl input = Player(out EnemyTests.Level level);
		input.isLimitedMode = true;
		input.addMagazineCount(0, 1 - input.getMagazineCount(0));
		input.setKnifeCount(1);
		ModelHP zombie = Zombie(new Vector3(0f, 0f, 5f), 100f);
		Engine.Step();
		Assert.Equal("x1", input.gui_magazine.text);

		Touch(new Vector3(4f, 1f, 10f), TouchPhase.Began);
		Engine.Step();
		Touch(new Vector3(4f, 1f, 10f), TouchPhase.Stationary);
		Assert.True(Engine.RunUntil(() => input.gui_magazine.text == "x0", 4f));
		Assert.True(Engine.RunUntil(() => input.gui_bullet.text != "0/30", 4f));
		Assert.True(Engine.RunUntil(() => input.gui_bullet.text == "0/30", 4f));
		Engine.Run(4f);
		Assert.Equal("0/30", input.gui_bullet.text);
		Assert.Equal(60, ConstInstance.getPlayerInfo().totalShotCount);

		// Two swipes across the screen: the one knife left slashes the enemy in its reach once.
		for (int i = 0; i < 2; i++)
		{
			Touch(new Vector3(-2f, 1f, 10f), TouchPhase.Began);
			Engine.Step();
			Touch(new Vector3(2f, 1f, 10f), TouchPhase.Moved);
			Engine.Step();
			Engine.SetTouches();
			Engine.Step();
		}
		Assert.Equal(new[] { "showHitEffect Knife" }, level.calls);
		Assert.Equal(80f, zombie.getHP());
	}

	[Fact]
	public void AKnifeSwipeSlashesTheEnemiesInItsReachOnly()
	{
		InputControl input = Player(out EnemyTests.Level level);
		ModelHP near = Zombie(new Vector3(1f, 0f, 4f), 20f);
		ModelHP far = Zombie(new Vector3(0f, 0f, 12f), 20f);
		Engine.Step();
		Assert.Equal(8f, input.getTrailMeleeDistance());
		Touch(new Vector3(-3f, 2.5f, 10f), TouchPhase.Began);
		Engine.Step();
		Touch(new Vector3(3f, 2.5f, 10f), TouchPhase.Moved);
		Engine.Step();
		Assert.Equal(new[] { "killNpc Knife" }, level.calls);
		Assert.Equal(20f, far.getHP());
		Assert.Equal(InputControl.WEAPON_MODE_GUN, input.getWeaponMode());
	}

	[Fact]
	public void TheItemsBoughtBeforeTheLevelBuffTheGunThrowTheirGrenadeAndCallTheAirStrike()
	{
		InputControl input = Player(out EnemyTests.Level level);
		ModelHP zombie = Zombie(new Vector3(0f, 0f, 10f), 1000f);
		Engine.Step();
		input.setGameItems(new[] { 5, 8, 1 });

		Tap(new Vector3(0f, 1f, 10f));
		Assert.Equal(955f, zombie.getHP());
		input.OnClickItem1();
		input.OnClickItem1();
		Assert.Equal(new[] { "showHitEffect Gun", "hitItem WalkieTalkie 0" }, level.calls);

		// The fire grenade: the next touch throws it instead of shooting, and its blast is a fire blast.
		input.OnClickItem0();
		Tap(new Vector3(0f, 1f, 10f));
		Engine.Run(1.2f);
		Assert.Equal("showHitEffect MGL", level.calls.Last());
		Assert.Equal(1, ConstInstance.getPlayerInfo().totalShotCount);
	}

	[Fact]
	public void WhilePausedOrWhileTheAimIsHeldTouchesNeitherAimNorShoot()
	{
		InputControl input = Player(out EnemyTests.Level level);
		ModelHP zombie = Zombie(new Vector3(0f, 0f, 10f), 100f);
		Engine.Step();
		Assert.True(input.aimCtrScript.aimNguiUp.enabled);
		input.Pause();
		Tap(new Vector3(0f, 1f, 10f));
		input.Resume();
		input.PauseAim();
		Assert.False(input.aimCtrScript.aimNguiUp.enabled);
		Tap(new Vector3(0f, 1f, 10f));
		Assert.Equal(100f, zombie.getHP());
		input.ResumeAim();
		Assert.True(input.aimCtrScript.aimNguiUp.enabled);
		Tap(new Vector3(0f, 1f, 10f));
		Assert.Equal(70f, zombie.getHP());
	}

	[Fact]
	public void AShotDroppedItemIsTakenOnce()
	{
		Player(out EnemyTests.Level level);
		ItemHandler item = Box("Tag_Gift", new Vector3(0f, 1f, 6f), Vector3.one * 0.5f).AddComponent<ItemHandler>();
		item.itemType = DropItem.Cash;
		item.SetMoney(40);
		Engine.Step();
		Tap(item.transform.position);
		Tap(item.transform.position);
		Assert.Equal(new[] { "hitItem Cash 40", "hitItem -1 40" }, level.calls);
	}
}
