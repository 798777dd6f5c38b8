// Stand-in for the Google+ plugin: the listener base that the game's friend list extends, and the reader of the
// friend list that the plugin hands over as JSON. There is no Google+ sign-in here, so the plugin itself never
// loads a list.
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

public class GooglePlusFriendInfo
{
	public string playerId, name, avatarUrl;
}

public static class GooglePlusManager
{
	/// <summary>A JSON array of friends ({playerId, name, avatarUrl}); a missing or null field stays null.</summary>
	public static List<GooglePlusFriendInfo> getFriendInfoFromJson(string json)
	{
		List<GooglePlusFriendInfo> infos = new List<GooglePlusFriendInfo>();
		using (JsonDocument doc = JsonDocument.Parse(json))
			foreach (JsonElement e in doc.RootElement.EnumerateArray())
				infos.Add(new GooglePlusFriendInfo { playerId = Text(e, "playerId"), name = Text(e, "name"), avatarUrl = Text(e, "avatarUrl") });
		return infos;
	}

	static string Text(JsonElement e, string key) => e.TryGetProperty(key, out JsonElement v) && v.ValueKind != JsonValueKind.Null ? v.ToString() : null;
}

public class GooglePlusEventListener : MonoBehaviour
{
	public virtual void Update() { }
	public virtual void LoadPeopleSuccessEvent(string json) { if (Debug.isDebugBuild) Debug.Log("LoadPeopleSuccessEvent: " + json); }
	public virtual void LoadPeopleFailEvent(string error) { if (Debug.isDebugBuild) Debug.Log("LoadPeopleFailEvent: " + error); }
	public virtual void destroyChildren(Transform transform) { }
}
