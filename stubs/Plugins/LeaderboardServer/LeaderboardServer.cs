// Stand-in for the game's online leaderboard server (the backend that MyParseHandler queries). There is no network
// and no address: the server holds the rows that the host puts into its tables (a row is a set of named values)
// and answers a query with the matching rows, or with an error when it holds none.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class LeaderboardServer
{
	static readonly Dictionary<string, List<Dictionary<string, object>>> tables = new Dictionary<string, List<Dictionary<string, object>>>();

	static LeaderboardServer() { Engine.OnReset += () => tables.Clear(); }

	/// <summary>The host's part: puts a row into a table.</summary>
	public static void AddRow(string table, Dictionary<string, object> row)
	{
		if (!tables.ContainsKey(table))
			tables[table] = new List<Dictionary<string, object>>();
		tables[table].Add(row);
	}

	/// <summary>The rows of a table whose value under key equals value (all rows when key is null); null and an
	/// error when none matches.</summary>
	public static List<Dictionary<string, object>> Find(string table, string key, object value, out string error)
	{
		List<Dictionary<string, object>> rows = !tables.ContainsKey(table) ? new List<Dictionary<string, object>>() : tables[table]
			.Where(r => key == null || r.ContainsKey(key) && Convert.ToString(r[key]) == Convert.ToString(value)).ToList();
		error = rows.Count == 0 ? "Leaderboard server: no results in " + table : null;
		return rows.Count == 0 ? null : rows;
	}
}
