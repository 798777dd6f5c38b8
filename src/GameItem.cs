/*
 * A shop tile that shows an item's icon, its price in cash or coins, and its assist type, and that
 * greys out the tile or hides the price according to item status. setProfile fills the tile from a
 * data row, and canBuy compares the shown price with the player's balance.
 */
using UnityEngine;
using UnityScript.Lang;

public class GameItem : UnityEngine.MonoBehaviour
{
    public UISprite itemSprite;
    public UISprite moneyIcon;
    public UISprite AssistIcon;
    public UILabel moneyText;
    public int itemIndex;
    private int itemStatus;
    /// <summary>
    /// Indexed by currency type: 0 for cash, 1 for coin.
    /// </summary>
    private string[] moneyIconName;
    private int moneyIconType;
    private string[] assistIconName;
    private int assistIconType;

    public GameItem()
    {
        this.moneyIconName = new string[] { "icon_cash_s", "icon_coin_s" };
        this.assistIconName = new string[] { "icon_type_click", "icon_type_throw", "icon_type_buff" };
    }

    public virtual void Start()
    {
    }

    /// <summary>
    /// data holds the currency type, price and assist type at indices 0, 1 and 2; the types index
    /// the name arrays and the price is shown as text.
    /// </summary>
    public virtual void setProfile(int index, int _itemStatus, int[] data)
    {
        this.itemIndex = index;
        base.name = "Item" + this.itemIndex;
        this.itemSprite.spriteName = LevelData.GameItemSpriteName[this.itemIndex];
        this.moneyIconType = data[0];
        this.moneyIcon.spriteName = this.moneyIconName[this.moneyIconType];
        this.moneyText.text = string.Empty + data[1];
        // Must come after the price text is set, since canBuy parses that text.
        this.setMoneyColor();
        this.assistIconType = data[2];
        this.AssistIcon.spriteName = this.assistIconName[this.assistIconType];
        this.setItemStatus(_itemStatus);
    }

    public virtual void setMoneyColor()
    {
        this.moneyText.color = ((!this.canBuy()) ? UnityEngine.Color.red : UnityEngine.Color.white);
    }

    public virtual void setItemStatus(int _itemStatus)
    {
        this.itemStatus = _itemStatus;
        // Status 1 fades the tile to half-grey and translucent over 0.2 seconds; any other status
        // returns it to white.
        TweenColor.Begin(base.gameObject, 0.2f, (this.itemStatus != 1) ? UnityEngine.Color.white : new UnityEngine.Color(0.5f, 0.5f, 0.5f, 0.7f));
        // The price and currency icon are shown only at status 0.
        this.moneyText.gameObject.SetActive(this.itemStatus == 0);
        this.moneyIcon.gameObject.SetActive(this.itemStatus == 0);
    }

    public virtual int getItemStatus()
    {
        return this.itemStatus;
    }

    public virtual string getSpriteName()
    {
        return this.itemSprite.spriteName;
    }

    public virtual int getMoneyIconType()
    {
        return this.moneyIconType;
    }

    public virtual int getItemIndex()
    {
        return this.itemIndex;
    }

    /// <summary>
    /// Compares the price parsed from the label with the player's cash for currency type 0, or with
    /// coins for any other type.
    /// </summary>
    public virtual bool canBuy()
    {
        bool result;
        if (this.moneyIconType == 0)
        {
            result = (ConstInstance.getPlayerCash() >= UnityBuiltins.parseInt(this.moneyText.text));
        }
        else
        {
            result = (ConstInstance.getPlayerCoin() >= UnityBuiltins.parseInt(this.moneyText.text));
        }
        return result;
    }

    public void Main()
    {
    }
}
