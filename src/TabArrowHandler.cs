/*
 * Shows or hides a tab strip's left and right arrow sprites on every drag or scroll, based on how
 * far the strip's widgets would have to move to fit inside the dragging camera's view. showArrow
 * switches both arrows together and stores the choice in a static flag that every instance shares.
 * setArrow adjusts the arrows only while that flag is on.
 */
using UnityEngine;

[System.Serializable]
public class TabArrowHandler : MonoBehaviour {
	public UIDraggableCamera draggableCamera = null;

	public UISprite arrowLeft = null;
	public UISprite arrowRight =  null;
	
	public static TabArrowHandler instance = null;

	static bool isShowArrow = true;
	
	public virtual void Awake() {
		instance = this;
	} //-- Awake() --

	public virtual void showArrow( bool isShow ) {
		if( arrowLeft == null || arrowRight == null ){
			if(Debug.isDebugBuild) Debug.LogError(name+"->沒有掛上左右箭頭按鈕物件");
		} //-- if( arrowLeft == null || arrowRight == null ) --
		
		isShowArrow = isShow;
		
		arrowLeft.gameObject.SetActive(isShowArrow);
		arrowRight.gameObject.SetActive(isShowArrow);
	} //-- showArrow() --
				
	public virtual void OnDrag( Vector2 delta ) {
		setArrow();
	} //-- OnDrag() --

	public virtual void OnScroll( float delta ) {
		setArrow();	
	} //-- OnScroll() --

	public virtual void setArrow() {
		var offset = CalculateConstrainOffset(draggableCamera.GetComponent<Camera>(), gameObject);
		if(isShowArrow){
			// A negative x offset hides the left arrow and a positive one hides the right arrow.
			// At zero, both stay visible.
			arrowLeft.gameObject.SetActive(!(offset.x < 0));
			arrowRight.gameObject.SetActive(!(offset.x > 0));
		} //-- if(isShowArrow) --
	} //-- setArrow() --

	public static Vector3 CalculateConstrainOffset(Camera mCam, GameObject go) {
		// Viewport fractions become pixels: a camera rect starting at 0.25 on an 800-pixel-wide
		// screen gives 200. ScreenToWorldPoint then moves both corners into world space so they
		// can be compared with the widget bounds.
		var cameraMinBounds = new Vector3(mCam.rect.xMin * Screen.width, mCam.rect.yMin * Screen.height, 0f);
		var cameraMaxBounds = new Vector3(mCam.rect.xMax * Screen.width, mCam.rect.yMax * Screen.height, 0f);
		
		cameraMinBounds = mCam.ScreenToWorldPoint(cameraMinBounds);
		cameraMaxBounds = mCam.ScreenToWorldPoint(cameraMaxBounds);
		
		// Bounds of the scroll view panel
		var b = NGUIMath.CalculateAbsoluteWidgetBounds (go.transform.parent);
		
		var bmin = new Vector2(b.min.x, b.min.y);
		var bmax = new Vector2(b.max.x, b.max.y);

		return NGUIMath.ConstrainRect(bmin, bmax, 
		                              new Vector2(cameraMinBounds.x, cameraMinBounds.y), 
		                              new Vector2(cameraMaxBounds.x, cameraMaxBounds.y));
	} //-- CalculateConstrainOffset() --
} //-- class TabArrowHandler --
