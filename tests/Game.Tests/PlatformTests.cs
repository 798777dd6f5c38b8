/*
 * Checks the game's platform glue against a scripted device. Each test builds handler objects,
 * steps the fake engine, then asserts on the device calls it recorded, the answers it was fed and
 * the game state that results. The constructor clears the notification-check flag and gives the
 * request-code query a default answer of -1. Dispose puts the feature switches back before the
 * base teardown, so one test's settings cannot leak into the next. Calls filters the recorded
 * calls by method name, and Millis turns a local date into the epoch milliseconds that the alarm
 * calls print.
 */
using System;
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

public class PlatformTests : GameTest
{
	/// <summary>
	/// Device-call key for the query that resume makes to learn which alarm launched the game.
	/// </summary>
	const string RequestCode = "com.paladin.Util.AlarmReceiver.getRequestCode";

	public PlatformTests()
	{
		AlarmNotification.checkNotification = false;
		// Default answer for that query; a test that simulates an alarm launch overwrites it.
		Engine.DeviceAnswers[RequestCode] = -1;
	}

	public override void Dispose()
	{
		// Sets game notifications on and the listed integration switches off, the values the other
		// tests start from.
		ConstInstance.useGameNotification = true;
		ConstInstance.useFlurry = ConstInstance.isFlurryInit = ConstInstance.usePushwoosh = false;
		ConstInstance.useTNKOfferWall = ConstInstance.useTapJoy = ConstInstance.useYijifenOfferWall = false;
		ConstInstance.useFenriRelOfferWall = ConstInstance.useFenriRelOfferBanner = ConstInstance.useAdMob = ConstInstance.useGPGS = false;
		base.Dispose();
	}

	/// <summary>
	/// A DateTimeOffset built from a local or unspecified DateTime uses the local offset, so
	/// DateTime.Today becomes the UTC epoch milliseconds of local midnight.
	/// </summary>
	static long Millis(DateTime time) => new DateTimeOffset(time).ToUnixTimeMilliseconds();
	/// <summary>
	/// The leading dot and trailing parenthesis make the match exact on the method name, so
	/// "consume" finds "instance.consume(20, False)" but not a longer name such as "consumeAll(".
	/// </summary>
	static string[] Calls(string method) => Engine.DeviceCalls.Where(c => c.Contains("." + method + "(")).ToArray();

	[Fact]
	public void PausingSetsTheGiftAlarmsAndAnAlarmLaunchResumesTheDailyCountOnce()
	{
		// The daily streak is on day 3 and was claimed today.
		ConstInstance.dailyGiftDay = 3;
		ConstInstance.dailyGiftDate = DateTime.Today;
		new GameObject("Notifications").AddComponent<MyNotificationHandler>();
		// Adding the handler is enough to set the free-gift state to 1, before any frame has run.
		Assert.Equal(1, ConstInstance.freeGiftState);
		Engine.Step();
		// Clears the startup calls so that only the alarms set by the pause are counted.
		Engine.DeviceCalls.Clear();

		Engine.PauseApplication(true);
		string[] alarms = Calls("SetNotificationAlarm");
		// The pause sets six alarms. Alarm 0 is the daily gift at tomorrow's midnight with id 0.
		// Alarm 2 is two days after that with id 2. Alarm 3 is the free-cash reminder a week after
		// the free-gift date and repeats every 604800000 ms (7 × 24 × 3600 × 1000).
		Assert.Equal(6, alarms.Length);
		Assert.Equal("com.paladin.Util.AlarmReceiver.SetNotificationAlarm(Free gift, Free gift, Your daily gift is ready!, 0, 0, False, True, "
			+ Millis(DateTime.Today.AddDays(1)) + ", 0, False)", alarms[0]);
		Assert.EndsWith("ready!, 2, 0, False, False, " + Millis(DateTime.Today.AddDays(3)) + ", 0, False)", alarms[2]);
		Assert.EndsWith("Your free cash is waiting!, 3, 1, True, True, " + Millis(ConstInstance.freeGiftDate.AddDays(7)) + ", 604800000, False)", alarms[3]);

		// Three days later the player comes back through the daily-gift alarm: the day count goes on.
		ConstInstance.dailyGiftDate = DateTime.Today.AddDays(-3);
		// A last claim three days ago would normally restart the streak; answering with the daily
		// alarm's id makes the resume count as an alarm launch.
		Engine.DeviceAnswers[RequestCode] = AlarmNotification.NotifiyID_Day;
		Engine.PauseApplication(false);
		Engine.Run(0.1f);
		// The launch code is queried once per resume, and the streak goes on from 3 to 4.
		Assert.Single(Calls("getRequestCode"));
		Assert.True(ConstInstance.getDailyGift());
		Assert.Equal(4, ConstInstance.hasDailyGift);

		// The alarms were cancelled with the launching code, so the next return without an alarm starts again.
		ConstInstance.receivedDailyGift();
		ConstInstance.dailyGiftDate = DateTime.Today.AddDays(-3);
		Engine.PauseApplication(true);
		// The same stale date with no alarm launch yields day 1.
		Engine.PauseApplication(false);
		Engine.Step();
		Assert.True(ConstInstance.getDailyGift());
		Assert.Equal(1, ConstInstance.hasDailyGift);
	}

	[Fact]
	public void WithNotificationsOffTheHandlerRemovesItselfAndSetsNoAlarm()
	{
		// With game notifications off, the handler is expected to destroy its own object on its
		// first frame, set no alarms on pause and leave the free-gift state at 0.
		ConstInstance.useGameNotification = false;
		GameObject handler = new GameObject("Notifications");
		handler.AddComponent<MyNotificationHandler>();
		Engine.Step();
		Engine.PauseApplication(true);
		// Unity's overloaded == reports a destroyed object as null. A plain reference null check
		// would not see the destruction.
		Assert.True(handler == null);
		Assert.Empty(Calls("SetNotificationAlarm"));
		Assert.Equal(0, ConstInstance.freeGiftState);
	}

	[Fact]
	public void OfferWallPointsBecomeMoneyAreSpentOnTheWallAndSaved()
	{
		// Only the third wall's switch is on, yet all four handlers react to the points messages
		// below.
		ConstInstance.useFenriRelOfferWall = true;
		GameObject tnk = new GameObject("TNK"), yijifen = new GameObject("Yijifen"), fenrirel = new GameObject("FenriRel");
		tnk.AddComponent<MyTNKAndroidEventHandler>();
		yijifen.AddComponent<MyYijifenAndroidEventHandler>();
		fenrirel.AddComponent<MyFenriRelAndroidEventHandler>();
		MyTapjoyAndroidEventHandler tapjoy = new GameObject("Tapjoy").AddComponent<MyTapjoyAndroidEventHandler>();
		Engine.Step();
		// The startup balance request is expected in the unqualified instance form, the same form
		// the third wall's consume call takes below.
		Assert.Contains("instance.getBalance(False)", Engine.DeviceCalls);

		// Each wall reports the player's balance (Tapjoy through its plugin's event), and the game spends it there.
		tnk.SendMessage("getUpdatePoints", "30");
		yijifen.SendMessage("getUpdatePoints", "50");
		fenrirel.SendMessage("getUpdatePoints", "20");
		tapjoy.getUpdatePointsEvent(40);
		// Each of the first three walls is asked to consume exactly the points it reported, and
		// the fourth records its 40 as spent. No money arrives until the spends are confirmed.
		Assert.Equal(new[] { "com.paladin.TNK.TNKViewer.consume(30, False)", "com.paladin.Yijifen.YijifenViewer.consume(50, False)",
			"instance.consume(20, False)" }, Calls("consume"));
		Assert.Equal(40, TapjoyAndroid.spentPoints);
		Assert.Equal(0, ConstInstance.getPlayerCash());

		// Confirmations turn the spent points into money: 30 + 50 + 40 = 120 cash, while the third
		// wall's 20 becomes coins. The fourth wall confirms twice, but its 40 is added only once.
		tnk.SendMessage("getSpendPointsResponse", "30");
		yijifen.SendMessage("getSpendPointsResponse", "50");
		fenrirel.SendMessage("getSpendPointsResponse", "20");
		tapjoy.getSpendPointsResponseEvent("ok");
		tapjoy.getSpendPointsResponseEvent("ok");
		Assert.Equal(120, ConstInstance.getPlayerCash());
		Assert.Equal(20, ConstInstance.getPlayerCoin());

		// After a restart, readFile brings back both totals even though the test never writes the
		// file itself.
		Restart();
		ConstInstance.readFile();
		Assert.Equal(120, ConstInstance.getPlayerCash());
		Assert.Equal(20, ConstInstance.getPlayerCoin());
	}

	[Fact]
	public void OnResumeTheSwitchedOnWallsAreAskedAndABalanceOfOneStays()
	{
		// Only two walls are switched on. On resume, the first is asked through getBalance and the
		// fourth through one point request, and the second is not asked at all.
		ConstInstance.useTNKOfferWall = ConstInstance.useTapJoy = true;
		GameObject tnk = new GameObject("TNK");
		tnk.AddComponent<MyTNKAndroidEventHandler>();
		new GameObject("Yijifen").AddComponent<MyYijifenAndroidEventHandler>();
		new GameObject("Tapjoy").AddComponent<MyTapjoyAndroidEventHandler>();
		Engine.PauseApplication(false);
		Assert.Equal(new[] { "com.paladin.TNK.TNKViewer.getBalance(False)" }, Calls("getBalance"));
		Assert.Equal(1, TapjoyAndroid.pointRequests);

		// A reported balance of 1 is left unspent, so no consume call follows.
		tnk.SendMessage("getUpdatePoints", "1");
		Assert.Empty(Calls("consume"));
	}

	[Fact]
	public void StoreHandlersStandDownSoNothingIsGranted()
	{
		// Each of the three store handlers is expected to destroy its own object on the first
		// frame and grant neither cash nor coins.
		GameObject storeKit = new GameObject("StoreKit"), iCloud = new GameObject("iCloud"), wpStore = new GameObject("WPStore");
		storeKit.AddComponent<MyStoreKitEventHandler>();
		iCloud.AddComponent<MyiCloudEventHandler>();
		wpStore.AddComponent<MyWPStoreEventHandler>();
		Engine.Step();
		Assert.True(storeKit == null && iCloud == null && wpStore == null);
		Assert.Equal(0, ConstInstance.getPlayerCash());
		Assert.Equal(0, ConstInstance.getPlayerCoin());
	}

	[Fact]
	public void AnalyticsStartOnceAndPlayEventsCarryLevelModeAndItems()
	{
		// With analytics off, booting records no events.
		BootState();
		Assert.Empty(FlurryAnalytics.events);

		// The switch is read at startup, so it takes a restart and a fresh boot. Init then starts
		// one session, sets a 120000 ms continue-session window and logs a single build-info
		// event.
		ConstInstance.useFlurry = true;
		Restart();
		BootState();
		FlurryUtil.FlurryInit();
		Assert.Equal(1, FlurryAnalytics.sessionStarts);
		Assert.Equal(120000, FlurryAnalytics.continueSessionMillis);
		Assert.Equal("BuildInfo", FlurryAnalytics.events.Single().Key);
		Assert.Equal("AndroidMarket_en_US", FlurryAnalytics.events[0].Value["Channel"]);

		// The expected "1:3-2-2" combines the two call arguments with the main and sub indices,
		// each index shown one higher. Equipment indices 1, 1, 1 resolve to the three item names.
		ConstInstance.mainLevelSelectIndex = 2;
		ConstInstance.subLevelSelectIndex = 1;
		ConstInstance.playerInfo.EquipmentIndex = new[] { 1, 1, 1 };
		FlurryUtil.FlurryPlayGame(1, 2);
		var play = FlurryAnalytics.events.Last();
		Assert.Equal("PlayGame", play.Key);
		Assert.Equal("1:3-2-2", play.Value["LevelResult"]);
		Assert.Equal(new[] { "AK47", "Colt Anaconda", "Fire Grenade" }, new[] { play.Value["MasterWeapon"], play.Value["SecondaryWeapon"], play.Value["Character"] });
	}

	[Fact]
	public void PushRegistersOnlyWhenSwitchedOn()
	{
		// With push off, both components are expected to remove their object and register no app
		// code.
		GameObject off = new GameObject("PushOff");
		off.AddComponent<PushNotificator>();
		off.AddComponent<PushwooshCheck>();
		Engine.Step();
		Assert.True(off == null);
		Assert.Null(Pushwoosh.APP_CODE);

		// When push is switched on, the notificator registers the app code from its settings.
		ConstInstance.usePushwoosh = true;
		GameObject on = new GameObject("Push");
		PushNotificator push = on.AddComponent<PushNotificator>();
		on.AddComponent<PushwooshCheck>();
		Engine.Step();
		Assert.Equal("YOUR_PUSHWOOSH_APP_CODE", push.registeredAppCode);
	}

	[Fact]
	public void PluginObjectsStayOnlyWhileTheirSwitchIsOn()
	{
		ConstInstance.useAdMob = ConstInstance.useFenriRelOfferBanner = true;
		// The object is kept inactive while the type is assigned, so the component's startup runs
		// only when SetActive(true) fires it and already sees its type.
		GameObject Plugin(pluginType type)
		{
			GameObject go = new GameObject(type.ToString());
			go.SetActive(false);
			go.AddComponent<CheckPlugin>().type = type;
			go.SetActive(true);
			return go;
		}
		GameObject admob = Plugin(pluginType.AdMob), banner = Plugin(pluginType.FenriRelOfferBanner), gpgs = Plugin(pluginType.GoogleGamePlay), parse = Plugin(pluginType.Parse);
		Engine.Step();
		// Plugins whose switch is on keep their objects, and those whose switch is off destroy
		// theirs.
		Assert.True(admob != null && banner != null);
		Assert.True(gpgs == null && parse == null);
	}
}
