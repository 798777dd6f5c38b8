using UnityEngine;

/// <summary>
/// The player's touch, aim and weapon input, on the level's control object. A touch aims there (the
/// crosshair, the look-at dummy that turns the player, the gun's spread) and fires the primary gun
/// at the aimed point, once a touch or, for an automatic gun, while it is held; the ray's first hit
/// takes the shot: an enemy's ModelHP (a head collider makes it a head shot), a prop's RemoverBase,
/// a dropped item, or a surface that shows its particle. A fast swipe slashes with the knife (the
/// secondary weapon) at the enemies in its reach. The gun reloads when its magazine is empty or on
/// the reload button; the grenade button, or a thrown item's, makes the next touch a throw there.
/// The weapons are the ones equipped, at their upgrade levels; in the limited mode (Defense)
/// magazines and knives are counted.
/// </summary>
[System.Serializable]
public class InputControl : MonoBehaviour
{
	/// <summary>
	/// The interface sounds, played through ConstInstance.PlaySound.
	/// </summary>
	public enum MySound
	{
		back = SoundIdx.Back,
		error = SoundIdx.Error,
	}

	/// <summary>
	/// getWeaponMode: the weapon of the moment, also the weaponKills slot of its kills.
	/// </summary>
	public const int WEAPON_MODE_GUN = 0;
	public const int WEAPON_MODE_KNIFE = 1;
	/// <summary>
	/// The game item (LevelData.GameItemData) whose buff makes the weapons hit harder.
	/// </summary>
	public const int ITEM_WEAPON_EXPERT = 1;

	public WeaponsManager weaponMgrScript;
	public LayerMask fireLayerMask;
	public AimControl aimCtrScript;
	public AccuracyControl accuracyCtrScript;
	public string gunResPath = "prefab/weapons/";
	public float fireDistance = 100f;
	/// <summary>
	/// Seconds between shots.
	/// </summary>
	public float timeToFire = 0.1f;
	/// <summary>
	/// A touch that moves this share of the screen height within knifeSwipeTime seconds slashes.
	/// </summary>
	public float knifeSwipeLength = 0.25f;
	public float knifeSwipeTime = 0.25f;
	/// <summary>
	/// Where a throw lands when its touch meets nothing.
	/// </summary>
	public float throwDistance = 20f;
	public UILabel gui_bullet;
	public UILabel gui_magazine;
	public UILabel gui_knife;
	public UILabel gui_grenade;
	[HideInInspector]
	public bool isLimitedMode;

	protected GameControlBase gameControl;
	protected bool isPause;
	protected bool isAimPaused;
	protected int weaponMode;
	/// <summary>
	/// The equipped item id and upgrade level of the gun (0), the knife (1) and the grenade (2); -1: none.
	/// </summary>
	protected int[] weaponID = new int[3];
	protected int[] weaponLv = new int[3];
	protected int gunDamage;
	protected int magazineSize;
	protected int bullets;
	protected float reloadTime;
	protected float reloadTimeCnt;
	protected bool isReloading;
	protected bool isAutoFire;
	/// <summary>
	/// Seconds until the gun may fire again.
	/// </summary>
	protected float timeToFireCnt;
	protected int[] magazineCount = new int[3];
	protected int knifeDamage;
	protected float trailMeleeDistance;
	protected int knifeCount;
	/// <summary>
	/// Grenades left and their damage, by row of LevelData.Weapons_Data_List[2]; -1: no throw ready.
	/// </summary>
	protected int[] grenadeCount = new int[LevelData.Weapons_Data_List[2].Length];
	protected int[] grenadeDamage = new int[LevelData.Weapons_Data_List[2].Length];
	protected int throwRow = -1;
	protected int[] gameItems = new int[] { -1, -1, -1 };
	protected float itemPower = 1f;
	protected Vector2 aimPos;
	protected Vector2 touchStartPos;
	protected float touchStartTime;
	protected bool isSwiped;

	public virtual void Start()
	{
		gameControl = ConstInstance.gameControl;
		PlayerInfo playerInfo = ConstInstance.getPlayerInfo();
		for (int slot = 0; slot < weaponID.Length; slot++)
		{
			weaponID[slot] = ConstInstance.getLevelDataEquipmentID(slot);
			weaponLv[slot] = weaponID[slot] == -1 ? 0 : ConstInstance.getStoreItemDataUpgradeLevel(slot, playerInfo.EquipmentIndex[slot]);
		}
		gunDamage = LevelData.getWeaponDataDamage(0, weaponID[0], weaponLv[0]);
		bullets = magazineSize = LevelData.getWeaponDataMagazineCount(0, weaponID[0], weaponLv[0]);
		reloadTime = LevelData.getWeaponReloadTime(0, weaponID[0], weaponLv[0]);
		isAutoFire = LevelData.getWeaponShotMode(0, weaponID[0]) == 1f;
		if (weaponID[1] != -1)
		{
			knifeDamage = LevelData.getWeaponDataDamage(1, weaponID[1], weaponLv[1]);
			trailMeleeDistance = LevelData.getWeaponDataKnifeRange(1, weaponID[1], weaponLv[1]);
		}
		// A bought grenade item does the damage the item shows; the equipped grenade its own, ten times
		// its damage figure as its power counts it.
		for (int row = 0; row < grenadeDamage.Length; row++)
			grenadeDamage[row] = (int)LevelData.Weapons_Data_List[2][row][5];
		if (weaponID[2] != -1)
		{
			grenadeCount[weaponID[2]] += LevelData.getWeaponDataMagazineCount(2, weaponID[2], weaponLv[2]);
			grenadeDamage[weaponID[2]] = LevelData.getWeaponDataDamage(2, weaponID[2], weaponLv[2]) * 10;
		}
		showAim();
		updateGUI();
	}

	public virtual void Update()
	{
		timeToFireCnt -= Time.deltaTime;
		if (isReloading && (reloadTimeCnt -= Time.deltaTime) <= 0f)
		{
			isReloading = false;
			bullets = magazineSize;
			updateGUI();
		}
		if (accuracyCtrScript != null && aimCtrScript != null)
			aimCtrScript.setOffsetPos(accuracyCtrScript.deviationAimPos);
		if (isPause || isAimPaused || Input.touchCount == 0)
			return;
		Touch touch = Input.GetTouch(0);
		if (touch.phase == TouchPhase.Began)
		{
			touchStartPos = touch.position;
			touchStartTime = Time.time;
			isSwiped = false;
		}
		else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
			return;
		setAim(touch.position);
		if (throwRow != -1)
		{
			if (touch.phase == TouchPhase.Began)
				throwGrenade(touch.position);
		}
		else if (!isSwiped && Time.time - touchStartTime <= knifeSwipeTime && Vector2.Distance(touch.position, touchStartPos) >= knifeSwipeLength * Screen.height)
		{
			isSwiped = true;
			doKnife();
		}
		else if (!isSwiped && (touch.phase == TouchPhase.Began || isAutoFire))
			fire();
	}

	/// <summary>
	/// The crosshair and the look-at dummy follow the touch.
	/// </summary>
	public virtual void setAim(Vector2 _pos)
	{
		aimPos = _pos;
		if (aimCtrScript != null)
			aimCtrScript.setPosition(_pos);
		if (gameControl != null && gameControl.lookAtDummyScript != null)
			gameControl.lookAtDummyScript.updateDummyPosition(_pos);
	}

	/// <summary>
	/// One shot at the aimed point, moved by the gun's spread; the crosshair opens with it. The last
	/// bullet starts the reload.
	/// </summary>
	public virtual void fire()
	{
		if (isReloading || timeToFireCnt > 0f)
			return;
		if (bullets <= 0)
		{
			reload();
			return;
		}
		timeToFireCnt = timeToFire;
		if (!gameControl.getAmmoUnlimitedMode())
			bullets--;
		gameControl.updateShot();
		Vector2 shotPos = aimPos;
		if (accuracyCtrScript != null)
		{
			accuracyCtrScript.GetAimDeviationPos();
			shotPos += accuracyCtrScript.hitPos;
		}
		gameControl.updateHit(shoot(Camera.main.ScreenPointToRay(shotPos)));
		if (aimCtrScript != null)
			aimCtrScript.setAimStability(aimCtrScript.stabilityRange);
		if (bullets <= 0)
			reload();
		updateGUI();
	}

	/// <summary>
	/// The ray's first hit takes the shot; true when it hits a living enemy.
	/// </summary>
	public virtual bool shoot(Ray ray)
	{
		RaycastHit[] hits = Physics.RaycastAll(ray, fireDistance, fireLayerMask);
		if (hits.Length == 0)
			return false;
		System.Array.Sort(hits, new RaycastSorter());
		RaycastHit hit = hits[0];
		ColliderSet colliderSet = hit.collider.GetComponent<ColliderSet>();
		Transform main = colliderSet != null ? colliderSet.getMainTransform() : hit.collider.transform;
		ItemHandler item = main.GetComponent<ItemHandler>();
		if (item != null)
		{
			// The supplies are the input's own: a magazine, or a grenade of the equipped kind.
			DropItem itemType = item.setHit();
			if (itemType == DropItem.Ammo)
				addMagazineCount(0, 1);
			else if (itemType == DropItem.Grenade && weaponID[2] != -1)
				grenadeCount[weaponID[2]]++;
			gameControl.hitItem(itemType, item.gameObject, item.GetMoney());
			updateGUI();
			return false;
		}
		float damage = gunDamage * getPower();
		RemoverBase remover = main.GetComponent<RemoverBase>();
		ModelHP hp = remover == null ? main.GetComponentInParent<ModelHP>() : null;
		if (hp != null && hp.hp > 0f)
		{
			// A head shot when any collider of the enemy that the ray passes is its head's.
			Transform head = hp.getHeadTransform();
			bool isHead = head != hp.transform && System.Array.Exists(hits, h => h.collider.transform.IsChildOf(head));
			hp.applyDamage(damage, true, isHead ? HurtKind.HeadShot : HurtKind.Gun, 100f, 0.5f, hit.point, false);
			return true;
		}
		if (remover != null)
			remover.applyDamage(damage);
		EFFECTKIND kind = weaponMgrScript.getParticleEffectKind((colliderSet != null ? colliderSet.getMainTagTransform() : hit.collider.transform).tag);
		GameObject particle = weaponMgrScript.getParticleGO(kind);
		if (particle != null)
			EffectAmountManager.addObject((int)kind, particle, hit.point, Quaternion.FromToRotation(Vector3.forward, hit.normal));
		return false;
	}

	/// <summary>
	/// The knife slashes every living enemy within its reach of the player, once each.
	/// </summary>
	public virtual void doKnife()
	{
		if (weaponID[1] == -1)
			return;
		if (isLimitedMode && knifeCount <= 0)
		{
			ConstInstance.PlaySound((int)MySound.error);
			return;
		}
		if (isLimitedMode)
			knifeCount--;
		weaponMode = WEAPON_MODE_KNIFE;
		System.Collections.Generic.List<ModelHP> slashed = new System.Collections.Generic.List<ModelHP>();
		foreach (Collider col in Physics.OverlapSphere(transform.position, trailMeleeDistance, fireLayerMask))
		{
			ModelHP hp = col.GetComponentInParent<ModelHP>();
			if (hp != null && hp.hp > 0f && !slashed.Contains(hp))
			{
				slashed.Add(hp);
				hp.applyDamage(knifeDamage * getPower(), true, HurtKind.Knife, 100f, 0.5f, hp.transform.position, false);
			}
		}
		weaponMode = WEAPON_MODE_GUN;
		updateGUI();
	}

	/// <summary>
	/// Throws the grenade made ready at the touched point.
	/// </summary>
	public virtual void throwGrenade(Vector2 _pos)
	{
		int row = throwRow;
		throwRow = -1;
		if (grenadeCount[row] <= 0)
			return;
		grenadeCount[row]--;
		Ray ray = Camera.main.ScreenPointToRay(_pos);
		RaycastHit hit;
		Vector3 target = Physics.Raycast(ray, out hit, fireDistance, fireLayerMask) ? hit.point : ray.GetPoint(throwDistance);
		weaponMgrScript.throwWeapon = Resources.Load(gunResPath + LevelData.getItemDataPrefabName(2, row), typeof(GameObject)) as GameObject;
		weaponMgrScript.throwEffectTime = LevelData.GetWeaponsEffectTime(2, row);
		weaponMgrScript.ThrowWeapon(target, (int)(grenadeDamage[row] * getPower()), ray.GetPoint(0.5f), false);
		updateGUI();
	}

	/// <summary>
	/// The power-up drink and the weapon buff multiply the damage.
	/// </summary>
	protected float getPower()
	{
		return (gameControl.getPowerUpMode() ? gameControl.getPowerUpModeNumber() : 1f) * itemPower;
	}

	/// <summary>
	/// Fills the magazine after the gun's reload time; in the limited mode it takes one of the
	/// magazines left, and without one the gun stays empty.
	/// </summary>
	public virtual void reload()
	{
		if (isReloading || bullets >= magazineSize)
			return;
		if (isLimitedMode && magazineCount[0] <= 0)
		{
			ConstInstance.PlaySound((int)MySound.error);
			return;
		}
		if (isLimitedMode)
			magazineCount[0]--;
		isReloading = true;
		reloadTimeCnt = reloadTime;
		updateGUI();
	}

	public virtual void OnClickReload() { reload(); }

	/// <summary>
	/// The equipped grenade is thrown at the next touch.
	/// </summary>
	public virtual void OnClickGrenade()
	{
		if (weaponID[2] != -1 && grenadeCount[weaponID[2]] > 0)
			throwRow = weaponID[2];
		else
			ConstInstance.PlaySound((int)MySound.error);
	}

	public virtual void OnClickItem0() { useGameItem(0); }
	public virtual void OnClickItem1() { useGameItem(1); }
	public virtual void OnClickItem2() { useGameItem(2); }

	/// <summary>
	/// The items bought before the level, used up by it (their slots are emptied): a thrown item gives
	/// one grenade of its kind; the buffs last the level: the weapon buff makes the weapons hit harder,
	/// the body buff starts the player with more HP, the supply buff makes supply drops come more often
	/// (the level has no skills for the skill buff); a clicked item waits for its button.
	/// </summary>
	public virtual void setGameItems(int[] _items)
	{
		PlayerInfo playerInfo = ConstInstance.getPlayerInfo();
		for (int i = 0; i < gameItems.Length && i < _items.Length; i++)
		{
			gameItems[i] = _items[i];
			_items[i] = -1;
			if (gameItems[i] == -1)
				continue;
			int row = LevelData.getItemtoGrenadeIndex(gameItems[i]);
			if (row != -1)
				grenadeCount[row]++;
			else if (gameItems[i] == ITEM_WEAPON_EXPERT)
				itemPower = LevelData.POWER_UP_NUMBER;
			else if (gameItems[i] == (int)GameItems.BodyExpert)
				playerInfo.hp = PlayerInfo.MAX_HP = PlayerInfo.MAX_HP_POINT + LevelData.BODY_EXPERT_HP;
			else if (gameItems[i] == (int)GameItems.SupplyExpert)
				playerInfo.supplyRate = LevelData.SUPPLY_EXPERT_NUMBER;
		}
		updateGUI();
	}

	/// <summary>
	/// An item's button: a thrown item makes its grenade ready, a clicked one (the bomb) calls the
	/// air strike at once and is used up.
	/// </summary>
	public virtual void useGameItem(int _slot)
	{
		int item = gameItems[_slot];
		if (item == -1)
			return;
		int row = LevelData.getItemtoGrenadeIndex(item);
		if (row != -1 && grenadeCount[row] > 0)
			throwRow = row;
		else if (LevelData.GameItemData[item][2] == 0)
		{
			gameItems[_slot] = -1;
			gameControl.hitItem(DropItem.WalkieTalkie, null, 0);
		}
	}

	public virtual void Pause()
	{
		isPause = true;
		showAim();
	}

	public virtual void Resume()
	{
		isPause = false;
		showAim();
	}

	public virtual void PauseAim()
	{
		isAimPaused = true;
		showAim();
	}

	public virtual void ResumeAim()
	{
		isAimPaused = false;
		showAim();
	}

	protected void showAim()
	{
		if (aimCtrScript != null)
			aimCtrScript.showAim(!isPause && !isAimPaused);
	}

	public virtual int getWeaponMode() { return weaponMode; }
	public virtual float getTrailMeleeDistance() { return trailMeleeDistance; }

	public virtual void addMagazineCount(int _slot, int _count)
	{
		magazineCount[_slot] += _count;
		updateGUI();
	}

	public virtual int getMagazineCount(int _slot) { return magazineCount[_slot]; }

	public virtual void setKnifeCount(int _count)
	{
		knifeCount = _count;
		updateGUI();
	}

	/// <summary>
	/// Bullets in the magazine, and in the limited mode the magazines and knives left; the grenades
	/// of the equipped kind.
	/// </summary>
	public virtual void updateGUI()
	{
		if (gui_bullet != null)
			gui_bullet.text = bullets + "/" + magazineSize;
		if (gui_magazine != null)
		{
			gui_magazine.gameObject.SetActive(isLimitedMode);
			gui_magazine.text = "x" + magazineCount[0];
		}
		if (gui_knife != null)
		{
			gui_knife.gameObject.SetActive(isLimitedMode);
			gui_knife.text = "x" + knifeCount;
		}
		if (gui_grenade != null && weaponID[2] != -1)
			gui_grenade.text = "x" + grenadeCount[weaponID[2]];
	}
}
