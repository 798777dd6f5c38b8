using System.Linq;
using UnityEngine;
using Xunit;

public class WeaponTests : GameTest
{
	/// <summary>A point high over the street, where a shot meets nothing.</summary>
	static readonly Vector3 Sky = new Vector3(0f, 8f, 20f);

	/// <summary>A touch that begins on a point and is held there (until Engine.SetTouches() lifts it).</summary>
	static void Hold(Vector3 world)
	{
		Touch(world, TouchPhase.Began);
		Engine.Step();
		Touch(world, TouchPhase.Stationary);
	}

	/// <summary>A fast swipe across the street above the zombies' heads, as the knife's gesture.</summary>
	static void Swipe()
	{
		Touch(new Vector3(-3f, 2.5f, 10f), TouchPhase.Began);
		Engine.Step();
		Touch(new Vector3(3f, 2.5f, 10f), TouchPhase.Moved);
		Engine.Step();
		Engine.SetTouches();
		Engine.Step();
	}

	/// <summary>Until a zombie has come to the end of its path, 5 m down the street, in the knife's reach (the ones
	/// waiting to come out stand aside, far off the street).</summary>
	static ModelHP Arrived()
	{
		bool Here(ModelHP z) => z.transform.position.z < 5.5f && Mathf.Abs(z.transform.position.x) < 7f;
		Assert.True(Engine.RunUntil(() => Zombies().Any(Here), 40f));
		return Zombies().First(Here);
	}

	[Fact]
	public void ATouchOnAnEnemyShootsItsBodyOrHeadTheMagazineEmptiesWhileHeldAndReloadsAndTheCrosshairSpreadsAndRecovers()
	{
		GameControlZombie level = Level();
		Play(level);
		InputControl input = level.getInputControl();
		PlayerInfo info = ConstInstance.getPlayerInfo();
		Await(1);
		ModelHP zombie = Zombies()[0];
		Assert.Equal("30/30", input.gui_bullet.text);

		Vector3 body = zombie.transform.position + Vector3.up;
		Touch(body, TouchPhase.Began);
		Engine.Step();
		Assert.Equal(70f, zombie.hp);
		Assert.Equal((1, 1), (info.totalShotCount, info.hitCount));
		Assert.Equal("29/30", input.gui_bullet.text);
		Assert.Equal((Vector2)Camera.main.WorldToScreenPoint(body), input.aimCtrScript.aimPos);
		Assert.True(input.aimCtrScript.stability > 0f);
		Engine.SetTouches();
		Engine.Run(1f);
		Assert.Equal(0f, input.aimCtrScript.stability);
		Assert.Equal(Vector2.zero, input.accuracyCtrScript.deviationAimPos);

		HeadShot();
		Assert.True(zombie.hp <= 0f);
		Assert.Equal((1, 1), (info.killCount, info.headShotCount));

		// Held on the empty sky, the automatic gun fires out its magazine, hitting nothing, and reloads.
		Hold(Sky);
		Assert.True(Engine.RunUntil(() => input.gui_bullet.text == "0/30", 5f));
		Engine.SetTouches();
		Assert.Equal((30, 2), (info.totalShotCount, info.hitCount));
		Engine.Run(2.5f);
		Assert.Equal("0/30", input.gui_bullet.text);
		Engine.Run(0.6f);
		Assert.Equal("30/30", input.gui_bullet.text);
	}

	[Fact]
	public void TheGrenadeButtonThenATouchThrowsAGrenadeThatFliesToTheTouchedPointAndBlowsUpWhatIsNear()
	{
		GameControlZombie level = Level();
		Play(level);
		InputControl input = level.getInputControl();
		Await(3);
		// One zombie on the right lane, two on the left, one behind the other.
		ModelHP[] all = Zombies();
		ModelHP target = all.First(z => z.transform.position.x < 0f);
		ModelHP right = all.Single(z => z.transform.position.x > 0f);
		Assert.Equal("x3", input.gui_grenade.text);

		Press(level, "Grenade");
		Vector3 touched = target.transform.position + Vector3.up;
		Shoot(touched);
		Assert.Equal("x2", input.gui_grenade.text);
		Assert.Equal(0, ConstInstance.getPlayerInfo().totalShotCount);
		Transform grenade = Object.FindObjectOfType<Bomb>().transform;
		Engine.Run(0.4f);
		Assert.True(grenade.position.y > touched.y + 1f);
		Assert.True(Engine.RunUntil(() => grenade == null, 1f));
		Engine.Step();
		// The blast at the touched zombie's front kills it and the one behind it; the one on the right is untouched.
		Assert.True(Vector3.Distance(touched, Object.FindObjectOfType<Boom_Remover>().transform.position) < 0.6f);
		Assert.True(target == null);
		Assert.Equal(2, all.Count(z => z == null));
		Assert.Equal(100f, right.hp);
		Assert.Equal(2, Mission(MissionData.LEVEL_M_EVENT_GRENADE));
	}

	[Fact]
	public void TheItemButtonsUseTheItemsBoughtAndTheReloadButtonReloads()
	{
		PlayerInfo info = ConstInstance.getPlayerInfo();
		Buy(GameItems.FireGrenade, GameItems.Bomb, GameItems.WeaponExpert);
		GameControlZombie level = Level();
		Play(level);
		InputControl input = level.getInputControl();
		Assert.Equal(new[] { -1, -1, -1 }, info.itemIndex);
		Await(3);
		ModelHP zombie = Zombies()[0];

		// The weapon buff: the gun hits half as hard again.
		Shoot(zombie.transform.position + Vector3.up);
		Assert.Equal(55f, zombie.hp);
		Assert.Equal("29/30", input.gui_bullet.text);
		Press(level, "Reload");
		Engine.Run(2.5f);
		Assert.Equal("29/30", input.gui_bullet.text);
		Engine.Run(0.6f);
		Assert.Equal("30/30", input.gui_bullet.text);

		// The bomb calls the air strike, once: its one bomb falls and every zombie on the street dies.
		ModelHP[] zombies = Zombies();
		Press(level, "Item1");
		Press(level, "Item1");
		Assert.Single(Object.FindObjectsOfType<Grenade_Remover>(), g => g.boomKind == BOOMKIND.BigBomb);
		Engine.Run(1.2f);
		Assert.All(zombies, z => Assert.True(z == null));
		Assert.Equal(zombies.Length, info.killCount);

		// The fire grenade: the next touch throws it instead of shooting.
		Press(level, "Item0");
		Shoot(Sky);
		Assert.Equal(1, info.totalShotCount);
		Assert.NotNull(GameObject.Find("grenade_fire(Clone)"));
	}

	/// <summary>A blast of the kind 2.5 m beside the first zombie (of 1000 HP), as a thrown grenade or a broken prop
	/// leaves it, a tenth of a second on.</summary>
	ModelHP Blast(BOOMKIND kind)
	{
		SetKind(27, 1000);
		GameControlZombie level = Level();
		Play(level);
		Await(1);
		ModelHP zombie = Zombies()[0];
		Boom_Remover blast = ((GameObject)Object.Instantiate(Resources.Load("Prefab/particles/WeaponEffect/explosion_grenade"))).GetComponent<Boom_Remover>();
		blast.transform.position = zombie.transform.position + Vector3.right * 2.5f;
		blast.setBombKind(kind);
		Engine.Run(0.1f);
		return zombie;
	}

	[Theory]
	[InlineData(BOOMKIND.Normal, 960f)]
	[InlineData(BOOMKIND.Lightning, 920f)]
	[InlineData(BOOMKIND.TNTBox, 960f)]
	[InlineData(BOOMKIND.BigBomb, 950f)]
	public void ABlastHurtsTheEnemiesInItsRadiusByItsKind(BOOMKIND kind, float hp)
	{
		// Less with the distance from its centre, a lightning blast's shock again, a big bomb's the same anywhere; a
		// TNT box's counts for the TNT combo.
		ModelHP zombie = Blast(kind);
		Assert.Equal(hp, zombie.hp, 1f);
		Assert.Equal(kind == BOOMKIND.TNTBox ? 1 : 0, ConstInstance.getPlayerInfo().currentTNTKillCombo);
	}

	[Fact]
	public void ABlastWithNoHostageDamageStillHurtsAPropByItsOwnDistanceAndABigBombPassesACivilian()
	{
		SetKind(27, 1000);
		GameControlZombie level = Level();
		Play(level);
		Await(2);
		ModelHP zombie = Object.FindObjectsOfType<ModelHP>()[0], other = Object.FindObjectsOfType<ModelHP>()[1];
		WeaponRemover drum = GameObject.Find("Drum").GetComponent<WeaponRemover>();
		drum.gameObject.layer = LayerMask.NameToLayer("StageWeapon");
		void Blast(BOOMKIND kind, Vector3 at, float hostageDamage)
		{
			Boom_Remover blast = ((GameObject)Object.Instantiate(Resources.Load("Prefab/particles/WeaponEffect/" + (kind == BOOMKIND.BigBomb ? "explosion_bomb" : "explosion_grenade")))).GetComponent<Boom_Remover>();
			blast.transform.position = at;
			blast.setBombKind(kind);
			blast.SetbombDamage(hostageDamage);
			Engine.Run(0.1f);
		}

		// With no damage for hostages (so no game control to report to): a TNT box's blast, and one on a range target.
		Blast(BOOMKIND.TNTBox, zombie.transform.position + Vector3.right * 2.5f, 0f);
		Assert.Equal(960f, zombie.hp, 1f);
		zombie.gameObject.layer = LayerMask.NameToLayer("RangeTarget");
		Blast(BOOMKIND.Normal, zombie.transform.position + Vector3.right * 2.5f, 0f);
		Assert.Equal(920f, zombie.hp, 1f);
		// The drum 2.5 m off loses 40 of its 60.
		Blast(BOOMKIND.Normal, drum.transform.position + Vector3.right * 2.5f, 100f);
		Assert.Equal(20f, drum.hp, 1f);
		// A big bomb spares a civilian (here off the enemy layer) and hits what comes after it.
		zombie.isCivilian = true;
		zombie.gameObject.layer = 0;
		Blast(BOOMKIND.BigBomb, zombie.transform.position, 100f);
		Assert.Equal(920f, zombie.hp, 1f);
		Assert.True(other.hp <= 0f);
	}

	[Fact]
	public void ShotPropsLoseHPShowTheirSurfaceBreakAndCountOrBlowUp()
	{
		GameControlZombie level = Level();
		Play(level);
		WeaponRemover drum = GameObject.Find("Drum").GetComponent<WeaponRemover>();
		WeaponRemover tnt = GameObject.Find("TNT").GetComponent<WeaponRemover>();

		Shoot(drum.transform.position);
		Assert.Equal(30f, drum.hp);
		Assert.True(drum.isHurt);
		Assert.Contains("HitMetal(Clone)", Pooled());
		Shoot(drum.transform.position);
		Engine.Step();
		Assert.True(drum == null);
		Assert.Equal(1, Mission(MissionData.LEVEL_M_EVENT_DRUM));

		// Shot as a zombie walks past it, the TNT box blows up and hurts the zombie.
		Assert.True(Engine.RunUntil(() => Zombies().Any(z => Vector3.Distance(z.transform.position, tnt.transform.position) < 2.5f), 30f));
		ModelHP zombie = Zombies().First(z => Vector3.Distance(z.transform.position, tnt.transform.position) < 2.5f);
		Shoot(tnt.transform.position);
		Assert.True(tnt == null);
		Assert.True(zombie.hp < 100f);
		Assert.Equal(1, ConstInstance.getPlayerInfo().currentTNTKillCombo);
	}

	[Fact]
	public void PoolsKeepToTheirCapsAndRemoversRemoveOnTime()
	{
		GameObject Particle(string name) => Resources.Load<GameObject>("Prefab/particles/" + name);
		// The shell, blast effect and collider managers are placed in the scene and take over when they start.
		new GameObject("ShellAmountManager").AddComponent<ShellAmountManager>();
		new GameObject("BombEffectAmountManager").AddComponent<BombEffectAmountManager>();
		new GameObject("ColliderAmountManager").AddComponent<ColliderAmountManager>();
		Engine.Step();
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
		// A smaller ring starts again from its first collider.
		ColliderAmountManager.Init(2);
		colliders = Enumerable.Range(0, 3).Select(i => ColliderAmountManager.Add(Vector3.forward * i)).ToArray();
		Assert.Same(colliders[0], colliders[2]);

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
		// Defense stage 1 with one magazine and one knife.
		int[] data = LevelData.Mode_Level_Data[(int)GameMode.Defense][0];
		SetData(data, 5, 1);
		SetData(data, 6, 1);
		GameControlZombie level = Level(GameMode.Defense);
		Play(level);
		InputControl input = level.getInputControl();
		Assert.True(input.isLimitedMode);
		Assert.Equal(("x1", "x1"), (input.gui_magazine.text, input.gui_knife.text));

		// Held on the empty sky: the magazine, the one left, and then nothing more.
		PlayerInfo info = ConstInstance.getPlayerInfo();
		Hold(Sky);
		Assert.True(Engine.RunUntil(() => info.totalShotCount == 60, 15f));
		Engine.Run(4f);
		Engine.SetTouches();
		Assert.Equal((60, "0/30", "x0"), (info.totalShotCount, input.gui_bullet.text, input.gui_magazine.text));

		// Two swipes: the one knife left slashes the enemy in its reach once.
		ModelHP zombie = Arrived();
		float hp = zombie.hp;
		Swipe();
		Swipe();
		Assert.Equal("x0", input.gui_knife.text);
		Assert.Equal(hp - 20f, zombie.hp);
	}

	[Fact]
	public void AKnifeSwipeSlashesTheEnemiesInItsReachOnly()
	{
		GameControlZombie level = Level();
		Play(level);
		InputControl input = level.getInputControl();
		Assert.Equal(8f, input.getTrailMeleeDistance());
		Await(2);
		ModelHP near = Arrived();
		ModelHP[] far = Zombies().Where(z => z != near).ToArray();
		Assert.NotEmpty(far);
		Swipe();
		Assert.Equal(80f, near.hp);
		Assert.All(far, z => Assert.Equal(100f, z.hp));
		Assert.Equal(InputControl.WEAPON_MODE_GUN, input.getWeaponMode());
	}

	[Fact]
	public void WhileTheStageBannerHoldsTheAimTouchesNeitherAimNorShoot()
	{
		GameControlZombie level = Level();
		InputControl input = level.GetComponent<InputControl>();
		// Up to the banner that follows the help.
		PassTipsAndHelp(level);
		Engine.Step();
		Assert.NotNull(GameObject.Find("StageStart(Clone)"));
		Assert.False(input.aimCtrScript.aimNguiUp.enabled);
		Vector2 aim = input.aimCtrScript.aimPos;
		Shoot(Sky);
		Assert.Equal(aim, input.aimCtrScript.aimPos);
		Assert.Equal("30/30", input.gui_bullet.text);

		Assert.True(Engine.RunUntil(() => level.getGameStatus() == RUN, 5f));
		Assert.True(input.aimCtrScript.aimNguiUp.enabled);
		Shoot(Sky);
		Assert.True(Vector2.Distance(Camera.main.WorldToScreenPoint(Sky), input.aimCtrScript.aimPos) < 2f);
		Assert.Equal("29/30", input.gui_bullet.text);
	}

	[Fact]
	public void ABulletMarkOfAnotherHitTypeTakesTheWoodMaterialOnTheObjectHit()
	{
		GameObject wall = new GameObject("Wall");
		BulletMarks mark = new GameObject("Mark").AddComponent<BulletMarks>();
		Decal decal = mark.gameObject.AddComponent<Decal>();
		mark.wood = Resources.Load<Material>("Materials/wood");
		mark.GenerateDecal(HitType.Max, wall);
		Assert.Same(mark.wood, decal.decalMaterial);
		Assert.Same(wall.transform, mark.transform.parent);
	}
}
