// Stand-in for the Pushwoosh push-notification plugin: APP_CODE is the app code the game sets, and the
// PushNotificator component registers the device under it when it starts. There is no push service here, so no
// push token comes back and no push arrives.
using UnityEngine;

public static class Pushwoosh
{
	public static string APP_CODE;

	static Pushwoosh() { Engine.OnReset += () => APP_CODE = null; }
}

public class PushNotificator : MonoBehaviour
{
	/// <summary>The app code this device registered under; null until the component started.</summary>
	public string registeredAppCode { get; private set; }

	void Start() => registeredAppCode = Pushwoosh.APP_CODE;
}
