// The host's part of a level: what the stage scene (Stage_<map>) holds for the game's level components, as
// the editor would have wired it. The tests build the same scene (this file is linked into them).
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class StageScene
{
	/// <summary>The stage scenes, one a map of LevelResourceLoader.level_name, so that the game's own loads reach them.</summary>
	public static void Register()
	{
		foreach (string[] row in LevelResourceLoader.level_name)
			Engine.RegisterScene(LevelResourceLoader.level_name_prefix + row[0], () => Build());
	}

	/// <summary>The camera at the player's eyes down the street (+z); the player tagged Player with the level's
	/// control, the input and the weapons with their hit particles and blast effects; the HUD with its reload,
	/// grenade and item buttons, and the dialogs with their handlers; the music, the stage's hit points and the
	/// stage loader. Everything is wired first and wakes together, as a loaded scene does.</summary>
	public static GameControlZombie Build()
	{
		// The first layer the game names after the built-in ones: the NPC prefabs sit on it.
		LayerMask.NameToLayer("Enemy");
		List<GameObject> tops = new List<GameObject>();
		GameObject Top(string name)
		{
			GameObject go = new GameObject(name);
			go.SetActive(false);
			tops.Add(go);
			return go;
		}

		GameObject camera = Top("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.transform.position = new Vector3(0f, 1.5f, 0f);

		GameObject ui = Top("UI Root");
		Camera uiCamera = Child("Camera", ui).AddComponent<Camera>();
		UICamera uiCamera3D = Child("Camera 3D", ui).AddComponent<UICamera>();
		UICamera resultCamera = Child("Camera Result", ui).AddComponent<UICamera>();
		UIPanel hud = Child("GamePanel", ui).AddComponent<UIPanel>();

		GameObject player = Top("Player");
		player.tag = "Player";
		GameControlZombie level = player.AddComponent<GameControlZombie>();
		WeaponsManager weapons = player.AddComponent<WeaponsManager>();
		foreach (EFFECTKIND kind in new[] { EFFECTKIND.Wood, EFFECTKIND.Metal, EFFECTKIND.Water, EFFECTKIND.Blood, EFFECTKIND.Dust, EFFECTKIND.Helmet })
			weapons.particleGOs[(int)kind] = Resources.Load<GameObject>("Prefab/particles/Hit" + kind);
		// The fire, ice and lightning blasts' effects on an enemy, and the lightning bolt.
		foreach (string effect in new[] { "Effect_Flame", "Effect_Freeze", "Effect_Lightning", "Tag_Lightning" })
			weapons.particleGOs[(int)weapons.getParticleEffectKind(effect)] = Resources.Load<GameObject>("Prefab/particles/WeaponEffect/" + effect);
		AimControl aim = Fill(player.AddComponent<AimControl>(), hud.gameObject);
		InputControl input = Fill(player.AddComponent<InputControl>(), hud.gameObject);
		input.weaponMgrScript = weapons;
		input.aimCtrScript = aim;
		input.accuracyCtrScript = player.AddComponent<AccuracyControl>();
		input.fireLayerMask = LayerMask.GetMask("Default", "Enemy");
		foreach (string function in new[] { "OnClickReload", "OnClickGrenade", "OnClickItem0", "OnClickItem1", "OnClickItem2" })
			Button(function.Substring("OnClick".Length), hud.gameObject, input, function);

		// The HUD: the mode figures (one pair a mode), the HP icons and the Expert combos; the floating labels'
		// templates, which rise over the NGUI camera.
		level.gamePanel = hud;
		level.uiCamera_3D = uiCamera3D;
		for (int mode = 0; mode <= 4; mode++)
		{
			level.gui_gameModeText1[mode] = Widget<UILabel>("ModeText1_" + mode, hud.gameObject);
			level.gui_gameModeText2[mode] = Widget<UILabel>("ModeText2_" + mode, hud.gameObject);
		}
		for (int i = 0; i < level.gui_playerHP.Length; i++)
			level.gui_playerHP[i] = Widget<UISprite>("HP" + i, hud.gameObject);
		foreach (string name in new[] { "gui_hitMoney", "gui_hitScore", "gui_hitCombo", "gui_uiScore", "gui_hitTexture_icon", "gui_melee_icon" })
		{
			FieldInfo field = typeof(GameControlZombie).GetField(name);
			Component template = Child(name, hud.gameObject).AddComponent(field.FieldType);
			template.gameObject.AddComponent<AnimatedNGUIObject>().nguiCamera = uiCamera;
			field.SetValue(level, template);
		}
		level.showStageLevelDummy = Child("StageWordDummy", camera).transform;
		level.showStageLevelObject = new[] { "StageStart", "StageFail", "StageClear" }.Select(n => Resources.Load<GameObject>("Prefab/UI/" + n)).ToArray();

		// The pause handler wakes after the level's control, so that the back key that opened the menu does not
		// also close it.
		GamePauseHandler pause = level.gamePauseHandler = Widget<GamePauseHandler>("Pause", ui);
		pause.pausePanel = Child("PausePanel", pause.gameObject);
		pause.pausePanel.SetActive(false);
		pause.gamePanel = hud.gameObject;
		pause.gameControl = level;
		Button("Pause", hud.gameObject, pause, "OnButtonPause");
		Button("Resume", pause.pausePanel, pause, "OnButtonResume");
		Button("Exit", pause.pausePanel, pause, "OnButtonExit");

		MissionTipsHandler tips = level.missionTipsHandler = Handler<MissionTipsHandler>("MissionTipsPanel", ui);
		tips.tipsPanel = tips.gameObject;
		tips.missionLabels = new[] { Widget<UILabel>("Mission0", tips.gameObject), Widget<UILabel>("Mission1", tips.gameObject) };
		Fill(tips, tips.gameObject);
		Button("Continue", tips.gameObject, tips, "OnButtonContinue");

		GameHelpHandler help = level.helpHandler = Handler<GameHelpHandler>("HelpPanel", ui);
		help.gameHelpPanel = help.gameObject;
		help.gameControl = level;
		help.viewPages = new[] { Child("PageTap", help.gameObject), Child("PageDrag", help.gameObject) };
		help.helpFocus = new[] { Child("FocusTap", help.gameObject), Child("FocusDrag", help.gameObject) };
		foreach (GameObject page in help.viewPages)
			page.SetActive(false);
		help.audioDynamicObject = help.gameObject.AddComponent<AudioDynamicObject>();
		help.audioDynamicObject.Clips = new[] { Resources.Load<AudioClip>("Sound/UI/Help_Tap"), Resources.Load<AudioClip>("Sound/UI/Help_Drag") };
		help.flashContinue = true;
		Fill(help, help.gameObject);

		GameResultHandler result = level.gameResultHandler = Handler<GameResultHandler>("ResultPanel", ui);
		result.resultPanel = result.gameObject;
		result.ratingPanel = Child("RatingPanel", ui);
		result.ratingPanel.SetActive(false);
		result.ratingInfo = Widget<UILabel>("RatingInfo", result.ratingPanel);
		Button("Rate", result.ratingPanel, result, "OnButtonRate");
		Button("Later", result.ratingPanel, result, "OnButtonRateLater");
		Fill(result, result.gameObject);
		Button("Back", result.gameObject, result, "OnButtonBack");
		Button("Retry", result.gameObject, result, "OnButtonRetry");
		result.gameUnlockHandler = Handler<GameUnlockHandler>("UnlockPanel", ui);
		result.gameUnlockHandler.unlockPanel = result.gameUnlockHandler.gameObject;
		result.gameUnlockHandler.resultCamera = resultCamera;
		Fill(result.gameUnlockHandler, result.gameUnlockHandler.gameObject);
		Button("OK", result.gameUnlockHandler.gameObject, result.gameUnlockHandler, "OnButtonCancel");
		result.gameTrialHandler = Handler<GameTrialHandler>("TrialPanel", ui);
		result.gameTrialHandler.ratingPanel = result.gameTrialHandler.gameObject;
		result.gameTrialHandler.resultCamera = resultCamera;
		Fill(result.gameTrialHandler, result.gameTrialHandler.gameObject);
		Button("Later", result.gameTrialHandler.gameObject, result.gameTrialHandler, "OnButtonLater");
		Button("Store", result.gameTrialHandler.gameObject, result.gameTrialHandler, "OnButtonStore");
		result.expertScoreHandler = Handler<ExpertScoreHandler>("ExpertScorePanel", ui);
		result.expertScoreHandler.unlockPanel = result.expertScoreHandler.gameObject;
		result.expertScoreHandler.resultCamera = resultCamera;
		Fill(result.expertScoreHandler, result.expertScoreHandler.gameObject);
		Button("OK", result.expertScoreHandler.gameObject, result.expertScoreHandler, "OnButtonCancel");
		Fill(level, hud.gameObject);
		foreach (GameObject shown in new[] { level.ui_HitCombo, level.ui_HeadShotCombo, level.ui_KillCombo, level.ui_TNTCombo, level.ui_HPCombo,
			level.gui_failMask, level.gui_newHiScoew.gameObject, level.missionTipsHandler.continueLabel.gameObject, result.newHighScore })
			shown.SetActive(false);

		MusicObject music = Top("Music").AddComponent<MusicObject>();
		music.playOnAwake = false;
		music.Clips = new[] { Resources.Load<AudioClip>("Sound/Music/Stage") };

		GameObject stage = Top("StageHitPoint");
		foreach (float x in new[] { -2f, 2f })
			Child("Dummy_Wood_0" + (x < 0 ? 1 : 2), stage).transform.localPosition = new Vector3(x, 1f, 4f);
		StageHitPoint hitPoints = stage.AddComponent<StageHitPoint>();

		Top("LevelResourceLoader").AddComponent<LevelResourceLoader>();
		foreach (GameObject go in tops)
			go.SetActive(true);
		// The hit points as the editor's menu filled them from the dummies of the scene.
		hitPoints.setDummyData();
		return level;
	}

	static GameObject Child(string name, GameObject parent)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	static T Widget<T>(string name, GameObject parent) where T : Component => Child(name, parent).AddComponent<T>();

	/// <summary>A dialog's handler on its own panel, hidden until the game shows it.</summary>
	static T Handler<T>(string name, GameObject parent) where T : Component
	{
		T handler = Widget<T>(name, parent);
		handler.gameObject.SetActive(false);
		return handler;
	}

	/// <summary>A button that sends function(button) to its target when clicked.</summary>
	static void Button(string name, GameObject parent, Component target, string function)
	{
		UIButtonMessage button = Widget<UIButtonMessage>(name, parent);
		button.target = target.gameObject;
		button.functionName = function;
	}

	/// <summary>Every label, sprite and object field of the component still empty gets its own widget under parent,
	/// named after the field.</summary>
	static T Fill<T>(T component, GameObject parent) where T : Component
	{
		foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			if (field.GetValue(component) as Object != null)
				continue;
			if (field.FieldType == typeof(GameObject))
				field.SetValue(component, Child(field.Name, parent));
			else if (field.FieldType == typeof(UILabel) || field.FieldType == typeof(UISprite))
				field.SetValue(component, Child(field.Name, parent).AddComponent(field.FieldType));
		}
		return component;
	}
}
