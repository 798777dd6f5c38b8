using UnityEngine;
using UnityScript.Lang;
using Paladin.Util;

[System.Serializable]
public partial class LevelData : MonoBehaviour 
{
    // ----------------------------------------------
    //  Level_Data , Item_Data , GanData ,NPC_DATA
    // ----------------------------------------------

    /// <summary>
    /// Static fields are not serialized by Unity anyway; every value here starts at zero and is
    /// shared by all instances until code assigns it.
    /// </summary>
    [System.NonSerialized]
    public static int Achievement_ID_Endless_120 = 0;
    [System.NonSerialized]
    public static int LeaderBoard_ID_Total_Kills = 0;
	
	public static int ITEM_LARGE_TEXTURE;
	public static int SKILL_VALUE1;
	
    public static int getLevelDataPassValue1()
    {
        return Level_Data[ConstInstance.mainLevelSelectIndex][2];
    }

    public static string[] getCharacterData(int _idx)
    {
        // Entries start empty so the array always has three slots, even before parsing.
        string[] _data = new string[3] { string.Empty, string.Empty, string.Empty };
        string texture_data = ItemFullData[3][_idx][ITEM_LARGE_TEXTURE];

        if (Debug.isDebugBuild)
            Debug.Log("LevelData getCharacterData()=" + texture_data);
        // The large-texture field is read as a fixed layout: characters 0-11 are the name, 12-13
        // and 14-15 are two-digit one-based numbers returned zero-based. A value shorter than 16
        // characters makes Substring throw.
        _data[0] = texture_data.Substring(0, 12);
        _data[1] = "" + (int.Parse(texture_data.Substring(12, 2)) - 1);
        _data[2] = "" + (int.Parse(texture_data.Substring(14, 2)) - 1);        
        return _data;
    }
	
	public static string getItemDataPrefabName(int _kind , int _idx)
  	{
  		return ItemFullData[_kind][_idx][ITEM_PREFAB_NAME];
  	}
	
	public static string getItemDataItemName(int _kind , int _idx)
  	{
		return ItemFullData[_kind][_idx][ITEM_ITEM_NAME];
  	}

	
	public static int[] getItemDataSkillTypeLv(int _idx)
	{
		int type = int.Parse(ItemFullData[3][_idx][CHARACTER_SKILL_TYPE]);
		int lv = int.Parse(ItemFullData[3][_idx][CHARACTER_SKILL_LEVEL]);		
		return new int[]{type,lv};
	}

    public static int[] getItemDataSkillDataValue(int _idx)
    {
        int[] data = new int[3] { 0,0,0};
        int[] type_lv = getItemDataSkillTypeLv(_idx);
        // A skill type of -1 means no skill; all three values then stay 0.
        if (type_lv[0] != -1)
        {
            // TryParse leaves a slot at 0 when the cell is not a number, so a bad cell yields 0
            // rather than an exception.
            int.TryParse(CharacterSkillData[type_lv[0]][type_lv[1]][SKILL_VALUE1], out data[0]);
            int.TryParse(CharacterSkillData[type_lv[0]][type_lv[1]][SKILL_VALUE2], out data[1]);
            int.TryParse(CharacterSkillData[type_lv[0]][type_lv[1]][SKILL_CD_TIME], out data[2]);
        }
        if (Debug.isDebugBuild)
        Debug.Log(" getItemDataSkillData - " + data[0]+":"+data[1]+":"+data[2]);
        return data;
    }

    public static string getSkillTexture(int _idx)
    {
        return getSkillTexture(getItemDataSkillTypeLv(_idx));
    }

    public static string getSkillTexture(int[] skill_type_lv)
    {
        // Either part being -1 gives an empty texture name instead of indexing the skill table.
        return (skill_type_lv[0] != -1 && skill_type_lv[1] != -1) ? CharacterSkillData[skill_type_lv[0]][skill_type_lv[1]][SKILL_TEXTURE] : string.Empty;
    }
    /// <summary>
    ///  0:item ; 1:galon
    /// </summary>
  	public static int[] getItemDataCost(int _type , int _id)
    {
     // Exactly one slot is filled: slot 0 when the use-coin flag is 0, slot 1 otherwise. The other
     // stays -1 so callers can tell which currency applies.
     int[] _cost = new int[]{-1,-1};
	int	useCoin = int.Parse(ItemFullData[_type][_id][ITEM_USE_COIN]);
  	if(useCoin == 0)
	_cost[0] = int.Parse(ItemFullData[_type][_id][ITEM_COST]);
	else
	_cost[1] = int.Parse(ItemFullData[_type][_id][ITEM_COST]);
        	return _cost;
    }
	
	/*----------------
	武器威力
	_type武器種類
	_id武器編號
	------------------*/
  	public static int getWeaponPower(int _type , int _id , int _lv)
    {
        // Power is attribute 1 (times 10 for type 2), plus attribute 2 (times 2 for type 0), plus
        // attribute 3, plus 50 per unit of effect time when a special effect is set. For example,
        // type 0 with 30, 20, 10 and no effect gives 30 + 40 + 10 = 80. The float effect time
        // forces float math before the final int cast.
        return (int) (int.Parse(ItemFullData[_type][_id][ATTRIBUTE_1_LV0+_lv]) * (_type != 2 ? 1 : 10) + int.Parse(ItemFullData[_type][_id][ATTRIBUTE_2_LV0+_lv]) * (_type != 0 ? 1 : 2) + int.Parse(ItemFullData[_type][_id][ATTRIBUTE_3_LV0+_lv]) + (getSpecialEffect(_type,_id) != 0 ? GetWeaponsEffectTime(_type,_id)*50 : 0));
    }   
	
    public static int getWeaponPower(int _type, int _id)
    {
        // Without a level, power is taken at the weapon's maximum upgrade level.
        return getWeaponPower(_type, _id, ConstInstance.getWeaponUpgradeMaxValue(_type, _id));
    }

    public static int getAllWeaponPower()
    {
        int all_power = 0;
        int eq_level_data = 0;
        int eq_self_id = 0;
        int eq_upgrade_level = 0;
        int eq_power = 0;

        PlayerInfo player_info = ConstInstance.getPlayerInfo();
        // The equipment slot index doubles as the weapon type, so slot i is read from item table
        // i.
        for (int i = 0; i < player_info.EquipmentIndex.Length; i++)
        {
            // 未裝備的 Index = -1
            if (player_info.EquipmentIndex[i] != -1)
            {
                eq_level_data = ConstInstance.getLevelDataEquipmentID(i);
                eq_self_id = player_info.EquipmentIndex[i];
                eq_upgrade_level = ConstInstance.getStoreItemDataUpgradeLevel(i, eq_self_id);
                eq_power = getWeaponPower(i, eq_level_data, eq_upgrade_level);
                all_power += eq_power;
            }
        }

        return all_power;
    }

	
	/*----------------
	武器天賦強化所需貨幣量
	_type武器種類
	_id武器編號
	_lv  0~5
	------------------*/
  	public static int getUpgradeCost(int _type , int _id , int _lv)
    {
        return int.Parse(ItemFullData[_type][_id][ATTRIBUTE_UPGRADE_COST1 + _lv]);
    }

    ///*----------------
    //武器一鍵升級所需貨幣量
    //_type武器種類
    //_id武器編號
    //_lv  0~5
    //------------------*/
    public static int getOneKeyCost(int _type, int _id, int _lv)
    {
        int totalCost = 0;
        int maxValue = ConstInstance.getWeaponUpgradeMaxValue(_type, _id);
        // This sums the costs from the current level up to, but not including, the maximum.
        // Nothing is added when _lv is already at or past the maximum.
        for (int i = _lv; i < maxValue; ++i)
        {
            totalCost += int.Parse(ItemFullData[_type][_id][ATTRIBUTE_UPGRADE_COST1 + i]);
        }

        if (Debug.isDebugBuild)
            Debug.Log("getOneKeyUpgradeCost() totalCost:" + totalCost);
        // A 20% discount is applied, then the sum is scaled down by 1000 with integer truncation.
        // A total of 12500 gives 12500*8/10/1000 = 10.
        return totalCost * 8 / 10 / 1000;
    }
  	public static int getSpecialEffect(int _type , int _id)
  	{
  		return int.Parse(ItemFullData[_type][_id][ITEM_ADDITION_EFFECT]);
  	}
	
	public static int getItemUnlockLevel(int _type , int _id)
	{
		 return int.Parse(ItemFullData[_type][_id][ITEM_UNLOCK_LEVEL]);
	}

    public static bool canUseItem(int _type, int _id)
    {
        if (Debug.isDebugBuild)
            Debug.Log("ITEM_UNLOCK_LEVEL:" + (int.Parse(ItemFullData[_type][_id][ITEM_UNLOCK_LEVEL])));
        return (ConstInstance.getLevelProgress() >= int.Parse(ItemFullData[_type][_id][ITEM_UNLOCK_LEVEL]));
    }

    public static bool isSpecialItem(int _type, int _id)
    {
        if (Debug.isDebugBuild)
            Debug.Log("ITEM_UNLOCK_LEVEL:" + (int.Parse(ItemFullData[_type][_id][ITEM_UNLOCK_LEVEL])));
        // Special items are those whose unlock level is at or above the ITEM_SPECIAL threshold, so
        // the unlock column carries flags as well as levels.
        return (int.Parse(ItemFullData[_type][_id][ITEM_UNLOCK_LEVEL]) >= ITEM_SPECIAL);
    }

    public static bool equipWaterMelonSuit(int[] equitments)
    {
        int i = 0;
        // Only the first three slots are checked, one per item table 0-2. Every one must carry the
        // watermelon unlock marker.
        for (i = 0; i < 3; i++)
        {
            if (int.Parse(ItemFullData[i][equitments[i]][ITEM_UNLOCK_LEVEL]) != ITEM_WATERMELON)
            {
                return false;
            }
        }

        return true;
    }

    /*===武器屬性===
    _kind:種類
    _indx:武器編號  
    -----------*/
    public static float getWeaponShotMode(int _kind , int _idx) {return Weapons_Data_List[_kind][_idx][0];}
    public static bool getWeaponIsFireLoad(int _kind , int _idx) {return Weapons_Data_List[_kind][_idx][1] == 2 ? true : false;}
    /// <summary>
    /// An upgrade level outside 0-5 falls back to level 0 instead of reading a neighbouring column.
    /// </summary>
    public static int getWeaponDataDamage(int _kind, int _idx, int _lv) { if (_lv < 0 || _lv > 5) _lv = 0; return int.Parse(ItemFullData[_kind][_idx][ATTRIBUTE_1_LV0 + _lv]); }
    public static int getWeaponDataKnifeRange(int _kind, int _idx, int _lv) { return getWeaponDataMagazineCount(_kind, _idx, _lv); }
    public static int getWeaponDataMagazineCount(int _kind, int _idx, int _lv) { if (_lv < 0 || _lv > 5) _lv = 0; return int.Parse(ItemFullData[_kind][_idx][ATTRIBUTE_2_LV0 + _lv]); }
    public static float getWeaponReloadTime(int _kind, int _idx, int _lv)
    {
        // Reload time falls as attribute 3 rises. For example, 100 gives 1s and 60 gives 1 + 40/20
        // = 3s. Unlike the damage getter, the level is not range checked here.
        float reloadTime = 1f + (100f - int.Parse(ItemFullData[_kind][_idx][ATTRIBUTE_3_LV0 + _lv])) / 20f;
		if (Debug.isDebugBuild)
			Debug.Log("getWeaponReloadTime="+reloadTime);
        return reloadTime;
    }
    public static float GetWeaponsEffectTime(int _kind, int _idx) { if (Debug.isDebugBuild) Debug.Log("GetWeaponsEffectTime=" + Weapons_Data_List[_kind][_idx][7]); return Weapons_Data_List[_kind][_idx][7]; }

  
  	public static int getItemtoGrenadeIndex(int _itemIdx)
    {
        return ItemtoGrenadeIndex[_itemIdx];
    }
	
	public static Color getKnifeColorData(int _idx)
	{
		
		// Indexes past the table end fall back to white.
		return _idx < KnifeColorData.Length ? KnifeColorData[_idx] : Color.white;
	}
	
	
	public static Array getAIData(int AI_ID, int subType)
	{
		// AI IDs pack the main index in the hundreds and the sub index below them. For example,
		// 305 gives main 3 and sub 5.
		int AI_ID_Main = AI_ID / 100;
		int AI_ID_Sub = AI_ID % 100;
		return (Array) NPC_AI_DATA[AI_ID_Main][AI_ID_Sub][subType];
	}

	public static int[] getNpcProfileData(int npcID)
	{
        Array data = (Array)NPC_PROFILE[npcID];
		int[] attr = new int[data.length];
		for (int i = 0; i < data.length; i++)
        	attr[i] = (int) data[i];
        return attr; 
	}

	public static int[] getLevelData()
	{
		return getLevelData(ConstInstance.mainLevelSelectIndex);
	}

	public static int[] getLevelData(int mainIndex)
	{
		Array data = (Array)Level_Data[mainIndex];
		int[] attr = new int[data.length];
		int i = 0;
		for (i = 0; i < data.length; ++i)
		{ attr[i] = (int)data[i]; }
		return attr;
	}

	/*----------------
	載入Model
	NpcIdx		=	哪一個 Model
	EquipIdx1	=	指定裝備 1
	EquipIdx2	=	指定裝備 2
	------------------*/
	public static GameObject LoadModelPrefab(int NpcIdx , int EquipIdx1 , int EquipIdx2 , int animator_idx)
	{
		GameObject model = (GameObject) Instantiate(Resources.Load("Prefab/npc/" + MODELLIST[NpcIdx][0]));		
		if(model != null)
		{
			ModelBodyAnimator mba = model.GetComponent<ModelBodyAnimator>();
			
			mba.SetModelIndex((int)MODELLIST[NpcIdx][1],(int)MODELLIST[NpcIdx][2],animator_idx);
			mba.SetWeaponName("prefab/weapons/",EquipIdx1 == -1 ? "" : EQUIPLIST[EquipIdx1],EquipIdx2 == -1 ? "" : EQUIPLIST[EquipIdx2]);
			
			 string animator_ctr_path = AnimatorData.getAnimatorControllerPath(animator_idx,(string)MODELLIST[NpcIdx][0]);
        	 if (animator_ctr_path != string.Empty)
            	 mba.setAnimatorController((RuntimeAnimatorController) Resources.Load(animator_ctr_path));
			
		}
		else
		{
			if(Debug.isDebugBuild)
			Debug.LogError("LoadModelPrefab : "+MODELLIST[NpcIdx][0]+"  is Empty!");
		}
		return model;
	}

    public static GameObject LoadModelPrefab(int NpcIdx)
	{
		GameObject model = (GameObject) Instantiate(Resources.Load("Prefab/npc/" + MODELLIST[NpcIdx][0]));		
		if(model != null)
		{
		}
		else
		{
			if(Debug.isDebugBuild)
			Debug.LogError("LoadModelPrefab : "+MODELLIST[NpcIdx][0]+"  is Empty!");
		}
		return model;
	}


    /// <summary>
    /// Level data is a flat array with NPC_DATA_COL_COUNT columns per NPC, so NPC n's column c sits
    /// at n*NPC_DATA_COL_COUNT + c.
    /// </summary>
    public static int getNpcLevelColumnData(int[] leveldata, int npcIdx, int col) { return leveldata[npcIdx * NPC_DATA_COL_COUNT + col]; }
    public static int getNpcModel(int[] leveldata, int npcIdx) { return getNpcLevelColumnData(leveldata, npcIdx, 19); }
    public static int getNpcAnimatorIdx(int[] leveldata, int npcIdx) { return getNpcLevelColumnData(leveldata, npcIdx, 20); }
    public static int getNpcEquipment1(int[] leveldata, int npcIdx) { return getNpcLevelColumnData(leveldata, npcIdx, 21); }
    public static int getNpcEquipment2(int[] leveldata, int npcIdx) { return getNpcLevelColumnData(leveldata, npcIdx, 22); }
    
    public static int getNpcProfile(int[] leveldata, int npcIdx) { return getNpcLevelColumnData(leveldata, npcIdx, 23); }
    public static int getNpcPointKind(int[] leveldata, int npcIdx) { return getNpcLevelColumnData(leveldata, npcIdx, 24); }
    public static int getNpcWaveStart(int[] leveldata, int npcIdx) { return getNpcLevelColumnData(leveldata, npcIdx, 25); }
    public static int getNpcAttack(int[] leveldata, int npcIdx) { return getNpcLevelColumnData(leveldata, npcIdx, 26); }
	
	public static int getNpcHP(int[] leveldata, int npcIdx) { return getNpcLevelColumnData(leveldata, npcIdx, 27); }
	public static int getNpcCount(int[] leveldata, int npcIdx) { return getNpcLevelColumnData(leveldata, npcIdx, 28); }
    /// <summary>
    /// This changes the shared level array in place, so callers holding the same array see the
    /// lower count.
    /// </summary>
    public static void decreaseNpcCount(int[] leveldata, int npcIdx){ leveldata[npcIdx * NPC_DATA_COL_COUNT + 28] = leveldata[npcIdx * NPC_DATA_COL_COUNT + 28] - 1; }
	
    public static int getNpcCountLimit(int[] leveldata, int npcIdx) { return getNpcLevelColumnData(leveldata, npcIdx, 29); }
    public static int getNpcWeight(int[] leveldata, int npcIdx) { return getNpcLevelColumnData(leveldata, npcIdx, 30); }
    public static int getNpcMoney(int[] leveldata, int npcIdx) { return getNpcLevelColumnData(leveldata, npcIdx, 32); }
    public static int getNpcScore(int[] leveldata, int npcIdx) { return getNpcLevelColumnData(leveldata, npcIdx, 31); }

    public static string getRewardString(){ return RatingString[(int)ConstInstance.buildLocal][1].Replace("##1",""+RatingReward); }


    public static int[] getDailyGiftData(int _day, int week_cnt)
    {
        int day_idx = _day;
        int[] giftData = null;
        // A first value of 9 marks a random-gift day. The pick is then drawn once from the random
        // pool and cached in dailyGiftRandomIdx, where byte MaxValue means nothing has been cached
        // yet.
        if (DailyGiftData[week_cnt][day_idx][0] == 9)
        {
            if (ConstInstance.dailyGiftRandomIdx == System.Byte.MaxValue)
            {
                int[] candidates = new int[DailyRandomPool.Length];
                for (int i = 0; i < DailyRandomPool.Length; ++i)
                {
                    // Weapons the player already owns are marked -1 so the shuffle never chooses
                    // them.
                    candidates[i] = !hasDailyGiftWeapon(DailyRandomPool[i][0], DailyRandomPool[i][1]) ? i : -1;
                }
                
                candidates = Paladin.Util.Utility.Shuffle(candidates);
                // If every pool weapon is already owned, index 0 is used.
                ConstInstance.dailyGiftRandomIdx = 0;
                for (int i = 0; i < candidates.Length; ++i)
                {
                    if (candidates[i] != -1)
                    {
                        ConstInstance.dailyGiftRandomIdx = candidates[i];
                        break;
                    }
                }
            }
            giftData = DailyRandomPool[ConstInstance.dailyGiftRandomIdx];
        }
        else
        {
            giftData = DailyGiftData[week_cnt][day_idx];
        }
        if (Debug.isDebugBuild)
            Debug.Log("getDailyGiftData -  _day :" + _day + ", day_idx : " + day_idx + " , week_cnt : " + week_cnt + " ,dailyGiftRandomIdx : " + ConstInstance.dailyGiftRandomIdx);
        
        return giftData;
    }

    public static string getDailyGiftDayString(int dayCount)
    {
        return DailyGiftString[(int)ConstInstance.buildLocal][0].Replace("##1", "" + dayCount);
    }

    public static bool hasDailyGiftWeapon(int _kind, int _idx)
    {
        bool hasWeapon = false;
        int storeItemIdx = 0;
        // Only kinds 2, 3 and 4 map to store lists 0, 1 and 2. Any other kind searches list 0.
        if (_kind == 2) storeItemIdx = 0;
        else if (_kind == 3) storeItemIdx = 1;
        else if (_kind == 4) storeItemIdx = 2;
        for (int i = 0; i < ConstInstance.StoreItemData[storeItemIdx].Length; i++)
        {
            // An entry counts as owned only when its id matches and its second value is positive.
            if (ConstInstance.StoreItemData[storeItemIdx][i][0] == _idx && ConstInstance.StoreItemData[storeItemIdx][i][1] > 0)
            {
                hasWeapon = true;
                break;
            }
        }
        return hasWeapon;
    }

    public static string getFreeGiftString(int _idx, string _str, string _color1)
    {
        // A non-empty colour wraps the text in [colour]...[-] markup before it replaces ##1.
        return FreeGiftString[(int)ConstInstance.buildLocal][_idx].Replace("##1", _color1 != string.Empty ? ("[" + _color1 + "]" + _str + "[-]") : ("" + _str));
    }

    public static string getNotificationString(int _idx) { return NotificationString[(int)ConstInstance.buildLocal][_idx]; }
    public static string getString(int index){ return CommonString[(int)ConstInstance.buildLocal][index]; }

	// ----------------------------------------------
	//  Stages, NPCs, items and texts
	// ----------------------------------------------

	// Rows of MODELLIST, NPC_PROFILE and EQUIPLIST that the stage rows name.
	public const int MODELzombie_01_Move_S = (int)MODEL.zombie_01_Move_S;
	public const int MODELzombie_01_Move_F = (int)MODEL.zombie_01_Move_F;
	public const int MODELzombie_01_Item = (int)MODEL.zombie_01_Item;
	public const int MODELzombie_02_PowerUp = (int)MODEL.zombie_02_PowerUp;
	public const int MODELzombie_04_Shield = (int)MODEL.zombie_04_Shield;
	public const int MODELzombie_05_Teleport = (int)MODEL.zombie_05_Teleport;
	public const int PROFILE_ZOMBIE_MOVE_SLOW_01 = 0;
	public const int PROFILE_ZOMBIE_MOVE_FAST_01 = 1;
	public const int PROFILE_ZOMBIE_ITEM_01 = 2;
	public const int PROFILE_ZOMBIE_POWERUP_01 = 3;
	public const int PROFILE_ZOMBIE_SHIELD_01 = 5;
	public const int PROFILE_ZOMBIE_TELEPORT_01 = 6;
	public const int EQUIPMENT_SHIELD = 0;
	public const int EQUIPMENT_WATERMELON = 1;

	public static int NPC_DATA_START = 19;
	public static int NPC_DATA_COL_COUNT = 14;
	public static int WAVE_WEIGHT_EXTRA = 2;

	/// <summary>
	/// [mode][stage]: the stage is ConstInstance.mainLevelSelectIndex, also the row of
	/// LevelResourceLoader.level_name. Columns: 0 missions completed to unlock, 1 dynamic mode (1),
	/// 2 pass value (zombies per round), 3 loop speed-up %, 4 loop extra HP, 5 Defense magazines,
	/// 6 Defense knives, 7 Blitz HP %, 8 waves Blitz leaves out, 9 waves, 10 kinds per wave, 11 wave
	/// weight, 12 spawn step and 13 minimum wave time (tenths of a second), 14 fixed-point %,
	/// 15 overlap, 16 unused, 17 wave interval (tenths), 18 kinds. Then NPC_DATA_COL_COUNT columns a
	/// kind (19..32 for kind 0): model, animator (AnimatorData, -1 none), equipment 1 and 2 (EQUIPLIST,
	/// -1 none), profile, point kind, start wave, attack, HP, count, limit a wave, weight, score, money.
	/// Then one row a wave: loop start (1), spawn step (tenths), overlap, interval (tenths), spawn
	/// count, kind count, kinds. [4] is the stage mode, the level control's path for a mode other than
	/// the four (GameControlZombie.test_gameMode 4): no wave rows, its kinds are spread over the waves at
	/// load within the kinds, weight and start wave a wave allows, and their points fixed then.
	/// </summary>
	public static int[][][] Mode_Level_Data = new int[][][] {
		new int[][] {	// Endless
			new int[] { 0, 0, 12, 10, 20, 0, 0, 0, 0, 3, 2, 8, 15, 50, 0, 0, 0, 20, 2,
				MODELzombie_01_Move_S, -1, -1, -1, PROFILE_ZOMBIE_MOVE_SLOW_01, 0, 0, 1, 100, 12, 6, 1, 100, 10,
				MODELzombie_01_Move_F, -1, -1, -1, PROFILE_ZOMBIE_MOVE_FAST_01, 0, 0, 1, 60, 6, 3, 1, 150, 15,
				0, 15, 0, 20, 3, 1, 0,
				1, 15, 1, 20, 4, 2, 0, 1,
				0, 10, 1, 20, 5, 2, 0, 1 },
			new int[] { 1, 0, 15, 10, 20, 0, 0, 0, 0, 3, 3, 8, 15, 50, 0, 0, 0, 20, 3,
				MODELzombie_01_Move_S, -1, -1, -1, PROFILE_ZOMBIE_MOVE_SLOW_01, 0, 0, 1, 100, 10, 5, 1, 100, 10,
				MODELzombie_01_Item, -1, EQUIPMENT_WATERMELON, -1, PROFILE_ZOMBIE_ITEM_01, 0, 0, 1, 150, 2, 1, 1, 200, 0,
				MODELzombie_02_PowerUp, -1, -1, -1, PROFILE_ZOMBIE_POWERUP_01, 0, 0, 2, 200, 4, 2, 1, 300, 30,
				0, 15, 0, 20, 4, 2, 0, 1,
				1, 15, 1, 20, 5, 2, 0, 2,
				0, 10, 1, 20, 6, 3, 0, 1, 2 },
			new int[] { 2, 0, 15, 10, 20, 0, 0, 0, 0, 3, 3, 8, 15, 50, 0, 0, 0, 20, 3,
				MODELzombie_01_Move_F, -1, -1, -1, PROFILE_ZOMBIE_MOVE_FAST_01, 0, 0, 1, 60, 8, 4, 1, 150, 15,
				MODELzombie_04_Shield, -1, EQUIPMENT_SHIELD, -1, PROFILE_ZOMBIE_SHIELD_01, 0, 0, 1, 150, 4, 2, 1, 250, 25,
				MODELzombie_05_Teleport, -1, -1, -1, PROFILE_ZOMBIE_TELEPORT_01, 0, 0, 2, 120, 4, 2, 1, 300, 30,
				0, 15, 0, 20, 4, 2, 0, 1,
				1, 15, 1, 20, 5, 2, 0, 2,
				0, 10, 1, 20, 6, 3, 0, 1, 2 },
		},
		new int[][] {	// Blitz: a wave spawns at once
			new int[] { 0, 0, 15, 0, 0, 0, 0, 50, 0, 3, 2, 8, 15, 50, 0, 0, 0, 20, 2,
				MODELzombie_01_Move_S, -1, -1, -1, PROFILE_ZOMBIE_MOVE_SLOW_01, 0, 0, 1, 100, 10, 5, 1, 100, 10,
				MODELzombie_01_Move_F, -1, -1, -1, PROFILE_ZOMBIE_MOVE_FAST_01, 0, 0, 1, 60, 6, 3, 1, 150, 15,
				0, 0, 0, 0, 4, 1, 0,
				0, 0, 0, 0, 5, 2, 0, 1,
				0, 0, 0, 0, 6, 2, 0, 1 },
			new int[] { 1, 0, 15, 0, 0, 0, 0, 50, 0, 3, 2, 8, 15, 50, 0, 0, 0, 20, 2,
				MODELzombie_01_Move_F, -1, -1, -1, PROFILE_ZOMBIE_MOVE_FAST_01, 0, 0, 1, 60, 10, 5, 1, 150, 15,
				MODELzombie_02_PowerUp, -1, -1, -1, PROFILE_ZOMBIE_POWERUP_01, 0, 0, 2, 200, 5, 3, 1, 300, 30,
				0, 0, 0, 0, 4, 1, 0,
				0, 0, 0, 0, 5, 2, 0, 1,
				0, 0, 0, 0, 6, 2, 0, 1 },
			new int[] { 2, 0, 15, 0, 0, 0, 0, 50, 0, 3, 2, 8, 15, 50, 0, 0, 0, 20, 2,
				MODELzombie_01_Move_S, -1, -1, -1, PROFILE_ZOMBIE_MOVE_SLOW_01, 0, 0, 1, 100, 10, 5, 1, 100, 10,
				MODELzombie_05_Teleport, -1, -1, -1, PROFILE_ZOMBIE_TELEPORT_01, 0, 0, 1, 80, 5, 3, 1, 200, 20,
				0, 0, 0, 0, 4, 1, 0,
				0, 0, 0, 0, 5, 2, 0, 1,
				0, 0, 0, 0, 6, 2, 0, 1 },
		},
		new int[][] {	// Defense: play starts at wave 3, so waves 0..2 are empty
			new int[] { 0, 0, 10, 10, 20, 6, 3, 0, 0, 5, 2, 8, 15, 50, 0, 0, 0, 20, 2,
				MODELzombie_01_Move_S, -1, -1, -1, PROFILE_ZOMBIE_MOVE_SLOW_01, 0, 0, 1, 100, 10, 5, 1, 100, 10,
				MODELzombie_01_Move_F, -1, -1, -1, PROFILE_ZOMBIE_MOVE_FAST_01, 0, 0, 1, 60, 5, 3, 1, 150, 15,
				0, 10, 0, 0, 0, 0,
				0, 10, 0, 0, 0, 0,
				0, 10, 0, 0, 0, 0,
				1, 15, 1, 20, 4, 2, 0, 1,
				0, 10, 2, 20, 6, 2, 0, 1 },
			new int[] { 1, 0, 10, 10, 20, 6, 3, 0, 0, 5, 2, 8, 15, 50, 0, 0, 0, 20, 2,
				MODELzombie_01_Move_S, -1, -1, -1, PROFILE_ZOMBIE_MOVE_SLOW_01, 0, 0, 1, 100, 10, 5, 1, 100, 10,
				MODELzombie_04_Shield, -1, EQUIPMENT_SHIELD, -1, PROFILE_ZOMBIE_SHIELD_01, 0, 0, 1, 150, 4, 2, 1, 250, 25,
				0, 10, 0, 0, 0, 0,
				0, 10, 0, 0, 0, 0,
				0, 10, 0, 0, 0, 0,
				1, 15, 1, 20, 4, 2, 0, 1,
				0, 10, 2, 20, 6, 2, 0, 1 },
			new int[] { 2, 0, 10, 10, 20, 6, 3, 0, 0, 5, 2, 8, 15, 50, 0, 0, 0, 20, 2,
				MODELzombie_01_Move_F, -1, -1, -1, PROFILE_ZOMBIE_MOVE_FAST_01, 0, 0, 1, 60, 8, 4, 1, 150, 15,
				MODELzombie_05_Teleport, -1, -1, -1, PROFILE_ZOMBIE_TELEPORT_01, 0, 0, 2, 120, 4, 2, 1, 300, 30,
				0, 10, 0, 0, 0, 0,
				0, 10, 0, 0, 0, 0,
				0, 10, 0, 0, 0, 0,
				1, 15, 1, 20, 4, 2, 0, 1,
				0, 10, 2, 20, 6, 2, 0, 1 },
		},
		new int[][] {	// Expert
			new int[] { 0, 0, 15, 0, 0, 0, 0, 0, 0, 3, 2, 8, 15, 50, 0, 0, 0, 20, 2,
				MODELzombie_01_Move_S, -1, -1, -1, PROFILE_ZOMBIE_MOVE_SLOW_01, 0, 0, 1, 100, 10, 5, 1, 100, 10,
				MODELzombie_01_Move_F, -1, -1, -1, PROFILE_ZOMBIE_MOVE_FAST_01, 0, 0, 1, 60, 6, 3, 1, 150, 15,
				0, 15, 1, 20, 4, 1, 0,
				0, 15, 1, 20, 5, 2, 0, 1,
				0, 10, 2, 20, 6, 2, 0, 1 },
			new int[] { 1, 0, 15, 0, 0, 0, 0, 0, 0, 3, 2, 8, 15, 50, 0, 0, 0, 20, 2,
				MODELzombie_01_Move_F, -1, -1, -1, PROFILE_ZOMBIE_MOVE_FAST_01, 0, 0, 1, 60, 13, 5, 1, 150, 15,
				MODELzombie_01_Item, -1, EQUIPMENT_WATERMELON, -1, PROFILE_ZOMBIE_ITEM_01, 0, 0, 1, 150, 2, 1, 1, 200, 0,
				0, 15, 1, 20, 4, 1, 0,
				0, 15, 1, 20, 5, 2, 0, 1,
				0, 10, 2, 20, 6, 2, 0, 1 },
			new int[] { 2, 0, 15, 0, 0, 0, 0, 0, 0, 3, 2, 8, 15, 50, 0, 0, 0, 20, 2,
				MODELzombie_02_PowerUp, -1, -1, -1, PROFILE_ZOMBIE_POWERUP_01, 0, 0, 2, 200, 6, 3, 1, 300, 30,
				MODELzombie_05_Teleport, -1, -1, -1, PROFILE_ZOMBIE_TELEPORT_01, 0, 0, 1, 80, 9, 5, 1, 200, 20,
				0, 15, 1, 20, 4, 1, 1,
				0, 15, 1, 20, 5, 2, 0, 1,
				0, 10, 2, 20, 6, 2, 0, 1 },
		},
		new int[][] {	// the stage mode
			new int[] { 0, 0, 10, 0, 0, 0, 0, 0, 0, 4, 2, 4, 15, 50, 0, 0, 0, 20, 2,
				MODELzombie_01_Move_S, -1, -1, -1, PROFILE_ZOMBIE_MOVE_SLOW_01, 0, 0, 1, 100, 6, 3, 1, 100, 10,
				MODELzombie_01_Move_F, -1, -1, -1, PROFILE_ZOMBIE_MOVE_FAST_01, 0, 1, 1, 60, 4, 2, 1, 150, 15 },
			new int[] { 1, 0, 10, 0, 0, 0, 0, 0, 0, 4, 2, 4, 15, 50, 0, 0, 0, 20, 2,
				MODELzombie_01_Move_F, -1, -1, -1, PROFILE_ZOMBIE_MOVE_FAST_01, 0, 0, 1, 60, 6, 3, 1, 150, 15,
				MODELzombie_04_Shield, -1, EQUIPMENT_SHIELD, -1, PROFILE_ZOMBIE_SHIELD_01, 0, 1, 1, 150, 4, 2, 1, 250, 25 },
			new int[] { 2, 0, 10, 0, 0, 0, 0, 0, 0, 4, 2, 4, 15, 50, 0, 0, 0, 20, 2,
				MODELzombie_01_Move_S, -1, -1, -1, PROFILE_ZOMBIE_MOVE_SLOW_01, 0, 0, 1, 100, 6, 3, 1, 100, 10,
				MODELzombie_05_Teleport, -1, -1, -1, PROFILE_ZOMBIE_TELEPORT_01, 0, 1, 1, 80, 4, 2, 1, 200, 20 },
		},
	};

	/// <summary>
	/// The stage rows of the current mode; setModeData switches it.
	/// </summary>
	public static int[][] Level_Data = Mode_Level_Data[(int)GameMode.Endless];

	public static void setModeData()
	{
		Level_Data = Mode_Level_Data[(int)ConstInstance.gameMode];
	}

	/// <summary>
	/// [mode][stage]: 1..4 the best value (survival ms, or the Expert score) that rates C, B, A and S
	/// (D below). Expert also reads 6 hit-rate bonus, 7 double-kill and 8 triple-kill bonus, and
	/// 9..13 the hit, head-shot, kill, TNT and HP-keep combo bonuses.
	/// </summary>
	public static int[][][] EvaluateScore = new int[][][] {
		new int[][] { new int[] { 0, 60000, 120000, 180000, 300000 }, new int[] { 0, 60000, 120000, 180000, 300000 }, new int[] { 0, 90000, 180000, 270000, 360000 } },
		new int[][] { new int[] { 0, 20000, 40000, 60000, 90000 }, new int[] { 0, 20000, 40000, 60000, 90000 }, new int[] { 0, 30000, 60000, 90000, 120000 } },
		new int[][] { new int[] { 0, 60000, 120000, 180000, 300000 }, new int[] { 0, 60000, 120000, 180000, 300000 }, new int[] { 0, 90000, 180000, 270000, 360000 } },
		new int[][] {
			new int[] { 0, 10000, 20000, 40000, 60000, 0, 10, 100, 300, 2, 4, 6, 10, 20 },
			new int[] { 0, 10000, 20000, 40000, 60000, 0, 10, 100, 300, 2, 4, 6, 10, 20 },
			new int[] { 0, 15000, 30000, 60000, 90000, 0, 10, 100, 300, 2, 4, 6, 10, 20 },
		},
		new int[][] { new int[] { 0, 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0, 0 } },
	};

	/// <summary>
	/// [mode][DropItem]: the weight of each drop. Slots 0..7 are power-ups; the cash slots follow from
	/// 8, and slot 8 also sizes the cash pick, so it holds the sum of the cash weights.
	/// </summary>
	public static int[][] DropItemWeight = new int[][] {
		new int[] { 10, 10, 10, 10, 10, 10, 5, 10, 1 },
		new int[] { 10, 10, 10, 10, 10, 10, 5, 10, 1 },
		new int[] { 10, 20, 10, 5, 5, 10, 5, 5, 1 },
		new int[] { 10, 10, 10, 10, 10, 10, 5, 10, 1 },
		new int[] { 10, 10, 10, 10, 10, 10, 5, 10, 1 },
	};
	public static int DropItemCashKindNum = 1;
	public static string Drop_Item_Path = "Prefab/item/";
	public static string[] Drop_Item_Prefab = new string[] { "Medic", "Ammo", "Grenade", "Scope", "SlowMotion", "Helmet", "WalkieTalkie", "Beverages", "Cash" };
	/// <summary>
	/// The grenade drop of each equipment (kind 2) item.
	/// </summary>
	public static string[] Drop_Item_Grenade_Prefab = new string[] { "Grenade", "FireGrenade", "IceGrenade", "LightningGrenade" };
	public static string BigBomb_Prefab = "Prefab/item/BigBomb";

	// Power-up durations in seconds, the power-up multiplier and the slow-motion time scale.
	public static float BIG_HEAD_TIME = 10f;
	public static float SLOW_MOTION_TIME = 5f;
	public static float I_AM_GOD_TIME = 10f;
	public static float ENERGY_TIME = 10f;
	public static float POWER_UP_NUMBER = 1.5f;
	public static float AMMO_UNLIMITED_TIME = 10f;
	public static float SLOW_MOTION_NUMBER = 0.5f;
	// The Body Expert's HP points over PlayerInfo.MAX_HP_POINT (one more HP icon), and how many times the
	// Supply Expert weighs the supply drops.
	public static int BODY_EXPERT_HP = 2;
	public static int SUPPLY_EXPERT_NUMBER = 2;

	/// <summary>
	/// Rows of the MODEL values: prefab under Prefab/npc/, model index, texture index.
	/// </summary>
	public static object[][] MODELLIST = new object[][] {
		new object[] { "zombie_01", 0, 0 },
		new object[] { "zombie_01", 0, 1 },
		new object[] { "zombie_01", 0, 2 },
		new object[] { "zombie_02", 0, 0 },
		new object[] { "zombie_03", 0, 0 },
		new object[] { "zombie_04", 0, 0 },
		new object[] { "zombie_05", 0, 0 },
	};

	/// <summary>
	/// What an NPC holds, under prefab/weapons/.
	/// </summary>
	public static string[] EQUIPLIST = new string[] { "weapon_shield", "weapon_watermelon" };

	/// <summary>
	/// Columns: unit type (TPYE; 3 drops a power-up), AI type (AI, the row of NPC_AI_NAME), AI data
	/// (NPC_AI_DATA row: AI type * 100 + variant), flashable (1), least flash time, flash time
	/// reduction, boss (1).
	/// </summary>
	public static int[][] NPC_PROFILE = new int[][] {
		new int[] { 0, 0, 0, 1, 1, 0, 0 },
		new int[] { 0, 0, 1, 1, 1, 0, 0 },
		new int[] { 3, 0, 0, 1, 1, 0, 0 },
		new int[] { 0, 1, 100, 1, 1, 0, 0 },
		new int[] { 0, 2, 200, 1, 1, 0, 0 },
		new int[] { 0, 3, 300, 1, 1, 0, 0 },
		new int[] { 0, 4, 400, 1, 1, 0, 0 },
	};

	/// <summary>
	/// [AI type]: the AI class and its animation class, for Type.GetType. No AI_ZOMBIE_JUMP class
	/// exists, so no stage row may use the jump profile.
	/// </summary>
	public static string[][] NPC_AI_NAME = new string[][] {
		new string[] { "AI_ZOMBIE_MOVE", "AIAnimation_Zombie_Move" },
		new string[] { "AI_ZOMBIE_POWERUP", "AIAnimation_Zombie_PowerUp" },
		new string[] { "AI_ZOMBIE_JUMP", "AIAnimation_Zombie_Jump" },
		new string[] { "AI_ZOMBIE_SHIELD", "AIAnimation_Zombie_Shield" },
		new string[] { "AI_ZOMBIE_TELEPORT", "AIAnimation_Zombie_Teleport" },
	};

	/// <summary>
	/// [AI type][variant][AI index]: { data (the ITEM_ID_* columns of the AI class), wait actions
	/// { animation }, attack actions { animation, hit time, stage hit points, chance to hurt the
	/// player, end time (0: the animation's end) } }.
	/// </summary>
	public static Array[][][] NPC_AI_DATA = new Array[][][] {
		new Array[][] {
			// special move %, enter speed, forward speed, shift, attack wait, attack period, attacks, throw loops
			new Array[] { new Array(new float[] { 30, 1.5f, 1, 0.5f, 1, 2, 1, 3 }, new Array[0],
				new Array[] { new Array(AIAnimation_Zombie_Move.ANIMATION_ATTACK, 0.4f, 1, 1, 0) }) },
			new Array[] { new Array(new float[] { 50, 3, 2.5f, 1, 0.5f, 1.5f, 1, 3 }, new Array[0],
				new Array[] { new Array(AIAnimation_Zombie_Move.ANIMATION_ATTACK, 0.4f, 1, 1, 0) }) },
		},
		new Array[][] {
			// as Move to attacks, then power-up time, power-up multiplier, scale, HP multiplier while entering
			new Array[] { new Array(new float[] { 30, 1.5f, 1.2f, 0.3f, 1, 2, 1, 3, 2, 1.3f, 1.5f }, new Array[0],
				new Array[] { new Array(AIAnimation_Zombie_PowerUp.ANIMATION_ATTACK, 0.4f, 1, 1, 0) }) },
		},
		new Array[][] {
			// as Move
			new Array[] { new Array(new float[] { 0, 2, 2, 1, 1, 2, 1, 3 },
				new Array[] { new Array(AIAnimation_Zombie_Jump.ANIMATION_WAIT_ATTACK) },
				new Array[] { new Array(AIAnimation_Zombie_Jump.ANIMATION_ATTACK, 0.4f, 1, 1, 0) }) },
		},
		new Array[][] {
			// shield speed, forward speed, shift, attack wait, attack period, attacks, shield HP %
			new Array[] { new Array(new float[] { 0.8f, 1.2f, 0.3f, 1, 2, 1, 50 },
				new Array[] { new Array(AIAnimation_Zombie_Shield.ANIMATION_SHIELD_IDLE) },
				new Array[] { new Array(AIAnimation_Zombie_Shield.ANIMATION_ATTACK, 0.4f, 1, 1, 0) }) },
		},
		new Array[][] {
			// enter speed, forward speed, shift, attack wait, attack period, attacks, rest time, teleport distance
			new Array[] { new Array(new float[] { 1.5f, 1.5f, 0.5f, 1, 2, 1, 3, 2 }, new Array[0],
				new Array[] { new Array(AIAnimation_Zombie_Teleport.ANIMATION_ATTACK, 0.4f, 1, 1, 0) }) },
		},
	};

	/// <summary>
	/// [kind][item]: kind 0 primary guns, 1 secondary guns, 2 equipment (grenades), 3 characters; row r
	/// is item id r. Columns are the ITEM_* and ATTRIBUTE_* constants below; a character row ends with
	/// its skill type and level (-1: none). The large texture of a character is its model name
	/// (12 characters) with its model and texture numbers (two digits each, from 01).
	/// </summary>
	public static string[][][] ItemFullData = new string[][][] {
		new string[][] {
			new string[] { "icon_m4a1", "weapon_m4a1", "M4A1", "1", "0", "0", "0", "0", "30", "33", "36", "40", "44", "48", "30", "32", "34", "36", "38", "40", "60", "64", "68", "72", "76", "80", "1000", "2000", "3000", "4000", "5000" },
			new string[] { "icon_ak47", "weapon_ak47", "AK47", "1", "1", "0", "8000", "0", "40", "44", "48", "52", "56", "60", "25", "27", "29", "31", "33", "35", "55", "59", "63", "67", "71", "75", "1500", "3000", "4500", "6000", "7500" },
			new string[] { "icon_remington870", "weapon_remington870", "Remington 870", "1", "2", "1", "50", "0", "90", "99", "108", "117", "126", "135", "6", "6", "7", "7", "8", "8", "40", "44", "48", "52", "56", "60", "2000", "4000", "6000", "8000", "10000" },
		},
		new string[][] {
			new string[] { "icon_walther_p38", "weapon_Walther_p38", "Walther P38", "1", "0", "0", "0", "0", "20", "22", "24", "26", "28", "30", "8", "9", "10", "11", "12", "13", "70", "73", "76", "79", "82", "85", "800", "1600", "2400", "3200", "4000" },
			new string[] { "icon_colt_anaconda", "weapon_colt_anaconda", "Colt Anaconda", "1", "1", "0", "6000", "0", "45", "50", "55", "60", "65", "70", "6", "6", "7", "7", "8", "8", "60", "63", "66", "69", "72", "75", "1200", "2400", "3600", "4800", "6000" },
			new string[] { "icon_desert_eagle", "weapon_desert_eagle", "Desert Eagle", "0", "6", "1", "60", "0", "55", "60", "65", "70", "75", "80", "7", "7", "8", "8", "9", "9", "55", "58", "61", "64", "67", "70", "1500", "3000", "4500", "6000", "7500" },
		},
		new string[][] {
			new string[] { "icon_m67", "weapon_m67", "M67 Grenade", "1", "0", "0", "0", "0", "20", "22", "24", "26", "28", "30", "3", "3", "4", "4", "5", "5", "35", "38", "41", "44", "47", "50", "1000", "2000", "3000", "4000", "5000" },
			new string[] { "icon_fire_grenade", "weapon_fire_grenade", "Fire Grenade", "1", "1", "0", "5000", "1", "15", "17", "19", "21", "23", "25", "3", "3", "4", "4", "5", "5", "35", "38", "41", "44", "47", "50", "1500", "3000", "4500", "6000", "7500" },
			new string[] { "icon_ice_grenade", "weapon_ice_grenade", "Ice Grenade", "1", "2", "1", "30", "2", "10", "12", "14", "16", "18", "20", "3", "3", "4", "4", "5", "5", "35", "38", "41", "44", "47", "50", "1500", "3000", "4500", "6000", "7500" },
			new string[] { "icon_lightning_grenade", "weapon_lightning_grenade", "Lightning Grenade", "1", "3", "1", "40", "3", "12", "14", "16", "18", "20", "22", "3", "3", "4", "4", "5", "5", "35", "38", "41", "44", "47", "50", "2000", "4000", "6000", "8000", "10000" },
		},
		new string[][] {
			new string[] { "character_010101", "character_01", "Soldier", "1", "0", "0", "0", "0", "-1", "-1" },
			new string[] { "character_020101", "character_02", "Medic", "1", "1", "1", "20", "0", "0", "0" },
		},
	};
	// ITEM_LARGE_TEXTURE (above) is column 0.
	public static int ITEM_PREFAB_NAME = 1;
	public static int ITEM_ITEM_NAME = 2;
	/// <summary>
	/// "0": shown locked in the shop.
	/// </summary>
	public static int ITEM_LOCKED = 3;
	/// <summary>
	/// Missions completed to use the item; ITEM_SPECIAL and up mark items not sold, ITEM_WATERMELON
	/// the watermelon suit.
	/// </summary>
	public static int ITEM_UNLOCK_LEVEL = 4;
	/// <summary>
	/// "0" costs cash, "1" coins.
	/// </summary>
	public static int ITEM_USE_COIN = 5;
	public static int ITEM_COST = 6;
	/// <summary>
	/// 0 none, 1 flame, 2 freeze, 3 lightning; its time is column 7 of Weapons_Data_List.
	/// </summary>
	public static int ITEM_ADDITION_EFFECT = 7;
	/// <summary>
	/// Damage, magazine (knife range), reload speed (100: 1 s); one column an upgrade level 0..5.
	/// </summary>
	public static int ATTRIBUTE_1_LV0 = 8;
	public static int ATTRIBUTE_2_LV0 = 14;
	public static int ATTRIBUTE_3_LV0 = 20;
	/// <summary>
	/// The cost of upgrading from level n to n+1 is column ATTRIBUTE_UPGRADE_COST1 + n.
	/// </summary>
	public static int ATTRIBUTE_UPGRADE_COST1 = 26;
	public static int CHARACTER_SKILL_TYPE = 8;
	public static int CHARACTER_SKILL_LEVEL = 9;
	public static int ITEM_SPECIAL = 100;
	public static int ITEM_WATERMELON = 101;

	/// <summary>
	/// [skill type][level]: columns SKILL_*.
	/// </summary>
	public static string[][][] CharacterSkillData = new string[][][] {
		new string[][] { new string[] { "2", "0", "30", "skill_medic" } },
	};
	// SKILL_VALUE1 (above) is column 0.
	public static int SKILL_VALUE2 = 1;
	public static int SKILL_CD_TIME = 2;
	public static int SKILL_TEXTURE = 3;

	/// <summary>
	/// [kind 0..2][item]: shot mode (0 single, 1 automatic), 2 to load after each shot, unused,
	/// unused, unused, damage shown for a game item, unused, special effect time.
	/// </summary>
	public static float[][][] Weapons_Data_List = new float[][][] {
		new float[][] { new float[] { 1, 1, 0, 0, 0, 0, 0, 0 }, new float[] { 1, 1, 0, 0, 0, 0, 0, 0 }, new float[] { 0, 2, 0, 0, 0, 0, 0, 0 } },
		new float[][] { new float[] { 0, 1, 0, 0, 0, 0, 0, 0 }, new float[] { 0, 1, 0, 0, 0, 0, 0, 0 }, new float[] { 0, 1, 0, 0, 0, 0, 0, 0 } },
		new float[][] { new float[] { 0, 1, 0, 0, 0, 200, 0, 0 }, new float[] { 0, 1, 0, 0, 0, 150, 0, 3 }, new float[] { 0, 1, 0, 0, 0, 100, 0, 4 }, new float[] { 0, 1, 0, 0, 0, 120, 0, 2 } },
	};

	/// <summary>
	/// The trail colour of each secondary weapon.
	/// </summary>
	public static Color[] KnifeColorData = new Color[] { Color.white, Color.yellow };

	/// <summary>
	/// The game items (GameItems order): { 0 cash or 1 coin, price, 0 click, 1 throw or 2 buff }.
	/// </summary>
	public static int[][] GameItemData = new int[][] {
		new int[] { 0, 500, 2 }, new int[] { 0, 500, 2 }, new int[] { 0, 500, 2 }, new int[] { 0, 500, 2 },
		new int[] { 0, 300, 1 }, new int[] { 0, 400, 1 }, new int[] { 0, 400, 1 }, new int[] { 0, 400, 1 },
		new int[] { 1, 5, 0 },
	};
	public static string[] GameItemSpriteName = new string[] { "item_skill_expert", "item_weapon_expert", "item_supply_expert", "item_body_expert",
		"item_grenade", "item_fire_grenade", "item_ice_grenade", "item_lightning_grenade", "item_bomb" };
	/// <summary>
	/// The Weapons_Data_List[2] row of each game item, -1 for none.
	/// </summary>
	public static int[] ItemtoGrenadeIndex = new int[] { -1, -1, -1, -1, 0, 1, 2, 3, -1 };

	public static string[] modeSpriteName = new string[] { "mode_endless", "mode_blitz", "mode_defense", "mode_expert" };
	public static CommonStringID[] modeNameIdx = new CommonStringID[] { CommonStringID.Mode_Endless, CommonStringID.Mode_Blitz, CommonStringID.Mode_Defense, CommonStringID.Mode_Expert };

	/// <summary>
	/// [week][day]: { 0 cash or 1 coins, amount }; 9 draws from DailyRandomPool.
	/// </summary>
	public static int[][][] DailyGiftData = new int[][][] {
		new int[][] { new int[] { 0, 500 }, new int[] { 1, 5 }, new int[] { 0, 1000 }, new int[] { 1, 10 }, new int[] { 0, 1500 }, new int[] { 1, 15 }, new int[] { 9, 0 } },
	};
	/// <summary>
	/// { 2, 3 or 4: an item of kind 0, 1 or 2, item id, unused, then kind and amount given instead when it is owned }.
	/// </summary>
	public static int[][] DailyRandomPool = new int[][] {
		new int[] { 2, 1, 0, 0, 2000 },
		new int[] { 3, 1, 0, 1, 20 },
		new int[] { 4, 1, 0, 0, 2000 },
	};
	public static int RatingReward = 20;

	// ----------------------------------------------
	//  Texts, [Local][...]
	// ----------------------------------------------
	public static string[][] CommonString = new string[][] {
		new string[] {
			"OK", "Store", "Endless", "Blitz", "Defense", "Expert",	// 0
			"Skill Expert", "Buff", "Skills recharge faster in this stage.",	// 6
			"Weapon Expert", "Buff", "Weapons deal more damage in this stage.",
			"Supply Expert", "Buff", "More supplies drop in this stage.",
			"Body Expert", "Buff", "Start the stage with more health.",
			"Grenade", "Throw", "Explodes for ##1 damage.",
			"Fire Grenade", "Throw", "Burns zombies for ##1 damage.",
			"Ice Grenade", "Throw", "Freezes zombies and deals ##1 damage.",
			"Lightning Grenade", "Throw", "Shocks zombies for ##1 damage.",
			"Bomb", "Click", "Calls an air strike on the street.",
			"More ammo drops in this stage.",	// 33
			"", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "",
			"Rating", "Best time", "", "D", "C", "B", "A", "S",	// 54
			"", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "",
			"Zombies", "Missions completed: ",	// 81
			"", "", "", "", "", "", "", "", "", "", "", "", "",
			"-- Loading --", "", "-- No data --",	// 96
			"", "", "", "", "", "", "", "", "",
			"-- Unable to get data --", "", "Watch a video for free coins", "No free videos left today",	// 108
			"", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "",
			"Liked the weapons you tried? Get them in the store.",	// 128
			"", "", "", "", "", "", "", "", "", "", "", "",
			"Blitz time",	// 141
			"", "", "", "", "", "",
			"Week ##1 ", "", "", "The best players of each week.", "", "", "", " (##1 left)",	// 148
		},
	};
	public static string[][] Item_Text = new string[][] {
		new string[] { " HP", "", "", "Big Head!", "Slow Motion!", "Invincible!", "Air Strike!", "Power Up!", "Head Shot!" },
	};
	/// <summary>
	/// [Local][help item]: { name, description }.
	/// </summary>
	public static string[][][] Help_Item_String = new string[][][] {
		new string[][] {
			new string[] { "Sniper Scope", "Zombie heads grow big for a while." },
			new string[] { "Energy Drink", "Your weapons hit harder for a while." },
			new string[] { "Medical Box", "Restores some of your health." },
			new string[] { "Sand Clock", "Slows time down for a while." },
			new string[] { "Helmet", "You take no damage for a while." },
			new string[] { "Military Comms", "Calls an air strike on the street." },
		},
	};
	public static string[][] RatingString = new string[][] { new string[] { "", "Rate the game and get ##1 coins!" } };
	public static string[][] DailyGiftString = new string[][] { new string[] { "Day ##1", "Daily Gift" } };
	public static string[][] FreeGiftString = new string[][] { new string[] { "You got ##1!" } };
	public static string[][] NotificationString = new string[][] {
		new string[] { "Your daily gift is ready!", "Your free cash is waiting!", "Your free gift is waiting!", "Your free diamonds are waiting!", "Free gift" },
	};
	public static string[][] UnlockString = new string[][] { new string[] { "", "", "Stage ##1 is unlocked!" } };
}
