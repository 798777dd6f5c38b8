using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Online: the weekly MVP board, the medal page, the cloud profile and the Google+ friend list.</summary>
public class OnlineTests : GameTest
{
	/// <summary>The board has a tab a year from 2016; the current year's tab is the last.</summary>
	readonly int thisTab = DateTime.Now.Year - 2016;

	/// <summary>
	/// Each test starts from BootState.
	/// </summary>
	public OnlineTests() { BootState(); }

	public override void Dispose()
	{
		// Clears what the weekly board test sets before the base cleanup runs.
		ConstInstance.useAmazonIAP = false;
		ConstInstance.playerId = null;
		base.Dispose();
	}

	/// <summary>A button under target that sends function(button) to it when clicked.</summary>
	static GameObject Button(string name, Component target, string function) => Button(name, target.gameObject, target.gameObject, function);

	/// <summary>
	/// count labels named name0, name1 and so on under parent.
	/// </summary>
	static UILabel[] Labels(string name, GameObject parent, int count) => Enumerable.Range(0, count).Select(i => Widget<UILabel>(name + i, parent)).ToArray();

	/// <summary>
	/// Keys sit at even positions and values at odd ones; a repeated key keeps the later value.
	/// </summary>
	static Dictionary<string, object> Row(params object[] pairs)
	{
		Dictionary<string, object> row = new Dictionary<string, object>();
		for (int i = 0; i < pairs.Length; i += 2)
			row[(string)pairs[i]] = pairs[i + 1];
		return row;
	}

	/// <summary>A PNG header of a square picture on disk, as a file:// URL.</summary>
	string Photo(string name, int size)
	{
		// 24 bytes: a fixed header copied to the start, then the size byte written at offsets 19
		// and 23; tests expect the texture loaded from it to have that width.
		byte[] png = new byte[24];
		new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10, 0, 0, 0, 13, (byte)'I', (byte)'H', (byte)'D', (byte)'R' }.CopyTo(png, 0);
		png[19] = png[23] = (byte)size;
		// CreateDirectory does nothing if dataDir already exists.
		Directory.CreateDirectory(dataDir);
		File.WriteAllBytes(Path.Combine(dataDir, name), png);
		return "file://" + Path.Combine(dataDir, name);
	}

	/// <summary>
	/// One WeeklyMVP row for the current year, with platform 1, shown as apple_logo in the board
	/// test, and totalScore three times the mvp score.
	/// </summary>
	void Week(int week, int mode, int rank, string name, int score) =>
		LeaderboardServer.AddRow("WeeklyMVP", Row("year", DateTime.Now.Year, "week", week, "gameMode", mode, "rank", rank, "name", name, "platform", 1, "mvpScore", score, "totalScore", score * 3));

	/// <summary>
	/// Rows start inactive; the board turns on only those it fills, as the hidden Blitz rank-1 row
	/// shows.
	/// </summary>
	WeeklyMVPInfo MVPRow(string name, GameObject group)
	{
		WeeklyMVPInfo row = Widget<WeeklyMVPInfo>(name, group);
		row.platform = Widget<UISprite>("Logo", row.gameObject);
		row.playerName = Widget<UILabel>("Name", row.gameObject);
		row.playerScore = Widget<UILabel>("Score", row.gameObject);
		row.gameObject.SetActive(false);
		return row;
	}

	/// <summary>The weekly MVP page as its scene holds it: a tab, board and score table a year, a week block template
	/// with two rows a mode, and the player's own info.</summary>
	WeeklyMVPHandler Board()
	{
		GameObject root = new GameObject("WeeklyMVP");
		root.SetActive(false);
		WeeklyMVPHandler board = root.AddComponent<WeeklyMVPHandler>();
		board.main_Camera = Widget<UICamera>("Camera", root);
		board.mainPanel = Child("MainPanel", root);
		board.weeklyMVPPanel = Child("MVPPanel", root);
		board.tabHandler = Widget<TabHandler>("Tabs", board.weeklyMVPPanel);
		// One tab per year up to now, with the current year last: if thisTab is 9 there are 10
		// tabs, indexes 0 to 9.
		int tabs = thisTab + 1;
		board.tabHandler.Tabs = Enumerable.Range(0, tabs).Select(i => Button("Tab" + i, board.tabHandler, "OnClick")).ToArray();
		board.tabHandler.TabFrameInColor = Enumerable.Repeat(Color.red, tabs).ToArray();
		board.tabHandler.TabLabelFocusColor = Enumerable.Repeat(Color.yellow, tabs).ToArray();
		// Tab clicks are also sent to the board root, so WeeklyMVPHandler can fill the chosen
		// year.
		board.tabHandler.eventReceiver = root;
		board.scoreBoard = Enumerable.Range(0, tabs).Select(i => Child("Board" + i, board.weeklyMVPPanel)).ToArray();
		board.scorePanel = board.scoreBoard.Select(b => b.AddComponent<UIPanel>()).ToArray();
		board.scoreTable = board.scoreBoard.Select(b => Widget<UIGrid>("Table", b)).ToArray();
		GameObject item = Child("WeekItem", root);
		WeeklyMVPGroup group = item.AddComponent<WeeklyMVPGroup>();
		group.frame = Widget<UISprite>("Frame", item);
		group.uiLable = Labels("Title", item, 1);
		group.weekLabel = group.uiLable[0];
		group.weeklyMVPInfo0 = new[] { MVPRow("Endless1", item), MVPRow("Endless2", item) };
		group.weeklyMVPInfo1 = new[] { MVPRow("Blitz1", item), MVPRow("Blitz2", item) };
		group.weeklyMVPInfo2 = new[] { MVPRow("Defense1", item), MVPRow("Defense2", item) };
		// The week block is a hidden template the board copies into a year's table.
		item.SetActive(false);
		board.weeklyMVPItem = item;
		board.loadFailText = Widget<UILabel>("LoadFail", board.weeklyMVPPanel);
		board.weeklyMVPHelp = Child("Help", root);
		board.helpText = Widget<UILabel>("HelpText", board.weeklyMVPHelp);
		board.buttonUserInfo = Widget<UIButton>("UserInfoButton", board.weeklyMVPPanel);
		board.playerPhoto = Widget<UITexture>("Photo", board.buttonUserInfo.gameObject);
		board.weeklyMVPUserInfo = Child("UserInfo", root);
		board.weeklyMVPUserName = Widget<UILabel>("Name", board.weeklyMVPUserInfo);
		board.weeklyMVPUserPhoto = Widget<UITexture>("Photo", board.weeklyMVPUserInfo);
		board.userMedals = Labels("Medal", board.weeklyMVPUserInfo, 3);
		root.SetActive(true);
		return board;
	}

	/// <summary>
	/// Week blocks in a year's table, sorted by name: week 2 is named Week_98-02 and week 1
	/// Week_99-01, so sorting by name puts the newest week first.
	/// </summary>
	static WeeklyMVPGroup[] Weeks(WeeklyMVPHandler board, int tab) =>
		board.scoreTable[tab].transform.Cast<Transform>().Select(t => t.GetComponent<WeeklyMVPGroup>()).OrderBy(g => g.name).ToArray();

	[Fact]
	public void TheWeeklyBoardListsEachWeeksPlayersByModeAndRankAndShowsThePlayersOwnInfo()
	{
		// The store flag and player id p1 let the board find the player's UserInfo row; Dispose
		// clears both.
		ConstInstance.useAmazonIAP = true;
		ConstInstance.playerId = "p1";
		LeaderboardServer.AddRow("UserInfo", Row("playerId", "p1", "name", "Me", "avatarUrl", Photo("me.png", 96), "mvp1", 2, "mvp2", 0, "mvp3", 5));
		Week(1, 0, 1, "Ann", 900);
		Week(2, 0, 1, "Bob", 1200);
		Week(2, 1, 2, "Cid", 700);
		WeeklyMVPHandler board = Board();
		Engine.Step();
		Engine.Step();
		// The board opens on the current year's tab with its panel enabled; the 96-pixel avatar
		// fills both photo textures, and mvp1 to mvp3 become the medal labels.
		Assert.Equal(thisTab, board.tabHandler.getTabIndex());
		Assert.True(board.scoreBoard[thisTab].activeSelf && board.scorePanel[thisTab].enabled);
		Assert.Equal("Me", board.weeklyMVPUserName.text);
		Assert.Equal(new[] { 96, 96 }, new[] { board.playerPhoto.mainTexture.width, board.weeklyMVPUserPhoto.mainTexture.width });
		Assert.Equal(new[] { "2", "0", "5" }, board.userMedals.Select(l => l.text));

		// OnClickOpen hides the main panel and fills this year's table.
		Click(Button("Open", board, "OnClickOpen"));
		Engine.Run(0.2f);
		Assert.False(board.mainPanel.activeSelf);
		WeeklyMVPGroup[] weeks = Weeks(board, thisTab);
		Assert.Equal(new[] { "Week_98-02", "Week_99-01" }, weeks.Select(w => w.name));
		Assert.StartsWith("Week 2  (", weeks[0].weekLabel.text);
		Assert.Equal(Color.red, weeks[0].frame.color);
		// A block lists modes 0 to 2 in weeklyMVPInfo0 to weeklyMVPInfo2 and ranks by index, so
		// Cid, rank 2 in mode 1, lands at weeklyMVPInfo1[1] while the rank-1 row stays hidden.
		Assert.Equal(new[] { "Bob", "1200", "apple_logo" }, new[] { weeks[0].weeklyMVPInfo0[0].playerName.text, weeks[0].weeklyMVPInfo0[0].playerScore.text, weeks[0].weeklyMVPInfo0[0].platform.spriteName });
		Assert.Equal("Cid", weeks[0].weeklyMVPInfo1[1].playerName.text);
		Assert.False(weeks[0].weeklyMVPInfo1[0].gameObject.activeSelf);
		Assert.Equal("Ann", weeks[1].weeklyMVPInfo0[0].playerName.text);
		// A full answer leaves the fail text hidden and the tabs unlocked.
		Assert.False(board.loadFailText.gameObject.activeSelf || board.tabHandler.isLock());
	}
	[Fact]
	public void WithNoServerAnswerTheBoardShowsTheLoadFailedTextAfterItsTimeoutAndALaterAnswerFillsTheNewestFiveWeeks()
	{
		WeeklyMVPHandler board = Board();
		Engine.Step();
		Click(Button("Open", board, "OnClickOpen"));
		// While waiting the text reads Loading and the tabs are locked; after 30 more seconds the
		// failure text shows and the tabs unlock.
		Engine.Run(1f);
		Assert.Equal("-- Loading --", board.loadFailText.text);
		Assert.True(board.tabHandler.isLock());
		Engine.Run(30f);
		Assert.Equal("-- Unable to get data --", board.loadFailText.text);
		Assert.False(board.tabHandler.isLock());
		Assert.Empty(Weeks(board, thisTab));

		// Seven weeks arrive after the timeout; 5 more seconds let the late answer fill the table,
		// keeping only weeks 7 down to 3, newest first.
		for (int week = 1; week <= 7; week++)
			Week(week, 2, 1, "P" + week, week * 100);
		Engine.Run(5f);
		Assert.Equal(new[] { "Week_93-07", "Week_94-06", "Week_95-05", "Week_96-04", "Week_97-03" }, Weeks(board, thisTab).Select(w => w.name));
		Assert.Equal("P7", Weeks(board, thisTab)[0].weeklyMVPInfo2[0].playerName.text);
		Assert.False(board.loadFailText.gameObject.activeSelf);
	}

	[Fact]
	public void AnotherYearsTabListsThatYearInItsOwnTableAndAVisitedTabIsNotAskedAgain()
	{
		Week(1, 0, 1, "Now", 500);
		// Last year's row, week 50, shows only in that year's table once its tab is clicked.
		LeaderboardServer.AddRow("WeeklyMVP", Row("year", DateTime.Now.Year - 1, "week", 50, "gameMode", 0, "rank", 1, "name", "Then", "mvpScore", 800));
		WeeklyMVPHandler board = Board();
		Engine.Step();
		Click(Button("Open", board, "OnClickOpen"));
		Engine.Run(0.2f);
		WeeklyMVPGroup now = Weeks(board, thisTab).Single();

		Click(board.tabHandler.Tabs[thisTab - 1]);
		Engine.Run(0.2f);
		Assert.True(board.scoreBoard[thisTab - 1].activeSelf);
		Assert.False(board.scoreBoard[thisTab].activeSelf);
		Assert.Equal("Then", Weeks(board, thisTab - 1)[0].weeklyMVPInfo0[0].playerName.text);

		Click(board.tabHandler.Tabs[thisTab]);
		Engine.Run(0.2f);
		// Back on this year's tab the same block object remains, so that table was not rebuilt
		// from a new request.
		Assert.Same(now, Weeks(board, thisTab).Single());
		Assert.Equal("Now", now.weeklyMVPInfo0[0].playerName.text);
		Assert.False(board.loadFailText.gameObject.activeSelf);
	}

	/// <summary>
	/// Medal page with a hidden row template; rows are named Rank plus a two-digit rank.
	/// </summary>
	MVPMedalHandler MedalPage(GameObject parent)
	{
		MVPMedalHandler page = Widget<MVPMedalHandler>("MedalRank", parent);
		page.MVPMedalPanel = Child("Panel", page.gameObject);
		page.gridTable = Widget<UIGrid>("Grid", page.MVPMedalPanel);
		page.loadFailText = Widget<UILabel>("LoadFail", page.MVPMedalPanel);
		GameObject item = Child("MedalItem", page.gameObject);
		MVPMedalInfo row = item.AddComponent<MVPMedalInfo>();
		row.InfoBG = Widget<UISprite>("Frame", item);
		row.platform = Widget<UISprite>("Logo", item);
		row.playerRank = Widget<UILabel>("Rank", item);
		row.playerName = Widget<UILabel>("Name", item);
		row.playerPhoto = Widget<UITexture>("Photo", item);
		row.medalCount = Labels("Count", item, 3);
		row.medalX = Labels("X", item, 3);
		row.defaultTexture = new Texture2D(4, 4);
		item.SetActive(false);
		page.MVPMedalItem = item;
		return page;
	}

	[Fact]
	public void TheMedalPageListsTheHoldersByRankWithTheirMedalsAndPlatformLogos()
	{
		// A 48-pixel picture saved as ann_s48.png beside the listed 96-pixel one; the row is
		// expected to show the 48-pixel file.
		Photo("ann_s48.png", 48);
		LeaderboardServer.AddRow("MVPMedal", Row("playerId", "a", "rank", 1, "name", "Ann", "platform", 0, "avatarUrl", Photo("ann_s96.png", 96), "mvp1", 3, "mvp2", 1, "mvp3", 0));
		LeaderboardServer.AddRow("MVPMedal", Row("playerId", "b", "rank", 2, "name", "Bob", "platform", 1, "mvp1", 2, "mvp2", 2, "mvp3", 1));
		LeaderboardServer.AddRow("MVPMedal", Row("playerId", "c", "rank", 12, "name", "Cid", "platform", 2, "mvp1", 0, "mvp2", 1, "mvp3", 4));
		WeeklyMVPHandler board = Board();
		board.mvpMedalHandler = MedalPage(board.weeklyMVPPanel);
		Engine.Step();
		Click(Button("MedalRank", board, "OnClickMedalRank"));
		Engine.Run(0.2f);

		// Opening the medal page disables the main camera.
		Assert.False(board.main_Camera.enabled);
		MVPMedalInfo[] rows = board.mvpMedalHandler.gridTable.GetComponentsInChildren<MVPMedalInfo>().OrderBy(r => r.name).ToArray();
		Assert.Equal(new[] { "Rank01", "Rank02", "Rank12" }, rows.Select(r => r.name));
		Assert.Equal(new[] { "1", "2", "12" }, rows.Select(r => r.playerRank.text));
		// Rank 1 and 2 get their own frames and rank 12 gets frame_rank4; platform values 0, 1 and
		// 2 give the three logo sprites shown.
		Assert.Equal(new[] { "frame_rank1", "frame_rank2", "frame_rank4" }, rows.Select(r => r.InfoBG.spriteName));
		Assert.Equal(new[] { "android_logo", "apple_logo", "amazon_logo" }, rows.Select(r => r.platform.spriteName));
		Assert.Equal(new[] { "0", "1", "4" }, rows[2].medalCount.Select(l => l.text));
		Assert.Equal("Ann", rows[0].playerName.text);
		Assert.Equal(48, rows[0].playerPhoto.mainTexture.width);
		// Bob has no avatarUrl, so his row keeps defaultTexture.
		Assert.Same(rows[1].defaultTexture, rows[1].playerPhoto.mainTexture);
		Assert.False(board.mvpMedalHandler.loadFailText.gameObject.activeSelf);
	}

	[Fact]
	public void TheCloudProfilePutsThePlayersRecordTogetherAndReadsItBack()
	{
		ConstInstance.playerInfo.cash = 33000;
		ConstInstance.playerInfo.coin = 375;
		ConstInstance.StoreItemData[0][1][1] = 1;
		ConstInstance.StoreItemData[3][1][1] = 1;
		// writeFile(true) saves the state toProfileString reads; the result joins the given time,
		// cash, coin, then 2, 3 and 1 with bars.
		ConstInstance.writeFile(true);
		string profile = CloudProfile.toProfileString("1416338185");
		Assert.Equal("1416338185|33000|375|2|3|1", profile);

		GameObject slot = new GameObject("Slot");
		CloudProfile row = slot.AddComponent<CloudProfile>();
		row.label = Widget<UILabel>("Label", slot);
		row.time = Widget<UILabel>("Time", slot);
		row.cash = Widget<UILabel>("Cash", slot);
		row.coin = Widget<UILabel>("Coin", slot);
		row.character = Widget<UILabel>("Character", slot);
		row.gun = Widget<UILabel>("Gun", slot);
		string[] fields = CloudProfile.parseProfileString(profile);
		// Fields after the time are parsed as ints and passed in order to setData; the label text
		// gains " (v1)".
		int[] v = fields.Skip(1).Select(int.Parse).ToArray();
		row.setData("Cloud", fields[(int)Cloud_Data_Column.Time], v[0], v[1], v[2], v[3], v[4]);
		Assert.Equal(new[] { "Cloud (v1)", "1416338185", "33000", "375", "2", "3" }, new[] { row.label, row.time, row.cash, row.coin, row.character, row.gun }.Select(l => l.text));
	}

	[Fact]
	public void TheGooglePlusFriendListFillsARowForEachFriend()
	{
		GameObject list = new GameObject("Friends");
		MyGooglePlusEventListener listener = list.AddComponent<MyGooglePlusEventListener>();
		listener.friendTable = Widget<UITable>("Table", list);
		GameObject item = Child("FriendItem", list);
		FriendInfo template = item.AddComponent<FriendInfo>();
		template.friendName = Widget<UILabel>("Name", item);
		template.friendPhoto = Widget<UITexture>("Photo", item);
		template.defaultTexture = new Texture2D(4, 4);
		item.SetActive(false);
		listener.friendItem = item;
		string photo = Photo("dan.png", 50);

		// Three entries: the one without playerId gets no row, Dan's local file loads at 50
		// pixels, and Eve's remote URL leaves defaultTexture in place.
		listener.LoadPeopleSuccessEvent("{\"nextPageToken\":\"A1\",\"friendInfo\":[{\"playerId\":\"1\",\"name\":\"Dan\",\"avatarUrl\":\"" + photo + "\"},"
			+ "{\"name\":\"Nobody\"},{\"playerId\":\"2\",\"name\":\"Eve\",\"avatarUrl\":\"https://avatars.example/eve.jpg\"}]}");
		Engine.Run(0.1f);
		FriendInfo[] rows = listener.friendTable.GetComponentsInChildren<FriendInfo>();
		// Rows are named Friend_ with a three-digit index that counts only added friends.
		Assert.Equal(new[] { "Friend_000", "Friend_001" }, rows.Select(r => r.name));
		Assert.Equal(new[] { "Dan", "Eve" }, rows.Select(r => r.friendName.text));
		Assert.Equal(50, rows[0].friendPhoto.mainTexture.width);
		Assert.Same(rows[1].defaultTexture, rows[1].friendPhoto.mainTexture);

		Vector3 first = rows[0].transform.localPosition;
		// A second answer replaces the list: in the same frame the new row sits where the first
		// one was, and after a step only Fay remains.
		listener.LoadPeopleSuccessEvent("{\"friendInfo\":[{\"playerId\":\"3\",\"name\":\"Fay\"}]}");
		Assert.Equal(first, listener.friendTable.GetComponentsInChildren<FriendInfo>().Last().transform.localPosition);
		Engine.Step();
		Assert.Equal(new[] { "Fay" }, listener.friendTable.GetComponentsInChildren<FriendInfo>().Select(r => r.friendName.text));
	}
}
