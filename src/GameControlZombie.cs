/*
 * Runs one zombie level as a state machine that Update steps through once per frame: load level
 * data, build the wave tables, make hidden enemy clones, spawn them at waypoints on a timer, then
 * score the run and show the result. Level data is an int array whose columns set wave count,
 * weight and model limits, and timings. InitWaves fills current_level_waves_id and
 * current_level_waves_data; prepareGenerateAllNpc and preGenerateNpc turn those kind ids into
 * inactive clones; generateNpcCheck and generateNpc switch them on one at a time. Enemy and input
 * code call back into killNpc, eraseNpc, updateHit, applyDamage and hitItem, which feed kill
 * tallies, combo timers, timed power-up modes and the Expert score. A run ends through
 * setGameOver, then doGameOver during a slow-motion window, then the result screen after a
 * real-time delay.
 */
using System;
using System.Collections;
using UnityEngine;
using Paladin.Util;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using CodeStage.AntiCheat.ObscuredTypes;

[System.Serializable]
public class GameControlZombie : GameControlBase
{
	/// <summary>
	/// Order matters: doGameOver passes 1 + (int)gameResult to AddShowStageLevelObject, so
	/// LEVEL_FAIL picks stage word 1 and LEVEL_CLEAR picks stage word 2.
	/// </summary>
	[System.Serializable]
	public enum GAME_RESULT
	{
		LEVEL_FAIL,
		LEVEL_CLEAR,
	}

	/// <summary>
	/// -1 leaves the mode alone; any other value is cast to GameMode in Awake, overrides the
	/// selected mode and reloads mode data, so it must be a valid enum value.
	/// </summary>
	public int test_gameMode = -1;

	public int test_mainLevelIndex = -1;

	public int test_subLevelIndex = -1;

	public GameObject myMBHandlerGO;

	public UILabel gui_leftCount;

	public UILabel gui_waveCount;

	public UILabel gui_totalEnemy;

	public UILabel gui_totalHit;

	public UILabel gui_totalShot;

	public UILabel gui_hitRate;

	public UILabel gui_headShot;

	public UILabel gui_hpKeepTime;

	public UILabel gui_doubleKill;

	public UILabel gui_tripleKill;

	/// <summary>
	/// Indexed by (int)ConstInstance.gameMode, and Start shows only the entry for the current mode.
	/// Start walks the length of this array and uses the same index on the three sibling arrays, so
	/// all four must be at least this long.
	/// </summary>
	public UISprite[] gui_gameModeTexture1 = new UISprite[9];

	public UILabel[] gui_gameModeText1 = new UILabel[9];

	public UISprite[] gui_gameModeTexture2 = new UISprite[9];

	public UILabel[] gui_gameModeText2 = new UILabel[9];

	/// <summary>
	/// One sprite per two HP points; updatePlayerHP decides which are shown and whether each one is
	/// full or half.
	/// </summary>
	public UISprite[] gui_playerHP = new UISprite[6];

	public UISprite gui_newHiScoew;

	public GameObject gui_failMask;

	protected Hashtable current_level_npcs = new Hashtable();

	/// <summary>
	/// Wave index (0-based) -&gt; UnityScript Array of NPC kind indices, one entry per enemy. The
	/// order of the entries is the spawn order.
	/// </summary>
	protected Hashtable current_level_waves_id = new Hashtable();

	/// <summary>
	/// Wave index -&gt; Hashtable from spawn slot k -&gt; Array of [spawn time in seconds, kind
	/// index, waypoint id]. The third element is present only when waypoints are fixed at load
	/// time.
	/// </summary>
	protected Hashtable current_level_waves_data = new Hashtable();

	/// <summary>
	/// Kind index -&gt; Array of template GameObjects, one per skin. A kind that shares a model
	/// with an earlier kind holds only that kind's first template.
	/// </summary>
	protected Hashtable NpcModelBase = new Hashtable();

	/// <summary>
	/// Model enum name -&gt; first kind index that loaded it, so each model prefab is loaded only
	/// once per level.
	/// </summary>
	protected Hashtable NpcModelName = new Hashtable();

	/// <summary>
	/// Kind index -&gt; Array of inactive clones made by the prepare methods. preGenerateNpc takes
	/// them in order, using NpcModelIdx as the cursor. Keys offset by 100 are read as death models.
	/// </summary>
	protected Hashtable NpcModel = new Hashtable();

	/// <summary>
	/// Per kind, the index of the next clone in NpcModel that has not been taken. preGenerateNpc
	/// advances it.
	/// </summary>
	protected int[] NpcModelIdx;

	/// <summary>
	/// Wave index -&gt; int flags, one per kind, set to 1 when that kind is placed in the wave.
	/// getModelCount counts the flags to enforce the per-wave model limit in column 10.
	/// </summary>
	protected Hashtable usedModel = new Hashtable();

	/// <summary>
	/// Waypoint ids taken in the wave being set up. checkPoint refuses ids found here.
	/// </summary>
	protected Hashtable WayPointCheck = new Hashtable();

	/// <summary>
	/// The tables of the previous wave and the wave before it. They rotate in only when waves
	/// overlap, so a point stays blocked for two more waves while earlier enemies may still be out.
	/// </summary>
	protected Hashtable preFirstWaveWayPointCheck = new Hashtable();

	protected Hashtable preSecondWaveWayPointCheck = new Hashtable();

	protected bool isWaveOverlap;

	/// <summary>
	/// Enemies prepared for the current wave, in spawn order. setNextWave overwrites them from slot
	/// 0 for every new wave.
	/// </summary>
	protected GameObject[] NpcObject;

	/// <summary>
	/// Slot -&gt; key into the wave's data Hashtable. setNextWave sets each entry equal to its
	/// slot.
	/// </summary>
	protected int[] NpcIndex;

	protected int totalWavecount;

	protected int currentWaveIndex;

	protected int currentNpcIndex;

	/// <summary>
	/// Enemies alive on the field. It rises in generateNpc and falls in killNpc and eraseNpc.
	/// Update compares it with generateOverlap_count to decide when the next wave may start.
	/// </summary>
	protected int currentNpcCount;

	/// <summary>
	/// Enemies of the current wave still waiting to spawn. Failed spawns also count it down.
	/// </summary>
	protected int generateNpcCount;

	/// <summary>
	/// Enemies still to be dealt with across the level. It is shown as the Blitz and Expert counter
	/// and counted down by updateLeft.
	/// </summary>
	protected int generateTotalNpcCount;

	protected float generateNpcTime;

	protected int LeftNpcCount;

	/// <summary>
	/// True when the last enemy removed escaped rather than died. checkWaveInterval then starts the
	/// next wave without waiting out the interval.
	/// </summary>
	protected bool isLastErase;

	protected bool useDynamicWayPoint;

	/// <summary>
	/// Endless, Blitz, Defense and Expert read per-wave rows from level data and keep model
	/// templates for repeated waves.
	/// </summary>
	protected bool isUnlimitedMode;

	/// <summary>
	/// First wave whose loop flag is 1, or -1 while none is found. Endless and Defense jump back
	/// here after the last wave.
	/// </summary>
	protected int unlimitedWaveIdx = -1;

	/// <summary>
	/// Per-wave overlap count and interval (tenths of a second) read from the wave rows.
	/// setNextWave copies them in as each wave starts.
	/// </summary>
	protected int[] unlimitedGenerateOverlapCnt;

	protected float[] unlimitedWaveIntervalTime;

	/// <summary>
	/// Number of loop restarts so far. It compounds the time scale and sets unlimitedExtraHP.
	/// </summary>
	protected int unlimitedWaveCount;

	/// <summary>
	/// Added to every enemy's base HP in preGenerateNpc; equal to unlimitedWaveCount times column
	/// 4.
	/// </summary>
	protected int unlimitedExtraHP;

	protected int zombieWaveIndex;

	/// <summary>
	/// Total enemies in Blitz and Expert levels. It is reported as the kill count when a Blitz
	/// level is cleared.
	/// </summary>
	protected int levelZombieCount;

	protected GameObject[] specialNpcAIModel = new GameObject[3];

	/// <summary>
	/// Every enemy prepared so far, each stored in the first free slot. Power-ups can still reach
	/// enemies from earlier waves after their NpcObject slots are reused. A destroyed object tests
	/// false, so its slot is reused too.
	/// </summary>
	protected GameObject[] saveUpWaveEnemyGameObject;

	/// <summary>
	/// How many spawns of the current wave still try fixed waypoints first: wave size times the
	/// column 14 percentage, counted down as fixed points are granted.
	/// </summary>
	protected int generateFixPoint_count;

	/// <summary>
	/// The next wave may start once this many enemies or fewer remain alive; 0 means the field must
	/// be empty.
	/// </summary>
	protected int generateOverlap_count;

	/// <summary>
	/// Seconds since the wave started, compared with waveLimitTime, the minimum time a wave must
	/// run before the next may start.
	/// </summary>
	protected float wavePassTime;

	protected float waveLimitTime;

	/// <summary>
	/// Pause in seconds after the conditions for the next wave are met. waveIntervalPass counts
	/// toward it.
	/// </summary>
	protected float waveIntervalTime = 1f;

	protected float waveIntervalPass;

	protected EnemyWayPoint enemyWayPoint;

	protected AI_Base NpcAI;

	/// <summary>
	/// True when the last death was a scored kill. setGameOver uses it to choose the slow-motion
	/// ending.
	/// </summary>
	protected bool isLastGunEnemy;

	private Effect_Level effectLevel = (Effect_Level)(-1);

	public float NpcToPlayerOffset = 1f;

	/// <summary>
	/// Real seconds the GAMEOVER state waits before the result screen appears.
	/// </summary>
	protected float gameOverTimePeriod = 3.5f;

	protected int gameOverFrameCount;

	protected float gameOverTimePass;

	protected GAME_RESULT gameResult = GAME_RESULT.LEVEL_FAIL;

	/// <summary>
	/// End-of-game slow motion, separate from the slow-motion item tracked by isSlowMotionMode.
	/// </summary>
	protected bool isSlowMotion;

	protected float slowMotionTime = 2f;

	protected float slowMotionTimeCnt;

	/// <summary>
	/// Each timed mode below has a flag, a duration and a counter. Update adds real seconds to the
	/// counter while the flag is set and clears the flag once the counter reaches the duration.
	/// </summary>
	protected bool isBigHeadMode;

	protected float bigHeadTime = LevelData.BIG_HEAD_TIME;

	protected float bigHeadTimeCnt;

	protected bool isSlowMotionMode;

	protected float slowMotionTimeMode = LevelData.SLOW_MOTION_TIME;

	protected float slowMotionTimeModeCnt;

	protected bool isGodMode;

	protected float godModeTime = LevelData.I_AM_GOD_TIME;

	protected float godModeTimeCnt;

	protected GameObject godModeParticle;

	protected OnOffEffect godModeScript;

	protected bool isPowerUpMode;

	protected float powerUpModeTime = LevelData.ENERGY_TIME;

	protected float powerUpModeTimeCnt;

	/// <summary>
	/// Read by getPowerUpModeNumber. A used item sets it from a percentage, so 150 becomes 1.5.
	/// </summary>
	protected float powerUpModeNum = LevelData.POWER_UP_NUMBER;

	protected GameObject powerUpParticle;

	protected GameObject medicParticle;

	protected bool isAmmoUnlimitedMode;

	protected float ammoUnlimitedModeTime = LevelData.AMMO_UNLIMITED_TIME;

	protected float ammoUnlimitedModeTimeCnt;

	public UICamera uiCamera_3D;

	public UILabel gui_hitMoney;

	public UILabel gui_hitScore;

	public UILabel gui_hitCombo;

	public UILabel gui_uiScore;

	public UISprite gui_hitTexture_icon;

	public UISprite gui_melee_icon;

	private string[] hitTexture_Name = new string[3] { "font_game01", "font_game02", "font_game03" };

	protected bool loaddead;

	/// <summary>
	/// Counts elapsed survival time up from zero; Start resets it and Update adds scaled frame time
	/// in Endless, Blitz and Defense.
	/// </summary>
	private ObscuredFloat survivalTime = 90f;

	private bool isNewHiScore;

	/// <summary>
	/// Last first value that triggered doHighLightAnimation, so the same value does not play the
	/// animation twice.
	/// </summary>
	private int preValue = -1;

	private bool enableGameUIAnimation = true;

	/// <summary>
	/// currentScore is the settled score. newAnimationScore is the target the display counts
	/// toward. tmpFrameScore sums gains since LateUpdate last showed a floating "+N".
	/// </summary>
	private ObscuredInt currentScore;

	private ObscuredInt newAnimationScore;

	private ObscuredInt tmpFrameScore;

	private ObscuredFloat animationScoreTime = 0.5f;

	private ObscuredFloat animationScoreTimePass;

	private bool isScoreAnimation;

	private bool isHitCombo;

	/// <summary>
	/// Hit combo: a window of 5 seconds that each hit restarts. Each kill or hit pays hitComboBonus
	/// for every hit in the streak beyond the first.
	/// </summary>
	private ObscuredFloat hitComboTime = 5f;

	private ObscuredFloat hitComboTimePass = 5f;

	private ObscuredInt hitComboCount;

	private ObscuredInt hitComboMax = 999;

	private ObscuredInt hitComboBonus = 1;

	private ObscuredInt hitComboBest;

	private ObscuredInt hitComboCumulativeScore;

	public GameObject ui_HitCombo;

	public UISprite ui_HitComboTimePass;

	public UILabel ui_HitComboCount;

	public UILabel ui_HitComboBest;

	private bool isHeadShotCombo;

	/// <summary>
	/// Head-shot combo: a 4 second window, a counter capped at headShotComboMax, and a bonus per
	/// head shot in the streak.
	/// </summary>
	private ObscuredFloat headShotComboTime = 4f;

	private ObscuredFloat headShotComboTimePass = 4f;

	private ObscuredInt headShotComboCount;

	private ObscuredInt headShotComboMax = 999;

	private ObscuredInt headShotComboBonus = 2;

	private ObscuredInt headShotComboBest;

	private ObscuredInt headShotComboCumulativeScore;

	public GameObject ui_HeadShotCombo;

	public UISprite ui_HeadShotComboTimePass;

	public UILabel ui_HeadShotComboCount;

	public UILabel ui_HeadShotComboBest;

	private bool isKillCombo;

	/// <summary>
	/// Kill combo: a 3 second window and a bonus per kill in the streak.
	/// </summary>
	private ObscuredFloat killComboTime = 3f;

	private ObscuredFloat killComboTimePass = 3f;

	private ObscuredInt killComboCount;

	private ObscuredInt killComboMax = 999;

	private ObscuredInt killComboBonus = 3;

	private ObscuredInt killComboBest;

	private ObscuredInt killComboCumulativeScore;

	public GameObject ui_KillCombo;

	public UISprite ui_KillComboTimePass;

	public UILabel ui_KillComboCount;

	public UILabel ui_KillComboBest;

	private bool isTNTCombo;

	/// <summary>
	/// TNT combo: a 12 second window; the count comes from playerInfo's TNT kill streak.
	/// </summary>
	private ObscuredFloat tntComboTime = 12f;

	private ObscuredFloat tntComboTimePass = 12f;

	private ObscuredInt tntComboCount;

	private ObscuredInt tntComboMax = 999;

	private ObscuredInt tntComboBonus = 5;

	private ObscuredInt tntComboBest;

	private ObscuredInt tntComboCumulativeScore;

	public GameObject ui_TNTCombo;

	public UISprite ui_TNTComboTimePass;

	public UILabel ui_TNTComboCount;

	public UILabel ui_TNTComboBest;

	public GameObject ui_HPCombo;

	public UISprite ui_HPComboTimePass;

	public UILabel ui_HPComboCount;

	public UILabel ui_HPComboBest;

	/// <summary>
	/// Seconds since the player last took damage in Expert. applyDamage banks a bonus from it and
	/// resets it; hpKeepTimeBest keeps the longest run.
	/// </summary>
	private ObscuredFloat hpKeepTime;

	private ObscuredFloat hpKeepTimePass;

	private ObscuredFloat hpKeepTimeBest;

	private ObscuredInt hpKeepComboBonus = 10;

	private ObscuredInt hpKeepComboCumulativeScore;

	/// <summary>
	/// Row number of the next stacked bonus label above an enemy. It is reset to 1 for each kill or
	/// hit event.
	/// </summary>
	private int comboBonusIndex;

	/// <summary>
	/// Screen x of the first label in the current stack, so later rows line up on its left edge.
	/// </summary>
	private float comboTextOffset;

	private ObscuredInt headShotKillCumulativeScore;

	private ObscuredInt killCumulativeScore;

	public StageHitPoint stageHitPointScript;

	private bool isShowAllPass;

	private MusicObject musicScript;

	/// <summary>
	/// Resets the player's per-run info before anything reads it, then registers this instance as
	/// ConstInstance.gameControl. Test fields other than -1 override the selected mode and level;
	/// they run here, before Start reads level data.
	/// </summary>
	public override void Awake()
	{
		base.Awake();
		useGUILayout = false;
		playerInfo = ConstInstance.getPlayerInfo();
		playerInfo.resetGameInfo();
		updatePlayerHP();
		if (Debug.isDebugBuild)
		{
			Debug.Log(" GameControl Awake");
		}
		ConstInstance.gameControl = this;
		if (test_gameMode != -1)
		{
			ConstInstance.gameMode = (GameMode)test_gameMode;
			LevelData.setModeData();
		}
		if (test_mainLevelIndex != -1)
		{
			ConstInstance.mainLevelSelectIndex = test_mainLevelIndex;
		}
		if (test_subLevelIndex != -1)
		{
			ConstInstance.subLevelSelectIndex = test_subLevelIndex;
		}
		if (test_mainLevelIndex != -1 || test_subLevelIndex != -1)
		{
			if (Debug.isDebugBuild)
			{
				Debug.LogWarning("[Warring] GameControl 目前在單獨測試模式!!!");
			}
		}
	}

	/// <summary>
	/// Reads the level's column settings into wave timing fields, sizes the enemy arrays, and sets
	/// up mode-specific UI. Unlimited modes start the Update state machine at the item state with
	/// input paused and the game panel hidden.
	/// </summary>
	public override void Start()
	{
		base.Start();
		if (Debug.isDebugBuild)
		{
			Debug.Log("GameControl Start()");
		}
		inputControl = GetComponent(typeof(InputControl)) as InputControl;
		current_level_data = LevelData.getLevelData(ConstInstance.mainLevelSelectIndex);
		if (Debug.isDebugBuild)
		{
			Debug.Log("GameControl ConstInstance.subLevelSelectIndex = " + ConstInstance.subLevelSelectIndex);
		}
		// Column 1 equal to 1 turns on dynamic mode, which also forces waypoints to be chosen at
		// spawn time.
		ConstInstance.dynamicMode = current_level_data[1] == 1;
		survivalTime = 0f;
		// Time columns are stored in tenths of a second, so a value of 35 gives a minimum wave
		// time of 3.5 seconds.
		waveLimitTime = (float)current_level_data[13] / 10f;
		generateOverlap_count = current_level_data[15];
		isWaveOverlap = generateOverlap_count > 0;
		waveIntervalTime = (float)current_level_data[17] / 10f;
		totalWavecount = current_level_data[9];
		// Blitz plays column 9 minus column 8 waves; for example, 12 and 2 give 10 waves.
		if (ConstInstance.gameMode == GameMode.Blitz)
		{
			totalWavecount = current_level_data[9] - current_level_data[8];
		}
		current_level_npcs = new Hashtable();
		current_level_waves_id = new Hashtable();
		current_level_waves_data = new Hashtable();
		// With dynamic waypoints, setNpcPoint runs when each enemy spawns. Otherwise InitWaves
		// picks every point ahead of time and stores it in the wave data.
		useDynamicWayPoint = ConstInstance.gameMode == GameMode.Endless || ConstInstance.gameMode == GameMode.Defense || ConstInstance.gameMode == GameMode.Blitz || ConstInstance.gameMode == GameMode.Expert || ConstInstance.dynamicMode;
		AnimatedNGUIObject.isDynamicMove = ConstInstance.dynamicMode;
		setStageHitPoint(ConstInstance.dynamicMode);
		// The first texture and label row shows only the entry for the current mode. The second
		// row is shown only for Blitz, Expert or the debug display, and is hidden otherwise.
		for (int i = 0; i < gui_gameModeTexture1.Length; i++)
		{
			if ((bool)gui_gameModeTexture1[i])
			{
				gui_gameModeTexture1[i].gameObject.SetActive(i == (int)ConstInstance.gameMode);
			}
			if ((bool)gui_gameModeText1[i])
			{
				gui_gameModeText1[i].gameObject.SetActive(i == (int)ConstInstance.gameMode);
			}
			if (ConstInstance.gameMode == GameMode.Blitz || ConstInstance.gameMode == GameMode.Expert || ConstInstance.showGameDebug)
			{
				if ((bool)gui_gameModeTexture2[i])
				{
					gui_gameModeTexture2[i].gameObject.SetActive(i == (int)ConstInstance.gameMode);
				}
				if ((bool)gui_gameModeText2[i])
				{
					gui_gameModeText2[i].gameObject.SetActive(i == (int)ConstInstance.gameMode);
				}
			}
			else
			{
				if ((bool)gui_gameModeTexture2[i])
				{
					gui_gameModeTexture2[i].gameObject.SetActive(false);
				}
				if ((bool)gui_gameModeText2[i])
				{
					gui_gameModeText2[i].gameObject.SetActive(false);
				}
			}
		}
		// setNextWave writes one slot per enemy of a wave starting at slot 0, so no wave may hold
		// more enemies than column 11 plus WAVE_WEIGHT_EXTRA.
		NpcObject = new GameObject[current_level_data[11] + LevelData.WAVE_WEIGHT_EXTRA];
		NpcIndex = new int[current_level_data[11] + LevelData.WAVE_WEIGHT_EXTRA];
		saveUpWaveEnemyGameObject = new GameObject[current_level_data[11] + LevelData.WAVE_WEIGHT_EXTRA];
		isUnlimitedMode = ConstInstance.gameMode == GameMode.Endless || ConstInstance.gameMode == GameMode.Blitz || ConstInstance.gameMode == GameMode.Defense || ConstInstance.gameMode == GameMode.Expert;
		if (isUnlimitedMode)
		{
			gameStatus = GAME_STATUS_SHOW_GAMEITEM;
			inputControl.Pause();
			NGUITools.SetActive(gamePanel.gameObject, false);
		}
		gameResultHandler.showGameResult(false);
		gui_hitMoney.gameObject.SetActive(false);
		gui_hitScore.gameObject.SetActive(false);
		gui_hitCombo.gameObject.SetActive(false);
		gui_uiScore.gameObject.SetActive(false);
		gui_hitTexture_icon.gameObject.SetActive(false);
		gui_melee_icon.gameObject.SetActive(false);
		resetEffect();
		isSelfWantToExit = false;
		// UI pulse animations play only at the high effect level.
		enableGameUIAnimation = ConstInstance.getEffectLevel() == Effect_Level.High;
		if (Debug.isDebugBuild)
		{
			Debug.Log("GameControl GameMode = " + ConstInstance.gameMode + ", generateOverlap_count=" + generateOverlap_count);
		}
	}

	/// <summary>
	/// Opening the menu is allowed only once play has moved past GAME_STATUS_INIT (a numeric
	/// comparison), not in the loading state GAME_STATUS_LOAD_DEAD, and while the game is not
	/// over. Closing always goes through.
	/// </summary>
	public override void showPauseMenu(bool isShowMenu)
	{
		if (isShowMenu)
		{
			if (!isGameOver && gameStatus > GAME_STATUS_INIT && gameStatus != GAME_STATUS_LOAD_DEAD)
			{
				base.showPauseMenu(isShowMenu);
			}
		}
		else
		{
			base.showPauseMenu(isShowMenu);
		}
	}

	/// <summary>
	/// Steps the level one state per frame: item setup, load, prepare clones, mission tips, help,
	/// intro word, run, slow motion, game over, result. A delayed unpause, when pending, takes this
	/// frame instead of the state step.
	/// </summary>
	public override void Update()
	{
		// A platform exit request opens the pause menu while play is running.
		if (!isPause && Utility.onExit_check())
		{
			showPauseMenu(!isPause);
		}
		if (isDelayPause)
		{
			isDelayPause = false;
			setPause(false);
		}
		else if (gameStatus == GAME_STATUS_SHOW_GAMEITEM)
		{
			missionTipsHandler.showMissionTips(isShow: true);
			if (ConstInstance.gameMode == GameMode.Defense)
			{
				inputControl.isLimitedMode = true;
				inputControl.addMagazineCount(0, current_level_data[5] - inputControl.getMagazineCount(0));
				inputControl.setKnifeCount(current_level_data[6]);
			}
			else if (ConstInstance.gameMode == GameMode.Expert)
			{
				// Expert replaces the default combo bonuses (1, 2, 3, 5 and 10) with columns 9 to
				// 13 of its score table row.
				hitComboBonus = LevelData.EvaluateScore[(int)ConstInstance.gameMode][ConstInstance.mainLevelSelectIndex][9];
				headShotComboBonus = LevelData.EvaluateScore[(int)ConstInstance.gameMode][ConstInstance.mainLevelSelectIndex][10];
				killComboBonus = LevelData.EvaluateScore[(int)ConstInstance.gameMode][ConstInstance.mainLevelSelectIndex][11];
				tntComboBonus = LevelData.EvaluateScore[(int)ConstInstance.gameMode][ConstInstance.mainLevelSelectIndex][12];
				hpKeepComboBonus = LevelData.EvaluateScore[(int)ConstInstance.gameMode][ConstInstance.mainLevelSelectIndex][13];
				ui_HPCombo.SetActive(true);
			}
			inputControl.setGameItems(playerInfo.itemIndex);
			updateGUI();
			updatePlayerHP();
			gameStatus = GAME_STATUS_LOAD;
		}
		else if (gameStatus == GAME_STATUS_LOAD)
		{
			// Modes that skipped the item state pause input and hide the panel here instead.
			if (!isUnlimitedMode)
			{
				inputControl.Pause();
				NGUITools.SetActive(gamePanel.gameObject, false);
				missionTipsHandler.showMissionTips(isShow: true);
			}
			InitWaves();
			gameStatus = GAME_STATUS_LOAD_DEAD;
		}
		else if (gameStatus == GAME_STATUS_LOAD_DEAD)
		{
			// Unlimited modes spend one extra frame in this state before the clones are built;
			// other modes build them on the first visit.
			if (!loaddead && isUnlimitedMode)
			{
				loaddead = true;
			}
			else
			{
				// Defense sets the index to 3, so setNextWave starts at wave index 3 (shown as 4)
				// and skips the first three waves.
				prepareGenerateAllNpc();
				if (ConstInstance.gameMode == GameMode.Defense)
				{
					currentWaveIndex = 3;
					updateGUI();
				}
				setNextWave();
				gameStatus = GAME_STATUS_SHOW_MISSION_TIPS;
				missionTipsHandler.setContinue();
				// Loads each drop prefab and the big bomb before play. The results are discarded,
				// so these loads only bring the assets into memory ahead of the first drop. Slot 2
				// uses grenade prefab entry 0.
				for (int i = 0; i < 9; i++)
				{
					if (i == 2)
					{
						Resources.Load(LevelData.Drop_Item_Path + LevelData.Drop_Item_Grenade_Prefab[0]);
					}
					else
					{
						Resources.Load(LevelData.Drop_Item_Path + LevelData.Drop_Item_Prefab[i]);
					}
				}
				Resources.Load(LevelData.BigBomb_Prefab);
				musicScript = UnityEngine.Object.FindObjectOfType(typeof(MusicObject)) as MusicObject;
			}
		}
		else if (gameStatus == GAME_STATUS_SHOW_MISSION_TIPS)
		{
			// Once the tips close, the panel shows, and help is shown while playerInfo still has
			// help views left.
			if (!missionTipsHandler.isShow)
			{
				NGUITools.SetActive(gamePanel.gameObject, true);
				gameStatus = GAME_STATUS_SHOW_HELP;
				if (playerInfo.showHelpCnt > 0)
				{
					playerInfo.updateShowHelpCnt();
					helpHandler.showGameHelp(_isShow: true);
				}
			}
		}
		else if (gameStatus == GAME_STATUS_SHOW_HELP)
		{
			// After help closes, its object is destroyed, input resumes, the stage intro word
			// (index 0) is added and the music starts.
			if (!helpHandler.isShow)
			{
				UnityEngine.Object.Destroy(helpHandler.gameObject);
				inputControl.Resume();
				gameStatus = GAME_STATUS_INIT;
				AddShowStageLevelObject(0);
				musicScript.PlayMusic(0, loop: true);
			}
		}
		else if (gameStatus == GAME_STATUS_INIT)
		{
			// Waits until the intro word object is gone, then re-enables aiming once. The run
			// starts only after frame 50.
			if (myShowStageLevelObject == null)
			{
				if (isShowStageWord)
				{
					inputControl.ResumeAim();
					isShowStageWord = false;
				}
				if (Time.frameCount > 50)
				{
					doGameStart();
				}
			}
		}
		else if (gameStatus == GAME_STATUS_RUN)
		{
			// The timed-mode counters divide by Time.timeScale to count real seconds. At a time
			// scale of 0.5 and a real frame of 1/60 s, deltaTime is about 0.0083, which adds about
			// 0.0167.
			if (isPause)
			{
				return;
			}
			if (isBigHeadMode)
			{
				bigHeadTimeCnt += Time.deltaTime / Time.timeScale;
				if (bigHeadTimeCnt >= bigHeadTime)
				{
					isBigHeadMode = false;
				}
			}
			// The item slow motion does not count down during end-of-game slow motion. When it
			// expires, the time scale returns to currentTimeScale, not 1.
			if (!isSlowMotion && isSlowMotionMode)
			{
				slowMotionTimeModeCnt += Time.deltaTime / Time.timeScale;
				if (slowMotionTimeModeCnt >= slowMotionTimeMode)
				{
					isSlowMotionMode = false;
					Time.timeScale = currentTimeScale;
				}
			}
			if (isGodMode)
			{
				godModeTimeCnt += Time.deltaTime / Time.timeScale;
				if (godModeTimeCnt >= godModeTime)
				{
					isGodMode = false;
					if ((bool)godModeScript)
					{
						godModeScript.setOnOffEffect(_value: false);
					}
				}
			}
			if (isPowerUpMode)
			{
				powerUpModeTimeCnt += Time.deltaTime / Time.timeScale;
				if (powerUpModeTimeCnt >= powerUpModeTime)
				{
					isPowerUpMode = false;
					if ((bool)powerUpParticle)
					{
						powerUpParticle.SetActive(false);
					}
				}
			}
			if (isAmmoUnlimitedMode)
			{
				ammoUnlimitedModeTimeCnt += Time.deltaTime / Time.timeScale;
				if (ammoUnlimitedModeTimeCnt >= ammoUnlimitedModeTime)
				{
					isAmmoUnlimitedMode = false;
				}
			}
			// Survival modes add scaled time, so faster looped waves also make the clock run
			// faster.
			switch (ConstInstance.gameMode)
			{
			case GameMode.Endless:
			case GameMode.Blitz:
			case GameMode.Defense:
				survivalTime = survivalTime.GetValue() + Time.deltaTime;
				updateGUI();
				break;
			case GameMode.Expert:
				// Each Expert combo drains its window. The sprite fill shows the share left; in
				// the last 0.75 s the sprite blinks, shown on frames where frameCount % 4 is 2 or
				// 3. On expiry the count resets, the panel hides and playerInfo is told the streak
				// ended.
				if (isHitCombo)
				{
					hitComboTimePass = hitComboTimePass.GetValue() - Time.deltaTime;
					ui_HitComboTimePass.fillAmount = hitComboTimePass.GetValue() / hitComboTime.GetValue();
					if (hitComboTimePass.GetValue() <= 0f)
					{
						isHitCombo = false;
						hitComboCount = 0;
						ui_HitComboTimePass.fillAmount = 0f;
						ui_HitCombo.SetActive(false);
						playerInfo.updateHit(isHit: false);
					}
					else if (hitComboTimePass.GetValue() <= 0.75f)
					{
						ui_HitComboTimePass.enabled = Time.frameCount % 4 > 1;
					}
				}
				if (isHeadShotCombo)
				{
					headShotComboTimePass = headShotComboTimePass.GetValue() - Time.deltaTime;
					ui_HeadShotComboTimePass.fillAmount = headShotComboTimePass.GetValue() / headShotComboTime.GetValue();
					if (headShotComboTimePass.GetValue() <= 0f)
					{
						isHeadShotCombo = false;
						headShotComboCount = 0;
						ui_HeadShotComboTimePass.fillAmount = 0f;
						ui_HeadShotCombo.SetActive(false);
						playerInfo.updateHeadShotCombo(isHeadShot: false);
					}
					else if (headShotComboTimePass.GetValue() <= 0.75f)
					{
						ui_HeadShotComboTimePass.enabled = Time.frameCount % 4 > 1;
					}
				}
				if (isKillCombo)
				{
					killComboTimePass = killComboTimePass.GetValue() - Time.deltaTime;
					ui_KillComboTimePass.fillAmount = killComboTimePass.GetValue() / killComboTime.GetValue();
					if (killComboTimePass.GetValue() <= 0f)
					{
						isKillCombo = false;
						killComboCount = 0;
						ui_KillComboTimePass.fillAmount = 0f;
						ui_KillCombo.SetActive(false);
						playerInfo.updateKillCombo(isKill: false);
					}
					else if (killComboTimePass.GetValue() <= 0.75f)
					{
						ui_KillComboTimePass.enabled = Time.frameCount % 4 > 1;
					}
				}
				if (isTNTCombo)
				{
					tntComboTimePass = tntComboTimePass.GetValue() - Time.deltaTime;
					ui_TNTComboTimePass.fillAmount = tntComboTimePass.GetValue() / tntComboTime.GetValue();
					if (tntComboTimePass.GetValue() <= 0f)
					{
						isTNTCombo = false;
						tntComboCount = 0;
						ui_TNTComboTimePass.fillAmount = 0f;
						ui_TNTCombo.SetActive(false);
						playerInfo.updateTNTKillCombo(isTNTKill: false);
					}
					else if (tntComboTimePass.GetValue() <= 0.75f)
					{
						ui_TNTComboTimePass.enabled = Time.frameCount % 4 > 1;
					}
				}
				// The HP keep timer runs all through Expert play and is reset only by applyDamage.
				hpKeepTime = hpKeepTime.GetValue() + Time.deltaTime;
				updateGUI();
				break;
			}
			// The next wave is due once the wave has run its minimum time, no more than the
			// overlap count of enemies are alive, and the whole wave has spawned. Otherwise the
			// wave clock advances and spawning continues.
			if (!(wavePassTime < waveLimitTime) && currentNpcCount <= generateOverlap_count && generateNpcCount <= 0)
			{
				// More waves remain: wait out the interval unless the last enemy escaped.
				if (currentWaveIndex < totalWavecount)
				{
					if (checkWaveInterval())
					{
						setNextWave();
					}
				}
				else
				{
					switch (ConstInstance.gameMode)
					{
					// Endless and Defense loop back: fresh clones are made for the waves from the
					// loop start, and the base time scale grows by the column 3 percentage
					// compounded. With 10, a scale of 1.0 becomes 1.1, then 1.21. An item slow
					// motion still running keeps its scale until it ends. Extra HP is the loop
					// count times column 4.
					case GameMode.Endless:
					case GameMode.Defense:
						prepareGenerateUnlimitedNpc();
						// setNextWave reads the per-wave overlap data at this index, then
						// increments it, so the loop-start wave is the next one played.
						currentWaveIndex = unlimitedWaveIdx;
						unlimitedWaveCount++;
						currentTimeScale += currentTimeScale * (float)current_level_data[3] / 100f;
						Time.timeScale = ((!isSlowMotionMode) ? currentTimeScale : LevelData.SLOW_MOTION_NUMBER);
						if (Debug.isDebugBuild)
						{
							Debug.LogWarning("unlimitedWaveCount=" + unlimitedWaveCount + ",currentTimeScale=" + currentTimeScale);
						}
						unlimitedExtraHP = unlimitedWaveCount * current_level_data[4];
						setNextWave();
						break;
					case GameMode.Blitz:
					case GameMode.Expert:
						// Blitz and Expert clear only after the last wave has spawned and every
						// enemy is gone.
						if (currentNpcCount == 0)
						{
							gameResult = GAME_RESULT.LEVEL_CLEAR;
							doGameOver();
						}
						break;
					}
				}
			}
			else
			{
				wavePassTime += Time.deltaTime;
				generateNpcCheck();
			}
		}
		else if (gameStatus == GAME_STATUS_GAMEOVER)
		{
			// Waits gameOverTimePeriod real seconds from doGameOver's timestamp and until the end
			// stage word has gone.
			if (Time.realtimeSinceStartup <= gameOverTimePass + gameOverTimePeriod || myShowStageLevelObject != null)
			{
				return;
			}
			if (Debug.isDebugBuild)
			{
				Debug.Log(" GameOver !!!");
			}
			if ((bool)gui_failMask)
			{
				gui_failMask.SetActive(false);
			}
			gameStatus = GAME_STATUS_RESULT;
			// Slot 8 of the result array holds the mode's main value: survival milliseconds or the
			// Expert score. Slots 1 and 4 feed the hit rate.
			int[] result = playerInfo.getResult();
			switch (ConstInstance.gameMode)
			{
			case GameMode.Endless:
			case GameMode.Defense:
			case GameMode.Blitz:
				if (Debug.isDebugBuild)
				{
					Debug.Log("Survival Time=" + Mathf.RoundToInt(survivalTime.GetValue() * 1000f));
				}
				// Survival time goes in as rounded milliseconds, so 83.4567 s gives 83457.
				result[8] = (int)Mathf.Max(0f, Mathf.RoundToInt(survivalTime.GetValue() * 1000f));
				if (ConstInstance.gameMode == GameMode.Blitz && gameResult == GAME_RESULT.LEVEL_CLEAR)
				{
					result[2] = levelZombieCount;
				}
				break;
			case GameMode.Expert:
				if (Debug.isDebugBuild)
				{
					Debug.Log("Score=" + currentScore.GetValue());
				}
				// If a score animation is still running, its target is taken, so unshown gains are
				// not lost.
				result[8] = (isScoreAnimation ? newAnimationScore.GetValue() : currentScore.GetValue());
				isScoreAnimation = false;
				result[9] = playerInfo.gunDoubleKill;
				result[10] = playerInfo.bombTripleKill;
				// Hit-rate bonus squares the tens digit and adds the ones digit. An 87% rate gives
				// 8*8+7 = 71, and 100% gives 100. The result is then multiplied by column 6.
				int hitRateTens = ((result[4] == 0) ? 0 : (result[1] * 100 / result[4])) / 10;
				int hitRateOnes = ((result[4] == 0) ? 0 : (result[1] * 100 / result[4])) % 10;
				int extraScore = (hitRateTens * hitRateTens + hitRateOnes) * LevelData.EvaluateScore[(int)ConstInstance.gameMode][ConstInstance.mainLevelSelectIndex][6];
				if (Debug.isDebugBuild)
				{
					Debug.LogWarning("Hit Rate extraScore=" + extraScore);
				}
				// cumulativeScore slots 0 to 9 hold the breakdown shown on the result screen, one
				// slot per bonus source, in the order filled below.
				playerInfo.cumulativeScore[0] = extraScore;
				result[8] += extraScore;
				playerInfo.cumulativeScore[1] = headShotKillCumulativeScore.GetValue();
				playerInfo.cumulativeScore[2] = killCumulativeScore.GetValue();
				extraScore = playerInfo.gunDoubleKill * LevelData.EvaluateScore[(int)ConstInstance.gameMode][ConstInstance.mainLevelSelectIndex][7];
				if (Debug.isDebugBuild)
				{
					Debug.LogWarning("gunDoubleKill extraScore=" + extraScore);
				}
				playerInfo.cumulativeScore[3] = extraScore;
				result[8] += extraScore;
				extraScore = playerInfo.bombTripleKill * LevelData.EvaluateScore[(int)ConstInstance.gameMode][ConstInstance.mainLevelSelectIndex][8];
				if (Debug.isDebugBuild)
				{
					Debug.LogWarning("bombTripleKill extraScore=" + extraScore);
				}
				playerInfo.cumulativeScore[4] = extraScore;
				result[8] += extraScore;
				playerInfo.cumulativeScore[5] = hitComboCumulativeScore.GetValue();
				playerInfo.cumulativeScore[6] = headShotComboCumulativeScore.GetValue();
				playerInfo.cumulativeScore[7] = killComboCumulativeScore.GetValue();
				playerInfo.cumulativeScore[8] = tntComboCumulativeScore.GetValue();
				// Final HP keep bonus: bonus times rounded keep seconds times rounded HP. For
				// example, 10 * 25 * 4 = 1000 is added to both the total and slot 9.
				updateHPCombo();
				playerInfo.bestKeepCombo = Mathf.RoundToInt(hpKeepTimeBest.GetValue());
				extraScore = hpKeepComboBonus.GetValue() * Mathf.RoundToInt(hpKeepTime.GetValue()) * Mathf.RoundToInt(playerInfo.hp.GetValue());
				hpKeepComboCumulativeScore = hpKeepComboCumulativeScore.GetValue() + extraScore;
				playerInfo.cumulativeScore[9] = hpKeepComboCumulativeScore.GetValue();
				result[8] += extraScore;
				break;
			}
			// Hides play UI, pauses, removes floating labels and the 3D UI camera, then hands the
			// result to the result screen and its pop-up checks.
			NGUITools.SetActive(gamePanel.gameObject, false);
			setPause(true);
			clearAnimatedNGUI();
			uiCamera_3D.gameObject.SetActive(false);
			gameResultHandler.showGameResult(true);
			gameResultHandler.updateResults(result, gameResult == GAME_RESULT.LEVEL_FAIL);
			gameResultHandler.checkUnlockPopUp();
			gameResultHandler.checkRatingPopUp();
			gameResultHandler.checkTrialPopUp();
		}
		else if (gameStatus == GAME_STATUS_SLOWMOTION)
		{
			// Each frame in this state advances the slow-motion countdown until doGameOver moves
			// on to GAMEOVER.
			doGameOver();
		}
	}

	/// <summary>
	/// Every other frame, the gains summed in tmpFrameScore since the last display are shown as one
	/// floating "+N" label, and the sum is cleared.
	/// </summary>
	public override void LateUpdate()
	{
		if (isScoreAnimation && tmpFrameScore.GetValue() != 0 && Time.frameCount % 2 == 0)
		{
			if ((bool)gui_uiScore)
			{
				showUIScoreAnimation(gui_gameModeText1[(int)ConstInstance.gameMode].gameObject, "+" + tmpFrameScore.GetValue(), Color.yellow);
			}
			tmpFrameScore = 0;
		}
	}

	/// <summary>
	/// Builds the wave tables. It loads one template per distinct model, lists every enemy by kind,
	/// and fills the waves: from the wave rows in unlimited modes, or by constrained random
	/// placement otherwise. It then fixes each enemy's spawn time and, when waypoints are static,
	/// its spawn point.
	/// </summary>
	public override void InitWaves()
	{
		UnityScript.Lang.Array waveNpcs = null;
		int i;
		for (i = 0; i < totalWavecount; i++)
		{
			current_level_waves_id.Add(i, new UnityScript.Lang.Array());
		}
		int npcTotal = 0;
		GameObject model = null;
		// Parent for all templates. Kind i sits at local z = -5*i, and its clones are stacked
		// further back by serial number.
		GameObject modelRoot = new GameObject();
		modelRoot.name = "NpcModel";
		modelRoot.transform.position = new Vector3(110f, 1f, 0f);
		int[] profileData = null;
		int aiType = 0;
		for (i = 0; i < current_level_data[18]; i++)
		{
			npcTotal += LevelData.getNpcCount(current_level_data, i);
			int npcModel = LevelData.getNpcModel(current_level_data, i);
			string name = Enum.GetName(typeof(MODEL), npcModel);
			int equi1ID = LevelData.getNpcEquipment1(current_level_data, i);
			int equi2ID = LevelData.getNpcEquipment2(current_level_data, i);
			int animatorIdx = LevelData.getNpcAnimatorIdx(current_level_data, i);
			// The first kind that uses a model loads the prefab with its own equipment and
			// animator. Later kinds with the same model reuse that template.
			if (!NpcModelName.Contains(name))
			{
				NpcModelName.Add(name, i);
				profileData = LevelData.getNpcProfileData(LevelData.getNpcProfile(current_level_data, i));
				aiType = profileData[1];
				if (checkSpecialNpc(aiType))
				{
					if (Debug.isDebugBuild)
					{
						Debug.LogWarning("InitWave LoadModelPrefab specialNpcAIType = " + aiType);
					}
				}
				else
				{
					model = LevelData.LoadModelPrefab(npcModel, equi1ID, equi2ID, animatorIdx);
				}
				model.name = name;
				model.transform.parent = modelRoot.transform;
				model.transform.localPosition = new Vector3(0f, 0f, -i * 5);
				Animator animator = model.GetComponent<Animator>();
				// Templates stay still; generateNpc turns the Animator back on for each spawned
				// clone.
				if ((bool)animator)
				{
					animator.enabled = false;
				}
				// The template takes its hit and helmet points, which its clones copy.
				addHitPointDummy(model, name);
				NpcModel.Add(i, new UnityScript.Lang.Array());
				NpcModelBase.Add(i, new UnityScript.Lang.Array());
				(NpcModelBase[i] as UnityScript.Lang.Array).Add(model);
				ModelBodyAnimator bodyAnimator = model.GetComponent<ModelBodyAnimator>();
				// A random-skin model gets one extra template per additional skin, each with its
				// ModelBodyAnimator index set. For example, three skin objects give templates _0,
				// _1 and _2, and prepare picks among them at random.
				if ((bool)bodyAnimator && bodyAnimator.isRandomSkin)
				{
					for (int j = 1; j < bodyAnimator.modelObj.Length; j++)
					{
						GameObject skinModel = UnityEngine.Object.Instantiate(model);
						skinModel.name = model.name + "_" + j;
						skinModel.transform.parent = modelRoot.transform;
						skinModel.transform.localPosition = new Vector3(0f, 0f, -i * 5);
						ModelBodyAnimator skinAnimator = skinModel.GetComponent<ModelBodyAnimator>();
						if ((bool)skinAnimator)
						{
							skinAnimator.index = j;
						}
						(NpcModelBase[i] as UnityScript.Lang.Array).Add(skinModel);
					}
					bodyAnimator.index = 0;
					model.name = model.name + "_0";
				}
			}
			else if (!NpcModelBase.Contains(i))
			{
				if (Debug.isDebugBuild)
				{
					Debug.LogWarning("InitWave NPC " + i + " 引用已經存在的模組 " + NpcModelName[name]);
				}
				NpcModel.Add(i, new UnityScript.Lang.Array());
				NpcModelBase.Add(i, new UnityScript.Lang.Array());
				(NpcModelBase[i] as UnityScript.Lang.Array).Add((NpcModelBase[NpcModelName[name]] as UnityScript.Lang.Array)[0] as GameObject);
			}
		}
		// Each wave gets a flag array sized by kind count (column 18) for the model limit check.
		for (i = 0; i < totalWavecount; i++)
		{
			usedModel.Add(i, new int[current_level_data[18]]);
		}
		if (Debug.isDebugBuild)
		{
			Debug.Log(">>Wave Total NpcCount = " + npcTotal);
		}
		if (Debug.isDebugBuild && npcTotal < totalWavecount)
		{
			Debug.LogError("NpcCount must large than WaveCount");
		}
		if (Debug.isDebugBuild && current_level_data[10] < 1)
		{
			Debug.LogError("LEVEL_DATA_COL.WAVE_MODLE_LIMIT must large than 1");
		}
		if (Debug.isDebugBuild)
		{
			checkSpecialModelLimit();
		}
		if (Debug.isDebugBuild)
		{
			checkNpcWeight();
		}
		// Finds the first kind whose AI type is not special. The enemy list below is built from
		// that kind onward.
		for (i = 0; i < current_level_data[18]; i++)
		{
			profileData = LevelData.getNpcProfileData(LevelData.getNpcProfile(current_level_data, i));
			aiType = profileData[1];
			if (checkSpecialNpc(aiType))
			{
				if (Debug.isDebugBuild)
				{
					Debug.LogWarning("InitWave setNpctoWave specialNpcAIType = " + aiType);
				}
				continue;
			}
			break;
		}
		if (Debug.isDebugBuild)
		{
			Debug.Log(">>Wave Normal NpcCount = " + npcTotal);
		}
		// One entry per enemy holding its kind index; counts of 2 and 1 give [0, 0, 1].
		int[] npcList = new int[npcTotal];
		int listIdx = 0;
		for (; i < current_level_data[18]; i++)
		{
			int npcCount = LevelData.getNpcCount(current_level_data, i);
			for (int k = 0; k < npcCount; k++)
			{
				npcList[listIdx] = i;
				listIdx++;
			}
		}
		int[] waveTimeUnit = null;
		// Unlimited modes read wave rows that follow the NPC rows, starting at kinds *
		// NPC_DATA_COL_COUNT + NPC_DATA_START. Each row is [loop flag, time unit, overlap,
		// interval, spawn count, kind count, kinds...].
		if (isUnlimitedMode)
		{
			bool[] npcAdded = new bool[current_level_data[18]];
			UnityScript.Lang.Array npcPool = new UnityScript.Lang.Array();
			int dataStart = current_level_data[18] * LevelData.NPC_DATA_COL_COUNT + (int)LevelData.NPC_DATA_START;
			int dataOffset = 0;
			waveTimeUnit = new int[totalWavecount];
			unlimitedGenerateOverlapCnt = new int[totalWavecount];
			unlimitedWaveIntervalTime = new float[totalWavecount];
			generateTotalNpcCount = 0;
			for (i = 0; i < totalWavecount; i++)
			{
				int waveBase = dataStart + dataOffset;
				int loopStart = current_level_data[waveBase];
				waveTimeUnit[i] = current_level_data[waveBase + 1];
				unlimitedGenerateOverlapCnt[i] = current_level_data[waveBase + 2];
				unlimitedWaveIntervalTime[i] = current_level_data[waveBase + 3];
				int spawnCount = current_level_data[waveBase + 4];
				int kindCount = current_level_data[waveBase + 5];
				int[] kinds = new int[kindCount];
				int[] kindLimit = new int[kindCount];
				int[] kindUsed = new int[kindCount];
				for (int k = 0; k < kindCount; k++)
				{
					kinds[k] = current_level_data[waveBase + 6 + k];
					kindLimit[k] = LevelData.getNpcCountLimit(current_level_data, kinds[k]);
					kindUsed[k] = 0;
				}
				// Next row starts after the six header columns plus the kind list, so a row with 2
				// kinds spans 8 columns.
				dataOffset += 5 + kindCount + 1;
				if (unlimitedWaveIdx == -1 && loopStart == 1)
				{
					unlimitedWaveIdx = i;
				}
				// The first time any wave lists a kind, all of that kind's enemies join a shared
				// pool. Drawn entries are removed, so enemies not drawn carry over to later waves.
				for (int k = 0; k < kindCount; k++)
				{
					if (!npcAdded[kinds[k]])
					{
						npcAdded[kinds[k]] = true;
						int npcCount = LevelData.getNpcCount(current_level_data, kinds[k]);
						for (int l = 0; l < npcCount; l++)
						{
							npcPool.Add(kinds[k]);
						}
					}
				}
				waveNpcs = current_level_waves_id[i] as UnityScript.Lang.Array;
				// Draws spawnCount enemies at random from the pool. If the drawn kind has reached
				// its per-wave limit (0 is no limit), the pool is scanned from the front for an
				// entry whose kind in this wave still has room.
				for (int k = 0; k < spawnCount; k++)
				{
					// An empty pool skips the draw, so the wave ends up smaller than its spawn
					// count.
					if (npcPool.length <= 0)
					{
						continue;
					}
					int pick = UnityEngine.Random.Range(0, npcPool.length);
					for (int kind = 0; kind < kindCount; kind++)
					{
						if (!RuntimeServices.EqualityOperator(npcPool[pick], kinds[kind]))
						{
							continue;
						}
						if (kindLimit[kind] == 0 || kindUsed[kind] < kindLimit[kind])
						{
							kindUsed[kind]++;
							break;
						}
						for (int l = 0; l < npcPool.length; l++)
						{
							pick = l;
							int other;
							for (other = 0; other < kindCount; other++)
							{
								if (RuntimeServices.EqualityOperator(npcPool[pick], kinds[other]) && (kindLimit[other] == 0 || kindUsed[other] < kindLimit[other]))
								{
									kindUsed[other]++;
									break;
								}
							}
							if (other != kindCount)
							{
								break;
							}
						}
						break;
					}
					waveNpcs.Add(npcPool[pick]);
					npcPool.RemoveAt(pick);
				}
				if (Debug.isDebugBuild)
				{
					Debug.Log("[ Wave ID " + i + " ] = " + current_level_waves_id[i] + ", used models = " + getModelCount(i));
				}
				generateTotalNpcCount += waveNpcs.length;
			}
		}
		else
		{
			// Other modes shuffle the list and first give each wave one enemy so that no wave
			// starts empty. If the next enemy cannot appear that early, resetNpctoWave swaps in a
			// later one that can.
			npcList = Utility.Shuffle(npcList);
			int assignedCount = 0;
			for (i = 0; i < totalWavecount; i++)
			{
				// With fewer enemies than waves, the waves past the end of the list get none here.
				if (i >= npcList.Length)
				{
					continue;
				}
				waveNpcs = current_level_waves_id[i] as UnityScript.Lang.Array;
				if (waveNpcs.length <= 0)
				{
					if (!checkStartWave(i, npcList[assignedCount]))
					{
						npcList = resetNpctoWave(npcList, assignedCount, totalWavecount);
					}
					waveNpcs.Add(npcList[assignedCount]);
					(usedModel[i] as int[])[npcList[assignedCount]] = 1;
					assignedCount++;
				}
			}
			// The remaining enemies go to random waves that pass the weight, start-wave, count and
			// model checks.
			for (i = assignedCount; i < npcTotal; i++)
			{
				setNpctoWave(npcList[i]);
			}
			generateTotalNpcCount = 0;
			// Shuffles each wave's entries again, keeping only kinds that are not special. This
			// order becomes the spawn order; the total is also summed for the remaining-enemy
			// counter.
			IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(current_level_waves_id.Keys);
			while (enumerator.MoveNext())
			{
				int key = RuntimeServices.UnboxInt32(enumerator.Current);
				UnityScript.Lang.Array waveIds = current_level_waves_id[key] as UnityScript.Lang.Array;
				UnityRuntimeServices.Update(enumerator, key);
				generateTotalNpcCount += waveIds.length;
				UnityScript.Lang.Array normalNpcs = new UnityScript.Lang.Array();
				for (int k = 0; k < waveIds.length; k++)
				{
					profileData = LevelData.getNpcProfileData(LevelData.getNpcProfile(current_level_data, RuntimeServices.UnboxInt32(waveIds[k])));
					aiType = profileData[1];
					if (!checkSpecialNpc(aiType))
					{
						normalNpcs.Add(waveIds[k]);
					}
				}
				int[] shuffledNpcs = new int[normalNpcs.length];
				for (int k = 0; k < normalNpcs.length; k++)
				{
					shuffledNpcs[k] = RuntimeServices.UnboxInt32(normalNpcs[k]);
				}
				shuffledNpcs = Utility.Shuffle(shuffledNpcs);
				UnityScript.Lang.Array orderedNpcs = new UnityScript.Lang.Array();
				for (int k = 0; k < shuffledNpcs.Length; k++)
				{
					profileData = LevelData.getNpcProfileData(LevelData.getNpcProfile(current_level_data, shuffledNpcs[k]));
					aiType = profileData[1];
					if (!checkSpecialNpc(aiType))
					{
						orderedNpcs.Add(shuffledNpcs[k]);
					}
				}
				for (int k = 0; k < waveIds.length; k++)
				{
					waveIds[k] = orderedNpcs[k];
				}
				if (Debug.isDebugBuild)
				{
					Debug.Log("NEW> [ Wave ID " + key + " ] = " + current_level_waves_id[key] + ", used models = " + getModelCount(key));
					UnityRuntimeServices.Update(enumerator, key);
				}
			}
			if (Debug.isDebugBuild && generateTotalNpcCount < npcList.Length)
			{
				Debug.LogWarning("LeveData set (" + npcList.Length + ")Npcs, but current assign only (" + generateTotalNpcCount + ")");
			}
		}
		// Blitz and Expert keep the full enemy total for the clear result.
		if (ConstInstance.gameMode == GameMode.Blitz || ConstInstance.gameMode == GameMode.Expert)
		{
			levelZombieCount = generateTotalNpcCount;
		}
		updateGUI();
		// The waypoint list must be rebuilt before any point is picked below.
		EnemyWayPoint.RebuildWaypointList();
		Hashtable waveData = null;
		for (i = 0; i < totalWavecount; i++)
		{
			// The enemy in slot k spawns at k * unit / 10 seconds after the wave starts; a unit of
			// 15 gives 0, 1.5, 3.0. Unlimited modes take the unit from the wave row, other modes
			// from column 12.
			UnityScript.Lang.Array spawnTimes = new UnityScript.Lang.Array();
			UnityScript.Lang.Array waveIds = current_level_waves_id[i] as UnityScript.Lang.Array;
			int spawnOrder = -1;
			for (int k = 0; k < waveIds.length; k++)
			{
				if (isUnlimitedMode)
				{
					spawnTimes.Add((float)((spawnOrder + 1) * waveTimeUnit[i]) / 10f);
				}
				else
				{
					spawnTimes.Add((float)((spawnOrder + 1) * current_level_data[12]) / 10f);
				}
				profileData = LevelData.getNpcProfileData(LevelData.getNpcProfile(current_level_data, RuntimeServices.UnboxInt32(waveIds[k])));
				aiType = profileData[1];
				if (checkSpecialNpc(aiType) && Debug.isDebugBuild)
				{
					Debug.LogWarning("InitWave setNpcPoint specialNpcAIType = " + aiType);
				}
				spawnOrder++;
			}
			UnityScript.Lang.Array spawnPoints = null;
			// Static waypoints are chosen now, wave by wave, with the same per-wave table rotation
			// that setNextWave uses for dynamic points.
			if (!useDynamicWayPoint)
			{
				spawnPoints = new UnityScript.Lang.Array();
				if (isWaveOverlap)
				{
					preSecondWaveWayPointCheck = preFirstWaveWayPointCheck;
					preFirstWaveWayPointCheck = WayPointCheck;
				}
				WayPointCheck = new Hashtable();
				for (int k = 0; k < waveIds.length; k++)
				{
					// -1 means the kind has no spawn points and -2 means none was free; both are
					// stored as they are.
					int pointIdx = setNpcPoint(RuntimeServices.UnboxInt32(waveIds[k]), i);
					if (Debug.isDebugBuild && pointIdx == -2)
					{
						Debug.LogError(i + "-" + k + "-> Error!!! Can not find any waypoint");
					}
					profileData = LevelData.getNpcProfileData(LevelData.getNpcProfile(current_level_data, RuntimeServices.UnboxInt32(waveIds[k])));
					aiType = profileData[1];
					if (checkSpecialNpc(aiType))
					{
						if (Debug.isDebugBuild)
						{
							Debug.LogWarning("InitWave setNpcPoint specialNpcAIType = " + aiType);
						}
					}
					else
					{
						spawnPoints.Add(pointIdx);
					}
				}
				if (Debug.isDebugBuild)
				{
					Debug.Log(i + "->Npc_point = " + spawnPoints);
				}
			}
			// Combines time, kind and optional point per slot into the wave data that
			// preGenerateNpc and generateNpcCheck read.
			waveData = new Hashtable();
			for (int k = 0; k < waveIds.length; k++)
			{
				UnityScript.Lang.Array npcData = new UnityScript.Lang.Array();
				npcData.Add(spawnTimes[k]);
				npcData.Add(waveIds[k]);
				if (!useDynamicWayPoint)
				{
					npcData.Add(spawnPoints[k]);
				}
				waveData.Add(k, npcData);
			}
			current_level_waves_data.Add(i, waveData);
		}
		// Everything after this only prints the tables in debug builds.
		if (!Debug.isDebugBuild)
		{
			return;
		}
		IEnumerator waveEnumerator = UnityRuntimeServices.GetEnumerator(current_level_waves_data.Keys);
		while (waveEnumerator.MoveNext())
		{
			int waveKey = RuntimeServices.UnboxInt32(waveEnumerator.Current);
			waveData = current_level_waves_data[waveKey] as Hashtable;
			UnityRuntimeServices.Update(waveEnumerator, waveKey);
			IEnumerator npcEnumerator = UnityRuntimeServices.GetEnumerator(waveData.Keys);
			while (npcEnumerator.MoveNext())
			{
				int npcKey = RuntimeServices.UnboxInt32(npcEnumerator.Current);
				if (Debug.isDebugBuild)
				{
					Debug.Log("[ Wave " + waveKey + "-" + npcKey + " ] = " + waveData[npcKey]);
					UnityRuntimeServices.Update(waveEnumerator, waveKey);
					UnityRuntimeServices.Update(npcEnumerator, npcKey);
				}
			}
		}
	}

	/// <summary>
	/// Linear search for the first position holding newID. On a miss it logs in debug builds and
	/// returns 0.
	/// </summary>
	public override int findIDIndex(UnityScript.Lang.Array IDArray, int newID)
	{
		for (int i = 0; i < IDArray.length; i++)
		{
			if (RuntimeServices.EqualityOperator(IDArray[i], newID))
			{
				return i;
			}
		}
		if (Debug.isDebugBuild)
		{
			Debug.LogError("findIDIndex 找不到ID原位置!!");
		}
		return 0;
	}

	/// <summary>
	/// Picks a spawn point for one enemy of kind npcIdx from that kind's candidate ids in
	/// EnemyWayPoint.NpcIDHashtable. Returns -1 when the kind has no candidates and -2 when none is
	/// free. With dynamic waypoints and fixed quota left, the candidates that EnemyWayPoint.Find
	/// resolves are tried first, and a success uses up one unit of quota.
	/// </summary>
	public override int setNpcPoint(int npcIdx, int waveIndex)
	{
		object pointData = EnemyWayPoint.NpcIDHashtable[npcIdx];
		if (!(pointData is UnityScript.Lang.Array))
		{
			pointData = RuntimeServices.Coerce(pointData, typeof(UnityScript.Lang.Array));
		}
		UnityScript.Lang.Array pointIds = (UnityScript.Lang.Array)pointData;
		if (RuntimeServices.EqualityOperator(pointIds, null) || pointIds.length == 0)
		{
			if (Debug.isDebugBuild)
			{
				Debug.LogWarning(npcIdx + "-> Warning!!! 此兵種沒有出兵點或不需要配置");
			}
			return -1;
		}
		int[] candidates = null;
		int pointIdx;
		if (useDynamicWayPoint && generateFixPoint_count > 0)
		{
			UnityScript.Lang.Array fixedPoints = new UnityScript.Lang.Array();
			for (int k = 0; k < pointIds.length; k++)
			{
				EnemyWayPoint wayPoint = EnemyWayPoint.Find(RuntimeServices.UnboxInt32(pointIds[k])) as EnemyWayPoint;
				if ((bool)wayPoint)
				{
					fixedPoints.Add(pointIds[k]);
				}
			}
			if (fixedPoints.length > 0)
			{
				if (Debug.isDebugBuild)
				{
					Debug.Log("固定出兵點陣列=" + fixedPoints);
				}
				candidates = new int[fixedPoints.length];
				for (int k = 0; k < fixedPoints.length; k++)
				{
					candidates[k] = RuntimeServices.UnboxInt32(fixedPoints[k]);
				}
				pointIdx = checkPoint(candidates, npcIdx, waveIndex);
				if (pointIdx != -1)
				{
					generateFixPoint_count--;
					return pointIdx;
				}
				if (Debug.isDebugBuild)
				{
					Debug.LogWarning("找不到可用的固定出兵點!!! npcIdx= " + npcIdx);
				}
			}
			else if (Debug.isDebugBuild)
			{
				Debug.LogWarning("無任何固定出兵點!!!");
			}
		}
		// Falls back to the full candidate list, which also holds the ids tried above.
		candidates = new int[pointIds.length];
		for (int k = 0; k < candidates.Length; k++)
		{
			candidates[k] = RuntimeServices.UnboxInt32(pointIds[k]);
		}
		pointIdx = checkPoint(candidates, npcIdx, waveIndex);
		if (pointIdx != -1)
		{
			return pointIdx;
		}
		if (Debug.isDebugBuild)
		{
			Debug.LogWarning("找不到可用的跟隨式出兵點!!!");
		}
		return -2;
	}

	/// <summary>
	/// Shuffles the candidates and returns the first acceptable id, or -1. Unlimited modes require
	/// a resolved waypoint that is enabled for this wave and not marked used. Other modes skip ids
	/// already taken this wave, or in the two previous waves when waves overlap. They also skip
	/// points not yet enabled, and record the id they grant.
	/// </summary>
	public override int checkPoint(int[] candidates, int npcIdx, int waveIndex)
	{
		candidates = Utility.Shuffle(candidates);
		EnemyWayPoint wayPoint = null;
		if (isUnlimitedMode)
		{
			for (int i = 0; i < candidates.Length; i++)
			{
				wayPoint = EnemyWayPoint.Find(candidates[i]);
				if ((bool)wayPoint)
				{
					// A waypoint can be used only from its enableWave onward; with enableWave 3,
					// wave indices 0 to 2 skip it.
					if (waveIndex < wayPoint.enableWave)
					{
						if (Debug.isDebugBuild)
						{
							Debug.LogWarning("checkPoint " + candidates[i] + " 啟用波次=" + wayPoint.enableWave + ",目前波次=" + waveIndex);
						}
						continue;
					}
					if (wayPoint.hasUsed)
					{
						if (Debug.isDebugBuild)
						{
							Debug.LogWarning("checkPoint " + candidates[i] + " 已標記使用");
						}
						continue;
					}
					return candidates[i];
				}
			}
		}
		else
		{
			for (int i = 0; i < candidates.Length; i++)
			{
				if (isWaveOverlap)
				{
					if (WayPointCheck.Contains(candidates[i]) || preFirstWaveWayPointCheck.Contains(candidates[i]) || preSecondWaveWayPointCheck.Contains(candidates[i]))
					{
						continue;
					}
				}
				else if (WayPointCheck.Contains(candidates[i]))
				{
					continue;
				}
				wayPoint = EnemyWayPoint.Find(candidates[i]);
				// Here an id that does not resolve to a waypoint is still accepted; only a
				// resolved, not-yet-enabled point is skipped.
				if ((bool)wayPoint && waveIndex < wayPoint.enableWave)
				{
					if (Debug.isDebugBuild)
					{
						Debug.LogWarning("checkPoint " + candidates[i] + " 啟用波次=" + wayPoint.enableWave + ",目前波次=" + waveIndex);
					}
					continue;
				}
				WayPointCheck.Add(candidates[i], 1);
				return candidates[i];
			}
		}
		return -1;
	}

	/// <summary>
	/// Places NpcCount enemies of one kind, each into its own random legal wave.
	/// </summary>
	public override void setNpctoWave(int NpcIdx, int NpcCount)
	{
		for (int i = 0; i < NpcCount; i++)
		{
			setNpctoWave(NpcIdx);
		}
	}

	/// <summary>
	/// Tries the waves in random order and adds the enemy to the first one that passes both the
	/// wave limit check and the model limit check, marking its kind as used there. If no wave
	/// passes, the enemy is dropped and a debug error is logged.
	/// </summary>
	public override void setNpctoWave(int NpcIdx)
	{
		int[] waveOrder = new int[totalWavecount];
		int i;
		for (i = 0; i < totalWavecount; i++)
		{
			waveOrder[i] = i;
		}
		waveOrder = Utility.Shuffle(waveOrder);
		for (i = 0; i < totalWavecount; i++)
		{
			if (checkWaveLimit(waveOrder[i], NpcIdx) && checkModelLimit(waveOrder[i], NpcIdx))
			{
				(usedModel[waveOrder[i]] as int[])[NpcIdx] = 1;
				UnityScript.Lang.Array waveNpcs = current_level_waves_id[waveOrder[i]] as UnityScript.Lang.Array;
				waveNpcs.Add(NpcIdx);
				break;
			}
		}
		if (Debug.isDebugBuild && i == totalWavecount)
		{
			Debug.LogError("NpcIdx " + NpcIdx + " can not set to any Wave");
		}
	}

	/// <summary>
	/// Rejects a wave that comes before the kind's start wave, one whose weight would exceed column
	/// 11, or one that already holds the kind's count limit (0 means no limit). For example, with a
	/// limit of 10 and existing weights 3 + 4, a new enemy of weight 4 gives 11 and is rejected.
	/// </summary>
	public override bool checkWaveLimit(int waveID, int newNpcIdx)
	{
		if (!checkStartWave(waveID, newNpcIdx))
		{
			return false;
		}
		int totalWeight = 0;
		int sameNpcCount = 0;
		UnityScript.Lang.Array waveNpcs = current_level_waves_id[waveID] as UnityScript.Lang.Array;
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(waveNpcs);
		while (enumerator.MoveNext())
		{
			int npcIdx = RuntimeServices.UnboxInt32(enumerator.Current);
			totalWeight += LevelData.getNpcWeight(current_level_data, npcIdx);
			UnityRuntimeServices.Update(enumerator, npcIdx);
			if (npcIdx == newNpcIdx)
			{
				sameNpcCount++;
			}
		}
		if (totalWeight + LevelData.getNpcWeight(current_level_data, newNpcIdx) > current_level_data[11])
		{
			return false;
		}
		if (LevelData.getNpcCountLimit(current_level_data, newNpcIdx) != 0)
		{
			if (sameNpcCount >= LevelData.getNpcCountLimit(current_level_data, newNpcIdx))
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Wave ids are 0-based and compared directly with the kind's start-wave value.
	/// </summary>
	public override bool checkStartWave(int waveID, int newNpcIdx)
	{
		int npcWaveStart = LevelData.getNpcWaveStart(current_level_data, newNpcIdx);
		if (waveID < npcWaveStart)
		{
			if (Debug.isDebugBuild)
			{
				Debug.LogWarning("checkStartWave: Can not set NpcIdx " + newNpcIdx + " at wave " + waveID + "(Wave Start:" + LevelData.getNpcWaveStart(current_level_data, newNpcIdx) + ")");
			}
			return false;
		}
		return true;
	}

	/// <summary>
	/// Debug-only check that no single kind is heavier than a whole wave may hold.
	/// </summary>
	public override void checkNpcWeight()
	{
		for (int i = 0; i < current_level_data[18]; i++)
		{
			int weight = LevelData.getNpcWeight(current_level_data, i);
			if (weight > current_level_data[11] && Debug.isDebugBuild)
			{
				Debug.LogError("NPC Index " + i + " weight(" + weight + ") must smaller than wave limit(" + current_level_data[11] + ")");
			}
		}
	}

	/// <summary>
	/// A kind already in the wave always passes. A new kind passes only while the wave has fewer
	/// distinct kinds than column 10; with a limit of 3, a fourth kind is refused.
	/// </summary>
	public override bool checkModelLimit(int waveID, int newNpcIdx)
	{
		if ((usedModel[waveID] as int[])[newNpcIdx] == 1)
		{
			return true;
		}
		if (getModelCount(waveID) >= current_level_data[10])
		{
			if (Debug.isDebugBuild)
			{
				Debug.Log("checkModelLimit: Wave " + waveID + " has up to ModelLimit = " + current_level_data[10]);
			}
			return false;
		}
		return true;
	}

	/// <summary>
	/// Counts the kinds flagged in the wave's usedModel array.
	/// </summary>
	public override int getModelCount(int waveID)
	{
		object modelData = usedModel[waveID];
		if (!(modelData is int[]))
		{
			modelData = RuntimeServices.Coerce(modelData, typeof(int[]));
		}
		int[] models = (int[])modelData;
		int count = 0;
		for (int i = 0; i < models.Length; i++)
		{
			if (models[i] == 1)
			{
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// Runs checkSpecialNpc on every kind's AI type; the results are not used.
	/// </summary>
	public override void checkSpecialModelLimit()
	{
		int[] profileData = null;
		for (int i = 0; i < current_level_data[18]; i++)
		{
			profileData = LevelData.getNpcProfileData(LevelData.getNpcProfile(current_level_data, i));
			checkSpecialNpc(profileData[1]);
		}
	}

	/// <summary>
	/// In this class every AI type counts as normal, so every enemy takes the normal loading and
	/// spawning path.
	/// </summary>
	public override bool checkSpecialNpc(int AIType)
	{
		return false;
	}

	/// <summary>
	/// Looks from index start for the first entry whose kind may appear in wave swapIdx and swaps
	/// it into position swapIdx. The position index doubles as the wave number. If none qualifies,
	/// the array is returned unchanged.
	/// </summary>
	public override int[] resetNpctoWave(int[] NpcArray, int swapIdx, int start)
	{
		for (int i = start; i < NpcArray.Length; i++)
		{
			if (checkStartWave(swapIdx, NpcArray[i]))
			{
				if (Debug.isDebugBuild)
				{
					Debug.Log("resetNpc: Swap NpcID " + NpcArray[swapIdx] + " to " + NpcArray[i]);
				}
				int swap = NpcArray[swapIdx];
				NpcArray[swapIdx] = NpcArray[i];
				NpcArray[i] = swap;
				return NpcArray;
			}
		}
		if (Debug.isDebugBuild)
		{
			Debug.LogWarning("resetNpc: Can not find a legal ID");
		}
		return NpcArray;
	}

	/// <summary>
	/// Returns true at once after an escape. Otherwise it adds frame time and returns false until
	/// the pause has been passed; with a 1.0 s interval and 0.02 s frames, that takes about 51
	/// calls.
	/// </summary>
	public override bool checkWaveInterval()
	{
		if (isLastErase)
		{
			return true;
		}
		if (waveIntervalPass <= waveIntervalTime)
		{
			waveIntervalPass += Time.deltaTime;
			return false;
		}
		return true;
	}

	/// <summary>
	/// Starts the next wave. Unlimited modes first load that wave's overlap and interval, and Blitz
	/// and Defense drop the interval. It then resets the wave timers, fixes the fixed-point quota,
	/// rotates the waypoint tables and prepares every enemy of the wave as an inactive clone.
	/// </summary>
	public override void setNextWave()
	{
		if (isUnlimitedMode)
		{
			// currentWaveIndex still holds the 0-based index of the wave about to start here,
			// because it is incremented below.
			generateOverlap_count = unlimitedGenerateOverlapCnt[currentWaveIndex];
			isWaveOverlap = generateOverlap_count > 0;
			waveIntervalTime = unlimitedWaveIntervalTime[currentWaveIndex] / 10f;
			zombieWaveIndex++;
			if (ConstInstance.gameMode == GameMode.Blitz || ConstInstance.gameMode == GameMode.Defense)
			{
				waveIntervalTime = 0f;
			}
		}
		currentNpcIndex = 0;
		currentWaveIndex++;
		generateNpcTime = 0f;
		isLastErase = false;
		wavePassTime = 0f;
		waveIntervalPass = 0f;
		// After the increment the index is 1-based, hence the -1.
		object waveData = current_level_waves_id[currentWaveIndex - 1];
		if (!(waveData is UnityScript.Lang.Array))
		{
			waveData = RuntimeServices.Coerce(waveData, typeof(UnityScript.Lang.Array));
		}
		UnityScript.Lang.Array waveNpcs = (UnityScript.Lang.Array)waveData;
		generateNpcCount = waveNpcs.length;
		if (Debug.isDebugBuild)
		{
			Debug.Log(waveNpcs + ", generateNpcCount = " + generateNpcCount);
		}
		// Integer percentage of the wave size; 7 enemies at 30 gives 2 spawns that try fixed
		// points.
		generateFixPoint_count = generateNpcCount * current_level_data[14] / 100;
		if (Debug.isDebugBuild)
		{
			Debug.Log("generateFixPoint_count = " + generateFixPoint_count);
		}
		LeftNpcCount += generateNpcCount;
		updateGUI();
		if (useDynamicWayPoint)
		{
			if (isWaveOverlap)
			{
				preSecondWaveWayPointCheck = preFirstWaveWayPointCheck;
				preFirstWaveWayPointCheck = WayPointCheck;
			}
			WayPointCheck = new Hashtable();
		}
		int npcIndex = 0;
		bool audioEnabled = false;
		for (int i = 0; i < generateNpcCount; i++)
		{
			npcIndex = i;
			if (Debug.isDebugBuild)
			{
				Debug.Log(" i : " + i + " , NpcObject.length: " + NpcObject.Length + " , generateNpcCount:" + generateNpcCount);
			}
			NpcObject[i] = preGenerateNpc(npcIndex);
			// Audio is switched on for the first enemy that has an AudioDynamicObjectOnStart, and
			// only that one in the wave.
			if (!audioEnabled)
			{
				AudioDynamicObjectOnStart audioObject = NpcObject[i].GetComponent<AudioDynamicObjectOnStart>();
				if ((bool)audioObject)
				{
					audioObject.SetTurnOff(_set: false);
					audioEnabled = true;
				}
			}
			NpcIndex[i] = npcIndex;
			addUpWaveGameObject(NpcObject[i]);
		}
	}

	/// <summary>
	/// Stores the object in the first empty or destroyed slot. If every slot holds a live object,
	/// it is not recorded.
	/// </summary>
	public override void addUpWaveGameObject(GameObject _go)
	{
		if (_go == null)
		{
			return;
		}
		for (int i = 0; i < saveUpWaveEnemyGameObject.Length; i++)
		{
			if (!saveUpWaveEnemyGameObject[i])
			{
				saveUpWaveEnemyGameObject[i] = _go;
				break;
			}
		}
	}

	/// <summary>
	/// Makes one inactive clone per enemy in every wave, with a random skin when the kind has
	/// several templates. Each clone is placed behind its template by serial number. Clones of a
	/// kind differ only by skin, so the key order of the Hashtable walk does not matter. Afterwards
	/// unlimited modes only deactivate the templates so loops can clone them again; other modes
	/// destroy them.
	/// </summary>
	public override void prepareGenerateAllNpc()
	{
		if (Debug.isDebugBuild)
		{
			Debug.Log("prepareGenerateAllNpc");
		}
		NpcModelIdx = new int[current_level_data[18]];
		int[] npcSerial = new int[current_level_data[18]];
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(current_level_waves_id.Keys);
		while (enumerator.MoveNext())
		{
			int waveKey = RuntimeServices.UnboxInt32(enumerator.Current);
			IEnumerator npcEnumerator = UnityRuntimeServices.GetEnumerator(current_level_waves_id[waveKey]);
			UnityRuntimeServices.Update(enumerator, waveKey);
			while (npcEnumerator.MoveNext())
			{
				int npcId = RuntimeServices.UnboxInt32(npcEnumerator.Current);
				int skinIdx = 0;
				UnityScript.Lang.Array models = NpcModel[npcId] as UnityScript.Lang.Array;
				UnityRuntimeServices.Update(npcEnumerator, npcId);
				UnityScript.Lang.Array baseModels = NpcModelBase[npcId] as UnityScript.Lang.Array;
				UnityRuntimeServices.Update(npcEnumerator, npcId);
				if (baseModels.length > 1)
				{
					skinIdx = UnityEngine.Random.Range(0, baseModels.length);
				}
				GameObject gameObject = UnityEngine.Object.Instantiate(baseModels[skinIdx] as GameObject);
				gameObject.name = (baseModels[skinIdx] as GameObject).name + "-" + npcSerial[npcId];
				UnityRuntimeServices.Update(npcEnumerator, npcId);
				gameObject.transform.parent = (baseModels[skinIdx] as GameObject).transform.parent;
				gameObject.transform.localPosition = new Vector3(0, 0, (baseModels[skinIdx] as GameObject).transform.localPosition.z - npcSerial[npcId]);
				UnityRuntimeServices.Update(npcEnumerator, npcId);
				gameObject.SetActive(false);
				models.Add(gameObject);
				npcSerial[npcId] = npcSerial[npcId] + 1;
				UnityRuntimeServices.Update(npcEnumerator, npcId);
			}
		}
		IEnumerator baseEnumerator = UnityRuntimeServices.GetEnumerator(NpcModelBase.Keys);
		while (baseEnumerator.MoveNext())
		{
			int npcKey = RuntimeServices.UnboxInt32(baseEnumerator.Current);
			UnityScript.Lang.Array baseModels = NpcModelBase[npcKey] as UnityScript.Lang.Array;
			UnityRuntimeServices.Update(baseEnumerator, npcKey);
			GameObject baseModel = null;
			for (int i = 0; i < baseModels.length; i++)
			{
				object obj = baseModels[i];
				if (!(obj is GameObject))
				{
					obj = RuntimeServices.Coerce(obj, typeof(GameObject));
				}
				baseModel = (GameObject)obj;
				if (isUnlimitedMode)
				{
					baseModel.SetActive(false);
				}
				else
				{
					UnityEngine.Object.Destroy(baseModel);
				}
			}
			if (!isUnlimitedMode)
			{
				baseModels.Clear();
			}
		}
	}

	/// <summary>
	/// Takes the next free clone of this slot's kind, moves it to its parent's world position and
	/// detaches it. It then sets its HP and death object and leaves it inactive for generateNpc. HP
	/// is base plus unlimitedExtraHP, and Blitz then scales it by column 7 percent; for example,
	/// (100 + 20) * 50 / 100 = 60.
	/// </summary>
	public override GameObject preGenerateNpc(int index)
	{
		object waveData = current_level_waves_data[currentWaveIndex - 1];
		if (!(waveData is Hashtable))
		{
			waveData = RuntimeServices.Coerce(waveData, typeof(Hashtable));
		}
		Hashtable waveTable = (Hashtable)waveData;
		object npcData = waveTable[index];
		if (!(npcData is UnityScript.Lang.Array))
		{
			npcData = RuntimeServices.Coerce(npcData, typeof(UnityScript.Lang.Array));
		}
		UnityScript.Lang.Array npcEntry = (UnityScript.Lang.Array)npcData;
		int npcId = RuntimeServices.UnboxInt32(npcEntry[1]);
		if (Debug.isDebugBuild)
		{
			Debug.Log("preGenerateNpc index = " + index + ", modelIdx = " + NpcModelIdx[npcId]);
		}
		if (Debug.isDebugBuild)
		{
			Debug.Log("preGenerateNpc NpcID = " + npcId);
		}
		int[] npcProfileData = LevelData.getNpcProfileData(LevelData.getNpcProfile(current_level_data, npcId));
		GameObject npc = (NpcModel[npcId] as UnityScript.Lang.Array)[NpcModelIdx[npcId]] as GameObject;
		npc.transform.position = npc.transform.parent.position;
		npc.transform.parent = null;
		npc.name = npc.name + "_" + currentWaveIndex + "-" + index;
		ModelHP modelHP = npc.GetComponent<ModelHP>();
		if ((bool)modelHP)
		{
			float hp = LevelData.getNpcHP(current_level_data, npcId);
			hp += unlimitedExtraHP;
			if (ConstInstance.gameMode == GameMode.Blitz)
			{
				hp = hp * (float)current_level_data[7] / 100f;
			}
			modelHP.setDamageHP(LevelData.getNpcAttack(current_level_data, npcId), hp);
			// Profile column 6 equal to 1 marks a boss. Its enemy damage is set from a tenth of
			// the HP value already passed to setDamageHP.
			if (npcProfileData[6] == 1)
			{
				modelHP.isBoss = true;
				hp *= 0.1f;
				modelHP.setEnemyDamage(hp);
			}
			// Enemies with a death animation take the matching clone from the kind's +100 entry
			// and park it hidden at local x -10.
			if (modelHP.isPerformDeath)
			{
				GameObject deadModel = (NpcModel[npcId + 100] as UnityScript.Lang.Array)[NpcModelIdx[npcId]] as GameObject;
				modelHP.deadObject = deadModel;
				int hideX = -10;
				Vector3 localPosition = deadModel.transform.localPosition;
				localPosition.x = hideX;
				deadModel.transform.localPosition = localPosition;
				deadModel.transform.parent = null;
				deadModel.name = deadModel.name + "_" + currentWaveIndex + "-" + index;
				deadModel.SetActive(false);
			}
		}
		npc.SetActive(false);
		NpcModelIdx[npcId]++;
		return npc;
	}

	/// <summary>
	/// Used when Endless or Defense loops. It rebuilds clones only for waves from the loop start,
	/// from the templates that prepareGenerateAllNpc kept. Enemies with a death animation also get
	/// a clone from the +100 templates with the same skin index. Serial numbers restart at 0, so
	/// names repeat across loops.
	/// </summary>
	public override void prepareGenerateUnlimitedNpc()
	{
		if (Debug.isDebugBuild)
		{
			Debug.Log("prepareGenerateHuntingUnlimitedNpc");
		}
		int[] npcSerial = new int[current_level_data[18]];
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(current_level_waves_id.Keys);
		while (enumerator.MoveNext())
		{
			int waveKey = RuntimeServices.UnboxInt32(enumerator.Current);
			if (waveKey < unlimitedWaveIdx)
			{
				continue;
			}
			IEnumerator npcEnumerator = UnityRuntimeServices.GetEnumerator(current_level_waves_id[waveKey]);
			UnityRuntimeServices.Update(enumerator, waveKey);
			while (npcEnumerator.MoveNext())
			{
				int npcId = RuntimeServices.UnboxInt32(npcEnumerator.Current);
				int skinIdx = 0;
				UnityScript.Lang.Array models = NpcModel[npcId] as UnityScript.Lang.Array;
				UnityRuntimeServices.Update(npcEnumerator, npcId);
				UnityScript.Lang.Array baseModels = NpcModelBase[npcId] as UnityScript.Lang.Array;
				UnityRuntimeServices.Update(npcEnumerator, npcId);
				if (baseModels.length > 1)
				{
					skinIdx = UnityEngine.Random.Range(0, baseModels.length);
				}
				GameObject gameObject = UnityEngine.Object.Instantiate(baseModels[skinIdx] as GameObject);
				gameObject.name = (baseModels[skinIdx] as GameObject).name + "-" + npcSerial[npcId];
				UnityRuntimeServices.Update(npcEnumerator, npcId);
				gameObject.transform.parent = (baseModels[skinIdx] as GameObject).transform.parent;
				gameObject.transform.localPosition = new Vector3(0, 0, (baseModels[skinIdx] as GameObject).transform.localPosition.z - npcSerial[npcId]);
				UnityRuntimeServices.Update(npcEnumerator, npcId);
				gameObject.SetActive(false);
				models.Add(gameObject);
				ModelHP modelHP = gameObject.GetComponent<ModelHP>();
				if ((bool)modelHP && modelHP.isPerformDeath)
				{
					UnityScript.Lang.Array deadModels = NpcModel[npcId + 100] as UnityScript.Lang.Array;
					UnityRuntimeServices.Update(npcEnumerator, npcId);
					UnityScript.Lang.Array deadBaseModels = NpcModelBase[npcId + 100] as UnityScript.Lang.Array;
					UnityRuntimeServices.Update(npcEnumerator, npcId);
					GameObject deadModel = UnityEngine.Object.Instantiate(deadBaseModels[skinIdx] as GameObject);
					deadModel.name = (deadBaseModels[skinIdx] as GameObject).name + "-" + npcSerial[npcId];
					UnityRuntimeServices.Update(npcEnumerator, npcId);
					deadModel.transform.parent = (deadBaseModels[skinIdx] as GameObject).transform.parent;
					deadModel.transform.localPosition = new Vector3(0, 0, (deadBaseModels[skinIdx] as GameObject).transform.localPosition.z - npcSerial[npcId]);
					UnityRuntimeServices.Update(npcEnumerator, npcId);
					deadModel.SetActive(false);
					deadModels.Add(deadModel);
				}
				npcSerial[npcId] = npcSerial[npcId] + 1;
				UnityRuntimeServices.Update(npcEnumerator, npcId);
			}
		}
	}

	/// <summary>
	/// Spawns at most one enemy per frame, once the time since the wave started passes that enemy's
	/// spawn time. Blitz and Defense ignore spawn times, so their waves come out one per frame.
	/// </summary>
	public override void generateNpcCheck()
	{
		if (generateNpcCount <= 0)
		{
			return;
		}
		generateNpcTime += Time.deltaTime;
		object waveData = current_level_waves_data[currentWaveIndex - 1];
		if (!(waveData is Hashtable))
		{
			waveData = RuntimeServices.Coerce(waveData, typeof(Hashtable));
		}
		Hashtable waveTable = (Hashtable)waveData;
		object npcData = waveTable[NpcIndex[currentNpcIndex]];
		if (!(npcData is UnityScript.Lang.Array))
		{
			npcData = RuntimeServices.Coerce(npcData, typeof(UnityScript.Lang.Array));
		}
		UnityScript.Lang.Array npcEntry = (UnityScript.Lang.Array)npcData;
		float spawnTime = RuntimeServices.UnboxSingle(npcEntry[0]);
		if (ConstInstance.gameMode == GameMode.Blitz || ConstInstance.gameMode == GameMode.Defense)
		{
			spawnTime = 0f;
		}
		if (!(generateNpcTime <= spawnTime))
		{
			if (Debug.isDebugBuild)
			{
				Debug.Log("generateNpc tempArray = " + npcEntry);
			}
			int[] npcProfileData = LevelData.getNpcProfileData(LevelData.getNpcProfile(current_level_data, RuntimeServices.UnboxInt32(npcEntry[1])));
			int aiType = npcProfileData[1];
			// -3 tells setNpcAI to choose the point itself, either from the stored point or by
			// calling setNpcPoint.
			int pointIdx = -3;
			if (checkSpecialNpc(aiType))
			{
				if (Debug.isDebugBuild)
				{
					Debug.LogWarning("generateNpcCheck specialNpcAIType = " + aiType);
				}
			}
			else
			{
				generateNpc(pointIdx, npcEntry);
			}
		}
	}

	public override int generateNpc(int _pointIdx, UnityScript.Lang.Array tempArray)
	{
		return generateNpc(_pointIdx, tempArray, false);
	}

	/// <summary>
	/// Spawns the current slot's clone. A negative alive count is first clamped to 0. A late spawn
	/// gets the big-head time still left. If no point was found, the clone and its death object are
	/// destroyed and counted as gone. Either way the slot cursor advances and the waiting count
	/// drops.
	/// </summary>
	public override int generateNpc(int _pointIdx, UnityScript.Lang.Array tempArray, bool getHPScript)
	{
		if (currentNpcCount < 0)
		{
			currentNpcCount = 0;
		}
		GameObject npc = NpcObject[currentNpcIndex];
		ModelHP modelHP = null;
		if (isBigHeadMode)
		{
			modelHP = npc.GetComponent<ModelHP>();
			if ((bool)modelHP)
			{
				modelHP.setBigHeadMode(bigHeadTime - bigHeadTimeCnt);
			}
		}
		int pointIdx = setNpcAI(npc, tempArray, _pointIdx, currentWaveIndex);
		if (pointIdx >= 0)
		{
			Animator animator = npc.GetComponent<Animator>();
			if ((bool)animator)
			{
				animator.enabled = true;
			}
			npc.SetActive(true);
			currentNpcCount++;
		}
		else
		{
			if (Debug.isDebugBuild)
			{
				Debug.LogError("generateNpc Failed! ");
			}
			modelHP = npc.GetComponent<ModelHP>();
			if ((bool)modelHP)
			{
				UnityEngine.Object.Destroy(modelHP.deadObject);
			}
			UnityEngine.Object.Destroy(npc);
			updateLeft();
		}
		generateNpcCount--;
		currentNpcIndex++;
		if (Debug.isDebugBuild)
		{
			Debug.Log("generateNpc generateNpcCount = " + generateNpcCount);
		}
		return pointIdx;
	}

	/// <summary>
	/// Resolves the spawn point and stops with that value if it is negative. Otherwise it adds the
	/// AI component named in NPC_AI_NAME for this AI type and fills it from the profile: flash
	/// settings from columns 3 to 5, kind id, waypoint and melee tip. A second named component
	/// follows.
	/// </summary>
	public override int setNpcAI(GameObject model_go, UnityScript.Lang.Array npcData, int _pointIdx, int waveIndex)
	{
		int[] npcProfileData = LevelData.getNpcProfileData(LevelData.getNpcProfile(current_level_data, RuntimeServices.UnboxInt32(npcData[1])));
		int aiType = npcProfileData[1];
		if (Debug.isDebugBuild)
		{
			Debug.Log("setNpcAI NpcAIType = " + aiType);
		}
		int pointIdx = RuntimeServices.UnboxInt32((_pointIdx == -3) ? (useDynamicWayPoint ? ((object)setNpcPoint(RuntimeServices.UnboxInt32(npcData[1]), waveIndex)) : npcData[2]) : ((object)_pointIdx));
		if (Debug.isDebugBuild)
		{
			Debug.Log("setNpcAI pointIdx = " + pointIdx);
		}
		if (pointIdx < 0)
		{
			if (Debug.isDebugBuild)
			{
				Debug.LogError("Error! 無法找到可用出兵點: " + pointIdx);
			}
			return pointIdx;
		}
		int aiDataIdx = 0;
		if (Debug.isDebugBuild)
		{
			Debug.Log("setNpcAI NpcAI name = " + LevelData.NPC_AI_NAME[aiType][aiDataIdx * 2]);
		}
		NpcAI = model_go.AddComponent(Type.GetType(LevelData.NPC_AI_NAME[aiType][aiDataIdx * 2])) as AI_Base;
		NpcAI.isflashable = npcProfileData[3] == 1;
		NpcAI.flashedTimeMin = npcProfileData[4];
		NpcAI.flashedTimeReduction = npcProfileData[5];
		NpcAI.NpcID = RuntimeServices.UnboxInt32(npcData[1]);
		// waveIndex here is the 1-based current wave, so wave 3 of 10 gives 0.3 and the last wave
		// gives 1.0.
		float waveDegree = (float)waveIndex / (float)totalWavecount;
		NpcAI.WaveDegree = waveDegree;
		NpcAI.setProfile(LevelData.getNpcProfileData(LevelData.getNpcProfile(current_level_data, RuntimeServices.UnboxInt32(npcData[1]))));
		NpcAI.setAIData(aiDataIdx);
		NpcAI.setWayPoint(pointIdx);
		NpcAI.setMeleeTip(true, inputControl.getTrailMeleeDistance());
		model_go.AddComponent(Type.GetType(LevelData.NPC_AI_NAME[aiType][aiDataIdx * 2 + 1]));
		return pointIdx;
	}

	/// <summary>
	/// A death: one fewer enemy alive and remaining, the escape shortcut is cleared, then scoring
	/// runs.
	/// </summary>
	public override void killNpc(GameObject gameObject, bool updateKill, bool isFlashed, HurtKind hurtKind)
	{
		if (Debug.isDebugBuild)
		{
			Debug.Log(gameObject.name + " be killed!");
		}
		currentNpcCount--;
		updateLeft();
		isLastErase = false;
		this.updateKill(gameObject, updateKill, isFlashed, hurtKind);
	}

	/// <summary>
	/// An escape: no score, and the next wave interval is skipped.
	/// </summary>
	public override void eraseNpc(GameObject gameObject)
	{
		if (Debug.isDebugBuild)
		{
			Debug.Log(gameObject.name + " run away!!");
		}
		currentNpcCount--;
		updateLeft();
		isLastErase = true;
		isLastGunEnemy = false;
	}

	/// <summary>
	/// Records a kill. It tallies weapon kills, pays the kind's score and money (or casualty
	/// penalties when either is negative), may drop an item, shows floating labels, and in Expert
	/// adds kill and combo points. Gun kills include HeadShot, head shots include NeckHit, and
	/// melee covers Knife and NeckHit.
	/// </summary>
	public override void updateKill(GameObject gameObject, bool updateKill, bool isFlashed, HurtKind hurtKind)
	{
		bool isGunKill = hurtKind == HurtKind.Gun || hurtKind == HurtKind.HeadShot;
		bool isHeadShot = hurtKind == HurtKind.HeadShot || hurtKind == HurtKind.NeckHit;
		bool isMGL = hurtKind == HurtKind.MGL;
		bool isMelee = hurtKind == HurtKind.Knife || hurtKind == HurtKind.NeckHit;
		if (updateKill)
		{
			playerInfo.updateKill();
			if (isGunKill)
			{
				int weaponMode = inputControl.getWeaponMode();
				// weaponKills slot by cause: the current weapon mode for gun and MGL kills, slot 1
				// for melee, slot 2 for anything else. A flashed gun or MGL kill also counts once
				// more in slot 2.
				playerInfo.weaponKills[weaponMode]++;
				if (isHeadShot)
				{
					updateHeadShot();
				}
				if (isFlashed)
				{
					playerInfo.currentFlashedKillCombo++;
					playerInfo.weaponKills[2]++;
					if (Debug.isDebugBuild)
					{
						Debug.Log("currentFlashedKillCombo = " + playerInfo.currentFlashedKillCombo);
					}
				}
			}
			else if (isMGL)
			{
				if (isFlashed)
				{
					playerInfo.currentFlashedKillCombo++;
					playerInfo.weaponKills[2]++;
					if (Debug.isDebugBuild)
					{
						Debug.Log("currentFlashedKillCombo = " + playerInfo.currentFlashedKillCombo);
					}
				}
				int weaponMode = inputControl.getWeaponMode();
				playerInfo.weaponKills[weaponMode]++;
			}
			else if (isMelee)
			{
				playerInfo.weaponKills[1]++;
			}
			else
			{
				playerInfo.weaponKills[2]++;
			}
		}
		NpcAI = gameObject.GetComponent(typeof(AI_Base)) as AI_Base;
		int[] reward = new int[2]
		{
			LevelData.getNpcScore(current_level_data, NpcAI.NpcID),
			LevelData.getNpcMoney(current_level_data, NpcAI.NpcID)
		};
		int[] npcProfileData = LevelData.getNpcProfileData(LevelData.getNpcProfile(current_level_data, NpcAI.NpcID));
		// Profile column 0 picks the drop rule: 3 always drops a power-up; 0, 4, 5 and 6 drop
		// money.
		if (npcProfileData[0] == 3)
		{
			generateItem(gameObject);
		}
		else if (npcProfileData[0] == 0 || npcProfileData[0] == 4 || npcProfileData[0] == 5 || npcProfileData[0] == 6)
		{
			// Random.Range with int bounds returns 0 to 99, so a roll under 8 is an 8 in 100
			// chance.
			int dropRoll = UnityEngine.Random.Range(0, 100);
			if (dropRoll < ((npcProfileData[0] != 6) ? 8 : 8))
			{
				generateMoneyItem(gameObject, reward[1]);
			}
		}
		// Only a kill with no negative reward counts as a scored kill for the slow-motion ending.
		if (reward[0] >= 0 && reward[1] >= 0)
		{
			playerInfo.killScore += reward[0];
			playerInfo.killMoney += reward[1];
			if (updateKill)
			{
				isLastGunEnemy = true;
			}
			else
			{
				isLastGunEnemy = false;
			}
		}
		else
		{
			playerInfo.casualtyScore += reward[0];
			playerInfo.casualtyMoney += reward[1];
			isLastGunEnemy = false;
		}
		if (Debug.isDebugBuild)
		{
			Debug.Log("generateNpc killScore = " + reward[0] + ", killMoney = " + reward[1]);
		}
		// Negative rewards float as red score and orange money labels at the enemy; otherwise a
		// head shot shows its own label.
		if (reward[0] < 0 || reward[1] < 0)
		{
			if (reward[0] < 0)
			{
				UILabel uILabel = UnityEngine.Object.Instantiate(gui_hitScore);
				uILabel.transform.parent = gui_hitScore.transform.parent;
				uILabel.transform.localScale = gui_hitScore.transform.localScale;
				uILabel.gameObject.SetActive(true);
				animatedNGUIObject = uILabel.GetComponent(typeof(AnimatedNGUIObject)) as AnimatedNGUIObject;
				animatedNGUIObject.setPosition(gameObject.transform.position, Vector2.zero);
				uILabel.text = string.Empty + reward[0];
				uILabel.color = Color.red;
			}
			if (reward[1] < 0)
			{
				UILabel uILabel2 = UnityEngine.Object.Instantiate(gui_hitMoney);
				uILabel2.transform.parent = gui_hitMoney.transform.parent;
				uILabel2.transform.localScale = gui_hitMoney.transform.localScale;
				uILabel2.gameObject.SetActive(true);
				animatedNGUIObject = uILabel2.GetComponent(typeof(AnimatedNGUIObject)) as AnimatedNGUIObject;
				animatedNGUIObject.setPosition(gameObject.transform.position, Vector2.zero);
				uILabel2.text = string.Empty + reward[1];
				uILabel2.color = new Color(1f, 0.5f, 0f);
				UISprite uISprite = UnityEngine.Object.Instantiate(gui_hitTexture_icon);
				uISprite.transform.parent = gui_hitTexture_icon.transform.parent;
				uISprite.transform.localScale = gui_hitTexture_icon.transform.localScale;
				uISprite.gameObject.SetActive(true);
				animatedNGUIObject = uISprite.GetComponent(typeof(AnimatedNGUIObject)) as AnimatedNGUIObject;
				animatedNGUIObject.setPosition(gameObject.transform.position, new Vector2(-2f, 2f));
			}
		}
		else if (isHeadShot)
		{
			showHeadShot(gameObject);
		}
		if (ConstInstance.gameMode != GameMode.Expert)
		{
			return;
		}
		comboBonusIndex = 1;
		if (updateKill)
		{
			int killScore = reward[0];
			// A head-shot kill adds double points to the score, while each cumulative tally adds
			// the base once. A 50 point head-shot kill adds 100 to the score and 50 to each tally.
			setScore(killScore * ((!isHeadShot) ? 1 : 2), showAnimation: true);
			killCumulativeScore = killCumulativeScore.GetValue() + killScore;
			if (isHeadShot)
			{
				headShotKillCumulativeScore = headShotKillCumulativeScore.GetValue() + killScore;
			}
			showComboBonus(gameObject, "+" + killScore + ((!isHeadShot) ? string.Empty : "x2"), comboBonusIndex++, Color.red, isHeadShot);
		}
		// Hit combo pays for each hit in the streak beyond the first; a streak of 4 at bonus 1
		// pays 3.
		if (isHitCombo && isGunKill && hitComboCount.GetValue() > 1)
		{
			int hitBonus = hitComboBonus.GetValue() * (hitComboCount.GetValue() - 1);
			setScore(hitBonus, showAnimation: true);
			hitComboCumulativeScore = hitComboCumulativeScore.GetValue() + hitBonus;
			showComboBonus(gameObject, "+" + hitBonus, comboBonusIndex++, Color.yellow, isHeadShot);
		}
		// Head-shot combo pays the streak length times the bonus; 3 at bonus 2 pays 6.
		if (isHeadShot)
		{
			checkHeadShotCombo();
			if (headShotComboCount.GetValue() > 1)
			{
				int headShotBonus = headShotComboBonus.GetValue() * headShotComboCount.GetValue();
				setScore(headShotBonus, showAnimation: true);
				headShotComboCumulativeScore = headShotComboCumulativeScore.GetValue() + headShotBonus;
				showComboBonus(gameObject, "+" + headShotBonus, comboBonusIndex++, new Color(1f, 0.5f, 0f), isHeadShot);
			}
		}
		if (updateKill)
		{
			checkKillCombo();
			if (killComboCount.GetValue() > 1)
			{
				int killBonus = killComboBonus.GetValue() * killComboCount.GetValue();
				setScore(killBonus, showAnimation: true);
				killComboCumulativeScore = killComboCumulativeScore.GetValue() + killBonus;
				showComboBonus(gameObject, "+" + killBonus, comboBonusIndex++, Color.magenta, isHeadShot);
			}
		}
		// The TNT count comes from updateTNTComboKill, which the bomb reports through, so only the
		// bonus is paid here.
		if (updateKill && (hurtKind == HurtKind.OilBomb || hurtKind == HurtKind.TNTBomb))
		{
			if (tntComboCount.GetValue() > 1)
			{
				int tntBonus = tntComboBonus.GetValue() * tntComboCount.GetValue();
				setScore(tntBonus, showAnimation: true);
				tntComboCumulativeScore = tntComboCumulativeScore.GetValue() + tntBonus;
				showComboBonus(gameObject, "+" + tntBonus, comboBonusIndex++, Color.green, isHeadShot);
			}
		}
	}

	/// <summary>
	/// Per-hit feedback for non-lethal hits. Gun hits pay the hit combo bonus, head or neck hits
	/// show the head-shot label and advance the head-shot combo, and bomb hits pay the TNT bonus;
	/// all payments happen only in Expert.
	/// </summary>
	public override void showHitEffect(GameObject gameObject, HurtKind hurt_kind)
	{
		comboBonusIndex = 1;
		switch (hurt_kind)
		{
		case HurtKind.Gun:
			if (ConstInstance.gameMode == GameMode.Expert && isHitCombo && hitComboCount.GetValue() > 1)
			{
				int hitBonus = hitComboBonus.GetValue() * (hitComboCount.GetValue() - 1);
				setScore(hitBonus, showAnimation: true);
				hitComboCumulativeScore = hitComboCumulativeScore.GetValue() + hitBonus;
				showComboBonus(gameObject, "+" + hitBonus, comboBonusIndex++, Color.yellow, isHeadShot: false);
			}
			break;
		case HurtKind.HeadShot:
		case HurtKind.NeckHit:
		{
			showHeadShot(gameObject);
			if (ConstInstance.gameMode != GameMode.Expert)
			{
				break;
			}
			if (isHitCombo && hitComboCount.GetValue() > 1)
			{
				int hitBonus = hitComboBonus.GetValue() * (hitComboCount.GetValue() - 1);
				setScore(hitBonus, showAnimation: true);
				hitComboCumulativeScore = hitComboCumulativeScore.GetValue() + hitBonus;
				showComboBonus(gameObject, "+" + hitBonus, comboBonusIndex++, Color.yellow, isHeadShot: true);
			}
			checkHeadShotCombo();
			if (headShotComboCount.GetValue() > 1)
			{
				int headShotBonus = headShotComboBonus.GetValue() * headShotComboCount.GetValue();
				setScore(headShotBonus, showAnimation: true);
				headShotComboCumulativeScore = headShotComboCumulativeScore.GetValue() + headShotBonus;
				showComboBonus(gameObject, "+" + headShotBonus, comboBonusIndex++, new Color(1f, 0.5f, 0f), isHeadShot: true);
			}
			break;
		}
		case HurtKind.OilBomb:
		case HurtKind.TNTBomb:
			if (ConstInstance.gameMode == GameMode.Expert && tntComboCount.GetValue() > 1)
			{
				int tntBonus = tntComboBonus.GetValue() * tntComboCount.GetValue();
				setScore(tntBonus, showAnimation: true);
				tntComboCumulativeScore = tntComboCumulativeScore.GetValue() + tntBonus;
				showComboBonus(gameObject, "+" + tntBonus, comboBonusIndex++, Color.green, isHeadShot: false);
			}
			break;
		}
	}

	/// <summary>
	/// Floats the localized head-shot text (item text entry 8) at the enemy. In unlimited modes it
	/// lasts 0.75 s and grows slightly.
	/// </summary>
	public override void showHeadShot(GameObject gameObject)
	{
		UILabel uILabel = UnityEngine.Object.Instantiate(gui_hitScore);
		uILabel.transform.parent = gui_hitScore.transform.parent;
		uILabel.transform.localScale = gui_hitScore.transform.localScale;
		uILabel.gameObject.SetActive(true);
		animatedNGUIObject = uILabel.GetComponent(typeof(AnimatedNGUIObject)) as AnimatedNGUIObject;
		animatedNGUIObject.setPosition(gameObject.transform.position, Vector2.zero);
		uILabel.text = LevelData.Item_Text[(int)ConstInstance.buildLocal][8];
		uILabel.color = Color.red;
		if (isUnlimitedMode)
		{
			animatedNGUIObject.aniTime = 0.75f;
			TweenScale.Begin(uILabel.gameObject, 0.75f, new Vector3(1.1f, 1.1f, 1.1f));
		}
	}

	/// <summary>
	/// Copies playerInfo's hit streak and raises the best when beaten. A miss ends the streak and
	/// hides its panel. The window restarts on every call; the panel appears at a streak of 2 and
	/// pulses on later hits.
	/// </summary>
	public override void checkHitCombo(bool isHit)
	{
		if (isHit)
		{
			isHitCombo = true;
			hitComboCount = playerInfo.currentHitCombo;
			if (hitComboCount.GetValue() > hitComboBest.GetValue())
			{
				hitComboBest = hitComboCount.GetValue();
				ui_HitComboBest.text = string.Empty + hitComboBest.GetValue();
			}
		}
		else
		{
			isHitCombo = false;
			hitComboCount = 0;
			ui_HitComboTimePass.fillAmount = 0f;
			ui_HitCombo.SetActive(false);
		}
		hitComboTimePass = hitComboTime.GetValue();
		if (hitComboCount.GetValue() > 1)
		{
			ui_HitComboTimePass.fillAmount = 1f;
			ui_HitComboTimePass.enabled = true;
			ui_HitComboCount.text = string.Empty + hitComboCount.GetValue();
			if (hitComboCount.GetValue() == 2)
			{
				ui_HitCombo.SetActive(true);
			}
			else if ((bool)ui_HitComboCount.GetComponent<Animation>())
			{
				ui_HitComboCount.GetComponent<Animation>().Play();
			}
		}
	}

	/// <summary>
	/// Same pattern as the hit combo, driven by playerInfo's TNT kill streak; a streak of 0 ends
	/// it.
	/// </summary>
	public override void checkTNTCombo()
	{
		if (playerInfo.currentTNTKillCombo > 0)
		{
			isTNTCombo = true;
			tntComboCount = playerInfo.currentTNTKillCombo;
			if (tntComboCount.GetValue() > tntComboBest.GetValue())
			{
				tntComboBest = tntComboCount.GetValue();
				ui_TNTComboBest.text = string.Empty + tntComboBest.GetValue();
			}
		}
		else
		{
			isTNTCombo = false;
			tntComboCount = 0;
			ui_TNTComboTimePass.fillAmount = 0f;
			ui_TNTCombo.SetActive(false);
		}
		tntComboTimePass = tntComboTime.GetValue();
		if (tntComboCount.GetValue() > 1)
		{
			ui_TNTComboTimePass.fillAmount = 1f;
			ui_TNTComboTimePass.enabled = true;
			ui_TNTComboCount.text = string.Empty + tntComboCount.GetValue();
			if (tntComboCount.GetValue() == 2)
			{
				ui_TNTCombo.SetActive(true);
			}
			else if ((bool)ui_TNTComboCount.GetComponent<Animation>())
			{
				ui_TNTComboCount.GetComponent<Animation>().Play();
			}
		}
	}

	/// <summary>
	/// Keeps its own streak: the first head shot sets 1 and later ones add 1 up to
	/// headShotComboMax, and the window restarts each time. playerInfo is told of every head shot.
	/// </summary>
	public override void checkHeadShotCombo()
	{
		playerInfo.updateHeadShotCombo(isHeadShot: true);
		if (isHeadShotCombo)
		{
			if (headShotComboCount.GetValue() < headShotComboMax.GetValue())
			{
				headShotComboCount = headShotComboCount.GetValue() + 1;
				if (headShotComboCount.GetValue() > headShotComboBest.GetValue())
				{
					headShotComboBest = headShotComboCount.GetValue();
					ui_HeadShotComboBest.text = string.Empty + headShotComboBest.GetValue();
				}
			}
		}
		else
		{
			isHeadShotCombo = true;
			headShotComboCount = 1;
		}
		headShotComboTimePass = headShotComboTime.GetValue();
		if (headShotComboCount.GetValue() > 1)
		{
			ui_HeadShotComboTimePass.fillAmount = 1f;
			ui_HeadShotComboTimePass.enabled = true;
			ui_HeadShotComboCount.text = string.Empty + headShotComboCount.GetValue();
			if (headShotComboCount.GetValue() == 2)
			{
				ui_HeadShotCombo.SetActive(true);
			}
			else if ((bool)ui_HeadShotComboCount.GetComponent<Animation>())
			{
				ui_HeadShotComboCount.GetComponent<Animation>().Play();
			}
		}
	}

	/// <summary>
	/// Same pattern as the head-shot combo, for kills.
	/// </summary>
	public override void checkKillCombo()
	{
		playerInfo.updateKillCombo(isKill: true);
		if (isKillCombo)
		{
			if (killComboCount.GetValue() < killComboMax.GetValue())
			{
				killComboCount = killComboCount.GetValue() + 1;
				if (killComboCount.GetValue() > killComboBest.GetValue())
				{
					killComboBest = killComboCount.GetValue();
					ui_KillComboBest.text = string.Empty + killComboBest.GetValue();
				}
			}
		}
		else
		{
			isKillCombo = true;
			killComboCount = 1;
		}
		killComboTimePass = killComboTime.GetValue();
		if (killComboCount.GetValue() > 1)
		{
			ui_KillComboTimePass.fillAmount = 1f;
			ui_KillComboTimePass.enabled = true;
			ui_KillComboCount.text = string.Empty + killComboCount.GetValue();
			if (killComboCount.GetValue() == 2)
			{
				ui_KillCombo.SetActive(true);
			}
			else if ((bool)ui_KillComboCount.GetComponent<Animation>())
			{
				ui_KillComboCount.GetComponent<Animation>().Play();
			}
		}
	}

	/// <summary>
	/// Floats a bonus label above the enemy with rows 22 px apart: y = -20 + 22*index, or 6 +
	/// 22*index above a head-shot label, so index 1 sits at 2 or 28. Row 1 records its x position
	/// and later rows snap to it, so the stack lines up on the left.
	/// </summary>
	public override void showComboBonus(GameObject gameObject, string bonus, int index, Color color, bool isHeadShot)
	{
		UILabel uILabel = UnityEngine.Object.Instantiate(gui_hitCombo);
		uILabel.transform.parent = gui_hitCombo.transform.parent;
		uILabel.transform.localScale = gui_hitCombo.transform.localScale;
		uILabel.gameObject.SetActive(true);
		animatedNGUIObject = uILabel.GetComponent(typeof(AnimatedNGUIObject)) as AnimatedNGUIObject;
		animatedNGUIObject.setPosition(gameObject.transform.position, new Vector2(0f, (!isHeadShot) ? (-20 + 22 * index) : (6 + 22 * index)));
		if (index > 1)
		{
			uILabel.pivot = UIWidget.Pivot.Left;
			Vector3 position = uILabel.transform.position;
			position.x = comboTextOffset;
			uILabel.transform.position = position;
		}
		uILabel.text = bonus;
		if (index == 1)
		{
			uILabel.pivot = UIWidget.Pivot.Left;
			comboTextOffset = uILabel.transform.position.x;
		}
		uILabel.color = color;
	}

	/// <summary>
	/// Clones the score label at its own place and text and starts its float; the given object does
	/// not affect placement.
	/// </summary>
	public override void showUIScoreAnimation(GameObject gameObject, string addScore, Color color)
	{
		UILabel uILabel = UnityEngine.Object.Instantiate(gui_uiScore);
		uILabel.transform.parent = gui_uiScore.transform.parent;
		uILabel.transform.localPosition = gui_uiScore.transform.localPosition;
		uILabel.transform.localScale = gui_uiScore.transform.localScale;
		uILabel.text = addScore;
		uILabel.gameObject.SetActive(true);
		animatedNGUIObject = uILabel.GetComponent(typeof(AnimatedNGUIObject)) as AnimatedNGUIObject;
		animatedNGUIObject.setOffset(Vector2.zero);
	}

	/// <summary>
	/// Weighted random pick among drop slots 0 to 7. Slots 0 to 2 take part only when
	/// checkSupplyInfo flags them. Weights of 2, 0 (unflagged) and 5 fill a pool of 7 entries. Slot
	/// 2 loads the grenade prefab for the equipped grenade. The pickup handler goes on the item
	/// itself if it renders, otherwise on the first child with a Rigidbody, which is pushed up and
	/// forward.
	/// Flagged slots weigh PlayerInfo.supplyRate times their weight.
	/// </summary>
	public override void generateItem(GameObject gameObject)
	{
		bool[] supplyInfo = playerInfo.checkSupplyInfo();
		int totalWeight = 0;
		for (int i = 0; i < 8; i++)
		{
			if (i < 3)
			{
				if (supplyInfo[i])
				{
					totalWeight += LevelData.DropItemWeight[(int)ConstInstance.gameMode][i] * playerInfo.supplyRate;
				}
			}
			else
			{
				totalWeight += LevelData.DropItemWeight[(int)ConstInstance.gameMode][i];
			}
		}
		int[] itemPool = new int[totalWeight];
		int poolIdx = 0;
		for (int i = 0; i < 8; i++)
		{
			if (i < 3 && !supplyInfo[i])
			{
				continue;
			}
			for (int j = 0; j < LevelData.DropItemWeight[(int)ConstInstance.gameMode][i] * (i < 3 ? playerInfo.supplyRate : 1); j++)
			{
				itemPool[poolIdx] = i;
				poolIdx++;
			}
		}
		int itemIdx = itemPool[UnityEngine.Random.Range(0, totalWeight)];
		GameObject item = null;
		if (itemIdx == 2)
		{
			item = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(LevelData.Drop_Item_Path + LevelData.Drop_Item_Grenade_Prefab[ConstInstance.getLevelDataEquipmentID(2)]));
		}
		else
		{
			item = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(LevelData.Drop_Item_Path + LevelData.Drop_Item_Prefab[itemIdx]));
		}
		item.name = "Item_" + LevelData.Drop_Item_Prefab[itemIdx];
		item.transform.position = gameObject.transform.position + Vector3.up;
		ItemHandler itemHandler = null;
		if (item.GetComponent<Renderer>() != null)
		{
			itemHandler = (ItemHandler)item.AddComponent(typeof(ItemHandler));
		}
		else
		{
			foreach (Transform child in item.GetComponentsInChildren<Transform>())
			{
				if (child.GetComponent<Rigidbody>() != null && child.gameObject != item)
				{
					itemHandler = (ItemHandler)child.gameObject.AddComponent(typeof(ItemHandler));
					child.GetComponent<Rigidbody>().AddForce(Vector3.up * 150f + Vector3.forward * 50f);
					break;
				}
			}
		}
		itemHandler.itemType = (DropItem)itemIdx;
	}

	/// <summary>
	/// Weighted pick among the cash slots starting at 8. The pool is sized by slot 8's weight alone
	/// and filled with every cash slot's weight in turn, so the cash weights together must fit in
	/// that size. A weight of 0 at slot 8 means no drop. The kill's money is stored on the handler.
	/// </summary>
	public override void generateMoneyItem(GameObject gameObject, int money)
	{
		int totalWeight = LevelData.DropItemWeight[(int)ConstInstance.gameMode][8];
		if (totalWeight == 0)
		{
			return;
		}
		int[] itemPool = new int[totalWeight];
		int poolIdx = 0;
		for (int i = 8; i < 8 + LevelData.DropItemCashKindNum; i++)
		{
			for (int j = 0; j < LevelData.DropItemWeight[(int)ConstInstance.gameMode][i]; j++)
			{
				itemPool[poolIdx] = i;
				poolIdx++;
			}
		}
		int itemIdx = itemPool[UnityEngine.Random.Range(0, totalWeight)];
		GameObject item = null;
		if (itemIdx == 2)
		{
			item = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(LevelData.Drop_Item_Path + LevelData.Drop_Item_Grenade_Prefab[ConstInstance.getLevelDataEquipmentID(2)]));
		}
		else
		{
			item = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(LevelData.Drop_Item_Path + LevelData.Drop_Item_Prefab[itemIdx]));
		}
		item.name = "Item_" + LevelData.Drop_Item_Prefab[itemIdx];
		item.transform.position = gameObject.transform.position + Vector3.up;
		ItemHandler itemHandler = null;
		if (item.GetComponent<Renderer>() != null)
		{
			itemHandler = (ItemHandler)item.AddComponent(typeof(ItemHandler));
		}
		else
		{
			foreach (Transform child in item.GetComponentsInChildren<Transform>())
			{
				if (child.GetComponent<Collider>() != null && child.gameObject != item)
				{
					itemHandler = (ItemHandler)child.gameObject.AddComponent(typeof(ItemHandler));
					break;
				}
			}
		}
		itemHandler.itemType = (DropItem)itemIdx;
		itemHandler.SetMoney(money);
	}

	public override void hitItem(DropItem _itemType, GameObject gameObject, int money)
	{
		hitItem(_itemType, gameObject, money, false, 0, 0);
	}

	/// <summary>
	/// Applies an item either as a pickup (is_use false), with its own floating label and defaults
	/// from LevelData, or as a use with the values passed in. A type of -1 does nothing. Picked-up
	/// objects are counted and destroyed 0.1 s later.
	/// </summary>
	public override void hitItem(DropItem _itemType, GameObject gameObject, int money, bool is_use, int _value1, int _value2)
	{
		UILabel uILabel = null;
		if (_itemType == (DropItem)(-1))
		{
			return;
		}
		if (!is_use && (bool)gameObject)
		{
			bool isCash = _itemType == DropItem.Cash;
			if (isCash)
			{
				uILabel = UnityEngine.Object.Instantiate(gui_hitMoney);
			}
			else
			{
				uILabel = UnityEngine.Object.Instantiate(gui_hitScore);
			}
			uILabel.transform.parent = gui_hitScore.transform.parent;
			uILabel.transform.localScale = gui_hitScore.transform.localScale;
			uILabel.gameObject.SetActive(true);
			animatedNGUIObject = uILabel.GetComponent(typeof(AnimatedNGUIObject)) as AnimatedNGUIObject;
			if (isCash)
			{
				animatedNGUIObject.posShift = new Vector3(0f, 0.5f, 0f);
			}
			animatedNGUIObject.setPosition(gameObject.transform.position, Vector2.zero);
		}
		if (Debug.isDebugBuild)
		{
			Debug.Log(" hitItem : " + _itemType);
		}
		switch (_itemType)
		{
		case DropItem.Medic:
		{
			if (!is_use)
			{
				if ((bool)uILabel)
				{
					// Heals 20 percent of MAX_HP; at 10 max HP, +2.
					uILabel.text = "+" + Mathf.RoundToInt(PlayerInfo.MAX_HP * 20 / 100) + LevelData.Item_Text[(int)ConstInstance.buildLocal][0];
					uILabel.color = Color.red;
				}
				playerInfo.updateHP(PlayerInfo.MAX_HP * 20 / 100);
			}
			else
			{
				playerInfo.updateHP(_value1);
			}
			updatePlayerHP();
			if ((bool)medicParticle)
			{
				medicParticle.SetActive(true);
				if ((bool)medicParticle.GetComponent<Animation>())
				{
					medicParticle.GetComponent<Animation>().Play();
				}
				medicParticle.transform.localPosition = playerModel.transform.localPosition;
			}
			break;
		}
		case DropItem.Ammo:
		case DropItem.Grenade:
			break;
		case DropItem.Scope:
		{
			if (!is_use)
			{
				if ((bool)uILabel)
				{
					uILabel.text = LevelData.Item_Text[(int)ConstInstance.buildLocal][3];
					uILabel.color = Color.blue;
				}
				bigHeadTime = LevelData.BIG_HEAD_TIME;
			}
			else
			{
				bigHeadTime = _value1;
			}
			isBigHeadMode = true;
			bigHeadTimeCnt = 0f;
			ModelHP modelHP = null;
			bool isActive = false;
			// Big heads go to every prepared enemy, spawned or not. An enemy that was inactive is
			// set inactive again after the call, so an unspawned enemy stays hidden.
			for (int idx = 0; idx < NpcObject.Length; idx++)
			{
				if ((bool)NpcObject[idx])
				{
					isActive = NpcObject[idx].activeInHierarchy;
					modelHP = NpcObject[idx].GetComponent<ModelHP>();
					if ((bool)modelHP)
					{
						modelHP.setBigHeadMode(bigHeadTime);
					}
					if (!isActive)
					{
						NpcObject[idx].SetActive(isActive);
					}
				}
			}
			for (int idx = 0; idx < saveUpWaveEnemyGameObject.Length; idx++)
			{
				if ((bool)saveUpWaveEnemyGameObject[idx])
				{
					isActive = saveUpWaveEnemyGameObject[idx].activeInHierarchy;
					modelHP = saveUpWaveEnemyGameObject[idx].GetComponent<ModelHP>();
					if ((bool)modelHP)
					{
						modelHP.setBigHeadMode(bigHeadTime);
					}
					if (!isActive)
					{
						saveUpWaveEnemyGameObject[idx].SetActive(isActive);
					}
				}
			}
			break;
		}
		case DropItem.SlowMotion:
		{
			if (!is_use)
			{
				if ((bool)uILabel)
				{
					uILabel.text = LevelData.Item_Text[(int)ConstInstance.buildLocal][4];
					uILabel.color = Color.blue;
				}
				slowMotionTimeMode = LevelData.SLOW_MOTION_TIME;
			}
			else
			{
				slowMotionTimeMode = _value1;
			}
			isSlowMotionMode = true;
			slowMotionTimeModeCnt = 0f;
			// Update restores currentTimeScale after slowMotionTimeMode real seconds.
			Time.timeScale = LevelData.SLOW_MOTION_NUMBER;
			break;
		}
		case DropItem.Helmet:
		{
			if (!is_use)
			{
				if ((bool)uILabel)
				{
					uILabel.text = LevelData.Item_Text[(int)ConstInstance.buildLocal][5];
					uILabel.color = Color.blue;
				}
				godModeTime = LevelData.I_AM_GOD_TIME;
			}
			else
			{
				godModeTime = _value1;
			}
			// While god mode is set, applyDamage ignores all damage.
			isGodMode = true;
			if ((bool)godModeParticle)
			{
				godModeParticle.SetActive(true);
				godModeScript.setOnOffEffect(_value: true);
				godModeParticle.transform.localPosition = playerModel.transform.localPosition;
			}
			godModeTimeCnt = 0f;
			break;
		}
		case DropItem.WalkieTalkie:
		{
			if (!is_use && (bool)uILabel)
			{
				uILabel.text = LevelData.Item_Text[(int)ConstInstance.buildLocal][6];
				uILabel.color = Color.blue;
			}
			GameObject bomb = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(LevelData.BigBomb_Prefab));
			// Drops the big bomb from above and in front of this object, shifted in z by the
			// stage's bomb parameter. A used item passes its damage values to the bomb.
			bomb.transform.position = transform.position + new Vector3(-2.94f, 10f, -15f + (float)LevelResourceLoader.getStageParameterBoomPosZ());
			bomb.GetComponent<Rigidbody>().velocity = new Vector3(3f, -10f, 0f);
			if (is_use)
			{
				Grenade_Remover grenade_Remover = bomb.GetComponent<Grenade_Remover>();
				if (grenade_Remover != null)
				{
					grenade_Remover.SetbombDamage(_value1);
					grenade_Remover.SetbombEnemyDamage(_value1);
					grenade_Remover.setBombBossDamage(_value2);
				}
			}
			break;
		}
		case DropItem.Beverages:
		{
			if (!is_use)
			{
				if ((bool)uILabel)
				{
					uILabel.text = LevelData.Item_Text[(int)ConstInstance.buildLocal][7];
					uILabel.color = Color.blue;
				}
				powerUpModeTime = LevelData.ENERGY_TIME;
				powerUpModeNum = LevelData.POWER_UP_NUMBER;
			}
			else
			{
				powerUpModeTime = _value1;
				// The used value is a percentage, so 150 becomes a multiplier of 1.5.
				powerUpModeNum = (float)_value2 * 0.01f;
			}
			isPowerUpMode = true;
			if ((bool)powerUpParticle)
			{
				powerUpParticle.SetActive(true);
				powerUpParticle.transform.localPosition = playerModel.transform.localPosition;
			}
			powerUpModeTimeCnt = 0f;
			break;
		}
		case DropItem.Cash:
			if (!is_use && (bool)gameObject)
			{
				// Cash pays double the stored money, so a 40 drop shows and adds 80.
				uILabel.text = string.Empty + money * 2;
				uILabel.color = new Color(1f, 0.5f, 0f);
				UISprite uISprite = UnityEngine.Object.Instantiate(gui_hitTexture_icon);
				uISprite.transform.parent = gui_hitTexture_icon.transform.parent;
				uISprite.transform.localScale = gui_hitTexture_icon.transform.localScale;
				uISprite.gameObject.SetActive(true);
				animatedNGUIObject = uISprite.GetComponent(typeof(AnimatedNGUIObject)) as AnimatedNGUIObject;
				animatedNGUIObject.posShift = new Vector3(0f, 0.5f, 0f);
				animatedNGUIObject.setPosition(gameObject.transform.position, new Vector2(-2f, 2f));
			}
			playerInfo.killMoney += money * 2;
			break;
		}
		if (!is_use && (bool)gameObject)
		{
			playerInfo.hitItemCount++;
			// The handler may sit on a child of the dropped prefab, so the parent is destroyed to
			// remove the whole item.
			if (gameObject.transform.parent != null)
			{
				UnityEngine.Object.Destroy(gameObject.transform.parent.gameObject, 0.1f);
			}
			else
			{
				UnityEngine.Object.Destroy(gameObject, 0.1f);
			}
		}
	}

	/// <summary>
	/// Collects every item still on the ground as if shot; doGameOver calls this on a clear.
	/// </summary>
	public override void hitAllItem()
	{
		ItemHandler[] items = (ItemHandler[])UnityEngine.Object.FindObjectsOfType(typeof(ItemHandler));
		for (int i = 0; i < items.Length; i++)
		{
			if ((bool)items[i])
			{
				hitItem(items[i].itemType, items[i].gameObject, items[i].GetMoney());
			}
		}
	}

	public override void updateCivilianKill()
	{
		playerInfo.casualtyCount++;
	}

	/// <summary>
	/// Both remaining counters drop together for a death, an escape or a failed spawn.
	/// </summary>
	public override void updateLeft()
	{
		LeftNpcCount--;
		generateTotalNpcCount--;
	}

	/// <summary>
	/// Updates the mode HUD: time and hi-score for Endless and Defense, time and remaining enemies
	/// for Blitz, and score, remaining enemies and HP keep seconds for Expert. The debug labels
	/// follow only when the debug display is on.
	/// </summary>
	public override void updateGUI()
	{
		switch (ConstInstance.gameMode)
		{
		case GameMode.Endless:
		case GameMode.Defense:
			showTime(showNewHiScore: true);
			if (ConstInstance.showGameDebug)
			{
				gui_gameModeText2[(int)ConstInstance.gameMode].text = string.Format("{0:000}", zombieWaveIndex);
			}
			break;
		case GameMode.Blitz:
			showTime(showNewHiScore: false);
			gui_gameModeText2[(int)ConstInstance.gameMode].text = string.Format("{0:000}", generateTotalNpcCount);
			break;
		case GameMode.Expert:
			showScore(showNewHiScore: true);
			gui_gameModeText2[(int)ConstInstance.gameMode].text = string.Format("{0:000}", generateTotalNpcCount);
			ui_HPComboCount.text = string.Empty + Mathf.RoundToInt(hpKeepTime.GetValue());
			updateHPCombo();
			break;
		}
		if (!ConstInstance.showGameDebug)
		{
			return;
		}
		if ((bool)gui_leftCount)
		{
			gui_leftCount.text = "En:" + LeftNpcCount;
		}
		if ((bool)gui_waveCount)
		{
			gui_waveCount.text = "W:" + currentWaveIndex;
		}
		if ((bool)gui_totalEnemy)
		{
			gui_totalEnemy.text = string.Format("{0:000}", generateTotalNpcCount);
		}
		if ((bool)gui_totalShot)
		{
			gui_totalShot.text = "TS:" + playerInfo.totalShotCount;
		}
		if ((bool)gui_totalHit)
		{
			gui_totalHit.text = "TH:" + playerInfo.hitCount;
		}
		if ((bool)gui_hitRate)
		{
			// Integer division happens before rounding, so 7 hits of 9 shots shows 77%.
			gui_hitRate.text = "HR:" + ((playerInfo.totalShotCount <= 0) ? 0 : Mathf.RoundToInt((float)(playerInfo.hitCount * 100 / playerInfo.totalShotCount))) + "%";
		}
		if ((bool)gui_headShot)
		{
			gui_headShot.text = "HS:" + playerInfo.headShotCount;
		}
		if ((bool)gui_hpKeepTime)
		{
			gui_hpKeepTime.text = "HK:" + Mathf.RoundToInt(hpKeepTime.GetValue()) + "/" + Mathf.RoundToInt(hpKeepTimeBest.GetValue());
		}
		if ((bool)gui_doubleKill)
		{
			gui_doubleKill.text = "DK:" + playerInfo.gunDoubleKill;
		}
		if ((bool)gui_tripleKill)
		{
			gui_tripleKill.text = "TK:" + playerInfo.bombTripleKill;
		}
	}

	/// <summary>
	/// Formats survival time as mm:ss.cc. 83.4567 s gives 83457 ms and shows "01:23.45".
	/// </summary>
	public override void showTime(bool showNewHiScore)
	{
		int totalMs = Mathf.RoundToInt(survivalTime.GetValue() * 1000);
		int ms = totalMs % 1000;
		int seconds = (totalMs - ms) / 1000;
		gui_gameModeText1[(int)ConstInstance.gameMode].text = string.Format("{0:00}", seconds / 60) + ":" + string.Format("{0:00}", seconds % 60) + "." + string.Format("{0:00}", ms / 10);
		// The new hi-score badge shows once per run when the value passes the stored best in
		// column 2. The sound plays only if a previous best exists.
		if (showNewHiScore && !isNewHiScore && totalMs > ConstInstance.SubLevelData[(int)ConstInstance.gameMode][ConstInstance.mainLevelSelectIndex][2])
		{
			gui_newHiScoew.gameObject.SetActive(true);
			isNewHiScore = true;
			if (Debug.isDebugBuild)
			{
				Debug.LogWarning("GameControl getNewHiScore:" + totalMs);
			}
			if (ConstInstance.SubLevelData[(int)ConstInstance.gameMode][ConstInstance.mainLevelSelectIndex][2] != 0)
			{
				ConstInstance.PlaySound((int)SoundIdx.NewScore);
			}
		}
	}

	/// <summary>
	/// Animated gains go to the target and the frame batch, and restart the count-up; other gains
	/// go straight into the settled score.
	/// </summary>
	public override void setScore(int newScore, bool showAnimation)
	{
		isScoreAnimation = showAnimation;
		if (showAnimation)
		{
			newAnimationScore = newAnimationScore.GetValue() + newScore;
			animationScoreTimePass = 0f;
			tmpFrameScore = tmpFrameScore.GetValue() + newScore;
		}
		else
		{
			currentScore = currentScore.GetValue() + newScore;
		}
	}

	/// <summary>
	/// Counts the display from the settled score toward the target over animationScoreTime. At 0.25
	/// of 0.5 s, 1000 toward 1100 shows 1050. Once time is up the target becomes the settled score.
	/// The score is shown as seven digits.
	/// </summary>
	public override void showScore(bool showNewHiScore)
	{
		int score;
		if (isScoreAnimation)
		{
			animationScoreTimePass = animationScoreTimePass.GetValue() + Time.deltaTime;
			score = (int)Mathf.Lerp((float)currentScore.GetValue(), (float)newAnimationScore.GetValue(), animationScoreTimePass.GetValue() / animationScoreTime.GetValue());
			if (animationScoreTimePass.GetValue() >= animationScoreTime.GetValue())
			{
				currentScore = newAnimationScore.GetValue();
				isScoreAnimation = false;
			}
		}
		else
		{
			score = currentScore.GetValue();
		}
		gui_gameModeText1[(int)ConstInstance.gameMode].text = string.Format("{0:0000000}", score);
		if (showNewHiScore && !isNewHiScore && score > ConstInstance.SubLevelData[(int)ConstInstance.gameMode][ConstInstance.mainLevelSelectIndex][2])
		{
			gui_newHiScoew.gameObject.SetActive(true);
			isNewHiScore = true;
			if (Debug.isDebugBuild)
			{
				Debug.LogWarning("GameControl getNewHiScore:" + score);
			}
			if (ConstInstance.SubLevelData[(int)ConstInstance.gameMode][ConstInstance.mainLevelSelectIndex][2] != 0)
			{
				ConstInstance.PlaySound((int)SoundIdx.NewScore);
			}
		}
	}

	/// <summary>
	/// Each sprite stands for two HP points: icon_life_2 is full and icon_life_1 is half. At 5 HP,
	/// sprites 0 and 1 are full, sprite 2 is half and the rest are hidden; at 4 HP, sprite 2 is
	/// hidden.
	/// </summary>
	public override void updatePlayerHP()
	{
		int slotCount = PlayerInfo.MAX_HP_POINT / 2 + 1;
		int hp = Mathf.RoundToInt((float)playerInfo.hp);
		for (int i = 0; i < slotCount; i++)
		{
			if (i < gui_playerHP.Length)
			{
				gui_playerHP[i].gameObject.SetActive(i < hp / 2 || (i == hp / 2 && hp % 2 == 1));
				gui_playerHP[i].spriteName = ((i < hp / 2 || (i == hp / 2 && hp % 2 == 0)) ? "icon_life_2" : "icon_life_1");
			}
		}
	}

	/// <summary>
	/// Plays the first HUD pulse when the first value is below the second and differs from the last
	/// value that played.
	/// </summary>
	public override void doHighLightAnimation(int checkVal1, int checkVal2)
	{
		if (checkVal1 < checkVal2 && checkVal1 != preValue)
		{
			preValue = checkVal1;
			doUIAnimation1();
		}
	}

	public override void doUIAnimation1()
	{
		if (enableGameUIAnimation && gui_gameModeText1[(int)ConstInstance.gameMode].gameObject.GetComponent<Animation>() != null)
		{
			gui_gameModeText1[(int)ConstInstance.gameMode].gameObject.GetComponent<Animation>().Play();
		}
	}

	public override void doUIAnimation2()
	{
		if (enableGameUIAnimation && gui_gameModeText2[(int)ConstInstance.gameMode].gameObject.GetComponent<Animation>() != null)
		{
			gui_gameModeText2[(int)ConstInstance.gameMode].gameObject.GetComponent<Animation>().Play();
		}
	}

	/// <summary>
	/// Ignores zero damage and damage after game over, in god mode or in undead mode. A false
	/// return from playerInfo.applyDamage counts as death. In Expert each hit banks the HP keep
	/// bonus, bonus * keep seconds * HP after the hit (10 * 12 * 3 = 360), then resets the keep
	/// timer.
	/// </summary>
	public override void applyDamage(float damage)
	{
		if (Debug.isDebugBuild)
		{
			Debug.Log("GameControl applyDamage() = isGameOver :" + isGameOver);
		}
		if (Debug.isDebugBuild)
		{
			Debug.Log("GameControl applyDamage() = " + damage);
		}
		if (damage != 0 && !isGameOver && !isGodMode && !ConstInstance.unDeadMode)
		{
			if (!playerInfo.applyDamage(damage))
			{
				gameResult = GAME_RESULT.LEVEL_FAIL;
				setGameOver(isDead: true);
			}
			if (ConstInstance.gameMode == GameMode.Expert)
			{
				updateHPCombo();
				int keepBonus = hpKeepComboBonus.GetValue() * Mathf.RoundToInt(hpKeepTime.GetValue()) * Mathf.RoundToInt(playerInfo.hp.GetValue());
				hpKeepComboCumulativeScore = hpKeepComboCumulativeScore.GetValue() + keepBonus;
				hpKeepTime = 0f;
				setScore(keepBonus, showAnimation: true);
			}
			updatePlayerHP();
			aniPlayHurt();
		}
	}

	public override void updateShot()
	{
		playerInfo.updateShot();
	}

	public override void updateHit(bool isHit)
	{
		playerInfo.updateHit(isHit);
		if (ConstInstance.gameMode == GameMode.Expert)
		{
			checkHitCombo(isHit);
		}
	}

	public override void updateHeadShot()
	{
		playerInfo.updateHeadShot();
	}

	/// <summary>
	/// playerInfo gets whether the bomb killed anything; Expert then refreshes the TNT combo from
	/// playerInfo's streak.
	/// </summary>
	public override void updateTNTComboKill(int killNum)
	{
		playerInfo.updateTNTKillCombo(killNum > 0);
		if (ConstInstance.gameMode == GameMode.Expert)
		{
			checkTNTCombo();
		}
	}

	/// <summary>
	/// Records a new longest HP keep run and shows it.
	/// </summary>
	public override void updateHPCombo()
	{
		if (!(hpKeepTime.GetValue() <= hpKeepTimeBest.GetValue()))
		{
			hpKeepTimeBest = hpKeepTime.GetValue();
			ui_HPComboBest.text = string.Empty + Mathf.RoundToInt(hpKeepTimeBest.GetValue());
		}
	}

	public override void applyStageHitPoint()
	{
		if ((bool)stageHitPointScript)
		{
			stageHitPointScript.createHitPointParticle();
		}
	}

	public override void setGameOver(bool isDead)
	{
		setGameOver(isDead, _isSlowMotion: true);
	}

	/// <summary>
	/// Ends play. The slow-motion ending runs at half speed only when the player is alive, the
	/// level is not failed and the last death was a scored kill. Otherwise the counter starts full,
	/// so doGameOver finishes on its next call. An exit without death or slow motion marks a
	/// voluntary exit. On death, the power-up and god counters are set to their full durations.
	/// </summary>
	public override void setGameOver(bool isDead, bool _isSlowMotion)
	{
		if (!isDead && !_isSlowMotion)
		{
			isSelfWantToExit = true;
		}
		isGameOver = true;
		isSlowMotionMode = false;
		isSlowMotion = _isSlowMotion;
		if (isSlowMotion)
		{
			if (isDead || gameResult == GAME_RESULT.LEVEL_FAIL || !isLastGunEnemy)
			{
				slowMotionTimeCnt = slowMotionTime;
				Time.timeScale = currentTimeScale;
			}
			else
			{
				slowMotionTimeCnt = 0f;
				Time.timeScale = currentTimeScale / 2f;
			}
		}
		AnimatedNGUIObject.isDynamicMove = false;
		if (isDead)
		{
			if (isPowerUpMode)
			{
				powerUpModeTimeCnt = powerUpModeTime;
			}
			if (isGodMode)
			{
				godModeTimeCnt = godModeTime;
			}
			if ((bool)gui_failMask)
			{
				gui_failMask.SetActive(true);
				NGUITools.SetActive(gamePanel.gameObject, false);
			}
		}
		else if (gameResult != GAME_RESULT.LEVEL_CLEAR && (bool)gui_failMask)
		{
			gui_failMask.SetActive(true);
			NGUITools.SetActive(gamePanel.gameObject, false);
		}
		if ((bool)inputControl)
		{
			inputControl.Pause();
		}
		gameStatus = GAME_STATUS_SLOWMOTION;
	}

	/// <summary>
	/// Called from the run state on a clear and every frame in the slow-motion state. The first
	/// call on a clear goes through setGameOver. Once the counter reaches slowMotionTime in real
	/// seconds, it restores the time scale, stamps the real time for the GAMEOVER wait and shows
	/// the end word. On a clear it also collects all items.
	/// </summary>
	public override void doGameOver()
	{
		if (!isSlowMotion)
		{
			setGameOver(isDead: false);
			return;
		}
		slowMotionTimeCnt += Time.deltaTime / Time.timeScale;
		if (!(slowMotionTimeCnt < slowMotionTime))
		{
			isSlowMotion = false;
			Time.timeScale = currentTimeScale;
			gameStatus = GAME_STATUS_GAMEOVER;
			gameOverTimePass = Time.realtimeSinceStartup;
			DestroyShowStageLevelObject();
			AddShowStageLevelObject(1 + (int)gameResult);
			if (gameResult == GAME_RESULT.LEVEL_CLEAR)
			{
				hitAllItem();
				NGUITools.SetActive(gamePanel.gameObject, false);
			}
		}
	}

	/// <summary>
	/// Pausing stops this object, input and every AI, then forces a garbage collection. Resuming
	/// restores the item slow-motion scale if that mode is still active, otherwise
	/// currentTimeScale.
	/// </summary>
	public override void setPause(bool pause)
	{
		base.setPause(pause);
		if (pause)
		{
			Pause();
			if ((bool)inputControl)
			{
				inputControl.Pause();
			}
			GC.Collect();
		}
		else
		{
			Time.timeScale = ((!isSlowMotionMode) ? currentTimeScale : LevelData.SLOW_MOTION_NUMBER);
			Resume();
			if (myShowStageLevelObject == null)
			{
				inputControl.Resume();
			}
			if ((bool)inputControl)
			{
				inputControl.Resume();
			}
			preAllocation();
		}
		setAIPause(pause);
	}

	/// <summary>
	/// Pauses or resumes every AI_Base in the scene, skipping destroyed ones.
	/// </summary>
	public override void setAIPause(bool pause)
	{
		AI_Base[] aiList = (AI_Base[])UnityEngine.Object.FindObjectsOfType(typeof(AI_Base));
		for (int i = 0; i < aiList.Length; i++)
		{
			if (!aiList[i])
			{
				continue;
			}
			if (pause)
			{
				aiList[i].Pause();
			}
			else
			{
				aiList[i].Resume();
			}
		}
	}

	public override void resetEffect()
	{
		AudioAmountManager.Clear();
	}

	/// <summary>
	/// Clears EnemyWayPoint's shared data when this object is destroyed, so the next level starts
	/// with no stale waypoints.
	/// </summary>
	public override void OnDestroy()
	{
		if (Debug.isDebugBuild)
		{
			Debug.Log(name + "-> OnDestroy");
		}
		EnemyWayPoint.clear();
		reset();
	}

	public override float GetNpcToPlayerOffset()
	{
		return NpcToPlayerOffset;
	}

	/// <summary>
	/// Hides every prepared clone before the run state begins, so spawning alone decides what
	/// appears; in dynamic mode the player starts walking.
	/// </summary>
	public override void doGameStart()
	{
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(NpcModel.Keys);
		while (enumerator.MoveNext())
		{
			int npcKey = RuntimeServices.UnboxInt32(enumerator.Current);
			IEnumerator modelEnumerator = UnityRuntimeServices.GetEnumerator(NpcModel[npcKey]);
			UnityRuntimeServices.Update(enumerator, npcKey);
			while (modelEnumerator.MoveNext())
			{
				object current = modelEnumerator.Current;
				if (!(current is GameObject))
				{
					current = RuntimeServices.Coerce(current, typeof(GameObject));
				}
				GameObject gameObject = (GameObject)current;
				gameObject.SetActive(false);
				UnityRuntimeServices.Update(modelEnumerator, gameObject);
			}
		}
		if (ConstInstance.dynamicMode)
		{
			setPlayerWalk();
		}
		gameStatus = GAME_STATUS_RUN;
	}

	public override int getTotalNPCCount()
	{
		return generateTotalNpcCount;
	}

	public override int[] getLevelData()
	{
		return current_level_data;
	}

	public override bool getPowerUpMode()
	{
		return isPowerUpMode;
	}

	public override float getPowerUpModeNumber()
	{
		return powerUpModeNum;
	}

	public override bool getAmmoUnlimitedMode()
	{
		return isAmmoUnlimitedMode;
	}

	/// <summary>
	/// Parents the particle to the player model to copy its pose, then moves it under the model's
	/// parent, keeping that world pose. Every child is put on the Player layer and it starts
	/// inactive.
	/// </summary>
	public override GameObject createPlayerParticle(GameObject particle_go)
	{
		GameObject particle = null;
		Transform particleTransform = null;
		MyAnimationEvent myAnimationEvent = null;
		particle = UnityEngine.Object.Instantiate(particle_go) as GameObject;
		particleTransform = particle.transform;
		particleTransform.parent = playerModel.transform;
		particleTransform.localPosition = Vector3.zero;
		particleTransform.localRotation = Quaternion.identity;
		particleTransform.parent = playerModel.transform.parent;
		Transform[] componentsInChildren = particle.GetComponentsInChildren<Transform>();
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			componentsInChildren[i].gameObject.layer = LayerMask.NameToLayer("Player");
		}
		particle.SetActive(false);
		myAnimationEvent = particle.GetComponent<MyAnimationEvent>();
		if ((bool)myAnimationEvent)
		{
			myAnimationEvent.targetMove = playerModel.transform;
		}
		return particle;
	}

	/// <summary>
	/// Fills the enemy's ModelHP with hit and helmet points for the named model, and picks hit
	/// particles by the object's tag.
	/// </summary>
	public override void addHitPointDummy(GameObject _go, string model_name)
	{
		ModelHP modelHP = _go.GetComponent<ModelHP>();
		modelHP.hitPointTF = (Transform[])ModelHit.addHitPoint(_go, model_name).ToBuiltin(typeof(Transform));
		string hitTag = _go.tag.ToString();
		modelHP.hitParticle = inputControl.weaponMgrScript.getParticleGO(hitTag);
		modelHP.hitEffectKind = inputControl.weaponMgrScript.getParticleEffectKind(hitTag);
		modelHP.helmetPointTF = (Transform[])ModelHit.addHelmetPoint(_go, model_name).ToBuiltin(typeof(Transform));
		modelHP.helmetParticle = inputControl.weaponMgrScript.getParticleGO(EFFECTKIND.Helmet);
	}

	/// <summary>
	/// In dynamic mode the stage hit-point object moves under this object's parent and takes one
	/// particle for all points, unless its first effect kind is Max. Otherwise it takes the full
	/// particle set.
	/// </summary>
	public override void setStageHitPoint(bool isDynamicMode)
	{
		stageHitPointScript = UnityEngine.Object.FindObjectOfType(typeof(StageHitPoint)) as StageHitPoint;
		if (stageHitPointScript == null)
		{
			return;
		}
		if (isDynamicMode)
		{
			GameObject hitPointObject = stageHitPointScript.gameObject;
			hitPointObject.transform.parent = transform.parent;
			hitPointObject.transform.localPosition = Vector3.zero;
			hitPointObject.transform.localRotation = Quaternion.identity;
			EFFECTKIND hitPointEffectKind = stageHitPointScript.getHitPointEffectKind(0);
			if (hitPointEffectKind != EFFECTKIND.Max)
			{
				stageHitPointScript.setAllHitPointEffectKind(inputControl.weaponMgrScript.getParticleGO(hitPointEffectKind));
			}
		}
		else
		{
			stageHitPointScript.setHitPointParticleObjs(inputControl.weaponMgrScript.getParticleGOs());
		}
	}

	public override void setPlayerWalk()
	{
	}

	public override void setPlayerStop()
	{
	}

	/// <summary>
	/// Destroys every floating NGUI label still on screen before the result screen opens.
	/// </summary>
	public override void clearAnimatedNGUI()
	{
		AnimatedNGUIObject[] animatedObjects = (AnimatedNGUIObject[])UnityEngine.Object.FindObjectsOfType(typeof(AnimatedNGUIObject));
		for (int i = 0; i < animatedObjects.Length; i++)
		{
			if ((bool)animatedObjects[i])
			{
				UnityEngine.Object.Destroy(animatedObjects[i].gameObject);
			}
		}
	}

	/// <summary>
	/// Debug helper: kills the first active, living enemy that has a head object, with a 10000 gun
	/// hit at the head. The current wave is checked first, then the saved list.
	/// </summary>
	public override void testEnemyDead()
	{
		ModelBodyAnimator modelBodyAnimator = null;
		ModelHP modelHP = null;
		bool killed = false;
		for (int i = 0; i < NpcObject.Length; i++)
		{
			if (!NpcObject[i] || !NpcObject[i].activeInHierarchy)
			{
				continue;
			}
			modelHP = NpcObject[i].GetComponent<ModelHP>();
			modelBodyAnimator = NpcObject[i].GetComponent("ModelBodyAnimator") as ModelBodyAnimator;
			if ((bool)modelHP && (bool)modelBodyAnimator && (bool)modelBodyAnimator.headObj && modelHP.hp > 0)
			{
				modelHP.applyDamage(10000f, true, HurtKind.Gun, 100f, 0.5f, modelBodyAnimator.headObj.transform.position, true);
				killed = true;
				break;
			}
		}
		if (killed)
		{
			return;
		}
		for (int i = 0; i < saveUpWaveEnemyGameObject.Length; i++)
		{
			if (!saveUpWaveEnemyGameObject[i] || !saveUpWaveEnemyGameObject[i].activeInHierarchy)
			{
				continue;
			}
			modelHP = saveUpWaveEnemyGameObject[i].GetComponent<ModelHP>();
			modelBodyAnimator = saveUpWaveEnemyGameObject[i].GetComponent("ModelBodyAnimator") as ModelBodyAnimator;
			if ((bool)modelHP && (bool)modelBodyAnimator && (bool)modelBodyAnimator.headObj && modelHP.hp > 0)
			{
				modelHP.applyDamage(10000f, true, HurtKind.Gun, 100f, 0.5f, modelBodyAnimator.headObj.transform.position, true);
				break;
			}
		}
	}

	/// <summary>
	/// Debug-only buttons to skip a wave and toggle undead mode, sized 80 by 30 on screens under
	/// 960 in both sides, otherwise 160 by 60.
	/// </summary>
	public override void OnGUI()
	{
		if (!ConstInstance.showGameDebug)
		{
			return;
		}
		float width = ((Screen.width < 960 && Screen.height < 960) ? 80 : 160);
		float height = ((Screen.width < 960 && Screen.height < 960) ? 30 : 60);
		float spacing = height + 5f;
		float x = 25f;
		float y = 60f;
		if (GUI.Button(new Rect(x, y, width, height), "波次+1=>" + currentWaveIndex))
		{
			currentWaveIndex++;
			if (isUnlimitedMode)
			{
				zombieWaveIndex++;
			}
		}
		y += spacing;
		if (GUI.Button(new Rect(x, y, width, height), "無敵: " + ConstInstance.unDeadMode))
		{
			ConstInstance.unDeadMode = !ConstInstance.unDeadMode;
		}
	}
}
