/*
 * Grenade weapon model: it prepares, throws and drops grenades built from outGrenadeObject. The
 * parameterless Fire throws a tweened grenade at the weapon's target from a fire point; the
 * overload with a position launches a physics grenade, either straight like a rocket or lobbed
 * with a distance-scaled velocity. Start counts the fire points, and each tweened throw moves
 * dummyGunFireUseIdx on to the next one. When safeObject is hidden, every spawned grenade has its
 * child of the same name removed. With no fire points, the weapon hides itself after throwing, and
 * OutDown replaces it with a live grenade.
 */
using System;
using UnityEngine;

[Serializable]
public class ModelWeaponGrenade : ModelWeaponBase
{
	public GameObject safeObject;

	public GameObject outGrenadeObject;

	/// <summary>
	/// Added to the throw direction in a lob to lift the arc; see throwGenerateStuff.
	/// </summary>
	public Vector3 CorrectPos = new Vector3(0, 0.36f, 0);

	/// <summary>
	/// Distance in units over which the lob speed factor goes from pXMin to pXMax.
	/// </summary>
	public int pX = 26;

	public float pXMin = 0.20f;

	public float pXMax = 1.25f;

	/// <summary>
	/// Distance in units over which the lob height correction goes from pYMin to pYMax.
	/// </summary>
	public int pY = 20;

	public float pYMin = -0.3f;

	public float pYMax;

	public Transform dummyGunFire;

    public Transform[] dummyGunFireOther;

    /// <summary>
    /// -1 selects dummyGunFire; 0..Length-1 selects an entry of dummyGunFireOther. Without
    /// dummyGunFire the index starts and wraps at 0.
    /// </summary>
    public int dummyGunFireUseIdx = -1;

    /// <summary>
    /// Number of fire points, counting dummyGunFire as one when it is set; zero means the weapon
    /// model itself is what gets thrown.
    /// </summary>
    int dummyGunFireTotal = 0;

	public GameObject goGunFire;

	/// <summary>
	/// Muzzle effect instance that is created on first use and then reused for every shot.
	/// </summary>
	private GameObject dynamicGunFire = null;


	public override void  Start()
	{
		// With dummyGunFire set, the index keeps its default -1 so the first throw uses it. For
		// example, dummyGunFire plus two other points gives a total of 3.
		if (dummyGunFire) dummyGunFireTotal = 1;
		else if (dummyGunFireOther.Length > 0) dummyGunFireUseIdx = 0;
        dummyGunFireTotal += dummyGunFireOther.Length;
	}

	public override void readyFire()
	{		
		if (safeObject)
        {			
            GameObject goBomb = null;

			// The copy is only spawned when ShellAmountManager allows another one at this depth;
			// the original is hidden either way.
			if (ShellAmountManager.getDistanceCanAdd(this.transform.position.z))
            {
				// Spawns a loose physics copy of the safety piece at its current pose, with a
				// rigidbody, a fixed-size box collider and a remover. It is registered with
				// ShellAmountManager.
				goBomb = (GameObject) UnityEngine.Object.Instantiate(safeObject, safeObject.transform.position, safeObject.transform.rotation);

				if (this.modelBodyScript != null && modelBodyScript.isPlayer)
				{
					goBomb.layer = LayerMask.NameToLayer("Player");
				}

				goBomb.AddComponent<Rigidbody>();
				BoxCollider theCollider = goBomb.AddComponent<BoxCollider>();
				theCollider.size = new Vector3(0.04688099f, 0.04368737f, 0.2397714f);

				goBomb.AddComponent<RemoverMyObject>();
				ShellAmountManager.Add(goBomb);
            }
			safeObject.SetActiveRecursively(false);
		}
	}

    public override bool Fire()
    {
        PlayFireSound();

		// Without a target only the sound plays, and true is still returned.
		if (this.target != null)
			addITweenGrenadeObject(this.gameObject, outGrenadeObject, target);

        return true;
    }

    public override bool Fire(int _damage, Vector3 _pos, bool is_rocket, int _boss_damage)
    {       
		Fire(_damage, _pos, is_rocket, null, _boss_damage);
        return true;
    }
    
    public override bool Fire(int _damage, Vector3 _pos, bool is_rocket, GameObject go_collider, int _boss_damage)
    {
        PlayFireSound();
        // The general damage sent to the grenade is fixed at 15 on this path; only the enemy and
        // boss values come from the caller.
        damage = 15;
        damageEnemy = _damage;
		damageBoss = _boss_damage;
        throwGenerateStuff(this.gameObject, outGrenadeObject, _pos, is_rocket, go_collider);
        return true;
    }

    public override void Reload()
    {
        PlayReloadSound();
    }

    public override void Load()
    {
        PlayLoadSound();
    }

    public override void OutDown()
    {
        // With fire points the weapon model itself drops and is removed after removeTime. Without
        // them the weapon is replaced by a spawned grenade and destroyed.
        if (dummyGunFireTotal > 0)
        {
            base.OutDown();
            destroySelf();
        }
        else
        {
            if (this.gameObject.activeSelf)
            {
				GameObject bomb = null;
                Grenade_Remover theGrenade_Remover = null;
				// The spawn is parented to the weapon with a zero local position and then
				// unparented, so it ends up at the weapon's world pose as a free object.
				bomb = (GameObject)UnityEngine.Object.Instantiate(outGrenadeObject, this.transform.position, this.transform.rotation);
				bomb.transform.parent = transform;
				bomb.transform.rotation = transform.rotation;
				bomb.transform.localPosition = Vector3.zero;
				bomb.transform.parent = null;

                // A hidden safeObject means the safety piece has already come off, so the matching
                // child is stripped from the spawned grenade.
                if (safeObject && safeObject.activeSelf == false)
                {
                    for (int i = 0, total = bomb.GetComponentsInChildren<Transform>().Length; i < total; ++i)
                    {
                        if (bomb.GetComponentsInChildren<Transform>()[i].name == safeObject.name)
                        {
                            Transform child = bomb.GetComponentsInChildren<Transform>()[i];
                            child.parent = null;
                            UnityEngine.Object.Destroy(child.gameObject);
                            break;
                        }
                    }
                }

                theGrenade_Remover = bomb.GetComponentInChildren(typeof(Grenade_Remover)) as Grenade_Remover;
                if (theGrenade_Remover != null)
                {
                    theGrenade_Remover.SetbombDamage(damage);
					// Enemy damage is passed doubled, e.g. 10 becomes 20.
					theGrenade_Remover.SetbombEnemyDamage(damageEnemy + damageEnemy);                  
                }
            }
            // Destroyed whether or not a grenade was spawned.
            UnityEngine.Object.Destroy(this.gameObject);
        }
    }


	public override void gunFireParticle (){		
		if(dynamicGunFire == null){
			// The effect is created once, at dummyGunFire when it is selected, otherwise at the
			// selected entry of dummyGunFireOther.
			if(goGunFire != null && dummyGunFire != null && dummyGunFireUseIdx == -1){
				dynamicGunFire = (GameObject) UnityEngine.Object.Instantiate(goGunFire, dummyGunFire.position, dummyGunFire.rotation);
			}else if(goGunFire != null){
                if (dummyGunFireUseIdx < dummyGunFireOther.Length && dummyGunFireOther[dummyGunFireUseIdx])
                    dynamicGunFire = (GameObject)UnityEngine.Object.Instantiate(goGunFire, dummyGunFireOther[dummyGunFireUseIdx].position, dummyGunFireOther[dummyGunFireUseIdx].rotation);
			}
			else if(Debug.isDebugBuild)
				Debug.LogError("goGunFire is Empty!");
		}

        if (dummyGunFireUseIdx == -1)
        {
            // Each shot reparents the effect to the selected fire point's parent, or to the fire
            // point itself when it has none, with a zero local offset, so it follows the point
            // that is firing.
            dynamicGunFire.transform.parent = !dummyGunFire.parent ? dummyGunFire : dummyGunFire.parent;
            dynamicGunFire.transform.localPosition = Vector3.zero;
        }
        else
        {
            dynamicGunFire.transform.parent = (!dummyGunFireOther[dummyGunFireUseIdx].parent) ? dummyGunFireOther[dummyGunFireUseIdx] : dummyGunFireOther[dummyGunFireUseIdx].parent;
            dynamicGunFire.transform.localPosition = Vector3.zero;
        }
		
		// Every child particle system is restarted, so the reused instance replays in full.
		ParticleSystem[] theParticleSystems =  dynamicGunFire.GetComponentsInChildren<ParticleSystem>();
		for(int index = 0; index < theParticleSystems.Length; ++index){		
			if(theParticleSystems[index] != null){
				theParticleSystems[index].Play();
			}
		}
	}

	public override void  enabledObject(bool isenabled)
	{
		// The safety piece is toggled together with the weapon.
		if(safeObject)
			safeObject.SetActiveRecursively(isenabled);
		this.gameObject.SetActiveRecursively(isenabled);
	}
	
	/// <summary>
	/// iTween Throw dynamic projectiles  		
	/// </summary>	
	public override GameObject addITweenGrenadeObject (GameObject dynamic_obj, GameObject grenade_out_obj, Transform weapons_target)
	{		
		GameObject go_out_grenade = null;
		if(goGunFire)			
			gunFireParticle();

        // With fire points, the grenade spawns at the selected one (dummyGunFire for index -1).
        // Without them it spawns at the thrown object's own pose.
        if (dummyGunFireTotal > 0)
        {
            Transform dummy = dummyGunFire;
            if(dummyGunFireUseIdx >-1 && dummyGunFireUseIdx < dummyGunFireOther.Length) dummy = dummyGunFireOther[dummyGunFireUseIdx];
            go_out_grenade = (GameObject)UnityEngine.Object.Instantiate(grenade_out_obj, dummy.position, dummy.rotation);
        }
        else
        {
            go_out_grenade = (GameObject)UnityEngine.Object.Instantiate(grenade_out_obj, dynamic_obj.transform.position, dynamic_obj.transform.rotation);
        }
		
		if(go_out_grenade != null){

			// A hidden safeObject means the safety piece is already off, so the matching child is
			// removed from the thrown copy.
			if(safeObject && safeObject.activeSelf == false){
				for(int i = 0, total=go_out_grenade.GetComponentsInChildren<Transform>().Length; i < total; ++i){
					if(go_out_grenade.GetComponentsInChildren<Transform>()[i].name == safeObject.name){
						Transform child = go_out_grenade.GetComponentsInChildren<Transform>()[i];
						child.parent = null;
						UnityEngine.Object.Destroy(child.gameObject);
						break;
					}
				}
			}
			
			///bomb target
			go_out_grenade.transform.LookAt(weapons_target);
			
			///Throw!
			Bomb bomb = go_out_grenade.GetComponent<Bomb>();
			
			if(bomb != null){
				// The Bomb component is given the target transform to fly to.
				bomb.targetTF = weapons_target;
				bomb.IsTarget = true;
			}			
			
			Grenade_Remover theGrenade_Remover = go_out_grenade.GetComponentInChildren<Grenade_Remover>();		
			if( theGrenade_Remover != null){
				theGrenade_Remover.SetRocket(true);
				theGrenade_Remover.SetUseITween(true);
				theGrenade_Remover.SetbombDamage(damage);
				// Enemy and boss damage are both passed as twice damageEnemy, e.g. 10 becomes 20.
				theGrenade_Remover.SetbombEnemyDamage(damageEnemy + damageEnemy);
				theGrenade_Remover.setBombBossDamage(damageEnemy + damageEnemy);
				theGrenade_Remover.setEffectTime(effectTime);
				// Grenades thrown by a body that is not the player get a blast radius of 4.
				if(this.modelBodyScript != null && !modelBodyScript.isPlayer)                    
					theGrenade_Remover.SetbombRadius(4f);						

				// This checks the weapon's own target field and not the weapon_target argument; a
				// Player-tagged target limits hits to the player.
				if(target.tag == "Player"){
					theGrenade_Remover.SetOnlyHitPlayer(true);
				}else{
					theGrenade_Remover.SetOnlyHitPlayer(false);
				}
				// The remover's lifetime is set to the Bomb's lob time, so it matches the flight.
				theGrenade_Remover.setRemoveTime(bomb.lobTime);
			}
		}

		// With no fire points, the held weapon model is hidden because it is the thing being
		// thrown.
		if (dummyGunFireTotal == 0) dynamic_obj.SetActiveRecursively(false);
        // Cycles the fire point after each throw. With two other points the order is -1, 0, 1, -1
        // (0, 1, 0 without dummyGunFire).
        if ((dummyGunFireUseIdx += 1) >= dummyGunFireOther.Length) dummyGunFireUseIdx = dummyGunFire ? -1 : 0;
		return go_out_grenade;
	}
	
	/// <summary>
	/// Throw dynamic projectiles     
	/// </summary>
	public override void throwGenerateStuff (GameObject dynamic_obj, GameObject grenade_out_obj, Vector3 target_pos, bool is_rocket, GameObject go_collider)
	{		
		GameObject go_out_grenade = null;		
		Vector3 start_pos = dynamic_obj.transform.position;

		
		// The rocket path spawns only when both grenade_out_obj and dummyGunFire exist. It spawns
		// at dummyGunFire, while the direction below is still measured from the thrower's
		// position.
		if(is_rocket){ // 로켓 형태로 전진 하는 수류탄					
			if(grenade_out_obj && dummyGunFire)
				go_out_grenade = (GameObject)UnityEngine.Object.Instantiate(grenade_out_obj, dummyGunFire.position, dummyGunFire.rotation);
		}else{ // 자유 낙하 형태로 포물선으로 던져 지는 수류탄
			go_out_grenade = (GameObject)UnityEngine.Object.Instantiate(grenade_out_obj, start_pos, dynamic_obj.transform.rotation);
		}

		if(go_out_grenade != null){

			if(safeObject && safeObject.activeSelf == false){
				for(int i = 0, total=go_out_grenade.GetComponentsInChildren<Transform>().Length; i < total; ++i){
					if(go_out_grenade.GetComponentsInChildren<Transform>()[i].name == safeObject.name){
						Transform child = go_out_grenade.GetComponentsInChildren<Transform>()[i];
						child.parent = null;
						UnityEngine.Object.Destroy(child.gameObject);
						break;
					}
				}
			}
			
			// set collider layer
			Transform[] theChildren = go_out_grenade.GetComponentsInChildren<Transform>();
			// Every transform in the grenade, the root included, gets one layer: Ignore Raycast
			// for rockets and PlayerWeapon for lobs.
			for(int index = 0;index < theChildren.Length;++index){			
				if(is_rocket)
					theChildren[index].gameObject.layer = LayerMask.NameToLayer("Ignore Raycast");
				else
					theChildren[index].gameObject.layer = LayerMask.NameToLayer("PlayerWeapon");
			}
			
			///bomb target
			go_out_grenade.transform.LookAt(target_pos);
			
			///Throw!
			Bomb bomb = go_out_grenade.GetComponent<Bomb>();
			
			if(bomb != null){
				// The Bomb component is removed on this path; motion comes from the rigidbody
				// velocity set below.
				UnityEngine.Object.Destroy(bomb);
			}
			
			Grenade_Remover theGrenade_Remover = go_out_grenade.GetComponentInChildren<Grenade_Remover>();		
			if( theGrenade_Remover != null){
				theGrenade_Remover.SetRocket(false);
				theGrenade_Remover.SetUseITween(false);
				theGrenade_Remover.SetbombDamage(damage);
				theGrenade_Remover.SetbombEnemyDamage(damageEnemy);
				theGrenade_Remover.setBombBossDamage(damageBoss);
				theGrenade_Remover.SetOnlyHitPlayer(false);
				theGrenade_Remover.setEffectTime(effectTime);

				if(go_collider != null){
					// The caller's collider object is switched on and handed to the remover.
					go_collider.active = true;
					theGrenade_Remover.SetHitColliderObj(go_collider);
				}
				
				Rigidbody theRigidbody = (Rigidbody)go_out_grenade.GetComponentInChildren(typeof(Rigidbody));
				if(is_rocket){
					theGrenade_Remover.SetRocket(is_rocket);
					// The straight rocket shot gets a small upward bias of 0.03 before scaling by
					// ThrowSpeed.
					theRigidbody.velocity = ( ((target_pos - start_pos).normalized) + new Vector3(0, 0.03f, 0)) * ThrowSpeed;
				}else{					
					Vector3 dir = (target_pos - start_pos).normalized;

					#region -> lob forward projection
					// Mathf.Lerp clamps its factor to 0..1. At a distance of 13 with the defaults,
					// xScalar is 0.2 + 0.5 × 1.05 = 0.725, and it stays at 1.25 for any distance
					// of 26 or more.
					float dist = Vector3.Distance(target_pos, start_pos);
					float xScalar = Mathf.Lerp(pXMin, pXMax, dist / (float)pX);
					// With pYMin -0.3 and pYMax 0, a distance of 13 gives factor 0.65 and correctY
					// -0.105. The y term of the direction then gets 0.36 + 0.105 = 0.465 added, so
					// shorter throws arc more steeply.
					float correctY = Mathf.Lerp(pYMin, pYMax, dist / (float)pY);
					float zVelocity = ThrowSpeed * xScalar;
					
					var velocity = (dir + CorrectPos - new Vector3(0, correctY, 0)) * zVelocity;
					
					theRigidbody.velocity = velocity;
					#endregion

                    // A fixed spin is added so the lobbed grenade tumbles.
                    theRigidbody.AddTorque(5, 0, 5);                 
                    dynamic_obj.SetActiveRecursively(false);
				}	
			}else if(Debug.isDebugBuild)
				Debug.LogError(" *Grenade_Remover Script is Empty !");
		}
	}
}
