using System.Linq;
using UnityEngine;
using Xunit;

public class EffectTests : GameTest
{
	const float HP = 10000f;

	/// <summary>The level with the items bought, played, its first zombie out (of HP, so that it outlives the blasts
	/// and burns).</summary>
	GameControlZombie PlayWith(params GameItems[] items)
	{
		SetKind(27, (int)HP);
		Buy(items);
		GameControlZombie level = Level();
		Play(level);
		Await(1);
		return level;
	}

	/// <summary>The item slot's button, then a touch on the zombie, and the grenade's flight until its blast.</summary>
	static void Throw(GameControlZombie level, string slot, ModelHP zombie)
	{
		Press(level, slot);
		Shoot(zombie.transform.position + Vector3.up);
		Bomb grenade = Object.FindObjectOfType<Bomb>();
		Assert.True(Engine.RunUntil(() => grenade == null, 1.5f));
		Engine.Step();
	}

	[Theory]
	[InlineData(GameItems.FireGrenade)]
	[InlineData(GameItems.IceGrenade)]
	[InlineData(GameItems.LightningGrenade)]
	public void AFireGrenadeBurnsAnIceGrenadeFreezesAndALightningGrenadeSendsItsBolt(GameItems item)
	{
		GameControlZombie level = PlayWith(item);
		ModelHP zombie = Zombies()[0];
		AI_Base ai = zombie.GetComponent<AI_Base>();
		Throw(level, "Item0", zombie);
		ControlEffect effect = zombie.GetComponent<ControlEffect>();
		float hp = zombie.hp, z = zombie.transform.position.z;
		switch (item)
		{
		case GameItems.FireGrenade:
			// The burn shows its flames on the zombie and hurts it over the effect's time, then ends.
			Assert.True(effect.isFlame);
			Assert.Same(zombie.transform, effect.flameEffectShow.transform.parent);
			Assert.True(effect.flameEffectShow.setObj.activeInHierarchy);
			Assert.Equal(1, Mission(MissionData.LEVEL_M_EVENT_FLAME_GRENADE));
			Engine.Run(1f);
			Assert.True(zombie.hp < hp);
			Assert.True(Engine.RunUntil(() => !effect.isFlame, 3f));
			Assert.False(effect.flameEffectShow.setObj.activeSelf);
			hp = zombie.hp;
			Engine.Run(1f);
			Assert.Equal(hp, zombie.hp);
			break;
		case GameItems.IceGrenade:
			// The zombie holds still in the ice until it thaws, and then walks on.
			Assert.True(effect.isFreeze && ai.isFreeze);
			Assert.True(effect.freezeEffectShow.setObj.activeInHierarchy);
			Assert.Equal(1, Mission(MissionData.LEVEL_M_EVENT_FREEZE_GRENADE));
			Engine.Run(1f);
			Assert.Equal(z, zombie.transform.position.z);
			Assert.Equal(0f, zombie.GetComponent<ModelAnimation>().speed);
			Assert.True(Engine.RunUntil(() => !ai.isFreeze, 5f));
			Engine.Run(0.5f);
			Assert.True(zombie.transform.position.z < z);
			break;
		case GameItems.LightningGrenade:
			// The bolt strikes from the blast and the zombie is shocked still.
			Lightning bolt = GameObject.Find("Tag_Lightning(Clone)").GetComponent<Lightning>();
			Assert.True(bolt.GetComponent<ParticleRenderer>().enabled);
			Assert.True(ai.isLightning && effect.isLightning);
			Assert.Equal(1, Mission(MissionData.LEVEL_M_EVENT_LIGHTNING_GRENADE));
			Engine.Run(0.5f);
			Assert.False(bolt.GetComponent<ParticleRenderer>().enabled);
			Assert.Equal(z, zombie.transform.position.z);
			Assert.True(Engine.RunUntil(() => !ai.isLightning, 3f));
			break;
		}
	}

	[Fact]
	public void AThrownGrenadeThatHitsSomethingFallsAndOneWithNoBlastOfItsKindStillGoesOff()
	{
		GameControlZombie level = PlayWith(GameItems.FireGrenade);
		ModelHP zombie = Zombies()[0];
		Press(level, "Item0");
		Shoot(zombie.transform.position + Vector3.up);
		// On its way it hits the zombie, as the physics tells it: it leaves its path and falls.
		Grenade_Remover thrown = Object.FindObjectOfType<Grenade_Remover>();
		thrown.OnCollisionEnter(new Collision { collider = zombie.GetComponent<Collider>() });
		Assert.True(thrown.GetComponent<Rigidbody>().useGravity);

		// An ice grenade with no blast set goes off on time and is gone.
		GameObject ice = new GameObject("grenade_ice");
		ice.SetActive(false);
		ice.AddComponent<Grenade_Remover>().boomKind = BOOMKIND.Freeze;
		ice.SetActive(true);
		Engine.Run(3.1f);
		Assert.True(ice == null);
	}

	[Fact]
	public void TheLevelsPauseKeepsAFreezesTimeAndANewEffectEndsTheBurn()
	{
		GameControlZombie level = PlayWith(GameItems.FireGrenade, GameItems.IceGrenade);
		ModelHP zombie = Zombies()[0];
		Throw(level, "Item0", zombie);
		ControlEffect effect = zombie.GetComponent<ControlEffect>();
		Throw(level, "Item1", zombie);
		Assert.False(effect.isFlame || effect.flameEffectShow.setObj.activeSelf);
		Assert.True(effect.isFreeze);

		Engine.Run(0.3f);
		Press(level, "Pause");
		Assert.Equal(0f, Time.timeScale);
		Engine.Run(5f);
		Click(level.gamePauseHandler.pausePanel, "Resume");
		Engine.Run(0.5f);
		Assert.True(effect.isFreeze);
		Assert.True(Engine.RunUntil(() => !effect.isFreeze, 4f));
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
}
