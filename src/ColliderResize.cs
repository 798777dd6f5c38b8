/*
 * Rescales one axis of a box collider to the current screen size relative to a base size. Awake
 * finds the collider and Start applies the scaling once. Relative_ScreenWidth chooses whether X is
 * scaled by the screen width or Y by the screen height.
 */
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
        // Base size the collider was laid out for. Example: on a screen 2276 pixels wide the
        // factor is 2276 / 1138 = 2, so center.x 10 becomes 20 and size.x 100 becomes 200.
        this.Base_ScreenSize = 1138f;
    }

    public virtual void Awake()
    {
        // Falls back to the object's own collider when none is assigned; the cast gives null if
        // that collider is not a BoxCollider.
        if (!(bool)this.mcollider)
            this.mcollider = this.gameObject.collider as BoxCollider;
    }

    public virtual void Start()
    {
        if (this.Relative_ScreenWidth)
        {
            // The collider's center and size are read as struct copies, edited, and then written
            // back so the change takes effect.
            Vector3 center = this.mcollider.center;
            center.x = center.x * Screen.width / this.Base_ScreenSize;
            this.mcollider.center = center;
            Vector3 size = this.mcollider.size;
            size.x = size.x * Screen.width / this.Base_ScreenSize;
            this.mcollider.size = size;
        }
        else
        {
            // Height mode scales the Y centre and size by Screen.height / Base_ScreenSize.
            Vector3 center = this.mcollider.center;
            center.y = center.y * Screen.height / this.Base_ScreenSize;
            this.mcollider.center = center;
            Vector3 size = this.mcollider.size;
            size.y = size.y * Screen.height / this.Base_ScreenSize;
            this.mcollider.size = size;
        }
    }

    public virtual void Main()
    {
    }
}
