/*
 * Checks the banner, offer-wall and alarm wrappers by the native calls they leave in
 * Engine.DeviceCalls, compared in order as strings.
 */
using UnityEngine;
using Xunit;

public class AdsTests : GameTest
{
	[Fact]
	public void BannerViewersCallTheirNativeClassesAndDisableAdsStopsThem()
	{
		// disableAds clears the static AdMobViewer.isShowAds, so the finally sets all three
		// viewers' flags back to true and later tests start with ads shown.
		try
		{
			AdMobViewer admob = new AdMobViewer(3, 0, false);
			admob.setupAds(true, AdMobViewer.BOTTOM, "k", false);
			AdwoViewer adwo = new AdwoViewer(1, 0, false);
			adwo.destroyOldAds(false);
			UmengViewer umeng = new UmengViewer(0, 0, true);
			umeng.showExchange(true);
			// The Adwo and Umeng viewers each fetch currentActivity before their constructor, and
			// each viewer's last constructor argument is passed on as False or True.
			Assert.Equal(new[] {
				"new com.paladin.Admob.AdMobViewer(ca-app-pub-0000000000000000/0000000000, " + AdMobViewer.KEYWORDS + ", False)",
				"com.paladin.Admob.AdMobViewer.setupAds(1, 80, k, False)",
				"com.unity3d.player.UnityPlayer.currentActivity()",
				"new com.paladin.Adwo.AdwoViewer(currentActivity, YOUR_ADWO_BANNER_UNIT_ID, False)",
				"com.paladin.Adwo.AdwoViewer.destroyOldAds(False)",
				"com.unity3d.player.UnityPlayer.currentActivity()",
				"new com.paladin.Umeng.UmengViewer(currentActivity, YOUR_ADCN_CLIENT_ID, YOUR_ADCN_SLOT_ID, True)",
				"com.paladin.Umeng.UmengViewer.showExchange(True)" }, Engine.DeviceCalls);

			Engine.DeviceCalls.Clear();
			admob.disableAds(false);
			// After disableAds, a new setupAds records nothing: the log holds only the destroyAds
			// call.
			admob.setupAds(true, AdMobViewer.TOP, "k", false);
			Assert.Equal(new[] { "com.paladin.Admob.AdMobViewer.destroyAds(False)" }, Engine.DeviceCalls);
			Assert.False(AdMobViewer.isShowAds);
		}
		finally { AdMobViewer.isShowAds = AdwoViewer.isShowAds = UmengViewer.isShowAds = true; }
	}

	[Fact]
	public void OfferWallInitFetchesTheBalanceAndConsumesPoints()
	{
		FenriRelViewer wall = new FenriRelViewer();
		wall.init(10, 0, false);
		// The second init adds no calls: the expected log has a single instance, init and
		// getBalance.
		wall.init(10, 0, false);
		FenriRelViewer.consume(30, false);
		Assert.Equal(new[] {
			"com.paladin.FenriRel.FenriRelViewer.instance()",
			"instance.init(YOUR_APP_ID, YOUR_APP_KEY, 1001, False)",
			"instance.getBalance(False)",
			"instance.consume(30, False)" }, Engine.DeviceCalls);
	}

	[Fact]
	public void AlarmNotificationSetsAndCancelsThroughTheReceiver()
	{
		AlarmNotification.setAlarm("n", "t", "l", AlarmNotification.NotifiyID_WEEK, 7, true, false, 1000L, 2000L, false);
		// Every static call builds a fresh AlarmReceiver; cancelling also sets its request code
		// and user data to -1.
		AlarmNotification.cancelAllAlarm(AlarmNotification.NotifiyID_Max, false);
		Assert.Equal(new[] {
			"new com.paladin.Util.AlarmReceiver()",
			"com.paladin.Util.AlarmReceiver.SetNotificationAlarm(n, t, l, 3, 7, True, False, 1000, 2000, False)",
			"new com.paladin.Util.AlarmReceiver()",
			"com.paladin.Util.AlarmReceiver.CancelAllNotification(10, False)",
			"new com.paladin.Util.AlarmReceiver()",
			"com.paladin.Util.AlarmReceiver.setRequestCode(-1)",
			"new com.paladin.Util.AlarmReceiver()",
			"com.paladin.Util.AlarmReceiver.setUserData(-1)" }, Engine.DeviceCalls);
	}
}
