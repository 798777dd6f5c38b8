/*
 * Checks persistent state and the data tables: saving and reloading progress, table lookups, the
 * daily-gift draw, mission progress and awards, the fading level loader and interface sounds.
 * Tests either boot the state object or call ConstInstance and LevelData statics directly, then
 * assert on the values read back.
 */
using UnityEngine;
using Xunit;

public class StateTests : GameTest
{
	[Fact]
	public void ProgressIsReadBackAtTheNextStart()
	{
		BootState();
		ConstInstance.updatePlayerCash(500);
		ConstInstance.updatePlayerCoin(7);
		ConstInstance.StoreItemData[0][0][1] = 1;
		ConstInstance.StoreItemData[0][1][1] = 2;
		ConstInstance.playerInfo.EquipmentIndex[0] = 1;
		// Only the equipment and player-info sections are stored before the file is written, and
		// the reload then shows both.
		ConstInstance.storeData(StoreDataType.Equipments, true);
		// 65432 ms reads back as "01:05.43": 65 s is 1 min 5 s, and 432 ms shows as .43.
		ConstInstance.SubLevelData[(int)GameMode.Endless][0][2] = 65432;
		ConstInstance.storeData(StoreDataType.PlayerInfo, true);
		ConstInstance.writeFile(true);

		Restart();
		BootState();
		Assert.Equal(500, ConstInstance.getPlayerCash());
		Assert.Equal(7, ConstInstance.getPlayerCoin());
		Assert.Equal(1, ConstInstance.getLevelDataEquipmentID(0));
		Assert.Equal(1, ConstInstance.recordVersion);
		ConstInstance.gameMode = GameMode.Endless;
		ConstInstance.mainLevelSelectIndex = 0;
		Assert.Equal("01:05.43", ConstInstance.getBestScoreString());
	}

	[Fact]
	public void GameDataLookupsReadTheTables()
	{
		ConstInstance.gameMode = GameMode.Endless;
		LevelData.setModeData();
		// For endless level 0, column 18 holds 2. The NPC getters take a slot index: slot 0 is the
		// zombie_01_Move_S model with 100 hp, and slot 1 has 6 NPCs worth 15 money.
		int[] level = LevelData.getLevelData(0);
		Assert.Equal(2, level[18]);
		Assert.Equal((int)MODEL.zombie_01_Move_S, LevelData.getNpcModel(level, 0));
		Assert.Equal(100, LevelData.getNpcHP(level, 0));
		Assert.Equal(6, LevelData.getNpcCount(level, 1));
		Assert.Equal(15, LevelData.getNpcMoney(level, 1));

		Assert.Equal(150, LevelData.getWeaponPower(0, 0, 0));
		Assert.Equal(32, LevelData.getWeaponDataMagazineCount(0, 0, 1));
		Assert.Equal(3f, LevelData.getWeaponReloadTime(0, 0, 0));
		Assert.Equal(new[] { 8000, -1 }, LevelData.getItemDataCost(0, 1));
		Assert.Equal("-- Loading --", LevelData.getString(96));
	}

	[Fact]
	public void AWeaponLevelOutsideItsRangeFallsBackToLevelZero()
	{
		// Level 9 is outside weapon 0's range, so the lookup uses level 0's damage instead of
		// failing.
		Assert.Equal(LevelData.getWeaponDataDamage(0, 0, 0), LevelData.getWeaponDataDamage(0, 0, 9));
	}

	[Fact]
	public void ARandomDailyGiftIsDrawnOnceAndSkipsOwnedWeapons()
	{
		// With the items behind pool entries 0 and 1 owned, the draw skips both and takes entry 2.
		ConstInstance.StoreItemData[0][1][1] = 1;
		ConstInstance.StoreItemData[1][1][1] = 1;
		int[] gift = LevelData.getDailyGiftData(6, 0);
		Assert.Equal(LevelData.DailyRandomPool[2], gift);
		Assert.Equal(2, ConstInstance.dailyGiftRandomIdx);

		ConstInstance.StoreItemData[2][1][1] = 1;
		// Once drawn, the gift is cached. Owning entry 2's item afterwards still returns the same
		// array. Day 0 reads the fixed table instead of the pool.
		Assert.Same(gift, LevelData.getDailyGiftData(6, 0));
		Assert.Equal(LevelData.DailyGiftData[0][0], LevelData.getDailyGiftData(0, 0));
	}

	[Fact]
	public void AMissionIsReadyAtItsTargetAndItsAwardMovesItToTheNextLevel()
	{
		MissionEvent[] events = MissionData.updateMissionEvent(ConstInstance.getMissionEventData());
		MissionEvent burn = events[0];
		Assert.Equal(MissionData.LEVEL_M_EVENT_FLAME, burn.eventID);
		Assert.Equal(1, burn.eventState);

		// After three increments, three decrements and one more increment, the completion check
		// marks the award ready with one award pending.
		for (int i = 0; i < 3; i++) ConstInstance.setMissionFlameNum(1);
		for (int i = 0; i < 3; i++) ConstInstance.setMissionFlameNum(-1);
		ConstInstance.setMissionFlameNum(1);
		MissionData.checkMissionEventCompleted(events, ConstInstance.missionEventAct);
		Assert.True(burn.checkAward());
		Assert.Equal(1, ConstInstance.getMissionEventDataAwardAmount());

		// A second claim with nothing pending leaves the mission at level 1. The update then
		// restarts its count at 0 in state 1.
		ConstInstance.missionEventAward(0);
		ConstInstance.missionEventAward(0);
		Assert.Equal(1, burn.getNowLV());
		MissionData.updateMissionEvent(events);
		Assert.Equal(1, burn.eventState);
		Assert.Equal(0, (int)burn.number);
		Assert.Equal(new[] { 1, 1, 1, 1 }, ConstInstance.updateLevelProgress());
	}

	[Fact]
	public void ATotalMissionAddsUpAcrossChecks()
	{
		MissionEvent[] events = MissionData.updateMissionEvent(ConstInstance.getMissionEventData());
		// A total mission adds 6 and then 4 across two checks, reaching 10 with the award ready.
		ConstInstance.setMissionGrenadeNum(6);
		MissionData.checkMissionEventCompleted(events, ConstInstance.missionEventAct);
		ConstInstance.setMissionGrenadeNum(4);
		MissionData.checkMissionEventCompleted(events, ConstInstance.missionEventAct);
		Assert.Equal(10, (int)events[1].number);
		Assert.True(events[1].checkAward());
	}

	[Fact]
	public void FadeAndLoadLevelLoadsTheLevelAfterTheFade()
	{
		ConstInstance state = BootState();
		// The level loads between 0.3 and 0.6 s, after the fade out. The fade back in has reached
		// alpha 0 by 1.2 s.
		state.levelLoadFade.FadeAndLoadLevel("GunShop", true);
		Engine.Run(0.3f);
		Assert.Empty(Engine.LevelLoads);
		Engine.Run(0.3f);
		Assert.Equal("GunShop", Application.loadedLevelName);
		Engine.Run(0.6f);
		Assert.Equal(0f, state.levelLoadFade.alpha);
	}

	[Fact]
	public void InterfaceSoundsPlayTheirClips()
	{
		BootState();
		ConstInstance.PlaySound(SOUND_INTERFACE.Click_Error);
		// PlaySound also takes a raw int, and 9 is expected to play the new-score clip.
		ConstInstance.PlaySound(9);
		Assert.Equal(new[] { "Error", "NewScore" }, Engine.PlayedSounds);
	}
}
