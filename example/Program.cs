// The host's part of the start, as Unity would do it: load the boot scene ("main") with the objects that
// hold the game's entry components, run frames, and print what the game did.
using System;
using UnityEngine;

static class Program
{
	static int Main(string[] args)
	{
		Engine.Reset();
		Engine.RegisterScene("main", BuildMain);
		Engine.LoadScene("main");
		Engine.Run(1f);

		Console.WriteLine("scene: " + Application.loadedLevelName);
		Console.WriteLine("horizontal field of view: " + Util.getHFOV().ToString("F1"));
		Console.WriteLine("player: cash " + ConstInstance.getPlayerCash() + ", coin " + ConstInstance.getPlayerCoin());
		foreach (Engine.LevelLoad load in Engine.LevelLoads)
			Console.WriteLine("level requested: " + load);
		foreach (string error in Engine.Errors)
			Console.WriteLine("error: " + error);
		return Engine.Errors.Count == 0 ? 0 : 1;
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
}
