using System;
using UnityEngine;

[Serializable]
public class ColliderResize : MonoBehaviour
{
    public BoxCollider mcollider;

    public bool Relative_ScreenWidth;

    public float Base_ScreenSize;

    public ColliderResize()
    {
        this.Relative_ScreenWidth = true;
        this.Base_ScreenSize = 1138f;
    }

    /// <summary>
    /// Falls back to this object's collider; a non-box collider leaves mcollider null and Start
    /// throws.
    /// </summary>
    public virtual void Awake()
    {
        if (!(bool)this.mcollider)
            this.mcollider = ((object)((Component)this).gameObject.collider as BoxCollider);
    }

    /// <summary>
    /// Scaling runs once in Start and multiplies the current values, so calling it again would
    /// compound.
    /// </summary>
    public virtual void Start()
    {
        float num;
        Vector3 local;
        float local_1;
        Vector3 local_2;
        float local_3;
        Vector3 local_4;
        float local_5;
        Vector3 local_6;
        // Width mode scales the X centre and size by Screen.width / Base_ScreenSize, e.g. 2276 px
        // wide with base 1138 doubles both.
        if (this.Relative_ScreenWidth)
        {
            num = (float)this.mcollider.center.x * (float)Screen.width / this.Base_ScreenSize;
            local = this.mcollider.center;
            local.x = local_1 = num;
            this.mcollider.center = local_2 = local;
            local_3 = (float)this.mcollider.size.x * (float)Screen.width / this.Base_ScreenSize;
            local_4 = this.mcollider.size;
            local_4.x = local_5 = local_3;
            this.mcollider.size = local_6 = local_4;
        }
        else
        {
            // Height mode scales the Y centre and size by Screen.height / Base_ScreenSize.
            float @double = (float)this.mcollider.center.y * (float)Screen.height;
            float local_7 = this.Base_ScreenSize;
            float x = @double / local_7;
            Vector3 vector3_1 = this.mcollider.center;
            Vector3 local_8 = vector3_1;
            float local_9 = x;
            float local_10 = local_9;
            local_8.y = local_10;
            Vector3 local_11 = local_8;
            Vector3 vector3_2 = this.mcollider.center = local_11;
            float num1 = (float)this.mcollider.size.y * (float)Screen.height;
            float local_12 = this.Base_ScreenSize;
            float x1 = num1 / local_12;
            Vector3 local_13 = this.mcollider.size;
            local_13.y = (float)x1;
            Vector3 vector3_3 = this.mcollider.size = local_13;
        }
    }

    public virtual void Main()
    {
    }
}
