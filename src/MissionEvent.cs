/*
 * One mission slot whose integer fields round-trip through a six-element array in the order index,
 * eventID, eventState, rewardKind, number, nowLV. eventState moves from 0 (needs init) to 1
 * (active), 2 (award ready), 3 (awarded, may change) and 4 (hidden). number is held as an
 * anti-cheat obscured int.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;

[Serializable]
public class MissionEvent {
	public int index;
	public int eventID;
	public int eventState;
	public int rewardKind;
	public ObscuredInt number;
	public int nowLV;

	public MissionEvent(int[] _data) {
		SetByIntAry(_data);
	}
	
	public MissionEvent(int _idx, int _event_id, int _state, int _reward, int _num, int _lv) {
		index 		= _idx;
		eventID 	= _event_id;
		eventState 	= _state;
		rewardKind 	= _reward;
		number 		= _num;
		nowLV		= _lv;
	}
	public MissionEvent(int _idx, int _event_id, int _state, int _reward, int _num) {
		index 		= _idx;
		eventID 	= _event_id;
		eventState 	= _state;
		rewardKind 	= _reward;
		number 		= _num;
		nowLV		= 0;
	}

	public virtual void setMissionEvent(int _idx, int _event_id, int _reward)
	{
		index 		= _idx;
		eventID 	= _event_id;
		eventState 	= 0;
		rewardKind 	= _reward;
		number 		= 0;
		nowLV		= 0;
	}


	public virtual bool getHasMissionEvent()
	{
		// An index of -1 means the slot holds no mission.
		return (index == -1)?false:true;
	}
	
	public virtual bool needInit()
	{
		return (eventState == 0) ? true : false; 
	}
	
	public virtual void init()
	{
		eventState = 1;
	}
	
	public virtual bool initEventID(int _stage)
	{
		bool is_init = false;
		// An eventID of 255 asks for a new event from the stage's mission data, resetting
		// progress.
		if(eventID == 255){
			eventID 	= MissionData.getMissionDataEventID(_stage, index);
			eventState 	= 0;
			number 		= 0;
			nowLV		= 0;
			
			is_init 	= true;
		}
			
		return is_init; 
	}
	
	public virtual bool getCanChangeEvent()
	{
		return (eventState >= 3) ? true : false; 
	}
	
	public virtual bool getIsHide()
	{
		return (eventState == 4) ? true : false; 
	}
	
	public virtual bool checkAward()
	{
		return (eventState== 2) ? true : false; 
	}

	
	public virtual void setAward()
	{
		eventState = 2;
	}
	
	public virtual void award()
	{
		// Keeps a hidden state of 4 and counts the level up on every call.
		if(eventState < 3)
			eventState = 3;
		nowLV++;
	}
	
	public virtual void hide()	{
		eventState = 4;
	}
	
  	public virtual int getNowLV()
	{
		return nowLV;
	}
	
	// 直接取處理過的獎勵編號
	public virtual void setRewardKind(int _kind)
	{
		rewardKind = _kind;
		eventState = 1;
		// Progress restarts only for missions checked on stage.
		if(MissionData.getMissionDataCheckID(index) == MissionData.MISSION_CHECK_ONSTAGE)
			number = 0;
	}
	public virtual int[] ToIntAry() {
		return new int[] {index, eventID, eventState, rewardKind, number.GetValue(), nowLV};
	}
	
	public virtual void SetByIntAry(int[] _int) {
		index 		= _int[0];
		eventID 	= _int[1];
		eventState 	= _int[2];
		rewardKind 	= _int[3];
		number 		= (ObscuredInt)_int[4];
		nowLV 		= _int[5];		
	}

}
