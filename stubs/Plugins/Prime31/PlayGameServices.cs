// Stand-in for Prime31's Google Play game services plugin: nobody is signed in on this device, so the local
// player has no id.
namespace Prime31
{
	public class GPGPlayerInfo
	{
		public string playerId;
	}

	public static class PlayGameServices
	{
		public static bool debugLog;
		public static bool isSignedIn() => false;
		public static GPGPlayerInfo getLocalPlayerInfo() => new GPGPlayerInfo();
	}
}
