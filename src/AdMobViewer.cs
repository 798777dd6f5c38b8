/*
 * Wraps an Android Java ad banner object through Unity's JNI bridge. The constructor builds the
 * Java object with a banner unit ID and keyword string, and the other methods forward setup and
 * teardown calls to it. Every method except disableAds checks the static isShowAds flag first, so
 * after disableAds clears it, later constructions and calls do nothing. A null Java object is also
 * skipped, so the methods do nothing if the constructor ran while ads were off.
 */
using UnityEngine;

public class AdMobViewer {

	public const int	BOTTOM	=	0x50,
						CENTER	=	0x11,
						CENTER_HORIZONTAL = 1,
						CENTER_VERTICAL =  0x10,
						LEFT	=	0x03,
						RIGHT	=	0x05,
						TOP		=	0x30;

	public const string KEYWORDS = "Android App Game Action Arcade CS Counter Strike Gun 3D FPS Shooter Shooting Sniper Weapons Free";
	private const string MY_BANNER_UNIT_ID_Paladin = "ca-app-pub-0000000000000000/0000000000";
	private AndroidJavaObject obj_AdMobViewer;
	private string MY_BANNER_UNIT_ID;

	/// <summary>
	/// Static, so one disableAds call turns ads off for every instance until something sets it back
	/// to true.
	/// </summary>
	public static bool isShowAds = true;
	
	public AdMobViewer (int opchannel,int local, bool showDebug){
	
		if(isShowAds)
		{
			switch(opchannel)
			{
			case 3:
				MY_BANNER_UNIT_ID = MY_BANNER_UNIT_ID_Paladin;
				break;
			default:
				MY_BANNER_UNIT_ID = MY_BANNER_UNIT_ID_Paladin;
				break;
			}

			AndroidJavaClass cls_AdMobViewer= new AndroidJavaClass("com.paladin.Admob.AdMobViewer");
			if(Debug.isDebugBuild)
				Debug.Log("setupAds cls_AdMobViewer = "+cls_AdMobViewer);
			
			obj_AdMobViewer  = new AndroidJavaObject("com.paladin.Admob.AdMobViewer",MY_BANNER_UNIT_ID,KEYWORDS,showDebug);
			if(Debug.isDebugBuild)
				Debug.Log("setupAds object = "+obj_AdMobViewer);
		}
	}

	public void setupAds(bool adViewEnabled, int align)
	{
		// Falls back to the default keyword string and enables logging only in debug builds.
		setupAds(adViewEnabled,align,KEYWORDS,Debug.isDebugBuild);
	}
	
	public void setupAds(bool adViewEnabled, int align,bool showDebug)
	{
		setupAds(adViewEnabled,align,KEYWORDS,showDebug);
	}
	
	public void setupAds(bool adViewEnabled, int align, string keywords, bool showDebug){
	
		if(isShowAds)
		{
			// The flag reaches the Java side as 1 or 0, not as a bool.
			int _adViewEnabled = adViewEnabled?1:0;
			if(obj_AdMobViewer!=null) 
			{
				
				obj_AdMobViewer.Call("setupAds",_adViewEnabled,align,keywords,showDebug);
			}
		}
		
		
	}

	public void destroyAds(bool showDebug){
		if(isShowAds)
		{
			if(obj_AdMobViewer!=null)
				obj_AdMobViewer.Call("destroyAds",showDebug);
		}

	}

	public void destroyOldAds(bool showDebug){
		if(isShowAds)
		{
			if(obj_AdMobViewer!=null)
				obj_AdMobViewer.Call("destroyOldAds",showDebug);
		}
	}
	public void disableAds(bool showDebug){
		// The flag is cleared first, but this method does not check it, so the destroyAds call
		// still reaches Java.
		isShowAds = false;
		if(obj_AdMobViewer!=null)
			obj_AdMobViewer.Call("destroyAds",showDebug);
	}
}
