/// <summary>
/// NPC models. A value is the row of LevelData.MODELLIST (stage column 19 holds it) and its name
/// names the model's template in a stage.
/// </summary>
[System.Serializable]
public enum MODEL
{
	zombie_01_Move_S,
	zombie_01_Move_F,
	zombie_01_Item,
	zombie_02_PowerUp,
	zombie_03_Jump,
	zombie_04_Shield,
	zombie_05_Teleport,
}
