/*
 * Wraps an Android Java singleton for Unity and forwards init, offer-wall, balance, points and
 * ad-banner calls to it by method name through JNI. The constructor fetches the singleton into a
 * static field that every instance shares. Call init before the other methods. Every call is
 * skipped when that field is null. The static isShowAds flag gates fetching the object and the ad
 * methods.
 */
using UnityEngine;

public class FenriRelViewer{
	
	/// <summary>
	/// These match the android.view.Gravity values passed as align, for example CENTER =
	/// CENTER_HORIZONTAL | CENTER_VERTICAL (1 | 16 = 17).
	/// </summary>
	public const int BOTTOM=80;
	public const int CENTER=17;
	public const int CENTER_HORIZONTAL=1;
	public const int CENTER_VERTICAL=16;
	public const int LEFT=3;
	public const int RIGHT=5;
	public const int TOP=48;
	public const string KEYWORDS="Android App Game Action Arcade CS Counter Strike Gun 3D FPS Shooter Shooting Sniper Weapons Free";
	
	
	private string MY_APP_ID  = "YOUR_APP_ID";
	private string MY_APP_KEY = "YOUR_APP_KEY";
	/// <summary>
	/// Static, so once disableAds clears it, later constructors and the ad methods of every
	/// instance return early.
	/// </summary>
	public static bool isShowAds=true;
	private const string MY_APP_ID_SJ91 = "YOUR_APP_ID";
	private const string MY_APP_KEY_SJ91 = "YOUR_APP_KEY";
		
	/// <summary>
	/// Stays null if no instance was built while isShowAds was true.
	/// </summary>
	private static AndroidJavaObject obj_FenriRelViewer;
	private bool isInit = false;

	public FenriRelViewer() {
		
		if(!isShowAds){return;}
		
		using (AndroidJavaClass jc_FenriRelViewer = new AndroidJavaClass("com.paladin.FenriRel.FenriRelViewer")){
			obj_FenriRelViewer = jc_FenriRelViewer.CallStatic<AndroidJavaObject>("instance");
		}
	}
	
	public void init(int opchannel, int local, bool showDebug){
		
		string local_txt="1001";
		try{		 
			
			// isInit belongs to each instance, so a new instance calls init on the shared Java
			// object again.
			if( !isInit ){
				
				switch( opchannel ){
					case 10:
					case 18:							
						MY_APP_ID  = MY_APP_ID_SJ91;
						MY_APP_KEY = MY_APP_KEY_SJ91;	
						local_txt="1001";
						break;			
					default:
						MY_APP_ID  = MY_APP_ID_SJ91;
						MY_APP_KEY = MY_APP_KEY_SJ91;
						local_txt="1001";
						break;
				}					

				if( obj_FenriRelViewer !=null ){
					obj_FenriRelViewer.Call("init",MY_APP_ID,MY_APP_KEY,local_txt,showDebug);
				}
				
				// isInit is set only after both calls succeed, so an exception leaves it false and
				// init can be retried.
				getBalance(showDebug);
				isInit=true;
			}
		}catch(System.Exception e){
			if( Debug.isDebugBuild ) Debug.Log("FenriRelViewer Exception:"+e);
		}
		
	}
		
	
	public void showOfferWall( ){		
		showOfferWall(Debug.isDebugBuild);
	}
	public void showOfferWall(  bool showDebug ){
				
		if( obj_FenriRelViewer !=null ){
			obj_FenriRelViewer.Call("showOfferWall",showDebug);
		}
	}
	
	
	 
	public static void getBalance( bool showDebug ){		
		
		if( obj_FenriRelViewer !=null ){
			obj_FenriRelViewer.Call("getBalance",showDebug);
		}
	}
	
	public static void consume( int point, bool showDebug ){		
	
		if( obj_FenriRelViewer !=null ){
			obj_FenriRelViewer.Call("consume",point,showDebug);
		}
	}
	
	public void setupAds( bool adViewEnabled, int align){
		// The overloads fill in defaults: KEYWORDS, an interval of 20000 and Debug.isDebugBuild.
		setupAds( adViewEnabled, align, KEYWORDS ,Debug.isDebugBuild);
	}	
	
	public void setupAds( bool adViewEnabled, int align, bool showDebug){
		setupAds(adViewEnabled, align, KEYWORDS ,showDebug);
	}		
	
	public void setupAds( bool adViewEnabled, int align, string keywords, bool showDebug){
		setupAds( adViewEnabled, align, keywords, 20000, showDebug );
	}
	
	public void setupAds( bool adViewEnabled, int align, string keywords, int interval, bool showDebug){
		
		if(!isShowAds){return;}
		
		// The flag is passed to Java as 1 or 0, not as a bool.
		int m_adViewEnabled=0;
		if( adViewEnabled )m_adViewEnabled=1;
		if( obj_FenriRelViewer !=null ){
			obj_FenriRelViewer.Call("setupAds",m_adViewEnabled,align,keywords,interval,showDebug);
		}
	}
	
	public void destroyAds(bool showDebug){
		
		if(!isShowAds){return;}
		
		if( obj_FenriRelViewer !=null ){
			obj_FenriRelViewer.Call("destroyAds",showDebug);
		}
	}
	
	public void destroyOldAds(bool showDebug){
		
		if(!isShowAds){return;}
		
		if( obj_FenriRelViewer !=null ){
			obj_FenriRelViewer.Call("destroyOldAds",showDebug);
		}
	}
	
	
	public void disableAds(bool showDebug){
		
		isShowAds=false;
		
		// This calls the Java method directly, because destroyAds would now return early with the
		// flag cleared.
		if( obj_FenriRelViewer !=null ){
			obj_FenriRelViewer.Call("destroyAds",showDebug);
		}
	}
	
	public void destroy(){
		
		if( obj_FenriRelViewer !=null ){
			// This invokes a static Java method named destroy, and the C# reference is left set.
			obj_FenriRelViewer.CallStatic("destroy");
		}
	}
		
	
}
