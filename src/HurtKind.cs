/// <summary>
/// What a hit was made with. ModelHP keeps the last one, the level scores a kill by it and
/// ModelDead throws the body by it (the value is passed to ModelDead.forceEffect as an int).
/// </summary>
[System.Serializable]
public enum HurtKind
{
	Gun,
	HeadShot,
	NeckHit,
	Knife,
	Flame,
	Lightning,
	GrenadeBomb,
	MGL,
	OilBomb,
	TNTBomb,
}
