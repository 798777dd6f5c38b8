/// <summary>
/// Rows of LevelData.CommonString. Each game item's texts come in the order Text, Type, Info (the
/// item menu adds 1 and 2 to the Text row).
/// </summary>
[System.Serializable]
public enum CommonStringID
{
	OK,
	LevelSelect_Store,
	Mode_Endless,
	Mode_Blitz,
	Mode_Defense,
	Mode_Expert,
	LevelInfo_Item0_Text, LevelInfo_Item0_Type, LevelInfo_Item0_Info,
	LevelInfo_Item1_Text, LevelInfo_Item1_Type, LevelInfo_Item1_Info,
	LevelInfo_Item2_Text, LevelInfo_Item2_Type, LevelInfo_Item2_Info,
	LevelInfo_Item3_Text, LevelInfo_Item3_Type, LevelInfo_Item3_Info,
	LevelInfo_Item4_Text, LevelInfo_Item4_Type, LevelInfo_Item4_Info,
	LevelInfo_Item5_Text, LevelInfo_Item5_Type, LevelInfo_Item5_Info,
	LevelInfo_Item6_Text, LevelInfo_Item6_Type, LevelInfo_Item6_Info,
	LevelInfo_Item7_Text, LevelInfo_Item7_Type, LevelInfo_Item7_Info,
	LevelInfo_Item8_Text, LevelInfo_Item8_Type, LevelInfo_Item8_Info,
	LevelInfo_Item2_InfoText_InDefense,
}
