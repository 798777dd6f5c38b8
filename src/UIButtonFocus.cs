/*
 * On click, moves the focus sprite horizontally so its world x matches this button's world x; its
 * y and z stay the same.
 */
using System;
using UnityEngine;

[Serializable]
public class UIButtonFocus : MonoBehaviour
{
    public UISprite uiFocus;

    public UIButtonFocus()
    {
    }

    public virtual void OnClick()
    {
        Vector3 position = this.uiFocus.gameObject.transform.position;
        position.x = this.gameObject.transform.position.x;
        this.uiFocus.gameObject.transform.position = position;
    }

    public virtual void Main()
    {
    }
}
