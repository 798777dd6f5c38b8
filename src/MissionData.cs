using System;

/// <summary>
/// The mission table and its rules. Each row is one mission slot (MissionEvent.index); a mission has up
/// to three levels, each with its own target and reward.
/// </summary>
public class MissionData
{
	public const int MISSION_REWARD_CASH = 0;
	public const int MISSION_REWARD_DIAMOND = 1;

	/// <summary>
	/// An on-stage mission counts its best within one run; a total mission adds up over all runs.
	/// </summary>
	public const int MISSION_CHECK_ONSTAGE = 0;
	public const int MISSION_CHECK_TOTAL = 1;

	/// <summary>
	/// Event ids, also the index of ConstInstance.missionEventAct.
	/// </summary>
	public const int LEVEL_M_EVENT_GAME_RATING = 0;
	public const int LEVEL_M_EVENT_BUY_WEAPON = 1;
	public const int LEVEL_M_EVENT_SURVIVE_TIME = 2;
	public const int LEVEL_M_EVENT_WEAPON_STRENGTH = 3;
	public const int LEVEL_M_EVENT_SURVIVE_LESS_TIME = 4;
	public const int LEVEL_M_EVENT_FLAME = 5;				// enemies burning at once
	public const int LEVEL_M_EVENT_FREEZE = 6;				// enemies frozen at once
	public const int LEVEL_M_EVENT_LIGHTNING = 7;			// enemies shocked at once
	public const int LEVEL_M_EVENT_EAT_WATERMELON = 8;
	public const int LEVEL_M_EVENT_SHIELD = 9;
	public const int LEVEL_M_EVENT_DRUM = 10;
	public const int LEVEL_M_EVENT_GRENADE = 11;			// kills by grenades
	public const int LEVEL_M_EVENT_FLAME_GRENADE = 12;
	public const int LEVEL_M_EVENT_LIGHTNING_GRENADE = 13;
	public const int LEVEL_M_EVENT_FREEZE_GRENADE = 14;
	public const int LEVEL_M_EVENT_EATWATERMELON_GRENADE = 15;
	public const int LEVEL_M_EVENT_BOMB_COMBO = 16;			// best kills by one blast
	public const int LEVEL_M_EVENT_MAX = 17;

	// Columns of Mission_Data.
	const int COL_EVENT = 0, COL_CHECK = 1, COL_TEXT = 2, COL_REWARD = 3, COL_PARAMETER1 = 4, COL_LV_MAX = 5,
		COL_TARGET = 6, COL_CASH = 9, COL_DIAMOND = 12;

	/// <summary>
	/// event, check, text, reward kind, parameter 1, levels, targets by level, cash by level, diamonds by level.
	/// </summary>
	public static int[][] Mission_Data = new int[][] {
		new int[] { LEVEL_M_EVENT_FLAME, MISSION_CHECK_ONSTAGE, 0, MISSION_REWARD_CASH, 0, 3, 3, 5, 8, 500, 1000, 2000, 0, 0, 0 },
		new int[] { LEVEL_M_EVENT_GRENADE, MISSION_CHECK_TOTAL, 1, MISSION_REWARD_DIAMOND, 0, 3, 10, 30, 60, 0, 0, 0, 5, 10, 20 },
		new int[] { LEVEL_M_EVENT_BOMB_COMBO, MISSION_CHECK_ONSTAGE, 2, MISSION_REWARD_CASH, 0, 2, 3, 5, 5, 800, 1600, 1600, 0, 0, 0 },
	};

	/// <summary>
	/// Mission texts by language; ##1 is parameter 1 and ##2 the level's target.
	/// </summary>
	public static string[][] MissionString = new string[][] {
		new string[] { "Burn ##2 zombies at the same time", "Kill ##2 zombies with grenades", "Kill ##2 zombies with one blast" },
	};

	public static int getMissionDataLength() { return Mission_Data.Length; }
	public static int getMissionDataEventID(int _stage, int _idx) { return Mission_Data[_idx][COL_EVENT]; }
	public static int getMissionDataCheckID(int _idx) { return Mission_Data[_idx][COL_CHECK]; }
	public static int getMissionDataTextID(int _idx) { return Mission_Data[_idx][COL_TEXT]; }
	public static int getMissionDataRewardKind(int _idx) { return Mission_Data[_idx][COL_REWARD]; }
	public static int getMissionDataParameter1(int _idx) { return Mission_Data[_idx][COL_PARAMETER1]; }
	public static int getMissionDataEventLVMax(int _idx) { return Mission_Data[_idx][COL_LV_MAX]; }
	public static int getMissionDataParameter2(int _idx, int _lv) { return Mission_Data[_idx][COL_TARGET + _lv]; }
	public static int getMissionDataGameCash(int _idx, int _lv) { return Mission_Data[_idx][COL_CASH + _lv]; }
	public static int getMissionDataDiamond(int _idx, int _lv) { return Mission_Data[_idx][COL_DIAMOND + _lv]; }

	public static string getMissionDataTextInfo(int _text_id, string _str1, string _color1, string _str2, string _color2)
	{
		return MissionString[(int)ConstInstance.buildLocal][_text_id]
			.Replace("##1", "[" + _color1 + "]" + _str1 + "[-]")
			.Replace("##2", "[" + _color2 + "]" + _str2 + "[-]");
	}

	/// <summary>
	/// Starts new events (an unset event id 255 takes the mission's event), and moves an awarded event on
	/// to its next level, or hides it after its last level.
	/// </summary>
	public static MissionEvent[] updateMissionEvent(MissionEvent[] _events)
	{
		foreach (MissionEvent e in _events)
		{
			if (!e.getHasMissionEvent())
				continue;
			e.initEventID(ConstInstance.getLevelProgress());
			if (e.needInit())
				e.init();
			else if (e.eventState == 3)
			{
				if (e.nowLV < getMissionDataEventLVMax(e.index))
					e.setRewardKind(getMissionDataRewardKind(e.index));
				else
					e.hide();
			}
		}
		return _events;
	}

	/// <summary>
	/// Takes the progress gathered in _act since the last check (on-stage missions keep their best, total
	/// missions add it up), makes each active event whose count reached its level's target ready for its
	/// award, and clears _act.
	/// </summary>
	public static MissionEvent[] checkMissionEventCompleted(MissionEvent[] _events, int[] _act)
	{
		foreach (MissionEvent e in _events)
		{
			if (!e.getHasMissionEvent() || e.eventState != 1)
				continue;
			int value = _act[e.eventID];
			if (getMissionDataCheckID(e.index) == MISSION_CHECK_ONSTAGE)
				e.number = Math.Max(e.number, value);
			else
				e.number = e.number + value;
			if (e.number >= getMissionDataParameter2(e.index, e.nowLV))
				e.setAward();
		}
		Array.Clear(_act, 0, _act.Length);
		return _events;
	}
}
