using System;
using Boo;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript;
using UnityScript.Lang;

[Serializable]
public class GunShopProperty : MonoBehaviour
{
	public ShopPropertyType propertyType;

	public UILabel propertyName;

	public UILabel value1;

	public UILabel value2;

	public float value_Max;

	public float plus_width;

	public int plus_count;

	public UISprite progressbar_bg;

	public UISprite progressbar_plus;

	public UISprite[] progressbar_base;

	private float progressbar_plus_value;

	private float progressbar_base_value;

	public GunShopProperty()
	{
		propertyType = ShopPropertyType.Attribute;
		value_Max = 200f;
		plus_width = 9f;
		plus_count = 19;
		progressbar_plus_value = 180f;
		progressbar_base_value = 150f;
	}

	public virtual void Start()
	{
	}

	public virtual void setAttributeProperty(string name, float baseValue, float plusValue, bool showPlus)
	{
		if (name != string.Empty)
		{
			this.gameObject.SetActive(true);
			propertyName.text = name;
			progressbar_plus.gameObject.SetActive(showPlus);
			progressbar_plus_value = Mathf.Min(value_Max, plusValue);
			// Plus bar width is proportional to the capped plus value, e.g. background 180, max
			// 200, plus 105 gives 94.5, truncated to 94.
			progressbar_plus.width = (int)((float)progressbar_bg.width * progressbar_plus_value / value_Max);
			// Rounds the width up to a whole number of plus_width segments, capped at the
			// background width: with 94 and segment 9, ceil(10.44)=11 gives 99.
			progressbar_plus.width = (int)Mathf.Min((float)progressbar_bg.width, (float)Mathf.CeilToInt((float)progressbar_plus.width / plus_width) * plus_width);
			progressbar_base_value = Mathf.Min(value_Max, baseValue);
			// The base bar only gets its own proportional width when the plus bar is shown and the
			// plus value exceeds the base; otherwise it matches the plus bar width.
			progressbar_base[0].width = (int)((!(showPlus && !(plusValue <= baseValue))) ? progressbar_plus.width : ((float)progressbar_bg.width * progressbar_base_value / value_Max));
			value1.text = RuntimeServices.op_Addition(string.Empty, baseValue);
			value2.text = ((!showPlus) ? string.Empty : RuntimeServices.op_Addition("/", plusValue));
		}
		else
		{
			this.gameObject.SetActive(false);
		}
	}

	public virtual void setTextProperty(string name, string text)
	{
		if (name != string.Empty)
		{
			this.gameObject.SetActive(true);
			propertyName.text = name;
			value1.text = text;
			// If the value label sits inside a UIScrollView, its scroll position is reset after
			// the text changes.
			UIScrollView scrollView = value1.transform.parent.GetComponent(typeof(UIScrollView)) as UIScrollView;
			if (scrollView != null)
			{
				scrollView.ResetPosition();
			}
		}
		else
		{
			this.gameObject.SetActive(false);
		}
	}

	public virtual void setHPProperty(string name, int baseValue)
	{
		if (name != string.Empty)
		{
			this.gameObject.SetActive(true);
			propertyName.text = name;
			// Each slot represents two points, so the default maximum of 200 gives 100 slots;
			// slots beyond the sprite array are skipped.
			int slotCount = (int)(value_Max / 2f);
			for (int i = 0; i < slotCount; i++)
			{
				if (i >= progressbar_base.Length)
				{
					continue;
				}
				// A slot is visible when fully covered or when it holds the odd leftover point.
				// For base 5, slots 0 and 1 show as full and slot 2 shows as a half.
				progressbar_base[i].gameObject.SetActive(i < baseValue / 2 || (i == baseValue / 2 && baseValue % 2 == 1));
				bool isFull = i < baseValue / 2 || (i == baseValue / 2 && baseValue % 2 == 0);
				// Full slots use the background sprite name and the half slot uses the plus sprite
				// name.
				progressbar_base[i].spriteName = (!isFull) ? progressbar_plus.spriteName : progressbar_bg.spriteName;
			}
			value1.text = RuntimeServices.op_Addition(string.Empty, baseValue);
		}
		else
		{
			this.gameObject.SetActive(false);
		}
	}
}
