// Stand-in for NGUI's UICamera: the event camera's component and the event delivery that the host uses in
// place of touches and raycasts (Notify sends an event such as "OnClick" to an object as NGUI does).
using UnityEngine;

public class UICamera : MonoBehaviour
{
	/// <summary>Sends funcName(obj) to the object's components if it is active, as NGUI delivers OnClick,
	/// OnPress(bool), OnDrag(Vector2), OnScroll(float) and the others.</summary>
	public static void Notify(GameObject go, string funcName, object obj)
	{
		if (go != null && go.activeInHierarchy) go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
	}
}
