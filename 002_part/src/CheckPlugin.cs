using System;
using UnityEngine;

[Serializable]
public class CheckPlugin : MonoBehaviour
{
    public pluginType type;

    public CheckPlugin()
    {
    }

    /// <summary>
    /// Destroys this whole object when the SDK named by its type is turned off in ConstInstance, so
    /// components for unused stores and ad networks never start.
    /// </summary>
    public virtual void Awake()
    {
        bool flag = false;
        switch (this.type)
        {
            case pluginType.AdMob:
                if (!ConstInstance.useAdMob)
                {
                    flag = true;
                    break;
                }
                break;
            case pluginType.GoogleIAB:
                if (!ConstInstance.useAndroidIAB)
                {
                    flag = true;
                    break;
                }
                break;
            // The offer banner object is kept if either the banner or the offer wall is enabled,
            // since both share it.
            case pluginType.FenriRelOfferBanner:
                if (!ConstInstance.useFenriRelOfferBanner && !ConstInstance.useFenriRelOfferWall)
                {
                    flag = true;
                    break;
                }
                break;
            case pluginType.GCM:
                if (!ConstInstance.useGCM)
                {
                    flag = true;
                    break;
                }
                break;
            case pluginType.LGIAP:
                if (!ConstInstance.useLGIAP)
                {
                    flag = true;
                    break;
                }
                break;
            case pluginType.KTIAP:
                if (!ConstInstance.useKTIAP)
                {
                    flag = true;
                    break;
                }
                break;
            case pluginType.TStoreIAP:
                if (!ConstInstance.useTStoreIAP)
                {
                    flag = true;
                    break;
                }
                break;
            case pluginType.TapJoy:
                if (!ConstInstance.useTapJoy)
                {
                    flag = true;
                    break;
                }
                break;
            case pluginType.TNKOfferWall:
                if (!ConstInstance.useTNKOfferWall)
                {
                    flag = true;
                    break;
                }
                break;
            case pluginType.YijifenOfferWall:
                if (!ConstInstance.useYijifenOfferWall)
                {
                    flag = true;
                    break;
                }
                break;
            case pluginType.GoogleGamePlay:
                if (!ConstInstance.useGPGS)
                {
                    flag = true;
                    break;
                }
                break;
            case pluginType.AmazonIAP:
                if (!ConstInstance.useAmazonIAP)
                {
                    flag = true;
                    break;
                }
                break;
            case pluginType.VELNENO_CMIAP:
                if (!ConstInstance.useVELNENO_CMIAP)
                {
                    flag = true;
                    break;
                }
                break;
            case pluginType.VELNENO_MMIAP:
                if (!ConstInstance.useVELNENO_MMIAP)
                {
                    flag = true;
                    break;
                }
                break;
            case pluginType.VELNENO_CTIAP:
                if (!ConstInstance.useVELNENO_CTIAP)
                {
                    flag = true;
                    break;
                }
                break;
            case pluginType.VELNENO_CUIAP:
                if (!ConstInstance.useVELNENO_CUIAP)
                {
                    flag = true;
                    break;
                }
                break;
            case pluginType.VELNENO_UnionIAP:
                if (!ConstInstance.useVELNENO_UnionIAP)
                {
                    flag = true;
                    break;
                }
                break;
            case pluginType.Parse:
                if (!ConstInstance.useParse)
                    flag = true;
                break;
        }
        if (!flag)
            return;
        UnityEngine.Object.Destroy((UnityEngine.Object)((Component)this).gameObject);
    }

    public virtual void Main()
    {
    }
}
