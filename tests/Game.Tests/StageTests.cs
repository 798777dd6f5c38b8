/*
 * Checks stage behaviours in a running scene: the level loader's prefab instantiation, hit-point
 * surfaces and their particles, water splashes, respawning props, the stage banner, linked on/off
 * objects and a periodic spawner. Each test builds GameObjects by hand and fills the component
 * fields a scene would normally set. It then calls Unity callbacks directly or steps the fake
 * engine, and asserts on the cloned objects and pooled effects that result. Particle loads
 * weapon-effect prefabs from Resources for the water test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StageTests : GameTest
{
	static GameObject Particle(string name) => Resources.Load<GameObject>("Prefab/particles/WeaponEffect/" + name);

	[Fact]
	public void TheStageLoaderBuildsTheSelectedMapsEnemyPointsBombsAndCamerasInEveryMode()
	{
		// All loaders instantiate into one scene, so clone names are counted across every mode.
		// The enemy-point and camera sets come out four times in total. The bomb prefab differs
		// between modes, with two modes sharing set 1.
		foreach (GameMode mode in System.Enum.GetValues(typeof(GameMode)))
		{
			ConstInstance.gameMode = mode;
			new GameObject("LevelResourceLoader").AddComponent<LevelResourceLoader>();
		}
		string[] made = Object.FindObjectsOfType<Transform>().Select(t => t.name).Where(n => n.EndsWith("(Clone)")).ToArray();
		Assert.Equal(4, made.Count(n => n == "EnemyPoints_Dust_Zombie(Clone)"));
		Assert.Equal(4, made.Count(n => n == "CameraPrefabs_Zombie(Clone)"));
		Assert.Equal(new[] { "Dust_Bombs_0(Clone)", "Dust_Bombs_1(Clone)", "Dust_Bombs_2(Clone)", "Dust_Bombs_1(Clone)" }, made.Where(n => n.Contains("Bombs")));
		Assert.Equal("Stage_Dust", LevelResourceLoader.getLevelName());
	}

	[Fact]
	public void AZombiesBlowOnTheStageBurstsTheParticleOfAHitPointsSurface()
	{
		// The first kind's blows miss the player (its attack's chance to hurt, column 3 of its attack, is 0): they
		// strike the stage.
		SetData(((UnityScript.Lang.Array[])LevelData.NPC_AI_DATA[0][0][0][2])[0], 3, 0);
		GameControlZombie level = Level();
		Play(level);
		Await(1);
		// Allows up to 40 s of game time for the effect manager to appear. The player's hp should
		// then still be 10, with exactly one wood-hit particle at one of the two expected
		// positions.
		Assert.True(Engine.RunUntil(() => GameObject.Find("EffectAmountManager") != null, 40f));
		Assert.Equal(10f, (float)ConstInstance.getPlayerInfo().hp);
		Assert.Equal(new[] { "HitWood(Clone)" }, Pooled());
		Assert.Contains(GameObject.Find("HitWood(Clone)").transform.position, new[] { new Vector3(-2f, 1f, 4f), new Vector3(2f, 1f, 4f) });
	}

	[Fact]
	public void TheEditorsMenuNamesEachHitPointsSurfaceAfterItsDummy()
	{
		// setDummyData reads the stage's children. A dummy named with a surface takes that kind
		// (Metal here), and a plain dummy takes moveEffectKind (Water). Index 2 lies past the two
		// entries, so it yields EFFECTKIND.Max.
		GameObject stage = new GameObject("Stage");
		Child("Dummy_Metal_01", stage);
		Child("Dummy_01", stage);
		StageHitPoint points = stage.AddComponent<StageHitPoint>();
		points.moveEffectKind = EFFECTKIND.Water;
		points.setDummyData();
		Assert.Equal(new[] { EFFECTKIND.Metal, EFFECTKIND.Water }, points.hitPoint.Select(p => p.effectKind));
		Assert.Equal(EFFECTKIND.Max, points.getHitPointEffectKind(2));
	}

	[Fact]
	public void WaterSplashesUnderAnEnemyOnceASecondAndUnderADroppedWeaponOnlyOnce()
	{
		GameObject water = new GameObject("water");
		Collider surface = water.AddComponent<BoxCollider>();
		StageCollider splash = water.AddComponent<StageCollider>();
		splash.object1Particle = Particle("Water3");
		splash.object2Particle = Particle("Water4");
		GameObject enemy = new GameObject("zombie") { layer = LayerMask.NameToLayer("Enemy") };
		enemy.transform.position = new Vector3(0f, 0f, 2f);
		Collider body = enemy.AddComponent<BoxCollider>();
		GameObject gun = new GameObject("gun") { layer = LayerMask.NameToLayer("Weapon") };
		Collider gunCollider = Widget<BoxCollider>("barrel", gun);
		Engine.Step();

		// As the physics reports what enters the water.
		splash.OnTriggerEnter(body);
		// A second entry within the same second neither spawns nor moves anything. The splash
		// stays at 1.5, the first z of 2 minus 0.5.
		enemy.transform.position = new Vector3(0f, 0f, 3f);
		splash.OnTriggerEnter(body);
		Assert.Equal(new[] { "Water3_low(Clone)" }, Pooled());
		Transform drops = GameObject.Find("Water3_low(Clone)").transform;
		Assert.Equal(new Vector3(0f, 0f, 1.5f), drops.position);
		// After the one-second gap, the same pooled splash is reused and moved to 3 − 0.5 = 2.5.
		// The enemy still collides with the water.
		Engine.Run(1.1f);
		splash.OnTriggerEnter(body);
		Assert.Equal(new Vector3(0f, 0f, 2.5f), drops.position);
		Assert.False(Physics.GetIgnoreCollision(body, surface));

		// A dropped weapon's collider gets the second particle, and its collision with the water
		// is then ignored, so it cannot splash again.
		splash.OnTriggerEnter(gunCollider);
		Assert.Contains("Water4_low(Clone)", Pooled());
		Assert.True(Physics.GetIgnoreCollision(gunCollider, surface));
	}

	[Fact]
	public void AGeneratedPropBreaksHidesAndComesBackWholeAfterItsTime()
	{
		// The barrel is only a template. GenerateObj copies it under the spot when the spot
		// activates, which is why the spot is built inactive and its fields are set first.
		GameObject barrel = new GameObject("barrel");
		WeaponRemover prefab = barrel.AddComponent<WeaponRemover>();
		prefab.isDeadToHide = true;
		prefab.hp = prefab.hpMax = 30f;
		GameObject spot = new GameObject("spot");
		spot.SetActive(false);
		GenerateObj generate = spot.AddComponent<GenerateObj>();
		generate.gObj = barrel;
		generate.power = 80f;
		generate.radius = 4f;
		spot.SetActive(true);

		WeaponRemover prop = generate.dynamicGObj.GetComponent<WeaponRemover>();
		Assert.Same(spot.transform, prop.transform.parent);
		// The copy takes the spawner's power as its bomb damage and the spawner's radius as its
		// own, with an effect time of 2.
		Assert.Equal((80f, 4f, 2f), (prop.bombEnemyDamage, prop.Radius, prop.effectTime));
		// Damage equal to its hp kills the prop, and isDeadToHide hides it. It comes back between
		// 2.9 and 3.1 s later with hp refilled to 30.
		Assert.True(prop.applyDamage(30f));
		Assert.False(prop.gameObject.activeSelf);
		Engine.Run(2.9f);
		Assert.False(prop.gameObject.activeSelf);
		Engine.Run(0.2f);
		Assert.True(prop.gameObject.activeSelf);
		Assert.Equal(30f, prop.hp);
	}

	[Fact]
	public void TheStageBannerShowsItsLevelDigitsAndPanels()
	{
		GameObject banner = new GameObject("ShowStage");
		ShowStageEvent stage = banner.AddComponent<ShowStageEvent>();
		stage.DummyLevelBig = Child("big", banner).transform;
		stage.DummyLevelBig.localPosition = new Vector3(-1f, 0f, 0f);
		stage.DummyLevelSmall = Child("small", banner).transform;
		stage.DummyLevelSmall.localPosition = new Vector3(1f, 0f, 0f);
		stage.LevelNumberObject = Enumerable.Range(1, 3).Select(n => new GameObject("Number" + n)).ToArray();
		stage.Stage2 = Child("Stage2", banner);
		stage.Stage2.SetActive(false);

		// As its animation's events call it.
		stage.SetLevel(2, 3);
		stage.SetLevel(2, 1);
		Engine.Step();
		// The second SetLevel replaced the small digit instead of stacking a second clone. Each
		// digit is cloned from LevelNumberObject[n − 1] and placed at its dummy's world position.
		Assert.Equal(new[] { "Number2(Clone)" }, stage.DummyLevelBig.Cast<Transform>().Select(t => t.name));
		Assert.Equal(new[] { "Number1(Clone)" }, stage.DummyLevelSmall.Cast<Transform>().Select(t => t.name));
		Assert.Equal(new Vector3(1f, 0f, 0f), stage.DummyLevelSmall.GetChild(0).position);
		stage.Open2();
		Assert.True(stage.Stage2.activeSelf);
		stage.Close2();
		Assert.False(stage.Stage2.activeSelf);
		// Unity destroys objects at the end of the frame, hence the step before the null check.
		stage.DelRoot();
		Engine.Step();
		Assert.True(banner == null);
	}

	[Fact]
	public void LinkedObjectsFollowAnObjectsSwitchAndASpawnerThrowsACopyEveryHalfSecond()
	{
		// The panel is built inactive so that both linkers switch on together with it. A linker
		// with OnOff true mirrors the panel's state onto its objects, and one with OnOff false
		// sets the opposite.
		GameObject panel = new GameObject("panel");
		panel.SetActive(false);
		RelativeObjectOnOff same = panel.AddComponent<RelativeObjectOnOff>();
		same.retiveObjects = new[] { new GameObject("shade") };
		RelativeObjectOnOff inverse = panel.AddComponent<RelativeObjectOnOff>();
		inverse.OnOff = false;
		inverse.retiveObjects = new[] { new GameObject("button") };
		panel.SetActive(true);
		Assert.Equal((true, false), (same.retiveObjects[0].activeSelf, inverse.retiveObjects[0].activeSelf));
		panel.SetActive(false);
		Assert.Equal((false, true), (same.retiveObjects[0].activeSelf, inverse.retiveObjects[0].activeSelf));
		UISprite sprite = inverse.retiveObjects[0].AddComponent<UISprite>();
		// Tweens each linked object's sprite colour; 0.3 s of game time covers the 0.2 s tween.
		inverse.TweenColorRelativeObjects(Color.red, 0.2f);
		Engine.Run(0.3f);
		Assert.Equal(Color.red, sprite.color);

		GameObject crate = new GameObject("crate");
		// With gravity off the copies stay in place. In 1.1 s the spawner makes two copies, one at
		// each half second, and each spins about y at 100 × fixedDeltaTime.
		crate.AddComponent<Rigidbody>().useGravity = false;
		new GameObject("spawner").AddComponent<objectInstantiate>().obj = crate;
		Engine.Run(1.1f);
		Rigidbody[] thrown = Object.FindObjectsOfType<Rigidbody>().Where(r => r.name == "crate(Clone)").ToArray();
		Assert.Equal(2, thrown.Length);
		Assert.All(thrown, r => Assert.Equal(100f * Time.fixedDeltaTime, r.angularVelocity.y, 3));
	}
}
