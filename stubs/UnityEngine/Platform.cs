// Stand-in for the platform services: UnityEngine.Advertisements (the ad service shows nothing and reports
// each ad Finished), and the UnityEngine.SocialPlatforms and UnityEngine.UI namespaces, which the game names
// but whose types it does not use.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool isInitialized { get; private set; }
		internal static void ResetState() => isInitialized = false;

		public static void Initialize(string appId) => isInitialized = true;
		public static bool IsReady() => isInitialized;
		public static void Show(string placementId, ShowOptions options) => options?.resultCallback?.Invoke(isInitialized ? ShowResult.Finished : ShowResult.Failed);
	}
}

// Each type below holds its namespace only; UnityEngine.SocialPlatforms exists through the first two.
namespace UnityEngine.SocialPlatforms.GameCenter
{
	static class Namespace { }
}

namespace UnityEngine.SocialPlatforms.Impl
{
	static class Namespace { }
}

namespace UnityEngine.UI
{
	static class Namespace { }
}
