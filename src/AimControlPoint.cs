/*
 * Draws a four-arm crosshair from GUITexture pixel insets placed directly in screen pixels, with
 * each arm pushed out by the current spread. Unlike the NGUI version, it has no show gate and
 * applies no screen scaling. setPosition moves the aim, adds spread on large jumps and requests a
 * redraw. Update shrinks the spread and redraws the insets while isMove is set.
 */
using UnityEngine;

[System.Serializable]
public class AimControlPoint : MonoBehaviour
{
	[HideInInspector]
	public Vector2 aimPos = new Vector2();
	public int aimLength = 16;
	public int centerDistance = 4;
	
	public float stability = 0;
	public float stabilityMax = 20;
	public float stabilityRange = 4;
	public float stabilityRestorationUnit = 30;
	
	public GUITexture aimTextrueUp;
	public GUITexture aimTextrueDown;
	public GUITexture aimTextrueRight;
	public GUITexture aimTextrueLeft;

	public int moveLimit = 20;

	private bool isMove = false;
	private Vector2 beforePos;
		
	public virtual void Awake()
	{
		if(aimTextrueUp == null && Debug.isDebugBuild) Debug.LogError(" aimTextrueUp GUITexture is Empty!");
		if(aimTextrueDown == null && Debug.isDebugBuild) Debug.LogError(" aimTextrueDown GUITexture is Empty!");
		if(aimTextrueRight == null && Debug.isDebugBuild) Debug.LogError(" aimTextrueRight GUITexture is Empty!");
		if(aimTextrueLeft == null && Debug.isDebugBuild) Debug.LogError(" aimTextrueLeft GUITexture is Empty!");
	}

	public virtual void Start()
	{
		updateAimLength();
	}
	
	public virtual void Update()
	{
		updateStability();

		if(isMove)
		{
			// An inset's origin is its bottom-left corner, so the up and right arms start just
			// beyond the gap.
			aimTextrueUp.pixelInset = new Rect(aimPos.x,
			                                   aimPos.y + centerDistance + stability,
			                                   aimTextrueUp.pixelInset.width,
			                                   aimTextrueUp.pixelInset.height);

			// The down and left arms subtract aimLength as well, so that they end at the gap
			// rather than start there.
			aimTextrueDown.pixelInset = new Rect(aimPos.x,
			                                     aimPos.y - centerDistance - aimLength - stability,
			                                     aimTextrueDown.pixelInset.width,
			                                     aimTextrueDown.pixelInset.height);

			aimTextrueRight.pixelInset = new Rect(aimPos.x + centerDistance  + stability,
			                                      aimPos.y,
			                                      aimTextrueRight.pixelInset.width,
			                                      aimTextrueRight.pixelInset.height);

			aimTextrueLeft.pixelInset = new Rect(aimPos.x - centerDistance - aimLength - stability,
			                                     aimPos.y,
			                                     aimTextrueLeft.pixelInset.width,
			                                     aimTextrueLeft.pixelInset.height);

			if(stability == 0)isMove = false;
		}
	}

	public virtual void setAimLength(int _length)
	{
		aimLength = _length;
		this.updateAimLength();
	}
	
	public virtual void updateAimLength()
	{
		// Only the arm length changes here; position and thickness keep their current values.
		aimTextrueUp.pixelInset = new Rect(aimTextrueUp.pixelInset.x,
		                                   aimTextrueUp.pixelInset.y,
		                                   aimTextrueUp.pixelInset.width,
		                                   aimLength);
		
		aimTextrueDown.pixelInset = new Rect(aimTextrueDown.pixelInset.x,
		                                     aimTextrueDown.pixelInset.y,
		                                     aimTextrueDown.pixelInset.width,
		                                     aimLength);

		aimTextrueRight.pixelInset = new Rect(aimTextrueRight.pixelInset.x,
		                                      aimTextrueRight.pixelInset.y,
		                                      aimLength,
		                                      aimTextrueRight.pixelInset.height);

		aimTextrueLeft.pixelInset = new Rect(aimTextrueLeft.pixelInset.x,
		                                     aimTextrueLeft.pixelInset.y,
		                                     aimLength,
		                                     aimTextrueLeft.pixelInset.height);
	}

	public virtual void setAimStability(float _stability)
	{
		stability += _stability;
		// This does not set isMove, so the new spread shows at the next redraw requested
		// elsewhere.
		if(stability > stabilityMax)stability = stabilityMax;
	}

	public virtual void updateStability()
	{
		if (stability > 0)
		{
			// Example: a spread of 20 shrinking at 30 per second closes in about 0.67 s.
			stability -= Time.deltaTime * stabilityRestorationUnit;

			// A drop below zero is clamped, and one more redraw draws the arms at zero spread;
			// Update then clears the move flag.
			if (stability < 0)
			{
				stability = 0;
				isMove = true;
			}
		}
	}
	
	public virtual void setPosition(Vector2 _pos)
	{
		if(beforePos ==  Vector2.zero)beforePos = aimPos;

		// A jump of more than moveLimit on either axis adds stabilityRange (default 4) of spread.
		if(Mathf.Abs(_pos.x - aimPos.x) > moveLimit || Mathf.Abs(_pos.y - aimPos.y) > moveLimit)
			setAimStability(stabilityRange);

		aimPos = _pos;
		isMove = true;
	}

	public virtual void setOffsetPos(Vector2 _pos)
	{
		// Here offsets accumulate on aimPos, and no redraw is requested.
		aimPos += _pos;
		beforePos = aimPos;
	}

	public virtual void AddOffsetPos(Vector2 _pos)
	{
		float halfSize = stabilityMax;
		float size = halfSize + halfSize;
		// Example: with stabilityMax at 20, moves that stay inside a 40-pixel square around
		// beforePos snap back to beforePos.
		if(!new Rect(beforePos.x - halfSize, beforePos.y - halfSize, size, size).Contains(_pos + aimPos))
		{
			aimPos += _pos;
			beforePos = aimPos;
		}
		else aimPos = beforePos;
	}

	public virtual void showAim(bool _show)
	{
		// Hiding only disables the textures; Update still runs.
		aimTextrueUp.enabled = _show;
		aimTextrueDown.enabled = _show;
		aimTextrueRight.enabled = _show;
		aimTextrueLeft.enabled = _show;
	}
}
