/// <summary>
/// What ConstInstance.getWeaponCount counts: owned characters or owned guns.
/// </summary>
[System.Serializable]
public enum WEAPON_TYPE
{
	GUN,
	CHARACTER,
}
