/*
 * At Awake, the loader can first replace the globally selected level from inspector test fields.
 * It then instantiates, from Resources under prefab_path, the prefabs listed in the current game
 * mode's template row, filling each template's placeholders from the selected level's name parts.
 * The common prefabs follow. Static helpers read the same level table to return a stage name, a
 * map name localized by build language, and a per-stage float.
 */
using UnityEngine;

[System.Serializable]
public class LevelResourceLoader : MonoBehaviour 
{
	
	/// <summary>
	/// A value of -1 leaves the global selection alone; any other value overrides it in Awake, and
	/// a debug build then logs a warning.
	/// </summary>
	public int test_mainLevelIndex = -1;	
	public int test_subLevelIndex = -1;
	
	
	protected int[] current_level_data;
    
	
	/// <summary>
	/// The overrides must run before anything reads mainLevelSelectIndex, since the level data, the
	/// template filling and the names all depend on it.
	/// </summary>
	public void Awake () 
    {
        if (test_mainLevelIndex != -1)
            ConstInstance.mainLevelSelectIndex = test_mainLevelIndex;
        if (test_subLevelIndex != -1)
            ConstInstance.subLevelSelectIndex = test_subLevelIndex;
		
		if(test_mainLevelIndex != -1 || test_subLevelIndex != -1)
			if(Debug.isDebugBuild)
			Debug.LogWarning("[Warring] GameControl 目前在單獨測試模式!!!");
			
        current_level_data = LevelData.getLevelData(ConstInstance.mainLevelSelectIndex);

        gameMode = (int)ConstInstance.gameMode;

        // The game mode indexes prefab_resource, one row a mode; Expert, a wave mode like Blitz,
        // takes Blitz's bombs, and the stage mode (4) Endless's.
        for (int i = 0; i < prefab_resource[gameMode].Length; i++)
        {
            // For index 1 the row is {"Port","_Zombie","0"}, so "EnemyPoints_##0##1" becomes
            // "EnemyPoints_Port_Zombie" and "##0_Bombs_1" becomes "Port_Bombs_1".
            string path = prefab_resource[gameMode][i].Replace("##0", level_name[ConstInstance.mainLevelSelectIndex][0]);
            path = path.Replace("##1", level_name[ConstInstance.mainLevelSelectIndex][1]);
			
			if(Debug.isDebugBuild)
            Debug.Log("prefab_resource=" + path);
			
            // Unity's Instantiate throws on a null original, so a path that Resources.Load cannot
            // find stops the loop.
            Instantiate(Resources.Load(prefab_path + path));
        }
        string path2 = null;
        for (int i = 0; i < prefab_common.Length; i++)
        {
            // Common entries skip the placeholder filling and are mapped through
            // ConstInstance.GetResourceName instead.
            path2 = ConstInstance.GetResourceName(prefab_common[i]);
			
			if(Debug.isDebugBuild)
            Debug.Log("prefab_common=" + path2);
			
            Instantiate(Resources.Load(prefab_path + path2));
        }
    }
	// Use this for initialization

	
	public void Start () 
	{
		
	}
	
	// Update is called once per frame
	
	public void Update () 
	{
		
	}

    public static string getLevelName()
    {
        return getLevelName(ConstInstance.mainLevelSelectIndex);
    }

    /// <summary>
    /// For example, index 2 gives "Stage_Warehouse".
    /// </summary>
    public static string getLevelName(int mainIndex)
    {
        return level_name_prefix + level_name[mainIndex][0];
    }

    public static string getLevelMapName()
    {
        return getLevelMapName(ConstInstance.mainLevelSelectIndex);
    }

    /// <summary>
    /// Takes the part of the first name field before any underscore and finds its column in
    /// Level_Map_Prefix; an unknown prefix logs in debug builds and falls back to column 0. For
    /// example, "Street" is column 4, which is "Dark Street" in the first row.
    /// </summary>
    public static string getLevelMapName(int mainIndex)
    {
        string levelName = level_name[mainIndex][0];
        int separatorIndex = levelName.IndexOf("_");
        string levelPrefix = separatorIndex >= 0 ? levelName.Substring(0, separatorIndex) : levelName;
        if (Debug.isDebugBuild)
            Debug.LogWarning("LevelResourceLoader levelPrefix = " + levelPrefix);

        int levelIndex = 0;
        for (; levelIndex < Level_Map_Prefix.Length; levelIndex++)
        {
            if (levelPrefix == Level_Map_Prefix[levelIndex])
            {
                break;
            }
        }
        if (Level_Map_Prefix.Length == levelIndex)
        {
            if (Debug.isDebugBuild)
                Debug.LogError("LevelResourceLoader getLevelMapName() Error");
            levelIndex = 0;
        }
        // The cast buildLocal value chooses the language row.
        return Level_Map_Name[(int)ConstInstance.buildLocal][levelIndex];
    }

    public static string prefab_path = "Prefab/";
    public static string level_name_prefix = "Stage_";
    /// <summary>
    /// In each row, [0] fills ##0 and names the stage, [1] fills ##1, and [2] is parsed as a float;
    /// rows 5 to 7 reuse Dust.
    /// </summary>
    public static string[][] level_name = new string[][]{
        new string[]{
            "Dust", "_Zombie", "0"},
        new string[]{
            "Port", "_Zombie", "0"
        },
        new string[]{
            "Warehouse", "_Zombie", "0"
        },
        new string[]{
            "Bar", "_Zombie", "0"
        },
        new string[]{
            "Street", "_Zombie", "0"
        }, 
        new string[]{
            "Dust", "_Zombie", "0"
        },
        new string[]{
            "Dust", "_Zombie", "0"
        }, 
        new string[]{
            "Dust", "_Zombie", "0"
        }
    };

    public static float getStageParameterBoomPosZ()
    {
        return getStageParameterBoomPosZ(ConstInstance.mainLevelSelectIndex);
    }

    public static float getStageParameterBoomPosZ(int mainIndex)
    {
        // float.Parse throws FormatException on non-numeric text; "0" yields 0.
        return float.Parse(level_name[mainIndex][2]);
    }

    /// <summary>
    /// Its order must match the column order of every Level_Map_Name row.
    /// </summary>
    public static string[] Level_Map_Prefix = new string[]{"Dust", "Port", "Warehouse", "Bar", "Street"};
    //各種語言版本對應地圖名稱
    public static string[][] Level_Map_Name = new string[][]{new string[]{"Dust", "Port", "Warehouse", "Bar", "Dark Street"}, new string[]{"砂漠", "ポート", "倉庫", "バー", "ダーク·ストリート"}, new string[]{"沙漠风暴", "货柜港口", "生化仓库", "阴暗酒吧", "嗜血黑街"}, new string[]{"沙漠風暴", "貨櫃港口", "生化倉庫", "陰暗酒吧", "嗜血黑街"}, new string[]{"Dust", "Port", "Warehouse", "Bar", "Street"}};

    private int gameMode;
    /// <summary>
    /// Each row gives templates in which ##0 and ##1 are replaced by level_name fields 0 and 1.
    /// </summary>
    private string[][] prefab_resource = new string[][]{new string[]{"Scenes/GameLevel/EnemyPoints_##0##1", "Scenes/GameLevel/##0_Bombs_0"}, new string[]{"Scenes/GameLevel/EnemyPoints_##0##1", "Scenes/GameLevel/##0_Bombs_1"}, new string[]{"Scenes/GameLevel/EnemyPoints_##0##1", "Scenes/GameLevel/##0_Bombs_2"}, new string[]{"Scenes/GameLevel/EnemyPoints_##0##1", "Scenes/GameLevel/##0_Bombs_1"}, new string[]{"Scenes/GameLevel/EnemyPoints_##0##1", "Scenes/GameLevel/##0_Bombs_0"}};
    private string[] prefab_common = new string[]{"Scenes/GameLevel/CameraPrefabs_Zombie"};
}
