using UnityEngine;

/// <summary>
/// The player's weapons that leave the hand, and the hit particles by surface. particleGOs holds one
/// particle a kind in EFFECTKIND order; a surface's tag names its kind ("Tag_Wood" is Wood), and the
/// blasts' effects are named "Effect_Flame", "Effect_Freeze", "Effect_Lightning" (the Hit kinds)
/// and "Tag_Lightning" (the lightning pillar). ThrowWeapon throws throwWeapon, a grenade weapon.
/// </summary>
[System.Serializable]
public class WeaponsManager : MonoBehaviour
{
	public GameObject[] particleGOs = new GameObject[(int)EFFECTKIND.Max];
	/// <summary>
	/// The grenade weapon (ModelWeaponGrenade) the next throw is made with, and how long a fire, ice
	/// or lightning blast holds its effect.
	/// </summary>
	public GameObject throwWeapon;
	public float throwEffectTime;
	/// <summary>
	/// How long a thrown weapon stays after its throw.
	/// </summary>
	public float throwRemoveTime = 3f;

	public virtual EFFECTKIND getParticleEffectKind(string _tag)
	{
		string name = _tag.StartsWith("Tag_") ? _tag.Substring(4) : _tag.StartsWith("Effect_") ? "Hit" + _tag.Substring(7) : _tag;
		return System.Enum.IsDefined(typeof(EFFECTKIND), name) ? (EFFECTKIND)System.Enum.Parse(typeof(EFFECTKIND), name) : EFFECTKIND.Max;
	}

	public virtual GameObject getParticleGO(string _tag)
	{
		return getParticleGO(getParticleEffectKind(_tag));
	}

	/// <summary>
	/// Null for a kind without a particle (and for Max).
	/// </summary>
	public virtual GameObject getParticleGO(EFFECTKIND _kind)
	{
		return (int)_kind < particleGOs.Length ? particleGOs[(int)_kind] : null;
	}

	public virtual GameObject[] getParticleGOs()
	{
		return particleGOs;
	}

	/// <summary>
	/// Throws throwWeapon from start_pos with _damage to enemies and bosses: a rocket flies straight
	/// at target_pos, where a pooled collider waits for it; a grenade is lobbed onto a target put at
	/// target_pos, and thrown by hand its blast counts as a grenade's (the lob marks it a rocket).
	/// </summary>
	public virtual void ThrowWeapon(Vector3 target_pos, int _damage, Vector3 start_pos, bool is_rocket)
	{
		GameObject go = Instantiate(throwWeapon, start_pos, Quaternion.LookRotation(target_pos - start_pos)) as GameObject;
		ModelWeaponBase weapon = go.GetComponent<ModelWeaponBase>();
		if (weapon == null)
		{
			if (Debug.isDebugBuild)
				Debug.LogError("WeaponsManager - ThrowWeapon : " + throwWeapon.name + " is no weapon!");
			Destroy(go);
			return;
		}
		weapon.setEffectTime(throwEffectTime);
		if (is_rocket)
			weapon.Fire(_damage, target_pos, true, ColliderAmountManager.Add(target_pos), _damage);
		else
		{
			GameObject target = new GameObject("ThrowTarget");
			target.transform.position = target_pos;
			weapon.setWDamage(_damage);
			weapon.setWDamageEnemy(_damage);
			weapon.setTarget(target.transform);
			weapon.PlayFireSound();
			GameObject thrown = weapon.addITweenGrenadeObject(go, ((ModelWeaponGrenade)weapon).outGrenadeObject, target.transform);
			thrown.GetComponentInChildren<Grenade_Remover>().SetRocket(false);
			Destroy(target, throwRemoveTime);
		}
		Destroy(go, throwRemoveTime);
	}
}
