using System;
using UnityEngine;

[Serializable]
public class UIButtonFocus : MonoBehaviour
{
    public UISprite uiFocus;

    public UIButtonFocus()
    {
    }

    /// <summary>
    /// Moves the focus sprite horizontally under the clicked button; its Y and Z stay put.
    /// </summary>
    public virtual void OnClick()
    {
        float local1 = ((Component)this).gameObject.transform.position.x;
        Vector3 local2 = ((Component)this.uiFocus).gameObject.transform.position;
        local2.x = local1;
        Vector3 vector3 = ((Component)this.uiFocus).gameObject.transform.position = local2;
    }

    public virtual void Main()
    {
    }
}
