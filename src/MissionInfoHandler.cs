/*
 * Drives the mission page. On Start it fills the fixed labels and refreshes the mission list held
 * by ConstInstance, first with updateMissionEvent and then with checkMissionEventCompleted, before
 * showing it. Later enables only rebuild the rows, each a MissionInfoItem filled from the matching
 * mission entry. Claiming an award credits coin or cash, marks the mission awarded, reruns the
 * same two-step refresh, redraws the page and may open one unlock popup. A claim sets a flag so
 * that mission data is saved once, when the object is destroyed.
 */
using UnityEngine;

/// <summary>
/// Mission info handler. to handle mission info page.
/// 顯示任務的頁面
///關卡頁-> 任務資訊
/// </summary>
[System.Serializable]
public class MissionInfoHandler : MonoBehaviour {
	/// <summary>
	/// The mission info item.目前最三個任務
	/// </summary>
	public MissionInfoItem[] missionInfoItem;
	public UILabel timeText;
	public UILabel timeValue;
	public UILabel evaluationText;
	public UILabel evaluationValue;
	public UILabel levelText;
	public UILabel levelValue;
	public UILabel finishText;
	public GameObject tabNumberObj;
	public UILabel tabNumberText;
	/// <summary>
	/// OnEnable runs before Start on first activation, so this flag stops rows being built before
	/// Start has refreshed the mission data.
	/// </summary>
	bool isFirstRun = true;
	[HideInInspector]
	public bool isShowUnlockPop=false;
	/// <summary>
	/// Filled by updateLevelProgress, where -1 means no unlock for that slot; only slots 0 to 2 are
	/// read.
	/// </summary>
	int[] unlockPop = {-1,-1,-1,-1};
	public GameUnlockHandler gameUnlockHandler;
	/// <summary>
	/// Set only by a claim, so a page that is closed without claiming anything stores and writes
	/// nothing in OnDestroy.
	/// </summary>
	bool isWriteFile = false;
	public virtual void OnEnable () {
		if(isFirstRun == false){
			initMissionItem();
		}
		return;
	}

	public virtual void OnDestroy () {
		if(isWriteFile){
			if(Debug.isDebugBuild) Debug.Log("MissionInfoHandler OnDestroy ()");
			ConstInstance.storeData(StoreDataType.MissionEvent,true);
			ConstInstance.writeFile(true);
		}
	}


	public virtual void Start () {
		// Blitz mode labels the time with string 141, and every other mode uses string 55.
		timeText.text = LevelData.getString(ConstInstance.gameMode==GameMode.Blitz?141:55);//C_LEVEL_TIME
		levelText.text = LevelData.getString(81);//C_LEVEL_MAX_NUMBER
		evaluationText.text = LevelData.getString(54);//C_LEVEL_EVALUATION

		// Update runs before the completion check, and each result is stored back into
		// ConstInstance; the same pair follows every change on this page.
		ConstInstance.setMissionEventData(MissionData.updateMissionEvent(ConstInstance.getMissionEventData()));
		ConstInstance.setMissionEventData(MissionData.checkMissionEventCompleted(ConstInstance.getMissionEventData(),ConstInstance.missionEventAct));
		setShowPage(true);
		// Cleared only after the first setShowPage, so every later OnEnable rebuilds the rows.
		isFirstRun = false;
		timeValue.text = (ConstInstance.getBestScoreString());
		// If the third value of the current level's sub data is 0, the text is "---"; otherwise
		// the star level offsets string 57, so star level 2 gives string 59.
		evaluationValue.text = ConstInstance.SubLevelData[(int)ConstInstance.gameMode][ConstInstance.mainLevelSelectIndex][2]==0?"---":LevelData.getString(57+ConstInstance.getStarLevel());//C_STAR_D ,C_S
		levelValue.text = ""+LevelData.getLevelDataPassValue1();//C_PASS_VALUE1
	}

	public virtual void Update () {
	}

	public virtual void setShowPage(bool isShow){
		if(!isShow) return;
		initMissionItem();
		updateFinishText();
	}
	/// <summary>
	/// Updates the finsh text.更新任務的完成的數量
	/// </summary>
	public virtual void updateFinishText(){
		int total_mission = ConstInstance.getMissionEventDataLength();
		int total_finish = ConstInstance.getMissionEventDataFinishAmount();
		// The finish count and badge are updated only when the tab label is assigned; the badge
		// shows the number of unclaimed awards and hides at 0.
		if(tabNumberText){
			int total_award = ConstInstance.getMissionEventDataAwardAmount();
			finishText.text = LevelData.getString(82)+total_finish+" / "+total_mission;//C_MISSION_COMPLETED
			if(total_award>0){
				tabNumberObj.SetActive(true);
				tabNumberText.text = ""+total_award;
			}else{
				tabNumberObj.SetActive(false);
			}
		}
	}
	/// <summary>
	/// 任務條件文字，顯示目前有幾個任務
	/// Inits the mission item.
	/// </summary>
	public virtual void initMissionItem(){
		MissionEvent[] MissionEvent_arr = ConstInstance.getMissionEventData();
		// Rows beyond the mission count are hidden and missions beyond the row count are not
		// shown. For example, with 3 rows and 2 missions, rows 0 and 1 are filled and row 2 is
		// hidden.
		for(int i=0;i<missionInfoItem.Length;i++){
			if(i < MissionEvent_arr.Length){
				missionInfoItem[i].gameObject.SetActive(true);
				missionInfoItem[i].setProfile(MissionEvent_arr[i]);
			}else{
				missionInfoItem[i].gameObject.SetActive(false);
			}
		}
	}
	/// <summary>
	/// Ons the button award received.領取任務的獎勵
	/// </summary>
	/// <param name="game_object">Game object.</param>
	/// <param name="btn_go">Button go.</param>
	public virtual void OnButtonAwardReceived(GameObject game_object,GameObject btn_go) {
		ConstInstance.PlaySound((int)SoundIdx.Button2);

		MissionInfoItem missionInfo = null;
		if(Debug.isDebugBuild) Debug.Log("MissionInfoHandler OnButtonAwardReceived()");
		missionInfo = game_object.GetComponent(typeof(MissionInfoItem)) as MissionInfoItem;
		// Diamond rewards go to the coin total and any other kind goes to cash; the amount is read
		// before missionEventAward changes the mission.
		if(missionInfo.awardKind == MissionData.MISSION_REWARD_DIAMOND){
			ConstInstance.updatePlayerCoin(missionInfo.getAwardValue());
			TopUIHandler.instance.updateCoin();
		}else{
			ConstInstance.updatePlayerCash(missionInfo.getAwardValue());
			TopUIHandler.instance.updateCash();
		}

		ConstInstance.missionEventAward(missionInfo.getMissionDataIndex());
		ConstInstance.setMissionEventData(MissionData.updateMissionEvent(ConstInstance.getMissionEventData()));
		ConstInstance.setMissionEventData(MissionData.checkMissionEventCompleted(ConstInstance.getMissionEventData(),ConstInstance.missionEventAct));

		UIButton _button = btn_go.GetComponent<UIButton>();
		// The pressed button is reset to Normal before the redraw below reconfigures the row.
		_button.SetState(UIButtonColor.State.Normal,true);
		setShowPage(true);
		isWriteFile = true;

		//for Game Unlock Pop
		unlockPop = ConstInstance.updateLevelProgress();
		// Only the first slot with an unlock opens a popup, and that entry is reset to -1.
		for(int i=0;i<3;i++){
			if(unlockPop[i]!=-1){
				gameUnlockHandler.setDisplayData(this.gameObject,OptionMode.GameInfoPage,i,unlockPop[i]);
				gameUnlockHandler.showPage(true);
				unlockPop[i] = -1;
				break;
			}
		}
	}

	public virtual void OnGUI(){
		if(!ConstInstance.DebugMode) return;
		int i = 0;

		float _offsetX = 5,_offsetY=5;
		// In debug mode the button is 160 by 60 when either screen side is at least 960, otherwise
		// 80 by 30.
		float _w = Screen.width>=960 || Screen.height>=960
			?160:80;
		float _h = Screen.width>=960 || Screen.height>=960
			?60:30;
		_offsetX=25;
		_offsetY = 60;
		// The button sits at (25, 60).
		if (GUI.Button(new Rect(_offsetX, _offsetY, _w, _h),"條件達成")) {
			MissionEvent[] MissionEvent_arr = ConstInstance.getMissionEventData();
			// Sets every mission's number to 1000 and calls setAward on the three listed event
			// types while eventState is below 2, then runs the normal refresh and redraw.
			for(i=0;i<MissionEvent_arr.Length;i++){
				MissionEvent_arr[i].number = 1000;				
				if(MissionEvent_arr[i].eventID == MissionData.LEVEL_M_EVENT_BUY_WEAPON && MissionEvent_arr[i].eventState<2 ||
				   MissionEvent_arr[i].eventID == MissionData.LEVEL_M_EVENT_SURVIVE_TIME && MissionEvent_arr[i].eventState<2||
				   MissionEvent_arr[i].eventID == MissionData.LEVEL_M_EVENT_SURVIVE_LESS_TIME && MissionEvent_arr[i].eventState<2){
					MissionEvent_arr[i].setAward();
				}
			}
			ConstInstance.setMissionEventData(MissionEvent_arr);
			ConstInstance.setMissionEventData(MissionData.updateMissionEvent(ConstInstance.getMissionEventData()));
			ConstInstance.setMissionEventData(MissionData.checkMissionEventCompleted(ConstInstance.getMissionEventData(),ConstInstance.missionEventAct));
			setShowPage(true);
		}
	}
}
