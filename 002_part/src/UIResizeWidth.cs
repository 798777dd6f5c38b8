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

    /// <summary>
    /// X scale is a pixel width converted to units of a Base_ScreenHeight-tall screen; e.g. without
    /// useRelative on 2276x1280, 2276 * 1138 / 1138 * 640 / 1280 = 1138.
    /// </summary>
    public virtual void Awake()
    {
        if (!(bool)this.mtransform)
            this.mtransform = ((Component)this).gameObject.transform;
        float num = this.useRelative ? (float)Screen.width * this.relativeScale : (float)Screen.width * this.Target_Width / this.Base_ScreenWidth;
        float local_1 = this.Base_ScreenHeight;
        float local_2 = (float)Screen.height;
        float local_3 = num * local_1 / local_2;
        Vector3 local_4 = this.mtransform.localScale;
        float local_5 = local_3;
        float local_6 = local_5;
        local_4.x = local_6;
        Vector3 local_7 = local_4;
        Vector3 local_8 = this.mtransform.localScale = local_7;
    }

    public virtual void Main()
    {
    }
}
