using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class WeeklyMVPHandler : MonoBehaviour
{
            static private bool isInit = false;

        public UICamera main_Camera;
        public GameObject mainPanel;
        public GameObject weeklyMVPPanel;
        public TabHandler tabHandler;
        public UIGrid scoreTable;
        public GameObject weeklyMVPItem;
        public UILabel loadFailText;
        public GameObject weeklyMVPHelp;
        public UILabel helpText;
        
        bool isLoadData = false;
        bool isLoading = false;
        float loadDataTimeout = 30f;
        float loadDataTimePass = 0f;
        long leftTime;

    void Start()
    {
 		
 		helpText.pivot = UIWidget.Pivot.Bottom;
 		helpText.text = LevelData.getString(151);
 		helpText.pivot = UIWidget.Pivot.Top;

    }
    public void OnClickOpen()
    {
        showPage(true);
        StartCoroutine(reloadRankData());


    }
    public void OnClickBack()
    {
        showPage(false);
    }
    public void OnClickReload()
    {
        ConstInstance.PlaySound(0);
        isInit = false;
        StartCoroutine(reloadRankData());
    }
    public void OnClickHelp()
    {
    	ConstInstance.PlaySound(0);
        main_Camera.enabled = false;
        weeklyMVPHelp.SetActive(true);
    }
    public void OnHelpClose()
    {
        ConstInstance.PlaySound(0);
        main_Camera.enabled = true;
        weeklyMVPHelp.SetActive(false);
    }

    public void showPage(bool isShow)
    {

        weeklyMVPPanel.SetActive(isShow);
        mainPanel.SetActive(!isShow);
    }

    /// <summary>
    /// Queries the backend only when isInit is false; otherwise it rebuilds the list from the table
    /// already held. isInit is static, so the cache is shared by every handler, and only Reload
    /// clears it.
    /// </summary>
    public IEnumerator reloadRankData()
    {
        if (!isInit)
        {
            isInit = true;
            isLoading = true;
            loadDataTimePass = 0;
            loadFailText.gameObject.SetActive(true);
            loadFailText.text = LevelData.getString(96);
            // The season year is 2015 plus the tab index, so tab 0 is 2015.
            yield return StartCoroutine(MyParseHandler.getInstance().queryWeeklyMVP(2015 + tabHandler.getTabIndex()));
        }
        // Runs even after a failed or timed-out query, drawing whatever the table holds.
        setMVPList(ParseWeeklyMVP.getHashTable());
    }
    public void resetLoading()
    {
        isLoading = false;
    }
    void Update()
    {
        // The timeout only changes the message; the query coroutine keeps running.
        if (isLoading)
        {
            loadDataTimePass += Time.deltaTime;
            if (loadDataTimePass >= loadDataTimeout)
            {
                resetLoading();
                loadFailText.text = LevelData.getString(108);
            }
        }

    }

    public void setMVPList(Hashtable ht)
    {
        destroyChildren(scoreTable.transform);
        GameObject weeklyMVPSet = null;
        WeeklyMVPGroup weeklyMVP = null;
        int count = 0;

        ArrayList getList = new ArrayList(ht.Keys);
        int outWeek =0;
        foreach (int week in getList)
        {
            if (Debug.isDebugBuild)
            {
                Debug.Log("WeeklyMVP week=" + week);
            }

            List<ParseMVPUserInfo> jsonRankData = ht[week] as List<ParseMVPUserInfo>;
            weeklyMVPSet = Instantiate(weeklyMVPItem.gameObject) as GameObject;
            weeklyMVPSet.SetActive(true);
            // Names count down from 99 so that sorting by name puts newer entries first, e.g. the
            // first entry for week 7 is "Week_99-07".
            weeklyMVPSet.name = "Week_" + String.Format("{0:00}", 99 - count) + "-" + String.Format("{0:00}", week);
            weeklyMVPSet.transform.parent = scoreTable.transform;
            weeklyMVPSet.transform.localScale = Vector3.one;
            
            weeklyMVP = weeklyMVPSet.GetComponent(typeof(WeeklyMVPGroup)) as WeeklyMVPGroup;
            weeklyMVP.setGroupColor(tabHandler.TabFrameInColor[tabHandler.getTabIndex()], tabHandler.TabLabelFocusColor[tabHandler.getTabIndex()]);
			// The last key is treated as the current week, so key order decides which group counts
			// down.
			bool isLastWeek = count == getList.Count - 1;
			// getWeekDate sets leftTime for the last week, and this call evaluates it before
			// setWeek reads leftTime.
			weeklyMVP.setWeek(week, isLastWeek, getWeekDate(2015 + tabHandler.getTabIndex(), week, isLastWeek), leftTime);

            foreach (ParseMVPUserInfo obj in jsonRankData)
            {
                outWeek = obj.week;
                if (Debug.isDebugBuild)
                {
                    Debug.Log("Week=" + obj.week + ", mode=" + obj.gameMode + ", platform=" + obj.platform + ", rank=" + obj.rank
                   + ",name=" + obj.name + ", mvpScore=" + obj.mvpScore + ", totalScore=" + obj.totalScore);
                }
                //設定每週前三名
                weeklyMVP.setMVPInfo(obj);
            }
            
            count++;
        }

        // With no weeks at all, the loading text stays visible and becomes the empty message.
        loadFailText.gameObject.SetActive(count == 0);
        if (count == 0) loadFailText.text = LevelData.getString(98);
        scoreTable.repositionNow = true;
        isLoadData = true;
        isLoading = false;
    }

    public void destroyChildren(Transform transform)
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            // Destroy is deferred to the end of the frame, so childCount does not shrink during
            // the loop.
            Destroy(transform.GetChild(i).gameObject);
        }
    }
    
    /// <summary>
    /// Weeks start on Sunday: week 1 begins on the Sunday on or before Jan 1. For 2015, Jan 1 is a
    /// Thursday (offset 4), so week 1 runs 12/28 to 1/3.
    /// </summary>
    public string getWeekDate(int year, int week, bool lastWeek)
    {
        DateTime jan1 = new DateTime(year, 1, 1);
        int daysOffset = (int)jan1.DayOfWeek;

       DateTime weekDateBegin = jan1.AddDays((week - 1) * 7 - daysOffset);
       DateTime weekDateEnd = weekDateBegin.AddDays(6);
       if(lastWeek)
       {
       		if (Debug.isDebugBuild)Debug.Log("Now =" + DateTime.UtcNow);
       		if (Debug.isDebugBuild)Debug.Log("WeekDateEnd =" + weekDateEnd.AddDays(1));
       		// The time left runs until the midnight after the week's Saturday, measured against
       		// UTC now, and can be negative once that moment has passed.
       		leftTime = weekDateEnd.AddDays(1).Subtract(DateTime.UtcNow).Ticks;
       		if (Debug.isDebugBuild)Debug.Log("leftTime =" + leftTime);
       }
       return " (" + weekDateBegin.Month + "/" + weekDateBegin.Day + " - " + weekDateEnd.Month + "/" +  weekDateEnd.Day + ")";
    }
}
