using UnityEngine;

/// <summary>
/// The base of what a hit or a blast can break or set off: a held shield or a stage prop
/// (WeaponRemover) and a thrown grenade or rocket (Grenade_Remover). It keeps the HP and the event
/// raised when they are gone, and the blast settings a thrower or a prop hands on to its explosion;
/// the setters that only a projectile uses do nothing here.
/// </summary>
[System.Serializable]
public class RemoverBase : MonoBehaviour
{
	public float hp;
	public float hpMax;
	public bool isDead;
	public System.Action setDeadEvent;
	public RemoveKind removeKind;
	/// <summary>
	/// The blast's radius and damage to enemies and bosses; 0 keeps the explosion's own.
	/// </summary>
	public float Radius;
	public float bombEnemyDamage;
	public float bombBossDamage;
	/// <summary>
	/// How long a fire, ice or lightning blast holds its effect on an enemy.
	/// </summary>
	public float effectTime;
	/// <summary>
	/// The projectile is lobbed along a path (Bomb) rather than flown by its Rigidbody.
	/// </summary>
	[HideInInspector]
	public bool isUseITween;

	public virtual void Awake() {}
	public virtual void Start() {}
	public virtual void Update() {}
	public virtual void OnCollisionEnter(Collision collision) {}

	public virtual void setRemoveTime(float _time) {}
	public virtual void SetbombDamage(float damages) {}
	public virtual void SetbombEnemyDamage(float damages) { bombEnemyDamage = damages; }
	public virtual void setBombBossDamage(float damages) { bombBossDamage = damages; }
	public virtual void SetbombRadius(float rad) { Radius = rad; }
	public virtual void setEffectTime(float effect_time) { effectTime = effect_time; }
	public virtual void setBombKind(BOOMKIND _kind) {}
	public virtual void SetOnlyHitPlayer(bool hitplayer) {}
	public virtual void SetRocket(bool isrocket) {}
	public virtual void SetUseITween(bool isuse) { isUseITween = isuse; }
	public virtual void SetHitColliderObj(GameObject go_collide) {}

	public virtual void Dead(bool hitplayer)
	{
		Dead(hitplayer, Vector3.zero);
	}

	public virtual void Dead(bool hitplayer, Vector3 hit_pos)
	{
		doDead();
	}

	public virtual void setHP(float _hp, System.Action _dead_event)
	{
		hp = hpMax = _hp;
		setDeadEvent = _dead_event;
	}

	/// <summary>
	/// Refills the HP and keeps the dead event (a stage prop made again).
	/// </summary>
	public virtual void setHP(float _hp) { setHP(_hp, setDeadEvent); }

	/// <summary>
	/// True when this hit took the last HP.
	/// </summary>
	public virtual bool applyDamage(float _damage)
	{
		if (isDead)
			return false;
		hp -= _damage;
		setHurt();
		if (hp > 0f)
			return false;
		hp = 0f;
		doDead();
		return true;
	}

	/// <summary>
	/// A hit that leaves HP; a prop shows it.
	/// </summary>
	public virtual void setHurt() {}

	public virtual void doDead()
	{
		isDead = true;
		if (setDeadEvent != null)
			setDeadEvent();
	}
}
