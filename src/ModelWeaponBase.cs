/*
 * Base for weapon models: it holds damage values, audio clip lists and colliders, and offers
 * virtual hooks that subclasses override. Sound requests end in PlaySound, which on a player body
 * reuses AudioSources cached on the ModelBodyAnimator, so all of that body's weapons share them;
 * other bodies request a source from AudioAmountManager each time. getGun and OutDown switch
 * between held and dropped physics, and destroySelf and Die remove the object after removeTime.
 */
using System;
using UnityEngine;

[Serializable]
public class ModelWeaponBase : MonoBehaviour
{
	public float removeTime;

	protected float removeTimeCnt;

	public AudioClip[] fireClips;

	public AudioClip[] reloadClips;

	public AudioClip[] loadClips;

	public AudioClip[] readyClips;

	public AudioClip launchClip;

	public ModelBodyAnimator modelBodyScript;

	protected AudioSource myAudioSource1;

	protected AudioSource myAudioSource2;

	protected AudioSource myAudioSource3;

	public Collider[] allCollider;

	public int damage;

	public int damageEnemy;

	public int damageBoss;

	public Transform target;

	public float timeToFire;

	public float timeToFireCnt;

	private float reloadTime;

	private float loadTime;

	public float readySpeed;

	public bool isFireOverSound;

	public int ThrowSpeed;

	public float effectTime;

	public ModelWeaponBase()
	{
		// Delay in seconds before Die or destroySelf removes the object.
		removeTime = 3f;
		removeTimeCnt = -1f;
		damage = 100;
		damageEnemy = 100;
		damageBoss = 100;
		readySpeed = 1f;
		ThrowSpeed = 15;
	}

	public virtual void Start()
	{
	}

	public virtual void setWDamage(int _damage)
	{
		damage = _damage;
	}

	public virtual int getWDamage()
	{
		return damage;
	}

	public virtual void setWDamageEnemy(int _damage)
	{
		damageEnemy = _damage;
	}

	public virtual int getWDamageEnemy()
	{
		return damageEnemy;
	}

	public virtual void setWDamageBoss(int _damage)
	{
		damageBoss = _damage;
	}

	public virtual int getWDamageBoss()
	{
		return damageBoss;
	}

	public virtual void setBreakAttackNum(int _num, int _path_no)
	{
	}

	public virtual bool staminaToBreakBulletPath(int _damage)
	{
		return false;
	}

	public virtual void Die()
	{
		UnityEngine.Object.Destroy(base.gameObject, removeTime);
	}

	public virtual void enabledObject(bool isenabled)
	{
	}

	public virtual void readyFire()
	{
	}

	public virtual void Reload()
	{
	}

	public virtual void Load()
	{
	}

	public virtual void setReloadTime(float _time)
	{
		reloadTime = _time;
	}

	public virtual void setLoadTime(float _time)
	{
		loadTime = _time;
	}

	public virtual bool Fire()
	{
		return false;
	}

	public virtual bool Fire(int _damage, Vector3 _pos, bool is_rocket, int _boss_damage)
	{
		return false;
	}

	public virtual bool Fire(int _damage, Vector3 _pos, bool is_rocket, GameObject go_collider, int _boss_damage)
	{
		return false;
	}

	public virtual void setEffectTime(float effect_time)
	{
		effectTime = effect_time;
	}

	/// <summary>
	/// Plays readyClips[0] on the third source, only when isFireOverSound is set and at least one
	/// ready clip exists.
	/// </summary>
	public virtual void FireOver()
	{
		if (!isFireOverSound)
		{
			return;
		}
		if (readyClips.Length > 0)
		{
			// As in PlaySound, a player body's cached source 3 is reused; otherwise one is
			// requested and stored on the body for its other weapons. Non-player bodies pass 128
			// and player bodies 15.
			if (myAudioSource3 == null && (bool)modelBodyScript)
			{
				if (modelBodyScript.getAudioSource3() != null)
				{
					myAudioSource3 = modelBodyScript.getAudioSource3();
					AudioAmountManager.Add(myAudioSource3, readyClips[0], AudioPriorityKind.NORMAL, true);
				}
				else
				{
					myAudioSource3 = AudioAmountManager.Add((!modelBodyScript.isPlayer) ? 128 : 15, readyClips[0], AudioPriorityKind.NORMAL, true);
					modelBodyScript.setAudioSource3(myAudioSource3);
				}
			}
			else if (myAudioSource3 == null)
			{
				myAudioSource3 = AudioAmountManager.Add(128, readyClips[0], AudioPriorityKind.NORMAL, true);
			}
			else
			{
				AudioAmountManager.Add(myAudioSource3, readyClips[0], AudioPriorityKind.NORMAL, true);
			}
			// Resets pitch, since ready clips can leave it raised.
			myAudioSource3.pitch = 1f;
		}
	}

	public virtual void outShell()
	{
	}

	public virtual void FireGrenade(int _damage, Vector3 target_pos, int _boss_damage)
	{
	}

	public virtual void FireGrenade(int _damage, Vector3 target_pos, GameObject go_collider, int _boss_damage)
	{
	}

	public virtual void gunFireParticle()
	{
	}

	/// <summary>
	/// Lobs a copy of grenade_out_obj from dynamic_obj onto weapons_target; a thrower weapon
	/// answers the projectile.
	/// </summary>
	public virtual GameObject addITweenGrenadeObject(GameObject dynamic_obj, GameObject grenade_out_obj, Transform weapons_target)
	{
		return null;
	}

	/// <summary>
	/// Throws a copy of grenade_out_obj from dynamic_obj toward target_pos by its Rigidbody, as a
	/// rocket or on a lob.
	/// </summary>
	public virtual void throwGenerateStuff(GameObject dynamic_obj, GameObject grenade_out_obj, Vector3 target_pos, bool is_rocket, GameObject go_collider)
	{
	}

	public virtual void PlayFireSound()
	{
		if (fireClips.Length > 0)
		{
			PlayFireSound(fireClips[0]);
		}
	}

	public virtual void PlayFireSound(int _idx_)
	{
		// An index past the end plays nothing.
		if (fireClips.Length > _idx_)
		{
			PlayFireSound(fireClips[_idx_]);
		}
	}

	public virtual void PlayFireSound(AudioClip _clip)
	{
		PlaySound(_clip, AudioPriorityKind.FIRE, 1f, AUDIOSOURCE_KIND.Fire);
	}

	public virtual void PlayReloadSound()
	{
		if (reloadClips.Length > 0)
		{
			PlayReloadSound(reloadClips[0]);
		}
	}

	public virtual void PlayReloadSound(int _idx_)
	{
		if (reloadClips.Length > _idx_)
		{
			PlayReloadSound(reloadClips[_idx_]);
		}
	}

	public virtual void PlayReloadSound(AudioClip _clip)
	{
		PlaySound(_clip, AudioPriorityKind.NORMAL, 1f, AUDIOSOURCE_KIND.Reload);
	}

	public virtual void PlayLoadSound()
	{
		if (loadClips.Length > 0)
		{
			PlayLoadSound(loadClips[0]);
		}
	}

	public virtual void PlayLoadSound(int _idx_)
	{
		if (loadClips.Length > _idx_)
		{
			PlayLoadSound(loadClips[_idx_]);
		}
	}

	public virtual void PlayLoadSound(AudioClip _clip)
	{
		PlaySound(_clip, AudioPriorityKind.NORMAL, 1f, AUDIOSOURCE_KIND.Reload);
	}

	public virtual void PlayReadySound()
	{
		if (readyClips.Length > 0)
		{
			PlayReadySound(readyClips[0]);
		}
	}

	public virtual void PlayReadySound(int _idx_)
	{
		if (readyClips.Length > _idx_)
		{
			PlayReadySound(readyClips[_idx_]);
		}
	}

	public virtual void PlayReadySound(AudioClip _clip)
	{
		// Uses readySpeed as the pitch, and shares the reload source with load and reload clips.
		PlaySound(_clip, AudioPriorityKind.NORMAL, readySpeed, AUDIOSOURCE_KIND.Reload);
	}

	public virtual void PlayLaunchSound()
	{
		if ((bool)launchClip)
		{
			PlayLaunchSound(launchClip);
		}
	}

	public virtual void PlayLaunchSound(AudioClip _clip)
	{
		PlaySound(_clip, AudioPriorityKind.FIRE, 1f, AUDIOSOURCE_KIND.Fire);
	}

	public virtual void PlaySound(AudioClip _clip, AudioPriorityKind _kind, float _speed, AUDIOSOURCE_KIND _source_kind)
	{
		// Without a body, or on a non-player body, each sound takes a source from
		// AudioAmountManager with 128.
		if (modelBodyScript != null)
		{
			if (!modelBodyScript.isPlayer)
			{
				AudioAmountManager.Add(128, _clip, _kind, true);
			}
			else if (_source_kind == AUDIOSOURCE_KIND.Fire)
			{
				// On the first use the weapon adopts the body's fire source, or creates one with 5
				// and stores it on the body. Later calls reuse it.
				if (myAudioSource1 == null)
				{
					if (modelBodyScript.getAudioSource1() != null)
					{
						myAudioSource1 = modelBodyScript.getAudioSource1();
						AudioAmountManager.Add(myAudioSource1, _clip, _kind, true);
					}
					else
					{
						myAudioSource1 = AudioAmountManager.Add(5, _clip, _kind, true);
						modelBodyScript.setAudioSource1(myAudioSource1);
					}
				}
				else
				{
					AudioAmountManager.Add(myAudioSource1, _clip, _kind, true);
				}
				if ((bool)myAudioSource1)
				{
					// Pitch is set after the clip is queued, and only when a source was obtained.
					myAudioSource1.pitch = _speed;
				}
			}
			else
			{
				// Reload, load and ready clips share a second source, created with 10 when the
				// body has none.
				if (myAudioSource2 == null)
				{
					if (modelBodyScript.getAudioSource2() != null)
					{
						myAudioSource2 = modelBodyScript.getAudioSource2();
						AudioAmountManager.Add(myAudioSource2, _clip, _kind, true);
					}
					else
					{
						myAudioSource2 = AudioAmountManager.Add(10, _clip, _kind, true);
						modelBodyScript.setAudioSource2(myAudioSource2);
					}
				}
				else
				{
					AudioAmountManager.Add(myAudioSource2, _clip, _kind, true);
				}
				if ((bool)myAudioSource2)
				{
					myAudioSource2.pitch = _speed;
				}
			}
		}
		else
		{
			AudioAmountManager.Add(128, _clip, _kind, true);
		}
	}

	public virtual void PlayAnimation()
	{
		if (base.animation != null)
		{
			base.animation.Play();
		}
	}

	public virtual void delAllCollider()
	{
		for (int i = 0; i < allCollider.Length; i++)
		{
			if ((bool)allCollider[i])
			{
				// A collider on a child object takes its whole object with it; on the weapon root
				// only the component goes, so the weapon survives.
				if (allCollider[i].transform != base.transform)
				{
					UnityEngine.Object.Destroy(allCollider[i].gameObject);
				}
				else
				{
					UnityEngine.Object.Destroy(allCollider[i]);
				}
			}
		}
		// Emptied so that later OutDown and getGun loops have nothing to touch.
		allCollider = new Collider[0];
	}

	public virtual void OutDown()
	{
		// Dropped state: gravity on, non-kinematic, a small forward push, and every collider
		// enabled.
		if ((bool)base.rigidbody)
		{
			base.rigidbody.useGravity = true;
			base.rigidbody.isKinematic = false;
			base.rigidbody.velocity = Vector3.forward;
		}
		for (int i = 0; i < allCollider.Length; i++)
		{
			if ((bool)allCollider[i])
			{
				allCollider[i].enabled = true;
			}
		}
		// A dropped defence weapon moves to the plain "Weapon" layer.
		if (base.gameObject.layer == LayerMask.NameToLayer("DefenseWeapon"))
		{
			base.gameObject.layer = LayerMask.NameToLayer("Weapon");
		}
	}

	public virtual void getGun()
	{
		if ((bool)base.rigidbody)
		{
			// Held state: the body sleeps without gravity and the colliders are disabled.
			// isKinematic is left as it is.
			base.rigidbody.Sleep();
			base.rigidbody.useGravity = false;
		}
		for (int i = 0; i < allCollider.Length; i++)
		{
			if ((bool)allCollider[i])
			{
				allCollider[i].enabled = false;
			}
		}
	}

	public virtual void destroySelf()
	{
		UnityEngine.Object.Destroy(base.gameObject, removeTime);
	}

	public virtual void hideSelf()
	{
		base.gameObject.active = false;
	}

	public virtual void setTarget(Transform _target)
	{
		target = _target;
	}

	public virtual void setModelBodyScript(ModelBodyAnimator _script)
	{
		modelBodyScript = _script;
	}

	public virtual void setWeaponHP(float _hp, System.Action _dead_event)
	{
		// Does nothing when the object has no RemoverBase.
		RemoverBase removerBase = base.gameObject.GetComponent(typeof(RemoverBase)) as RemoverBase;
		if ((bool)removerBase)
		{
			removerBase.setHP(_hp, _dead_event);
		}
	}
}
