/*
 * Drives the game's menu components in scenes built by hand. Each helper creates inactive
 * GameObjects, wires the fields a scene would set, then activates the root so the components start
 * with every reference in place. Tests then step or run the engine clock, send clicks and
 * messages, and check widget text, sprites, active flags, played sounds, loaded levels and opened
 * URLs. Saved state goes through ConstInstance: tests set its tables before building a page and
 * call readFile afterward to confirm what the page wrote.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Menus II: the gun shop, help and the main menu's tutorial, the missions page, tab strips and the localised labels.</summary>
public class MenuTests : GameTest
{
	/// <summary>
	/// Top bar handler taken in the constructor; the mission tests read its cash and coin labels
	/// after a reward is paid.
	/// </summary>
	TopUIHandler top;

	/// <summary>
	/// xUnit builds a new instance for each test, so every test calls BootState and gets its own
	/// top bar reference.
	/// </summary>
	public MenuTests()
	{
		BootState();
		top = TopBar();
	}

	/// <summary>A shop card filled as the shop's list fills it from the item table and the player's items.</summary>
	static GunShopItem Card(GameObject shop, int kind, int row, UIAtlas atlas, UISprite focus)
	{
		GunShopItem card = Widget<GunShopItem>("Card" + kind + row, shop);
		card.itemBackground = Widget<UISprite>("Background", card.gameObject);
		card.itemName = Widget<UILabel>("Name", card.gameObject);
		card.itemSprite = Widget<UISprite>("Icon", card.gameObject);
		card.statusIcon = Widget<UISprite>("Equipped", card.gameObject);
		card.moneyIcon = Widget<UISprite>("MoneyIcon", card.gameObject);
		card.moneyText = Widget<UILabel>("Price", card.gameObject);
		card.newAlert = Widget<UISprite>("New", card.gameObject);
		// setItemName and setMoney take no arguments, so they rely on the type and index set here
		// first.
		card.setItemType(kind);
		card.setItemIndex(row);
		card.setItemSprite(atlas);
		card.setItemName();
		// Status comes from column 1 of the store row for this kind and index, cast to ItemStatus.
		card.setItemStatus((ItemStatus)ConstInstance.StoreItemData[kind][row][1]);
		card.setMoney();
		// A reminder value of 1 turns the New badge on; the shop test expects 2 in the same slot
		// after leaving the shop.
		card.setNew(ConstInstance.GunRemindData[kind][row] == 1);
		card.setFocus(focus);
		return card;
	}

	[Fact]
	public void AShopCardShowsItsItemATapFocusesItAndLeavingTheShopSavesTheReminders()
	{
		// With levelProgress at 1 the expected results are the AK card (kind 0, row 1) open and
		// the eagle card (kind 1, row 2) locked.
		ConstInstance.levelProgress = 1;
		GameObject shop = new GameObject("GunShop");
		shop.AddComponent<GunShopMain>();
		UISprite focus = Widget<UISprite>("Focus", shop);
		UIAtlas atlas = Widget<UIAtlas>("Atlas", shop);
		// One step lets GunShopMain start before any card is built.
		Engine.Step();
		GunShopItem ak = Card(shop, 0, 1, atlas, focus);
		// The AK card sits at x 300, so the focus sprite's x later shows which card took the
		// focus.
		ak.transform.position = new Vector3(300, 0, 0);
		GunShopItem eagle = Card(shop, 1, 2, atlas, focus);
		// Expected values for kind 0, row 1: icon sprite, width 140, name, weapon board, cash icon
		// and price 8000 in red, with the New badge on.
		Assert.Equal("icon_ak47", ak.itemSprite.spriteName);
		Assert.Same(atlas, ak.getItemAtlas());
		Assert.Equal(140, ak.itemSprite.width);
		Assert.Equal("AK47", ak.itemName.text);
		Assert.Equal("board_weapon", ak.itemBackground.spriteName);
		Assert.Equal("icon_cash_s", ak.moneyIcon.spriteName);
		Assert.Equal("8000", ak.moneyText.text);
		Assert.Equal(Color.red, ak.moneyText.color);
		Assert.True(ak.newAlert.gameObject.activeSelf);
		// A locked card hides its New badge, its price and its status icon.
		Assert.True(eagle.isLocked());
		Assert.False(eagle.newAlert.gameObject.activeSelf || eagle.moneyText.gameObject.activeSelf || eagle.statusIcon.gameObject.activeSelf);

		// Tapping the AK plays Button and moves the focus to it; tapping the locked eagle plays
		// Error and leaves the focus where it was, so its x stays 300.
		Click(ak.gameObject);
		Click(eagle.gameObject);
		Assert.Equal(300f, focus.transform.position.x);
		Assert.Equal(new[] { "Button", "Error" }, Engine.PlayedSounds);

		// Back is pressed on the top bar; one second of engine time passes before the
		// GameLevelSelect load is checked.
		Click(top.backButton);
		Engine.Run(1f);
		Assert.Equal("GameLevelSelect", Engine.LevelLoads.Last().name);
		// readFile reloads saved data, so the 2 at kind 0, row 1 shows that leaving the shop wrote
		// the reminder table, changing the AK's value from the 1 that showed its badge.
		ConstInstance.readFile();
		Assert.Equal(2, ConstInstance.GunRemindData[0][1]);
	}

	[Fact]
	public void AGunStatShowsItsBarsAndValuesForTheUpgradeLevel()
	{
		GameObject row = new GameObject("Damage");
		GunShopProperty stat = row.AddComponent<GunShopProperty>();
		stat.propertyName = Widget<UILabel>("Name", row);
		stat.value1 = Widget<UILabel>("Value", row);
		stat.value2 = Widget<UILabel>("Next", row);
		stat.progressbar_bg = Widget<UISprite>("Bar", row);
		// A background width of 180 is the full scale that the plus and base bars are measured
		// against.
		stat.progressbar_bg.width = 180;
		stat.progressbar_plus = Widget<UISprite>("Plus", row);
		stat.progressbar_base = new[] { Widget<UISprite>("Base", row) };
		// Upgrade level 2 for kind 0, row 1 is read back through getStoreItemDataUpgradeLevel, so
		// the damage values come from LevelData at that level and the next.
		ConstInstance.StoreItemData[0][1][2] = 2;
		int lv = ConstInstance.getStoreItemDataUpgradeLevel(0, 1);

		stat.setAttributeProperty("Damage", LevelData.getWeaponDataDamage(0, 1, lv), LevelData.getWeaponDataDamage(0, 1, lv + 1), true);
		// The next value is shown with a leading slash; at these values the plus bar is expected
		// 54 wide and the base bar 43.
		Assert.Equal(new[] { "Damage", "48", "/52" }, new[] { stat.propertyName.text, stat.value1.text, stat.value2.text });
		Assert.Equal(54, stat.progressbar_plus.width);
		Assert.Equal(43, stat.progressbar_base[0].width);

		// Passing false with equal values hides the plus bar and clears the next-value label, and
		// the base bar grows to 54 for a value of 60.
		stat.setAttributeProperty("Damage", 60, 60, false);
		Assert.False(stat.progressbar_plus.gameObject.activeSelf);
		Assert.Equal(54, stat.progressbar_base[0].width);
		Assert.Equal("", stat.value2.text);
		// An empty name hides the whole row.
		stat.setAttributeProperty("", 0, 0, false);
		Assert.False(row.activeSelf);
	}

	/// <summary>
	/// Builds the main menu inactive so MainMenuHandler and the optional tutorial handler start
	/// only after every field is set. The play button sits at (200, -100), which the tutorial test
	/// expects the focus to copy.
	/// </summary>
	MainMenuHandler MainMenu(bool withTutorial)
	{
		GameObject root = new GameObject("MainMenu");
		root.SetActive(false);
		MainMenuHandler menu = root.AddComponent<MainMenuHandler>();
		menu.mainPanel = Child("MainPanel", root);
		menu.playButton = Button("Play", menu.mainPanel, root, "OnButtonPlayGame");
		menu.playButton.transform.localPosition = new Vector3(200, -100, 0);
		if (withTutorial)
		{
			MainMenuTeachHandler teach = menu.teachHandler = Widget<MainMenuTeachHandler>("Teach", root);
			teach.uiCamera_Main = new[] { Widget<UICamera>("UICamera_Main", root) };
			teach.uiCamera_Teach = Widget<UICamera>("UICamera_Teach", root);
			teach.teachPanel = Child("TeachPanel", teach.gameObject);
			// The teach panel starts hidden; the new-player test expects the handler to switch it
			// on.
			teach.teachPanel.SetActive(false);
			teach.teachFocus = Child("Focus", teach.teachPanel);
		}
		root.SetActive(true);
		return menu;
	}

	/// <summary>
	/// Help page with three views under a tab strip, where ViewGroupHandler shows the view at the
	/// tab index. Item rows get ids 0 and 5, whose text the help test checks.
	/// </summary>
	HelpHandler Help(MainMenuHandler menu)
	{
		GameObject root = new GameObject("Help");
		root.SetActive(false);
		HelpHandler help = root.AddComponent<HelpHandler>();
		help.mainMenuHandler = menu;
		help.helpPanel = Widget<UIPanel>("HelpPanel", root);
		help.tabHandler = help.helpPanel.gameObject.AddComponent<TabHandler>();
		ViewGroupHandler views = help.helpPanel.gameObject.AddComponent<ViewGroupHandler>();
		views.tabHandler = help.tabHandler;
		// View order matches the tab order: Control, Items, Credits, so tab i shows viewGroups[i].
		views.viewGroups = new[] { "Control", "Items", "Credits" }.Select(n => Child(n, help.helpPanel.gameObject)).ToArray();
		help.tabHandler.Tabs = new[] { "Tab0", "Tab1", "Tab2" }.Select(n => Button(n, root, help.helpPanel.gameObject, "OnClick")).ToArray();
		// Rows get only an id; the handler fills icon, name and description from it.
		foreach (int id in new[] { 0, 5 })
		{
			HelpItemHandler item = Widget<HelpItemHandler>("Item" + id, views.viewGroups[1]);
			item.item_id = id;
			item.item_icon = Widget<UISprite>("Icon", item.gameObject);
			item.item_name = Widget<UILabel>("Name", item.gameObject);
			item.item_description = Widget<UILabel>("Text", item.gameObject);
		}
		help.aboutString = Widget<UILabel>("About", views.viewGroups[2]);
		// mailButton is typed as UIButton, so the clicked object gets one added.
		help.mailButton = Button("Mail", views.viewGroups[2], root, "OnButtonMail").AddComponent<UIButton>();
		Button("Back", help.helpPanel.gameObject, root, "OnButtonBack");
		root.SetActive(true);
		return help;
	}

	[Fact]
	public void HelpShowsTheItemRowsMailOpensTheServiceAndBackReturnsToTheMainMenu()
	{
		MainMenuHandler menu = MainMenu(false);
		HelpHandler help = Help(menu);
		// showPage(false) is called before the first step; the help page then starts on tab 0 with
		// only the Control view active.
		menu.showPage(false);
		Engine.Step();
		GameObject[] views = help.GetComponentsInChildren<ViewGroupHandler>()[0].viewGroups;
		Assert.Equal(new[] { true, false, false }, views.Select(v => v.activeSelf));
		Click(help.tabHandler.Tabs[1]);
		Assert.Equal(new[] { false, true, false }, views.Select(v => v.activeSelf));
		// A step after switching to the Items tab lets its rows fill their text.
		Engine.Step();
		HelpItemHandler[] items = views[1].GetComponentsInChildren<HelpItemHandler>();
		// Names are wrapped in [u] underline markup; id 0 and id 5 give these two items.
		Assert.Equal(new[] { "[u]Sniper Scope[/u]", "[u]Military Comms[/u]" }, items.Select(i => i.item_name.text));
		Assert.Equal("Calls an air strike on the street.", items[1].item_description.text);
		Assert.Equal("help_items_Military_Comms", items[1].item_icon.spriteName);

		Click(help.tabHandler.Tabs[2]);
		Click(help.mailButton.gameObject);
		// Mail opens the address stored at web.kefu in ConstInstance.webURL.
		Assert.Equal(new[] { ConstInstance.webURL[(int)web.kefu] }, Engine.OpenedURLs);
		// Back hides the help panel, shows the main menu panel and plays the Back sound.
		Click(help.helpPanel.transform.Find("Back").gameObject);
		Assert.False(help.helpPanel.gameObject.activeSelf);
		Assert.True(menu.mainPanel.activeSelf);
		Assert.Equal("Back", Engine.PlayedSounds.Last());
	}

	[Fact]
	public void ACarrierBuildOpensHelpOnItsThirdTabWithThePublishersTextAndNoMail()
	{
		// Both flags are set together; the finally block turns them off again so other tests start
		// with both off.
		ConstInstance.useVELNENO_IAP = ConstInstance.useVELNENO_CTIAP = true;
		try
		{
			HelpHandler help = Help(MainMenu(false));
			Engine.Step();
			// In this build help starts on tab 2, the Credits view, with the about text active,
			// holding bundleVersion and pinned top-left, and the mail button hidden.
			Assert.Equal(2, help.tabHandler.getTabIndex());
			Assert.True(help.aboutString.gameObject.activeInHierarchy);
			Assert.Contains(ConstInstance.bundleVersion, help.aboutString.text);
			Assert.Equal(UIWidget.Pivot.TopLeft, help.aboutString.pivot);
			Assert.False(help.mailButton.gameObject.activeSelf);
		}
		finally { ConstInstance.useVELNENO_IAP = ConstInstance.useVELNENO_CTIAP = false; }
	}

	[Fact]
	public void ANewPlayersMainMenuShowsTheTutorialWhoseTapStartsTheGameOnce()
	{
		MainMenuHandler menu = MainMenu(true);
		Engine.Step();
		MainMenuTeachHandler teach = menu.teachHandler;
		// For a new player the teach panel shows, the main UI camera is off while the teach camera
		// is on, and the focus takes the play button's local position.
		Assert.True(teach.teachPanel.activeSelf);
		Assert.False(teach.uiCamera_Main[0].enabled);
		Assert.True(teach.uiCamera_Teach.enabled);
		Assert.Equal(new Vector3(200, -100, 0), teach.teachFocus.transform.localPosition);

		// The tap target is added after start; the teach handler receives OnTeachClick from it.
		GameObject tap = Button("Tap", teach.teachPanel, teach.gameObject, "OnTeachClick");
		Click(tap);
		// A second tap before the load completes must not start the game twice: one level load and
		// one Button sound are expected.
		Click(tap);
		Engine.Run(1f);
		Assert.Equal(new[] { "GameLevelSelect" }, Engine.LevelLoads.Select(l => l.name));
		Assert.Equal(new[] { "Button" }, Engine.PlayedSounds);
	}

	[Fact]
	public void AReturningPlayersMainMenuHasNoTutorial()
	{
		// showHelpCnt of 0 gives the returning-player case, where the teach panel stays hidden and
		// Play goes straight to level select.
		ConstInstance.playerInfo.showHelpCnt = 0;
		MainMenuHandler menu = MainMenu(true);
		Engine.Step();
		Assert.False(menu.teachHandler.teachPanel.activeSelf);
		Click(menu.playButton);
		Engine.Run(1f);
		Assert.Equal("GameLevelSelect", Engine.LevelLoads.Single().name);
	}

	/// <summary>
	/// Mission page with three rows, each with text, value, three stars, a claim button and a
	/// reward. It also holds an unlock handler whose panel shows when a paid mission opens a stage.
	/// </summary>
	MissionInfoHandler Missions()
	{
		GameObject root = new GameObject("MissionInfo");
		root.SetActive(false);
		MissionInfoHandler page = root.AddComponent<MissionInfoHandler>();
		page.timeText = Widget<UILabel>("TimeText", root);
		page.timeValue = Widget<UILabel>("Time", root);
		page.evaluationText = Widget<UILabel>("RatingText", root);
		page.evaluationValue = Widget<UILabel>("Rating", root);
		page.levelText = Widget<UILabel>("LevelText", root);
		page.levelValue = Widget<UILabel>("Level", root);
		page.finishText = Widget<UILabel>("Finished", root);
		page.tabNumberText = Widget<UILabel>("Badge", root);
		page.tabNumberObj = page.tabNumberText.gameObject;
		page.missionInfoItem = new MissionInfoItem[3];
		for (int i = 0; i < 3; i++)
		{
			MissionInfoItem row = page.missionInfoItem[i] = Widget<MissionInfoItem>("Row" + i, root);
			row.missionInfoText = Widget<UILabel>("Text", row.gameObject);
			row.missionValua = Widget<UILabel>("Value", row.gameObject);
			row.starIcon = new[] { 0, 1, 2 }.Select(s => Widget<UISprite>("Star" + s, row.gameObject)).ToArray();
			row.rewardBtnIcon = Widget<UISprite>("Claim", row.gameObject);
			// The collider lets Click reach the claim button; the mission test later expects it
			// disabled after payment.
			row.rewardBtnIcon.gameObject.AddComponent<BoxCollider>();
			// The claim button's onClick calls the page with the row and the button, as the scene wires it.
			UIButton claim = row.rewardBtnIcon.gameObject.AddComponent<UIButton>();
			claim.onClick.Add(new EventDelegate(() => page.OnButtonAwardReceived(row.gameObject, claim.gameObject)));
			row.rewardIcon = Widget<UISprite>("RewardIcon", row.gameObject);
			row.rewardValua = Widget<UILabel>("Reward", row.gameObject);
		}
		GameUnlockHandler unlock = page.gameUnlockHandler = Widget<GameUnlockHandler>("Unlock", root);
		unlock.unlockPanel = Child("UnlockPanel", unlock.gameObject);
		// The unlock panel starts hidden; paying a mission that opens a stage shows it.
		unlock.unlockPanel.SetActive(false);
		unlock.unlockInfo = Widget<UILabel>("Info", unlock.unlockPanel);
		unlock.resultCamera = Widget<UICamera>("UICamera", root);
		root.SetActive(true);
		return page;
	}

	[Fact]
	public void TheMissionsPagePaysAReadyMissionOnceAndShowsTheStageItOpened()
	{
		// Endless mode at main level 0: setModeData loads that mode's data before the page is
		// built.
		ConstInstance.gameMode = GameMode.Endless;
		ConstInstance.mainLevelSelectIndex = 0;
		LevelData.setModeData();
		// Three recorded flame events meet the first mission's target of 3, so its row is ready to
		// claim and shows frame_t02.
		ConstInstance.missionEventAct[MissionData.LEVEL_M_EVENT_FLAME] = 3;
		MissionInfoHandler page = Missions();
		Engine.Step();
		MissionInfoItem row = page.missionInfoItem[0];
		Assert.Equal("Burn [0000CC]3[-] zombies at the same time", row.missionInfoText.text);
		Assert.Equal("3", row.missionValua.text);
		Assert.Equal(new[] { "frame_t02", "icon_cash_y", "500" }, new[] { row.rewardBtnIcon.spriteName, row.rewardIcon.spriteName, row.rewardValua.text });
		Assert.Equal("Kill [0000CC]10[-] zombies with grenades", page.missionInfoItem[1].missionInfoText.text);
		Assert.Equal("icon_coin_w", page.missionInfoItem[1].rewardIcon.spriteName);
		Assert.False(page.missionInfoItem[2].starIcon[2].gameObject.activeSelf);
		Assert.Equal("Missions completed: 0 / 8", page.finishText.text);
		// The badge shows 1 claimable mission; with no best time recorded the page shows 00:00.00
		// and --- for the rating.
		Assert.Equal("1", page.tabNumberText.text);
		Assert.Equal(new[] { "Best time", "00:00.00", "---", "12" }, new[] { page.timeText.text, page.timeValue.text, page.evaluationValue.text, page.levelValue.text });

		// Claiming pays 500 cash, updates the top bar, disables the claim collider so it cannot
		// pay twice, moves the mission to its next level with target 5 and one lit star, and hides
		// the badge.
		Click(row.rewardBtnIcon.gameObject);
		Assert.Equal(500, ConstInstance.getPlayerCash());
		Assert.Equal("500", top.cashText.text);
		Assert.False(row.rewardBtnIcon.gameObject.collider.enabled);
		Assert.Equal("Burn [0000CC]5[-] zombies at the same time", row.missionInfoText.text);
		Assert.Equal(new[] { "icon_star", "icon_star_dark", "icon_star_dark" }, row.starIcon.Select(s => s.spriteName));
		Assert.False(page.tabNumberObj.activeSelf);
		// The same payment unlocks stage 2; the unlock panel disables the result camera while
		// open, and OnButtonCancel closes it and turns the camera back on.
		GameUnlockHandler unlock = page.gameUnlockHandler;
		Assert.True(unlock.unlockPanel.activeSelf);
		Assert.Equal("Stage 2 is unlocked!", unlock.unlockInfo.text);
		Assert.False(unlock.resultCamera.enabled);

		UICamera.Notify(unlock.gameObject, "OnButtonCancel", null);
		Assert.False(unlock.unlockPanel.activeSelf);
		Assert.True(unlock.resultCamera.enabled);
		// Destroying the page and stepping lets it save; readFile then shows mission level 1,
		// SubLevelData[0][1][0] of 1 for the opened stage, and the 500 cash kept.
		Object.Destroy(page.gameObject);
		Engine.Step();
		ConstInstance.readFile();
		Assert.Equal(1, ConstInstance.getMissionEventData()[0].getNowLV());
		Assert.Equal(1, ConstInstance.SubLevelData[0][1][0]);
		Assert.Equal(500, ConstInstance.getPlayerCash());
	}

	[Fact]
	public void ADiamondMissionAddsUpOverRunsAndPaysCoins()
	{
		// Six grenade events against the target of 10 leave the row not ready, shown by frame_t01.
		ConstInstance.missionEventAct[MissionData.LEVEL_M_EVENT_GRENADE] = 6;
		MissionInfoHandler page = Missions();
		Engine.Step();
		Assert.Equal("frame_t01", page.missionInfoItem[1].rewardBtnIcon.spriteName);
		Object.Destroy(page.gameObject);
		// Four more on a fresh page make 10 in total, so the counts add up across page builds; the
		// claim then pays 5 coins and no cash.
		ConstInstance.missionEventAct[MissionData.LEVEL_M_EVENT_GRENADE] = 4;
		page = Missions();
		Engine.Step();
		MissionInfoItem row = page.missionInfoItem[1];
		Assert.Equal("frame_t02", row.rewardBtnIcon.spriteName);
		Click(row.rewardBtnIcon.gameObject);
		Assert.Equal(5, ConstInstance.getPlayerCoin());
		Assert.Equal("5", top.coinText.text);
		Assert.Equal(0, ConstInstance.getPlayerCash());
	}

	/// <summary>
	/// Three-tab store with view groups; one step lets TabHandler and ViewGroupHandler start on tab
	/// 0. Each tab carries a UISprite whose color the handler sets from TabFrameInColor when
	/// selected and TabFrameOutColor otherwise.
	/// </summary>
	GameObject Tabs(out TabHandler tabs, out GameObject[] views)
	{
		GameObject store = new GameObject("Store");
		store.SetActive(false);
		tabs = store.AddComponent<TabHandler>();
		tabs.Tabs = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			tabs.Tabs[i] = Button("Tab" + i, store, store, "OnClick");
			tabs.Tabs[i].AddComponent<UISprite>();
		}
		tabs.TabFrameInColor = new[] { Color.red, Color.green, Color.blue };
		ViewGroupHandler group = store.AddComponent<ViewGroupHandler>();
		group.tabHandler = tabs;
		views = group.viewGroups = new[] { "Guns", "Pistols", "Gear" }.Select(n => Child(n, store)).ToArray();
		store.SetActive(true);
		Engine.Step();
		return store;
	}

	[Fact]
	public void AViewGroupShowsTheSelectedTabsViewAndALockedStripRefusesWithTheErrorSound()
	{
		Tabs(out TabHandler tabs, out GameObject[] views);
		Assert.Equal(new[] { true, false, false }, views.Select(v => v.activeSelf));
		// Starting on tab 0 plays no sound.
		Assert.Empty(Engine.PlayedSounds);

		Click(tabs.Tabs[2]);
		Assert.Equal(new[] { false, false, true }, views.Select(v => v.activeSelf));
		Assert.Equal(Color.blue, tabs.Tabs[2].GetComponent<UISprite>().color);
		Assert.Equal(tabs.TabFrameOutColor, tabs.Tabs[0].GetComponent<UISprite>().color);
		// While locked, a click on tab 1 keeps index 2 and the views unchanged, and plays Error
		// after the earlier Button.
		tabs.setLock(true);
		Click(tabs.Tabs[1]);
		Assert.Equal(2, tabs.getTabIndex());
		Assert.Equal(new[] { false, false, true }, views.Select(v => v.activeSelf));
		Assert.Equal(new[] { "Button", "Error" }, Engine.PlayedSounds);
	}

	[Fact]
	public void TabArrowsShowOnlyTheSidesTheStripCanStillScrollTo()
	{
		GameObject cam = new GameObject("TabCamera");
		Camera camera = cam.AddComponent<Camera>();
		camera.orthographic = true;
		// An orthographic size of 360 makes the view 720 units tall.
		camera.orthographicSize = 360;
		UIDraggableCamera drag = cam.AddComponent<UIDraggableCamera>();
		GameObject strip = new GameObject("Strip");
		UISprite content = Widget<UISprite>("Tabs", strip);
		content.width = 2000;
		content.height = 100;
		// The 2000-wide content, offset to x 360, is what the draggable camera scrolls across.
		content.transform.localPosition = new Vector3(360, 0, 0);
		GameObject hud = new GameObject("HUD");
		TabArrowHandler arrows = Widget<TabArrowHandler>("Arrows", strip);
		arrows.draggableCamera = drag;
		arrows.arrowLeft = Widget<UISprite>("Left", hud);
		arrows.arrowRight = Widget<UISprite>("Right", hud);

		// After a +100 drag the OnDrag message makes the handler recheck: the left arrow hides and
		// the right one shows.
		drag.Drag(new Vector2(100, 0));
		UICamera.Notify(arrows.gameObject, "OnDrag", new Vector2(100, 0));
		Assert.Equal((false, true), (arrows.arrowLeft.gameObject.activeSelf, arrows.arrowRight.gameObject.activeSelf));
		// A -900 drag reaches the other side; OnScroll triggers the same recheck and the arrows
		// flip.
		drag.Drag(new Vector2(-900, 0));
		UICamera.Notify(arrows.gameObject, "OnScroll", -1f);
		Assert.Equal((true, false), (arrows.arrowLeft.gameObject.activeSelf, arrows.arrowRight.gameObject.activeSelf));
	}

	[Fact]
	public void LabelsAndButtonsTakeTheBuildsLanguageAndPlatform()
	{
		GameObject menu = new GameObject("Menu");
		menu.SetActive(false);
		LocalizationString title = Widget<LocalizationString>("Title", menu);
		title.label = title.gameObject.AddComponent<UILabel>();
		// Strings are looked up by id in the build's language; Mode_Blitz reads Blitz here.
		title.strIndex = CommonStringID.Mode_Blitz;
		StringLabelItem ok = Widget<StringLabelItem>("OK", menu);
		ok.label = ok.gameObject.AddComponent<UILabel>();
		// With usePivot set, the label takes pivot2 as its pivot.
		ok.usePivot = true;
		ok.pivot2 = UIWidget.Pivot.Left;
		StringButtonItem store = Widget<StringButtonItem>("Store", menu);
		store.useCommonString = true;
		store.uiButton = store.gameObject.AddComponent<UIButton>();
		store.itemName = Widget<UILabel>("Label", store.gameObject);
		SetPlatformSprite rate = Widget<SetPlatformSprite>("Rate", menu);
		// Only the Android sprite name is set, and the test expects it on the child Background
		// sprite.
		rate.sprite_Android = "btn_google_play";
		rate.gameObject.AddComponent<UIButton>();
		UISprite rateSprite = Widget<UISprite>("Background", rate.gameObject);
		menu.SetActive(true);
		Engine.Step();
		Assert.Equal("Blitz", title.label.text);
		Assert.Equal(("OK", UIWidget.Pivot.Left), (ok.label.text, ok.label.pivot));
		Assert.Equal("Store", store.itemName.text);
		Assert.Equal("btn_google_play", rateSprite.spriteName);
		// setEnabled(false) tints the label with labelColorDisable.
		store.setEnabled(false);
		Assert.Equal(store.labelColorDisable, store.itemName.color);
	}

	[Fact]
	public void ResizeHelpersFitWidgetsToTheScreen()
	{
		GameObject ui = new GameObject("UI");
		ui.SetActive(false);
		UIResetPositionWidth edge = Widget<UIResetPositionWidth>("Edge", ui);
		edge.relativeScale = 0.5f;
		UIResizeWidth band = Widget<UIResizeWidth>("Band", ui);
		UISprite bar = Widget<UISprite>("Bar", ui);
		bar.gameObject.AddComponent<UIWidgetResizeWidth>();
		UISprite frame = Widget<UISprite>("Frame", ui);
		UIWidgetRelativeResize fit = frame.gameObject.AddComponent<UIWidgetRelativeResize>();
		fit.relativeWidget = Widget<UISprite>("Content", ui);
		fit.relativeWidget.width = 200;
		fit.relativeWidget.height = 50;
		ui.SetActive(true);
		// autoResize is called directly after activation rather than waiting for a step.
		fit.autoResize();
		// Expected numbers: edge x 640 is relativeScale 0.5 of 1280; the band scale is 1280 × 640
		// / 720 ≈ 1137.78 to three places; the bar width 1137 is that value with the fraction
		// dropped; the frame is the 200×50 content plus 8 on each axis.
		Assert.Equal(640f, edge.transform.localPosition.x);
		Assert.Equal(1280f * 640f / 720f, band.transform.localScale.x, 3);
		Assert.Equal(1137, bar.width);
		Assert.Equal((208, 58), (frame.width, frame.height));
	}
}
