using UnityEngine;
using System;

[System.Serializable]
public class TabArrowHandler : MonoBehaviour
{

	static private bool isShowArrow = true;
	static public TabArrowHandler instance;
	public UIDraggableCamera draggableCamera;
	public UISprite arrowLeft;  
    public UISprite arrowRight; 
	
	void  Awake() 
	{
		instance = this;
	}
	public void showArrow(bool isShow)
    {
        // Only logs when an arrow is missing; the SetActive calls below still run.
        if (arrowLeft == null || arrowRight == null)
         if (Debug.isDebugBuild) Debug.LogError(name + "->沒有掛上左右箭頭按鈕物件");
        // The flag is static, so hiding the arrows here also stops later drag and scroll updates
        // from showing them.
        isShowArrow = isShow;
        arrowLeft.gameObject.SetActive(isShowArrow);
        arrowRight.gameObject.SetActive(isShowArrow);
    }
   public void OnDrag(Vector2 delta)
    {
        setArrow();
    }
    public void OnScroll(float delta)
    {
        setArrow();
    }

    public void setArrow()
    {
        Vector3 constraint = CalculateConstrainOffset(draggableCamera.camera, this.gameObject);
        if (isShowArrow)
        {
           arrowLeft.gameObject.SetActive(!(constraint.x < 0));
           arrowRight.gameObject.SetActive(!(constraint.x > 0));
        }
    }

     
    /// <summary>
    /// Returns the offset that would move the bounds of go's parent inside the camera's screen
    /// rectangle; its x sign says which side the content overflows.
    /// </summary>
    static public Vector3 CalculateConstrainOffset(Camera mCam, GameObject go){
        Vector3 minScreen = new Vector3(mCam.rect.xMin * Screen.width, mCam.rect.yMin * Screen.height, 0f);
        Vector3 maxScreen = new Vector3(mCam.rect.xMax * Screen.width, mCam.rect.yMax * Screen.height, 0f);
        minScreen = mCam.ScreenToWorldPoint(minScreen);
        maxScreen = mCam.ScreenToWorldPoint(maxScreen);
        
        Bounds bounds = NGUIMath.CalculateAbsoluteWidgetBounds(go.transform.parent);
        Vector2 minTransform = new Vector2(bounds.min.x, bounds.min.y);
        Vector2 maxTransform = new Vector2(bounds.max.x, bounds.max.y);
        return NGUIMath.ConstrainRect(minTransform, maxTransform, minScreen, maxScreen);
    }
}
