/// <summary>
/// What a blast does (Boom_Remover.Boom): a plain grenade, a flash that blinds, fire, ice and
/// lightning that leave their effect on the enemies, a watermelon that makes them eat, the stage's
/// TNT box and metal pail, a grenade launcher's shell, and the air strike's big bomb.
/// </summary>
[System.Serializable]
public enum BOOMKIND
{
	Normal,
	Flash,
	Flame,
	Freeze,
	Lightning,
	Watermelon,
	TNTBox,
	MetalPail,
	MGL,
	BigBomb,
	NormalBigBomb,
}
