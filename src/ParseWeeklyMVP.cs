using System.Collections;

/// <summary>
/// The leaderboard's caches that MyParseHandler fills: the weekly table of the year last asked for (week ->
/// List of ParseMVPUserInfo) and the medal table (player id -> ParseMVPMedalInfo).
/// </summary>
public static class ParseWeeklyMVP
{
	private static Hashtable weeklyTable = new Hashtable();
	private static Hashtable medalTable = new Hashtable();

	public static Hashtable getWeeklyHashTable()
	{
		return weeklyTable;
	}

	public static Hashtable getMedalHashTable()
	{
		return medalTable;
	}
}
