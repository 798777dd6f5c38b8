/*
 * Shows one week's block of top players: a frame, a title with the date range, and three game-mode
 * arrays of rows. setWeek builds the title once and seeds the countdown for the newest week.
 * Update shrinks the countdown every frame and redraws the title, and setMVPInfo fills the row
 * chosen by game mode and rank.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;

[Serializable]
public class WeeklyMVPGroup : MonoBehaviour {

	public UISprite frame;
	public UILabel[] uiLable;
	public UILabel weekLabel;
	public WeeklyMVPInfo[] weeklyMVPInfo0;
	public WeeklyMVPInfo[] weeklyMVPInfo1;
	public WeeklyMVPInfo[] weeklyMVPInfo2;

	private WeeklyMVPInfo[][] weeklyMVPMode;
	private bool currentWeek = false;
	private String weekLabelText;
	private long weekLeftTime;
	private TimeSpan leftTimeSpan;

	public WeeklyMVPGroup()
	{
		weeklyMVPMode = new WeeklyMVPInfo[][] {weeklyMVPInfo0,weeklyMVPInfo1,weeklyMVPInfo2};
	}

	public virtual void Awake()
	{
		weeklyMVPMode = new WeeklyMVPInfo[][] {weeklyMVPInfo0,weeklyMVPInfo1,weeklyMVPInfo2};
	}

	public virtual void Update()
	{
		if(currentWeek)
		{
			// A TimeSpan tick is 100 ns, so seconds × 10,000,000 gives ticks; a 0.5 s frame
			// removes 5,000,000 ticks. The countdown stops at zero when the week ends.
			leftTimeSpan = leftTimeSpan.Subtract(new TimeSpan((long)(Time.deltaTime * 10000000)));
			if(leftTimeSpan < TimeSpan.Zero)
				leftTimeSpan = TimeSpan.Zero;
			updateWeekLabel();
		}
	}

	public virtual void setGroupColor(Color frameColor, Color textColor)
	{
		frame.color = frameColor;
		for(int i=0;i<uiLable.Length;i++)
			uiLable[i].color = textColor;
	}

	public virtual void setWeek(int week, bool lastWeek, String weekDate, long leftTime)
	{
		currentWeek = lastWeek;
		// Replaces "##1" in string 148 with the week number, then appends the caller's date range.
		weekLabelText = LevelData.getString(148).Replace("##1",string.Empty + week) + weekDate;
		weekLeftTime = leftTime;

		if(currentWeek && weekLeftTime > 0)
		{
			leftTimeSpan = new TimeSpan(weekLeftTime);
			if(Debug.isDebugBuild)
				Debug.Log("leftTimeSpan =" + leftTimeSpan.ToString());
		}

		updateWeekLabel();
	}

	public virtual void updateWeekLabel()
	{
		// The letters in these formats print literally, so 2 days 5 h 7 min 9 s becomes
		// 2d:05h:07m:09s inside string 155.
		weekLabel.text = weekLabelText + (currentWeek && weekLeftTime > 0 ? LevelData.getString(155).Replace("##1",leftTimeSpan.Days.ToString("#0d") + ":" + leftTimeSpan.Hours.ToString("00h") + ":" + leftTimeSpan.Minutes.ToString("00m") + ":" + leftTimeSpan.Seconds.ToString("00s")) : string.Empty);
	}

	public virtual void setMVPInfo(ParseMVPUserInfo obj)
	{
		int gm = obj.gameMode;
		// Rank 1 maps to row 0, and game modes or rows past the ends of the arrays are ignored.
		int r = obj.rank - 1;
		if(gm < weeklyMVPMode.Length)
		{
			if(r < weeklyMVPMode[gm].Length)
			{
				weeklyMVPMode[gm][r].gameObject.SetActive(true);
				weeklyMVPMode[gm][r].setInfo(obj);
			}
		}
	}
}
