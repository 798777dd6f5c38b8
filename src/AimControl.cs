/*
 * Draws a four-arm NGUI crosshair around aimPos, with each arm pushed out by the current spread
 * (stability). The setters update position or spread and set isMove, and Update moves the sprites
 * only while isMove is set. updateStability shrinks the spread every frame. Nearly every method
 * returns early unless showAim(true) has been called. beforePos and saveAimPos are the anchors
 * that the offset methods measure from.
 */
using UnityEngine;
using Paladin.Util;

[System.Serializable]
public class AimControl : MonoBehaviour
{
	public Vector2 aimPos = new Vector2();
	public int aimWidth = 30;
	public int aimHeight = 8;
	public int centerDistance = 4;

	public float stability = 0;
	public float stabilityMax = 30;
	public float stabilityRange = 30;
	float stabilityMove = 5;
	public float stabilityRestorationUnit = 50;

	public UISprite aimNguiUp;
	public UISprite aimNguiDown;
	public UISprite aimNguiRight;
	public UISprite aimNguiLeft;

	public int moveLimit = 20;

	public bool isMove = false;


	private Vector2 beforePos;
	private int correctCenter;
	private Vector2 saveAimPos;

	private Vector2 NGUI_Offset;
	private float NGUI_ScaleX;
	private float NGUI_ScaleY;

	private float RealScaleY;
	private bool isShowAim;

	public virtual void Awake()
	{
		if(aimNguiUp ==null)		if(Debug.isDebugBuild)Debug.LogError(" aimNguiUp is Empty!");
		if(aimNguiDown ==null)		if(Debug.isDebugBuild)Debug.LogError(" aimNguiDown is Empty!");
		if(aimNguiRight ==null)		if(Debug.isDebugBuild)Debug.LogError(" aimNguiRight is Empty!");
		if(aimNguiLeft ==null)		if(Debug.isDebugBuild)Debug.LogError(" aimNguiLeft is Empty!");

		RealScaleY = ScreenParameter.getRealScaleY();
	}

	public virtual void Start()
	{
		// correctCenter is read only by the redraw check in setOffsetPos.
		correctCenter = aimHeight / 2;

		// Moves the origin from the bottom-left corner to the screen centre. Example: on a
		// 1920x1080 screen, an aimPos of (960,540) maps to (0,0).
		NGUI_Offset = new Vector2(-Screen.width / 2, -Screen.height / 2);
		NGUI_ScaleX = ScreenParameter.getReverseScaleX();
		NGUI_ScaleY = ScreenParameter.getReverseScaleY();

		stabilityMove *= RealScaleY;
		stabilityMax *= RealScaleY;

		centerDistance = (int)(centerDistance * RealScaleY);

		moveLimit = (int)(moveLimit * RealScaleY);

		updateAimLength();
	}

	public virtual void Update()
	{
		if(!isShowAim)return;
		updateStability();

		if(isMove)
		{
			// Both axes are multiplied by NGUI_ScaleY.
			aimNguiUp.transform.localPosition = new Vector3(
				((aimPos.x + NGUI_Offset.x) * NGUI_ScaleY),
				((aimPos.y + NGUI_Offset.y + centerDistance + stability) * NGUI_ScaleY),
				aimNguiUp.transform.localPosition.z);

			aimNguiDown.transform.localPosition = new Vector3(
				((aimPos.x + NGUI_Offset.x) * NGUI_ScaleY),
				((aimPos.y + NGUI_Offset.y - centerDistance - stability) * NGUI_ScaleY),
				aimNguiDown.transform.localPosition.z);

			aimNguiRight.transform.localPosition = new Vector3(
				((aimPos.x + NGUI_Offset.x + centerDistance + stability) * NGUI_ScaleY),
				((aimPos.y + NGUI_Offset.y) * NGUI_ScaleY),
				aimNguiRight.transform.localPosition.z);

			aimNguiLeft.transform.localPosition = new Vector3(
				((aimPos.x + NGUI_Offset.x - centerDistance - stability) * NGUI_ScaleY),
				((aimPos.y + NGUI_Offset.y) * NGUI_ScaleY),
				aimNguiLeft.transform.localPosition.z);

			// Redrawing stops once the spread has closed.
			if(stability == 0)isMove = false;
		}
	}

	
	public virtual void init(Vector2 _pos)
	{
		aimPos = _pos;
		saveAimPos = _pos;
	}

	public virtual void setCrosshairExpand (float _expand, float _expand_resume)
	{
		stabilityRange = _expand * RealScaleY;
		stabilityRestorationUnit = _expand_resume* RealScaleY;
	}
	
	public virtual void setAimLength(int _width, int _height)
	{
		// While hidden, the new size is dropped and is not applied later.
		if(!isShowAim)return;
		aimWidth = _width;
		aimHeight = _height;
		updateAimLength();
	}

	public virtual void updateAimLength()
	{
		if(!isShowAim)return;
		// The up and down arms are vertical, so their width is the thickness and their height is
		// the length.
		aimNguiUp.width = aimHeight;
		aimNguiUp.height = aimWidth;

		aimNguiDown.width = aimHeight;
		aimNguiDown.height = aimWidth;

		aimNguiRight.width = aimWidth;
		aimNguiRight.height = aimHeight;

		aimNguiLeft.width = aimWidth;
		aimNguiLeft.height = aimHeight;
	}

	public virtual void setAimStability(float _stability)
	{
		if(!isShowAim)return;
		stability += _stability;
		// The cap is stabilityMax after Start has scaled it.
		if(stability > stabilityMax)stability = stabilityMax;

		isMove = true;
	}

	public virtual void setAimStability(float _stability, Vector2 _pos)
	{	
		if(!isShowAim)return;
		setAimStability(_stability);

		// A zero beforePos counts as unset.
		if(beforePos ==  Vector2.zero)beforePos = aimPos;
		aimPos = _pos;
	}

	public virtual void updateStability()
	{	
		if(!isShowAim)return;
		if (stability > 0)
		{
			// Example: a spread of 30 shrinking at 50 per second closes in 0.6 s.
			stability -= Time.deltaTime * stabilityRestorationUnit;

			// Closed: one more redraw draws the arms at zero spread, after which Update clears the flag.
			if (stability <= 0)
			{
				stability = 0;
				isMove = true;
			}
		}
	}

	public virtual void setPosition(Vector2 _pos)
	{
		setPosition(_pos,true);
	}
	

	public virtual void setPosition(Vector2 _pos, bool is_move)
	{
		if(!isShowAim)return;
		if(beforePos ==  Vector2.zero)beforePos = aimPos;

		if(is_move)
		{
			// A jump of more than moveLimit pixels on either axis widens the spread by
			// stabilityMove.
			if(Mathf.Abs(_pos.x - aimPos.x) > moveLimit || Mathf.Abs(_pos.y - aimPos.y) > moveLimit)
				setAimStability(stabilityMove);
		}

		aimPos = _pos;
		saveAimPos = _pos;

		isMove = true;
	}

	public virtual void setOffsetPos(Vector2 _pos)
	{
		if(!isShowAim)return;
		// The offset is measured from saveAimPos, so successive calls replace each other rather
		// than add up.
		aimPos = saveAimPos + _pos;
		beforePos = aimPos;

		// Requests a redraw when the left arm's stored position differs from the value computed
		// here.
		if(aimNguiLeft.transform.localPosition.y != aimPos.y - correctCenter)
			isMove = true;
		else if(aimNguiLeft.transform.localPosition.x != aimPos.x - centerDistance - aimWidth - stability - correctCenter)
			isMove = true;
	}

	public virtual void AddOffsetPos(Vector2 _pos)
	{
		if(!isShowAim)return;
		float halfSize = stabilityMax;
		float size = halfSize + halfSize;
		// Moves only if the new position leaves a square of side 2 × stabilityMax around
		// beforePos; otherwise the aim snaps back to beforePos. Example: with stabilityMax at 30,
		// nudges under 30 px on both axes are discarded.
		if(!new Rect(beforePos.x - halfSize, beforePos.y - halfSize, size, size).Contains(_pos + aimPos))
		{
			aimPos += _pos;
			beforePos = aimPos;
		}
		else aimPos = beforePos;
	}

	public virtual void showAim(bool _show)
	{
		// While hidden, Update does nothing, so the sprites keep their last positions.
		isShowAim = _show;
		aimNguiUp.enabled = isShowAim;
		aimNguiDown.enabled = isShowAim;
		aimNguiRight.enabled = isShowAim;
		aimNguiLeft.enabled = isShowAim;
	}
}
