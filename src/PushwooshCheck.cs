/*
 * When push notifications are off, removes the notificator component and this object at Awake.
 * Otherwise it picks an app code by testMode and stores it in a static field before other scripts'
 * Start calls.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class PushwooshCheck : MonoBehaviour
{
    public PushNotificator pushNotifications;

    public bool testMode;

    public PushwooshCheck()
    {
    }

    public virtual void Awake()
    {
        if (!ConstInstance.usePushwoosh)
        {
            UnityEngine.Object.Destroy(GetComponent(typeof(PushNotificator)));
            UnityEngine.Object.Destroy(gameObject);
        }
        else
        {
            // testMode selects the test app code; otherwise the normal one is used.
            string appCode = !this.testMode ? "YOUR_PUSHWOOSH_APP_CODE" : "YOUR_PUSHWOOSH_TEST_APP_CODE";
            // The chosen code is logged only in debug builds.
            if (Debug.isDebugBuild)
                Debug.Log(RuntimeServices.op_Addition("PushwooshCheck app_id=", appCode));
            Pushwoosh.APP_CODE = appCode;
        }
    }

    public virtual void Main()
    {
    }
}
