/*
 * Fits a camera's on-screen viewport to a sniper scope box whose base size is scaled by the
 * screen-height factor. Awake caches the Camera, and Start scales sniperViewSize once and places
 * the rect. Update restores the full size whenever the rect shrinks below it, and setScale resizes
 * the rect about its center.
 */
using UnityEngine;

public class AdjustSniperCamera : MonoBehaviour {
	public UISprite sniperCrossHair;

	private Camera sniperCamera;
	public Vector2 sniperViewSize = new Vector2(160f,160f);
	public bool isPtCneter=true;

	void Awake(){
		sniperCamera = this.GetComponent<Camera>();
	}

	// Use this for initialization
	public  void Start () {
		Paladin.Util.ScreenParameter.updateScale(Paladin.Util.ScreenParameter.SCALE_HEIGHT);
		
		if(Debug.isDebugBuild)
			Debug.Log("AdjustSniperCamera getCurrentScaleY = "+Paladin.Util.ScreenParameter.getCurrentScaleY());
		
		// Scales the field in place, so calling Start a second time would scale it again.
		sniperViewSize = sniperViewSize*Paladin.Util.ScreenParameter.getCurrentScaleY();
		
		// When centered, a 240x240 view on a 1280x720 screen gets x 520 and y 240; otherwise the
		// current corner is kept.
		if(isPtCneter)
			sniperCamera.pixelRect = new Rect((Screen.width-sniperViewSize.x)/2f,(Screen.height-sniperViewSize.y)/2f,sniperViewSize.x,sniperViewSize.y);
		else
			sniperCamera.pixelRect = new Rect(sniperCamera.pixelRect.x, sniperCamera.pixelRect.y,sniperViewSize.x,sniperViewSize.y);
	}
	
	// Update is called once per frame
	void Update () {
	
		// A smaller rect, for example from setScale below 1, is reset to full size on the next
		// frame, with its corner clamped inside the screen.
		if(sniperCamera.pixelRect.width<sniperViewSize.x-0.1 || sniperCamera.pixelRect.height<sniperViewSize.y)
					sniperCamera.pixelRect = new Rect(
					
					sniperCamera.pixelRect.x<0?0:sniperCamera.pixelRect.x>Screen.width-sniperViewSize.x?Screen.width-sniperViewSize.x:sniperCamera.pixelRect.x,
					sniperCamera.pixelRect.y<0?0:sniperCamera.pixelRect.y>Screen.height-sniperViewSize.y?Screen.height-sniperViewSize.y:sniperCamera.pixelRect.y,
					
					sniperViewSize.x,
					sniperViewSize.y);
		

	}

	public void setScale(float scale)
	{

		// Keeps the center fixed: a width of 240 at x 520 with scale 2 becomes a width of 480 at x
		// 400.
		sniperCamera.pixelRect = new Rect(
			sniperCamera.pixelRect.x - (sniperViewSize.x * scale-sniperCamera.pixelRect.width)/2,
			sniperCamera.pixelRect.y - (sniperViewSize.y * scale-sniperCamera.pixelRect.height)/2,
			sniperViewSize.x * scale,
			sniperViewSize.y * scale);
		
	}
}
