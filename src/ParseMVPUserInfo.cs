/// <summary>
/// One row of the weekly MVP board: a player's rank (1-based) in one game mode of one week, with the platform
/// (PlayerPlatform) and the scores.
/// </summary>
[System.Serializable]
public class ParseMVPUserInfo
{
	public int week;
	public int gameMode;
	public int platform;
	public int rank;
	public string name;
	public int mvpScore;
	public int totalScore;

	public virtual string toString()
	{
		return "Week=" + week + ", mode=" + gameMode + ", platform=" + platform + ", rank=" + rank + ", name=" + name + ", mvpScore=" + mvpScore + ", totalScore=" + totalScore;
	}
}
