using UnityEngine;

/// <summary>
/// The Animator-driven body of the player and the NPCs: which model and skin it shows, the weapons it
/// holds in its hand dummies and the calls that reach them, the objects it eats, its colliders and
/// the three audio sources its weapons share.
/// </summary>
[System.Serializable]
public class ModelBodyAnimator : MonoBehaviour
{
	/// <summary>
	/// The entry of modelObj shown; with isRandomSkin each entry is one skin of the same model.
	/// </summary>
	public int index;
	public int textureIndex;
	public bool isRandomSkin;
	public bool isPlayer;
	public MyModels[] modelObj = new MyModels[0];
	public MyHandWeapon rHandObj = new MyHandWeapon();
	public MyHandWeapon lHandObj = new MyHandWeapon();
	[HideInInspector]
	public GameObject headObj;
	public Collider hitCollider;
	public Collider npcCollider;
	public Collider[] hitOtherCollider = new Collider[0];
	public ParticleBox boxScript;
	[HideInInspector]
	public string gunResPath = "prefab/weapons/";
	[HideInInspector]
	public string rWeaponName = string.Empty;
	[HideInInspector]
	public string lWeaponName = string.Empty;
	[HideInInspector]
	public GameObject rEatObj;
	[HideInInspector]
	public GameObject lEatObj;

	private ModelWeaponBase rWeaponScript;
	private ModelWeaponBase lWeaponScript;
	private ModelBoss bossScript;
	private int breakAttackHP;
	private AudioSource audioSource1;
	private AudioSource audioSource2;
	private AudioSource audioSource3;
	/// <summary>
	/// Copied with the body, so a copy of a built body is not built again.
	/// </summary>
	[HideInInspector]
	public bool isInit;

	public virtual void Awake()
	{
		// A boss gets its body, animator and default weapon dummies from here.
		bossScript = GetComponent<ModelBoss>();
		if (bossScript != null)
		{
			bossScript.bodyScript = this;
			bossScript.animatorScript = GetComponent<ModelAnimator>();
			bossScript.defaultWeaponDummyR = rHandObj.weaponObj.dummy;
			bossScript.defaultWeaponDummyL = lHandObj.weaponObj.dummy;
		}
	}

	/// <summary>
	/// Builds the chosen model and skin, then loads the weapons named so far; a copy of a built body
	/// only takes its copied weapons in hand.
	/// </summary>
	public virtual void Start()
	{
		if (isInit)
		{
			rWeaponScript = takeWeapon(rHandObj.dynamicWeaponObj);
			lWeaponScript = takeWeapon(lHandObj.dynamicWeaponObj);
			return;
		}
		isInit = true;
		if (index < modelObj.Length)
		{
			MyModels myModels = modelObj[index];
			if (textureIndex >= myModels.bodyMaterials.Length)
			{
				if (Debug.isDebugBuild)
					Debug.LogError(" textureIndex : " + textureIndex + " is over of size");
				textureIndex = 0;
			}
			for (int i = 0; i < myModels.obj.Length; i++)
			{
				GameObject part = setHandObject(null, myModels.obj[i].go, myModels.obj[i].dummy);
				if (part == null)
					continue;
				// A part whose name begins with a "Head" segment is the head and takes the head skin.
				if (part.name.Split('_')[0].Contains("Head"))
				{
					headObj = part;
					headObj.renderer.material = myModels.headMaterials[textureIndex];
				}
				else if (myModels.equipMaterials.Length > textureIndex && myModels.equipMaterials[textureIndex] != null)
					part.renderer.material = myModels.equipMaterials[textureIndex];
			}
			if (myModels.bodyRender != null)
				myModels.bodyRender.renderer.material = myModels.bodyMaterials[textureIndex];
		}
		LoadWeapons();
	}

	/// <summary>
	/// Picks the model and its skin, and hands the AnimatorData set it plays (-1: none) to its
	/// animation script.
	/// </summary>
	public virtual void SetModelIndex(int model_idx, int texture_idx, int animator_idx)
	{
		index = model_idx;
		textureIndex = texture_idx;
		ModelAnimationBase animationScript = GetComponent<ModelAnimationBase>();
		if (animationScript != null && animator_idx != AnimatorData.Empty)
			animationScript.initAnimatorData(AnimatorData.getAnimatorData(animator_idx), animator_idx);
	}

	/// <summary>
	/// The weapons for the right and the left hand, loaded from _path; an empty name leaves that hand
	/// empty. They load at Start, or at once when the body has started.
	/// </summary>
	public virtual void SetWeaponName(string _path, string _rWeaponName, string _lWeaponName)
	{
		gunResPath = _path;
		rWeaponName = _rWeaponName;
		lWeaponName = _lWeaponName;
		if (isInit)
			LoadWeapons();
	}

	public virtual void SetWeaponName(string _path, string _weaponName)
	{
		SetWeaponName(_path, _weaponName, string.Empty);
	}

	public virtual void LoadWeapons()
	{
		rHandObj.dynamicWeaponObj = setHandObject(rHandObj.dynamicWeaponObj, loadPrefab(rWeaponName), rHandObj.weaponObj.dummy);
		lHandObj.dynamicWeaponObj = setHandObject(lHandObj.dynamicWeaponObj, loadPrefab(lWeaponName), lHandObj.weaponObj.dummy);
		rWeaponScript = takeWeapon(rHandObj.dynamicWeaponObj);
		lWeaponScript = takeWeapon(lHandObj.dynamicWeaponObj);
	}

	GameObject loadPrefab(string _name)
	{
		if (_name == string.Empty)
			return null;
		GameObject prefab = Resources.Load(gunResPath + _name, typeof(GameObject)) as GameObject;
		if (prefab == null && Debug.isDebugBuild)
			Debug.LogError("ModelBodyAnimator : " + gunResPath + _name + " is Empty!");
		return prefab;
	}

	/// <summary>
	/// Replaces _old with a copy of _prefab under _dummy, at the dummy's place; no prefab or dummy
	/// leaves it empty.
	/// </summary>
	GameObject setHandObject(GameObject _old, GameObject _prefab, Transform _dummy)
	{
		if (_old != null)
			Destroy(_old);
		if (_prefab == null || _dummy == null)
			return null;
		GameObject go = Instantiate(_prefab) as GameObject;
		go.transform.parent = _dummy;
		go.transform.localPosition = Vector3.zero;
		go.transform.localRotation = Quaternion.identity;
		return go;
	}

	ModelWeaponBase takeWeapon(GameObject _go)
	{
		ModelWeaponBase weapon = _go == null ? null : _go.GetComponent<ModelWeaponBase>();
		if (weapon != null)
		{
			weapon.setModelBodyScript(this);
			weapon.getGun();
		}
		return weapon;
	}

	public virtual void setAnimatorController(RuntimeAnimatorController _controller)
	{
		Animator animator = GetComponent<Animator>();
		if (animator != null)
			animator.runtimeAnimatorController = _controller;
	}

	public virtual GameObject[] getWeaponGO()
	{
		return System.Array.FindAll(new GameObject[] { rHandObj.dynamicWeaponObj, lHandObj.dynamicWeaponObj }, go => go != null);
	}

	public virtual void weaponFire()
	{
		weaponFireR();
		weaponFireL();
	}

	public virtual void weaponFireR()
	{
		if (rWeaponScript != null)
			rWeaponScript.Fire();
	}

	public virtual void weaponFireL()
	{
		if (lWeaponScript != null)
			lWeaponScript.Fire();
	}

	public virtual void weaponOutShell()
	{
		if (rWeaponScript != null) rWeaponScript.outShell();
		if (lWeaponScript != null) lWeaponScript.outShell();
	}

	public virtual void weaponReadyFire()
	{
		if (rWeaponScript != null) rWeaponScript.readyFire();
		if (lWeaponScript != null) lWeaponScript.readyFire();
	}

	/// <summary>
	/// Shows the next bullet in the hand again (a grenade after its throw).
	/// </summary>
	public virtual void weaponAddBullet()
	{
		if (rWeaponScript != null) rWeaponScript.enabledObject(true);
		if (lWeaponScript != null) lWeaponScript.enabledObject(true);
	}

	public virtual void weaponSetTarget(Transform _target)
	{
		if (rWeaponScript != null) rWeaponScript.setTarget(_target);
		if (lWeaponScript != null) lWeaponScript.setTarget(_target);
	}

	public virtual void weaponReload()
	{
		if (rWeaponScript != null) rWeaponScript.Reload();
		if (lWeaponScript != null) lWeaponScript.Reload();
	}

	public virtual void weaponLoad()
	{
		if (rWeaponScript != null) rWeaponScript.Load();
		if (lWeaponScript != null) lWeaponScript.Load();
	}

	public virtual void weaponSetReloadTime(float _time)
	{
		if (rWeaponScript != null) rWeaponScript.setReloadTime(_time);
		if (lWeaponScript != null) lWeaponScript.setReloadTime(_time);
	}

	public virtual void weaponSetLoadTime(float _time)
	{
		if (rWeaponScript != null) rWeaponScript.setLoadTime(_time);
		if (lWeaponScript != null) lWeaponScript.setLoadTime(_time);
	}

	/// <summary>
	/// The attack's stamina, which the weapons' bullet paths take, and the path they fly.
	/// </summary>
	public virtual void setBreakAttack(int _break_hp, int _path_no)
	{
		breakAttackHP = _break_hp;
		if (rWeaponScript != null) rWeaponScript.setBreakAttackNum(_break_hp, _path_no);
		if (lWeaponScript != null) lWeaponScript.setBreakAttackNum(_break_hp, _path_no);
	}

	/// <summary>
	/// Breaks the running attack with its whole stamina; true when a bullet path broke.
	/// </summary>
	public virtual bool weaponBreakAttack()
	{
		bool is_break = rWeaponScript != null && rWeaponScript.staminaToBreakBulletPath(breakAttackHP);
		return (lWeaponScript != null && lWeaponScript.staminaToBreakBulletPath(breakAttackHP)) || is_break;
	}

	/// <summary>
	/// Drops the weapons: they leave the hands and fall.
	/// </summary>
	public virtual void weaponOutDown()
	{
		foreach (ModelWeaponBase weapon in new ModelWeaponBase[] { rWeaponScript, lWeaponScript })
		{
			if (weapon != null)
			{
				weapon.transform.parent = null;
				weapon.OutDown();
			}
		}
		rHandObj.dynamicWeaponObj = lHandObj.dynamicWeaponObj = null;
		rWeaponScript = lWeaponScript = null;
	}

	public virtual void setWeaponHP(float _hp, System.Action _dead_event)
	{
		if (rWeaponScript != null) rWeaponScript.setWeaponHP(_hp, _dead_event);
		if (lWeaponScript != null) lWeaponScript.setWeaponHP(_hp, _dead_event);
	}

	public virtual void setObjectToRightHandDummy(Transform _tf, bool _enabled, bool is_init)
	{
		setObjectToDummy(_tf, rHandObj.weaponObj.dummy, _enabled, is_init);
	}

	public virtual void setObjectToLeftHandDummy(Transform _tf, bool _enabled, bool is_init)
	{
		setObjectToDummy(_tf, lHandObj.weaponObj.dummy, _enabled, is_init);
	}

	/// <summary>
	/// Puts _tf into the hand, shown or hidden; is_init also moves it to the dummy's place.
	/// </summary>
	void setObjectToDummy(Transform _tf, Transform _dummy, bool _enabled, bool is_init)
	{
		_tf.parent = _dummy;
		if (is_init)
		{
			_tf.localPosition = Vector3.zero;
			_tf.localRotation = Quaternion.identity;
		}
		_tf.gameObject.SetActive(_enabled);
	}

	public virtual void setBossStepEquip(int _idx)
	{
		if (bossScript != null)
			bossScript.setStepEquip(_idx);
	}

	public virtual void setBossOutShow()
	{
		if (bossScript != null)
			bossScript.outShow();
	}

	public virtual void setBossOutShow(Vector3 _pos)
	{
		if (bossScript != null)
			bossScript.outShow(_pos);
	}

	/// <summary>
	/// Puts the eaten objects (prefabs under gunResPath) into the hands and shows them, until
	/// setShowEatObject(false).
	/// </summary>
	public virtual void setEatObject(string _rName, string _lName)
	{
		rEatObj = setHandObject(rEatObj, loadPrefab(_rName), rHandObj.weaponObj.dummy);
		lEatObj = setHandObject(lEatObj, loadPrefab(_lName), lHandObj.weaponObj.dummy);
	}

	public virtual void setShowEatObject(bool y_n)
	{
		setShowEatObjectR(y_n);
		setShowEatObjectL(y_n);
	}

	public virtual void setShowEatObjectR(bool y_n)
	{
		if (rEatObj != null)
			rEatObj.SetActive(y_n);
	}

	public virtual void setShowEatObjectL(bool y_n)
	{
		if (lEatObj != null)
			lEatObj.SetActive(y_n);
	}

	public virtual AudioSource getAudioSource1() { return audioSource1; }
	public virtual AudioSource getAudioSource2() { return audioSource2; }
	public virtual AudioSource getAudioSource3() { return audioSource3; }
	public virtual void setAudioSource1(AudioSource _source) { audioSource1 = _source; }
	public virtual void setAudioSource2(AudioSource _source) { audioSource2 = _source; }
	public virtual void setAudioSource3(AudioSource _source) { audioSource3 = _source; }
}
