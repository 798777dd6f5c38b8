// Stand-in for Prime31's Flurry analytics plugin: the session and the events the game logs are kept here
// (sessionStarts, continueSessionMillis, events); there is no analytics server, so nothing is sent.
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public static class FlurryAnalytics
	{
		public static int sessionStarts { get; private set; }
		public static long continueSessionMillis { get; private set; }
		/// <summary>The logged events in order: the name and a copy of the parameters.</summary>
		public static readonly List<KeyValuePair<string, Dictionary<string, string>>> events = new List<KeyValuePair<string, Dictionary<string, string>>>();

		static FlurryAnalytics() { Engine.OnReset += () => { sessionStarts = 0; continueSessionMillis = 0; events.Clear(); }; }

		public static void setContinueSessionMillis(long milliseconds) => continueSessionMillis = milliseconds;
		public static void startSession(string apiKey, bool option) => sessionStarts++;
		public static void logEvent(string eventName, Dictionary<string, string> parameters) =>
			events.Add(new KeyValuePair<string, Dictionary<string, string>>(eventName, new Dictionary<string, string>(parameters)));
		public static void onPageView() { }
	}
}
