using System;
using System.IO;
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

	public virtual void Dispose()
	{
		Assert.Empty(Engine.Errors);
		Engine.Reset(dataDir);
		if (Directory.Exists(dataDir)) Directory.Delete(dataDir, true);
	}
}
