/*
 * Shows one weapon card in the gun shop and keeps its look in step with shop data and the player's
 * money. The calls must come in order. setItemType comes before setItemIndex, which looks up the
 * equipment ID. The sprite, money and name setters need that ID. setItemSprite sets the lock and
 * special flags that setNew, setItemStatus, setMoney and OnClick read. setItemStatus should come
 * before setMoney, because the price is shown only in the Buy state. setFocus must give a
 * highlight sprite before a click on an unlocked card.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class GunShopItem : MonoBehaviour
{
    public UISprite itemBackground;
    public UILabel itemName;
    public UISprite itemSprite;
    public UISprite statusIcon;
    public UISprite moneyIcon;
    public UILabel moneyText;
    public UISprite newAlert;
    int itemType = 0;
    int itemIndex = 0;
    int equipmentID = 0;
    int gunShopIndex = 0;
    bool isLock = false;
    bool isSpecial = false;
    UISprite uiFocus;
    /// <summary>
    /// Indexed by the ItemStatus cast to int, so that value must be 0 to 3.
    /// </summary>
    string[] itemStatusName = new string[]{"board_weapon", "board_weapon_own", "board_weapon_own", "board_weapon_lock"};
    ItemStatus itemStatus = ItemStatus.Buy;
    /// <summary>
    /// Indexed by MoneyIconType as int: Cash picks the first entry, the other type the second.
    /// </summary>
    string[] moneyIconName = new string[]{"icon_cash_s", "icon_coin_s"};
    MoneyIconType moneyIconType = MoneyIconType.Cash;

    public virtual void Start()
    {
    }

    public virtual void setItemSprite(UIAtlas itemAtlas)
    {
        string iconName = LevelData.ItemFullData[itemType][equipmentID][LevelData.ITEM_LARGE_TEXTURE];
        itemSprite.atlas = itemAtlas;
        itemSprite.spriteName = iconName;
        // Free aspect lets MakePixelPerfect restore the sprite's native size. Then width 140 with
        // BasedOnWidth scales the height to keep the ratio, so a 280x100 sprite becomes 140x50.
        itemSprite.keepAspectRatio = UIWidget.AspectRatioSource.Free;
        itemSprite.MakePixelPerfect();
        itemSprite.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnWidth;
        itemSprite.width = 140;
        // The item counts as locked when its locked field holds "0".
        isLock = System.String.Equals(LevelData.ItemFullData[itemType][equipmentID][LevelData.ITEM_LOCKED], "0");
        isSpecial = LevelData.isSpecialItem(itemType, equipmentID);
    }

    public virtual UIAtlas getItemAtlas()
    {
        return itemSprite.atlas;
    }

    public virtual bool isLocked()
    {
        return isLock;
    }

    public virtual void setNew(bool isNew)
    {
        // A locked card never shows the new badge, whatever isNew is.
        if (!isLocked())
        {
            newAlert.gameObject.SetActive(isNew);
            return;
        }
        newAlert.gameObject.SetActive(false);
    }

    public virtual void setItemStatus(ItemStatus _itemStatus)
    {
        // A locked card keeps its current status and background, and only hides the equip icon.
        if (!isLock)
        {
            itemStatus = _itemStatus;
            itemBackground.spriteName = itemStatusName[((int) itemStatus)];
            statusIcon.gameObject.SetActive(itemStatus == ItemStatus.Equip);
        }
        else
        {
            statusIcon.gameObject.SetActive(false);
        }
    }

    public virtual int getItemStatus()
    {
        return (int) itemStatus;
    }

    public virtual void setMoney()
    {
        if (!isLock && !isSpecial)
        {
            int moneyType = UnityBuiltins.parseInt(LevelData.ItemFullData[itemType][equipmentID][LevelData.ITEM_USE_COIN]);
            string moneyString = LevelData.ItemFullData[itemType][equipmentID][LevelData.ITEM_COST];
            // The parsed use-coin field picks the currency, and it must be 0 or 1 to index
            // moneyIconName.
            moneyIconType = (MoneyIconType) moneyType;
            moneyIcon.gameObject.SetActive(itemStatus == ItemStatus.Buy);
            moneyText.gameObject.SetActive(itemStatus == ItemStatus.Buy);
            if (itemStatus == ItemStatus.Buy)
            {
                moneyIcon.spriteName = moneyIconName[((int) moneyIconType)];
                moneyText.text = moneyString;
                bool canAfford;
                if (moneyIconType == MoneyIconType.Cash)
                {
                    // The price is parsed back from the label text. With a cost of "500" and 300
                    // cash, canAfford is false and the price turns red.
                    canAfford = ConstInstance.getPlayerCash() >= UnityBuiltins.parseInt(moneyText.text);
                }
                else
                {
                    canAfford = ConstInstance.getPlayerCoin() >= UnityBuiltins.parseInt(moneyText.text);
                }
                moneyText.color = !canAfford ? Color.red : Color.white;
            }
        }
        else
        {
            // Locked and special items never show a price.
            moneyIcon.gameObject.SetActive(false);
            moneyText.gameObject.SetActive(false);
        }
    }

    public virtual void setItemName()
    {
        itemName.text = LevelData.ItemFullData[itemType][equipmentID][LevelData.ITEM_ITEM_NAME];
    }

    public virtual int getMoneyIconType()
    {
        return (int) moneyIconType;
    }

    public virtual float getItemWidth()
    {
        return itemBackground.width;
    }

    public virtual void setItemType(int type)
    {
        itemType = type;
    }

    public virtual int getItemType()
    {
        return itemType;
    }

    public virtual void setItemIndex(int index)
    {
        itemIndex = index;
        // Column 0 of the store row gives the equipment ID that LevelData lookups use, so itemType
        // must already be set.
        equipmentID = ConstInstance.StoreItemData[itemType][itemIndex][0];
    }

    public virtual int getItemIndex()
    {
        return itemIndex;
    }

    public virtual int getEquipmentID()
    {
        return equipmentID;
    }

    public virtual void setGunShopIndex(int index)
    {
        gunShopIndex = index;
    }

    public virtual int getGunShopIndex()
    {
        return gunShopIndex;
    }

    public virtual void setFocus(UISprite itemFocus)
    {
        uiFocus = itemFocus;
    }

    public virtual void setViewCamera(UIDraggableCamera viewCamera)
    {
        UIDragCamera dragCamera = this.GetComponent(typeof(UIDragCamera)) as UIDragCamera;
        dragCamera.draggableCamera = viewCamera;
    }

    public virtual void setButtonMessageTarget(GameObject gameObject)
    {
        UIButtonMessage buttonMessage = this.GetComponent(typeof(UIButtonMessage)) as UIButtonMessage;
        buttonMessage.target = gameObject;
    }

    /// <summary>
    /// The no-argument click always plays a sound, while other callers can pass false to move the
    /// highlight silently.
    /// </summary>
    public virtual void OnClick()
    {
        OnClick(true);
    }

    public virtual void OnClick(bool is_play_sound)
    {
        if (Debug.isDebugBuild) Debug.Log("GunShopItem OnClick");
        // Locked cards only play the error sound and leave the highlight where it is.
        if (!isLock)
        {
            if (is_play_sound) ConstInstance.PlaySound((int)SoundIdx.Button);
            // Only x follows the card, so the highlight keeps its own height and depth.
            float itemX = gameObject.transform.position.x;
            Vector3 pos = uiFocus.gameObject.transform.position;
            pos.x = itemX;
            uiFocus.gameObject.transform.position = pos;
        }
        else
        {
            if (is_play_sound) ConstInstance.PlaySound((int)SoundIdx.Error);
        }
    }

    public virtual void Main()
    {
    }
}
