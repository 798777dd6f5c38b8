/*
 * Tests the level-select scene, the daily gift popup, the item shop shown before a level and the
 * menus' top bar, each built by hand from bare GameObjects. The constructor adds the boot
 * game-state object and a top bar that every test shares, so the cash and coin labels can be
 * checked after any purchase or reward. LevelSelect() and ItemShop() add each component while its
 * object is inactive, wire every widget field, and only then activate it and run a few frames.
 * Tests set ConstInstance's static fields, such as the gift date and the free-view count, before
 * building a screen. Saved results are proven by calling ConstInstance.readFile() again and
 * reading the values back.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The level-select scene: its screen, the daily gift popup, the item shop before a level and the top bar.</summary>
public class LevelSelectTests : GameTest
{
	/// <summary>
	/// Kept so that Dispose can deactivate the screen; it stays null in tests that build only the
	/// top bar or the shop.
	/// </summary>
	GameObject levelSelect;
	TopUIHandler top;

	/// <summary>
	/// Runs after GameTest's constructor has reset the engine and loaded the data tables, so the
	/// top bar reads a fresh save.
	/// </summary>
	public LevelSelectTests()
	{
		BootState();
		top = TopBar();
		GameObject bar = top.gameObject;
		// One icon for each equipment kind, in kind order; the lottery test reads equipIcons[kind]
		// after the prize is equipped.
		top.equipIcons = new[] { Widget<UISprite>("Gun", bar), Widget<UISprite>("Pistol", bar), Widget<UISprite>("Gear", bar) };
	}

	// The screen's static ad listener goes with it, as when the scene is left.
	public override void Dispose()
	{
		// The null check covers the tests that never build the level-select screen.
		if (levelSelect != null) levelSelect.SetActive(false);
		// The deactivation runs first, so any error it logs is still caught by the base class's
		// check that Engine.Errors is empty.
		base.Dispose();
	}

	GameLevelSelectMain LevelSelect()
	{
		levelSelect = new GameObject("LevelSelect");
		// AddComponent on an inactive object holds back Unity's Awake and OnEnable until
		// SetActive(true), so the component starts only once all the fields below are set.
		levelSelect.SetActive(false);
		GameLevelSelectMain main = levelSelect.AddComponent<GameLevelSelectMain>();
		main.modeIcon = Widget<UISprite>("ModeIcon", levelSelect);
		main.modeName = Widget<UILabel>("ModeName", levelSelect);
		// The Store button sends openStore to the screen's own object, the way the scene's buttons
		// send their messages.
		main.shopButton = Button("Store", levelSelect, levelSelect, "openStore");
		main.freeCoinButtion = Child("FreeCoin", levelSelect);
		UnityAdsHandler ads = main.unityAdsHandler = Widget<UnityAdsHandler>("Ads", main.freeCoinButtion);
		ads.enabled = false;
		ads.adsButton = Widget<UIButton>("Video", main.freeCoinButtion).gameObject;
		ads.adsText = Widget<UILabel>("VideoText", main.freeCoinButtion);

		GameObject page = Child("DailyGift", levelSelect);
		// The page starts hidden; the screen's start-up shows it only when a gift is due, which
		// the first and third tests check in both directions.
		page.SetActive(false);
		DailyGiftHandler gift = main.dailyGiftHandler = page.AddComponent<DailyGiftHandler>();
		gift.dailyGiftPanel = page;
		// These are the three cameras that the popup switches between: while the page is open the
		// popup camera is on and the main one is off.
		gift.uiCamera_Main = Widget<UICamera>("UICamera_Main", levelSelect);
		gift.uiCamera_Tab = Widget<UICamera>("UICamera_Tab", levelSelect);
		gift.uiCamera_PopUp = Widget<UICamera>("UICamera_PopUp", levelSelect);
		gift.title = Widget<UILabel>("Title", page);
		gift.itemFocus = Widget<UISprite>("Focus", page);
		// Seven day slots spaced 100 units apart, so slot i sits at x = 100 * i; when day 1 was
		// received yesterday the focus moves to slot 1, at x = 100.
		for (int i = 0; i < 7; i++)
		{
			DailyItem day = gift.dailyItems[i] = Widget<DailyItem>("Day" + i, page);
			day.transform.localPosition = new Vector3(100 * i, 0, 0);
			day.day = Widget<UILabel>("Day", day.gameObject);
			day.icon = Widget<UISprite>("Icon", day.gameObject);
			day.amount = Widget<UILabel>("Amount", day.gameObject);
		}
		// The lottery reel on the seventh slot animates that slot's own icon and amount label, and
		// the lottery test reads the prize name from that label.
		AnimatedUISpriteList reel = gift.dailyItems[6].gameObject.AddComponent<AnimatedUISpriteList>();
		reel.sprite = gift.dailyItems[6].icon;
		reel.label = gift.dailyItems[6].amount;
		// The Receive button sends OnButtonAwardReceived to the page; the StringButtonItem wraps
		// the UIButton whose isEnabled the lottery test watches during the spin.
		GameObject receive = Button("Receive", page, page, "OnButtonAwardReceived");
		gift.uiButton = receive.AddComponent<StringButtonItem>();
		gift.uiButton.uiButton = receive.AddComponent<UIButton>();
		gift.uiButton.itemName = Widget<UILabel>("Label", receive);
		levelSelect.SetActive(true);
		Engine.Run(0.1f);
		return main;
	}

	/// <summary>The gift due today is the day after the one received yesterday.</summary>
	static void ReceivedYesterday(int day)
	{
		// For example, ReceivedYesterday(6) makes the seventh slot, index 6, due today, which is
		// the lottery day.
		ConstInstance.dailyGiftDay = day;
		ConstInstance.dailyGiftDate = DateTime.Now.AddDays(-1);
	}

	/// <summary>
	/// The click goes to the StringButtonItem's object because that object carries the
	/// UIButtonMessage.
	/// </summary>
	static void Receive(DailyGiftHandler gift) => Click(gift.uiButton.gameObject);

	/// <summary>
	/// A gift date of today keeps the popup shut. One ad view pays 10 coins and uses one free view,
	/// and re-reading the save proves the coins were written to disk.
	/// </summary>
	[Fact]
	public void LevelSelectShowsTheModePaysAFinishedAdAndOpensTheStore()
	{
		ConstInstance.gameMode = GameMode.Endless;
		ConstInstance.dailyGiftDate = DateTime.Now;
		GameLevelSelectMain main = LevelSelect();
		Assert.Equal("mode_endless", main.modeIcon.spriteName);
		Assert.Equal("Endless", main.modeName.text);
		Assert.False(main.dailyGiftHandler.dailyGiftPanel.activeSelf);
		Assert.Equal("Watch a video for free coins", main.unityAdsHandler.adsText.text);

		Click(main.unityAdsHandler.adsButton);
		Assert.Equal(10, ConstInstance.getPlayerCoin());
		Assert.Equal("10", top.coinText.text);
		Assert.Equal(ConstInstance.FREE_COIN_COUNT - 1, ConstInstance.getFreeCoinCount);
		ConstInstance.readFile();
		Assert.Equal(10, ConstInstance.getPlayerCoin());

		Click(main.shopButton);
		// The GunShop load is checked only after a second of play has passed.
		Engine.Run(1f);
		Assert.Equal("GunShop", Engine.LevelLoads.Last().name);
	}

	/// <summary>
	/// With one free view left, the first click pays 10 coins and the second pays nothing, so the
	/// total stays at 10.
	/// </summary>
	[Fact]
	public void TheLastFreeViewHidesTheVideoButton()
	{
		ConstInstance.dailyGiftDate = DateTime.Now;
		ConstInstance.getFreeCoinCount = 1;
		UnityAdsHandler ads = LevelSelect().unityAdsHandler;
		Click(ads.adsButton);
		Click(ads.adsButton);
		Assert.Equal(10, ConstInstance.getPlayerCoin());
		Assert.False(ads.adsButton.activeSelf);
		Assert.Equal("No free videos left today", ads.adsText.text);
	}

	/// <summary>
	/// No gift date is set here, so the first visit counts as a new day. Receiving twice still pays
	/// only the 500 cash of day 1.
	/// </summary>
	[Fact]
	public void TheFirstVisitOfADayShowsTheWeekAndPaysTodaysGiftOnce()
	{
		DailyGiftHandler gift = LevelSelect().dailyGiftHandler;
		Assert.True(gift.dailyGiftPanel.activeSelf);
		Assert.True(gift.uiCamera_PopUp.enabled && !gift.uiCamera_Main.enabled);
		Assert.Equal("Daily Gift", gift.title.text);
		Assert.Equal(new[] { "Day 1", "Day 2", "Day 3", "Day 4", "Day 5", "Day 6", "Day 7" }, gift.dailyItems.Select(d => d.day.text));
		// The amounts alternate between cash and coins: day 1 pays 500 cash and day 2 pays 5
		// coins, as the back-key test receives.
		Assert.Equal(new[] { "500", "5", "1000", "10", "1500", "15", "? ? ?" }, gift.dailyItems.Select(d => d.amount.text));
		Assert.Equal("gift_lottery", gift.dailyItems[6].icon.spriteName);

		Receive(gift);
		Receive(gift);
		Assert.Equal(500, ConstInstance.getPlayerCash());
		Assert.Equal("500", top.cashText.text);
		Assert.False(gift.dailyGiftPanel.activeSelf);
		Assert.True(gift.uiCamera_Main.enabled);

		ConstInstance.readFile();
		Assert.Equal(500, ConstInstance.getPlayerCash());
		// After re-reading the save, no gift is due again today.
		Assert.False(ConstInstance.getDailyGift());
	}

	/// <summary>
	/// Escape receives the gift due today just as the button does.
	/// </summary>
	[Fact]
	public void TheBackKeyReceivesTheNextDaysGift()
	{
		ReceivedYesterday(1);
		DailyGiftHandler gift = LevelSelect().dailyGiftHandler;
		Assert.Equal(100f, gift.itemFocus.transform.position.x);
		Engine.PressKey(KeyCode.Escape);
		Engine.Step();
		Assert.Equal(5, ConstInstance.getPlayerCoin());
		Assert.False(gift.dailyGiftPanel.activeSelf);
	}

	/// <summary>
	/// The prize row comes from DailyRandomPool; prize[0] - 2 is the equipment kind and prize[1]
	/// the item within it. Receive is disabled until the spin stops, so Escape and an early click
	/// leave the page open.
	/// </summary>
	[Fact]
	public void TheSeventhDaySpinsTheLotteryThenEquipsTheItemItStopsOn()
	{
		ReceivedYesterday(6);
		DailyGiftHandler gift = LevelSelect().dailyGiftHandler;
		int[] prize = LevelData.DailyRandomPool[ConstInstance.dailyGiftRandomIdx];
		int kind = prize[0] - 2;
		Assert.False(gift.uiButton.uiButton.isEnabled);
		Engine.PressKey(KeyCode.Escape);
		Engine.Step();
		Receive(gift);
		Assert.True(gift.dailyGiftPanel.activeSelf);

		Engine.Run(4f);
		Assert.True(gift.uiButton.uiButton.isEnabled);
		Assert.Equal(LevelData.getItemDataItemName(kind, prize[1]), gift.dailyItems[6].amount.text);
		Receive(gift);
		// Column 1 of the prize's store row and of the kind's item 0 take the values asserted here
		// once the prize is equipped.
		Assert.Equal(2, ConstInstance.StoreItemData[kind][prize[1]][1]);
		Assert.Equal(1, ConstInstance.StoreItemData[kind][0][1]);
		Assert.Equal(prize[1], ConstInstance.playerInfo.EquipmentIndex[kind]);
		Assert.Equal(LevelData.ItemFullData[kind][prize[1]][0], top.equipIcons[kind].spriteName);
		Assert.False(ConstInstance.getDailyGift());
	}

	[Fact]
	public void ALotteryItemFillsAnEmptySlot()
	{
		ReceivedYesterday(6);
		// -1 in every slot means no equipment; the prize fills its kind's slot, and that survives
		// a save read.
		ConstInstance.playerInfo.EquipmentIndex = new[] { -1, -1, -1 };
		DailyGiftHandler gift = LevelSelect().dailyGiftHandler;
		int[] prize = LevelData.DailyRandomPool[ConstInstance.dailyGiftRandomIdx];
		Engine.Run(4f);
		Receive(gift);
		Assert.Equal(prize[1], ConstInstance.playerInfo.EquipmentIndex[prize[0] - 2]);
		ConstInstance.readFile();
		Assert.Equal(prize[1], ConstInstance.getLevelDataEquipmentID(prize[0] - 2));
	}

	/// <summary>
	/// The first Step lets the bar draw its labels. updateCoin returns true only when the label
	/// changes, so a second call returns false.
	/// </summary>
	[Fact]
	public void TheTopBarShowsEachChangeAndItsBackButtonLoadsTheGivenLevel()
	{
		Engine.Step();
		Assert.Equal("0", top.cashText.text);
		ConstInstance.updatePlayerCoin(7);
		Assert.True(top.updateCoin());
		Assert.False(top.updateCoin());
		Assert.Equal("7", top.coinText.text);

		top.setBackLevel("GameModeSelect");
		// While paused, the back button loads nothing; after setPause(false) the same click loads
		// the level that setBackLevel gave.
		top.setPause(true);
		Click(top.backButton);
		Engine.Run(1f);
		Assert.Empty(Engine.LevelLoads);
		top.setPause(false);
		Click(top.backButton);
		Engine.Run(1f);
		Assert.Equal("GameModeSelect", Assert.Single(Engine.LevelLoads).name);
	}

	// ---- the item shop before a level ----

	GameItemHandler shop;
	/// <summary>
	/// The grid's centring component; Tap calls it directly, the way NGUI's centre-on-click would.
	/// </summary>
	UICenterOnChild center;

	GameItemHandler ItemShop()
	{
		GameObject root = new GameObject("GameItems");
		root.SetActive(false);
		shop = root.AddComponent<GameItemHandler>();
		shop.uiScrollPanel = Widget<UIPanel>("Scroll", root);
		center = shop.uiCenterOnChild = Widget<UICenterOnChild>("Grid", shop.uiScrollPanel.gameObject);
		// springStrength sets how fast the spring pulls the tapped item to the centre within Tap's
		// half second of play.
		center.springStrength = 30f;
		for (int i = 0; i < 9; i++)
		{
			GameItem item = shop.gameItems[i] = Widget<GameItem>("Slot" + i, center.gameObject);
			// Nine items spaced 200 units apart along the grid; the shop's prices and slots are
			// indexed in this order.
			item.transform.localPosition = new Vector3(200 * i, 0, 0);
			UIButtonMessage tap = item.gameObject.AddComponent<UIButtonMessage>();
			tap.target = root;
			tap.functionName = "OnClickItem";
			item.itemSprite = Widget<UISprite>("Icon", item.gameObject);
			item.moneyIcon = Widget<UISprite>("MoneyIcon", item.gameObject);
			item.AssistIcon = Widget<UISprite>("AssistIcon", item.gameObject);
			item.moneyText = Widget<UILabel>("Price", item.gameObject);
		}
		for (int i = 0; i < 3; i++)
			shop.buyItems[i] = Button("Bought" + i, root, root, "OnClickBuy" + i).AddComponent<UISprite>();
		shop.itemName = Widget<UILabel>("Name", root);
		shop.itemType = Widget<UILabel>("Type", root);
		shop.itemInfo = Widget<UILabel>("Info", root);
		shop.itemHelp = Widget<UISprite>("Help", root);
		// The drag area is a separate object, left outside the shop's hierarchy.
		shop.uiDragArea = new GameObject("DragArea");
		Button("Continue", root, root, "doContinue");
		root.SetActive(true);
		Engine.Run(0.2f);
		return shop;
	}

	/// <summary>A tap on the item; NGUI's centre-on-click moves it to the centre.</summary>
	void Tap(int item)
	{
		// A click on an item away from the centre only selects it; no money is spent, as the first
		// shop test checks.
		Click(shop.gameItems[item].gameObject);
		center.CenterOn(shop.gameItems[item].transform);
		Engine.Run(0.5f);
	}

	/// <summary>
	/// The first click selects and centres the item; the second click, on the centred item, buys
	/// it.
	/// </summary>
	void Buy(int item)
	{
		Tap(item);
		Click(shop.gameItems[item].gameObject);
	}

	/// <summary>
	/// Item 8 costs 5 coins, so with 1000 cash and 0 coins its price shows red. For example: the
	/// grenade costs 300, so 1000 becomes 700; returning it restores 1000; then 400 + 300 leaves
	/// 300 at Continue.
	/// </summary>
	[Fact]
	public void TheItemShopSellsIntoFreeSlotsReturnsThemAndContinuesWithThem()
	{
		ConstInstance.updatePlayerCash(1000);
		ItemShop();
		Assert.Equal(new[] { "500", "500", "500", "500", "300", "400", "400", "400", "5" }, shop.gameItems.Select(g => g.moneyText.text));
		Assert.Equal(Color.red, shop.gameItems[8].moneyText.color);

		Tap(4);
		Assert.Equal("Grenade", shop.itemName.text);
		Assert.Equal("Explodes for 200 damage.", shop.itemInfo.text);
		Assert.Equal(1000, ConstInstance.getPlayerCash());
		Click(shop.gameItems[4].gameObject);
		Assert.Equal(700, ConstInstance.getPlayerCash());
		Assert.Equal("700", top.cashText.text);
		Assert.Equal("item_grenade", shop.buyItems[0].spriteName);
		Assert.False(shop.gameItems[4].moneyText.gameObject.activeSelf);

		Click(shop.buyItems[0].gameObject);
		Assert.Equal(1000, ConstInstance.getPlayerCash());
		Assert.False(shop.buyItems[0].gameObject.activeSelf);

		Buy(5);
		Buy(4);
		Click(shop.transform.Find("Continue").gameObject);
		Engine.Run(1f);
		Assert.Equal("Stage_Dust", Engine.LevelLoads.Last().name);
		Assert.Equal(new[] { 5, 4, -1 }, ConstInstance.playerInfo.itemIndex);
		Assert.Equal(300, ConstInstance.getPlayerCash());
	}

	[Fact]
	public void WithoutEnoughMoneyTheShopPlaysTheErrorSoundAndSellsNothing()
	{
		ItemShop();
		// Item 8 is the coin-priced one, and with 0 coins its purchase fails.
		Buy(8);
		Assert.Equal("Error", Engine.PlayedSounds.Last());
		Assert.False(shop.buyItems[0].gameObject.activeSelf);
		Assert.Equal(0, ConstInstance.getPlayerCoin());
	}

	/// <summary>
	/// With 2000 cash, items 4, 5 and 6 cost 1100, so item 7 is still affordable; it stays out only
	/// because all three slots are full.
	/// </summary>
	[Fact]
	public void ReturningTheFirstSlotMovesTheOthersUp()
	{
		ConstInstance.updatePlayerCash(2000);
		ItemShop();
		Buy(4);
		Buy(5);
		Buy(6);
		Buy(7);
		Assert.Equal(new[] { 4, 5, 6 }, shop.getItems());
		Click(shop.buyItems[0].gameObject);
		// Returning slot 0 moves the other two items up and frees the last slot, which reads -1.
		Assert.Equal(new[] { 5, 6, -1 }, shop.getItems());
		Assert.Equal("item_fire_grenade", shop.buyItems[0].spriteName);
	}

	/// <summary>
	/// The back button returns the bought grenade's 300 and saves, so re-reading the save shows the
	/// starting 1000.
	/// </summary>
	[Fact]
	public void LeavingTheShopWithoutContinuingRefundsAndSaves()
	{
		ConstInstance.updatePlayerCash(1000);
		ItemShop();
		Buy(4);
		Click(top.backButton);
		Engine.Run(1f);
		Assert.Equal("GameLevelSelect", Engine.LevelLoads.Last().name);
		ConstInstance.readFile();
		Assert.Equal(1000, ConstInstance.getPlayerCash());
	}
}
