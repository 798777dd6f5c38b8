/*
 * At Awake, sets the transform's x scale so it spans a width derived from the screen. The result
 * is then normalised to the base height, so the value stays consistent on screens of different
 * heights.
 */
using System;
using UnityEngine;

[Serializable]
public class UIResizeWidth : MonoBehaviour
{
    public Transform mtransform;

    public float Base_ScreenHeight;

    public float Base_ScreenWidth;

    public float Target_Width;

    public bool useRelative;

    public float relativeScale;

    public UIResizeWidth()
    {
        this.Base_ScreenHeight = 640f;
        this.Base_ScreenWidth = 1138f;
        this.Target_Width = 1138f;
        this.relativeScale = 1f;
    }

    public virtual void Awake()
    {
        if (!(bool)this.mtransform)
            this.mtransform = this.gameObject.transform;
        // With useRelative, the width is the screen width times relativeScale. Otherwise
        // Target_Width is scaled by the ratio of screen width to Base_ScreenWidth.
        float width = this.useRelative ? (float)Screen.width * this.relativeScale : (float)Screen.width * this.Target_Width / this.Base_ScreenWidth;
        Vector3 scale = this.mtransform.localScale;
        // Example: on a 2276x1280 screen, with useRelative off and Target_Width 1138, width is
        // 2276 and scale.x = 2276 * 640 / 1280 = 1138.
        scale.x = width * this.Base_ScreenHeight / (float)Screen.height;
        this.mtransform.localScale = scale;
    }

    public virtual void Main()
    {
    }
}
