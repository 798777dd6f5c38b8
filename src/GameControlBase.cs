/*
 * Base controller that derived game modes build on: it holds the status constants, references to
 * the pause, result, tips and help handlers, and default hooks that do nothing or return false or
 * 0 until overridden. It owns pausing through Time.timeScale, raises a pause menu when the
 * application is paused, spawns the stage banner at a dummy transform while pausing aim, and
 * flashes a hurt mask. gameStatus starts at the load state, and isShowMissionTip compares it
 * against the tips state.
 */
using UnityEngine;
using Paladin.Util;

[System.Serializable]
public class GameControlBase : MonoBehaviour {

    //獨有的static 變數為參考用
    [System.NonSerialized()] protected static int GAME_STATUS_LOAD = 1;
    [System.NonSerialized()] protected static int GAME_STATUS_SHOW_MISSION_TIPS = 2;
    [System.NonSerialized()] protected static int GAME_STATUS_SHOW_HELP = 3;
    [System.NonSerialized()] protected static int GAME_STATUS_INIT = 4;
    [System.NonSerialized()] protected static int GAME_STATUS_RUN = 5;
    [System.NonSerialized()] protected static int GAME_STATUS_GAMEOVER = 6;
    [System.NonSerialized()] protected static int GAME_STATUS_RESULT = 7;
    [System.NonSerialized()] protected static int GAME_STATUS_PAUSE = 8;
    [System.NonSerialized()] protected static int GAME_STATUS_LOAD_DEAD = 9;
    //teaching mode
    [System.NonSerialized()] protected static int GAME_STATUS_SHOW_GAMEITEM;
    [System.NonSerialized()] protected static int GAME_STATUS_SLOWMOTION = 10;
	public virtual void Awake(){
		
		teachingStep = 19;
		
        playerModel = gameObject;
        
		// Integer math gives width*10/height, e.g. 1920x1280 yields 15 and 1024x768 yields 13, so
		// only ratios from 1.5 up to just under 1.6 get field of view 28.
		if(!ScreenParameter.getUsePScene() && Mathf.RoundToInt(Screen.width * 10/ Screen.height) == 15)
    		Camera.main.fieldOfView = 28; 
	}
	protected bool isPause; //協程暫停會動到 timeScale
	[HideInInspector]
	public int teachingStep=19;
	
	public UIPanel gamePanel;
	public GamePauseHandler gamePauseHandler;
	public GameResultHandler gameResultHandler;
	public MissionTipsHandler missionTipsHandler;
	public GameHelpHandler helpHandler;
	
	protected bool isDelayPause;
	
	protected bool isGameOver;

	protected GameObject playerModel;
	protected ModelPlayer playerScript;
	
	public UISprite playerBloodMask;
	protected float aniHurtTime = 0.5f;

	public LookAtControl lookAtDummyScript;
	
    public virtual void Start() {
        showTestHUD(ConstInstance.showFPS);
    }
	public virtual void Update(){}
	public virtual void LateUpdate(){}
	public virtual void OnGUI(){}
	public virtual void OnDestroy(){}
	
	//waves and their enemies
	public virtual void InitWaves(){}
	public virtual int findIDIndex(UnityScript.Lang.Array IDArray, int newID){return 0;}
	public virtual int setNpcPoint(int npcIdx, int waveIndex){return -1;}
	public virtual int checkPoint(int[] candidates, int npcIdx, int waveIndex){return -1;}
	public virtual void setNpctoWave(int NpcIdx, int NpcCount){}
	public virtual void setNpctoWave(int NpcIdx){}
	public virtual bool checkWaveLimit(int waveID, int newNpcIdx){return false;}
	public virtual bool checkStartWave(int waveID, int newNpcIdx){return false;}
	public virtual void checkNpcWeight(){}
	public virtual bool checkModelLimit(int waveID, int newNpcIdx){return false;}
	public virtual int getModelCount(int waveID){return 0;}
	public virtual void checkSpecialModelLimit(){}
	public virtual bool checkSpecialNpc(int AIType){return false;}
	public virtual int[] resetNpctoWave(int[] NpcArray, int swapIdx, int start){return NpcArray;}
	public virtual bool checkWaveInterval(){return false;}
	public virtual void setNextWave(){}
	public virtual void addUpWaveGameObject(GameObject _go){}
	public virtual void prepareGenerateAllNpc(){}
	public virtual GameObject preGenerateNpc(int index){return null;}
	public virtual void prepareGenerateUnlimitedNpc(){}
	public virtual void generateNpcCheck(){}
	public virtual int generateNpc(int _pointIdx, UnityScript.Lang.Array tempArray){return -1;}
	public virtual int generateNpc(int _pointIdx, UnityScript.Lang.Array tempArray, bool getHPScript){return -1;}
	public virtual int setNpcAI(GameObject model_go, UnityScript.Lang.Array npcData, int _pointIdx, int waveIndex){return -1;}
	public virtual void setAIPause(bool pause){}
	public virtual float GetNpcToPlayerOffset(){return 0;}
	public virtual int getTotalNPCCount(){return 0;}
	public virtual void addHitPointDummy(GameObject _go, string model_name){}
	public virtual void setStageHitPoint(bool isDynamicMode){}
	
	//score, combos and the HUD
	public virtual void updateKill(GameObject gameObject, bool updateKill, bool isFlashed, HurtKind hurtKind){}
	public virtual void showHeadShot(GameObject gameObject){}
	public virtual void checkHitCombo(bool isHit){}
	public virtual void checkTNTCombo(){}
	public virtual void checkHeadShotCombo(){}
	public virtual void checkKillCombo(){}
	public virtual void showComboBonus(GameObject gameObject, string bonus, int index, Color color, bool isHeadShot){}
	public virtual void showUIScoreAnimation(GameObject gameObject, string addScore, Color color){}
	public virtual void updateCivilianKill(){}
	public virtual void updateLeft(){}
	public virtual void updateGUI(){}
	public virtual void showTime(bool showNewHiScore){}
	public virtual void setScore(int newScore, bool showAnimation){}
	public virtual void showScore(bool showNewHiScore){}
	public virtual void updatePlayerHP(){}
	public virtual void doHighLightAnimation(int checkVal1, int checkVal2){}
	public virtual void doUIAnimation1(){}
	public virtual void doUIAnimation2(){}
	public virtual void updateHeadShot(){}
	public virtual void updateHPCombo(){}
	public virtual void clearAnimatedNGUI(){}
	
	//items, the start and the end
	public virtual void generateItem(GameObject gameObject){}
	public virtual void generateMoneyItem(GameObject gameObject, int money){}
	public virtual void hitAllItem(){}
	public virtual void doGameStart(){}
	public virtual void doGameOver(){}
	public virtual GameObject createPlayerParticle(GameObject particle_go){return null;}
	public virtual void setPlayerWalk(){}
	public virtual void setPlayerStop(){}
	
	public virtual void updateShot (){}
	public virtual void updateHit (bool isHit){}
	public virtual void updateTNTComboKill (int killNum){}
	
	public virtual void hitItem(DropItem _itemType , GameObject gameObject, int money, bool is_use ,int _value1, int _value2){}
	public virtual void hitItem (DropItem _itemType , GameObject gameObject, int money){}
	
	public virtual bool getPowerUpMode(){
		return false;
	
	}
	public virtual float getPowerUpModeNumber(){
	
	return 0;
	
	}
	public virtual bool getAmmoUnlimitedMode(){
	
	return false;
	}
	
	public virtual void setGameOver(bool isDead){}
	public virtual void setGameOver(bool isDead, bool isSlowMotion){}
	
	/// <summary>
	/// Time scale is left alone after game over, while the menu is always shown or hidden; closing
	/// during play also calls resetEffect.
	/// </summary>
	public virtual void showPauseMenu(bool isShowMenu){
		
		if(!isGameOver)
			setPause(isShowMenu);
		
		gamePauseHandler.showPauseMenu(isShowMenu, true);
		
		if(!isShowMenu && !isGameOver)
		    resetEffect();
	}
	
	/// <summary>
	/// Pause and Resume only set the flag read by isPaused and OnApplicationPause; they do not
	/// touch Time.timeScale.
	/// </summary>
	public virtual void Pause(){
	    isPause = true;
	}
	public virtual void Resume(){
	    isPause = false;
    }
	public virtual void reset(){
		Time.timeScale = 1.0f;
	}
	public virtual void resetEffect(){}

	public virtual bool isPaused(){
		return isPause;
	}
	
	protected float currentTimeScale=1;
	/// <summary>
	/// Resuming restores currentTimeScale rather than 1, so a mode that changed it gets its own
	/// scale back.
	/// </summary>
	public virtual void setPause(bool pause){
		//copy from playmaker setPause
		Time.timeScale = pause ? 0 : currentTimeScale;
	}
	
	public virtual void setDelayPause(){
	    isDelayPause = true;
	}
	
	//long memory  預先加入 1M
	public virtual void preAllocation(){
		
		const int itemSize = 1024; // bytes
		const int total    = 1024; // KB

        // Allocates 1024 arrays of 1024 bytes, 1 MB in all, then drops the only reference so all
        // of it becomes garbage.
        object[] objects = new object[total]; 

        for (int i = 0; i < total; ++i)
        {
        	//byte 1KB = 1024bytes
            objects[i] = new byte[itemSize];
       	}
       	objects = null;
	}
	
	public virtual void updateHurtNum(GameObject gameObject, int _num , Vector3 _point){}
	public virtual bool getCanShowLookCamera(){return false;}
	public virtual void killNpc(GameObject gameObject, bool updateKill, bool isFlashed, HurtKind hurtKind){}
	public virtual void eraseNpc(GameObject gameObject){}
	
	public virtual void applyDamage (float damage){}
	public virtual void applyStageHitPoint(){}
    
    public virtual void showHitEffect(GameObject  gameObject, HurtKind hurt_kind){}  

	public virtual void appleObjectFail(){}
	
	//射擊武器-----暫時不啟用
	public virtual void openSelectWeaponPage(){}
	public virtual void setSelectWeapon(bool typeChange, bool primaryChange,bool secondaryChange){}
	
	public virtual bool createPlayerModel(bool isTraining, string model_name,int model_idx, int texture_idx, int[] equip_idx, int[] store_item_idx){return true;}
	
	//call from creatPlayerModelEquip ---- EXP 
	public virtual void setPlayerLookAtDummy(){}

    protected int gameStatus = GAME_STATUS_LOAD;

	public virtual ModelPlayer getPlayerScript(){return playerScript;}
	public virtual GameObject getPlayerGameObject(){return playerModel;}		
			
	public TestHUD testHUDScript;

    public virtual void showTestHUD(bool y_n)
    {
        // Does nothing when no TestHUD is assigned.
        if (testHUDScript) testHUDScript.gameObject.SetActive(y_n);
    }
    protected InputControl inputControl;

	public virtual InputControl getInputControl(){
		return inputControl;
	}
	
	protected AnimatedNGUIObject animatedNGUIObject;
	protected PlayerInfo playerInfo;
	public virtual void testEnemyDead(){}
	
	public virtual int getGameStatus(){
		return gameStatus;
	}
	
	public virtual bool isShowMissionTip(){
		return gameStatus == GAME_STATUS_SHOW_MISSION_TIPS;
    }


	public UnityEngine.Transform showStageLevelDummy;
	public GameObject[] showStageLevelObject;
	
	protected GameObject myShowStageLevelObject;
	protected bool isShowStageWord;

	public virtual void ShowStageLevelObject(){AddShowStageLevelObject(0);}
    public virtual void DestroyShowStageLevelObject()
    {
        if (myShowStageLevelObject != null) Destroy(myShowStageLevelObject);
    }
	
	/// <summary>
	/// Indices past the array or null entries only log in debug builds; otherwise any previous
	/// banner is destroyed so one exists at a time, and aiming is paused through inputControl,
	/// which must already be assigned.
	/// </summary>
	public virtual void AddShowStageLevelObject(int idx){
		
		if(idx >= showStageLevelObject.Length){
			
			if (Debug.isDebugBuild) Debug.LogError(" *GameControl - AddShowStageLevelObject - idx(" + idx + ") >= showStageLevelObject.Length(" + showStageLevelObject.Length + ")");
		}else if (showStageLevelObject[idx] != null){
            if (myShowStageLevelObject != null) Destroy(myShowStageLevelObject);
            myShowStageLevelObject = Instantiate(showStageLevelObject[idx], showStageLevelDummy.position, showStageLevelDummy.rotation) as GameObject;
	        inputControl.PauseAim();
	        isShowStageWord = true;
	    }else{if (Debug.isDebugBuild) Debug.LogError(" *GameControl - Start - showStageLevelObject is Empty !");}
	}
	
    public virtual void OnApplicationPause(bool pause){
        // Skips when the Pause flag is already set; only pausing, not resuming, opens the menu.
        if(isPause)return;
    
        if(pause)
           showPauseMenu(true);
    } 
    
    protected int[] current_level_data;
    public virtual int[] getLevelData(){return current_level_data;} 
    
	[HideInInspector]
    public bool isSelfWantToExit=false;
    
    public FruitJuice juiceScript;
    public virtual void setJuiceEffect(string _tag){
    
    // No juice effect in unDeadMode, and none when juiceScript is unassigned.
    if(ConstInstance.unDeadMode)return;
    
	if(juiceScript)
	        juiceScript.setJuiceShow(_tag);
    }
    
    
    public virtual void aniPlayHurt(){
		// Resetting to opaque white first lets a new hit restart the flash, which fades to alpha 0
		// over aniHurtTime, 0.5 seconds by default.
		playerBloodMask.color = Color.white;
	    TweenAlpha.Begin(playerBloodMask.gameObject, aniHurtTime, 0);
    }
    
    public virtual void Main(){
    }
}
