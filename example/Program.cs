// The host's part of the start, as Unity would do it. Without arguments: load the boot scene ("main") with the
// objects that hold the game's entry components, run frames, and print what the game did. With a mode and a
// stage: load that stage's scene over the boot's game state and play the level to its result, as a player
// would (tap through the mission tips and the help, shoot the nearest zombie's head), printing what the HUD
// and the result screen show.
using System;
using System.Linq;
using UnityEngine;

static class Program
{
	static int Main(string[] args)
	{
		Engine.Reset();
		int status = args.Length == 0 ? Boot() : Level(args);
		foreach (string error in Engine.Errors)
			Console.WriteLine("error: " + error);
		return Engine.Errors.Count == 0 ? status : 1;
	}

	static int Boot()
	{
		Engine.RegisterScene("main", BuildMain);
		Engine.LoadScene("main");
		Engine.Run(1f);

		Console.WriteLine("scene: " + Application.loadedLevelName);
		Console.WriteLine("horizontal field of view: " + Util.getHFOV().ToString("F1"));
		Console.WriteLine("player: cash " + ConstInstance.getPlayerCash() + ", coin " + ConstInstance.getPlayerCoin());
		foreach (Engine.LevelLoad load in Engine.LevelLoads)
			Console.WriteLine("level requested: " + load);
		return 0;
	}

	// The boot scene: the game state with its level fader, the main camera with `main`, and the scene loader
	// with its (inactive) OBB download object.
	static void BuildMain()
	{
		new GameObject("ConstInstance").AddComponent<ConstInstance>();

		GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		camera.AddComponent<main>();

		GameObject downloadOBB = new GameObject("DownloadOBB");
		downloadOBB.SetActive(false);
		downloadOBB.AddComponent<DownloadObbInit>();

		GameObject loader = new GameObject("MainSceneLoader");
		loader.AddComponent<MainSceneLoader>().downloadOBB = downloadOBB;
	}

	/// <summary>Seconds of play after which the player leaves through the pause menu, if the level has not ended.</summary>
	const float PlayTime = 90f;

	static int Level(string[] args)
	{
		// The mode by name (or 4 for the stage mode), the stage from 1.
		int stage;
		GameMode mode = (GameMode)4;
		bool isStageMode = args[0].Equals("Stage", StringComparison.OrdinalIgnoreCase);
		if (!isStageMode && !(Enum.TryParse(args[0], true, out mode) && Enum.IsDefined(typeof(GameMode), mode))
			|| args.Length < 2 || !int.TryParse(args[1], out stage) || stage < 1 || stage > 3)
		{
			Console.WriteLine("usage: example [Endless|Blitz|Defense|Expert|Stage] [1-3]");
			return 2;
		}
		// What the boot scene and the level select leave: the game state, the chosen mode and stage.
		new GameObject("ConstInstance").AddComponent<ConstInstance>();
		ConstInstance.gameMode = mode;
		ConstInstance.mainLevelSelectIndex = stage - 1;
		LevelData.setModeData();
		StageScene.Register();
		Engine.LoadScene(LevelResourceLoader.getLevelName());
		Console.WriteLine("scene: " + Application.loadedLevelName + ", mode " + (isStageMode ? "Stage" : mode.ToString()) + ", stage " + stage);

		GameControlZombie level = UnityEngine.Object.FindObjectOfType<GameControlZombie>();
		GameResultHandler result = level.gameResultHandler;
		PlayerInfo info = ConstInstance.getPlayerInfo();
		string hud = "", banner = "";
		float playStart = -1f, nextShot = 0f;
		int kills = 0;
		for (int frame = 0; frame < 60 * 600 && !result.gameObject.activeSelf; frame++)
		{
			Engine.Step();
			Play(level, ref playStart, ref nextShot);
			string shown = string.Join(" | ", new[] { Text(level.gui_gameModeText1[(int)mode]), Text(level.gui_gameModeText2[(int)mode]),
				"HP " + info.hp, "ammo " + level.getInputControl().gui_bullet.text }.Where(s => s != ""));
			GameObject word = UnityEngine.Object.FindObjectsOfType<AnimationCloseDelMySelf>().Select(a => a.gameObject).FirstOrDefault();
			if (word != null && word.name != banner)
				Console.WriteLine(At() + "banner: " + (banner = word.name).Replace("(Clone)", ""));
			if (info.killCount != kills || frame % 300 == 0 && shown != hud)
				Console.WriteLine(At() + (hud = shown) + " | kills " + (kills = info.killCount) + ", money " + info.killMoney);
		}
		// The popups in front of the result: the Expert breakdown, the rating prompt, the trial offer.
		Engine.Run(1f);
		if (result.isShowExperpPop)
			Close(result.expertScoreHandler.gameObject, "OK", "Expert breakdown: " + result.expertScoreHandler.score_basic_hitrate.text + " hit rate, "
				+ result.expertScoreHandler.score_basic_kill.text + " kills, " + result.expertScoreHandler.score_combo_kill.text + " kill combos");
		if (result.isShowRatingPop)
			Close(result.ratingPanel, "Later", "rating prompt: " + result.ratingInfo.text);
		Engine.Run(1.5f);
		Console.WriteLine(At() + "result: kills " + result.killLabel.text + ", hits " + result.hitLabel.text + ", head shots " + result.headShotLabel.text
			+ ", accuracy " + result.accuracyLabel.text + ", " + (mode == GameMode.Expert ? "score " : "time ") + result.valueLabel.text
			+ ", money " + result.moneyLabel.text + (result.newHighScore.activeSelf ? ", new high score" : ""));
		Console.WriteLine("saved: best " + ConstInstance.getBestScoreString() + ", played " + ConstInstance.SubLevelData[(int)mode][stage - 1][1] + " times, cash " + ConstInstance.getPlayerCash());
		return 0;
	}

	static void Close(GameObject popup, string button, string shows)
	{
		Console.WriteLine(At() + shows);
		UICamera.Notify(popup.transform.Find(button).gameObject, "OnClick", null);
		Engine.Run(0.5f);
	}

	static string At() => "[" + Time.unscaledTime.ToString("F1").PadLeft(5) + "s] ";
	static string Text(UILabel label) => label != null && label.gameObject.activeInHierarchy ? label.text : "";

	/// <summary>The player's part: taps through the tips and the help, shoots at the nearest living zombie's head
	/// four times a second, and after PlayTime seconds of play leaves through the pause menu.</summary>
	static void Play(GameControlZombie level, ref float playStart, ref float nextShot)
	{
		Engine.SetTouches();
		MissionTipsHandler tips = level.missionTipsHandler;
		if (tips.isShow && tips.continueLabel.gameObject.activeSelf)
			UICamera.Notify(tips.transform.Find("Continue").gameObject, "OnClick", null);
		GameHelpHandler help = level.helpHandler;
		if (help != null && help.isShow)
		{
			GameObject page = help.viewPages.First(p => p.activeSelf);
			GameObject focus = help.helpFocus[Array.IndexOf(help.viewPages, page)];
			UICamera.Notify(focus, "OnDrag", Vector2.one);
			UICamera.Notify(focus, "OnPress", false);
		}
		if (level.getGameStatus() != 5)
			return;
		if (playStart < 0f)
			playStart = Time.unscaledTime;
		if (Time.unscaledTime - playStart > PlayTime)
		{
			Console.WriteLine(At() + "the player leaves through the pause menu");
			UICamera.Notify(level.gamePanel.transform.Find("Pause").gameObject, "OnClick", null);
			UICamera.Notify(level.gamePauseHandler.pausePanel.transform.Find("Exit").gameObject, "OnClick", null);
			return;
		}
		if (Time.unscaledTime < nextShot)
			return;
		nextShot = Time.unscaledTime + 0.25f;
		ModelHP target = UnityEngine.Object.FindObjectsOfType<ModelHP>().Where(hp => hp.hp > 0f)
			.OrderBy(hp => hp.transform.position.sqrMagnitude).FirstOrDefault();
		if (target != null)
			Engine.SetTouches(new Touch { position = Camera.main.WorldToScreenPoint(target.getHeadTransform().position), phase = TouchPhase.Began });
	}
}
