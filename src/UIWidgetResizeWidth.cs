/*
 * At Awake, sets the sprite's width to the screen width times relativeScale, normalised to
 * Base_ScreenHeight. Example: a 2276x1280 screen with scale 1 gives 2276 * 640 / 1280 = 1138, and
 * the int cast truncates any fraction.
 */
using System;
using UnityEngine;

[Serializable]
public class UIWidgetResizeWidth : MonoBehaviour
{
    public float Base_ScreenHeight;

    public float Base_ScreenWidth;

    public float relativeScale;

    public UIWidgetResizeWidth()
    {
        this.Base_ScreenHeight = 640f;
        this.Base_ScreenWidth = 1138f;
        this.relativeScale = 1f;
    }

    public virtual void Awake()
    {
        (this.GetComponent(typeof(UISprite)) as UISprite).width = (int)(Screen.width * this.relativeScale * this.Base_ScreenHeight / (float)Screen.height);
    }

    public virtual void Main()
    {
    }
}
