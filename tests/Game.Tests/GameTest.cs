using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty world with its own data folder, and fails on any error the game logged.</summary>
public abstract class GameTest : IDisposable
{
	protected readonly string dataDir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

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

	public virtual void Dispose()
	{
		Assert.Empty(Engine.Errors);
		Engine.Reset(dataDir);
		if (Directory.Exists(dataDir)) Directory.Delete(dataDir, true);
	}
}
