using UnityEngine;

/// <summary>
/// The FenriRel wall's money side: once the wall's points are credited, getUpdateMoney has the screens refresh the
/// cash and coins they show (the updateCash and updateCoin messages that the top bar and the shop screens take).
/// </summary>
public class FenriRelAndroidManager
{
	public void getUpdateMoney()
	{
		foreach (GameObject go in Object.FindObjectsOfType(typeof(GameObject)))
		{
			go.SendMessage("updateCash", SendMessageOptions.DontRequireReceiver);
			go.SendMessage("updateCoin", SendMessageOptions.DontRequireReceiver);
		}
	}
}
