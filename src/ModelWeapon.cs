/*
 * Drives a gun model: it attaches module prefabs chosen per slot, picks muzzle-flash prefabs by
 * effect level, and spawns shells, grenades, muzzle flashes and a bullet-path object. Awake copies
 * the four inspector prefab arrays into goModule, which init indexes into, so Awake must run
 * before init. Start runs init once unless it already ran, then swaps the flash prefabs. Fire is
 * the per-shot entry: it may create the bullet path prepared by setBreakAttackNum, plays at most
 * one fire sound per frame through isPlaySound, which Update clears, and plays the flash
 * particles. OutDown stops the path, drops the weapon and schedules its destruction.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class ModelWeapon : ModelWeaponBase
{
	[Serializable]
	public enum ModuleKind
	{
		Scope,
		Muffier,
		Grenade,
		Magazine,
		Max
	}

	/// <summary>
	/// Indexed by ModuleKind slot (0 to 3). True makes init use moduleLv as a direct prefab index,
	/// so level 0 still attaches the first prefab of that slot.
	/// </summary>
	public bool[] isDefault;

	/// <summary>
	/// Level per ModuleKind slot. For non-default slots 0 means no module and level n selects
	/// prefab n-1. Fire, gunFire and gunFireParticle read slot 1 to choose the second fire sound
	/// and goGunFire2.
	/// </summary>
	public int[] moduleLv;

	public Transform dummyGunFire;

	public Transform dummyGunFire2;

	public Transform dummyShell;

	public Transform dummyGrenade;

	public GameObject goGrenade;

	public GameObject goGunFire;

	public GameObject goGunFire2;

	public GameObject goShell;

	public GameObject[] goModScope;

	public GameObject[] goModMuffier;

	public GameObject[] goModGrenade;

	public GameObject[] goModMagazine;

	/// <summary>
	/// Per-slot prefab lists in ModuleKind order, filled in Awake; init reads them and nothing else
	/// writes them.
	/// </summary>
	private UnityScript.Lang.Array[] goModule;

	private GameObject dynamicGunFire;

	public float dynamicGunFireTime;

	private float dynamicGunFireTimes;

	private float gunFireRotationZ;

	public Vector3 shellVForce;

	private bool isInit;

	public bool isOutShell;

	/// <summary>
	/// Module instances spawned by the last init, kept so that the next init can destroy them
	/// before attaching new ones.
	/// </summary>
	private UnityScript.Lang.Array moduleArray;

	public GameObject bulletPathObject;

	protected GameObject dynamicBulletPathObject;

	private BulletMarkPath bulletmarkScript;

	private int breakAttackNum;

	private int pathNo;

	private bool isPlaySound;

	public ModelWeapon()
	{
		// The arrays are sized 4, one entry per ModuleKind value before Max.
		isDefault = new bool[4];
		moduleLv = new int[4];
		goModule = new UnityScript.Lang.Array[4];
		dynamicGunFireTime = 0.1f;
		shellVForce = new Vector3(0f, 0f, 10f);
		isOutShell = true;
		moduleArray = new UnityScript.Lang.Array();
	}

	public virtual void Awake()
	{
		goModule[0] = new UnityScript.Lang.Array((IEnumerable)goModScope);
		goModule[1] = new UnityScript.Lang.Array((IEnumerable)goModMuffier);
		goModule[2] = new UnityScript.Lang.Array((IEnumerable)goModGrenade);
		goModule[3] = new UnityScript.Lang.Array((IEnumerable)goModMagazine);
	}

	public override void Start()
	{
		if (Debug.isDebugBuild)
		{
			Debug.Log(" ModelWeapon - Start - moduleArray.length:" + moduleArray.length + " , isInit : " + isInit);
		}
		if (!isInit)
		{
			init();
		}
		Effect_Level effectLevel = ConstInstance.getEffectLevel();
		// At High effect level the suffix is "_low" and it is stripped from the flash names so the
		// full prefab loads; at any other level "_low" is appended unless the name already
		// contains it.
		string suffix = ((effectLevel != Effect_Level.High) ? string.Empty : "_low");
		string effectName = null;
		if (suffix != string.Empty)
		{
			if ((bool)goGunFire)
			{
				effectName = goGunFire.name.Replace(suffix, string.Empty);
				// Reloads only when stripping changed the name, so a prefab already without the
				// suffix is kept as assigned.
				if (effectName != goGunFire.name)
				{
					goGunFire = (GameObject)Resources.Load("Prefab/particles/WeaponEffect/" + effectName);
				}
			}
			if ((bool)goGunFire2)
			{
				effectName = goGunFire2.name.Replace(suffix, string.Empty);
				if (effectName != goGunFire2.name)
				{
					goGunFire2 = (GameObject)Resources.Load("Prefab/particles/WeaponEffect/" + effectName);
				}
			}
		}
		else
		{
			if ((bool)goGunFire)
			{
				effectName = goGunFire.name;
				if (!effectName.Contains("_low"))
				{
					goGunFire = (GameObject)Resources.Load("Prefab/particles/WeaponEffect/" + effectName + "_low");
				}
			}
			if ((bool)goGunFire2)
			{
				effectName = goGunFire2.name;
				if (!effectName.Contains("_low"))
				{
					goGunFire2 = (GameObject)Resources.Load("Prefab/particles/WeaponEffect/" + effectName + "_low");
				}
			}
		}
	}

	public virtual void init()
	{
		int kind = 0;
		int prefabIndex = 0;
		GameObject gameObject = null;
		int length = moduleArray.length;
		if (length > 0)
		{
			// Each pass reads the head, then destroys and removes it until the list is empty.
			// Unity defers Destroy to the end of the frame.
			for (; moduleArray.length > 0; UnityEngine.Object.Destroy(gameObject), moduleArray.RemoveAt(0))
			{
				gameObject = moduleArray[0] as GameObject;
			}
			moduleArray.Clear();
		}
		// Example: moduleLv[2] = 2 with isDefault[2] false instantiates goModGrenade[1], named
		// "Module2_1". With isDefault[2] true it would instantiate goModGrenade[2], named
		// "Module2_2". A level past the end of the slot's array attaches nothing.
		for (kind = 0; kind < moduleLv.Length; kind++)
		{
			if (isDefault[kind])
			{
				if (moduleLv[kind] < goModule[kind].length)
				{
					gameObject = (GameObject)UnityEngine.Object.Instantiate((UnityEngine.Object)goModule[kind][moduleLv[kind]]);
					// The module sits at the weapon's origin with no extra rotation, so the
					// prefab's own layout positions it.
					gameObject.transform.parent = base.transform;
					gameObject.transform.localPosition = Vector3.zero;
					gameObject.transform.localRotation = Quaternion.identity;
					gameObject.name = "Module" + kind + "_" + moduleLv[kind];
					moduleArray.Add(gameObject);
				}
			}
			else if (moduleLv[kind] > 0)
			{
				prefabIndex = moduleLv[kind] - 1;
				if (prefabIndex < goModule[kind].length)
				{
					gameObject = (GameObject)UnityEngine.Object.Instantiate((UnityEngine.Object)goModule[kind][prefabIndex]);
					gameObject.transform.parent = base.transform;
					gameObject.transform.localPosition = Vector3.zero;
					gameObject.transform.localRotation = Quaternion.identity;
					gameObject.name = "Module" + kind + "_" + prefabIndex;
					moduleArray.Add(gameObject);
				}
			}
			// On a player body the modules and the weapon root go to the "Player" layer.
			if (modelBodyScript != null && modelBodyScript.isPlayer && (bool)gameObject)
			{
				gameObject.layer = LayerMask.NameToLayer("Player");
			}
		}
		if (modelBodyScript != null && modelBodyScript.isPlayer)
		{
			base.gameObject.layer = LayerMask.NameToLayer("Player");
		}
		// Records that modules are attached, so Start does not rebuild them.
		isInit = true;
	}

	public virtual void Update()
	{
		// Because this clears every frame, Fire plays the fire sound at most once per frame,
		// however often it is called.
		if (isPlaySound)
		{
			isPlaySound = false;
		}
	}

	public override void Reload()
	{
		PlayReloadSound();
	}

	public override void Load()
	{
		PlayLoadSound();
	}

	public override bool Fire()
	{
		// A path is created only after setBreakAttackNum gave a positive count and while no path
		// object exists.
		if (breakAttackNum > 0 && dynamicBulletPathObject == null)
		{
			addBulletPath(pathNo);
		}
		if (!isPlaySound)
		{
			isPlaySound = true;
			// A fitted slot-1 module plays fireClips[1]. If that clip is missing, no sound plays.
			if (moduleLv[1] > 0)
			{
				PlayFireSound(1);
			}
			else
			{
				PlayFireSound();
			}
		}
		if ((bool)goGunFire)
		{
			gunFireParticle();
		}
		// Always reports a shot. ModelWeaponAnimation overrides this and can refuse.
		return true;
	}

	public override void outShell()
	{
		if (!goShell || !dummyShell)
		{
			return;
		}
		GameObject gameObject = null;
		Vector3 force = Vector3.zero;
		// ShellAmountManager decides from the weapon's z position whether another shell may spawn,
		// and it receives each new shell through Add.
		if (!ShellAmountManager.getDistanceCanAdd(base.transform.position.z))
		{
			return;
		}
		gameObject = UnityEngine.Object.Instantiate(goShell, dummyShell.position, dummyShell.rotation) as GameObject;
		if (modelBodyScript != null && modelBodyScript.isPlayer)
		{
			gameObject.layer = LayerMask.NameToLayer("Player");
		}
		if (!(shellVForce.x < 0f))
		{
			// x is the negated shellVForce.x plus a random integer from 0 to 4, because the int
			// Range excludes 5. With the default (0,0,10) the shell gets x between 0 and 4 and z
			// of 10 in its own space, plus a spin of 100 about y.
			force = new Vector3(0f - shellVForce.x + UnityEngine.Random.Range(0, 5), shellVForce.y, shellVForce.z);
		}
		else
		{
			force = new Vector3(0f - shellVForce.x + UnityEngine.Random.Range(0, 5), shellVForce.y, shellVForce.z);
		}
		gameObject.rigidbody.AddRelativeForce(force);
		gameObject.rigidbody.AddRelativeTorque(0f, 100f, 0f);
		ShellAmountManager.Add(gameObject);
	}

	public override void FireGrenade(int _damage, Vector3 target_pos, int _boss_damage)
	{
		FireGrenade(_damage, target_pos, null, _boss_damage);
	}

	public override void FireGrenade(int _damage, Vector3 target_pos, GameObject go_collider, int _boss_damage)
	{
		GameObject gameObject = null;
		// Without a dummy, the origin is used for the velocity maths, but no grenade is spawned in
		// that case.
		Vector3 position = ((bool)dummyGrenade) ? dummyGrenade.position : Vector3.zero;
		if ((bool)goGrenade && (bool)dummyGrenade)
		{
			gameObject = UnityEngine.Object.Instantiate(goGrenade, position, dummyGrenade.rotation) as GameObject;
		}
		if (gameObject != null)
		{
			Transform[] componentsInChildren = gameObject.GetComponentsInChildren<Transform>();
			int i;
			for (i = 0; i < componentsInChildren.Length; i++)
			{
				// Every part of the projectile goes to the built-in "Ignore Raycast" layer.
				componentsInChildren[i].gameObject.layer = LayerMask.NameToLayer("Ignore Raycast");
			}
			gameObject.transform.LookAt(target_pos);
			Grenade_Remover grenade_Remover = gameObject.GetComponentInChildren(typeof(Grenade_Remover)) as Grenade_Remover;
			if (grenade_Remover != null)
			{
				// Configured as a rocket without iTween, with _damage for both the player and
				// enemies and boss damage set separately.
				grenade_Remover.SetRocket(true);
				grenade_Remover.SetUseITween(false);
				grenade_Remover.SetbombDamage(_damage);
				grenade_Remover.SetbombEnemyDamage(_damage);
				grenade_Remover.setBombBossDamage(_boss_damage);
				grenade_Remover.SetOnlyHitPlayer(false);
				if (go_collider != null)
				{
					// The optional collider object is activated and handed to the remover.
					go_collider.active = true;
					grenade_Remover.SetHitColliderObj(go_collider);
				}
				Rigidbody rigidbody = gameObject.GetComponentInChildren(typeof(Rigidbody)) as Rigidbody;
				// Speed is ThrowSpeed along the aim with a slight upward bias. Aiming along +z
				// with the default 15 gives a velocity of (0, 0.45, 15).
				rigidbody.velocity = ((target_pos - position).normalized + new Vector3(0f, 0.03f, 0f)) * ThrowSpeed;
			}
			else if (Debug.isDebugBuild)
			{
				Debug.LogError(" *Grenade_Remover Script is Empty !");
			}
		}
		// The launch sound plays even when no grenade was spawned.
		PlayLaunchSound();
	}

	public virtual void gunFire()
	{
		// The flash is created once and reused; with no prefab or dummy it stays null and no flash
		// shows.
		if (dynamicGunFire == null)
		{
			if (moduleLv[1] > 0)
			{
				if ((bool)goGunFire2 && (bool)dummyGunFire2)
				{
					dynamicGunFire = UnityEngine.Object.Instantiate(goGunFire2, dummyGunFire2.position, dummyGunFire2.rotation) as GameObject;
					dynamicGunFire.transform.parent = dummyGunFire2;
				}
				else if (Debug.isDebugBuild)
				{
					Debug.LogError("goGunFire2 is Empty!");
				}
			}
			else if ((bool)goGunFire && (bool)dummyGunFire)
			{
				dynamicGunFire = UnityEngine.Object.Instantiate(goGunFire, dummyGunFire.position, dummyGunFire.rotation) as GameObject;
				dynamicGunFire.transform.parent = dummyGunFire;
			}
			else if (Debug.isDebugBuild)
			{
				Debug.LogError("goGunFire is Empty!");
			}
		}
		if (dynamicGunFire == null)
		{
			return;
		}
		dynamicGunFire.active = true;
		// Rotate is relative, so each shot turns the flash by a growing step of 45, 90, and so on
		// up to 315. The counter then wraps to 0 when it reaches 360.
		gunFireRotationZ += 45;
		if (!(gunFireRotationZ < 360f))
		{
			gunFireRotationZ = 0f;
		}
		dynamicGunFire.transform.Rotate(new Vector3(0f, 0f, gunFireRotationZ));
		// Restarts the flash's display timer on every shot.
		dynamicGunFireTimes = 0f;
	}

	/// <summary>
	/// Lazily builds the same cached flash as gunFire, then restarts every ParticleSystem under it
	/// instead of toggling and rotating it.
	/// </summary>
	public override void gunFireParticle()
	{
		if (dynamicGunFire == null)
		{
			if (moduleLv[1] > 0)
			{
				if ((bool)goGunFire2 && (bool)dummyGunFire2)
				{
					dynamicGunFire = UnityEngine.Object.Instantiate(goGunFire2, dummyGunFire2.position, dummyGunFire2.rotation) as GameObject;
					dynamicGunFire.transform.parent = dummyGunFire2;
				}
				else if (Debug.isDebugBuild)
				{
					Debug.LogError("goGunFire2 is Empty!");
				}
			}
			else if ((bool)goGunFire && (bool)dummyGunFire)
			{
				dynamicGunFire = UnityEngine.Object.Instantiate(goGunFire, dummyGunFire.position, dummyGunFire.rotation) as GameObject;
				dynamicGunFire.transform.parent = dummyGunFire;
			}
			else if (Debug.isDebugBuild)
			{
				Debug.LogError("goGunFire is Empty!");
			}
		}
		if (dynamicGunFire == null)
		{
			return;
		}
		ParticleSystem[] componentsInChildren = dynamicGunFire.GetComponentsInChildren<ParticleSystem>();
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			if (componentsInChildren[i] != null)
			{
				componentsInChildren[i].Play();
			}
		}
	}

	public override void OutDown()
	{
		// The path stops first. base.OutDown then enables physics and colliders, and destroySelf
		// removes the object after removeTime.
		stopBulletPath();
		base.OutDown();
		destroySelf();
	}

	/// <summary>
	/// Only stored here; the next Fire reads them and spawns a path only if _num is positive.
	/// </summary>
	public override void setBreakAttackNum(int _num, int _path_no)
	{
		breakAttackNum = _num;
		pathNo = _path_no;
	}

	public virtual void addBulletPath(int _path_no)
	{
		if (bulletPathObject != null)
		{
			float distance = 1f;
			Vector3 position = Vector3.zero;
			// Placed 1 unit from the target toward this weapon, or at the weapon if it is closer
			// than that, and turned to face the weapon. target must already be set by setTarget.
			position = Vector3.MoveTowards(target.position, base.transform.position, distance);
			dynamicBulletPathObject = UnityEngine.Object.Instantiate(bulletPathObject, position, target.rotation) as GameObject;
			dynamicBulletPathObject.transform.LookAt(base.transform);
			bulletmarkScript = dynamicBulletPathObject.GetComponentInChildren(typeof(BulletMarkPath)) as BulletMarkPath;
			if (bulletmarkScript != null)
			{
				bulletmarkScript.setPathNo(_path_no);
				bulletmarkScript.setDamage(damage);
				bulletmarkScript.setStaminaToBreakNum(breakAttackNum);
			}
		}
	}

	public virtual void stopBulletPath()
	{
		if (dynamicBulletPathObject != null && bulletmarkScript != null)
		{
			bulletmarkScript.stopPlay();
		}
	}

	public override bool staminaToBreakBulletPath(int _damage)
	{
		// False when no path object or script exists; otherwise it returns whatever the path
		// reports for this damage.
		return dynamicBulletPathObject != null && bulletmarkScript != null && bulletmarkScript.staminaToBreakDoing(_damage);
	}
}
