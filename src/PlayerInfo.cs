using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// The player's record: money, equipment and the items bought for the next run (kept between runs), and
/// the counters, combos and HP of the run in progress.
/// </summary>
[System.Serializable]
public class PlayerInfo
{
	/// <summary>
	/// HP is counted in points; each HP icon stands for two, so MAX_HP_POINT / 2 + 1 icons are needed.
	/// MAX_HP is the run's maximum: MAX_HP_POINT, more with the Body Expert.
	/// </summary>
	public static float MAX_HP = 10f;
	public static int MAX_HP_POINT = 10;

	public ObscuredInt cash = 0;
	public ObscuredInt coin = 0;
	/// <summary>
	/// StoreItemData row equipped in slot 0 primary gun, 1 secondary gun, 2 equipment; -1 means empty.
	/// </summary>
	public int[] EquipmentIndex = new int[] { 0, 0, 0 };
	/// <summary>
	/// The game items bought for the next run, -1 for an empty slot.
	/// </summary>
	public int[] itemIndex = new int[] { -1, -1, -1 };
	public int showHelpCnt = 1;
	/// <summary>
	/// The player rated the game (the result page's rating prompt).
	/// </summary>
	public bool isRated;

	public ObscuredFloat hp = MAX_HP;
	public int totalShotCount;
	public int hitCount;
	public int headShotCount;
	public int killCount;
	public int[] weaponKills = new int[3];
	public int currentHitCombo, bestHitCombo;
	public int currentHeadShotCombo, bestHeadShotCombo;
	public int currentKillCombo, bestKillCombo;
	public int currentTNTKillCombo, bestTNTKillCombo;
	/// <summary>
	/// Kills made by the current shot passing through enemies; two or more make a double kill.
	/// </summary>
	public int currentFlashedKillCombo;
	public int gunDoubleKill;
	public int bombTripleKill;
	public int bestKeepCombo;
	public int[] cumulativeScore = new int[10];
	public int killScore, killMoney;
	/// <summary>
	/// The penalties of the kills that cost (a civilian's negative score and money), summed as they are.
	/// </summary>
	public int casualtyScore, casualtyMoney;
	public int hitItemCount;
	public int casualtyCount;
	/// <summary>
	/// How many times the supply drops (checkSupplyInfo's slots) weigh in the run's drops.
	/// </summary>
	public int supplyRate = 1;

	public virtual void resetGameInfo()
	{
		hp = MAX_HP = MAX_HP_POINT;
		supplyRate = 1;
		totalShotCount = hitCount = headShotCount = killCount = 0;
		weaponKills = new int[3];
		currentHitCombo = bestHitCombo = currentHeadShotCombo = bestHeadShotCombo = 0;
		currentKillCombo = bestKillCombo = currentTNTKillCombo = bestTNTKillCombo = 0;
		currentFlashedKillCombo = gunDoubleKill = bombTripleKill = bestKeepCombo = 0;
		cumulativeScore = new int[10];
		killScore = killMoney = casualtyScore = casualtyMoney = 0;
		hitItemCount = casualtyCount = 0;
	}

	public virtual void updateShowHelpCnt()
	{
		if (showHelpCnt > 0)
			showHelpCnt--;
	}

	/// <summary>
	/// A new shot ends the previous one: its pass-through kills are counted first.
	/// </summary>
	public virtual void updateShot()
	{
		endShot();
		totalShotCount++;
	}

	private void endShot()
	{
		if (currentFlashedKillCombo >= 2)
			gunDoubleKill++;
		currentFlashedKillCombo = 0;
	}

	public virtual void updateHit(bool isHit)
	{
		if (isHit)
		{
			hitCount++;
			currentHitCombo++;
			if (currentHitCombo > bestHitCombo)
				bestHitCombo = currentHitCombo;
		}
		else
			currentHitCombo = 0;
	}

	public virtual void updateHeadShot()
	{
		headShotCount++;
	}

	public virtual void updateHeadShotCombo(bool isHeadShot)
	{
		currentHeadShotCombo = isHeadShot ? currentHeadShotCombo + 1 : 0;
		if (currentHeadShotCombo > bestHeadShotCombo)
			bestHeadShotCombo = currentHeadShotCombo;
	}

	public virtual void updateKill()
	{
		killCount++;
	}

	public virtual void updateKillCombo(bool isKill)
	{
		currentKillCombo = isKill ? currentKillCombo + 1 : 0;
		if (currentKillCombo > bestKillCombo)
			bestKillCombo = currentKillCombo;
	}

	public virtual void updateTNTKillCombo(bool isTNTKill)
	{
		currentTNTKillCombo = isTNTKill ? currentTNTKillCombo + 1 : 0;
		if (currentTNTKillCombo > bestTNTKillCombo)
			bestTNTKillCombo = currentTNTKillCombo;
	}

	public virtual void updateHP(float amount)
	{
		float value = hp + amount;
		hp = value > MAX_HP ? MAX_HP : value;
	}

	/// <summary>
	/// Returns false when the damage leaves no HP.
	/// </summary>
	public virtual bool applyDamage(float damage)
	{
		float value = hp - damage;
		hp = value < 0f ? 0f : value;
		return hp > 0f;
	}

	/// <summary>
	/// Which supply drops the player can use: [0] medic while hurt, [1] ammo, [2] grenades when the
	/// equipment slot holds one.
	/// </summary>
	public virtual bool[] checkSupplyInfo()
	{
		return new bool[] { hp < MAX_HP, true, EquipmentIndex[2] != -1 };
	}

	/// <summary>
	/// The run's result: [0] score, [1] hits, [2] kills, [3] head shots, [4] shots, [5] money,
	/// [6] casualties, [7] items picked up, [8] the mode's main value (set by the level), [9] gun double
	/// kills, [10] bomb triple kills.
	/// </summary>
	public virtual int[] getResult()
	{
		endShot();
		return new int[] { killScore + casualtyScore, hitCount, killCount, headShotCount, totalShotCount,
			killMoney + casualtyMoney, casualtyCount, hitItemCount, 0, gunDoubleKill, bombTripleKill };
	}
}
