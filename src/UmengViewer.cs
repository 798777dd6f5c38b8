/*
 * Wraps a Java ad viewer object, created through Unity's Android bridge, and forwards calls to it
 * by method name. The constructor picks client and slot ids from the channel number, fetches the
 * current activity from UnityPlayer, and builds the Java object with them. The static isShowAds
 * flag gates construction and most calls, and disableAds clears it for every instance.
 * showExchange checks whether the Java object exists instead.
 */
using UnityEngine;

public class UmengViewer {
	
	public const int BOTTOM = 0x50;
	
	public const int CENTER = 0x11;
	
	public const int CENTER_HORIZONTAL = 1;
	
	public const int CENTER_VERTICAL = 16;
	
	public const int LEFT = 3;

	public const int RIGHT = 5;
	
	public const int TOP = 0x30;
    
    /// <summary>
    /// Space-separated terms joined into one string, used as the default keywords by the two
    /// shorter setupAds overloads.
    /// </summary>
    public const string KEYWORDS = "" +
        "Android " +
            "App " +
            "Game " +
            "Action " +
            "Arcade " +
            "CS " +
            "Counter " +
            "Strike " +
            "Gun " +
            "3D " +
            "FPS " +    // First-person shooter games
            "Shooter " +
            "Shooting " +
            "Sniper " +
            "Weapons " +
            "Free" +
        "";

	private const string MY_CLIENT_ID_ADCN = "YOUR_ADCN_CLIENT_ID";
	private const string MY_SLOT_ID_ADCN = "YOUR_ADCN_SLOT_ID";
	
	private const string MY_CLIENT_ID_UMENG = "YOUR_UMENG_CLIENT_ID";
	private const string MY_SLOT_ID_UMENG = "YOUR_UMENG_SLOT_ID";
	
	private AndroidJavaObject obj_UmengViewer;
	
	/// <summary>
	/// Umeng ids are the default, so any channel other than 0 or 8 keeps them.
	/// </summary>
	private string MY_CLIENT_ID = MY_CLIENT_ID_UMENG;
	private string MY_SLOT_ID = MY_SLOT_ID_UMENG;

    public static bool  isShowAds = true;
	
	public UmengViewer(int opchannel, int local, bool showDebug) {

        if (!isShowAds)
        {
            // Returning here leaves obj_UmengViewer null, which showExchange and disableAds check
            // for.
            return;
        }


        switch (opchannel)
        {
            case 0:
                MY_CLIENT_ID = MY_CLIENT_ID_ADCN;
                MY_SLOT_ID = MY_SLOT_ID_ADCN;
                break;

            case 8:
                MY_CLIENT_ID = MY_CLIENT_ID_UMENG;
                MY_SLOT_ID = MY_SLOT_ID_UMENG;
                break;

            default:
                break;
        }
		
		// The activity is fetched first because it is the first constructor argument of the Java
		// object.
		AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		
		if (Debug.isDebugBuild) { Debug.Log("obj_Activity = " + obj_Activity); }
		
		// This class handle is used only for the debug log below.
		AndroidJavaClass cls_UmengViewer = new AndroidJavaClass("com.paladin.Umeng.UmengViewer");
		if (Debug.isDebugBuild) { Debug.Log("setupAds cls_UmengViewer = " + cls_UmengViewer); }
		
		obj_UmengViewer=new AndroidJavaObject("com.paladin.Umeng.UmengViewer", obj_Activity, MY_CLIENT_ID, MY_SLOT_ID, showDebug);
		if (Debug.isDebugBuild) { Debug.Log("setupAds object = " + obj_UmengViewer); }
	}

    public void showExchange()
    {
        showExchange(Debug.isDebugBuild);
    }

    public void showExchange(bool showDebug)
    {
        // Null when the constructor returned early because ads were off.
        if (obj_UmengViewer == null)
        {
            return;
        }

        obj_UmengViewer.Call("showExchange", showDebug);
    }
	
	public void setupAds(bool adViewEnabled, int align) {
		setupAds(adViewEnabled, align, KEYWORDS, Debug.isDebugBuild);
	}

	public void setupAds(bool adViewEnabled, int align, bool showDebug) {
		setupAds(adViewEnabled, align, KEYWORDS, showDebug);
	}
	

	public void setupAds(bool adViewEnabled, int align, string keywords, bool showDebug) {
        if (!isShowAds)
        {
            return;
        }

		// The flag is passed to Java as 1 or 0.
		int flag_adViewEnabled = adViewEnabled?1:0;
		obj_UmengViewer.Call("setupAds", flag_adViewEnabled, align, keywords, showDebug);
	}
	
	public void destroyAds(bool showDebug)
    {
        if (!isShowAds)
        {
            return;
        }

        obj_UmengViewer.Call("destroyAds", showDebug);
	}

    public void destroyOldAds(bool showDebug)
    {
        if (!isShowAds)
        {
            return;
        }

        obj_UmengViewer.Call("destroyOldAds", showDebug);
    }

    public void disableAds(bool showDebug)
    {
        // Cleared before destroying, so every later setupAds, destroyAds and destroyOldAds call on
        // any instance returns early; no method here sets it back to true.
        isShowAds = false;

        if (obj_UmengViewer != null)
        {
            obj_UmengViewer.Call("destroyAds", showDebug);

        }
	}

}
