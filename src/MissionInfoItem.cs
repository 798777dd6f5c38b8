/*
 * Shows one mission row. setProfile copies the event's index, reward kind and level, builds the
 * description from the mission tables, and draws the stars. It also sets the reward button to one
 * of three states: hidden reward, claimable, or waiting. getAwardValue later works only from the
 * stored index, level and kind, so the handler can credit the reward without the event.
 */
using UnityEngine;

/// <summary>
/// Mission info item.一個一個的任務資料呈現，在層訓派呈現
/// 關卡-> 任務資訊
/// </summary>

[System.Serializable]
public class MissionInfoItem : MonoBehaviour {
	public UILabel missionInfoText;
	public UILabel missionValua;
	public UISprite[] starIcon;
	public UISprite rewardBtnIcon;
	public UISprite rewardIcon;
	public Color rewardValuaColor;
	public UILabel rewardValua;
	public int itemIndex;
	public int eventId;
	string targetcolorHex = "";
	string valuecolorHex = "0000CC";
	public int awardKind=0;
	public int lvMax = 3;
	public int lv = 0;
	/// <summary>
	/// Holds the last amount returned by getAwardValue.
	/// </summary>
	public int coin = 0;
	string [] starSpriteName={"icon_star_dark","icon_star"};
	/// <summary>
	/// The first pair is for cash and the second for diamonds; entries 1 and 3 are used when the
	/// reward is claimable, entries 0 and 2 otherwise.
	/// </summary>
	string [] rewardSpriteName={"icon_cash_w","icon_cash_y","icon_coin_w","icon_coin_y"};
	/// <summary>
	/// Entry 0 marks a waiting reward, entry 1 a claimable one, and entry 2 is used when
	/// getCanChangeEvent is true.
	/// </summary>
	string [] btnSpriteName={"frame_t01","frame_t02","frame_t03"};

	public virtual void Start () {
	}

	/// <summary>
	/// Sets the profile.
	/// </summary>
	/// <param name="mission_event">Mission event.</param>
	public virtual void setProfile(MissionEvent mission_event){
		itemIndex = mission_event.index;
		eventId = mission_event.eventID;
		this.name = "MissionInfo"+itemIndex;

		lvMax = MissionData.getMissionDataEventLVMax(itemIndex);
		lv = mission_event.getNowLV();
		int value1 = MissionData.getMissionDataParameter1(itemIndex);
		// Clamps the level to the last table entry: with lvMax 3 and lv 3, the second parameter is
		// read at level 2.
		int value2 = MissionData.getMissionDataParameter2(itemIndex,lv<lvMax?lv:lvMax-1);
		string format_text_1 ="";
		string format_text_2 ="";
		format_text_1 = value1 +"";
		format_text_2 = value2+"";

		missionInfoText.text = MissionData.getMissionDataTextInfo(MissionData.getMissionDataTextID(itemIndex),format_text_1,targetcolorHex,format_text_2 , valuecolorHex);
		// These event types hide the progress label; other types show the event's number.
		if(eventId==MissionData.LEVEL_M_EVENT_GAME_RATING ||eventId==MissionData.LEVEL_M_EVENT_BUY_WEAPON||eventId==MissionData.LEVEL_M_EVENT_SURVIVE_TIME||eventId==MissionData.LEVEL_M_EVENT_WEAPON_STRENGTH||eventId==MissionData.LEVEL_M_EVENT_SURVIVE_LESS_TIME){
			missionValua.enabled = false;
		}else{
			missionValua.enabled = true;
			if(eventId==MissionData.LEVEL_M_EVENT_SURVIVE_TIME||eventId==MissionData.LEVEL_M_EVENT_SURVIVE_LESS_TIME)
				missionValua.text = ""+ConstInstance.getBestScoreString((int)mission_event.number);
			else
				missionValua.text = ""+mission_event.number;			
		}
		// Shows lvMax stars and hides the rest, with the first nowLV lit; for example, lvMax 3 and
		// nowLV 1 give one lit star and two dark ones.
		for(int i=0;i<starIcon.Length;i++){
			if(i < lvMax){
				starIcon[i].gameObject.SetActive(true);
				if(i<mission_event.nowLV){
					starIcon[i].spriteName = starSpriteName[1];
				}else{
					starIcon[i].spriteName = starSpriteName[0];}
			}else{
				starIcon[i].gameObject.SetActive(false);
			}
		}
		awardKind =  mission_event.rewardKind;
		// When true, the reward icon and amount are hidden, and the button uses the third frame
		// with its collider off so it cannot be pressed.
		if(mission_event.getCanChangeEvent()){
			rewardIcon.gameObject.SetActive(false);
			rewardValua.gameObject.SetActive(false);
			rewardBtnIcon.spriteName = btnSpriteName[2];
			rewardBtnIcon.gameObject.collider.enabled = false; 

		}else{
			bool isArchieved = false;
			rewardIcon.gameObject.SetActive(true);
			rewardValua.gameObject.SetActive(true);
			// Only a true checkAward turns the collider on, so the button can be clicked only when
			// an award is ready.
			if(mission_event.checkAward()){
				rewardBtnIcon.gameObject.collider.enabled = true; 
				rewardBtnIcon.spriteName = btnSpriteName[1];
				isArchieved = true;
			}else{
				rewardBtnIcon.spriteName = btnSpriteName[0];
				rewardBtnIcon.gameObject.collider.enabled = false; 
			}
			if(isArchieved){
				rewardValua.effectStyle = UILabel.Effect.Outline;
				rewardValua.effectColor = rewardValuaColor;
			}else{
				rewardValua.effectStyle = UILabel.Effect.None;
				rewardValua.effectColor = Color.white;
			}
			if(mission_event.rewardKind == MissionData.MISSION_REWARD_DIAMOND){
				rewardIcon.spriteName = rewardSpriteName[isArchieved?3:2];
				// The amount is read at lv without the clamp used for the second parameter above.
				rewardValua.text = ""+MissionData.getMissionDataDiamond(itemIndex,lv);
			}else{
				rewardIcon.spriteName = rewardSpriteName[isArchieved?1:0];
				rewardValua.text = ""+MissionData.getMissionDataGameCash(itemIndex,lv);
			}
		}
	}

	public virtual int getMissionDataIndex(){
		return itemIndex;
	}
	/// <summary>
	/// Gets the award value.
	/// </summary>
	/// <returns>The award value.</returns>
	public virtual int getAwardValue(){
		int value = 0;
		// Any kind other than cash is paid as diamonds, matching how the handler credits coin for
		// diamonds.
		if(awardKind==MissionData.MISSION_REWARD_CASH){
			value = MissionData.getMissionDataGameCash(itemIndex,lv);
		}else{
			value = MissionData.getMissionDataDiamond(itemIndex,lv);
		}
		coin = value;
		return value;
	}
}
