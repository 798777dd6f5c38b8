/*
 * Small UI helper components. SetPlatformSprite picks a button sprite per platform at Start.
 * StringButtonItem fills a button label from LevelData and greys the label while it is pressed or
 * disabled. StringLabelItem fills a label from a string ID. Both string components cast a
 * CommonStringID to int for LevelData.getString, and set the text once in Awake or on every
 * OnEnable depending on runOnlyOnce.
 */
using UnityEngine;
using System;

[Serializable]
public class SetPlatformSprite : MonoBehaviour
{
	public string	sprite_Android;
	public string	sprite_iOS;
	private UIButton	uiButton;

	public SetPlatformSprite()
	{
		sprite_Android	=	String.Empty;
		sprite_iOS		=	String.Empty;
	}

	// Use this for initialization
	public virtual void  Start () 
	{
		uiButton	=	GetComponent<UIButton>();

		// iOS takes the iOS sprite, every other platform the Android one; an empty name leaves the
		// button sprite unchanged.
		string	sprite	=	( Application.platform == RuntimePlatform.IPhonePlayer ) ? sprite_iOS : sprite_Android;
		// The uiButton test also skips objects that carry no UIButton.
		if ( uiButton && sprite.Length > 0 )
			ConstInstance.setButtonSprite( uiButton, sprite, false );
	}
}

[Serializable]
public class StringButtonItem : MonoBehaviour
{
	public UIButton			uiButton;
	public UISprite			itemBackground;
	public UILabel			itemName;

	public UISprite			moneyIcon;
	public UILabel			moneyText;

	public bool				useCommonString;
	public bool				runOnlyOnce;
	public CommonStringID	stringIdx;

	/// <summary>
	/// Captured in Awake from itemName, so setExtra(true) restores the label's authored colours.
	/// </summary>
	private Color			labelColor;
	public 	Color			labelColorDisable;
	private Color			labelEffectColor;
	public 	Color			labelEffectColorDisable;

	/// <summary>
	/// Set by OnPress so that dragging back over the button greys the label only while the press is
	/// still held.
	/// </summary>
	private bool			mPressed;

	/// <summary>
	/// setMoneyIcon indexes this by the integer value of MoneyIconType, so its order must follow
	/// that enum.
	/// </summary>
	private string[]		moneyIconName;

	public StringButtonItem()
	{
		runOnlyOnce	=	true;
		stringIdx		=	CommonStringID.LevelSelect_Store;
		labelColorDisable	=	Color.gray;
		labelEffectColorDisable	=	new Color(0.2f, 0.2f, 0.2f);

		moneyIconName	=	new string[] { "icon_cash", "icon_coin" };
	}

	/// <summary>
	/// Reads itemName before anything else, so itemName must be assigned in the inspector.
	/// </summary>
	public virtual void Awake()
	{
		labelColor	=	itemName.color;
		labelEffectColor	=	itemName.effectColor;

		if ( useCommonString && runOnlyOnce )
		{
			setString( (int)stringIdx );
		}
	}

	public virtual void OnEnable()
	{
		if ( useCommonString && !runOnlyOnce )
		{
			setString( (int)stringIdx );
		}
	}
	
	public virtual void OnDragOver()
	{
		if ( mPressed ) setExtra(false);
	}
	
	public virtual void OnDragOut()
	{
		setExtra(true);
	}
	
	/// <summary>
	/// Pressing greys the label and releasing restores it; OnDragOut restores it as well, and
	/// OnDragOver greys it again.
	/// </summary>
	public virtual void OnPress (bool isPressed)
	{
		mPressed = isPressed;
		setExtra(!isPressed);
	}
		
	public virtual void setString( int strIdx )
	{
		itemName.text	=	LevelData.getString( strIdx );
	}

	public virtual void setEnabled( bool _isEnabled )
	{
		uiButton.isEnabled = _isEnabled;
		setExtra( _isEnabled );
	}

	/// <summary>
	/// Passing false turns the gradient off and applies the disabled colours; passing true turns
	/// the gradient on and restores the colours captured in Awake.
	/// </summary>
	public virtual void setExtra( bool isON )
	{
		itemName.applyGradient	=	isON;
		itemName.effectColor	=	isON==false ? labelEffectColorDisable : labelEffectColor;
		itemName.color			=	isON==false ? labelColorDisable : labelColor;
	}

	public virtual void setBackground( string _name )
	{
		itemBackground.spriteName	=	_name;
	}

	public virtual void showMoney( bool _show )
	{
		moneyIcon.gameObject.SetActive(_show);
		moneyText.gameObject.SetActive(_show);
	}

	public virtual void setMoney( MoneyIconType iconType,
										int		_value,
										Color	_color )
	{
		setMoneyIcon(iconType);
		setMoneyValue( _value );
		setMoneyColor( _color );
	}
		
	public virtual void setMoneyIcon( MoneyIconType iconType )
	{
		moneyIcon.spriteName = moneyIconName[ (int)iconType ];
	}

	public virtual void setMoneyValue( int _value )
	{
		moneyText.text	=	""+_value;
	}

	/// <summary>
	/// Parses the label text back to an int, matching the decimal text that setMoneyValue writes.
	/// </summary>
	public virtual int getMoneyValue()
	{
		return UnityScript.Lang.UnityBuiltins.parseInt( moneyText.text );
	}

	public virtual void setMoneyColor( Color _color )
	{
		moneyText.color = _color;
	}
}

[Serializable]
public class StringLabelItem : MonoBehaviour
{
	public UILabel			label;
	public bool				usePivot;
	public UIWidget.Pivot	pivot1;
	public UIWidget.Pivot	pivot2;

	public bool				runOnlyOnce;
	public CommonStringID	stringIdx;

	public StringLabelItem()
	{
		runOnlyOnce		=	true;
		stringIdx		=	CommonStringID.OK;
	}

	public virtual void Awake()
	{
		if ( runOnlyOnce )
		{
			setString( (int)stringIdx );
		}
	}

	public virtual void OnEnable()
	{
		if ( !runOnlyOnce )
		{
			setString( (int)stringIdx );
		}
	}
		
	/// <summary>
	/// When usePivot is set, the label uses pivot1 while the text is assigned and pivot2
	/// afterwards.
	/// </summary>
	public virtual void setString( int strIdx )
	{
		if( usePivot )	label.pivot	=	pivot1;
		
		label.text	=	LevelData.getString( strIdx );

		if( usePivot )	label.pivot	=	pivot2;
	}
}
