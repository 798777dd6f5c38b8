/*
 * Several Unity components that react to platform and offer-wall events. The iCloud, Windows Phone
 * store and StoreKit handlers delete their own GameObject as soon as they wake. The TNK, Tapjoy,
 * Yijifen and FenriRel handlers all follow one chain: a balance query (on resume or after an
 * award) reports points, the points are consumed or spent, and the spend response credits them to
 * the player, saves, and asks the matching manager to refresh the money. MyNotificationHandler
 * keeps one persistent instance, schedules daily and weekly reminder alarms when the app pauses,
 * and cancels them again from Update once the app runs.
 */
using UnityEngine;
using System;
using Boo.Lang;


[Serializable]

public class MyiCloudEventHandler : iCloudEventListener
{

	public override void Awake()
	{	
		Destroy(gameObject);
	}

}

[Serializable]
public class MyWPStoreEventHandler : MonoBehaviour
{
	

	public void Awake()
	{
		Destroy(gameObject);
	}
}

[Serializable]
public class MyStoreKitEventHandler : StoreKitEventListener
{
	public override void Awake()
	{
		Destroy (gameObject);
	}
}


[Serializable]
public class MyTNKAndroidEventHandler : TNKAndroidEventListener
{


	public override void getUpdatePointsEvent (int points)
	{
		base.getUpdatePointsEvent (points);
		
		// A reported balance of 1 or less is left unconsumed; anything higher is consumed in full,
		// and the credit happens later in getSpendPointsResponseEvent.
		if (points > 1)
			TNKViewer.Instance.consume (points, Debug.isDebugBuild);
		
		
	}

	public override void getSpendPointsResponseEvent (int points)
	{
		base.getSpendPointsResponseEvent (points);
		changePointtoMoney (points);
		
	}

	public override void changePointtoMoney (int points)
	{
		ConstInstance.updatePlayerCash (points);
		ConstInstance.writeFile ();		
		// The order matters: the cash is changed first, then written to file, and only then is the
		// manager asked to refresh the shown money.
		new TNKAndroidManager ().getUpdateMoney ();
	
		
		
	}

	public override void OnApplicationPause (bool pause)
	{
		if (Debug.isDebugBuild)
			Debug.Log ("OnApplicationPause():" + pause);
		
		// Resuming (pause false) re-queries the balance, which comes back through
		// getUpdatePointsEvent and starts the consume-and-credit chain.
		if (!pause && ConstInstance.useTNKOfferWall)
			TNKViewer.Instance.getBalance (Debug.isDebugBuild);
		
	}
}



[Serializable]
public class MyTapjoyAndroidEventHandler : TapjoyAndroidEventListener
{
	/// <summary>
	/// Holds the amount sent to spendTapPoints, because the spend response only carries a string
	/// and not the number of points.
	/// </summary>
	public int serverPoints = 0;



	public override void getUpdatePointsEvent (int points)
	{
		
		base.getUpdatePointsEvent (points);
		
		if (points > 0) {
			TapjoyAndroid.spendTapPoints (points);
			// With a balance of 30, spendTapPoints(30) is requested and 30 is kept here until the
			// response arrives.
			serverPoints = points;
		}
		

	}

	public override void getSpendPointsResponseEvent (string param)
	{
		base.getSpendPointsResponseEvent (param);
		changePointtoMoney (serverPoints);
		// Reset after crediting, so a further spend response without a new balance update credits
		// 0.
		serverPoints = 0;
	}


	public override void changePointtoMoney (int point)
	{
		
		
        
		ConstInstance.updatePlayerCash (point);
		ConstInstance.writeFile ();	
		
		new TapjoyAndroidManager ().getUpdateMoney ();

	}
	

	public override void earnedTapPointsEvent (string param)
	{
		base.earnedTapPointsEvent (param);
		// Earning points only triggers a fresh balance query; the credit itself comes through
		// getUpdatePointsEvent and the spend response.
		TapjoyAndroid.getTapPoints ();
	}

	public override void OnApplicationPause (bool pause)
	{			
		if (Debug.isDebugBuild)
			Debug.Log ("OnApplicationPause():" + pause);
		
		if (!pause && ConstInstance.useTapJoy)
			TapjoyAndroid.getTapPoints ();
		
	}


}




[Serializable]
public class MyYijifenAndroidEventHandler : YijifenAndroidEventListener
{


	public override void getUpdatePointsEvent (int points)
	{
		
		
		base.getUpdatePointsEvent (points);
		
		if (points > 1)
			YijifenViewer.consume (points, Debug.isDebugBuild);

	}

	public override void getSpendPointsResponseEvent (int points)
	{
		base.getSpendPointsResponseEvent (points);
		changePointtoMoney (points);		
	}


	public override void changePointtoMoney (int points)
	{

		ConstInstance.updatePlayerCash (points);
		ConstInstance.writeFile ();
		new YijifenAndroidManager().getUpdateMoney ();
	}

	public override void getAwardPointsResponseEvent (string param)
	{
		base.getAwardPointsResponseEvent (param);
		// After an award the balance is queried again, so awarded points reach the player through
		// the consume path.
		YijifenViewer.getBalance (Debug.isDebugBuild);
		
	}

	public override void OnApplicationPause (bool pause)
	{
		if (Debug.isDebugBuild)
			Debug.Log ("OnApplicationPause():" + pause);
		
		if (!pause && ConstInstance.useYijifenOfferWall)
			YijifenViewer.getBalance (Debug.isDebugBuild);
		
	}
	
}


[Serializable]
public class MyFenriRelAndroidEventHandler: FenriRelAndroidEventListener 
{
	
	public override void getUpdatePointsEvent (int points)
	{
		base.getUpdatePointsEvent (points);
		if (points > 1)
			FenriRelViewer.consume(points,debug);		

	}
	
	public override void getSpendPointsResponseEvent (int points)
	{
		base.getSpendPointsResponseEvent (points);
		changePointtoMoney (points);		
	}


	public override void changePointtoMoney (int points)
	{
		// Unlike the other offer walls, this one credits coins through updatePlayerCoin rather
		// than cash.
		ConstInstance.updatePlayerCoin (points);
		ConstInstance.writeFile ();
		new FenriRelAndroidManager().getUpdateMoney ();
	}
	

	
	public override void getAwardPointsResponseEvent (string param)
	{
		base.getAwardPointsResponseEvent (param);
		FenriRelViewer.getBalance(debug);
		
	}



	//app close, launch
	public override void OnApplicationPause (bool pause)
	{
		if (Debug.isDebugBuild)
			Debug.Log ("OnApplicationPause():" + pause);
		
		if (!pause && ConstInstance.useFenriRelOfferWall)
			FenriRelViewer.getBalance(debug);
		
	}


}

[Serializable]
public class MyNotificationHandler : MonoBehaviour
{

	[NonSerialized]
	public static MyNotificationHandler instance = null;
	/// <summary>
	/// Read from ConstInstance when the component is constructed, so a later change to
	/// useGameNotification does not change this field.
	/// </summary>
	public bool canSetNotification = ConstInstance.useGameNotification;
	public bool isTestMode = false;

	public new void Awake ()
	{
		if (ConstInstance.useGameNotification) {
			//check instance
			if (instance) {
				if (Debug.isDebugBuild)
					Debug.Log ("MyNotificationHandler - Awake() instance already exist");
				Destroy (gameObject);
				return;
			}
			
			//set instance
			instance = this;
			gameObject.name = GetType ().ToString ();
			DontDestroyOnLoad (this);

			
			// A hook for subclasses, run after the instance is registered and before the free gift
			// state is initialised.
			myInit ();

			ConstInstance.initFreeGift ();

			if (Debug.isDebugBuild)
				Debug.Log ("MyNotificationHandler - Awake");

		} else {

			if (Debug.isDebugBuild)
				Debug.Log ("MyNotificationHandler - useGameNotification = false");
			
			Destroy (gameObject);
		}

	}

	//app close, launch
	public new void OnApplicationPause (bool paused)
	{
		Debug.Log ("MyNotificationHandler OnApplicationPause:" + paused.ToString ());
		
		if (paused) {
				
			// Reminders are scheduled only on the way into the background, not on resume.
			if (canSetNotification)			
				setNotifications ();
			
		}
	}
	
	// Update is called once per frame
	public new void Update ()
	{
		// setNotifications clears this flag, so the first Update after it sets the flag again,
		// resumes the daily gift count when a request code other than -1 is reported, and cancels
		// every alarm.
		if (AlarmNotification.checkNotification == false) {

			AlarmNotification.checkNotification = true;
		
			if (AlarmNotification.getRequestCode () != - 1)
				ConstInstance.resumeDailyGiftCount ();

			cleanNotification ();

		}
	}



	public virtual void myInit ()
	{

	}

	public virtual void setNotifications ()
	{
		//1일짜리 리워드 초기화
		DateTime new_date = ConstInstance.getDayGiftNotificationTime ();
		
		string notification_string = LevelData.getNotificationString (0);
		
		if (Debug.isDebugBuild)
			Debug.Log ("getDayGiftNotificationTime() - getTime : " + new_date);
		

		// The daily reminder goes out three times: at the base time and one and two days later,
		// with IDs Day, Day1 and Day2. Only this first one passes autoStart as true.
		setAlarm (notification_string, AlarmNotification.NotifiyID_Day, 0, new_date, 0, false, true);

		new_date = new_date.AddDays (1);

		setAlarm (notification_string, AlarmNotification.NotifiyID_Day1, 0, new_date, 0, false, false);
						
		new_date = new_date.AddDays (1);

		setAlarm (notification_string, AlarmNotification.NotifiyID_Day2, 0, new_date, 0, false, false);


		// Test mode skips saving the free gift time once and then switches itself off.
		if (isTestMode)
			isTestMode = false;
		else
			ConstInstance.saveFreeGiftDateTime ();

		//1주일짜리 일단
			
		new_date = ConstInstance.getFreeGiftNotificationTime ();

		if (Debug.isDebugBuild)
			Debug.Log ("getFreeGiftNotificationTime() - getTime : " + new_date + " ConstInstance.freeGiftState : " + ConstInstance.freeGiftState);
			
		// Index 0 is read as the chip reward and index 1 as the gem reward, so the array must hold
		// at least two entries unless the chip reward is positive.
		int[] reward = ConstInstance.getFreeGiftRewardInfo ();

		notification_string = string.Empty;

		// A weekly reminder is only scheduled for a time still in the future.
		if (new_date > DateTime.Now) { 

			if (Debug.isDebugBuild)
				Debug.Log (" System.DateTime.Now  : " + DateTime.Now);
				
			// State 1 uses message 1 for chips and message 3 otherwise. State 2 uses message 2 for
			// chips and message 3 otherwise. For example, with state 2 and reward {0, 5}, message
			// 3 is chosen.
			if (ConstInstance.freeGiftState == 1) {				
				if (reward [0] > 0) {  //chip
					notification_string = LevelData.getNotificationString (1);
				} else if (reward [1] > 0) { //gem
					notification_string = LevelData.getNotificationString (3);					
				} else {					
					notification_string = LevelData.getNotificationString (3);
				}
			} else if (ConstInstance.freeGiftState == 2) {				
				if (reward [0] > 0) {  //chip
					notification_string = LevelData.getNotificationString (2);
				} else if (reward [1] > 0) { //gem
					notification_string = LevelData.getNotificationString (3);					
				} else {					
					notification_string = LevelData.getNotificationString (3);
				}
					
			}
				
				
			
			// Any state other than 1 or 2 leaves the message empty, so no weekly alarms are set.
			if (notification_string != string.Empty) {
				
				// Schedules the weekly reminder as a repeating alarm with an interval of 604800000
				// milliseconds, which is 7 × 24 × 3600 × 1000, one week. The two follow-up alarms a
				// day and two days later fire only once.
				setAlarm (notification_string, AlarmNotification.NotifiyID_WEEK, ConstInstance.freeGiftState, new_date, 604800000, true, true);
				
				new_date = new_date.AddDays (1);

				setAlarm (notification_string, AlarmNotification.NotifiyID_WEEK1, ConstInstance.freeGiftState, new_date, 0, false, false);
				
				new_date = new_date.AddDays (1);

				setAlarm (notification_string, AlarmNotification.NotifiyID_WEEK2, ConstInstance.freeGiftState, new_date, 0, false, false);
			}
		}

		if (Debug.isDebugBuild) {			
			Debug.Log ("notification_string:" + notification_string);	
		}


		// Marks that alarms are pending; Update uses this to handle and cancel them once frames
		// run again.
		AlarmNotification.checkNotification = false;


	}

	

	public virtual void cleanNotification ()
	{

		// Cancels all alarms using NotifiyID_Max as the bound passed to the plugin.
		AlarmNotification.cancelAllAlarm (AlarmNotification.NotifiyID_Max, AlarmNotification.isDebug);



	}

	public static void setAlarm (string _message,  int requestCode, int user_data, System.DateTime _new_date, int interval, bool _is_repeat, bool autoStart)
	{

		// Message 4 serves as both title and ticker text. The date is converted to UTC before
		// being turned into a timestamp, so local time zone offsets do not shift the alarm.
		AlarmNotification.setAlarm (LevelData.getNotificationString (4), LevelData.getNotificationString (4), _message, requestCode, user_data, _is_repeat, autoStart, ConstInstance.getTimeStamp (_new_date.ToUniversalTime ()), interval, AlarmNotification.isDebug);
	
	}

	
}
