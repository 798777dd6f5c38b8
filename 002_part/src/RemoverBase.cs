using UnityEngine;

/// <summary>
/// The base of what a hit can break or set off (a held shield, a prop, a grenade): its HP, and the
/// event raised when the HP is gone.
/// </summary>
[System.Serializable]
public class RemoverBase : MonoBehaviour
{
	public float hp;
	public float hpMax;
	public bool isDead;
	public System.Action setDeadEvent;

	public virtual void setHP(float _hp, System.Action _dead_event)
	{
		hp = hpMax = _hp;
		setDeadEvent = _dead_event;
	}

	/// <summary>
	/// True when this hit took the last HP.
	/// </summary>
	public virtual bool applyDamage(float _damage)
	{
		if (isDead)
			return false;
		hp -= _damage;
		if (hp > 0f)
			return false;
		hp = 0f;
		doDead();
		return true;
	}

	public virtual void doDead()
	{
		isDead = true;
		if (setDeadEvent != null)
			setDeadEvent();
	}
}
