/// <summary>
/// The kinds of weapon a player can try; ConstInstance.getTrialEquipmentIndex takes one.
/// </summary>
[System.Serializable]
public enum EquipmentCategory
{
	HandGun,
	AssaultRifle,
	Shotgun,
}
