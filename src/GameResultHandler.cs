using UnityEngine;

/// <summary>
/// The level's result page: the run's kills, hits, head shots, accuracy, money and its main value (the
/// survival time, or the Expert score, counted up by startAniScore), and a new best. It keeps the result
/// (play count, best value, money, mission progress) and opens the popups that are due: the unlock
/// popups for the stages the run opened, one after another (each one, when closed, asks for the next),
/// the rating prompt, the trial weapons' offer (it clears isShowTrialPop once answered) and, in Expert,
/// the score breakdown before the count-up (it clears isShowExperpPop). Its buttons go back to the level
/// select or play the stage again.
/// </summary>
[System.Serializable]
public class GameResultHandler : MonoBehaviour
{
	public GameObject resultPanel;
	public UILabel killLabel;
	public UILabel hitLabel;
	public UILabel headShotLabel;
	public UILabel accuracyLabel;
	public UILabel valueLabel;
	public UILabel moneyLabel;
	public GameObject newHighScore;
	public GameUnlockHandler gameUnlockHandler;
	public GameTrialHandler gameTrialHandler;
	public ExpertScoreHandler expertScoreHandler;
	public GameObject ratingPanel;
	public UILabel ratingInfo;
	public string storeURL = "YOUR_STORE_URL";
	/// <summary>
	/// The rating prompt comes every this many levels played, until the player rates the game.
	/// </summary>
	public int ratingPlayCount = 3;
	public float aniScoreTime = 1f;
	[HideInInspector]
	public bool isShowTrialPop;
	[HideInInspector]
	public bool isShowExperpPop;
	[HideInInspector]
	public bool isShowRatingPop;
	/// <summary>
	/// The stage each mode newly opened (ConstInstance.updateLevelProgress), -1 for none.
	/// </summary>
	public int[] unlockPop = { -1, -1, -1, -1 };

	private int[] results = new int[11];
	private bool isAniScore;
	private float aniScoreTimePass;

	public virtual void showGameResult(bool isShow)
	{
		NGUITools.SetActive(resultPanel, isShow);
	}

	/// <summary>
	/// results as PlayerInfo.getResult gives them, [8] set by the level. The run counts as a play of
	/// the stage, its value as the stage's best when higher, its money is paid and its mission progress
	/// (with a survival time) goes to the missions, as the missions page takes it; then the stages the
	/// missions opened are looked up and the data saved.
	/// </summary>
	public virtual void updateResults(int[] results, bool isFail)
	{
		this.results = results;
		killLabel.text = "" + results[2];
		hitLabel.text = "" + results[1];
		headShotLabel.text = "" + results[3];
		accuracyLabel.text = (results[4] == 0 ? 0 : results[1] * 100 / results[4]) + "%";
		moneyLabel.text = "" + results[5];
		valueLabel.text = ConstInstance.getBestScoreString(0);
		int[] stage = ConstInstance.SubLevelData[(int)ConstInstance.gameMode][ConstInstance.mainLevelSelectIndex];
		stage[1]++;
		bool isNewBest = results[8] > stage[2];
		if (isNewBest)
			stage[2] = results[8];
		newHighScore.SetActive(isNewBest);
		ConstInstance.updatePlayerCash(results[5]);
		if (ConstInstance.gameMode == GameMode.Endless || ConstInstance.gameMode == GameMode.Defense)
			ConstInstance.missionEventAct[MissionData.LEVEL_M_EVENT_SURVIVE_TIME] = Mathf.Max(ConstInstance.missionEventAct[MissionData.LEVEL_M_EVENT_SURVIVE_TIME], results[8] / 1000);
		ConstInstance.setMissionEventData(MissionData.checkMissionEventCompleted(MissionData.updateMissionEvent(ConstInstance.getMissionEventData()), ConstInstance.missionEventAct));
		ConstInstance.storeData(StoreDataType.MissionEvent, true);
		unlockPop = ConstInstance.updateLevelProgress();
		ConstInstance.writeFile(isNewBest);
		if (ConstInstance.gameMode == GameMode.Expert && expertScoreHandler != null)
		{
			PlayerInfo info = ConstInstance.getPlayerInfo();
			int[] bestCombo = { info.bestHitCombo, info.bestHeadShotCombo, info.bestKillCombo, info.bestTNTKillCombo, info.bestKeepCombo };
			expertScoreHandler.setDisplayData(gameObject, OptionMode.GamePage, results, info.cumulativeScore, bestCombo, bestCombo);
			expertScoreHandler.showPage(true);
			isShowExperpPop = true;
		}
		else
			startAniScore();
	}

	/// <summary>
	/// Counts the run's value up from zero on its label, in real time (the level is paused).
	/// </summary>
	public virtual void startAniScore()
	{
		isAniScore = true;
		aniScoreTimePass = 0f;
	}

	public virtual void Update()
	{
		if (!isAniScore)
			return;
		aniScoreTimePass += Time.unscaledDeltaTime;
		float t = Mathf.Min(1f, aniScoreTimePass / aniScoreTime);
		valueLabel.text = ConstInstance.getBestScoreString(Mathf.RoundToInt(results[8] * t));
		isAniScore = t < 1f;
	}

	public virtual void checkUnlockPopUp()
	{
		for (int i = 0; i < unlockPop.Length; i++)
		{
			if (unlockPop[i] != -1)
			{
				gameUnlockHandler.setDisplayData(gameObject, OptionMode.GamePage, i, unlockPop[i]);
				gameUnlockHandler.showPage(true);
				unlockPop[i] = -1;
				return;
			}
		}
	}

	/// <summary>
	/// Due every ratingPlayCount levels played in all, until the player has rated the game.
	/// </summary>
	public virtual void checkRatingPopUp()
	{
		int plays = 0;
		foreach (int[][] mode in ConstInstance.SubLevelData)
			foreach (int[] stage in mode)
				plays += stage[1];
		if (ConstInstance.getPlayerInfo().isRated || plays % ratingPlayCount != 0)
			return;
		ratingInfo.text = LevelData.getRewardString();
		NGUITools.SetActive(ratingPanel, true);
		isShowRatingPop = true;
	}

	/// <summary>
	/// Rating the game opens its store page and pays the rating reward; it also counts for the rating
	/// mission.
	/// </summary>
	public virtual void OnButtonRate(GameObject go)
	{
		FlurryUtil.FlurryRating(true);
		ConstInstance.getPlayerInfo().isRated = true;
		ConstInstance.missionEventAct[MissionData.LEVEL_M_EVENT_GAME_RATING]++;
		ConstInstance.updatePlayerCoin(LevelData.RatingReward);
		ConstInstance.writeFile();
		Application.OpenURL(storeURL);
		closeRating();
	}

	public virtual void OnButtonRateLater(GameObject go)
	{
		FlurryUtil.FlurryRating(false);
		closeRating();
	}

	void closeRating()
	{
		ConstInstance.PlaySound((int)SoundIdx.Button);
		NGUITools.SetActive(ratingPanel, false);
		isShowRatingPop = false;
	}

	/// <summary>
	/// The weapons tried in this run are offered in the store.
	/// </summary>
	public virtual void checkTrialPopUp()
	{
		if (System.Array.TrueForAll(ConstInstance.trialEquipmentIndex, i => i == -1))
			return;
		gameTrialHandler.setDisplayData(gameObject, OptionMode.GamePage);
		gameTrialHandler.showPage(true);
		isShowTrialPop = true;
	}

	public virtual void OnButtonBack(GameObject go) { leave("GameLevelSelect"); }
	public virtual void OnButtonRetry(GameObject go) { leave(LevelResourceLoader.getLevelName()); }

	/// <summary>
	/// Not while a popup is open. The level left the time stopped; the fade needs it running.
	/// </summary>
	void leave(string level)
	{
		if (isShowTrialPop || isShowExperpPop || isShowRatingPop)
			return;
		ConstInstance.PlaySound((int)SoundIdx.Button);
		Time.timeScale = 1f;
		ConstInstance.instance.levelLoadFade.FadeAndLoadLevel(level);
	}
}
