/*
 * Exercises the debug and demo screens through the engine harness, and each test builds its
 * objects in code and then advances frames. Helpers stand in for prefabs and scene objects.
 * Character builds an assault character, InScene sets a component's fields while its object is
 * inactive, and Prefab and Avatar make one-component templates. Assertions read positions, GUI
 * buttons, animator parameters and play state after fixed spans of time, so their numbers follow
 * from each screen's timings.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The debug, test and demo screens: weapon buttons, animator keys, the character loader, score bursts, the fps readout and the LeanTween demos.</summary>
public class DebugTests : GameTest
{
	/// <summary>A character as its prefab holds it: the Animator with its controller, the body with its hand dummies, ModelAnimator.</summary>
	static ModelBodyAnimator Character()
	{
		GameObject go = new GameObject("character_01_assault");
		Animator animator = go.AddComponent<Animator>();
		// The controller path comes from AnimatorData for the assault index; three layers give
		// KYTest the layer 2 whose weight it sets.
		animator.runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>(AnimatorData.getAnimatorControllerPath(AnimatorData.Assault));
		animator.runtimeAnimatorController.layerCount = 3;
		ModelBodyAnimator body = go.AddComponent<ModelBodyAnimator>();
		// The hand dummies are where the loader parents the weapons it creates, as the loader test
		// checks.
		body.rHandObj.weaponObj.dummy = Child("Bip001 R Hand", go).transform;
		body.lHandObj.weaponObj.dummy = Child("Bip001 L Hand", go).transform;
		go.AddComponent<ModelAnimator>();
		return body;
	}

	/// <summary>A component whose fields are set before it wakes, as a scene holds it.</summary>
	static T InScene<T>(string name, Action<T> setup) where T : Component
	{
		GameObject go = new GameObject(name);
		// Deactivating first holds back Awake and OnEnable until SetActive(true), after setup has
		// run.
		go.SetActive(false);
		T c = go.AddComponent<T>();
		setup(c);
		go.SetActive(true);
		return c;
	}

	/// <summary>
	/// A bare UIPanel to which the score and demo screens add their widgets.
	/// </summary>
	static UIPanel Panel() => new GameObject("Panel").AddComponent<UIPanel>();

	static GameObject Prefab<T>(string name) where T : Component
	{
		GameObject go = new GameObject(name);
		go.AddComponent<T>();
		return go;
	}

	[Fact]
	public void TheCharacterLoaderSetsUpTheCharacterAndItsWeapons()
	{
		ModelBodyAnimator body = Character();
		Transform target = new GameObject("Target").transform;
		InScene<TestLoadCharacterAnimator>("Loader", l =>
		{
			l.saveCharacterObj = body.gameObject;
			l.animatorIdx = AnimatorData.Assault;
			// Right index 4 loads weapon_shield, and left index 0 also loads a weapon; both end up
			// under their hand dummies.
			l.weaponNameIdxRight = 4;
			l.weaponNameIdxLeft = 0;
			l.isPlayer = true;
			l.target = target;
		});
		Engine.Step();

		ModelAnimator model = body.GetComponent<ModelAnimator>();
		Assert.True(body.isPlayer);
		Assert.Equal(AnimatorData.Assault, model.animatorDataIdx);
		Assert.True(model.onGUIDebug);
		Assert.Equal("weapon_shield(Clone)", body.rHandObj.dynamicWeaponObj.name);
		Assert.Same(body.rHandObj.weaponObj.dummy, body.rHandObj.dynamicWeaponObj.transform.parent);
		Assert.Same(body.lHandObj.weaponObj.dummy, body.lHandObj.dynamicWeaponObj.transform.parent);
		// No GUITest is added, because isUseGUITest is left off.
		Assert.Null(body.GetComponent<GUITest>());

		// A character without ModelAnimator is loaded with no look-at.
		GameObject plain = new GameObject("character_01_pistol");
		// A body without ModelAnimator must still load; the test passes if the Step completes.
		plain.AddComponent<ModelBodyAnimator>();
		InScene<TestLoadCharacterAnimator>("Loader", l => { l.saveCharacterObj = plain; l.target = target; });
		Engine.Step();
	}

	[Fact]
	public void TheWeaponTestButtonsReachTheBodysWeapons()
	{
		ModelBodyAnimator body = Character();
		TestLoadCharacterAnimator loader = InScene<TestLoadCharacterAnimator>("Loader", l =>
		{
			l.saveCharacterObj = body.gameObject;
			l.weaponNameIdxRight = 4;
			// isUseGUITest puts the five weapon buttons on screen after one frame.
			l.isUseGUITest = true;
		});
		Engine.Step();
		Assert.Equal(new[] { "Weapon Add Bullet", "Weapon Set Target", "Weapon Fire L", "Weapon Fire R", "Weapon Fire All" }, Engine.GUIButtons);

		// A click is handled on the next frame, hence the Step; Set Target aims the right weapon
		// at the loader's own transform.
		Engine.ClickGUI("Weapon Set Target");
		Engine.Step();
		Assert.Same(loader.transform, body.rHandObj.dynamicWeaponObj.GetComponent<ModelWeaponBase>().target);
	}

	[Fact]
	public void AnimatorTestKeysSetTheParametersWhileHeld()
	{
		ModelBodyAnimator body = Character();
		Animator animator = body.GetComponent<Animator>();
		KYTest keys = body.gameObject.AddComponent<KYTest>();
		Engine.Step();
		// KYTest sets the weight of layer 2 to 1 on its first frame.
		Assert.Equal(1f, animator.GetLayerWeight(2));

		Engine.PressKey(KeyCode.Space);
		Engine.PressKey(KeyCode.UpArrow);
		Engine.Step();
		Assert.True(animator.GetBool("Shot"));
		Assert.True(animator.GetBool("Run"));
		// Run clears when its key is released, while Shot, whose key is still down, stays set.
		Engine.ReleaseKey(KeyCode.UpArrow);
		Engine.Step();
		Assert.False(animator.GetBool("Run"));
		Assert.True(animator.GetBool("Shot"));

		// Through ModelAnimator a key plays the move.
		keys.testUseModelAnimator = true;
		keys.modelAnimator = body.GetComponent<ModelAnimator>();
		// SetModelIndex gives ModelAnimator its assault data, so the R key plays the reload move.
		body.SetModelIndex(0, 0, AnimatorData.Assault);
		Engine.PressKey(KeyCode.R);
		Engine.Step();
		Assert.True(animator.GetBool("Reload"));
	}

	[Fact]
	public void AnimationTestKeysCrossFadeTheirClipsWithTheirSettings()
	{
		GameObject model = new GameObject("Model");
		Animation animation = model.AddComponent<Animation>();
		Transform spine = Child("Bip001 Spine", model).transform;
		MyTestAnimation[] entries = new MyTestAnimation[2];
		// Entry i loads clipi and sits on layer i.
		for (int i = 0; i < 2; i++)
		{
			AnimationClip clip = Resources.Load<AnimationClip>("Animations/clip" + i);
			animation.AddClip(clip, clip.name);
			entries[i] = new MyTestAnimation { clip = clip, layer = i, tfs = new Transform[0], tfsSave = new Transform[0] };
		}
		// Entry 1 loops, mixes and lists the spine, which TestAnimation copies into tfsSave.
		entries[1].wrapMode = WrapMode.Loop;
		entries[1].addMixing = true;
		entries[1].tfs = new[] { spine };
		model.AddComponent<TestAnimation>().testAni = entries;
		// After 1.1 s, clip0 is not playing while the looping clip1 is.
		Engine.Run(1.1f);
		Assert.False(animation.IsPlaying("clip0"));
		Assert.True(animation.IsPlaying("clip1"));

		// A digit key marks its entry, which plays in the next frame.
		Engine.PressKey(KeyCode.Alpha0);
		// Two frames: the key is read in one and the entry plays in the next.
		Engine.Run(2f / 60f);
		Assert.True(animation.IsPlaying("clip0"));
		Assert.Equal(0, animation["clip0"].layer);
		Assert.Equal(WrapMode.Loop, animation["clip1"].wrapMode);
		Assert.Same(spine, entries[1].tfsSave[0]);
	}

	[Fact]
	public void ScoreBurstsJumpFadeAndGo()
	{
		UIPanel panel = Panel();
		TestScoreAnimation burst = panel.gameObject.AddComponent<TestScoreAnimation>();
		burst.panel = panel;
		burst.scorePrefab = Prefab<UILabel>("Score");
		burst.scoreCount = 3;
		// By 0.25 s all three labels exist; later checks keep these references and use Unity's ==
		// null to see when each is destroyed.
		Engine.Run(0.25f);
		UILabel[] labels = panel.GetComponentsInChildren<UILabel>();
		Assert.Equal(new[] { "score0", "score1", "score2" }, labels.Select(l => l.name));
		Assert.All(labels, l => Assert.StartsWith("+", l.text));

		Engine.Run(2f);
		// At 2.25 s the first label has risen to y 200 and is back at unit scale; by 4.55 s the
		// first and last labels are gone.
		Assert.Equal(200f, labels[0].transform.localPosition.y, 0);
		Assert.Equal(Vector3.one, labels[0].transform.localScale);
		Engine.Run(2.3f);
		Assert.True(labels[0] == null && labels[2] == null);
	}

	[Fact]
	public void ScoreLabelsFlyIntoTheTotalAndAddTheirValues()
	{
		UIPanel panel = Panel();
		UILabel total = Widget<UILabel>("Total", panel.gameObject);
		total.transform.localPosition = new Vector3(300f, 300f, 0f);
		TestScoreAnimation1 burst = panel.gameObject.AddComponent<TestScoreAnimation1>();
		burst.panel = panel;
		burst.scorePrefab = Prefab<UILabel>("Score");
		burst.scoreUI = total;
		burst.scoreCount = 2;
		// The total starts at 9999.
		Engine.Run(0.1f);
		Assert.Equal("9999", total.text);

		Engine.Run(0.25f);
		UILabel[] labels = panel.GetComponentsInChildren<UILabel>().Where(l => l != total).ToArray();
		// Each label's text is its value, summed now, before the labels are destroyed.
		int sum = labels.Sum(l => int.Parse(l.text));
		Engine.Run(2.4f);
		// At 2.75 s the first label is at the total's height of 300; one second later the labels
		// are gone and their values are in the total.
		Assert.Equal(300f, labels[0].transform.localPosition.y, 0);
		Engine.Run(1f);
		Assert.True(labels[1] == null);
		Assert.Equal((9999 + sum).ToString(), total.text);
	}

	[Fact]
	public void ScoreCharactersRiseAlongTheirCurveInARow()
	{
		UIPanel panel = Panel();
		TestScoreAnimation2 burst = panel.gameObject.AddComponent<TestScoreAnimation2>();
		burst.panel = panel;
		burst.scorePrefab = Prefab<UILabel>("Score");
		burst.scoreCount = 1;
		// No x offset, a 100 range in y, and a curve that rises to 1 at its middle and falls back
		// to 0.5 at its end.
		burst.scoreXOffset = 0;
		burst.scoreYOffset = new Vector2(100f, 100f);
		burst.useCurve = true;
		burst.scoreCurve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(0.5f, 1f), new Keyframe(1f, 0.5f));
		Engine.Run(0.25f);
		UILabel[] chars = panel.GetComponentsInChildren<UILabel>();
		Assert.Equal("+", chars[0].text);
		// Each character is its own label: '+' first, then at least three more.
		Assert.True(chars.Length >= 4);

		Engine.Run(1.05f);
		// At 1.3 s the first two characters stand 18 apart in x and the first is near 200 in y;
		// 0.8 s later it has come down to near 150 as the curve falls.
		Assert.Equal(new[] { 0f, 18f }, chars.Take(2).Select(c => Mathf.Round(c.transform.localPosition.x)));
		Assert.InRange(chars[0].transform.localPosition.y, 195f, 200f);
		Engine.Run(0.8f);
		Assert.InRange(chars[0].transform.localPosition.y, 150f, 155f);
		Engine.Run(0.5f);
		Assert.True(chars[0] == null);
	}

	[Fact]
	public void FpsReadoutAndModelCopyButtons()
	{
		GameObject model = new GameObject("Model");
		model.AddComponent<Animator>();
		model.transform.localPosition = new Vector3(1f, 0f, 0f);
		ShowFps fps = new GameObject("Fps").AddComponent<ShowFps>();
		fps.showFps = true;
		fps.GO = model;
		// A 0.02 s frame reads as 50 fps; the screen also sets the target frame rate to 300.
		Engine.Step(0.02f);
		Assert.Equal("Fps:50", fps.guiText.text);
		Assert.Equal(300, Application.targetFrameRate);
		Assert.Equal(new[] { "Add(0)", "animation:True" }, Engine.GUIButtons);

		// Each Add(n) makes a copy of the model further along x, and the button shows the copy
		// count; from the model at 1, the two copies land at 1.8 and 2.6.
		Engine.ClickGUI("Add(0)");
		Engine.Step();
		Engine.ClickGUI("Add(1)");
		Engine.Run(2f / 60f);
		GameObject[] copies = UnityEngine.Object.FindObjectsOfType<Animator>().Select(a => a.gameObject).Where(g => g != model).ToArray();
		Assert.Equal(new[] { 1.8f, 2.6f }, copies.Select(c => c.transform.localPosition.x).OrderBy(x => x));
		Assert.Equal(new[] { "Add(2)", "Del", "animation:True" }, Engine.GUIButtons);

		// The animation button turns off the model's Animator, and Del removes one copy, which
		// leaves the model and one copy.
		Engine.ClickGUI("animation:True");
		Engine.ClickGUI("Del");
		Engine.Step();
		Engine.Step();
		Assert.False(model.GetComponent<Animator>().enabled);
		Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<Animator>().Length);
		Assert.Equal("animation:False", Engine.GUIButtons.Last());
	}

	[Fact]
	public void DebugObjectsAreShownAtStart()
	{
		GameObject panel = new GameObject("DebugPanel");
		panel.SetActive(false);
		// The null entry is passed over and the panel is turned on.
		new GameObject("Debug").AddComponent<showDebugObject>().debugObjects = new[] { panel, null };
		Engine.Step();
		Assert.True(panel.activeSelf);
	}

	static GameObject Avatar() => Prefab<UISprite>("avatar");

	[Fact]
	public void BasicsDemoMovesItsAvatarsAndRunsItsHaloBatch()
	{
		UIPanel panel = Panel();
		GeneralBasics2dJS_NGUI demo = panel.gameObject.AddComponent<GeneralBasics2dJS_NGUI>();
		demo.panel = panel;
		demo.prefabAvatar = Avatar();
		// A plain object stands in for the particle prefab; its clone ends up under avatarMove.
		demo.prefabParticles = new GameObject("particles");
		Engine.Step();
		Transform move = panel.transform.Find("avatarMove"), rotate = panel.transform.Find("avatarRotate/avatarRotate");
		Assert.NotNull(move.Find("particles(Clone)"));

		Engine.Run(2.5f);
		Assert.Equal(new Vector3(-142f, -100f, 0f), move.localPosition);
		Assert.True(rotate.position.y < 150f);
		Transform dude0 = panel.transform.Find("rotator0/dude0");
		Assert.Equal(new Vector3(0f, 60f, 0f), dude0.localPosition);
		Assert.Equal(0.65f, dude0.localScale.x, 3);
		Engine.Run(2.6f);
		Assert.Equal(new Vector3(-212f, -200f, 0f), move.localPosition);

		// The rotators of the halo batch are destroyed in turn: rotator0 is gone by 12.1 s, while
		// rotator9 lasts until about 13.9 s.
		Engine.Run(7f);
		Assert.Null(panel.transform.Find("rotator0"));
		Assert.NotNull(panel.transform.Find("rotator9"));
		Engine.Run(1.8f);
		Assert.Null(panel.transform.Find("rotator9"));
	}

	[Fact]
	public void SpiralDemoWindsItsAvatarsInward()
	{
		UIPanel panel = Panel();
		GeneralBasics2dJS_NGUI_Spiral demo = panel.gameObject.AddComponent<GeneralBasics2dJS_NGUI_Spiral>();
		demo.panel = panel;
		demo.prefabAvatar = Avatar();
		demo.prefabCount = 10;
		Engine.Run(3.5f);
		// With ten avatars, dude0 sits 9 × 2.31 below 300 and rotator0 is turned 9 × -12 degrees,
		// read back wrapped into 0 to 360; dude9, the last, stays at 300.
		Assert.Equal(300f - 9 * 2.31f, panel.transform.Find("rotator0/dude0").localPosition.y, 2);
		Assert.Equal(300f, panel.transform.Find("rotator9/dude9").localPosition.y, 2);
		Assert.Equal(9 * -12f + 360f, panel.transform.Find("rotator0").localEulerAngles.z, 1);
	}

	[Fact]
	public void SplineDemoWalksEachAvatarItsShareOfThePath()
	{
		UIPanel panel = Panel();
		GeneralBasics2dJS_NGUI_Spline demo = panel.gameObject.AddComponent<GeneralBasics2dJS_NGUI_Spline>();
		demo.panel = panel;
		demo.prefabAvatar = Avatar();
		demo.prefabCount = 4;
		// Five points from x -100 to 300 form the path; after 4 s dude0 is at 200 and dude2 at
		// 100, each avatar behind the one before.
		demo.trans = new[] { -100f, 0f, 100f, 200f, 300f }.Select(x => new GameObject("point") { transform = { position = new Vector3(x, 0f, 0f) } }.transform).ToArray();
		Engine.Run(4f);
		Assert.Equal(200f, panel.transform.Find("rotator0/dude0").position.x, 1);
		Assert.Equal(100f, panel.transform.Find("rotator2/dude2").position.x, 1);
	}

	[Fact]
	public void TestAimCtlMovesTheCrosshairFiresAndThrowsThroughTheWeaponsManager()
	{
		// The aim test needs a camera tagged MainCamera.
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
		AimControl aim = null;
		TestAimCtl screen = InScene<TestAimCtl>("AimTest", t =>
		{
			aim = t.gameObject.AddComponent<AimControl>();
			aim.aimNguiUp = Widget<UISprite>("up", t.gameObject);
			aim.aimNguiDown = Widget<UISprite>("down", t.gameObject);
			aim.aimNguiLeft = Widget<UISprite>("left", t.gameObject);
			aim.aimNguiRight = Widget<UISprite>("right", t.gameObject);
			t.aimCtrScript = aim;
			t.accuracyCtrScript = t.gameObject.AddComponent<AccuracyControl>();
			t.weaponMgrScript = t.gameObject.AddComponent<WeaponsManager>();
			// The throw weapon is the m67 prefab, whose grenade is found by name after the right
			// mouse button.
			t.weaponMgrScript.throwWeapon = Resources.Load<GameObject>("prefab/weapons/weapon_m67");
		});
		GameObject target = new GameObject("zombie(Clone)") { tag = "Tag_Blood" };
		ModelHP hp = target.AddComponent<ModelHP>();
		// The aim at the screen centre leaves this Tag_Blood target alive, and the aim at (20, 20)
		// brings its HP to zero.
		hp.setDamageHP(5, 100f);

		Engine.SetMouse(new Vector3(640f, 400f, 0f), true);
		Engine.Run(0.1f);
		Assert.Equal(new Vector2(640f, 400f), aim.aimPos);
		Assert.True(aim.stability > 0f);
		Assert.True(hp.getHP() > 0f);

		Engine.SetMouse(new Vector3(20f, 20f, 0f), true);
		Engine.Run(0.1f);
		Assert.True(hp.getHP() <= 0f);

		// The left button is released, then the right button throws the grenade.
		Engine.SetMouse(new Vector3(640f, 400f, 0f), false);
		Engine.PressKey(KeyCode.Mouse1);
		Engine.Step();
		Assert.NotNull(GameObject.Find("grenade_m67(Clone)"));
	}
}
