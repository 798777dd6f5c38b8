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

    /// <summary>
    /// When pushes are disabled, the notificator component is destroyed before its whole object, so
    /// nothing on this object keeps running with push turned off.
    /// </summary>
    public virtual void Awake()
    {
        if (!ConstInstance.usePushwoosh)
        {
            UnityEngine.Object.Destroy((UnityEngine.Object)(PushNotificator)((Component)this).GetComponent(typeof(PushNotificator)));
            UnityEngine.Object.Destroy(((Component)this).gameObject);
        }
        else
        {
            // The test flag picks which app code is handed to Pushwoosh.
            object obj = !this.testMode ? (object)"YOUR_PUSHWOOSH_APP_CODE" : (object)"YOUR_PUSHWOOSH_TEST_APP_CODE";
            if (Debug.isDebugBuild)
                Debug.Log((object)RuntimeServices.op_Addition("PushwooshCheck app_id=", obj));
            Pushwoosh.APP_CODE = obj.ToString();
        }
    }

    public virtual void Main()
    {
    }
}
