/// <summary>
/// What a RemoverBase is: the missions count a broken shield or drum, a TNT box and a metal pail set
/// their blast's kind, and a watermelon splashes juice on the player it hits.
/// </summary>
[System.Serializable]
public enum RemoveKind
{
	Normal,
	Shield,
	Drum,
	TNTBox,
	MetalPail,
	Watermelon,
}
