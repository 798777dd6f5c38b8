/*
 * Drives the game's character components through stub engine frames: the Animator wrapper's state
 * bools and its reload lock on firing, the legacy Animation wrapper, ragdoll slimming, body skins,
 * held and thrown weapons, eaten objects, and NGUI and world-text effects that rise, fade and are
 * destroyed. Character and Zombie build bodies as the game's prefabs hold them. Engine.Step and
 * Engine.Run advance simulated time, so each timed assertion follows from the seconds run before
 * it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class AnimationTests : GameTest
{
	/// <summary>An NPC as LevelData.LoadModelPrefab sets one up: Animator, body and ModelAnimator, its data set and controller.</summary>
	static ModelBodyAnimator Character()
	{
		// Assault chooses both the animator data set passed to SetModelIndex and the controller
		// path loaded below.
		int animatorIdx = AnimatorData.Assault;
		GameObject go = new GameObject("character_01");
		go.AddComponent<Animator>();
		ModelBodyAnimator body = go.AddComponent<ModelBodyAnimator>();
		go.AddComponent<ModelAnimator>();
		body.SetModelIndex(0, 0, animatorIdx);
		RuntimeAnimatorController controller = Resources.Load<RuntimeAnimatorController>(AnimatorData.getAnimatorControllerPath(animatorIdx, go.name));
		// Gives the controller three layers; the reload test later plays states on layer 1.
		controller.layerCount = 3;
		body.setAnimatorController(controller);
		return body;
	}

	/// <summary>
	/// Tests compare these with Assert.Same, so they rely on repeated loads of one path returning
	/// one object.
	/// </summary>
	static Material Mat(string name) => Resources.Load<Material>("Materials/" + name);

	[Fact]
	public void ModelAnimatorSetsTheStatesAndHoldsFireAndGrenadeUntilTheReloadEnds()
	{
		ModelAnimator model = Character().GetComponent<ModelAnimator>();
		Animator animator = model.GetComponent<Animator>();
		Engine.Step();

		model.Play("Run");
		model.SetSpeed(0.5f);
		model.SetReloadSpeed(0.5f);
		Assert.True(animator.GetBool("Run"));
		Assert.Equal(0.5f, animator.speed);
		Assert.Equal(0.5f, animator.GetFloat("Reload Speed"));

		model.Play("Shot");
		Assert.True(animator.GetBool("Shot"));
		// Shot is cleared within 0.05 s and, unlike Reload below, leaves firing allowed.
		Engine.Run(0.05f);
		Assert.False(animator.GetBool("Shot"));
		Assert.True(model.getCanFire());

		model.Play("Reload");
		Assert.False(model.getCanFire());
		Assert.False(model.getCanThrowGrenade());
		// The test moves layer 1 through the reload and load states itself; 1.5 s on, firing is
		// still held, and RunUntil must see it allowed within 2 s more, with Run still set
		// afterwards.
		animator.Play("Reload Load.Reload", 1);
		Engine.Run(1f);
		animator.Play("Reload Load.Load", 1);
		Engine.Run(0.5f);
		Assert.False(model.getCanFire());
		Assert.True(Engine.RunUntil(model.getCanFire, 2f));
		Assert.True(model.getCanThrowGrenade());
		Assert.True(animator.GetBool("Run"));
	}

	[Fact]
	public void AMoveIsClosedOnlyByTheActionsItNames()
	{
		ModelAnimator model = Character().GetComponent<ModelAnimator>();
		Animator animator = model.GetComponent<Animator>();
		Engine.Step();

		model.Play("Run");
		model.Play("Shot");
		Engine.Run(0.1f);
		// A Shot does not end the Run it was played over, but Aim does, one frame later.
		Assert.True(animator.GetBool("Run"));
		model.Play("Aim");
		Engine.Step();
		Assert.False(animator.GetBool("Run"));
		Assert.True(animator.GetBool("Aim"));
	}

	[Fact]
	public void LegacyModelAnimationPlaysItsClipTableWithItsWrapModes()
	{
		GameObject zombie = new GameObject("zombie_01");
		Animation animation = zombie.AddComponent<Animation>();
		// Each clip of the Zombie_Move table is added under its own name, and the model gets the
		// same table, so its names match the Animation's clips.
		foreach (MyAnimation clip in AnimationData.getAnimationData(AnimationData.Zombie_Move))
			animation.AddClip(Resources.Load<AnimationClip>("Animations/" + clip.clipName), clip.clipName);
		ModelAnimation model = zombie.AddComponent<ModelAnimation>();
		model.initAnimationData(AnimationData.getAnimationData(AnimationData.Zombie_Move), AnimationData.Zombie_Move);
		Engine.Step();

		model.Play("Run1");
		Engine.Step();
		Assert.True(animation.IsPlaying("Run1"));
		Assert.Equal(WrapMode.Loop, animation["Run1"].wrapMode);

		model.Play("Attack");
		Engine.Run(0.2f);
		Assert.True(model.getPlaying());
		Assert.Equal(WrapMode.Once, animation["Attack"].wrapMode);
		Assert.Equal(2, animation["Attack"].layer);
		// Attack plays once on layer 2; 1.4 s after it began it has ended and the model is back on
		// the looping Run1.
		Engine.Run(1.2f);
		Assert.False(animation.IsPlaying("Attack"));
		Assert.False(model.getPlaying());
		Assert.True(animation.IsPlaying("Run1"));

		// A clip this model lacks, then one it has, in the same slot.
		model.Play("Jump1");
		model.Play("Attack");
		Engine.Step();
		// The unknown Jump1 does not stop the Attack asked for right after it.
		Assert.True(animation.IsPlaying("Attack"));
	}

	[Fact]
	public void ASlimmedRagdollKeepsOnlyTheBodiesLeft()
	{
		GameObject dead = new GameObject("zombie_01");
		ModelDead body = dead.AddComponent<ModelDead>();
		// Eleven bones; after lowEffectSet and one frame, seven remain with no null left in the
		// array.
		body.ragdollRigidbody = Enumerable.Range(0, 11).Select(i => Child("bone" + i, dead).AddComponent<Rigidbody>()).ToArray();
		body.lowEffectSet();
		Engine.Step();
		Assert.Equal(7, body.ragdollRigidbody.Length);
		Assert.DoesNotContain(body.ragdollRigidbody, rb => rb == null);
	}

	/// <summary>A zombie as its prefab holds it: head and hand dummies, two skins sharing one head part.</summary>
	static ModelBodyAnimator Zombie()
	{
		// Both skins share one head object and neck dummy; the head starts inactive and outside
		// the body, so a test can see it moved under the neck.
		ModelBodyAnimator body = new GameObject("zombie_01").AddComponent<ModelBodyAnimator>();
		Transform neck = Child("Bip001 Head", body.gameObject).transform;
		body.rHandObj.weaponObj.dummy = Child("Bip001 R Hand", body.gameObject).transform;
		body.lHandObj.weaponObj.dummy = Child("Bip001 L Hand", body.gameObject).transform;
		GameObject head = new GameObject("Head_zombie01");
		head.AddComponent<MeshRenderer>();
		head.SetActive(false);
		body.modelObj = new MyModels[2];
		for (int i = 0; i < 2; i++)
		{
			GameObject mesh = Child("body" + i, body.gameObject);
			mesh.AddComponent<SkinnedMeshRenderer>();
			body.modelObj[i] = new MyModels
			{
				obj = new[] { new MyModel { dummy = neck, go = head } },
				bodyRender = mesh,
				bodyMaterials = new[] { Mat("body" + i + "_0"), Mat("body" + i + "_1") },
				headMaterials = new[] { Mat("head" + i + "_0"), Mat("head" + i + "_1") },
				equipMaterials = new Material[0],
			};
		}
		return body;
	}

	[Fact]
	public void BodyShowsItsSkinAndItsWeaponCallsReachTheWeapons()
	{
		ModelBodyAnimator body = Zombie();
		Transform neck = body.transform.Find("Bip001 Head"), rHand = body.rHandObj.weaponObj.dummy, lHand = body.lHandObj.weaponObj.dummy;
		// Skin 1 with material slot 1: the asserts expect body1_1 on modelObj[1] and head1_1 on
		// the shared head.
		body.SetModelIndex(1, 1, AnimatorData.Empty);
		body.SetWeaponName("prefab/weapons/", LevelData.EQUIPLIST[LevelData.EQUIPMENT_SHIELD], LevelData.EQUIPLIST[LevelData.EQUIPMENT_WATERMELON]);
		Engine.Step();

		Assert.Same(Mat("body1_1"), body.modelObj[1].bodyRender.renderer.sharedMaterial);
		Assert.Same(neck, body.headObj.transform.parent);
		Assert.Same(Mat("head1_1"), body.headObj.renderer.sharedMaterial);
		// getWeaponGO lists the right-hand weapon before the left, each under its hand dummy.
		Assert.Equal(new[] { rHand, lHand }, System.Array.ConvertAll(body.getWeaponGO(), go => go.transform.parent));
		ModelWeaponBase shield = rHand.GetComponentInChildren<ModelWeaponBase>();
		Assert.Same(body, shield.modelBodyScript);
		// A held shield's collider is off; weaponOutDown below drops it, detached and with its
		// collider back on.
		Assert.False(shield.collider.enabled);

		Transform player = new GameObject("Player").transform;
		body.weaponSetTarget(player);
		Assert.Same(player, shield.target);
		bool shieldBroken = false;
		// With 30 HP, the first 20 damage leaves 10 and the callback waits; the second 20 takes it
		// below zero and the callback runs.
		body.setWeaponHP(30f, () => shieldBroken = true);
		shield.GetComponent<RemoverBase>().applyDamage(20f);
		Assert.False(shieldBroken);
		shield.GetComponent<RemoverBase>().applyDamage(20f);
		Assert.True(shieldBroken);

		body.weaponOutDown();
		Assert.Null(shield.transform.parent);
		Assert.True(shield.collider.enabled);
		Assert.Empty(body.getWeaponGO());
	}

	[Fact]
	public void AReadiedGrenadeLosesOnlyItsPinWhenThrownLobbedOrDropped()
	{
		ModelBodyAnimator body = Zombie();
		Engine.Step();
		body.SetWeaponName("prefab/weapons/", "weapon_m67", "weapon_m67");
		// Both hands take the same grenade weapon; each hand's pin child is its safeObject, and
		// each throw template carries its own Pin and Fuse.
		ModelWeaponGrenade[] hands = System.Array.ConvertAll(body.getWeaponGO(), go => go.GetComponent<ModelWeaponGrenade>());
		GameObject Grenade(string name) { GameObject go = new GameObject(name); Child("Pin", go); Child("Fuse", go); return go; }
		foreach (ModelWeaponGrenade hand in hands)
			hand.safeObject = Child("Pin", hand.gameObject);
		// The right hand fires from a point of its own, with a muzzle flash.
		hands[0].goGunFire = new GameObject("Flash");
		hands[0].dummyGunFireOther = new[] { Child("Muzzle", hands[0].gameObject).transform };
		hands[0].outGrenadeObject = Grenade("Tweened");
		hands[1].outGrenadeObject = Grenade("Lobbed");
		body.weaponSetTarget(new GameObject("Player").transform);
		Engine.Step();

		// The right hand throws through weaponFireR and the left is fired directly; then the left
		// template is swapped, so the drop at weaponOutDown leaves a clone with a third name.
		body.weaponReadyFire();
		body.weaponFireR();
		body.weaponFireR();
		hands[1].Fire(15, Vector3.forward * 10f, false, null, 15);
		hands[1].outGrenadeObject = Grenade("Dropped");
		body.weaponOutDown();
		Engine.Step();
		foreach (string thrown in new[] { "Tweened(Clone)", "Lobbed(Clone)", "Dropped(Clone)" })
			Assert.Equal(new[] { "Fuse" }, GameObject.Find(thrown).GetComponentsInChildren<Transform>().Skip(1).Select(t => t.name));
	}

	[Fact]
	public void ACopyOfABuiltBodyKeepsOneHeadAndHoldsItsOwnWeapons()
	{
		ModelBodyAnimator template = Zombie();
		template.SetWeaponName("prefab/weapons/", LevelData.EQUIPLIST[LevelData.EQUIPMENT_SHIELD]);
		Engine.Step();

		ModelBodyAnimator copy = Object.Instantiate(template);
		Engine.Step();
		// After a frame, the copy's neck holds a single head renderer, inactive ones counted, and
		// setting the copy's target leaves the template's weapon untouched.
		Assert.Single(copy.transform.Find("Bip001 Head").GetComponentsInChildren<MeshRenderer>(true));
		Transform player = new GameObject("Player").transform;
		copy.weaponSetTarget(player);
		Assert.Same(player, copy.rHandObj.dynamicWeaponObj.GetComponent<ModelWeaponBase>().target);
		Assert.Null(template.rHandObj.dynamicWeaponObj.GetComponent<ModelWeaponBase>().target);
	}

	[Fact]
	public void AnEatenObjectSitsInTheHandUntilItIsHidden()
	{
		ModelBodyAnimator body = Zombie();
		Transform rHand = body.rHandObj.weaponObj.dummy;
		Engine.Step();

		// Only the right hand is named, so the clone sits under the right dummy and lEatObj stays
		// null; hiding then deactivates the clone.
		body.setEatObject("watermelon_R", string.Empty);
		Assert.Equal("watermelon_R(Clone)", body.rEatObj.name);
		Assert.Same(rHand, body.rEatObj.transform.parent);
		Assert.Null(body.lEatObj);
		body.setShowEatObject(false);
		Assert.False(body.rEatObj.activeSelf);
	}

	[Fact]
	public void FloatingLabelsRiseFromTheirPointWithTheirOffsetFadeAndGo()
	{
		// The main camera at z = -10 puts the world point in front of it; the UI camera's
		// orthographic size of 360 is half the stub screen's 720-pixel height.
		GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		camera.transform.position = new Vector3(0f, 1f, -10f);
		GameObject uiRoot = new GameObject("UI Root");
		Camera nguiCamera = uiRoot.AddComponent<Camera>();
		nguiCamera.orthographic = true;
		nguiCamera.orthographicSize = 360f;
		GameObject template = Child("gui_hitCombo", uiRoot);
		template.SetActive(false);
		template.AddComponent<UILabel>();
		template.AddComponent<AnimatedNGUIObject>().nguiCamera = nguiCamera;

		// As GameControlZombie.showComboBonus stacks its rows over an enemy.
		UILabel[] rows = new UILabel[2];
		for (int i = 0; i < 2; i++)
		{
			rows[i] = Object.Instantiate(template.GetComponent<UILabel>());
			rows[i].transform.parent = template.transform.parent;
			rows[i].gameObject.SetActive(true);
			// Offsets are -20 for row 0 and -20 + 22 = 2 for row 1, so the rows sit 22 units
			// apart; the point at x = 2 lies right of the camera, giving a positive x.
			rows[i].GetComponent<AnimatedNGUIObject>().setPosition(new Vector3(2f, 1f, 0f), new Vector2(0f, -20 + 22 * i));
		}
		Vector3 start = rows[0].transform.localPosition;
		Assert.Equal(22f, rows[1].transform.localPosition.y - start.y, 3);
		Assert.True(start.x > 0f);

		// After 1 s row 0 has risen 12.5 units and is still opaque; it is fading by 1.6 s and
		// destroyed by 2.1 s.
		Engine.Run(1f);
		Assert.Equal(start.y + 12.5f, rows[0].transform.localPosition.y, 1);
		Assert.True(rows[0].color.a >= 1f);
		Engine.Run(0.6f);
		Assert.True(rows[0].color.a < 1f);
		Engine.Run(0.5f);
		// Compared with == because a destroyed Unity object equals null only through Unity's
		// overloaded equality.
		Assert.True(rows[0] == null);
	}

	[Fact]
	public void FilledSpriteFillsOnceInStepsAndHidesOrLoops()
	{
		GameObject once = new GameObject("Reload");
		once.SetActive(false);
		once.AddComponent<UISprite>().type = UISprite.Type.Filled;
		AnimatedFilledUISprite filled = once.AddComponent<AnimatedFilledUISprite>();
		filled.animationStep = filled.animationTotalStep = 4;
		filled.framesPerSecond = 2f;
		once.SetActive(true);
		// Four steps at 2 frames a second make each step 0.5 s: the first frame shows 0.25, 1.1 s
		// later two more steps give 0.75, and within the next second it completes and hides
		// itself.
		Engine.Step();
		Assert.Equal(0.25f, once.GetComponent<UISprite>().fillAmount);
		Engine.Run(1.1f);
		Assert.Equal(0.75f, once.GetComponent<UISprite>().fillAmount);
		Engine.Run(1f);
		Assert.False(once.activeSelf);

		once.SetActive(true);
		// Looping keeps the sprite active, and over 60 frames the fill takes exactly the four step
		// values.
		filled.animateLoop(4f);
		HashSet<float> fills = new HashSet<float>();
		for (int i = 0; i < 60; i++)
		{
			Engine.Step();
			fills.Add(once.GetComponent<UISprite>().fillAmount);
		}
		Assert.Equal(new[] { 0.25f, 0.5f, 0.75f, 1f }, fills.OrderBy(f => f));
		Assert.True(once.activeSelf);
	}

	[Fact]
	public void TextInTheWorldRisesFadesAndGoes()
	{
		GameObject text = new GameObject("ComboText");
		text.SetActive(false);
		text.AddComponent<MeshRenderer>();
		Animated3DText rising = text.AddComponent<Animated3DText>();
		rising.targetTransform = new GameObject("Zombie").transform;
		rising.targetTransform.position = new Vector3(1f, 2f, 3f);
		text.SetActive(true);

		// The target is at y = 2; after 1 s the text sits at about 2.125, and 1.1 s later it is
		// destroyed.
		Engine.Run(1f);
		Assert.Equal(2.125f, text.transform.position.y, 2);
		Assert.Equal(1.5f, text.renderer.material.color.a, 1);
		Engine.Run(1.1f);
		Assert.True(text == null);
	}

	[Fact]
	public void AButtonPlaysTheItemsOfItsGroup()
	{
		GameObject group = new GameObject("ShopPanel");
		string[] clips = { "slide_in", "", "pop" };
		// Three items, the middle one with an empty clip name; includeChildren sends PlayAnimation
		// to every item, and only the other two start playing.
		foreach (string clip in clips)
		{
			GameObject item = Child("Item", group);
			Animation animation = item.AddComponent<Animation>();
			animation.AddClip(Resources.Load<AnimationClip>("Animations/" + clip), clip);
			item.AddComponent<PlayAnimationItem>().playAnimation = clip;
		}
		GameObject button = new GameObject("Button");
		UIButtonMessage message = button.AddComponent<UIButtonMessage>();
		message.target = group;
		message.functionName = "PlayAnimation";
		message.includeChildren = true;

		UICamera.Notify(button, "OnClick", null);
		Assert.Equal(new[] { true, false, true }, System.Array.ConvertAll(group.GetComponentsInChildren<Animation>(), a => a.isPlaying));
	}
}
