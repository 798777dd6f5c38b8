using UnityEngine;

[System.Serializable]
public partial class LevelData : MonoBehaviour
{
    /// <summary>
    /// Static fields are not serialized by Unity anyway; every value here starts at zero and is
    /// shared by all instances until code assigns it.
    /// </summary>
    [System.NonSerialized]
    public static int MODELzombie_01_Move_S = 0;
    [System.NonSerialized]
    public static int EQUIPMENT_WATERMELON = 0;
    [System.NonSerialized]
    public static int PROFILE_ZOMBIE_MOVE_SLOW_01 = 0;
    [System.NonSerialized]
    public static int ITEM_LARGE_TEXTURE = 0;
    [System.NonSerialized]
    public static int SKILL_VALUE1 = 0;
    [System.NonSerialized]
    public static int Achievement_ID_Endless_120 = 0;
    [System.NonSerialized]
    public static int LeaderBoard_ID_Total_Kills = 0;
}
