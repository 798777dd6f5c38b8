/*
 * Removes its game object at Awake when the feature flag in ConstInstance for the selected plugin
 * type is off, so plugin objects exist only for enabled features. Each case reads one flag, except
 * the banner case, which reads two. A type with no case leaves the object in place.
 */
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
    /// Runs in Awake, so a disabled plugin's object is scheduled for removal before the scene's
    /// Start calls.
    /// </summary>
    public virtual void Awake()
    {
        // Starts false, so any pluginType value not matched below keeps the object.
        bool isPluginOff = false;
        switch (this.type)
        {
            case pluginType.AdMob:
                if (!ConstInstance.useAdMob)
                {
                    isPluginOff = true;
                    break;
                }
                break;
            case pluginType.GoogleIAB:
                if (!ConstInstance.useAndroidIAB)
                {
                    isPluginOff = true;
                    break;
                }
                break;
            // The banner object is kept when either the banner flag or the wall flag is on; it is
            // destroyed only when both are off.
            case pluginType.FenriRelOfferBanner:
                if (!ConstInstance.useFenriRelOfferBanner && !ConstInstance.useFenriRelOfferWall)
                {
                    isPluginOff = true;
                    break;
                }
                break;
            case pluginType.GCM:
                if (!ConstInstance.useGCM)
                {
                    isPluginOff = true;
                    break;
                }
                break;
            case pluginType.LGIAP:
                if (!ConstInstance.useLGIAP)
                {
                    isPluginOff = true;
                    break;
                }
                break;
            case pluginType.KTIAP:
                if (!ConstInstance.useKTIAP)
                {
                    isPluginOff = true;
                    break;
                }
                break;
            case pluginType.TStoreIAP:
                if (!ConstInstance.useTStoreIAP)
                {
                    isPluginOff = true;
                    break;
                }
                break;
            case pluginType.TapJoy:
                if (!ConstInstance.useTapJoy)
                {
                    isPluginOff = true;
                    break;
                }
                break;
            case pluginType.TNKOfferWall:
                if (!ConstInstance.useTNKOfferWall)
                {
                    isPluginOff = true;
                    break;
                }
                break;
            case pluginType.YijifenOfferWall:
                if (!ConstInstance.useYijifenOfferWall)
                {
                    isPluginOff = true;
                    break;
                }
                break;
            case pluginType.GoogleGamePlay:
                if (!ConstInstance.useGPGS)
                {
                    isPluginOff = true;
                    break;
                }
                break;
            case pluginType.AmazonIAP:
                if (!ConstInstance.useAmazonIAP)
                {
                    isPluginOff = true;
                    break;
                }
                break;
            case pluginType.VELNENO_CMIAP:
                if (!ConstInstance.useVELNENO_CMIAP)
                {
                    isPluginOff = true;
                    break;
                }
                break;
            case pluginType.VELNENO_MMIAP:
                if (!ConstInstance.useVELNENO_MMIAP)
                {
                    isPluginOff = true;
                    break;
                }
                break;
            case pluginType.VELNENO_CTIAP:
                if (!ConstInstance.useVELNENO_CTIAP)
                {
                    isPluginOff = true;
                    break;
                }
                break;
            case pluginType.VELNENO_CUIAP:
                if (!ConstInstance.useVELNENO_CUIAP)
                {
                    isPluginOff = true;
                    break;
                }
                break;
            case pluginType.VELNENO_UnionIAP:
                if (!ConstInstance.useVELNENO_UnionIAP)
                {
                    isPluginOff = true;
                    break;
                }
                break;
            // Last case in the switch, so no inner break is needed once the flag is set.
            case pluginType.Parse:
                if (!ConstInstance.useParse)
                    isPluginOff = true;
                break;
        }
        // An enabled plugin keeps its object and this method does nothing more.
        if (!isPluginOff)
            return;
        // Destroys the whole game object, not just this component. Unity defers the removal until
        // the end of the current frame.
        UnityEngine.Object.Destroy(gameObject);
    }

    public virtual void Main()
    {
    }
}
