/*
 * At Awake, sets the transform's local x position in proportion to the screen width. It uses the
 * object's own transform when none is assigned.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class UIResetPositionWidth : MonoBehaviour
{
    public Transform mtransform;

    public float Base_ScreenHeight;

    public float Base_ScreenWidth;

    public float relativeScale;

    public UIResetPositionWidth()
    {
        this.Base_ScreenHeight = 640f;
        this.Base_ScreenWidth = 1138f;
        this.relativeScale = 1f;
    }

    public virtual void Awake()
    {
        if (!(bool)this.mtransform)
            this.mtransform = this.gameObject.transform;
        // Logs the current x scale in debug builds only.
        if (Debug.isDebugBuild)
            Debug.Log((object)RuntimeServices.op_Addition("mtransform.localScale.x=", (object)(float)this.mtransform.localScale.x));
        Vector3 position = this.mtransform.localPosition;
        // Local x becomes the screen width in pixels times relativeScale. For example, a
        // 1138-pixel-wide screen with relativeScale 0.5 gives x = 569; y and z are kept.
        position.x = Screen.width * this.relativeScale;
        this.mtransform.transform.localPosition = position;
    }

    public virtual void Main()
    {
    }
}
