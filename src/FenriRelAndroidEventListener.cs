using System;
using UnityEngine;

/// <summary>
/// The Unity side of the FenriRel offer wall: the wall's native side answers on this object (UnitySendMessage, the
/// points as text) with the player's balance (getUpdatePoints), the points it spent (getSpendPointsResponse)
/// and the points it awarded (getAwardPointsResponse); each answer becomes the event that the game's handler
/// overrides to turn the points into money.
/// </summary>
[Serializable]
public class FenriRelAndroidEventListener : MonoBehaviour
{
	/// <summary>
	/// Passed on to the wall's native calls as their showDebug.
	/// </summary>
	public bool debug;

	/// <summary>
	/// Starts the wall for the build's channel and language when the offer wall is switched on; starting it
	/// also asks for the balance.
	/// </summary>
	public virtual void Start()
	{
		if (ConstInstance.useFenriRelOfferWall)
			new FenriRelViewer().init((int)ConstInstance.operatorChannel, (int)ConstInstance.buildLocal, debug);
	}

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
			Debug.Log("FenriRel getUpdatePointsEvent:" + points);
	}

	public virtual void getSpendPointsResponseEvent(int points)
	{
		if (Debug.isDebugBuild)
			Debug.Log("FenriRel getSpendPointsResponseEvent:" + points);
	}

	public virtual void getAwardPointsResponseEvent(string param)
	{
		if (Debug.isDebugBuild)
			Debug.Log("FenriRel getAwardPointsResponseEvent:" + param);
	}

	public virtual void changePointtoMoney(int points)
	{
	}

	public virtual void OnApplicationPause(bool pause)
	{
	}
}
