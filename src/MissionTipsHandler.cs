using UnityEngine;

/// <summary>
/// The mission tips dialog shown before a level (a field of the level control): the map, the stage's
/// best and the missions in progress, while the level loads. Once the level is ready (setContinue) a
/// blinking continue label asks for a tap on its button, which closes the dialog; the level control
/// waits for isShow to fall.
/// </summary>
[System.Serializable]
public class MissionTipsHandler : MonoBehaviour
{
	public GameObject tipsPanel;
	public UILabel mapLabel;
	public UILabel bestLabel;
	public UILabel[] missionLabels = new UILabel[0];
	public UILabel continueLabel;
	public float continueFlashTime = 0.5f;
	[HideInInspector]
	public bool isShow;

	private bool canContinue;
	private float continuePassTime;

	public virtual void showMissionTips(bool isShow)
	{
		this.isShow = isShow;
		NGUITools.SetActive(tipsPanel, isShow);
		if (!isShow)
			return;
		canContinue = false;
		continueLabel.gameObject.SetActive(false);
		mapLabel.text = LevelResourceLoader.getLevelMapName() + " " + (ConstInstance.mainLevelSelectIndex + 1);
		int best = ConstInstance.SubLevelData[(int)ConstInstance.gameMode][ConstInstance.mainLevelSelectIndex][2];
		bestLabel.text = best == 0 ? "---" : ConstInstance.getBestScoreString(best);
		// The missions under way, one a label, as the missions page words them.
		int row = 0;
		foreach (MissionEvent e in ConstInstance.getMissionEventData())
		{
			if (row >= missionLabels.Length || !e.getHasMissionEvent() || e.eventState != 1)
				continue;
			int lv = Mathf.Min(e.getNowLV(), MissionData.getMissionDataEventLVMax(e.index) - 1);
			missionLabels[row++].text = MissionData.getMissionDataTextInfo(MissionData.getMissionDataTextID(e.index),
				"" + MissionData.getMissionDataParameter1(e.index), "", "" + MissionData.getMissionDataParameter2(e.index, lv), "0000CC");
		}
		for (int i = 0; i < missionLabels.Length; i++)
			missionLabels[i].gameObject.SetActive(i < row);
	}

	/// <summary>
	/// The level is ready: a tap may close the dialog now.
	/// </summary>
	public virtual void setContinue()
	{
		canContinue = true;
		continuePassTime = 0f;
		continueLabel.gameObject.SetActive(true);
	}

	public virtual void Update()
	{
		if (!isShow || !canContinue)
			return;
		continuePassTime += Time.unscaledDeltaTime;
		if (continuePassTime >= continueFlashTime)
		{
			continueLabel.gameObject.SetActive(!continueLabel.gameObject.activeSelf);
			continuePassTime = 0f;
		}
	}

	public virtual void OnButtonContinue(GameObject go)
	{
		if (!isShow || !canContinue)
			return;
		ConstInstance.PlaySound((int)SoundIdx.Button);
		showMissionTips(false);
	}
}
