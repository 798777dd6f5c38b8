using System;
using UnityEngine;

/// <summary>
/// The Unity side of the Yijifen offer wall: the wall's native side answers on this object (UnitySendMessage, the
/// points as text) with the player's balance (getUpdatePoints), the points it spent (getSpendPointsResponse)
/// and the points it awarded (getAwardPointsResponse); each answer becomes the event that the game's handler
/// overrides to turn the points into money.
/// </summary>
[Serializable]
public class YijifenAndroidEventListener : MonoBehaviour
{
	public virtual void getUpdatePoints(string points)
	{
		getUpdatePointsEvent(int.Parse(points));
	}

	public virtual void getSpendPointsResponse(string points)
	{
		getSpendPointsResponseEvent(int.Parse(points));
	}

	public virtual void getAwardPointsResponse(string param)
	{
		getAwardPointsResponseEvent(param);
	}

	public virtual void getUpdatePointsEvent(int points)
	{
		if (Debug.isDebugBuild)
			Debug.Log("Yijifen getUpdatePointsEvent:" + points);
	}

	public virtual void getSpendPointsResponseEvent(int points)
	{
		if (Debug.isDebugBuild)
			Debug.Log("Yijifen getSpendPointsResponseEvent:" + points);
	}

	public virtual void getAwardPointsResponseEvent(string param)
	{
		if (Debug.isDebugBuild)
			Debug.Log("Yijifen getAwardPointsResponseEvent:" + param);
	}

	public virtual void changePointtoMoney(int points)
	{
	}

	public virtual void OnApplicationPause(bool pause)
	{
	}
}
