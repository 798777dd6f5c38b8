/// <summary>
/// The signed-in player's online profile as MyParseHandler.queryUserInfo last answered it: name, avatar URL
/// (empty for none) and the times ranked first, second and third in a week.
/// </summary>
public class ParseUserInfo
{
	private static ParseUserInfo instance;

	public string name = string.Empty;
	public string avatarUrl = string.Empty;
	public int[] medals = new int[3];

	public static ParseUserInfo getInstance()
	{
		if (instance == null)
			instance = new ParseUserInfo();
		return instance;
	}

	public virtual string getName()
	{
		return name;
	}

	public virtual string getAvatarUrl()
	{
		return avatarUrl;
	}

	public virtual int[] getMVPMedals()
	{
		return medals;
	}
}
