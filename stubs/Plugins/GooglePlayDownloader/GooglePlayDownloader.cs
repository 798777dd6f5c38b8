// Stand-in for the Google Play expansion-file (OBB) downloader plugin: Init keeps the licence key that the
// download would be checked with; there is no store here, so nothing is downloaded.
using UnityEngine;

public static class GooglePlayDownloader
{
	public static string PublicKey { get; private set; }

	static GooglePlayDownloader() { Engine.OnReset += () => PublicKey = null; }

	public static void Init(string publicKey)
	{
		PublicKey = publicKey;
		if (Debug.isDebugBuild)
			Debug.Log("GooglePlayDownloader.Init");
	}
}
