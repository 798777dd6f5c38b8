/*
 * Checks startup. Without a split application binary, MainSceneLoader asks for the logo scene
 * additively. With one, it activates the download object, which passes the Google public key to
 * GooglePlayDownloader. DownloadObbInit removes its own object when there is no split binary.
 * ConfigManager is checked as a record of saved asset bundles that a new instance still reads.
 */
using System.IO;
using Paladin.Util;
using UnityEngine;
using Xunit;

public class BootTests : GameTest
{
	[Fact]
	public void MainSceneLoaderRequestsTheLogoSceneAndMainReadsTheCamera()
	{
		// The camera carries main and the MainCamera tag; after one Step, getHFOV reports a
		// horizontal field of view derived from the 60-degree setting.
		GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>().fieldOfView = 60f;
		camera.AddComponent<main>();
		GameObject obb = new GameObject("DownloadOBB");
		obb.SetActive(false);
		new GameObject("Loader").AddComponent<MainSceneLoader>().downloadOBB = obb;
		Engine.Step();

		// Exactly one level load, the logo scene added to the current one, while the download
		// object stays off.
		Assert.Equal("MainLogo (additive)", Assert.Single(Engine.LevelLoads).ToString());
		Assert.False(obb.activeSelf);
		Assert.Equal(91.49f, Util.getHFOV(), 2);
	}

	[Fact]
	public void SplitBinaryStartsTheDownloaderWithTheKeyInsteadOfTheLogo()
	{
		// A static switch; the finally restores it so that later tests see the default.
		ConstInstance.useSplitApplicationBinary = true;
		try
		{
			GameObject obb = new GameObject("DownloadOBB");
			obb.SetActive(false);
			obb.AddComponent<DownloadObbInit>();
			new GameObject("Loader").AddComponent<MainSceneLoader>().downloadOBB = obb;
			Engine.Step();

			Assert.Empty(Engine.LevelLoads);
			Assert.True(obb.activeInHierarchy);
			// The key comes from ConstInstance once the download object wakes.
			Assert.Equal(ConstInstance.Google_Public_Key, GooglePlayDownloader.PublicKey);
		}
		finally { ConstInstance.useSplitApplicationBinary = false; }
	}

	[Fact]
	public void DownloadObbInitRemovesItsObjectWithoutASplitBinary()
	{
		GameObject obb = new GameObject("DownloadOBB");
		obb.AddComponent<DownloadObbInit>();
		Engine.Step();
		// Without the split binary the object destroys itself on its first frame.
		Assert.True(obb == null);
	}

	[Fact]
	public void ConfigManagerSavesEachBundleOnceAndRemembersIt()
	{
		string bundle = Path.Combine(Application.persistentDataPath, "download.bin");
		File.WriteAllBytes(bundle, new byte[] { 1, 2, 3 });
		// A fresh store starts with VersionKey at "1".
		ConfigManager first = new ConfigManager("/assetbundles/", "CharacterAsset.cfg");
		Assert.Equal("1", first.storeLocation["VersionKey"]);

		first.Save2Local(new WWW("file://" + bundle), "hero.unity3d");
		string saved = first.AssetStoreBaseURL + "hero.unity3d";
		Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(saved));

		// The file is gone, yet a new ConfigManager still lists hero.unity3d, so the second
		// Save2Local writes nothing: each bundle is saved once.
		File.Delete(saved);
		ConfigManager again = new ConfigManager("/assetbundles/", "CharacterAsset.cfg");
		Assert.Equal("1", again.storeLocation["hero.unity3d"]);
		again.Save2Local(new WWW("file://" + bundle), "hero.unity3d");
		Assert.False(File.Exists(saved));
	}
}
