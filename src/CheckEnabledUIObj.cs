/*
 * Switches the object's tweener on or off from its sprite's alpha, using two thresholds. Start
 * caches both components and Update checks them each frame; nothing happens unless factorKind is
 * Alpha and a sprite was found.
 */
using System;
using UnityEngine;

[Serializable]
public class CheckEnabledUIObj : MonoBehaviour
{
    private UISprite uiSprite;

    private UITweener enabledUITweener;

    public FactorKind factorKind;

    public float factorLessNumOff;

    public float factorGreaterNumOn;

    public CheckEnabledUIObj()
    {
        this.factorKind = FactorKind.Alpha;
    }

    public virtual void Start()
    {
        this.uiSprite = GetComponent<UISprite>();
        this.enabledUITweener = GetComponent<UITweener>();
    }

    public virtual void Update()
    {
        if (this.factorKind == FactorKind.Alpha && (bool)this.uiSprite)
        {
            // Alpha at or below factorLessNumOff disables the tweener, and alpha at or above
            // factorGreaterNumOn enables it. Values in between leave it unchanged: with thresholds
            // 0.1 and 0.9, alpha 0.5 changes nothing.
            if (this.uiSprite.alpha <= this.factorLessNumOff)
            {
                if (!(bool)this.enabledUITweener)
                    return;
                this.enabledUITweener.enabled = false;
            }
            else
            {
                if (this.uiSprite.alpha < this.factorGreaterNumOn || !(bool)this.enabledUITweener)
                    return;
                this.enabledUITweener.enabled = true;
            }
        }
    }

    public virtual void Main()
    {
    }
}
