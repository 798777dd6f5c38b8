/// <summary>
/// The four level modes; the value indexes the per-mode tables (LevelData, SubLevelData, mode widgets).
/// </summary>
[System.Serializable]
public enum GameMode
{
	Endless,
	Blitz,
	Defense,
	Expert,
}
