using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The client of the online leaderboard: each query is a coroutine that asks the server and puts the answer
/// into the caches the screens read (ParseWeeklyMVP, ParseUserInfo). The server's tables: "WeeklyMVP" (year,
/// week, gameMode, platform, rank, name, mvpScore, totalScore), "MVPMedal" (playerId, rank, name, avatarUrl,
/// platform, mvp1..mvp3: the times ranked first, second, third) and "UserInfo" (playerId, name, avatarUrl,
/// mvp1..mvp3). A query answers from the cache unless refresh is asked for. An error is no answer: the query
/// asks again every retryDelay seconds and ends only with the server's answer, while the screens' own timeouts
/// tell the player.
/// </summary>
public class MyParseHandler : MonoBehaviour
{
	private static MyParseHandler instance;

	public float retryDelay = 5f;

	private int weeklyYear = -1;
	private bool hasMedals;
	private string userId;

	public static MyParseHandler getInstance()
	{
		if (instance == null)
		{
			instance = new GameObject("MyParseHandler").AddComponent<MyParseHandler>();
			DontDestroyOnLoad(instance.gameObject);
		}
		return instance;
	}

	/// <summary>
	/// The year's top players of each week, mode and rank into ParseWeeklyMVP's weekly table.
	/// </summary>
	public virtual IEnumerator queryMVPWeekly(int year, bool refresh)
	{
		if (!refresh && weeklyYear == year)
			yield break;
		List<Dictionary<string, object>> rows;
		while (!ask("WeeklyMVP", "year", year, out rows))
			yield return new WaitForSeconds(retryDelay);

		Hashtable table = ParseWeeklyMVP.getWeeklyHashTable();
		table.Clear();
		foreach (Dictionary<string, object> row in rows)
		{
			ParseMVPUserInfo info = new ParseMVPUserInfo();
			info.week = getInt(row, "week");
			info.gameMode = getInt(row, "gameMode");
			info.platform = getInt(row, "platform");
			info.rank = getInt(row, "rank");
			info.name = getString(row, "name");
			info.mvpScore = getInt(row, "mvpScore");
			info.totalScore = getInt(row, "totalScore");
			if (!table.ContainsKey(info.week))
				table[info.week] = new List<ParseMVPUserInfo>();
			(table[info.week] as List<ParseMVPUserInfo>).Add(info);
		}
		weeklyYear = year;
	}

	/// <summary>
	/// The medal holders into ParseWeeklyMVP's medal table, by player id.
	/// </summary>
	public virtual IEnumerator queryMVPMedal(bool refresh)
	{
		if (!refresh && hasMedals)
			yield break;
		List<Dictionary<string, object>> rows;
		while (!ask("MVPMedal", null, null, out rows))
			yield return new WaitForSeconds(retryDelay);

		Hashtable table = ParseWeeklyMVP.getMedalHashTable();
		table.Clear();
		foreach (Dictionary<string, object> row in rows)
		{
			ParseMVPMedalInfo info = new ParseMVPMedalInfo();
			info.playerId = getString(row, "playerId");
			info.rank = getInt(row, "rank");
			info.name = getString(row, "name");
			info.avatarUrl = getString(row, "avatarUrl");
			info.platform = getInt(row, "platform");
			info.medals = getMedals(row);
			table[info.playerId] = info;
		}
		hasMedals = true;
	}

	/// <summary>
	/// The player's name, avatar and medals into ParseUserInfo.
	/// </summary>
	public virtual IEnumerator queryUserInfo(string id, bool refresh)
	{
		if (!refresh && userId == id)
			yield break;
		List<Dictionary<string, object>> rows;
		while (!ask("UserInfo", "playerId", id, out rows))
			yield return new WaitForSeconds(retryDelay);

		ParseUserInfo user = ParseUserInfo.getInstance();
		user.name = getString(rows[0], "name");
		user.avatarUrl = getString(rows[0], "avatarUrl");
		user.medals = getMedals(rows[0]);
		userId = id;
	}

	private bool ask(string table, string key, object value, out List<Dictionary<string, object>> rows)
	{
		string error;
		rows = LeaderboardServer.Find(table, key, value, out error);
		if (error != null && Debug.isDebugBuild)
			Debug.Log("MyParseHandler " + table + ": " + error);
		return error == null;
	}

	private static int getInt(Dictionary<string, object> row, string key)
	{
		return row.ContainsKey(key) ? Convert.ToInt32(row[key]) : 0;
	}

	/// <summary>
	/// A missing name or URL is empty, which the screens take as none.
	/// </summary>
	private static string getString(Dictionary<string, object> row, string key)
	{
		return row.ContainsKey(key) && row[key] != null ? row[key].ToString() : string.Empty;
	}

	private static int[] getMedals(Dictionary<string, object> row)
	{
		return new int[] { getInt(row, "mvp1"), getInt(row, "mvp2"), getInt(row, "mvp3") };
	}
}
