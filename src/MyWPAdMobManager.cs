using UnityEngine;
using Prime31;
using Prime31.WinPhoneAdMob;

public class MyWPAdMobManager : MonoBehaviour
{
	/// <summary>
	///	Banner横位置方向类型
	/// <summary>
	public AdHorizontalAlignment BannerPosXKind;
	
	/// <summary>
	///	Banner纵位置方向类型
	/// <summary>
	public AdVerticalAlignment BannerPosYKind;
	
	/// <summary>
	///	是否表示
	/// <summary>
	public bool isShow = true;
	
	/// <summary>
	///	WPの広告ユニットID
	/// <summary>
	private string adUnitId = "YOUR_AD_UNIT_ID";	
	
	/// <summary>
	///	是否广告正在表示
	/// <summary>
	public static bool isShowAD = false;
		
	/// <summary>
	///	============================================
	///	Function: Awake
	///	Date: 2013.05.20
	/// <summary>
	private void Awake()
	{
		// Destroys its own GameObject as soon as it wakes, taking every component on that object
		// with it.
		Destroy(gameObject);
	}
    
}
