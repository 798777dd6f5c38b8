// Stand-ins for the platform services: UnityEngine.Advertisements (the ad service shows nothing and reports
// each ad Finished), UnityEngine.SocialPlatforms (a device that is not signed in: authentication fails) and the
// UnityEngine.UI namespace, which the game names but whose types it does not use.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
		public string gamerSid;
	}

	public static class Advertisement
	{
		public static bool isInitialized { get; private set; }
		public static bool isSupported => true;
		public static bool isShowing => false;
		public static string gameId { get; private set; }
		public static bool testMode { get; private set; }
		internal static void ResetState() { isInitialized = false; gameId = null; testMode = false; }

		public static void Initialize(string appId) => Initialize(appId, false);
		public static void Initialize(string appId, bool testMode) { gameId = appId; Advertisement.testMode = testMode; isInitialized = true; }
		public static bool IsReady() => isInitialized;
		public static bool IsReady(string placementId) => isInitialized;
		public static void Show() => Show(null, null);
		public static void Show(string placementId) => Show(placementId, null);
		public static void Show(string placementId, ShowOptions options) => options?.resultCallback?.Invoke(isInitialized ? ShowResult.Finished : ShowResult.Failed);
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface IUserProfile
	{
		string userName { get; }
		string id { get; }
	}

	public interface ILocalUser : IUserProfile
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
		void ShowLeaderboardUI();
	}
}

namespace UnityEngine.SocialPlatforms.Impl
{
	public class LocalUser : ILocalUser
	{
		public string userName => "";
		public string id => "0";
		public bool authenticated => false;
		public void Authenticate(Action<bool> callback) => callback?.Invoke(false);
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	public class GameCenterPlatform : ISocialPlatform
	{
		readonly Impl.LocalUser user = new Impl.LocalUser();
		public ILocalUser localUser => user;
		public void ReportScore(long score, string board, Action<bool> callback) => callback?.Invoke(false);
		public void ShowLeaderboardUI() { }
	}
}

namespace UnityEngine
{
	public static class Social
	{
		public static SocialPlatforms.ISocialPlatform Active { get; } = new SocialPlatforms.GameCenter.GameCenterPlatform();
		public static SocialPlatforms.ILocalUser localUser => Active.localUser;
		public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
		public static void ShowLeaderboardUI() => Active.ShowLeaderboardUI();
	}
}

namespace UnityEngine.UI
{
	// Holds the namespace only.
	static class Namespace { }
}
