/*
 * Declares two serializable plain data holders, one for a user's ranking and kill counts and one
 * for gift data.
 */
using System;

[Serializable]
public class UserInfoBBS
{
	public string id;

	public int playerIdx;

	public int flagIdx;

	public int friends;

	public int totalKill;

	public int weekKill;

	public int oldRank;

	public int weekRank;
}

[Serializable]
public class GiftDataBBS
{
	public string VIPID;

	public string text;

	public int @event;

	public int gold;
}
