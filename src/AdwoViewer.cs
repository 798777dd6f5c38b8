/*
 * Wraps a Java banner-ad object through Unity's Android bridge. The constructor picks a banner
 * unit ID from the channel number, fetches the current Unity activity and builds the Java object
 * once. The setupAds overloads, destroyAds and destroyOldAds then forward to methods of that
 * object. The static isShowAds flag is shared by every instance and makes each of these calls
 * return early once it is false; disableAds is the place in this class that clears it.
 */
using UnityEngine;


public class AdwoViewer
{
  /// <summary>
  /// Static, so disabling ads through one instance silences every instance.
  /// </summary>
  public static bool isShowAds = true;
  public const int BOTTOM = 80;
  /// <summary>
  /// CENTER equals CENTER_HORIZONTAL | CENTER_VERTICAL (1 | 16 = 17).
  /// </summary>
  public const int CENTER = 17;
  public const int CENTER_HORIZONTAL = 1;
  public const int CENTER_VERTICAL = 16;
  public const int LEFT = 3;
  public const int RIGHT = 5;
  public const int TOP = 48;
  public const string KEYWORDS = "Android App Game Action Arcade CS Counter Strike Gun 3D FPS Shooter Shooting Sniper Weapons Free";
  private const string MY_BANNER_UNIT_ID_Adwo = "YOUR_ADWO_BANNER_UNIT_ID";
  private const string MY_BANNER_UNIT_ID_ADCN = "YOUR_ADCN_BANNER_UNIT_ID";
  private const string MY_BANNER_UNIT_ID_AppChina = "YOUR_APPCHINA_BANNER_UNIT_ID";
  private AndroidJavaObject obj_AdwoViewer;
  private string MY_BANNER_UNIT_ID = MY_BANNER_UNIT_ID_ADCN;
  
  public AdwoViewer(int opchannel, int local, bool showDebug)
  {
		// If ads are already off, obj_AdwoViewer is never created and stays null.
		if(!isShowAds)
			return;
		
		// Any channel other than 0, 1 or 5 keeps the ADCN ID set by the field initializer.
		switch(opchannel)
		{
		case 0:
			MY_BANNER_UNIT_ID = MY_BANNER_UNIT_ID_ADCN;
			break;
		case 1:
			MY_BANNER_UNIT_ID = MY_BANNER_UNIT_ID_Adwo;
			break;
		case 5:
			MY_BANNER_UNIT_ID = MY_BANNER_UNIT_ID_AppChina;
			break;
		}

    AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
    AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

    if (Debug.isDebugBuild)
      Debug.Log("obj_Activity = " + obj_Activity);

    AndroidJavaClass cls_AdwoViewer = new AndroidJavaClass("com.paladin.Adwo.AdwoViewer");
    if (Debug.isDebugBuild)
      Debug.Log("setupAds cls_AdwoViewer = " + cls_AdwoViewer);

    obj_AdwoViewer = new AndroidJavaObject("com.paladin.Adwo.AdwoViewer", obj_Activity, MY_BANNER_UNIT_ID, showDebug);

    if (Debug.isDebugBuild)
      Debug.Log("setupAds object = " + obj_AdwoViewer);
  }

  public void setupAds(bool adViewEnabled, int align)
  {
		setupAds(adViewEnabled, align, KEYWORDS, Debug.isDebugBuild);
	}
	
  public void setupAds(bool adViewEnabled, int align, bool showDebug)
  {
		setupAds(adViewEnabled, align, KEYWORDS, showDebug);
	}
	
  public void setupAds(bool adViewEnabled, int align, string keywords, bool showDebug)
  {
		if(!isShowAds)
			return;
		
    // The Java setupAds receives this flag as an int, 1 or 0, and Call builds the Java method
    // signature from the argument types passed.
    int _adViewEnabled = adViewEnabled ? 1 : 0;
    
    obj_AdwoViewer.Call("setupAds", _adViewEnabled, align, keywords, showDebug);
  }

  public void destroyAds(bool showDebug)
  {
		if(!isShowAds)
			return;
		
    obj_AdwoViewer.Call("destroyAds", showDebug);
  }

  public void destroyOldAds(bool showDebug)
  {
		if(!isShowAds)
			return;
		
    obj_AdwoViewer.Call("destroyOldAds", showDebug);
  }
  
  public void disableAds(bool showDebug)
  {
		isShowAds = false;
	
	// The null check covers instances built while isShowAds was false.
	if(obj_AdwoViewer != null)
      obj_AdwoViewer.Call("destroyAds", showDebug);
  }
}
