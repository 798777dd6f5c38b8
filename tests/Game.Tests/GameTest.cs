using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty world with its own data folder, and fails on any error the game logged.</summary>
public abstract class GameTest : IDisposable
{
	protected readonly string dataDir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
	readonly List<Action> restores = new List<Action>();

	protected GameTest()
	{
		Engine.Reset(dataDir);
		ConstInstance.readFile();
		ConstInstance.gameMode = GameMode.Endless;
		ConstInstance.mainLevelSelectIndex = ConstInstance.subLevelSelectIndex = 0;
		LevelData.setModeData();
	}

	/// <summary>Starts the game again on the same saved data.</summary>
	protected void Restart() { Engine.Reset(dataDir); }

	/// <summary>Sets a value of the game's data tables for this test only.</summary>
	protected void SetData(int[] row, int col, int value)
	{
		int old = row[col];
		restores.Add(() => row[col] = old);
		row[col] = value;
	}

	protected void SetData(UnityScript.Lang.Array row, int col, object value)
	{
		object old = row[col];
		restores.Add(() => row[col] = old);
		row[col] = value;
	}

	/// <summary>Sets column col (LevelData.getNpc* order, 19 model .. 32 money) of kind 0 of Endless stage 1, the
	/// kind of its first wave.</summary>
	protected void SetKind(int col, int value) => SetData(LevelData.Mode_Level_Data[(int)GameMode.Endless][0], col, value);

	/// <summary>The boot scene's game-state object, as the game starts it.</summary>
	protected static ConstInstance BootState() => new GameObject("ConstInstance").AddComponent<ConstInstance>();

	protected static GameObject Child(string name, GameObject parent)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	protected static T Widget<T>(string name, GameObject parent) where T : Component => Child(name, parent).AddComponent<T>();

	/// <summary>A button that sends function(button) to target when clicked, as the scene's buttons do.</summary>
	protected static GameObject Button(string name, GameObject parent, GameObject target, string function)
	{
		UIButtonMessage message = Widget<UIButtonMessage>(name, parent);
		message.target = target;
		message.functionName = function;
		return message.gameObject;
	}

	protected static void Click(GameObject go) => UICamera.Notify(go, "OnClick", null);
	protected static void Click(Component panel, string button) => Click(panel.gameObject, button);
	protected static void Click(GameObject panel, string button) => Click(panel.transform.Find(button).gameObject);

	/// <summary>The menu scenes' top bar: the cash and coin labels and the back button.</summary>
	protected static TopUIHandler TopBar()
	{
		GameObject bar = new GameObject("TopUI");
		bar.SetActive(false);
		TopUIHandler top = bar.AddComponent<TopUIHandler>();
		top.cashText = Widget<UILabel>("Cash", bar);
		top.coinText = Widget<UILabel>("Coin", bar);
		top.backButton = Child("Back", bar);
		bar.SetActive(true);
		return top;
	}

	protected static ModelHP HP(Component enemy) => enemy.GetComponent<ModelHP>();

	/// <summary>The count of the mission event in this run.</summary>
	protected static int Mission(int id) => ConstInstance.missionEventAct[id];

	/// <summary>The names of the effects in the effect pool.</summary>
	protected static string[] Pooled() => GameObject.Find("EffectAmountManager").GetComponentsInChildren<Transform>().Skip(1).Select(t => t.name).ToArray();

	// ---- a level, played through its stage scene ----
	protected const int RUN = 5;

	/// <summary>The stage scene of a mode and a stage, as the level select loads it.</summary>
	protected static GameControlZombie Level(GameMode mode = GameMode.Endless, int stage = 0)
	{
		ConstInstance.gameMode = mode;
		ConstInstance.mainLevelSelectIndex = stage;
		LevelData.setModeData();
		return StageScene.Build();
	}

	/// <summary>The items bought in the item shop, as its Continue hands them to the level.</summary>
	protected static void Buy(params GameItems[] items) => ConstInstance.getPlayerInfo().itemIndex = items.Select(i => (int)i).Concat(new[] { -1, -1 }).Take(3).ToArray();

	/// <summary>The player taps the tips away once the level is ready and passes the help's tap and drag pages.</summary>
	protected static void PassTipsAndHelp(GameControlZombie level)
	{
		Assert.True(Engine.RunUntil(() => level.missionTipsHandler.continueLabel.gameObject.activeSelf, 1f));
		Click(level.missionTipsHandler, "Continue");
		Engine.Step();
		GameHelpHandler help = level.helpHandler;
		UICamera.Notify(help.helpFocus[0], "OnPress", false);
		UICamera.Notify(help.helpFocus[1], "OnDrag", Vector2.one);
		UICamera.Notify(help.helpFocus[1], "OnPress", false);
	}

	/// <summary>Past the tips and the help, until the run starts.</summary>
	protected static void Play(GameControlZombie level)
	{
		PassTipsAndHelp(level);
		Assert.True(Engine.RunUntil(() => level.getGameStatus() == RUN, 5f));
	}

	/// <summary>The living enemies, nearest first.</summary>
	protected static ModelHP[] Zombies() => UnityEngine.Object.FindObjectsOfType<ModelHP>().Where(z => z.hp > 0f).OrderBy(z => z.transform.position.sqrMagnitude).ToArray();

	protected static void Touch(Vector3 world, TouchPhase phase) =>
		Engine.SetTouches(new Touch { position = Camera.main.WorldToScreenPoint(world), phase = phase });

	/// <summary>A tap at a point of the world, then the time the gun needs to fire again.</summary>
	protected static void Shoot(Vector3 world)
	{
		Touch(world, TouchPhase.Began);
		Engine.Step();
		Engine.SetTouches();
		Engine.Run(0.1f);
	}

	/// <summary>Until n zombies are out, and one frame more for the last to take its place.</summary>
	protected static void Await(int n)
	{
		Assert.True(Engine.RunUntil(() => Zombies().Length >= n, 10f));
		Engine.Step();
	}

	protected static ModelHP HeadShot()
	{
		ModelHP zombie = Zombies().First();
		Shoot(zombie.getHeadTransform().position);
		return zombie;
	}

	/// <summary>A button of the level's HUD.</summary>
	protected static void Press(GameControlZombie level, string button) => Click(level.gamePanel, button);

	/// <summary>The player leaves through the pause menu, and the result comes.</summary>
	protected static GameResultHandler Leave(GameControlZombie level)
	{
		Press(level, "Pause");
		Click(level.gamePauseHandler.pausePanel, "Exit");
		Assert.True(Engine.RunUntil(() => level.gameResultHandler.gameObject.activeSelf, 8f));
		return level.gameResultHandler;
	}

	public virtual void Dispose()
	{
		restores.Reverse();
		foreach (Action restore in restores)
			restore();
		Assert.Empty(Engine.Errors);
		Engine.Reset(dataDir);
		if (Directory.Exists(dataDir)) Directory.Delete(dataDir, true);
	}
}
