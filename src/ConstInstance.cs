using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// The game's static state: build settings and feature switches, the selected mode and stage, and the
/// player's progress, which storeData records by section and writeFile saves under
/// Application.persistentDataPath. The boot scene holds one instance (instance) that reads the save back,
/// plays the interface sounds and owns the level fader.
/// </summary>
public class ConstInstance : MonoBehaviour
{
	public enum SOUND_TYPE
	{
		BUTTON,
	}

	public static ConstInstance instance;
	public LevelLoadFade levelLoadFade;
	public AudioClip[] soundClips;

	// ---- build settings ----
	public static Local buildLocal = Local.en_US;
	public static OperatorChannel operatorChannel = OperatorChannel.AndroidMarket;
	public static string bundleVersion = "1.0.0";
	public static string[] webURL = new string[] { "YOUR_SUPPORT_URL" };
	public static string UnityAdsID = "YOUR_UNITY_ADS_ID";
	/// <summary>
	/// Set for builds whose data ships in an expansion (OBB) file that Google Play serves.
	/// </summary>
	public static bool useSplitApplicationBinary = false;
	public static string Google_Public_Key = "YOUR_GOOGLE_PUBLIC_KEY";

	// ---- feature switches (CheckPlugin removes the objects of the services that are off) ----
	public static bool useAdMob, useAndroidIAB, useAmazonIAP, useLGIAP, useKTIAP, useTStoreIAP;
	public static bool useVELNENO_IAP, useVELNENO_CMIAP, useVELNENO_MMIAP, useVELNENO_CTIAP, useVELNENO_CUIAP, useVELNENO_UnionIAP;
	public static bool useFenriRelOfferBanner, useFenriRelOfferWall, useTNKOfferWall, useYijifenOfferWall, useTapJoy;
	public static bool useGCM, useGPGS, useParse, usePushwoosh, useFlurry, isFlurryInit;
	public static bool useGameNotification = true;
	public static bool showUnityAds = true;
	public static bool showFPS, showGameDebug, unDeadMode, DebugMode;

	// ---- the run ----
	public static GameMode gameMode = GameMode.Endless;
	public static int mainLevelSelectIndex;
	public static int subLevelSelectIndex;
	public static bool dynamicMode;
	public static bool openStorefromGame;
	public static Effect_Level effectLevel = Effect_Level.Normal;
	/// <summary>
	/// The running level's control, which the enemies and blasts call back.
	/// </summary>
	public static GameControlBase gameControl;
	/// <summary>
	/// The signed-in player's online id, null when not signed in.
	/// </summary>
	public static string playerId;

	// ---- saved data ----
	public static PlayerInfo playerInfo;
	/// <summary>
	/// [kind][row] = { item id, state 0 not owned / 1 owned / 2 equipped, upgrade level }; kinds 0 primary
	/// guns, 1 secondary guns, 2 equipment, 3 characters.
	/// </summary>
	public static int[][][] StoreItemData;
	/// <summary>
	/// [mode][stage] = { unlocked, times played, best value (survival ms, or the Expert score) }.
	/// </summary>
	public static int[][][] SubLevelData;
	/// <summary>
	/// [kind][row] = 0 not usable yet, 1 new (shown as new in the shop), 2 seen.
	/// </summary>
	public static int[][] GunRemindData;
	public static int[] trialEquipmentIndex;
	public static int levelProgress;
	public static int recordVersion;
	public static MissionEvent[] missionEventData;
	/// <summary>
	/// Mission progress gathered since the last check, by event id: the best at once for on-stage events,
	/// the sum for the others.
	/// </summary>
	public static int[] missionEventAct;
	private static int[] missionLiveCount;

	// The daily gift: the day count of the gift due (hasDailyGift), the last one received and when.
	public static int hasDailyGift;
	public static int dailyGiftDay;
	public static DateTime dailyGiftDate;
	/// <summary>
	/// The row drawn from LevelData.DailyRandomPool for a random gift day; 255 while none is drawn.
	/// </summary>
	public static int dailyGiftRandomIdx;
	private static bool isResumeDailyGift;
	public static int getFreeCoinCount;
	public const int FREE_COIN_COUNT = 3;
	// The weekly free gift: 0 none, 1 cash, 2 diamonds; dated from the last time the game was left.
	public static int freeGiftState;
	public static DateTime freeGiftDate;
	public const int FREE_GIFT_CASH = 1000;
	public const int FREE_GIFT_DIAMOND = 5;

	private const string SAVE_FILE = "PlayerData.txt";
	private static Dictionary<string, string> saveRecord = new Dictionary<string, string>();

	static ConstInstance()
	{
		setDefaultData();
	}

	public virtual void Awake()
	{
		if (instance != null && instance != this)
		{
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
		if (levelLoadFade == null)
			levelLoadFade = GetComponent<LevelLoadFade>() ?? gameObject.AddComponent<LevelLoadFade>();
		if (soundClips == null || soundClips.Length == 0)
		{
			soundClips = new AudioClip[(int)SoundIdx.Max];
			for (int i = 0; i < soundClips.Length; i++)
				soundClips[i] = Resources.Load("Sound/UI/" + (SoundIdx)i, typeof(AudioClip)) as AudioClip;
		}
		readFile();
		FlurryUtil.FlurryInit();
	}

	// ---- sounds ----
	public static void PlaySound(int index)
	{
		if (instance == null || index < 0 || index >= instance.soundClips.Length)
			return;
		AudioSource source = instance.GetComponent<AudioSource>() ?? instance.gameObject.AddComponent<AudioSource>();
		source.PlayOneShot(instance.soundClips[index]);
	}

	public static void PlaySound(SOUND_INTERFACE sound)
	{
		switch (sound)
		{
		case SOUND_INTERFACE.Click_PropSelect: PlaySound((int)SoundIdx.Button2); break;
		case SOUND_INTERFACE.Click_Error: PlaySound((int)SoundIdx.Error); break;
		case SOUND_INTERFACE.Click_Cancel: PlaySound((int)SoundIdx.Back); break;
		default: PlaySound((int)SoundIdx.Button); break;
		}
	}

	public static void PlaySound(SOUND_TYPE sound)
	{
		PlaySound((int)SoundIdx.Button);
	}

	/// <summary>
	/// Shows another sprite on a button's background (its tween target, or the first sprite under it).
	/// </summary>
	public static void setButtonSprite(UIButton button, string spriteName, bool isPixelPerfect)
	{
		UISprite sprite = (button.tweenTarget != null ? button.tweenTarget.GetComponent<UISprite>() : null) ?? button.GetComponentInChildren<UISprite>();
		if (sprite == null)
			return;
		sprite.spriteName = spriteName;
		if (isPixelPerfect)
			sprite.MakePixelPerfect();
	}

	public static Effect_Level getEffectLevel()
	{
		return effectLevel;
	}

	/// <summary>
	/// Low effect builds use the "_low" variant of a resource.
	/// </summary>
	public static string GetResourceName(string name)
	{
		return effectLevel == Effect_Level.Low ? name + "_low" : name;
	}

	// ---- money and equipment ----
	public static PlayerInfo getPlayerInfo() { return playerInfo; }
	public static int getPlayerCash() { return playerInfo.cash; }
	public static int getPlayerCoin() { return playerInfo.coin; }

	public static void updatePlayerCash(int num)
	{
		playerInfo.cash = playerInfo.cash + num;
		storeData(StoreDataType.PlayerInfo, true);
	}

	public static void updatePlayerCoin(int num)
	{
		playerInfo.coin = playerInfo.coin + num;
		storeData(StoreDataType.PlayerInfo, true);
	}

	/// <summary>
	/// The item id equipped in slot 0..2, -1 when the slot is empty.
	/// </summary>
	public static int getLevelDataEquipmentID(int slot)
	{
		int row = playerInfo.EquipmentIndex[slot];
		return row == -1 ? -1 : StoreItemData[slot][row][0];
	}

	public static int getStoreItemDataUpgradeLevel(int kind, int row)
	{
		return StoreItemData[kind][row][2];
	}

	/// <summary>
	/// The highest upgrade level of a weapon: every item has levels 0 to 5.
	/// </summary>
	public static int getWeaponUpgradeMaxValue(int kind, int id)
	{
		return 5;
	}

	/// <summary>
	/// Owned guns are counted in kinds 0 and 1, characters in kind 3.
	/// </summary>
	public static int getWeaponCount(WEAPON_TYPE type)
	{
		int count = 0;
		foreach (int kind in type == WEAPON_TYPE.CHARACTER ? new int[] { 3 } : new int[] { 0, 1 })
			foreach (int[] row in StoreItemData[kind])
				if (row[1] > 0)
					count++;
		return count;
	}

	public static int getTrialEquipmentIndex(EquipmentCategory category)
	{
		return trialEquipmentIndex[(int)category];
	}

	public static void resumeAllTrialData()
	{
		for (int i = 0; i < trialEquipmentIndex.Length; i++)
			trialEquipmentIndex[i] = -1;
	}

	/// <summary>
	/// Entering the shop marks the items that became usable as new; leaving it (isSeen) marks them seen.
	/// </summary>
	public static void setAllNewGunRemindData() { setAllNewGunRemindData(false); }
	public static void setAllNewGunRemindData(bool isSeen)
	{
		for (int kind = 0; kind < GunRemindData.Length; kind++)
			for (int row = 0; row < GunRemindData[kind].Length; row++)
			{
				if (isSeen && GunRemindData[kind][row] == 1)
					GunRemindData[kind][row] = 2;
				else if (!isSeen && GunRemindData[kind][row] == 0 && LevelData.canUseItem(kind, StoreItemData[kind][row][0]))
					GunRemindData[kind][row] = 1;
			}
	}

	// ---- levels ----
	public static int getLevelProgress() { return levelProgress; }

	/// <summary>
	/// Level progress is the number of mission levels completed. Returns, for each mode, the first stage
	/// that this progress newly unlocks, or -1.
	/// </summary>
	public static int[] updateLevelProgress()
	{
		levelProgress = getMissionEventDataFinishAmount();
		int[] unlocked = new int[] { -1, -1, -1, -1 };
		// The four modes of the level select; the stage mode's rows open by their data alone.
		for (int mode = 0; mode < unlocked.Length; mode++)
			for (int stage = 0; stage < SubLevelData[mode].Length; stage++)
				if (SubLevelData[mode][stage][0] == 0 && LevelData.Mode_Level_Data[mode][stage][0] <= levelProgress)
				{
					SubLevelData[mode][stage][0] = 1;
					if (unlocked[mode] == -1)
						unlocked[mode] = stage;
				}
		storeData(StoreDataType.PlayerInfo, true);
		return unlocked;
	}

	/// <summary>
	/// The rating of the stage's best value: 0 (D) to 4 (S), against the thresholds in EvaluateScore
	/// columns 1 to 4.
	/// </summary>
	public static int getStarLevel()
	{
		int best = SubLevelData[(int)gameMode][mainLevelSelectIndex][2];
		int[] evaluate = LevelData.EvaluateScore[(int)gameMode][mainLevelSelectIndex];
		int star = 0;
		for (int i = 1; i <= 4; i++)
			if (best >= evaluate[i])
				star = i;
		return star;
	}

	public static string getBestScoreString()
	{
		return getBestScoreString(SubLevelData[(int)gameMode][mainLevelSelectIndex][2]);
	}

	/// <summary>
	/// The Expert score as seven digits, other modes' survival milliseconds as mm:ss.cc.
	/// </summary>
	public static string getBestScoreString(int value)
	{
		if (gameMode == GameMode.Expert)
			return string.Format("{0:0000000}", value);
		int seconds = value / 1000;
		return string.Format("{0:00}:{1:00}.{2:00}", seconds / 60, seconds % 60, value % 1000 / 10);
	}

	public static string getCurrentLevelString()
	{
		return (mainLevelSelectIndex + 1) + "-" + (subLevelSelectIndex + 1);
	}

	// ---- missions ----
	public static MissionEvent[] getMissionEventData() { return missionEventData; }
	public static void setMissionEventData(MissionEvent[] events) { missionEventData = events; }
	public static int getMissionEventDataLength()
	{
		int total = 0;
		foreach (MissionEvent e in missionEventData)
			total += MissionData.getMissionDataEventLVMax(e.index);
		return total;
	}
	public static int getMissionEventDataFinishAmount()
	{
		int total = 0;
		foreach (MissionEvent e in missionEventData)
			total += e.getNowLV();
		return total;
	}
	public static int getMissionEventDataAwardAmount()
	{
		int total = 0;
		foreach (MissionEvent e in missionEventData)
			if (e.checkAward())
				total++;
		return total;
	}

	/// <summary>
	/// Marks the mission's ready award as taken; a mission with no award ready is left as it is.
	/// </summary>
	public static void missionEventAward(int index)
	{
		foreach (MissionEvent e in missionEventData)
			if (e.index == index && e.checkAward())
				e.award();
	}

	private static void addMissionNum(int eventId, int num) { missionEventAct[eventId] += num; }
	private static void setMissionLiveNum(int eventId, int num)
	{
		missionLiveCount[eventId] = Math.Max(0, missionLiveCount[eventId] + num);
		missionEventAct[eventId] = Math.Max(missionEventAct[eventId], missionLiveCount[eventId]);
	}

	public static void setMissionFlameNum(int num) { setMissionLiveNum(MissionData.LEVEL_M_EVENT_FLAME, num); }
	public static void setMissionFreezeNum(int num) { setMissionLiveNum(MissionData.LEVEL_M_EVENT_FREEZE, num); }
	public static void setMissionLightningNum(int num) { setMissionLiveNum(MissionData.LEVEL_M_EVENT_LIGHTNING, num); }
	public static void setMissionEatWatermelonNum(int num) { addMissionNum(MissionData.LEVEL_M_EVENT_EAT_WATERMELON, num); }
	public static void setMissionShieldNum(int num) { addMissionNum(MissionData.LEVEL_M_EVENT_SHIELD, num); }
	public static void setMissionDrumNum(int num) { addMissionNum(MissionData.LEVEL_M_EVENT_DRUM, num); }
	public static void setMissionGrenadeNum(int num) { addMissionNum(MissionData.LEVEL_M_EVENT_GRENADE, num); }
	public static void setMissionFlameGrenadeNum(int num) { addMissionNum(MissionData.LEVEL_M_EVENT_FLAME_GRENADE, num); }
	public static void setMissionLightningGrenadeNum(int num) { addMissionNum(MissionData.LEVEL_M_EVENT_LIGHTNING_GRENADE, num); }
	public static void setMissionFreezeGrenadeNum(int num) { addMissionNum(MissionData.LEVEL_M_EVENT_FREEZE_GRENADE, num); }
	public static void setMissionEatWatermelonGrenadeNum(int num) { addMissionNum(MissionData.LEVEL_M_EVENT_EATWATERMELON_GRENADE, num); }

	/// <summary>
	/// One blast's kills: the best blast counts for the mission, three or more make a triple kill.
	/// </summary>
	public static void updateBombComboKill(int num)
	{
		missionEventAct[MissionData.LEVEL_M_EVENT_BOMB_COMBO] = Math.Max(missionEventAct[MissionData.LEVEL_M_EVENT_BOMB_COMBO], num);
		if (num >= 3)
			playerInfo.bombTripleKill++;
	}

	// ---- daily and free gifts ----
	/// <summary>
	/// True when today's gift is not taken yet; hasDailyGift is then its day count, which goes on from
	/// yesterday's gift (or after a missed day when the game was opened from the reminder) and else
	/// starts again at 1.
	/// </summary>
	public static bool getDailyGift()
	{
		DateTime today = DateTime.Now.Date;
		if (dailyGiftDate.Date == today)
			return false;
		hasDailyGift = (dailyGiftDate.Date == today.AddDays(-1) || isResumeDailyGift) ? dailyGiftDay + 1 : 1;
		return true;
	}

	public static void receivedDailyGift()
	{
		dailyGiftDay = hasDailyGift;
		dailyGiftDate = DateTime.Now;
		dailyGiftRandomIdx = 255;
		isResumeDailyGift = false;
		getFreeCoinCount = FREE_COIN_COUNT;
		storeData(StoreDataType.DailyGift, true);
	}

	public static void resumeDailyGiftCount() { isResumeDailyGift = true; }

	public static DateTime getDayGiftNotificationTime()
	{
		return (dailyGiftDate == DateTime.MinValue ? DateTime.Now : dailyGiftDate).Date.AddDays(1);
	}

	public static void initFreeGift()
	{
		if (freeGiftState == 0)
		{
			freeGiftState = 1;
			freeGiftDate = DateTime.Now;
		}
	}

	public static void saveFreeGiftDateTime()
	{
		freeGiftDate = DateTime.Now;
		storeData(StoreDataType.DailyGift, true);
	}

	public static DateTime getFreeGiftNotificationTime()
	{
		return freeGiftDate.AddDays(7);
	}

	/// <summary>
	/// The free gift's { cash, diamonds }: cash is -1 for a diamond gift.
	/// </summary>
	public static int[] getFreeGiftRewardInfo()
	{
		return freeGiftState == 2 ? new int[] { -1, FREE_GIFT_DIAMOND } : new int[] { FREE_GIFT_CASH, 0 };
	}

	/// <summary>
	/// Milliseconds since 1970-01-01 UTC, as the device's alarms take them.
	/// </summary>
	public static long getTimeStamp(DateTime time)
	{
		return (long)(time - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
	}

	// ---- saving ----
	private static void setDefaultData()
	{
		playerInfo = new PlayerInfo();
		StoreItemData = new int[LevelData.ItemFullData.Length][][];
		GunRemindData = new int[LevelData.ItemFullData.Length][];
		for (int kind = 0; kind < StoreItemData.Length; kind++)
		{
			int rows = LevelData.ItemFullData[kind].Length;
			StoreItemData[kind] = new int[rows][];
			GunRemindData[kind] = new int[rows];
			for (int row = 0; row < rows; row++)
				StoreItemData[kind][row] = new int[] { row, row == 0 ? 2 : 0, 0 };
		}
		SubLevelData = new int[LevelData.Mode_Level_Data.Length][][];
		for (int mode = 0; mode < SubLevelData.Length; mode++)
		{
			SubLevelData[mode] = new int[LevelData.Mode_Level_Data[mode].Length][];
			for (int stage = 0; stage < SubLevelData[mode].Length; stage++)
				SubLevelData[mode][stage] = new int[] { LevelData.Mode_Level_Data[mode][stage][0] == 0 ? 1 : 0, 0, 0 };
		}
		trialEquipmentIndex = new int[] { -1, -1, -1 };
		levelProgress = recordVersion = 0;
		missionEventData = new MissionEvent[MissionData.getMissionDataLength()];
		for (int i = 0; i < missionEventData.Length; i++)
			missionEventData[i] = new MissionEvent(i, 255, 0, MissionData.getMissionDataRewardKind(i), 0);
		missionEventAct = new int[MissionData.LEVEL_M_EVENT_MAX];
		missionLiveCount = new int[MissionData.LEVEL_M_EVENT_MAX];
		hasDailyGift = dailyGiftDay = 0;
		dailyGiftDate = freeGiftDate = DateTime.MinValue;
		dailyGiftRandomIdx = 255;
		isResumeDailyGift = false;
		getFreeCoinCount = FREE_COIN_COUNT;
		freeGiftState = 0;
		saveRecord.Clear();
	}

	private static string join(int[] values) { return string.Join(",", values); }
	private static int[] split(string text) { return text.Length == 0 ? new int[0] : Array.ConvertAll(text.Split(','), int.Parse); }
	private static string joinRows(int[][] rows) { return string.Join(";", Array.ConvertAll(rows, join)); }
	private static int[][] splitRows(string text) { return text.Length == 0 ? new int[0][] : Array.ConvertAll(text.Split(';'), split); }
	private static string joinTable(int[][][] table) { return string.Join("|", Array.ConvertAll(table, joinRows)); }
	private static int[][][] splitTable(string text) { return Array.ConvertAll(text.Split('|'), splitRows); }

	/// <summary>
	/// Records one section of the player's data for the next writeFile.
	/// </summary>
	public static void storeData(StoreDataType type, bool isUpdate)
	{
		if (!isUpdate)
			return;
		switch (type)
		{
		case StoreDataType.PlayerInfo:
			saveRecord["cash"] = "" + getPlayerCash();
			saveRecord["coin"] = "" + getPlayerCoin();
			saveRecord["equipment"] = join(playerInfo.EquipmentIndex);
			saveRecord["help"] = "" + playerInfo.showHelpCnt;
			saveRecord["rated"] = "" + playerInfo.isRated;
			saveRecord["progress"] = "" + levelProgress;
			saveRecord["subLevel"] = joinTable(SubLevelData);
			break;
		case StoreDataType.Equipments:
			saveRecord["store"] = joinTable(StoreItemData);
			saveRecord["trial"] = join(trialEquipmentIndex);
			break;
		case StoreDataType.MissionEvent:
			saveRecord["mission"] = joinRows(Array.ConvertAll(missionEventData, e => e.ToIntAry()));
			break;
		case StoreDataType.DailyGift:
			saveRecord["daily"] = join(new int[] { hasDailyGift, dailyGiftDay, dailyGiftRandomIdx, getFreeCoinCount, freeGiftState });
			saveRecord["dailyDate"] = "" + dailyGiftDate.Ticks;
			saveRecord["freeGiftDate"] = "" + freeGiftDate.Ticks;
			break;
		case StoreDataType.GunRemind:
			saveRecord["remind"] = joinRows(GunRemindData);
			break;
		}
	}

	public static void writeFile() { writeFile(false); }

	/// <summary>
	/// Writes the recorded data to the save file; a new record (isNewRecord) also counts up recordVersion,
	/// which the cloud profile compares.
	/// </summary>
	public static void writeFile(bool isNewRecord)
	{
		if (isNewRecord)
			recordVersion++;
		saveRecord["version"] = "" + recordVersion;
		List<string> lines = new List<string>();
		foreach (KeyValuePair<string, string> pair in saveRecord)
			lines.Add(pair.Key + "=" + pair.Value);
		File.WriteAllLines(Path.Combine(Application.persistentDataPath, SAVE_FILE), lines);
	}

	/// <summary>
	/// Starts from the defaults and applies the save file, if there is one.
	/// </summary>
	public static void readFile()
	{
		setDefaultData();
		string path = Path.Combine(Application.persistentDataPath, SAVE_FILE);
		if (!File.Exists(path))
			return;
		foreach (string line in File.ReadAllLines(path))
		{
			int split = line.IndexOf('=');
			if (split > 0)
				saveRecord[line.Substring(0, split)] = line.Substring(split + 1);
		}
		string value;
		if (saveRecord.TryGetValue("cash", out value)) playerInfo.cash = int.Parse(value);
		if (saveRecord.TryGetValue("coin", out value)) playerInfo.coin = int.Parse(value);
		if (saveRecord.TryGetValue("equipment", out value)) playerInfo.EquipmentIndex = ConstInstance.split(value);
		if (saveRecord.TryGetValue("help", out value)) playerInfo.showHelpCnt = int.Parse(value);
		if (saveRecord.TryGetValue("rated", out value)) playerInfo.isRated = bool.Parse(value);
		if (saveRecord.TryGetValue("progress", out value)) levelProgress = int.Parse(value);
		if (saveRecord.TryGetValue("subLevel", out value)) SubLevelData = splitTable(value);
		if (saveRecord.TryGetValue("store", out value)) StoreItemData = splitTable(value);
		if (saveRecord.TryGetValue("trial", out value)) trialEquipmentIndex = ConstInstance.split(value);
		if (saveRecord.TryGetValue("mission", out value)) missionEventData = Array.ConvertAll(splitRows(value), data => new MissionEvent(data));
		if (saveRecord.TryGetValue("remind", out value)) GunRemindData = splitRows(value);
		if (saveRecord.TryGetValue("version", out value)) recordVersion = int.Parse(value);
		if (saveRecord.TryGetValue("daily", out value))
		{
			int[] daily = ConstInstance.split(value);
			hasDailyGift = daily[0];
			dailyGiftDay = daily[1];
			dailyGiftRandomIdx = daily[2];
			getFreeCoinCount = daily[3];
			freeGiftState = daily[4];
		}
		if (saveRecord.TryGetValue("dailyDate", out value)) dailyGiftDate = new DateTime(long.Parse(value));
		if (saveRecord.TryGetValue("freeGiftDate", out value)) freeGiftDate = new DateTime(long.Parse(value));
	}
}
