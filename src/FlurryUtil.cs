/// <summary>
/// Static helpers that report game events to Flurry through the Prime31 plugin. Each reporter
/// writes a debug log in debug builds and sends its event only when ConstInstance.useFlurry is set.
/// FlurryInit starts the session at most once, guarded by ConstInstance.isFlurryInit. Every event
/// carries a fresh dictionary of string parameters, with each key added once.
/// </summary>
[System.Serializable]
public class FlurryUtil : UnityEngine.MonoBehaviour
{
	public static void FlurryInit()
	{
		// 120000 ms is two minutes: a return to the app within that gap continues the same
		// session.
		float continueSessionMillis = 120000f;
		if (ConstInstance.useFlurry && !ConstInstance.isFlurryInit)
		{
			// The flag is set before any plugin call, so a failure further down still blocks a
			// second attempt.
			ConstInstance.isFlurryInit = true;
			System.Collections.Generic.Dictionary<string, string> dictionary = new System.Collections.Generic.Dictionary<string, string>();
			// Device reads as the model and the operating system joined by an underscore.
			dictionary.Add("Device", Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(UnityEngine.SystemInfo.deviceModel, "_"), UnityEngine.SystemInfo.operatingSystem));
			// The continuation window is set before startSession so that it applies to this
			// session.
			Prime31.FlurryAnalytics.setContinueSessionMillis((long)continueSessionMillis);
			Prime31.FlurryAnalytics.startSession("YOUR_FLURRY_API_KEY", false);
			// Channel joins operatorChannel and buildLocal with an underscore. BuildInfo is logged
			// only after the session has started.
			dictionary.Add("Channel", Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition((object)ConstInstance.operatorChannel, "_"), (object)ConstInstance.buildLocal));
			Prime31.FlurryAnalytics.logEvent("BuildInfo", dictionary);
			Prime31.FlurryAnalytics.onPageView();
		}
	}

	public static void FlurryWebLink(string url)
	{
		if (UnityEngine.Debug.isDebugBuild)
		{
			UnityEngine.Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition("FlurryWebLink=", url));
		}
		if (ConstInstance.useFlurry)
		{
			System.Collections.Generic.Dictionary<string, string> dictionary = new System.Collections.Generic.Dictionary<string, string>();
			dictionary.Add("Website", url);
			Prime31.FlurryAnalytics.logEvent("MyLinks", dictionary);
		}
	}

	public static void FlurryRating(bool isOK)
	{
		if (UnityEngine.Debug.isDebugBuild)
		{
			UnityEngine.Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition("FlurryRating=", (object)isOK));
		}
		if (ConstInstance.useFlurry)
		{
			System.Collections.Generic.Dictionary<string, string> dictionary = new System.Collections.Generic.Dictionary<string, string>();
			// The choice becomes the text OK or Cancel under the Select key.
			dictionary.Add("Select", (!isOK) ? "Cancel" : "OK");
			Prime31.FlurryAnalytics.logEvent("Rating", dictionary);
		}
	}

	public static void FlurryPromotion(string _name, bool isOK)
	{
		if (UnityEngine.Debug.isDebugBuild)
		{
			UnityEngine.Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("FlurryPromotion name : ", _name), " , isOK : "), (object)isOK));
		}
		if (ConstInstance.useFlurry)
		{
			System.Collections.Generic.Dictionary<string, string> dictionary = new System.Collections.Generic.Dictionary<string, string>();
			dictionary.Add("Select", (!isOK) ? "Cancel" : "OK");
			// The promotion name is part of the event name, so each promotion shows up as its own
			// event: Promotion_ followed by the name.
			Prime31.FlurryAnalytics.logEvent(Boo.Lang.Runtime.RuntimeServices.op_Addition("Promotion_", _name), dictionary);
		}
	}

	public static void FlurryPlayGame(int gameMode, int _star)
	{
		if (UnityEngine.Debug.isDebugBuild)
		{
			// In debug builds the level result and all three equipment names are looked up and
			// logged even when Flurry is off.
			UnityEngine.Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("FlurryPlayGame, LevelResult=", (object)gameMode), ":"), ConstInstance.getCurrentLevelString()), "-"), (object)_star));
		}
		if (UnityEngine.Debug.isDebugBuild)
		{
			UnityEngine.Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition("FlurryPlayGame, MasterWeapon=", LevelData.ItemFullData[0][ConstInstance.getLevelDataEquipmentID(0)][LevelData.ITEM_ITEM_NAME]));
		}
		if (UnityEngine.Debug.isDebugBuild)
		{
			UnityEngine.Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition("FlurryPlayGame, SecondaryWeapon=", LevelData.ItemFullData[1][ConstInstance.getLevelDataEquipmentID(1)][LevelData.ITEM_ITEM_NAME]));
		}
		if (UnityEngine.Debug.isDebugBuild)
		{
			UnityEngine.Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition("FlurryPlayGame, Character=", LevelData.ItemFullData[2][ConstInstance.getLevelDataEquipmentID(2)][LevelData.ITEM_ITEM_NAME]));
		}
		if (ConstInstance.useFlurry)
		{
			System.Collections.Generic.Dictionary<string, string> dictionary = new System.Collections.Generic.Dictionary<string, string>();
			// LevelResult is gameMode, a colon, the current level string, a dash and the star
			// count; gameMode 2 with 3 stars gives 2:L-3 for level string L.
			dictionary.Add("LevelResult", Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition((object)gameMode, ":"), ConstInstance.getCurrentLevelString()), "-"), (object)_star));
			// Each equipment name comes from ItemFullData, indexed by slot 0, 1 or 2, then by the
			// equipped ID from getLevelDataEquipmentID, then by the name column.
			dictionary.Add("MasterWeapon", LevelData.ItemFullData[0][ConstInstance.getLevelDataEquipmentID(0)][LevelData.ITEM_ITEM_NAME]);
			dictionary.Add("SecondaryWeapon", LevelData.ItemFullData[1][ConstInstance.getLevelDataEquipmentID(1)][LevelData.ITEM_ITEM_NAME]);
			dictionary.Add("Character", LevelData.ItemFullData[2][ConstInstance.getLevelDataEquipmentID(2)][LevelData.ITEM_ITEM_NAME]);
			Prime31.FlurryAnalytics.logEvent("PlayGame", dictionary);
		}
	}

	public static void FlurryFreeGift(string gift)
	{
		if (UnityEngine.Debug.isDebugBuild)
		{
			UnityEngine.Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition("FlurryFreeGift=", gift));
		}
		if (ConstInstance.useFlurry)
		{
			System.Collections.Generic.Dictionary<string, string> dictionary = new System.Collections.Generic.Dictionary<string, string>();
			dictionary.Add("Gift", gift);
			Prime31.FlurryAnalytics.logEvent("FreeGift", dictionary);
		}
	}

	public static void FlurrySafeHouseItem(int itemType, int itemIndex)
	{
		if (UnityEngine.Debug.isDebugBuild)
		{
			UnityEngine.Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("FlurrySafeHouseItem itemType=", (object)itemType), ",itemIndex="), (object)itemIndex));
		}
		if (ConstInstance.useFlurry)
		{
			System.Collections.Generic.Dictionary<string, string> dictionary = new System.Collections.Generic.Dictionary<string, string>();
			// ItemUnlock is the type and index joined by a dash, so type 2 with index 5 gives 2-5.
			// It shares the SafeHouse event name with FlurrySafeHouseSlot and is told apart by its
			// parameter key.
			dictionary.Add("ItemUnlock", Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition((object)itemType, "-"), (object)itemIndex));
			Prime31.FlurryAnalytics.logEvent("SafeHouse", dictionary);
		}
	}

	public static void FlurrySafeHouseSlot(int paidCount)
	{
		if (UnityEngine.Debug.isDebugBuild)
		{
			UnityEngine.Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition("FlurrySafeHouseSlot paidCount=", (object)paidCount));
		}
		if (ConstInstance.useFlurry)
		{
			System.Collections.Generic.Dictionary<string, string> dictionary = new System.Collections.Generic.Dictionary<string, string>();
			// Adding the count to an empty string turns it into the text value the dictionary
			// needs, so 3 becomes the string 3.
			dictionary.Add("PaidPlay", Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, (object)paidCount));
			Prime31.FlurryAnalytics.logEvent("SafeHouse", dictionary);
		}
	}

	public virtual void Main()
	{
	}
}
