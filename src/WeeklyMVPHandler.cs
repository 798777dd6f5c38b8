/*
 * Runs the weekly top-player screen, with one tab per year counted from rank_Year and one score
 * table per tab. Opening the page or switching tabs calls reloadRankData. On a tab's first visit
 * it locks the tabs, queries that year, and passes the week-keyed table to setMVPList, which
 * builds one WeeklyMVPGroup per recent week. isInit, showLoadText and LoadTextStr cache each tab's
 * state for later visits. Update unlocks the tabs if loading runs too long, and Start separately
 * loads the signed-in player's own name, photo and medals.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;
using Prime31;

[Serializable]
public class WeeklyMVPHandler : MonoBehaviour {

	public UICamera main_Camera;
	public GameObject mainPanel;
	public GameObject weeklyMVPPanel;
	public TabHandler tabHandler;
	public UIGrid[] scoreTable;
	public UIPanel[] scorePanel;
	public GameObject[] scoreBoard;
	public GameObject weeklyMVPItem;
	public UILabel loadFailText;
	private bool[] showLoadText;
	private string[] LoadTextStr;
	
	public GameObject weeklyMVPHelp;
	public UILabel helpText;

	public UIButton buttonUserInfo;
	public UITexture playerPhoto;
	public UISprite photoLoading;
	public Texture2D defaultTexture;

	public GameObject weeklyMVPUserInfo;
	public UILabel weeklyMVPUserName;
	public UITexture weeklyMVPUserPhoto;
	public UILabel[] userMedals = new UILabel[3];

	public MVPMedalHandler mvpMedalHandler;

	/// <summary>
	/// Year of tab 0, so tab index i stands for year rank_Year + i.
	/// </summary>
	private int rank_Year = 2016;
	/// <summary>
	/// Most weeks shown; older weeks in the result are skipped.
	/// </summary>
	private int rank_week_count = 5;
	
	private bool[] isInit;
	private bool isLoadData = false;
	private bool isLoading = false;
	private float loadDataTimeout = 30.0f;
	private float loadDataTimePass = 0.0f;
	private bool refreshRank = false;
	private long leftTime = 0;

	public virtual IEnumerator Start()
	{
		helpText.pivot = UIWidget.Pivot.Top;
		helpText.text = LevelData.getString(151);
		helpText.pivot = UIWidget.Pivot.TopLeft;

		int thisYear = DateTime.Now.Year;
		tabHandler.setTabIndex(thisYear - rank_Year,false);

		// Passing false only toggles the panels; reloadRankData needs isInit, which OnClickOpen
		// allocates.
		OnClickTab(false);
		yield return StartCoroutine(setUserMVPMedal());
	}
	
	public virtual void OnClickOpen()
	{
		showPage(true);
		// The per-tab caches are sized by scoreTable, created once, and kept across openings.
		if(isInit == null)
		{
			isInit = new bool[scoreTable.Length];
			showLoadText = new bool[scoreTable.Length];
			LoadTextStr = new string[scoreTable.Length];
		}
		StartCoroutine(reloadRankData());
	}

	public virtual void OnClickTab()
	{
		OnClickTab(true);
	}

	public virtual void OnClickTab(bool reloadData)
	{
		// The tabs are locked while a query runs, so a click can't switch the table being filled.
		if(tabHandler.isLock())
			return;

		if(Debug.isDebugBuild)
			Debug.Log("WeeklyMVPHandler OnClickTab");

		for(int i=0;i<scoreTable.Length;i++)
		{
			scorePanel[i].enabled = tabHandler.getTabIndex() == i;
			scoreBoard[i].SetActive(tabHandler.getTabIndex() == i);
		}

		if(reloadData)
			StartCoroutine(reloadRankData());
	}
	
	public virtual void OnClickBack()
	{
		showPage(false);
	}

	public virtual void OnClickReload()
	{
		ConstInstance.PlaySound((int)SoundIdx.Button);
		// Clearing this tab's flag makes reloadRankData query again. refreshRank goes to the query
		// and is cleared when reloadRankData ends.
		isInit[tabHandler.getTabIndex()] = false;

		refreshRank = true;
		StartCoroutine(reloadRankData());
	}

	public virtual void OnClickHelp()
	{
		ConstInstance.PlaySound((int)SoundIdx.Button);

		// Disabling the UICamera stops input to the screen behind the popup until the close
		// handler turns it back on.
		main_Camera.enabled = false;
		weeklyMVPHelp.SetActive(true);
	}

	public virtual void OnHelpClose()
	{
		ConstInstance.PlaySound((int)SoundIdx.Button);

		main_Camera.enabled = true;
		weeklyMVPHelp.SetActive(false);
	}

	public virtual void OnClickUserInfo()
	{
		ConstInstance.PlaySound((int)SoundIdx.Button);

		main_Camera.enabled = false;
		weeklyMVPUserInfo.SetActive(true);
	}
	
	public virtual void OnUserInfoClose()
	{
		ConstInstance.PlaySound((int)SoundIdx.Button);

		main_Camera.enabled = true;
		weeklyMVPUserInfo.SetActive(false);
	}

	public virtual void OnClickMedalRank()
	{
		ConstInstance.PlaySound((int)SoundIdx.Button);

		main_Camera.enabled = false;
		StartCoroutine(mvpMedalHandler.showPage(true));
	}

	public virtual void OnMedalRankClose()
	{
		ConstInstance.PlaySound((int)SoundIdx.Button);

		main_Camera.enabled = true;
		StartCoroutine(mvpMedalHandler.showPage(false));
	}
	
	public virtual void showPage(bool isShow)
	{
		weeklyMVPPanel.SetActive(isShow);
		mainPanel.SetActive(!isShow);
	}
	
	public virtual IEnumerator reloadRankData()
	{
		// The first visit to a tab queries the server; later visits only restore the status text
		// that setMVPList saved.
		if(!isInit[tabHandler.getTabIndex()])
		{
			int tab = tabHandler.getTabIndex();
			isInit[tabHandler.getTabIndex()] = true;
			isLoading = true;
			loadDataTimePass = 0;
			
			yield return null;
			
			tabHandler.setLock(true);
			
			loadFailText.gameObject.SetActive(true);
			loadFailText.text = LevelData.getString(96);
			scorePanel[tabHandler.getTabIndex()].enabled = false;
			
			// The queried year is rank_Year plus the tab index, and the result is read from
			// ParseWeeklyMVP after the coroutine ends. A query that outlasts the timeout can end
			// after the player has moved to another tab; that tab is not filled with its year.
			yield return StartCoroutine(MyParseHandler.getInstance().queryMVPWeekly(rank_Year + tab,refreshRank));
			
			if(tab == tabHandler.getTabIndex())
				setMVPList(ParseWeeklyMVP.getWeeklyHashTable());
		}
		else
		{
			loadFailText.gameObject.SetActive(showLoadText[tabHandler.getTabIndex()]);
			loadFailText.text = LoadTextStr[tabHandler.getTabIndex()];
		}
		refreshRank = false;
	}

	public virtual void resetLoading()
	{
		isLoading = false;
		tabHandler.setLock(false);
	}
	
	public virtual void Update()
	{
		if(isLoading)
		{
			loadDataTimePass += Time.deltaTime;
			
			// After 30 s the tabs unlock and string 108 is shown. isInit stays true, so the tab
			// won't query again until reloaded.
			if(loadDataTimePass >= loadDataTimeout)
			{
				resetLoading();
				loadFailText.text = LevelData.getString(108);
			}
		}
	}

	public virtual void setMVPList(Hashtable ht)
	{
		destroyChildren(scoreTable[tabHandler.getTabIndex()].transform);

		GameObject newRecord = null;
		WeeklyMVPGroup scoreRecord = null;
		int j = 0;
		// Sorted ascending, so the newest week comes last.
		ArrayList keyList = new ArrayList(ht.Keys);
		keyList.Sort();

		foreach( int h in keyList)
		{
			if(Debug.isDebugBuild)
			{
				Debug.Log("WeeklyMVP week=" + h);
			}
			// Skips the oldest weeks until rank_week_count remain: with 8 weeks and a count of 5,
			// j = 0–2 are skipped.
			if(keyList.Count - j > rank_week_count)
			{
				j++;
				continue;
			}
			List<ParseMVPUserInfo> infoList = ht[h] as List<ParseMVPUserInfo>;

			newRecord = UnityEngine.Object.Instantiate(weeklyMVPItem.gameObject) as GameObject;
			newRecord.SetActive(true);
			// 99 - j drops as weeks get newer, so sorting by name puts the newest first; j = 7 and
			// week 12 give Week_92-12.
			newRecord.name = "Week_" + string.Format("{0:00}",99 - j) + "-" + string.Format("{0:00}",h);
			newRecord.transform.parent = scoreTable[tabHandler.getTabIndex()].transform;
			newRecord.transform.localScale = Vector3.one;
			
			scoreRecord = newRecord.GetComponent(typeof(WeeklyMVPGroup)) as WeeklyMVPGroup;

			scoreRecord.setGroupColor(tabHandler.TabFrameInColor[tabHandler.getTabIndex()],tabHandler.TabLabelFocusColor[tabHandler.getTabIndex()]);

			bool lastWeek = j == keyList.Count - 1;

			// getWeekDate runs before the leftTime argument is read, so the newest week gets its
			// fresh countdown; other weeks ignore the value.
			scoreRecord.setWeek(h,lastWeek,getWeekDate(rank_Year + tabHandler.getTabIndex(),h,lastWeek),leftTime);

			foreach(ParseMVPUserInfo obj in infoList)
			{
				if(Debug.isDebugBuild)
				{
					Debug.Log(obj.toString());
				}
				scoreRecord.setMVPInfo(obj);
			}
			j++;
		}
		
		// j also counts skipped weeks, so it is zero only when the table had no weeks.
		loadFailText.gameObject.SetActive(j == 0);
		if(j == 0)
			loadFailText.text = LevelData.getString(98);

		showLoadText[tabHandler.getTabIndex()] = j == 0;
		LoadTextStr[tabHandler.getTabIndex()] = loadFailText.text;

		scorePanel[tabHandler.getTabIndex()].enabled = true;
		
		scoreTable[tabHandler.getTabIndex()].repositionNow = true;
		
		isLoadData = true;
		isLoading = false;
		tabHandler.setLock(false);
	}
	
	public virtual void destroyChildren(Transform transform)
	{
		for(int i=0;i<transform.childCount;i++)
		{
			// Destroy takes effect at the end of the frame, so childCount and the child indexes
			// stay stable during this loop.
			UnityEngine.Object.Destroy(transform.GetChild(i).gameObject);
		}
	}

	public virtual string getWeekDate(int year, int week, bool lastWeek)
	{
		// Week 1 starts on the Sunday on or before January 1 (Sunday is 0). If January 1 is a
		// Wednesday, t = 3 and week 2 runs from 4 to 10 days after it.
		DateTime dt = new DateTime(year,1,1);
		int t = (int)dt.DayOfWeek;
		DateTime s = dt.AddDays((week - 1) * 7 - t);
		DateTime e = s.AddDays(6);

		if(lastWeek)
		{
			if(Debug.isDebugBuild)
				Debug.Log("Now =" + DateTime.UtcNow);
			if(Debug.isDebugBuild)
				Debug.Log("WeekDateEnd =" + e.AddDays(1));
			// Ticks from now until the day after the week ends, where the countdown reaches zero.
			leftTime = e.AddDays(1).Subtract(DateTime.UtcNow).Ticks;
			if(Debug.isDebugBuild)
				Debug.Log("leftTime =" + leftTime);
		}

		return " (" + s.Month + "/" + s.Day + " - " + e.Month + "/" + e.Day + ")";
	}

	public virtual IEnumerator setUserMVPMedal()
	{
		String medalUserID = null;
		// string.Empty (nobody signed in) skips the lookup below.
		if(ConstInstance.useGPGS)
		{
			if(PlayGameServices.isSignedIn())
			{
				medalUserID = PlayGameServices.getLocalPlayerInfo().playerId;
				if(PlayGameServices.debugLog || Debug.isDebugBuild)
					Debug.Log("MVPMedal playerId : "+medalUserID);
				buttonUserInfo.gameObject.SetActive(true);
			}
			else
			{
				medalUserID = string.Empty;
				buttonUserInfo.gameObject.SetActive(false);
			}
		}
		else if(ConstInstance.useAmazonIAP)
		{
			medalUserID = ConstInstance.playerId ?? string.Empty;
			buttonUserInfo.gameObject.SetActive(ConstInstance.playerId != null);
		}
		else
		{
			medalUserID = string.Empty;
			buttonUserInfo.gameObject.SetActive(false);
		}
			
		if(medalUserID != string.Empty)
		{
			if(Debug.isDebugBuild)
				Debug.Log("查詢玩家資訊");
			yield return StartCoroutine(MyParseHandler.getInstance().queryUserInfo(medalUserID,refreshRank));

			String avatarUrl = ParseUserInfo.getInstance().getAvatarUrl();
			if(avatarUrl != string.Empty)
			{
				if(Debug.isDebugBuild)
					Debug.Log("載入玩家頭像");

				if(photoLoading != null)
					photoLoading.gameObject.SetActive(true);
				WWW www = new WWW( avatarUrl );
				Texture2D texture = null;
				yield return www;

				if ( !string.IsNullOrEmpty( www.error ) )
				{
					if( PlayGameServices.debugLog )
						Debug.Log(www.error);
				}
				else if( (texture = www.texture) != null )
				{
					playerPhoto.mainTexture = texture;
					weeklyMVPUserPhoto.mainTexture = texture;
				}
			}

			if(photoLoading != null)
				photoLoading.gameObject.SetActive(false);
			weeklyMVPUserName.text = ParseUserInfo.getInstance().getName();

			if(Debug.isDebugBuild)
				Debug.Log("設定玩家 MVP\u3000勳章數");

			int[] medals = ParseUserInfo.getInstance().getMVPMedals();
			for(int i = 0;i<userMedals.Length;i++)
			{
				// Each label reads medals[i], so medals needs at least userMedals.Length entries.
				userMedals[i].text = string.Empty + medals[i];
			}
		}
	}
}
