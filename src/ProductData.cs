/*
 * Represents one product slot. showHaveProduct shows the owned marker and sets isHave, and a
 * click, with the button sound unless told otherwise, moves the focus sprite onto this slot with a
 * small offset.
 */
using UnityEngine;
using System;

[Serializable]
public class ProductData : MonoBehaviour
{
    #region Texture
    public UISprite itemTexture;
    public UISprite haveTexture;
    public UISprite uiFocus;
    #endregion
    public bool isHave = false;
    public int itemIndex;

    #region Function
    public virtual void Start()
    {
    }

    public virtual void showHaveProduct()
    {
        // The owned marker is optional, but isHave is set even without it.
        if (haveTexture)
        {
            haveTexture.gameObject.SetActive(true);
        }

        isHave = true;
    }

	public virtual void OnClick()
	{
        this.OnClick(true);
	}

    public virtual void OnClick(bool is_play_sound)
    {
        if (UnityEngine.Debug.isDebugBuild)
        {
            Debug.Log("ProductData OnClick");
        }

        if (is_play_sound)
        {
            ConstInstance.PlaySound(ConstInstance.SOUND_TYPE.BUTTON);
        }

        if (uiFocus)
        {
            // First the world position is copied, then the sprite is nudged 2 right and 2 down in
            // its parent's space, so a copied localPosition of (10, 20, 0) ends at (12, 18, 0).
            uiFocus.gameObject.transform.position = gameObject.transform.position;
            uiFocus.gameObject.transform.localPosition = new Vector3(uiFocus.gameObject.transform.localPosition.x + 2, uiFocus.gameObject.transform.localPosition.y, uiFocus.gameObject.transform.localPosition.z);
            uiFocus.gameObject.transform.localPosition = new Vector3(uiFocus.gameObject.transform.localPosition.x, uiFocus.gameObject.transform.localPosition.y - 2, uiFocus.gameObject.transform.localPosition.z);
        }
    }
    #endregion
}
