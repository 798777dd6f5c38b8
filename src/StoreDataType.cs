/// <summary>
/// The sections of the player's save data that ConstInstance.storeData records.
/// </summary>
[System.Serializable]
public enum StoreDataType
{
	PlayerInfo,
	Equipments,
	MissionEvent,
	DailyGift,
	GunRemind,
}
