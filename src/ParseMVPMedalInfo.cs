/// <summary>
/// One medal holder: rank, name, avatar URL, platform (PlayerPlatform) and medals, the times ranked first,
/// second and third in a week.
/// </summary>
[System.Serializable]
public class ParseMVPMedalInfo
{
	public string playerId;
	public int rank;
	public string name;
	public string avatarUrl;
	public int platform;
	public int[] medals = new int[3];
}
