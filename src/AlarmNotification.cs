/*
 * Static helpers that schedule, cancel and query notification alarms through a Java AlarmReceiver
 * class. Each call creates a fresh Java object, invokes a static method on its class and disposes
 * the object when the using block ends. The Java side keeps a request code and user data;
 * cancelAllAlarm writes -1 to both after cancelling.
 */
using UnityEngine;

public class AlarmNotification : MonoBehaviour
{
	/// <summary>
	/// Left at its default of 0, so the IDs run from 0 to 9, with NotifiyID_Max one past the last.
	/// </summary>
	public static int NotifiyID_Day;
	public static int NotifiyID_Day1 = 1;
	public static int NotifiyID_Day2	= 2;
	public static int NotifiyID_WEEK	= 3;
	public static int NotifiyID_WEEK1	= 4;
	public static int NotifiyID_WEEK2	= 5;
	public static int NotifiyID_TEST1	= 6;
	public static int NotifiyID_TEST2 	= 7;
	public static int NotifiyID_TEST3 	= 8;
	public static int NotifiyID_TEST4 	= 9;	
	public static int NotifiyID_Max 	= 10;	
	public static bool checkNotification = false;
	public static bool isDebug = false;
	/// <summary>
	/// Forwards every argument, in the same order, to the Java SetNotificationAlarm; debug builds
	/// also log the two millisecond values.
	/// </summary>
	public static void setAlarm(string name, string title, string label, int requestCode, int userData, bool isRepeat, bool autoStart, long triggerAtMillis, long intervalMillis, bool isDebug)
	{
		if(Debug.isDebugBuild)
			Debug.Log("setAlarm,triggerAtMillis=" + triggerAtMillis + ",intervalMillis=" + intervalMillis);
		using(AndroidJavaObject obj = new AndroidJavaObject("com.paladin.Util.AlarmReceiver"))
		{
			obj.CallStatic("SetNotificationAlarm",name, title, label, requestCode, userData, isRepeat, autoStart, triggerAtMillis,intervalMillis,isDebug);
		}
	}
	
	public static void cancelAlarm(int requestCode,bool isDebug)
	{
		if(Debug.isDebugBuild)
			Debug.Log("call setAlarm");
		using(AndroidJavaObject obj = new AndroidJavaObject("com.paladin.Util.AlarmReceiver"))
		{
			obj.CallStatic("CancelNotificationAlarm",requestCode,isDebug);
		}
	}
	
	public static void cancelAllAlarm(int maxCode,bool isDebug)
	{
		if(Debug.isDebugBuild)
			Debug.Log("call cancelAllAlarm");
		using(AndroidJavaObject obj = new AndroidJavaObject("com.paladin.Util.AlarmReceiver"))
		{
			obj.CallStatic("CancelAllNotification",maxCode,isDebug);
		}
		// After cancelling, the stored request code and user data are both set to -1 through
		// setRequestCode and setUserData.
		resetRequestCode();
		resetUserData();
	}
	
	public static int getRequestCode()
	{
		if(Debug.isDebugBuild)
			Debug.Log("call getRequestCode");
		using(AndroidJavaObject obj = new AndroidJavaObject("com.paladin.Util.AlarmReceiver"))
		{
			// Reads the value held on the Java side; resetRequestCode writes -1 to it.
			return obj.CallStatic<int>("getRequestCode");
		}
	}
	
	public static void resetRequestCode()
	{
		if(Debug.isDebugBuild)
			Debug.Log("call resetRequestCode");
		using(AndroidJavaObject obj = new AndroidJavaObject("com.paladin.Util.AlarmReceiver"))
		{
			obj.CallStatic("setRequestCode",-1);
		}
	}
	
	public static int getUserData()
	{
		if(Debug.isDebugBuild)
			Debug.Log("call getUserData");
		using(AndroidJavaObject obj = new AndroidJavaObject("com.paladin.Util.AlarmReceiver"))
		{
			// Reads the Java-side user data; resetUserData writes -1 to it.
			return obj.CallStatic<int>("getUserData");
		}
	}
	
	public static void resetUserData()
	{
		if(Debug.isDebugBuild)
			Debug.Log("call resetUserData");
		using(AndroidJavaObject obj = new AndroidJavaObject("com.paladin.Util.AlarmReceiver"))
		{
			obj.CallStatic("setUserData",-1);
		}
	}
}
