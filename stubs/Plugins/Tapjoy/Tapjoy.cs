// Stand-in for the Tapjoy offer-wall plugin (Android), the project's copy that carries the game's money hooks
// (changePointtoMoney, getUpdateMoney). There is no Tapjoy service here: the point requests and the points spent
// are counted (pointRequests, spentPoints) and never answered, so the listener's events come only from the host.
using UnityEngine;

public static class TapjoyAndroid
{
	public static int pointRequests { get; private set; }
	public static int spentPoints { get; private set; }

	static TapjoyAndroid() { Engine.OnReset += () => pointRequests = spentPoints = 0; }

	public static void getTapPoints() => pointRequests++;
	public static void spendTapPoints(int points) => spentPoints += points;
}

public class TapjoyAndroidEventListener : MonoBehaviour
{
	public virtual void getUpdatePointsEvent(int points) { }
	public virtual void getSpendPointsResponseEvent(string param) { }
	public virtual void earnedTapPointsEvent(string param) { }
	public virtual void changePointtoMoney(int points) { }
	public virtual void OnApplicationPause(bool pause) { }
}

public class TapjoyAndroidManager
{
	/// <summary>Has the screens refresh the cash and coins they show (their updateCash and updateCoin).</summary>
	public void getUpdateMoney()
	{
		foreach (GameObject go in Object.FindObjectsOfType(typeof(GameObject)))
		{
			go.SendMessage("updateCash", SendMessageOptions.DontRequireReceiver);
			go.SendMessage("updateCoin", SendMessageOptions.DontRequireReceiver);
		}
	}
}
