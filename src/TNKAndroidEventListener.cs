using System;
using UnityEngine;

/// <summary>
/// The Unity side of the TNK offer wall: the wall's native side answers on this object (UnitySendMessage, the
/// points as text) with the player's balance (getUpdatePoints) and the points it spent (getSpendPointsResponse);
/// each answer becomes the event that the game's handler overrides to turn the points into money.
/// </summary>
[Serializable]
public class TNKAndroidEventListener : MonoBehaviour
{
	public virtual void getUpdatePoints(string points)
	{
		getUpdatePointsEvent(int.Parse(points));
	}

	public virtual void getSpendPointsResponse(string points)
	{
		getSpendPointsResponseEvent(int.Parse(points));
	}

	public virtual void getUpdatePointsEvent(int points)
	{
		if (Debug.isDebugBuild)
			Debug.Log("TNK getUpdatePointsEvent:" + points);
	}

	public virtual void getSpendPointsResponseEvent(int points)
	{
		if (Debug.isDebugBuild)
			Debug.Log("TNK getSpendPointsResponseEvent:" + points);
	}

	public virtual void changePointtoMoney(int points)
	{
	}

	public virtual void OnApplicationPause(bool pause)
	{
	}
}
