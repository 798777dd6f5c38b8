// Stand-in for Prime31's iOS StoreKit and iCloud plugins: the event listeners that the game's handlers extend.
// There is no App Store or iCloud here, so no purchase is ever paid and no store or iCloud event comes.
using UnityEngine;

public class StoreKitEventListener : MonoBehaviour
{
	public virtual void Awake() { }
}

public class iCloudEventListener : MonoBehaviour
{
	public virtual void Awake() { }
}
