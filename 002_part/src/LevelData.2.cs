using UnityEngine;
using UnityScript.Lang;
using Paladin.Util;

public partial class LevelData : MonoBehaviour 
{
    // ----------------------------------------------
    //  Level_Data , Item_Data , GanData ,NPC_DATA
    // ----------------------------------------------
	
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
	int	USE_COIN = int.Parse(ItemFullData[_type][_id][ITEM_USE_COIN]);
  	if(USE_COIN == 0)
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
        int weapon_power = (int) (int.Parse(ItemFullData[_type][_id][ATTRIBUTE_1_LV0+_lv]) * (_type != 2 ? 1 : 10) + int.Parse(ItemFullData[_type][_id][ATTRIBUTE_2_LV0+_lv]) * (_type != 0 ? 1 : 2) + int.Parse(ItemFullData[_type][_id][ATTRIBUTE_3_LV0+_lv]) + (getSpecialEffect(_type,_id) != 0 ? GetWeaponsEffectTime(_type,_id)*50 : 0));
		return weapon_power;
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
                int[] array = new int[DailyRandomPool.Length];
                for (int i = 0; i < DailyRandomPool.Length; ++i)
                {
                    // Weapons the player already owns are marked -1 so the shuffle never chooses
                    // them.
                    array[i] = !hasDailyGiftWeapon(DailyRandomPool[i][0], DailyRandomPool[i][1]) ? i : -1;
                }
                
                array = Paladin.Util.Utility.Shuffle(array);
                // If every pool weapon is already owned, index 0 is used.
                ConstInstance.dailyGiftRandomIdx = 0;
                for (int i = 0; i < array.Length; ++i)
                {
                    if (array[i] != -1)
                    {
                        ConstInstance.dailyGiftRandomIdx = array[i];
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
}
