using UnityEngine;

/// <summary>
/// The health of an enemy, a hostage or a prop: its HP and the damage its attacks do, how a hit
/// lands (its AI hears it first; dodges, head shots, helmets, a boss's cap), the hit particles,
/// big-head mode, and on the death the body that replaces it and the call back to the level.
/// </summary>
[System.Serializable]
public class ModelHP : MonoBehaviour
{
	public float hp = 100f;
	public bool isBoss;
	public bool isCivilian;
	public bool isCar;
	public bool isCanByFlash = true;
	/// <summary>
	/// Hits show but take no HP (a practice target).
	/// </summary>
	public bool unDamage;
	/// <summary>
	/// Dies into deadObject, a death model that the level parks hidden, instead of a ragdoll.
	/// </summary>
	public bool isPerformDeath;
	[HideInInspector]
	public GameObject deadObject;
	/// <summary>
	/// The melee tip shown over the enemy (AI_Base.setMeleeTip).
	/// </summary>
	public GameObject meleeDummy;
	/// <summary>
	/// Objects that leave a ragdoll body and are removed after timeToDestoryRagdollAssignObj.
	/// </summary>
	public GameObject[] ragdollAssignObj = new GameObject[0];
	public float timeToDestoryRagdollAssignObj;
	[HideInInspector]
	public Transform[] hitPointTF = new Transform[0];
	[HideInInspector]
	public Transform[] helmetPointTF = new Transform[0];
	[HideInInspector]
	public GameObject hitParticle;
	[HideInInspector]
	public GameObject helmetParticle;
	[HideInInspector]
	public EFFECTKIND hitEffectKind;
	public float bigHeadScale = 2f;
	/// <summary>
	/// Called on each hit, before it lands: the AI's reaction.
	/// </summary>
	public System.Action getHitEvent;
	/// <summary>
	/// Starts the AI of an enemy that waits for its show to end.
	/// </summary>
	public System.Action startAI;

	private float originalHP;
	private int weaponDamage;
	private float enemyDamage;
	private float bigHeadTime;
	private bool canBeHurt = true;
	private bool isDodging;
	private bool isHit;
	private HurtKind hurtKind;

	public virtual void Awake()
	{
		if (originalHP == 0f)
			originalHP = hp;
	}

	public virtual void Update()
	{
		if (bigHeadTime <= 0f)
			return;
		bigHeadTime -= Time.deltaTime;
		Transform head = getHeadTransform();
		if (head != transform)
			head.localScale = Vector3.one * (bigHeadTime > 0f ? bigHeadScale : 1f);
	}

	/// <summary>
	/// getIsHit tells a blast that reaches the enemy through several colliders that this frame's
	/// hit has landed.
	/// </summary>
	public virtual void LateUpdate()
	{
		isHit = false;
	}

	/// <summary>
	/// The damage its attacks do and its HP, as the stage row gives them.
	/// </summary>
	public virtual void setDamageHP(int attack, float _hp)
	{
		weaponDamage = attack;
		hp = originalHP = _hp;
	}

	/// <summary>
	/// The most one hit takes from a boss.
	/// </summary>
	public virtual void setEnemyDamage(float damage) { enemyDamage = damage; }
	public virtual float getHP() { return hp; }
	public virtual void setHP(float _hp) { hp = _hp; }
	public virtual float getOriginalHP() { return originalHP; }
	public virtual int getWeaponDamage() { return weaponDamage; }
	public virtual void setWeaponDamage(int damage) { weaponDamage = damage; }
	public virtual void setHurtStatus(bool canbeHurt) { canBeHurt = canbeHurt; }
	public virtual void setDodgingStatus(bool dodging) { isDodging = dodging; }
	public virtual HurtKind getHurtKind() { return hurtKind; }
	public virtual bool getIsHit() { return isHit; }
	public virtual ModelBodyAnimator getBodyScript() { return GetComponent<ModelBodyAnimator>(); }

	public virtual Transform getHeadTransform()
	{
		ModelBodyAnimator body = getBodyScript();
		return body != null && body.headObj != null ? body.headObj.transform : transform;
	}

	/// <summary>
	/// The head grows by bigHeadScale for the given seconds.
	/// </summary>
	public virtual void setBigHeadMode(float time) { bigHeadTime = time; }

	/// <summary>
	/// A hit by the enemy's own kind (another enemy's attack).
	/// </summary>
	public virtual bool applyDamage(float damage) { return applyDamage(damage, false, HurtKind.Gun); }

	public virtual bool applyDamage(float damage, bool updateKill, HurtKind hurt_kind)
	{
		return applyDamage(damage, updateKill, hurt_kind, 0f, 0f, transform.position, false);
	}

	/// <summary>
	/// True when the hit kills. updateKill counts the kill for the player; power, radius and pos
	/// throw the body, isHitFly lifts it. A dodging enemy lets the hit pass and one that cannot be
	/// hurt keeps its HP. A head shot kills unless a helmet takes it; a boss loses at most its
	/// enemy damage.
	/// </summary>
	public virtual bool applyDamage(float damage, bool updateKill, HurtKind hurt_kind, float power, float radius, Vector3 pos, bool isHitFly)
	{
		if (hp <= 0f)
			return false;
		hurtKind = hurt_kind;
		isHit = true;
		if (getHitEvent != null)
			getHitEvent();
		if (isDodging)
			return false;
		bool helmet = hurt_kind == HurtKind.HeadShot && helmetPointTF.Length > 0;
		showParticle(helmet ? helmetParticle : hitParticle, helmet ? helmetPointTF : hitPointTF);
		if (!canBeHurt || unDamage)
			return false;
		if (!helmet && (hurt_kind == HurtKind.HeadShot || hurt_kind == HurtKind.NeckHit))
			damage = hp;
		if (isBoss && enemyDamage > 0f)
			damage = Mathf.Min(damage, enemyDamage);
		hp -= damage;
		if (hp > 0f)
		{
			if (ConstInstance.gameControl)
				ConstInstance.gameControl.showHitEffect(gameObject, helmet ? HurtKind.Gun : hurt_kind);
			return false;
		}
		hp = 0f;
		dead(updateKill, power, radius, pos, isHitFly);
		return true;
	}

	void showParticle(GameObject particle, Transform[] points)
	{
		if (particle == null || points.Length == 0)
			return;
		Transform point = points[Random.Range(0, points.Length)];
		EffectAmountManager.addObject((int)hitEffectKind, particle, point.position, point.rotation);
	}

	/// <summary>
	/// Reports the death, stops the AI and its animation (so that a ragdoll copy holds them
	/// switched off) and puts the death model or a ragdoll copy in the enemy's place. A plain gun
	/// death that the player does not score (a thrower leaving after its loops, an enemy's attack)
	/// is a removal: eraseNpc, no score.
	/// </summary>
	void dead(bool updateKill, float power, float radius, Vector3 pos, bool isHitFly)
	{
		AI_Base ai = GetComponent<AI_Base>();
		if (ConstInstance.gameControl)
		{
			if (!updateKill && hurtKind == HurtKind.Gun)
				ConstInstance.gameControl.eraseNpc(gameObject);
			else
				ConstInstance.gameControl.killNpc(gameObject, updateKill, ai != null && ai.isFlashed, hurtKind);
		}
		if (ai != null)
		{
			ai.enabled = false;
			ai.do_DEAD();
		}
		AIAnimation_Base aiAnimation = GetComponent<AIAnimation_Base>();
		if (aiAnimation != null)
			aiAnimation.enabled = false;
		GameObject body = null;
		if (isPerformDeath && deadObject != null)
		{
			body = deadObject;
			body.transform.position = transform.position;
			body.transform.rotation = transform.rotation;
			body.SetActive(true);
		}
		else if (getBodyScript() != null)
			body = ModelRagdoll.createDeadBody(gameObject, name);
		ModelDead md = body != null ? body.GetComponent<ModelDead>() : null;
		if (md != null)
		{
			md.isDead = true;
			md.isHitFly = isHitFly;
			if (md.ragdollRigidbody == null)
				md.ragdollRigidbody = new Rigidbody[0];
			md.forceEffect(power, radius, pos, (int)hurtKind);
		}
		Destroy(gameObject);
	}
}
