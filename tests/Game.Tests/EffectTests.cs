using System.Linq;
using UnityEngine;
using Xunit;

public class EffectTests : GameTest
{
	/// <summary>A status effect as its prefab holds it: particles shown while it plays, a colour tween that fades it.</summary>
	static GameObject Show(string name)
	{
		GameObject go = new GameObject(name);
		EffectShow show = go.AddComponent<EffectShow>();
		show.offSetActive = true;
		show.setObj = Child("particles", go);
		show.particleObj = new[] { show.setObj.AddComponent<ParticleSystem>() };
		show.tweenColor = go.AddComponent<TweenColor>();
		show.tweenColor.duration = 0.25f;
		return go;
	}

	/// <summary>The lightning bolt as its prefab holds it: its particles, and the tween that carries its head to the
	/// target and tells it when each leg is done.</summary>
	static Lightning Bolt()
	{
		GameObject go = new GameObject("Tag_Lightning");
		go.SetActive(false);
		go.AddComponent<ParticleEmitter>();
		go.AddComponent<ParticleRenderer>();
		Lightning bolt = go.AddComponent<Lightning>();
		bolt.zigs = 20;
		bolt.radius = 6f;
		bolt.layerMask = LayerMask.GetMask("Enemy");
		bolt.duration = 0.3f;
		bolt.halfDuration = 0.15f;
		bolt.tweenP = go.AddComponent<TweenPosition>();
		bolt.tweenP.enabled = false;
		EventDelegate.Add(bolt.tweenP.onFinished, bolt.setTweenOkTarget, false);
		return bolt;
	}

	/// <summary>The level as blasts and bolts reach it: the camera at the player's eyes looking down the street (+z),
	/// and the player's weapons holding the bolt and the lightning effect.</summary>
	static EnemyTests.Level Level()
	{
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>().transform.position = new Vector3(0f, 1.5f, 0f);
		EnemyTests.Level level = EnemyTests.Player();
		InputControl input = level.gameObject.AddComponent<InputControl>();
		input.enabled = false;
		input.weaponMgrScript = level.gameObject.AddComponent<WeaponsManager>();
		input.weaponMgrScript.particleGOs[(int)EFFECTKIND.Lightning] = Bolt().gameObject;
		input.weaponMgrScript.particleGOs[(int)EFFECTKIND.HitLightning] = Show("Effect_Lightning");
		EnemyTests.Path(20f, 12f, 5f);
		return level;
	}

	/// <summary>Zombies with a body a camera may see, put at their places once started.</summary>
	static AI_ZOMBIE_BASE[] Zombies(params Vector3[] at)
	{
		AI_ZOMBIE_BASE[] zombies = at.Select(_ => EnemyTests.Zombie(LevelData.PROFILE_ZOMBIE_MOVE_SLOW_01, 5, 100f)).ToArray();
		foreach (AI_ZOMBIE_BASE zombie in zombies)
		{
			GameObject body = Child("body", zombie.gameObject);
			body.transform.localPosition = Vector3.up;
			body.AddComponent<MeshRenderer>();
			zombie.GetComponent<ModelBodyAnimator>().modelObj = new[] { new MyModels { obj = new MyModel[0], bodyRender = body } };
		}
		Engine.Step();
		for (int i = 0; i < at.Length; i++)
			zombies[i].transform.position = at[i];
		return zombies;
	}

	[Fact]
	public void FlameBurnsAnEnemyOverItsTimeWithTheBossDamageAndFreezeHoldsAnEnemyTillItThaws()
	{
		EnemyTests.Player();
		EnemyTests.Path(40f, 10f, 5f);
		AI_ZOMBIE_BASE boss = EnemyTests.Zombie(LevelData.PROFILE_ZOMBIE_MOVE_SLOW_01, 5, 100f);
		AI_ZOMBIE_BASE frozen = EnemyTests.Zombie(LevelData.PROFILE_ZOMBIE_MOVE_SLOW_01, 5, 100f);
		HP(boss).isBoss = true;
		Engine.Run(0.5f);

		ControlEffect burn = boss.gameObject.AddComponent<ControlEffect>();
		burn.playEffect(EFFECT_SHOW_KIND.Flame, Show("Effect_Flame"), boss.transform, HP(boss), boss, 2f, 10f, 4f);
		Assert.Same(boss.transform, burn.flameEffectShow.transform.parent);
		Assert.True(burn.flameEffectShow.setObj.activeInHierarchy);
		Assert.Equal(1, Mission(MissionData.LEVEL_M_EVENT_FLAME));
		Engine.Run(0.25f);
		Assert.Equal(96f, HP(boss).getHP());
		Engine.Run(1.9f);
		Assert.Equal(84f, HP(boss).getHP());
		Assert.False(burn.isFlame || boss.isEffectState);
		Assert.False(burn.flameEffectShow.setObj.activeSelf);

		ControlEffect ice = frozen.gameObject.AddComponent<ControlEffect>();
		ice.playEffect(EFFECT_SHOW_KIND.Freeze, Show("Effect_Freeze"), frozen.transform, HP(frozen), frozen, 1f, 0f, 0f);
		float z = frozen.transform.position.z;
		Engine.Run(0.9f);
		Assert.Equal(z, frozen.transform.position.z);
		Assert.Equal(0f, frozen.GetComponent<ModelAnimation>().speed);
		Assert.Equal(1, Mission(MissionData.LEVEL_M_EVENT_FREEZE));
		// The ice fades for a quarter second, then the enemy goes on.
		Engine.Run(0.5f);
		Assert.False(frozen.isFreeze);
		Assert.True(frozen.transform.position.z < z);
	}

	[Fact]
	public void TheLevelsPauseKeepsAFreezesTimeAndANewEffectEndsTheBurn()
	{
		EnemyTests.Level level = EnemyTests.Player();
		EnemyTests.Path(40f, 10f, 5f);
		AI_ZOMBIE_BASE zombie = EnemyTests.Zombie(LevelData.PROFILE_ZOMBIE_MOVE_SLOW_01, 5, 100f);
		Engine.Run(0.5f);
		ControlEffect effect = zombie.gameObject.AddComponent<ControlEffect>();
		effect.playEffect(EFFECT_SHOW_KIND.Flame, Show("Effect_Flame"), zombie.transform, HP(zombie), zombie, 5f, 10f, 10f);
		Engine.Step();
		effect.playEffect(EFFECT_SHOW_KIND.Freeze, Show("Effect_Freeze"), zombie.transform, HP(zombie), zombie, 1f, 0f, 0f);
		Assert.False(effect.isFlame || effect.flameEffectShow.setObj.activeSelf);

		Engine.Run(0.3f);
		level.Pause();
		Engine.Run(2f);
		level.Resume();
		Engine.Run(0.5f);
		Assert.True(zombie.isFreeze);
		Engine.Run(0.6f);
		Assert.False(zombie.isFreeze);
		Assert.Equal(100f, HP(zombie).getHP());
	}

	[Fact]
	public void ABoltLeapsFromItsTargetToTheNearestEnemyOnScreenStrikesAndHoldsItThenHides()
	{
		EnemyTests.Level level = Level();
		AI_ZOMBIE_BASE[] z = Zombies(new Vector3(0f, 0f, 4f), new Vector3(0f, 0f, -1.5f), new Vector3(4f, 0f, 8f));
		Lightning bolt = Bolt();
		bolt.gameObject.SetActive(true);
		Renderer particles = bolt.GetComponent<ParticleRenderer>();
		bolt.setDate(2f, 10f, 10f);
		bolt.init();
		bolt.setTarget(z[0].transform);

		// The one behind the camera is nearer, but not on screen.
		Assert.Same(z[2].transform, bolt.nextTarget);
		Assert.Equal(new[] { 100f, 100f, 90f }, z.Select(e => HP(e).getHP()));
		Assert.True(z[2].isLightning && z[2].GetComponent<ControlEffect>().isLightning);
		Assert.Equal(new[] { "showHitEffect Lightning" }, level.calls);
		Vector3 held = z[2].transform.position, walking = z[0].transform.position;
		Engine.Run(0.3f);
		Assert.True(particles.enabled);
		Assert.Same(z[2].transform, bolt.target);
		Engine.Run(0.2f);
		Assert.False(particles.enabled);
		Engine.Run(0.5f);
		Assert.Equal(held, z[2].transform.position);
		Assert.NotEqual(walking, z[0].transform.position);
	}

	[Fact]
	public void ALightningBlastSendsABoltFromItsCentreToTheEnemyItShocks()
	{
		Level();
		AI_ZOMBIE_BASE zombie = Zombies(new Vector3(0f, 0f, 10f))[0];
		Boom_Remover blast = ((GameObject)Object.Instantiate(Resources.Load("Prefab/particles/WeaponEffect/explosion_grenade"))).GetComponent<Boom_Remover>();
		blast.transform.position = new Vector3(0f, 0f, 9f);
		blast.setBombKind(BOOMKIND.Lightning);
		blast.SetbombEnemyDamage(20f);
		Engine.Step();

		Lightning bolt = GameObject.Find("Tag_Lightning(Clone)").GetComponent<Lightning>();
		Assert.True(bolt.GetComponent<ParticleRenderer>().enabled);
		Assert.Equal((new Vector3(0f, 0f, 9f), zombie.transform.position), (bolt.tweenP.from, bolt.tweenP.to));
		Assert.True(zombie.isLightning);
		// The blast's hit, then the shock's.
		Assert.Equal(60f, HP(zombie).getHP());
		Engine.Run(0.4f);
		Assert.False(bolt.GetComponent<ParticleRenderer>().enabled);
	}

	[Fact]
	public void TheGodModeShieldGrowsInStepsItsTextureAndShrinksAway()
	{
		GameObject shield = new GameObject("GodMode");
		Renderer look = shield.AddComponent<MeshRenderer>();
		look.sharedMaterial = new Material(Shader.Find("Particles/Additive"));
		OnOffEffect effect = shield.AddComponent<OnOffEffect>();
		Engine.Step();

		// As the level switches god mode on and off.
		effect.setOnOffEffect(_value: true);
		Engine.Run(0.1f);
		Assert.InRange(shield.transform.localScale.x, 0.4f, 0.6f);
		Engine.Run(0.2f);
		Assert.Equal(Vector3.one, shield.transform.localScale);
		Assert.Equal(effect.upColor, look.sharedMaterial.GetColor("_TintColor"));
		Engine.Run(0.25f);
		Assert.Equal(new Vector2(0f, 0.25f), look.sharedMaterial.mainTextureOffset);
		effect.setOnOffEffect(_value: false);
		Engine.Run(0.3f);
		Assert.False(shield.activeSelf);
		Assert.Equal(effect.downColor, look.sharedMaterial.GetColor("_TintColor"));
	}

	/// <summary>A juice slot as the level's screen holds it: a hidden sprite whose fade hides it again.</summary>
	static GameObject Slot(FruitJuice juice)
	{
		GameObject go = new GameObject("juice");
		go.AddComponent<UISprite>().depth = 10;
		go.AddComponent<TweenPosition>();
		TweenAlpha fade = go.AddComponent<TweenAlpha>();
		fade.from = 1f;
		fade.to = 0f;
		EventDelegate.Add(fade.onFinished, () => juice.closeObject(go), false);
		go.SetActive(false);
		return go;
	}

	[Fact]
	public void AWatermelonThatHitsThePlayerSplashesItsJuiceOnTheScreenThatFades()
	{
		EnemyTests.Level level = EnemyTests.Player();
		FruitJuice juice = level.juiceScript = new GameObject("FruitJuice").AddComponent<FruitJuice>();
		juice.fruitJuiceObj = new[] { Slot(juice), Slot(juice) };
		GameObject melon = new GameObject("watermelon") { tag = "Tag_FruitRed" };
		Grenade_Remover thrown = melon.AddComponent<Grenade_Remover>();
		thrown.removeKind = RemoveKind.Watermelon;
		thrown.IsOnlyHitPlayer = true;
		thrown.OpenBombEffect = false;
		thrown.bombDamage = 6f;
		thrown.removeTime = 0.5f;

		Engine.Run(0.6f);
		Assert.Equal(new[] { "applyDamage 6" }, level.calls);
		GameObject splash = juice.fruitJuiceObj.Single(s => s.activeSelf);
		UISprite sprite = splash.GetComponent<UISprite>();
		Assert.Matches("^juice_r[123]$", sprite.spriteName);
		Assert.Equal(11, sprite.depth);
		Engine.Run(0.5f);
		Assert.InRange(sprite.alpha, 0.3f, 0.7f);
		Engine.Run(0.6f);
		Assert.False(splash.activeSelf);
		Assert.Equal(10, sprite.depth);
	}
}
