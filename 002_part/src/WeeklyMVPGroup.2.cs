using UnityEngine;
using System;

[System.Serializable]
public class WeeklyMVPGroup : MonoBehaviour
{
    public UISprite frame;
    public UILabel[] uiLable;
	public UILabel weekLabel;
	
    public WeeklyMVPInfo[] weeklyMVPInfo0;
    public WeeklyMVPInfo[] weeklyMVPInfo1;
    public WeeklyMVPInfo[] weeklyMVPInfo2;
    WeeklyMVPInfo[][] weeklyMVPMode;
	
	bool currentWeek;
	string weekLabelText;
	long weekLeftTime;
	TimeSpan leftTimeSpan;

    void Awake()
    {
        weeklyMVPMode = new WeeklyMVPInfo[][] { weeklyMVPInfo0, weeklyMVPInfo1, weeklyMVPInfo2 };
    }
    void Update()
    {
        if (currentWeek && leftTimeSpan != null)
        {
            // Time.deltaTime is in seconds and a TimeSpan tick is 100 ns, so 1 s is 10,000,000
            // ticks.
            leftTimeSpan = leftTimeSpan.Subtract( new TimeSpan((long)(Time.deltaTime * 10000000) ));
            updateWeekLabel();
        }

    }
    public void setGroupColor(Color frameColor, Color textColor)
    {
        frame.color = frameColor;
        for (int i = 0; i < uiLable.Length; i++)
            uiLable[i].color = textColor;
    }
	
	/// <summary>
	/// Only the group with lastWeek set counts down; leftTime is in ticks and is ignored unless it
	/// is positive.
	/// </summary>
	public void setWeek(int week, bool lastWeek, string weekDate, long leftTime)
	{
		currentWeek = lastWeek;
		weekLabelText = LevelData.getString(148).Replace("##1", "" + week) + weekDate;
		weekLeftTime = leftTime;
		if(currentWeek && weekLeftTime > 0)
		{
			leftTimeSpan = new TimeSpan(weekLeftTime);
			if (Debug.isDebugBuild) Debug.Log("leftTimeSpan =" + leftTimeSpan.ToString());
		}
		updateWeekLabel();
	}
	
	public void updateWeekLabel()
	{
		 // Example: 2 days 3 h 4 min 5 s fills string 155 as "2d:03h:04m:05s".
		 weekLabel.text = weekLabelText + (currentWeek && weekLeftTime > 0 ? 
		 	LevelData.getString(155).Replace("##1", 
		 		leftTimeSpan.Days.ToString("#0d") + ":" 
               + leftTimeSpan.Hours.ToString("00h") + ":" 
               + leftTimeSpan.Minutes.ToString("00m") + ":" 
               + leftTimeSpan.Seconds.ToString("00s")): string.Empty);
	}
	
    public void setMVPInfo(ParseMVPUserInfo obj)
    {
        int gameMode = obj.gameMode;
        int rank = obj.rank - 1;
        // rank is 1-based in the data; ranks or modes beyond the three slot arrays are skipped.
        if (gameMode < weeklyMVPMode.Length && rank < weeklyMVPMode[gameMode].Length)
        {
            weeklyMVPMode[gameMode][rank].gameObject.SetActive(true);
            weeklyMVPMode[gameMode][rank].setInfo(obj);
        }
    }
}
