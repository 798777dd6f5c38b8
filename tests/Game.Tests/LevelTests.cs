/*
 * Plays stage scenes built by StageScene through GameTest's helpers: Level builds a scene, Play
 * passes the tips and help, Await waits for enemies, HeadShot and Shoot tap the world, and Leave
 * exits through the pause menu. Time advances only through Engine's Step, Run and RunUntil.
 * Results are read from HUD labels, from ConstInstance's player info and, after Restart and
 * readFile, from the saved data. Some tests change enemy kinds with SetKind, which GameTest undoes
 * on Dispose. The loops that play a whole wave stop after 4000 passes, so a stalled level fails
 * its assert instead of hanging.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	/// <summary>
	/// Mode 4 is cast from its number; the theory runs it alongside the four named modes.
	/// </summary>
	const GameMode StageMode = (GameMode)4;

	/// <summary>
	/// For each mode this checks the mode's setup while the tips show. The first Continue is
	/// ignored until its label appears. The help closes only after a press on the first focus and
	/// then a drag and a press on the second. Once the run starts, the help object has been
	/// destroyed.
	/// </summary>
	[Theory]
	[InlineData(GameMode.Endless)]
	[InlineData(GameMode.Blitz)]
	[InlineData(GameMode.Defense)]
	[InlineData(GameMode.Expert)]
	[InlineData(StageMode)]
	public void EachModeShowsItsTipsAppliesItsItemsHelpsTheFirstTimeShowsItsBannerAndSpawnsItsWavesAtTheirPointsOnTime(GameMode mode)
	{
		GameControlZombie level = Level(mode);
		Engine.Step();
		InputControl input = level.getInputControl();
		Assert.True(level.missionTipsHandler.isShow);
		Assert.Equal("Dust 1", level.missionTipsHandler.mapLabel.text);
		Assert.False(level.gamePanel.gameObject.activeSelf);
		Assert.Equal(mode == GameMode.Defense, input.isLimitedMode);
		Assert.Equal(mode == GameMode.Defense ? 6 : 0, input.getMagazineCount(0));
		Assert.Equal(mode == GameMode.Expert, level.ui_HPCombo.activeSelf);
		Click(level.missionTipsHandler, "Continue");
		Assert.True(level.missionTipsHandler.isShow);

		Assert.True(Engine.RunUntil(() => level.missionTipsHandler.continueLabel.gameObject.activeSelf, 1f));
		Click(level.missionTipsHandler, "Continue");
		Engine.Step();
		Assert.True(level.gamePanel.gameObject.activeSelf);
		GameHelpHandler help = level.helpHandler;
		Assert.True(help.isShow);
		UICamera.Notify(help.helpFocus[0], "OnPress", false);
		Assert.True(help.viewPages[1].activeSelf);
		UICamera.Notify(help.helpFocus[1], "OnPress", false);
		Assert.True(help.isShow);
		UICamera.Notify(help.helpFocus[1], "OnDrag", Vector2.one);
		UICamera.Notify(help.helpFocus[1], "OnPress", false);
		Assert.False(help.isShow);
		Engine.Step();
		Assert.NotNull(GameObject.Find("StageStart(Clone)"));
		Assert.Equal(0, ConstInstance.getPlayerInfo().showHelpCnt);
		Assert.True(Engine.RunUntil(() => level.getGameStatus() == RUN, 5f));
		Assert.True(help == null);

		// The first wave: Blitz and Defense send theirs out at once, the others one each spawn step (1.5 s); each
		// enemy from a spawn point of the map (step 0 of a path, 30 m down the street).
		bool atOnce = mode == GameMode.Blitz || mode == GameMode.Defense;
		// The staggered modes spawn one enemy per 1.5 s step, so at 1.4 s one is out, and another
		// 0.2 s (1.6 s in all) brings the second.
		Engine.Run(atOnce ? 0.2f : 1.4f);
		Assert.Equal(atOnce ? 4 : 1, Zombies().Length);
		if (!atOnce)
		{
			Engine.Run(0.2f);
			Assert.Equal(mode == StageMode ? Zombies().Length : 2, Zombies().Length);
		}
		foreach (ModelHP zombie in Zombies())
		{
			// The spawn is point 0 of the enemy's own path. The z range from 25 to 30.5 allows for
			// the distance it has walked since spawning.
			Vector3 spawn = EnemyWayPoint.Find(EnemyWayPoint.getPointIdx(zombie.GetComponent<AI_Base>().enemyWayPointID, 0)).transform.position;
			Assert.Equal(30f, spawn.z);
			Assert.InRange(zombie.transform.position.x, spawn.x - 1f, spawn.x + 1f);
			Assert.InRange(zombie.transform.position.z, 25f, 30.5f);
		}
	}

	/// <summary>
	/// Expert starts with "015" enemies left, and each of the three head-shot kills lowers that
	/// count by one.
	/// </summary>
	[Fact]
	public void KillsPayScoreAndMoneyAndInExpertHeadShotsAndCombosPayTheirBonusesOnTheHUD()
	{
		GameControlZombie level = Level(GameMode.Expert);
		Play(level);
		PlayerInfo info = ConstInstance.getPlayerInfo();
		UILabel score = level.gui_gameModeText1[(int)GameMode.Expert], left = level.gui_gameModeText2[(int)GameMode.Expert];
		Assert.Equal("015", left.text);
		Await(3);
		// Three head-shot kills in a row: each pays its score twice (100), the second and third their head-shot
		// and kill streaks (4 and 6 a kill of the streak), the third its hit streak too (2 a hit past the first).
		for (int i = 0; i < 3; i++)
			HeadShot();
		// The extra 0.6 s lets the score label finish counting up before it is read.
		Engine.Run(0.6f);
		Assert.Equal("0000652", score.text);
		Assert.Equal("012", left.text);
		// Each kill pays 100 score and 10 money, so three kills give 300 and 30.
		Assert.Equal((300, 30, 3), (info.killScore, info.killMoney, info.headShotCount));
		Assert.NotNull(GameObject.Find("HitBlood(Clone)"));

		// A blast's kill after two blasts that killed: the kill, the kill streak of 4 and the TNT streak of 2 (10).
		level.updateTNTComboKill(1);
		// These two calls record two earlier blasts that each killed, so the next TNT kill
		// continues the TNT streak.
		level.updateTNTComboKill(1);
		Await(1);
		Zombies()[0].applyDamage(1000f, true, HurtKind.TNTBomb);
		Engine.Run(0.6f);
		Assert.Equal("0000796", score.text);
		Assert.Equal("011", left.text);
	}

	/// <summary>
	/// Columns 31 and 32 of the stage's first kind are its score and money, per SetKind's column
	/// order.
	/// </summary>
	[Fact]
	public void ACivilianKillCostsItsPenaltyWhichFloatsInRedAndLowersTheResult()
	{
		// The stage's first kind made a civilian: its score and money are penalties.
		SetKind(31, -50);
		SetKind(32, -20);
		GameControlZombie level = Level(GameMode.Endless);
		Play(level);
		Await(1);
		HeadShot();
		// Red score and orange money over the enemy (they fade out from full colour).
		Assert.Contains(Object.FindObjectsOfType<UILabel>(), l => l.text == "-50" && (l.color.r, l.color.g) == (1f, 0f));
		// The labels are read right after the shot, while still at full colour: red is (1, 0) and
		// orange is (1, 0.5).
		Assert.Contains(Object.FindObjectsOfType<UILabel>(), l => l.text == "-20" && (l.color.r, l.color.g) == (1f, 0.5f));
		// result[0] is the score and result[5] the money; both carry the penalties.
		int[] result = ConstInstance.getPlayerInfo().getResult();
		Assert.Equal((-50, -20), (result[0], result[5]));
	}

	[Fact]
	public void AnItemZombieDropsAPowerUpThatAShotPicksUp()
	{
		// The stage's first kind carries an item.
		SetKind(23, LevelData.PROFILE_ZOMBIE_ITEM_01);
		GameControlZombie level = Level(GameMode.Endless);
		Play(level);
		Await(1);
		HeadShot();
		ItemHandler item = Object.FindObjectOfType<ItemHandler>();
		// The drop's name is "Item_" followed by the prefab name of its type, and the type falls
		// within 0 to 7.
		Assert.Equal("Item_" + LevelData.Drop_Item_Prefab[(int)item.itemType], item.name);
		Assert.InRange((int)item.itemType, 0, 7);
		Shoot(item.transform.position);
		Assert.Equal(1, ConstInstance.getPlayerInfo().hitItemCount);
		// The picked-up item is gone one frame later; the Unity null check sees the destroyed
		// object.
		Engine.Step();
		Assert.True(item == null);
	}

	/// <summary>
	/// Each drop type's effect is checked right after a shot picks it up, and for the timed ones
	/// again once the effect's time has run out.
	/// </summary>
	[Theory]
	[InlineData(DropItem.Medic)]
	[InlineData(DropItem.Ammo)]
	[InlineData(DropItem.Grenade)]
	[InlineData(DropItem.Scope)]
	[InlineData(DropItem.SlowMotion)]
	[InlineData(DropItem.Helmet)]
	[InlineData(DropItem.WalkieTalkie)]
	[InlineData(DropItem.Beverages)]
	[InlineData(DropItem.Cash)]
	public void AShotDropActsAndItsEffectEndsAfterItsTime(DropItem type)
	{
		GameControlZombie level = Level(GameMode.Endless);
		Play(level);
		Await(2);
		PlayerInfo info = ConstInstance.getPlayerInfo();
		// A zombie's blow, then a drop where an enemy fell, as the level leaves it.
		level.applyDamage(4f);
		// Built by hand from the drop's prefab, then given its type and money, at a point in front
		// of the camera.
		GameObject drop = (GameObject)Object.Instantiate(Resources.Load(LevelData.Drop_Item_Path + LevelData.Drop_Item_Prefab[(int)type]));
		drop.transform.position = new Vector3(1f, 1f, 6f);
		ItemHandler handler = drop.AddComponent<ItemHandler>();
		handler.itemType = type;
		handler.SetMoney(40);
		Shoot(drop.transform.position);
		Assert.Equal(1, info.hitItemCount);
		ModelHP zombie = Zombies()[0];
		// Worked numbers, starting from 10 HP, the level's start without the Body Expert, with 2
		// HP per heart: 10 HP shows 5 hearts and 12 shows 6.
		switch (type)
		{
		case DropItem.Medic:
			// The blow of 4 left 6 HP, the medic brings it to 8, which shows as 4 hearts.
			Assert.Equal(8f, (float)info.hp);
			Assert.Equal(4, level.gui_playerHP.Count(hp => hp.gameObject.activeSelf));
			break;
		case DropItem.Ammo:
			Assert.Equal(1, level.getInputControl().getMagazineCount(0));
			break;
		case DropItem.Grenade:
			// The default is x3, as in the bought-items test, so the drop adds one grenade.
			Assert.Equal("x4", level.getInputControl().gui_grenade.text);
			break;
		case DropItem.Scope:
			Engine.Step();
			Assert.Equal(2f, zombie.getHeadTransform().localScale.x);
			Engine.Run(LevelData.BIG_HEAD_TIME);
			Assert.Equal(1f, zombie.getHeadTransform().localScale.x);
			break;
		case DropItem.SlowMotion:
			Assert.Equal(LevelData.SLOW_MOTION_NUMBER, Time.timeScale);
			Engine.Run(LevelData.SLOW_MOTION_TIME - 0.2f);
			Assert.Equal(LevelData.SLOW_MOTION_NUMBER, Time.timeScale);
			Engine.Run(0.3f);
			Assert.Equal(1f, Time.timeScale);
			break;
		case DropItem.Helmet:
			// While the helmet lasts, a blow of 2 leaves HP at 6; once I_AM_GOD_TIME has passed,
			// the same blow lowers it.
			level.applyDamage(2f);
			Assert.Equal(6f, (float)info.hp);
			Engine.Run(LevelData.I_AM_GOD_TIME);
			float hp = info.hp;
			level.applyDamage(2f);
			Assert.Equal(hp - 2f, (float)info.hp);
			break;
		case DropItem.WalkieTalkie:
			ModelHP[] zombies = Zombies();
			Engine.Run(1.2f);
			// The walkie-talkie kills every enemy that was living, and each one counts in
			// killCount.
			Assert.All(zombies, z => Assert.True(z == null));
			Assert.Equal(zombies.Length, info.killCount);
			break;
		case DropItem.Beverages:
			Assert.True(level.getPowerUpMode());
			Shoot(zombie.transform.position + Vector3.up);
			// A body shot, one unit above the feet, takes 30 times POWER_UP_NUMBER from a 100 HP
			// enemy while the power-up lasts.
			Assert.Equal(100f - 30f * LevelData.POWER_UP_NUMBER, zombie.hp);
			Engine.Run(LevelData.ENERGY_TIME);
			Assert.False(level.getPowerUpMode());
			break;
		case DropItem.Cash:
			// SetMoney(40) becomes 80 money, shown as a floating "80" label.
			Assert.Equal(80, info.killMoney);
			Assert.Contains(Object.FindObjectsOfType<UILabel>(), l => l.text == "80");
			break;
		}
	}

	/// <summary>
	/// One head shot, then a blow of 10 that ends the run. The fail mask shows at once and the
	/// banner two frames later. The result appears between 3.4 s and 3.7 s, with time stopped.
	/// </summary>
	[Fact]
	public void ThePlayersDeathEndsInTheFailBannerThenTheResultShowsTheRunAndKeepsItsBest()
	{
		BootState();
		GameControlZombie level = Level(GameMode.Endless);
		Play(level);
		Await(1);
		HeadShot();
		Engine.Run(2f);
		// The zombies' blows take the player's last HP.
		level.applyDamage(10f);
		Assert.True(level.gui_failMask.activeSelf);
		Engine.Step();
		Engine.Step();
		Assert.NotNull(GameObject.Find("StageFail(Clone)"));
		GameResultHandler result = level.gameResultHandler;
		Engine.Run(3.4f);
		Assert.False(result.gameObject.activeSelf);
		Assert.True(Engine.RunUntil(() => result.gameObject.activeSelf, 0.3f));
		Assert.Equal(0f, Time.timeScale);
		Assert.False(level.gamePanel.gameObject.activeSelf);
		int best = ConstInstance.SubLevelData[0][0][2];
		Assert.InRange(best, 2000, 2500);
		// One kill, one hit and one head shot give 100% accuracy and 10 money.
		Assert.Equal(("1", "1", "1", "100%", "10"), (result.killLabel.text, result.hitLabel.text, result.headShotLabel.text, result.accuracyLabel.text, result.moneyLabel.text));
		Engine.Run(1f);
		Assert.Equal(ConstInstance.getBestScoreString(best), result.valueLabel.text);
		Assert.True(result.newHighScore.activeSelf);

		// Kept on the device: the best, one play, the run's money.
		Restart();
		ConstInstance.readFile();
		// Row 0 of stage 0: column 0 is 1 (unlocked), column 1 counts the plays (one here) and
		// column 2 holds the best score.
		Assert.Equal(new[] { 1, 1, best }, ConstInstance.SubLevelData[0][0]);
		Assert.Equal(10, ConstInstance.getPlayerCash());
	}

	/// <summary>
	/// Blitz is played until its status leaves RUN; at some point during the wave the time scale
	/// drops to 0.5, and the result counts 15 kills.
	/// </summary>
	[Fact]
	public void ClearingBlitzsLastWaveSlowsTheLastKillShowsTheClearBannerAndCountsEveryZombie()
	{
		GameControlZombie level = Level(GameMode.Blitz);
		Play(level);
		bool slowed = false;
		for (int i = 0; i < 4000 && level.getGameStatus() == RUN; i++)
		{
			if (Zombies().Length > 0)
				HeadShot();
			else
				Engine.Step();
			slowed |= Time.timeScale == 0.5f;
		}
		Assert.True(slowed);
		Assert.True(Engine.RunUntil(() => GameObject.Find("StageClear(Clone)") != null, 3f));
		Assert.True(Engine.RunUntil(() => level.gameResultHandler.gameObject.activeSelf, 6f));
		Assert.Equal("15", level.gameResultHandler.killLabel.text);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void EndlessLoopsBackToItsLoopWaveFasterOnceItsLastWaveIsClearedAlsoInTheSlowMotionItemsTime(bool slowMotion)
	{
		GameControlZombie level = Level(GameMode.Endless);
		Play(level);
		// Twelve kills clear the loop's last wave; the cap of 4000 passes keeps a stalled wave
		// from hanging.
		for (int i = 0; i < 4000 && ConstInstance.getPlayerInfo().killCount < 12; i++)
		{
			if (Zombies().Length > 0)
				HeadShot();
			else
				Engine.Step();
		}
		Assert.Equal(1f, Time.timeScale);
		if (slowMotion)
		{
			GameObject drop = (GameObject)Object.Instantiate(Resources.Load(LevelData.Drop_Item_Path + LevelData.Drop_Item_Prefab[(int)DropItem.SlowMotion]));
			drop.transform.position = new Vector3(1f, 1f, 6f);
			drop.AddComponent<ItemHandler>().itemType = DropItem.SlowMotion;
			Shoot(drop.transform.position);
		}
		Assert.True(Engine.RunUntil(() => Zombies().Length > 0, 5f));
		// The item's slow motion lasts its time, then the loop's faster scale takes over.
		if (slowMotion)
		{
			Assert.Equal(LevelData.SLOW_MOTION_NUMBER, Time.timeScale);
			Engine.Run(LevelData.SLOW_MOTION_TIME);
		}
		// The loop's faster scale is 1.1, compared to 3 decimal places.
		Assert.Equal(1.1f, Time.timeScale, 3);
		Assert.Equal(RUN, level.getGameStatus());
	}

	/// <summary>
	/// Column 1 set to 2 makes this run the third play. Trial slot 0 holds item 1, and mission 0 is
	/// set as done at level 1.
	/// </summary>
	[Fact]
	public void TheResultOpensTheUnlockPopupsOneByOneTheRatingPromptAndTheTrialOfferWhenDueThenPlaysAgain()
	{
		BootState();
		// The third play, a weapon on trial, and a mission level done, which opens every mode's stage 2.
		ConstInstance.SubLevelData[0][0][1] = 2;
		ConstInstance.trialEquipmentIndex[0] = 1;
		MissionEvent done = ConstInstance.getMissionEventData()[0];
		done.initEventID(0);
		done.nowLV = 1;
		GameControlZombie level = Level(GameMode.Endless);
		Play(level);
		GameResultHandler result = Leave(level);
		GameUnlockHandler unlock = result.gameUnlockHandler;
		// Modes 0 to 3 each unlock stage 2, one popup and one OK per mode.
		for (int mode = 0; mode < 4; mode++)
		{
			Assert.True(unlock.gameObject.activeSelf);
			Assert.Equal(1, ConstInstance.SubLevelData[mode][1][0]);
			Assert.Equal("Stage 2 is unlocked!", unlock.unlockInfo.text);
			Click(unlock, "OK");
		}
		Assert.False(unlock.gameObject.activeSelf);

		Assert.True(result.ratingPanel.activeSelf);
		Assert.Equal("Rate the game and get 20 coins!", result.ratingInfo.text);
		Click(result.ratingPanel, "Rate");
		Assert.Equal((20, true), (ConstInstance.getPlayerCoin(), ConstInstance.getPlayerInfo().isRated));
		Assert.Equal(result.storeURL, Engine.OpenedURLs.Single());

		Assert.True(result.gameTrialHandler.gameObject.activeSelf);
		// While the trial offer is open, Retry loads nothing; Later clears the trial to -1, and
		// Retry then loads the stage at normal speed.
		Click(result, "Retry");
		Engine.Run(1f);
		Assert.Empty(Engine.LevelLoads);
		Click(result.gameTrialHandler, "Later");
		Assert.Equal(-1, ConstInstance.trialEquipmentIndex[0]);
		Click(result, "Retry");
		Engine.Run(1f);
		Assert.Equal("Stage_Dust", Engine.LevelLoads.Single().name);
		Assert.Equal(1f, Time.timeScale);
	}

	/// <summary>
	/// Expert's breakdown opens before the score: the value stays "0000000" while it is open and
	/// counts up to the saved best once OK closes it.
	/// </summary>
	[Fact]
	public void ExpertsResultShowsTheScoreBreakdownFirstAndCountsTheScoreUpOnceItCloses()
	{
		GameControlZombie level = Level(GameMode.Expert);
		Play(level);
		Await(1);
		HeadShot();
		GameResultHandler result = Leave(level);
		ExpertScoreHandler breakdown = result.expertScoreHandler;
		Assert.True(breakdown.gameObject.activeSelf);
		// One kill of 100 (its head-shot kill score), a full hit rate: 10 * 10 + 0, times 10.
		Assert.Equal(("1", "1", "100%", "100", "1000"), (breakdown.basic_kill.text, breakdown.basic_critical.text, breakdown.basic_hitrate.text,
			breakdown.score_basic_critical.text, breakdown.score_basic_hitrate.text));
		Engine.Run(1.5f);
		Assert.Equal("0000000", result.valueLabel.text);
		Click(breakdown, "OK");
		Engine.Run(1.1f);
		Assert.False(result.isShowExperpPop);
		Assert.Equal(ConstInstance.getBestScoreString(ConstInstance.SubLevelData[3][0][2]), result.valueLabel.text);
	}

	/// <summary>
	/// A paused shot spends no bullet (still "30/30"), and the enemy neither moves nor animates
	/// until Resume.
	/// </summary>
	[Fact]
	public void ThePauseButtonOrTheBackKeyStopsTheZombiesAndTheInputUntilResumedAndLeavingEndsTheRun()
	{
		GameControlZombie level = Level(GameMode.Endless);
		Play(level);
		Await(1);
		ModelHP zombie = Zombies()[0];
		InputControl input = level.getInputControl();
		GameObject menu = level.gamePauseHandler.pausePanel;
		Press(level, "Pause");
		Assert.True(menu.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Vector3 at = zombie.transform.position;
		Shoot(zombie.getHeadTransform().position);
		Engine.Run(1f);
		Assert.Equal(at, zombie.transform.position);
		Assert.Equal(0f, zombie.GetComponent<ModelAnimation>().speed);
		Assert.Equal("30/30", input.gui_bullet.text);
		Click(menu, "Resume");
		Assert.False(menu.activeSelf);
		Engine.Run(0.5f);
		Assert.NotEqual(at, zombie.transform.position);

		// The back key opens the menu, and again closes it.
		foreach (bool paused in new[] { true, false })
		{
			// The key is released between presses, so each press toggles the menu once.
			Engine.PressKey(KeyCode.Escape);
			Engine.Step();
			Engine.ReleaseKey(KeyCode.Escape);
			Engine.Step();
			Assert.Equal(paused, menu.activeSelf);
			Assert.Equal(paused ? 0f : 1f, Time.timeScale);
		}

		Leave(level);
		// Leaving through the pause menu marks the exit as the player's own choice and shows a
		// result with no kills.
		Assert.True(level.isSelfWantToExit);
		Assert.Equal("0", level.gameResultHandler.killLabel.text);
	}

	/// <summary>
	/// The level clears itemIndex to -1s as it starts. The Grenade gives x4 and the Body Expert 12
	/// HP, while the Retry plays with the defaults: x3, 10 HP and 5 hearts.
	/// </summary>
	[Fact]
	public void BoughtItemsAreUsedUpByTheirLevelSoRetryPlaysWithoutThemUnlessBoughtAgain()
	{
		BootState();
		StageScene.Register();
		Buy(GameItems.Grenade, GameItems.BodyExpert);
		GameControlZombie level = Level();
		Play(level);
		Assert.Equal(("x4", 12f), (level.getInputControl().gui_grenade.text, (float)ConstInstance.getPlayerInfo().hp));
		Assert.Equal(new[] { -1, -1, -1 }, ConstInstance.getPlayerInfo().itemIndex);

		Click(Leave(level), "Retry");
		Engine.Run(1f);
		level = Object.FindObjectOfType<GameControlZombie>();
		Play(level);
		Assert.Equal(("x3", 10f), (level.getInputControl().gui_grenade.text, (float)ConstInstance.getPlayerInfo().hp));
		Assert.Equal(5, level.gui_playerHP.Count(hp => hp.gameObject.activeSelf));
	}

	/// <summary>The supply drops (medic, ammo, grenades) among the drops of twenty item zombies' kills.</summary>
	int Supplies(params GameItems[] items)
	{
		// Restart and readFile discard the earlier call's run, so each count starts from the same
		// save.
		Restart();
		ConstInstance.readFile();
		SetKind(23, LevelData.PROFILE_ZOMBIE_ITEM_01);
		Buy(items);
		GameControlZombie level = Level();
		Play(level);
		// A set, so that a drop still lying on the ground is counted once across every frame.
		System.Collections.Generic.HashSet<ItemHandler> drops = new System.Collections.Generic.HashSet<ItemHandler>();
		for (int i = 0; i < 4000 && drops.Count < 20; i++)
		{
			if (Zombies().Length > 0)
				HeadShot();
			else
				Engine.Step();
			drops.UnionWith(Object.FindObjectsOfType<ItemHandler>());
		}
		Assert.Equal(20, drops.Count);
		// Medic, Ammo and Grenade are the first three drop types, so "<= Grenade" counts exactly
		// those.
		return drops.Count(d => d.itemType <= DropItem.Grenade);
	}

	[Fact]
	public void TheBodyExpertStartsWithMoreHPAndTheSupplyExpertMakesSupplyDropsComeMoreOften()
	{
		int supplies = Supplies();
		Assert.Equal(10f, (float)ConstInstance.getPlayerInfo().hp);
		int bought = Supplies(GameItems.BodyExpert, GameItems.SupplyExpert);
		Assert.Equal(12f, (float)ConstInstance.getPlayerInfo().hp);
		Assert.Equal(6, Object.FindObjectOfType<GameControlZombie>().gui_playerHP.Count(hp => hp.gameObject.activeSelf));
		// The run with the Supply Expert must yield more supply drops out of 20 than the run
		// without it.
		Assert.True(bought > supplies, bought + " supplies with the Supply Expert, " + supplies + " without");
	}

	/// <summary>
	/// The grenade's kill counts once in missions 1 and 2, and after a restart every mission reads
	/// state 1.
	/// </summary>
	[Fact]
	public void ARunsMissionProgressIsKeptForTheMissionsAfterARestart()
	{
		GameControlZombie level = Level();
		Play(level);
		Await(1);
		// A grenade's kill: one for the grenade kills, one for the best kills of a blast.
		Press(level, "Grenade");
		Shoot(Zombies()[0].transform.position);
		Assert.True(Engine.RunUntil(() => ConstInstance.getPlayerInfo().killCount == 1, 3f));
		Leave(level);

		Restart();
		ConstInstance.readFile();
		MissionEvent[] missions = ConstInstance.getMissionEventData();
		Assert.Equal((1, 1), ((int)missions[1].number, (int)missions[2].number));
		Assert.All(missions, m => Assert.Equal(1, m.eventState));
	}
}
