/*
 * Item-selection screen where the player equips up to three items before a level, paying for each
 * in cash or coin at once and getting the money back unless they continue into the level. Dragging
 * or scrolling the list sets isPause, and when centering ends onFinished clears it and shows the
 * centered item's info. A click on that centered item then buys or returns it through
 * checkItemStatus. buyItem charges the player and keeps running totals, and unCheckItem reverses
 * that and compacts the slot list. On destroy, refundMoney returns the totals once, unless
 * doContinue has already saved the slots and marked the refund done.
 */
using System;

using UnityEngine;

[Serializable]
public class GameItemHandler : MonoBehaviour
{		
		
	//====================================================================================	
	
	public UILabel buyItemText;
	public UILabel buyItemValue;
	public UISprite[] buyItems = new UISprite[3];
	public GameItem[] gameItems = new GameItem[9];
	public UILabel itemName;
	public UILabel itemType;
	public UILabel itemInfo;
	public UISprite itemHelp;
	
	public UIPanel uiScrollPanel;
	public GameObject uiDragArea;
	public UICenterOnChild uiCenterOnChild;
	private bool isPause = true;

	[HideInInspector]
	public bool isShow = false;
	
	/// <summary>
	/// Chosen item indices in purchase order, filled from the front; -1 marks an empty slot and
	/// currentBuyIndex counts the filled ones.
	/// </summary>
	private int[] buyItemIndex = new int[]{-1, -1, -1};
	private bool[] itemsCheck;
	
	private int buyCount = 3;
	private int currentBuyIndex;
	
	/// <summary>
	/// Net cash and coin spent on this screen so far, which refundMoney gives back.
	/// </summary>
	private int totalCash;
	private int totalCoin;
	
	/// <summary>
	/// Set by refundMoney or doContinue so that money is returned at most once.
	/// </summary>
	private bool hasRefund;
	
	private int currentSelectIndex = -1;
	
	private bool isClicking;
	
	/// <summary>
	/// Help sprite per item index, where "-1" means the item shows no help image.
	/// </summary>
	private String[] ItemHelpSprite = new String[]{"-1", "-1", "-1", "-1", "props_help_drag","props_help_drag","props_help_drag","props_help_drag","props_help_click"};
	
	private CommonStringID[] ItemStringIndex = new CommonStringID[]{
		CommonStringID.LevelInfo_Item0_Text,
		CommonStringID.LevelInfo_Item1_Text,
		CommonStringID.LevelInfo_Item2_Text,
		CommonStringID.LevelInfo_Item3_Text,
		CommonStringID.LevelInfo_Item4_Text,
		CommonStringID.LevelInfo_Item5_Text,
		CommonStringID.LevelInfo_Item6_Text,
		CommonStringID.LevelInfo_Item7_Text,
		CommonStringID.LevelInfo_Item8_Text
	};
	

	
		// Use this for initialization
	public virtual void Awake () {
		uiCenterOnChild.onFinished = onFinished;
		
		// One flag per item in the level data, true while that item is equipped.
		itemsCheck = new bool[LevelData.GameItemData.Length];

		
	}
	
	virtual  public void Start () {
		TopUIHandler.instance.setBackLevel("GameLevelSelect");

		UIEventListener.Get(uiDragArea).onDrag = OnDrag;
		UIEventListener.Get(uiDragArea).onScroll = OnScroll;
		
		for (int i = 0; i < gameItems.Length; i++) {
			gameItems[i].setProfile(i, 0, LevelData.GameItemData[i]);
			UIEventListener.Get(gameItems[i].gameObject).onDrag = OnDrag;
			UIEventListener.Get(gameItems[i].gameObject).onScroll = OnScroll;
		}
		updatePage();
	}
	
	virtual public void updatePage()
	{
		for (int i = 0; i < buyItemIndex.Length; i++)
		{
			if(buyItemIndex[i] != -1)
				buyItems[i].spriteName = gameItems[buyItemIndex[i]].getSpriteName();
			buyItems[i].gameObject.SetActive(buyItemIndex[i] != -1);
		}
		
		for (int i = 0; i < itemsCheck.Length; i++)
		{
			if(!itemsCheck[i])
				gameItems[i].setMoneyColor();
		}
		
	}
	
	virtual public void OnClickBuy0(){
		if(buyItems[0].gameObject.activeInHierarchy)
			unCheckItem(buyItemIndex[0]);
	}	
	
	virtual public void OnClickBuy1(){
		if(buyItems[1].gameObject.activeInHierarchy)
			unCheckItem(buyItemIndex[1]);
	}
	
	virtual public void OnClickBuy2(){
		if(buyItems[2].gameObject.activeInHierarchy)
			unCheckItem(buyItemIndex[2]);
	}

	virtual public void onFinished()
	{
		// Runs only for the first centering after a drag, scroll or click, so info is not rebuilt
		// twice.
		if(isPause)
		{
			isPause = false;
			if(Debug.isDebugBuild)
				Debug.Log("GameItemHandler onFinished()");
			currentSelectIndex = ((GameItem)uiCenterOnChild.centeredObject.GetComponent(typeof(GameItem))).getItemIndex();
			setItemInfo();
		}
	}
	
  	virtual public void OnScroll (GameObject go, float delta)
	{
		if(Debug.isDebugBuild)
			Debug.Log(go.name+"->GameItemHandler OnScroll delta: "+delta);
		isPause = true;
	}
	virtual public void OnDrag (GameObject go, Vector2 delta)
	{
		if(Debug.isDebugBuild)
			Debug.Log(go.name+"->GameItemHandler OnDrag delta: "+delta);
		isPause = true;
	}
	
	virtual public void OnClickItem (GameObject go){
		// Object names carry the item index after their first four characters, and that remainder
		// is parsed as an int.
		checkItemStatus(UnityScript.Lang.UnityBuiltins.parseInt((go.name).Substring(4)));
	}
	
	virtual public void checkItemStatus(int itemIdx){

		// While the list is moving or centering, a click only plays a sound.
		if(isPause)
		{
			if(Debug.isDebugBuild)
				Debug.Log("GameItemHandler checkItemStatus, Another Click:"+itemIdx);
			ConstInstance.PlaySound(SOUND_INTERFACE.Click_NoOption);
		}
		else if(itemIdx != currentSelectIndex)
		{		
			
			// A click on an item other than the centered one only sets isPause again, so nothing
			// is bought until centering finishes on it and it is clicked again.
			isPause = true;
			
			if(Debug.isDebugBuild)
				Debug.Log("GameItemHandler checkItemStatu, One Click:"+itemIdx);
			ConstInstance.PlaySound(SOUND_INTERFACE.Click_NoOption);
		}
		else{
			if(Debug.isDebugBuild)
				Debug.Log("GameItemHandler checkItemStatus: Double Click:"+currentSelectIndex);
			
			
			// Buying needs the item not yet equipped, a free slot (fewer than buyCount filled) and
			// enough money.
			if(!itemsCheck[currentSelectIndex] && currentBuyIndex < buyCount && checkCost()){				
				ConstInstance.PlaySound(SOUND_INTERFACE.Click_PropSelect);
				itemsCheck[currentSelectIndex] = true;
				gameItems[currentSelectIndex].setItemStatus(1);
				buyItemIndex[currentBuyIndex] = currentSelectIndex;
				currentBuyIndex++;
				buyItem(currentSelectIndex, true);
				updatePage();				
			}
			else if(itemsCheck[currentSelectIndex])
			{
				unCheckItem(currentSelectIndex);
			}
			else
			{
				ConstInstance.PlaySound(SOUND_INTERFACE.Click_Error);	
			}
			
		}
	}
	virtual public void unCheckItem(int itemIdx){
		// 卸除裝備
		
		ConstInstance.PlaySound(SOUND_INTERFACE.Click_Cancel);
		
		itemsCheck[itemIdx] = false;
		gameItems[itemIdx].setItemStatus(0);
		
		// Slots stay packed from the front, so one fewer filled slot is also the next free
		// position.
		currentBuyIndex--;
		
		// 取消購買
		buyItem(itemIdx, false);
		
		updateBuyData(itemIdx);
		
		updatePage();
		
	}
	
	virtual public void updateBuyData(int itemIdx)
	{
		int temp;
		// Moves the removed index to the end by swapping it forward, then clears the last slot,
		// keeping the others in order: [4,7,2] removing 4 gives [7,4,2], [7,2,4], then [7,2,-1].
		for (int i = 0; i < buyCount; i++)
		{
			if(buyItemIndex[i] == itemIdx)
			{
				if(i == buyCount -1 )
					buyItemIndex[i] = -1;
				else{
					temp = buyItemIndex[i];
					buyItemIndex[i] = buyItemIndex[i+1];
					buyItemIndex[i+1] = temp; 
				}	
			}
		}
		
	}
	
	virtual public bool checkCost()
	{
		// Column 0 of an item's data row picks the currency (0 is cash, anything else coin) and
		// column 1 is the price.
		return (LevelData.GameItemData[currentSelectIndex][0] == 0 ? ConstInstance.getPlayerCash(): ConstInstance.getPlayerCoin()) >= LevelData.GameItemData[currentSelectIndex][1];
	}
	
	// 可以先做預購
	virtual public void buyItem(int itemIdx, bool isBuy)
	{
		if(LevelData.GameItemData[itemIdx][0] == 0)
		{
			// Buying adds the price to the session total and takes it from the player, and
			// cancelling does the opposite, so the total is the net amount spent.
			totalCash +=(isBuy == false) ? -LevelData.GameItemData[itemIdx][1] : LevelData.GameItemData[itemIdx][1];
			
			//将当前局使用的金钱数/现金数加到总金额数字			
			ConstInstance.updatePlayerCash((isBuy == false) ? LevelData.GameItemData[itemIdx][1] : -LevelData.GameItemData[itemIdx][1]);
			updateCash();
		}
		else{
			totalCoin +=(isBuy == false) ? -LevelData.GameItemData[itemIdx][1] : LevelData.GameItemData[itemIdx][1];
			
			//将当前局使用的金钱数/现金数加到总金额数字			
			ConstInstance.updatePlayerCoin((isBuy == false) ? LevelData.GameItemData[itemIdx][1] : -LevelData.GameItemData[itemIdx][1]);
			updateCoin();
		}
	}
	
	// 回灌
	virtual public void refundMoney()
	{
		if(!hasRefund)
		{
			hasRefund = true;
			if(Debug.isDebugBuild)
				Debug.Log("GameItemHandler refund Cash:"+totalCash+", Coin:"+totalCoin);

			
			// Gives the player back everything still bought here and saves it.
			ConstInstance.updatePlayerCash(totalCash);
			ConstInstance.updatePlayerCoin(totalCoin);
			ConstInstance.writeFile(true);
		}
	}

	virtual public void setItemInfo()
	{
		itemName.text = LevelData.getString((int)ItemStringIndex[currentSelectIndex]);
		// Each item's type and info strings use the ids one and two after its name id.
		itemType.text = LevelData.getString((int)ItemStringIndex[currentSelectIndex]+1);
		
		int damage = 0;
		// Only items mapped to a grenade get a damage value, taken from column 5 of that weapon
		// entry and put in place of "##1".
		if(LevelData.ItemtoGrenadeIndex[currentSelectIndex] != -1)
			damage = (int)LevelData.Weapons_Data_List[2][LevelData.ItemtoGrenadeIndex[currentSelectIndex]][5];
		
		// 海綿彈特殊的顯示效果 - 拿來當閃爍時間用
		CommonStringID effectInfoText = (ConstInstance.gameMode == GameMode.Defense && currentSelectIndex == 2) ? CommonStringID.LevelInfo_Item2_InfoText_InDefense : ItemStringIndex[currentSelectIndex]+2; 
		
		itemInfo.text = LevelData.getString((int)effectInfoText).Replace("##1", ""+damage);
		
		if(ItemHelpSprite[currentSelectIndex] != "-1") 
			itemHelp.spriteName = ItemHelpSprite[currentSelectIndex];
		
		itemHelp.gameObject.SetActive(ItemHelpSprite[currentSelectIndex] != "-1");
		
	}
	
	//== External calls ==
	
	virtual public void doContinue(){
		ConstInstance.PlaySound(SOUND_INTERFACE.Click_NoOption);
		
		for (int i = 0; i < buyItemIndex.Length; i++) {
			// The chosen slots, including -1 for empty ones, are handed to the player info for the
			// level.
			ConstInstance.playerInfo.itemIndex[i] = buyItemIndex[i];
		}
		
		// Marking the refund as done keeps the purchases when OnDestroy runs as the level loads.
		hasRefund = true;
		isPause = true;

		ConstInstance.instance.levelLoadFade.FadeAndLoadLevel(LevelResourceLoader.getLevelName());
	}
	
	virtual public void updateCash()
	{
		// The page is redrawn only when the top bar reports a change, which updates the price
		// colours of items not yet bought.
		if(TopUIHandler.instance.updateCash())	
			updatePage();
	}
	
	virtual public void updateCoin()
	{
		if(TopUIHandler.instance.updateCoin())	
			updatePage();
	}

	virtual public void OnDestroy () {	
		refundMoney();
    }	
	virtual public int[] getItems () {
		// Returns the handler's own array, so callers see later slot changes.
		return buyItemIndex;
	}
    public void Main (){}
	
	
}
