using System;

using UnityEngine;

[Serializable]
public class GameItem : MonoBehaviour
{		
	public UISprite itemSprite;
	public UISprite moneyIcon;
	public UISprite AssistIcon;
	public UILabel moneyText;
		
	public int itemIndex;
	private int itemStatus;

	private String[] moneyIconName = new String[]{"icon_cash_s", "icon_coin_s"};
	private int moneyIconType;
	
	private String[] assistIconName = new String[]{"icon_type_click", "icon_type_throw", "icon_type_buff"};
	private int assistIconType;
	
	// Use this for initialization
	public virtual void Start () {
	}
	public virtual void setProfile(int index, int _itemStatus, int[] data)
	{
		itemIndex				= index;
		// OnClickItem reads the index back from this name after the four-letter "Item" prefix, so
		// the two must stay in step.
		name					= "Item"+itemIndex;
		itemSprite.spriteName 	= LevelData.GameItemSpriteName[itemIndex];
		
		moneyIconType			= data[0];
		moneyIcon.spriteName 	= moneyIconName[moneyIconType];
	
		moneyText.text 			= ""+data[1];
		setMoneyColor();
		
		assistIconType			= data[2];
		AssistIcon.spriteName 	= assistIconName[assistIconType];
		setItemStatus(_itemStatus);
	}
	
	virtual public void setMoneyColor() {
		moneyText.color = canBuy() ? Color.white : Color.red;
	}
	
	virtual public void setItemStatus(int _itemStatus){
		itemStatus    = _itemStatus;
		
		// Status 1 means bought: the tile is greyed and the price is hidden.
		TweenColor.Begin(gameObject, 0.2f, (itemStatus == 1) ? new Color(0.5f, 0.5f, 0.5f, 0.7f) :Color.white);
		
		moneyText.gameObject.SetActive(itemStatus == 0);
		moneyIcon.gameObject.SetActive(itemStatus == 0);
		
	}
	
	virtual public int getItemStatus() {
		return itemStatus;
	}
	
	virtual public String getSpriteName()
	{
		return itemSprite.spriteName;
	}
	
	virtual public int getMoneyIconType()
	{
		return moneyIconType;		
	}
	virtual public int getItemIndex()
	{
		return itemIndex;		
	}

	virtual public bool canBuy()
	{
		bool returnCheck;
		if(moneyIconType == 0)
			returnCheck = ConstInstance.getPlayerCash()   >= UnityScript.Lang.UnityBuiltins.parseInt(moneyText.text);
		else
			returnCheck = ConstInstance.getPlayerCoin() >= UnityScript.Lang.UnityBuiltins.parseInt(moneyText.text);
		
		return returnCheck ;
	}
	
    public void Main (){}
	
}
