/*
 * Runs a one-shot explosion on the object's first Update. It collects colliders inside a sphere of
 * the given radius around its position and resolves each one to a character, hostage, weapon or
 * item. It then applies an outcome chosen by boomKind. Damage and effect durations fall off with
 * distance through Mathf.Lerp, between a minimum and a maximum that depends on the kind of target.
 * Kills and mission hits are tallied in local counters during the loop and reported once to
 * ConstInstance and GameControlBase afterwards, before the object schedules its own destruction.
 */
using UnityEngine;

[System.Serializable]
public class Boom_Remover : MonoBehaviour {

	/// <summary>
	/// Delay in seconds passed to Destroy once the blast has been resolved.
	/// </summary>
	public int removeTime = 5;
	/// <summary>
	/// Used twice: as the force argument to every applyDamage call and as the explosion force on
	/// rigidbodies in range.
	/// </summary>
	public int power = 200;
	public float radius = 3.5f;
	/// <summary>
	/// Upper bound of the falloff for hostages. Unless this is positive, GameControlBase and
	/// WeaponsManager are never fetched, so item hits, range-target hurt numbers, the TNT combo and
	/// the weapon-manager particle effects are skipped.
	/// </summary>
	public float bombDamage = 100.0f;
	/// <summary>
	/// Upper bound of the falloff for non-boss targets, or their flat damage for BigBomb; it is
	/// also the damage source for weapon-layer objects.
	/// </summary>
	public float bombEnemyDamage = 50;
	/// <summary>
	/// Same role for targets whose ModelHP reports isBoss; it is also passed on to every effect
	/// script and Lightning object.
	/// </summary>
	public float bombBossDamage = 50;
	/// <summary>
	/// Lower bound of the falloff, reached when the fraction drops to zero; it defaults to zero.
	/// </summary>
	public float bombDamageMin;
	/// <summary>
	/// When false no overlap query runs, so the blast touches nothing and only schedules its own
	/// removal.
	/// </summary>
	public bool CanHitEnemy = true;
	public LayerMask layerMask;
	public BOOMKIND boomKind;
	public GameObject bombShowEffect;
	/// <summary>
	/// Guards Update so that Boom runs exactly once.
	/// </summary>
	bool isRun;
	/// <summary>
	/// Multiplier for bosses in the default damage branch; for example, a falloff result of 40
	/// becomes 16.
	/// </summary>
	float damageReduction = 0.4f;
	/// <summary>
	/// Only the value 1 lets a Normal kill count towards the grenade mission.
	/// </summary>
	int whoHas;
	bool isGrenade;
	/// <summary>
	/// Effect durations are interpolated between effectMinTime and effectTime with the same
	/// distance fraction used for damage.
	/// </summary>
	public float effectTime = 2f;
	public float effectMinTime = 0.5f;
	
	/// <summary>
	/// The setters only overwrite fields, so they matter only if called before the first Update
	/// triggers Boom.
	/// </summary>
	public virtual void SetbombDamage (float damages){
		bombDamage = damages;
	}
	
	public virtual void SetbombEnemyDamage (float damages){
		bombEnemyDamage = damages;
	}
	
	public virtual void setBombBossDamage (float damages){
		bombBossDamage = damages;
	}
	
	public virtual void SetbombRadius (float rad){
		radius = rad;
	}
	
	public virtual void SetCanHitEnemy (bool can){
		CanHitEnemy = can;
	}

	public virtual void setBombKind (BOOMKIND _kind){
		boomKind = _kind;
	}
	
	public virtual void setWhoHas (int _who){
		whoHas = _who;
	}

	public virtual void setGrenade (bool _yn){
		isGrenade = _yn;
	}

	public virtual void setEffectTime(float effect_time){
		effectTime = effect_time;
	}

	/// <summary>
	/// Resolves the whole blast in one pass. For each collider it finds the real target object,
	/// computes distance-based damage, dispatches on boomKind and pushes rigidbodies. It then
	/// reports the counters and schedules destruction.
	/// </summary>
	public virtual void Boom(){
		Collider[] cols = null;
		if(CanHitEnemy)
			cols = Physics.OverlapSphere(transform.position, radius, layerMask);
		Rigidbody rb=null;
		float distance = 0;
		float damageIn = 0;
		int enemy_kill_num = 0;
		int mission_grenade_num = 0; // 判斷手被炸彈打到人的次數
		int mission_flame_num = 0; // 判斷火焰打到人的次數
		int mission_lightning_num = 0; // 判斷閃電打到人的次數
		int mission_freeze_num = 0; // 判斷冰凍打到人的次數
		int mission_eatwatermelon_num = 0; // 炸彈炸到讀西瓜人
		int combonum = 0;
		int combomissionnum = 0;
		int combometalpailnum = 0;
		ModelHP hp = null;
		bool isHostage;
		GameControlBase gcb = null;
		WeaponsManager wm = null;
		AI_Base enemy_ai = null;
		ControlEffect ceScript = null;
		bool is_sound = false;
		// Both stay null unless bombDamage is positive; the effect, item, range-target and TNT
		// combo branches test them for null and skip their work when they are.
		if(bombDamage > 0){
			gcb = ConstInstance.gameControl;
			wm = gcb.getInputControl().weaponMgrScript;
		}
		GameObject prootGO= null,effect=null;
		// effect, effect_kind and the other scratch variables are reused across iterations and
		// overwritten before each use.
		EFFECTKIND effect_kind = EFFECTKIND.Max;
		if(cols!=null){
			if(UnityEngine.Debug.isDebugBuild)
				Debug.LogWarning(" ** Boom_Remover - Boom() ");
			for(int i=0;i<cols.Length;i++){
				Collider col = cols[i];
				GameObject colGO= col.gameObject;
				int ls_layer = colGO.layer;
				GameObject bombGO;
				Lightning lightingScript = null;
				float showTime = 0;
				string ls_tag = colGO.tag;
				// Hostage status is fixed from the collider's own layer, before any ColliderSet
				// redirect below.
				if(ls_layer == LayerMask.NameToLayer("Hostage")){
					isHostage = true;
				}else{
					isHostage = false;
				}
				ColliderSet cScript = col.GetComponent<ColliderSet>();
				// A ColliderSet points a child collider at its main transform. Tag, object and
				// layer are taken from there so the target is handled as the whole character.
				if(cScript!=null){
					Transform colTransform = cScript.getMainTransform();
					ls_tag = colTransform.tag;
					colGO = colTransform.gameObject;
					ls_layer = colGO.layer;
				}

				// Characters whose first body renderer is not visible to any camera are skipped
				// entirely, including the rigidbody push.
				ModelBodyAnimator model_ani = colGO.GetComponent<ModelBodyAnimator>();
				if( model_ani && model_ani.modelObj!=null && model_ani.modelObj.Length > 0 ){
					Renderer renderer = model_ani.modelObj[0].bodyRender.GetComponent<Renderer>();
					if (renderer && !renderer.isVisible )
					{
						continue;
					}
				}

				// Hostages skip the getIsHit check and use bombDamage as the falloff maximum.
				if(isHostage){
					if(ls_tag != "Untagged"){
						hp = (ModelHP)colGO.GetComponent(typeof(ModelHP));
						if(hp != null){
							// Worked falloff: with radius 3.5, a target 2.5 units away gives 2.5 -
							// 1.8 = 0.7, and the fraction is |3.5 - 0.7| / 3.5 = 0.8. With min 0
							// and max 100, damageIn is 80. Mathf.Lerp clamps the fraction, so any
							// target within 1.8 units gets the full maximum.
							distance=Vector3.Distance(transform.position, (colGO.transform.position)) - 1.8f;
							damageIn = Mathf.Lerp(bombDamageMin,bombDamage,Mathf.Abs(radius - distance)/radius);
							
							// For Flash, damageIn is passed as the flash duration rather than
							// applied as damage, and dead targets are skipped.
							if(boomKind == BOOMKIND.Flash){
								if(hp.hp<=0){
									continue;
								}
								enemy_ai = colGO.GetComponent(typeof(AI_Base)) as AI_Base;
								if(enemy_ai!=null){
									enemy_ai.setFlashTime(damageIn);
								}
							}else{
								// A true result from applyDamage is counted in enemy_kill_num, but
								// only for Normal blasts.
								if(hp.applyDamage(damageIn,true,HurtKind.GrenadeBomb,power,radius,transform.position,false) == true &&
								   boomKind == BOOMKIND.Normal)
									enemy_kill_num ++;
							}
						}
					}
				}else{
					// Enemy and RangeTarget objects are resolved through the ModelHP on the
					// possibly redirected object; untagged objects are ignored.
					if(ls_layer == LayerMask.NameToLayer("Enemy") || 
					   ls_layer == LayerMask.NameToLayer("RangeTarget"))
					{
						if(UnityEngine.Debug.isDebugBuild)
							Debug.Log(" **Enemy - name:" + col.transform.root.name + " , collider name:" + col.name 
								  + " ,  Tag:" + ls_tag);
						if(ls_tag != "Untagged"){
							hp = (ModelHP)colGO.GetComponent(typeof(ModelHP));
							if(hp != null){
								// Civilians are never affected by BigBomb or NormalBigBomb; the
								// loop moves on to the next collider.
								if(hp.isCivilian && (boomKind == BOOMKIND.BigBomb || boomKind == BOOMKIND.NormalBigBomb)){ // 偵測到平民碰到炸彈
									continue;
								}
								
								// Targets whose getIsHit() reports true are skipped for damage and
								// effects.
								if(!hp.getIsHit()){
									distance=Vector3.Distance(transform.position, (colGO.transform.position)) - 1.8f;
									// BigBomb deals flat damage with no falloff. Every other kind
									// interpolates from bombDamageMin towards the boss or enemy
									// maximum.
									if(boomKind == BOOMKIND.BigBomb){
										if(hp.isBoss){
											damageIn = bombBossDamage;
										}else{
											damageIn = bombEnemyDamage;
										}
									}else{
										if(hp.isBoss){
											damageIn = Mathf.Lerp(bombDamageMin,bombBossDamage,Mathf.Abs(radius - distance)/radius);
										}else{
											damageIn = Mathf.Lerp(bombDamageMin,bombEnemyDamage,Mathf.Abs(radius - distance)/radius);
										}
									}
									
									if(UnityEngine.Debug.isDebugBuild)
										Debug.Log(" ****Enemy - name:" + col.name + " , damages : " + damageIn + " , radius :" + radius 
										          + " , distance:" + distance);
									// Flash only sets the flash time from damageIn on living AIs
									// that accept effects; no damage is applied.
									if(boomKind == BOOMKIND.Flash){

										if(hp.hp<=0){
											continue;
										}
										enemy_ai = colGO.GetComponent(typeof(AI_Base)) as AI_Base;
										if(enemy_ai!=null && enemy_ai.getCanEffect()){
											if(!col.transform.root.name.Contains("animal") && !hp.isCivilian && !enemy_ai.isFlashed && hp.isCanByFlash)
												combomissionnum ++;
											enemy_ai.setFlashTime(damageIn);
										}

									}else if(boomKind == BOOMKIND.Flame){
										// Flame deals MGL damage to living targets. A burn effect
										// plays only when that hit does not return true, and only
										// on AIs that accept effects.
										if(hp.hp > 0){
											if(hp.applyDamage(damageIn,true,HurtKind.MGL,power,radius,transform.position,false) == true){
												enemy_kill_num ++;
											}else{ // 單發子彈命中目標-火焰特效
												if(wm!=null){
													enemy_ai = colGO.GetComponent(typeof(AI_Base)) as AI_Base;
													if(enemy_ai!=null && enemy_ai.getCanEffect()){
														effect = wm.getParticleGO("Effect_Flame");
														if(effect != null){ // 火特效
															showTime=Mathf.Lerp(effectMinTime,effectTime,Mathf.Abs(radius - distance)/radius);

															// One ControlEffect per target object: an existing
															// component is reused and a new one is added only
															// when missing.
															ceScript = colGO.GetComponent<ControlEffect>();
															if(ceScript == null){
																ceScript = colGO.AddComponent<ControlEffect>();
															}
															ceScript.playEffect(EFFECT_SHOW_KIND.Flame,effect,colGO.transform,hp,enemy_ai,showTime,damageIn,bombBossDamage);
														}

														// The flame mission counter rises even when the
														// particle lookup returned null.
														mission_flame_num ++;
													}
												}
											}
										}
									}else if(boomKind == BOOMKIND.Lightning){
										// Lightning applies damage first. Whatever applyDamage
										// returned, it then spawns a pillar effect at the blast
										// centre aimed at the target.
										if(hp.hp > 0){
											if(hp.applyDamage(damageIn,true,HurtKind.MGL,power,radius,transform.position,false) == true){
												enemy_kill_num ++;
											}
											if(wm!=null){
												enemy_ai = colGO.GetComponent(typeof(AI_Base)) as AI_Base;
												if(enemy_ai!=null && enemy_ai.getCanEffect()){
													effect = wm.getParticleGO("Tag_Lightning"); // 電柱
													effect_kind = wm.getParticleEffectKind("Tag_Lightning");
													showTime=Mathf.Lerp(effectMinTime,effectTime,Mathf.Abs(radius - distance)/radius);
													if(effect != null){
														// EffectAmountManager hands back the spawned object;
														// init shows the bolt, whose position is then set
														// again to the blast centre.
														bombGO = EffectAmountManager.addObject((int)(effect_kind),effect,
	                                                         transform.position, Quaternion.identity);
														bombGO.GetComponent<Lightning>().init();
														
														bombGO.transform.position = transform.position;
														lightingScript = bombGO.GetComponent<Lightning>();
														lightingScript.setData(showTime,damageIn,bombBossDamage);
														lightingScript.setTarget (colGO.transform, false);
													}

													// hp is checked again because the damage above may
													// have dropped it to zero. Only survivors get
													// setLightning and the burst effect, and only they
													// count for the lightning mission.
													if(hp.hp > 0){
														enemy_ai.setLightning(0.25f,showTime);
														mission_lightning_num ++;
	                                                
														effect = wm.getParticleGO("Effect_Lightning"); // 點爆特效
														if(effect != null){
															ceScript = colGO.GetComponent<ControlEffect>();
															if(ceScript == null){
																ceScript = colGO.AddComponent<ControlEffect>();
															}
															ceScript.playEffect(EFFECT_SHOW_KIND.Lightning,effect,colGO.transform,hp,enemy_ai,showTime,damageIn,bombBossDamage);
														}
													}
												}
											}
										}
									}else if(boomKind == BOOMKIND.Freeze){
										// Freeze follows the Flame pattern: damage first, then the
										// freeze effect and mission count only when applyDamage
										// does not return true.
										if(hp.hp > 0){
											if(hp.applyDamage(damageIn,true,HurtKind.MGL,power,radius,transform.position,false) == true){
												enemy_kill_num ++;
											}else{
												if(wm!=null){
													enemy_ai = colGO.GetComponent(typeof(AI_Base)) as AI_Base;
													if(enemy_ai!=null && enemy_ai.getCanEffect()){
														effect = wm.getParticleGO("Effect_Freeze");
														if(effect != null){
															showTime=Mathf.Lerp(effectMinTime,effectTime,Mathf.Abs(radius - distance)/radius);
															ceScript = colGO.GetComponent<ControlEffect>();
															if(ceScript == null){
																ceScript = colGO.AddComponent<ControlEffect>();
															}
															ceScript.playEffect(EFFECT_SHOW_KIND.Freeze,effect,colGO.transform,hp,enemy_ai,showTime,damageIn,bombBossDamage);
														}
														
														mission_freeze_num ++;
													}
												}
											}
										}
									}else if(boomKind == BOOMKIND.Watermelon){
										// Watermelon gives a surviving AI the watermelon eat
										// object and calls setEat with the distance-scaled
										// showTime.
										if(hp.hp > 0){
											if(hp.applyDamage(damageIn,true,HurtKind.MGL,power,radius,transform.position,false) == true){
												enemy_kill_num ++;
											}else{ // 單發子彈命中目標-西瓜
												enemy_ai = colGO.GetComponent(typeof(AI_Base)) as AI_Base;
												if(enemy_ai!=null && enemy_ai.getCanEffect()){
													hp.getBodyScript().setEatObject("watermelon_R","watermelon_R");
													showTime=Mathf.Lerp(effectMinTime,effectTime,Mathf.Abs(radius - distance)/radius);
													enemy_ai.setEat(showTime);
													mission_eatwatermelon_num ++;
												}
											}
										}
									}else if(boomKind == BOOMKIND.TNTBox){
										if(UnityEngine.Debug.isDebugBuild)
											Debug.LogWarning(" ** Boom_Remover - BOOMKIND.TNTBox ");
										// TNTBox counts every resolved target into combonum
										// whatever the damage outcome; its damage uses
										// HurtKind.TNTBomb.
										combonum++;//combo
										
										if(hp.hp > 0 && hp.applyDamage(damageIn,true,HurtKind.TNTBomb,power,radius,transform.position,false) == true){ //原有一般爆炸功能
											enemy_kill_num ++;
										}
									}else if(boomKind == BOOMKIND.MetalPail){
										if(UnityEngine.Debug.isDebugBuild)
											Debug.LogWarning(" ** Boom_Remover - BOOMKIND.MetalPail ");
										// MetalPail counts every resolved target and deals OilBomb
										// damage. On a result other than true it sets the target
										// burning the same way Flame does.
										combometalpailnum++;
										if(hp.hp > 0){
											if(hp.applyDamage(damageIn,true,HurtKind.OilBomb,power,radius,transform.position,false) == true){ //原有一般爆炸功能
												enemy_kill_num ++;
											}else if(wm!=null){
												enemy_ai = colGO.GetComponent(typeof(AI_Base)) as AI_Base;
												if(enemy_ai!=null && enemy_ai.getCanEffect()){
													effect = wm.getParticleGO("Effect_Flame"); // 火特效
													if(effect != null){
														showTime=Mathf.Lerp(effectMinTime,effectTime,Mathf.Abs(radius - distance)/radius);
														
														ceScript = colGO.GetComponent<ControlEffect>();
														if(ceScript == null){
															ceScript = colGO.AddComponent<ControlEffect>();
														}
														ceScript.playEffect(EFFECT_SHOW_KIND.Flame,effect,colGO.transform,hp,enemy_ai,showTime,damageIn,bombBossDamage);
													}
													
													mission_flame_num ++;
												}
											}
										}
									}else{
										// Default branch for the kinds not handled above: bosses
										// take the damageReduction multiplier unless the kind is
										// BigBomb.
										if(hp.isBoss){
											if(UnityEngine.Debug.isDebugBuild)
												Debug.Log("** damageReduction : " + damageReduction + ", damages  : " + damageIn);
											damageIn *= 
												(boomKind	== BOOMKIND.BigBomb)?1:
													damageReduction;
											
											if(UnityEngine.Debug.isDebugBuild)
												Debug.Log("** bombEnemyDamage : " + bombEnemyDamage + ", damages  : " + damageIn);
										}

										// Living RangeTarget objects not flagged unDamage are
										// passed to gcb.updateHurtNum with the damage truncated to
										// int, before the damage is applied.
										if(gcb != null && ls_layer == LayerMask.NameToLayer("RangeTarget") && hp.getHP() > 0 && !hp.unDamage)
										{
											gcb.updateHurtNum(colGO,(int)damageIn, colGO.transform.position);
										}

										// MGL blasts use HurtKind.MGL and all other kinds use
										// GrenadeBomb; kills are counted only for Normal.
										if(hp.applyDamage(
											damageIn,true,
											(boomKind == BOOMKIND.MGL)?HurtKind.MGL: HurtKind.GrenadeBomb,
											power,
											radius,
											transform.position,
											false) == true && 
										   boomKind == BOOMKIND.Normal){
											enemy_kill_num ++;

											// The grenade mission counts only Normal kills of
											// targets that are not animals, civilians or cars, and
											// only when isGrenade is set and whoHas is 1.
											if(!col.transform.root.name.Contains("animal") && !hp.isCivilian 
											   && isGrenade && whoHas == 1 && !hp.isCar)
												mission_grenade_num ++;
										}
									}
								}
							}

						}
					}else if(col.transform.root!=null){
						// Colliders on other layers are resolved through the ModelHP on their root
						// object, with distance measured from the root's position. The branches
						// below mirror the Enemy path but act on prootGO.
						prootGO = col.transform.root.gameObject;
						hp = (ModelHP)prootGO.GetComponent(typeof(ModelHP));
						if(hp != null){
							if(hp.isCivilian && (boomKind == BOOMKIND.BigBomb || boomKind == BOOMKIND.NormalBigBomb)){ // 偵測到平民碰到炸彈
								continue;
							}

							if(!hp.getIsHit()){
								distance=Vector3.Distance(transform.position, (prootGO.transform.position)) - 1.8f;
								if(boomKind == BOOMKIND.BigBomb){
									if(hp.isBoss){
										damageIn = bombBossDamage;
									}else{
										damageIn = bombEnemyDamage;
									}
								}else{
									if(hp.isBoss){
										damageIn = Mathf.Lerp(bombDamageMin,bombBossDamage,Mathf.Abs(radius - distance)/radius);
									}else{
										damageIn = Mathf.Lerp(bombDamageMin,bombEnemyDamage,Mathf.Abs(radius - distance)/radius);
									}
								}
								
								if(UnityEngine.Debug.isDebugBuild)
									Debug.Log(" ****Enemy - root name:" + col.name + " , damages : " + damageIn + " , radius :" + radius 
									          + " , distance:" + distance);
								if(boomKind == BOOMKIND.Flash){
									
									if(hp.hp<=0){
										continue;
									}
									enemy_ai = prootGO.GetComponent(typeof(AI_Base)) as AI_Base;
									if(enemy_ai!=null && enemy_ai.getCanEffect()){
										if(!prootGO.name.Contains("animal") && !hp.isCivilian && !enemy_ai.isFlashed && hp.isCanByFlash) /* 不包含平民與動物 */
											combomissionnum ++;
										enemy_ai.setFlashTime(damageIn);
									}
									
								}else if(boomKind == BOOMKIND.Flame){
									if(hp.hp > 0){
										if(hp.applyDamage(damageIn,true,HurtKind.MGL,power,radius,transform.position,false) == true){
											enemy_kill_num ++;
										}else{ // 單發子彈命中目標-火焰特效
											if(wm!=null){
												enemy_ai = prootGO.GetComponent(typeof(AI_Base)) as AI_Base;
												if(enemy_ai!=null && enemy_ai.getCanEffect()){
													effect = wm.getParticleGO("Effect_Flame");
													if(effect != null){ // 火特效
														showTime=Mathf.Lerp(effectMinTime,effectTime,Mathf.Abs(radius - distance)/radius);
														
														ceScript = prootGO.GetComponent<ControlEffect>();
														if(ceScript == null){
															ceScript = prootGO.AddComponent<ControlEffect>();
														}
														ceScript.playEffect(EFFECT_SHOW_KIND.Flame,effect,prootGO.transform,hp,enemy_ai,showTime,damageIn,bombBossDamage);
													}
													
													mission_flame_num ++;
												}
											}
										}
									}
								}else if(boomKind == BOOMKIND.Lightning){
									if(hp.hp > 0){
										if(hp.applyDamage(damageIn,true,HurtKind.MGL,power,radius,transform.position,false) == true){
											enemy_kill_num ++;
										}
										if(wm!=null){
											enemy_ai = prootGO.GetComponent(typeof(AI_Base)) as AI_Base;
											if(enemy_ai!=null && enemy_ai.getCanEffect()){
												effect = wm.getParticleGO("Tag_Lightning"); // 電柱
												effect_kind = wm.getParticleEffectKind("Tag_Lightning");
												showTime=Mathf.Lerp(effectMinTime,effectTime,Mathf.Abs(radius - distance)/radius);
												if(effect != null){
													bombGO = EffectAmountManager.addObject((int)(effect_kind),effect,
	                                                     transform.position, Quaternion.identity);
													bombGO.GetComponent<Lightning>().init();
													
													bombGO.transform.position = transform.position;
													lightingScript = bombGO.GetComponent<Lightning>();
													lightingScript.setData(showTime,damageIn,bombBossDamage);
													// In this path the lightning pillar is aimed at the
													// target's head transform.
													lightingScript.setTarget ((hp != null)? hp.getHeadTransform() : prootGO.transform, false);
												}

												if(hp.hp > 0){
													enemy_ai.setLightning(0.25f,showTime);
													mission_lightning_num ++;

													effect = wm.getParticleGO("Effect_Lightning"); // 點爆特效
													if(effect != null){
														ceScript = prootGO.GetComponent<ControlEffect>();
														if(ceScript == null){
															ceScript = prootGO.AddComponent<ControlEffect>();
														}
														ceScript.playEffect(EFFECT_SHOW_KIND.Lightning,effect,prootGO.transform,hp,enemy_ai,showTime,damageIn,bombBossDamage);
													}
												}
											}
										}
									}
								}else if(boomKind == BOOMKIND.Freeze){
									if(hp.hp > 0){
										if(hp.applyDamage(damageIn,true,HurtKind.MGL,power,radius,transform.position,false) == true){
											enemy_kill_num ++;
										}else{
											if(wm!=null){
												enemy_ai = prootGO.GetComponent(typeof(AI_Base)) as AI_Base;
												if(enemy_ai!=null && enemy_ai.getCanEffect()){
													effect = wm.getParticleGO("Effect_Freeze");
													if(effect != null){
														showTime=Mathf.Lerp(effectMinTime,effectTime,Mathf.Abs(radius - distance)/radius);
														ceScript = prootGO.GetComponent<ControlEffect>();
														if(ceScript == null){
															ceScript = prootGO.AddComponent<ControlEffect>();
														}
														ceScript.playEffect(EFFECT_SHOW_KIND.Freeze,effect,prootGO.transform,hp,enemy_ai,showTime,damageIn,bombBossDamage);
													}
													
													mission_freeze_num ++;
												}
											}
										}
									}
								}else if(boomKind == BOOMKIND.Watermelon){
									if(hp.hp > 0){
										if(hp.applyDamage(damageIn,true,HurtKind.MGL,power,radius,transform.position,false) == true){
											enemy_kill_num ++;
										}else{ // 單發子彈命中目標-西瓜
											enemy_ai = prootGO.GetComponent(typeof(AI_Base)) as AI_Base;
											if(enemy_ai!=null && enemy_ai.getCanEffect()){
												hp.getBodyScript().setEatObject("watermelon_R","watermelon_R");
												showTime=Mathf.Lerp(effectMinTime,effectTime,Mathf.Abs(radius - distance)/radius);
												enemy_ai.setEat(showTime);
												mission_eatwatermelon_num ++;
											}
										}
									}
								}else if(boomKind == BOOMKIND.TNTBox){
									if(UnityEngine.Debug.isDebugBuild)
										Debug.LogWarning(" ** Boom_Remover - BOOMKIND.TNTBox ");
									combonum++;//combo

									if(hp.hp > 0 && hp.applyDamage(damageIn,true,HurtKind.TNTBomb,power,radius,transform.position,false) == true){ //原有一般爆炸功能
										enemy_kill_num ++;
									}
								}else if(boomKind == BOOMKIND.MetalPail){
									if(UnityEngine.Debug.isDebugBuild)
										Debug.LogWarning(" ** Boom_Remover - BOOMKIND.MetalPail ");
									combometalpailnum++;
									if(hp.hp > 0){
										if(hp.applyDamage(damageIn,true,HurtKind.OilBomb,power,radius,transform.position,false) == true){ //原有一般爆炸功能
											enemy_kill_num ++;
										}else if(wm!=null){
											enemy_ai = prootGO.GetComponent(typeof(AI_Base)) as AI_Base;
											if(enemy_ai!=null && enemy_ai.getCanEffect()){
												effect = wm.getParticleGO("Effect_Flame"); // 火特效
												if(effect != null){
													showTime=Mathf.Lerp(effectMinTime,effectTime,Mathf.Abs(radius - distance)/radius);
													
													ceScript = prootGO.GetComponent<ControlEffect>();
													if(ceScript == null){
														ceScript = prootGO.AddComponent<ControlEffect>();
													}
													ceScript.playEffect(EFFECT_SHOW_KIND.Flame,effect,prootGO.transform,hp,enemy_ai,showTime,damageIn,bombBossDamage);
												}
												
												mission_flame_num ++;
											}
										}
									}
								}else{
									if(hp.isBoss){
										// In this path the boss multiplier applies to every
										// default-branch kind, BigBomb included.
										damageIn *= damageReduction;
										
										if(UnityEngine.Debug.isDebugBuild)
												Debug.Log("** bombEnemyDamage : " + bombEnemyDamage + ", damages  : " + damageIn);
									}

									if(hp.applyDamage(
										damageIn,true,
										(boomKind == BOOMKIND.MGL)?HurtKind.MGL: HurtKind.GrenadeBomb,
										power,
										radius,
										transform.position,
										false) == true && 
									   boomKind == BOOMKIND.Normal){
										enemy_kill_num ++;
										
										if(!prootGO.name.Contains("animal") && !hp.isCivilian 
										   && isGrenade && whoHas == 1 && !hp.isCar)
											mission_grenade_num ++;
									}
								}
							}
						}
					}

				}
				// Weapon-layer objects take damage only when their root has no ModelHP. In that
				// case the RemoverBase on the collider object, if any, receives damageIn.
				if(ls_layer == LayerMask.NameToLayer("StageWeapon") || 
				   ls_layer == LayerMask.NameToLayer("PlayerWeapon")){ // Attatch others Script
					if(boomKind == BOOMKIND.Flash){

					}else{
						if(boomKind == BOOMKIND.BigBomb){
							damageIn = bombEnemyDamage;
						}else{
							// Same falloff as for enemies, by this object's distance.
							distance=Vector3.Distance(transform.position, (colGO.transform.position)) - 1.8f;
							damageIn = Mathf.Lerp(bombDamageMin,bombEnemyDamage,Mathf.Abs(radius - distance)/radius);
						}

						if(col.transform.root!=null){
							prootGO = col.transform.root.gameObject;
							hp = (ModelHP)prootGO.GetComponent(typeof(ModelHP));
						}

						if(hp == null){
							RemoverBase removerScript = (RemoverBase)colGO.GetComponent(typeof(RemoverBase));
							if(removerScript != null)
								removerScript.applyDamage(damageIn);
						}
					}
				}else if(ls_layer == LayerMask.NameToLayer("Item") ){
					// Flash leaves items untouched; other kinds report each ItemHandler hit to
					// gcb.
					if(boomKind == BOOMKIND.Flash){


					}else{
						ItemHandler ih = null;
						ih = (ItemHandler)colGO.GetComponent(typeof(ItemHandler));
						if(ih != null && gcb!=null){
							gcb.hitItem(ih.setHit(),ih.gameObject,ih.GetMoney());
							// is_sound makes sure only the first item hit in a blast plays its
							// sound.
							if(!is_sound){
								is_sound=true;
								AudioDynamicObject ado = (AudioDynamicObject)colGO.GetComponent("AudioDynamicObject");
								if(ado!=null)
									ado.PlaySound();
							}
						}
					}
				}
				
				// attach others rigidbody away
				if(boomKind != BOOMKIND.Flash ){
					// Every kind except Flash pushes the rigidbody on the resolved object away
					// from the centre, using force power, the blast radius and an upward modifier
					// of 3.
					rb = null;
					rb=colGO.GetComponent<Rigidbody>();
					if(rb != null){
						rb.AddExplosionForce(power, transform.position, radius, 3.0f);
					}
				}
			}

			// Each counter is reported once per blast and only when positive. The TNT and
			// MetalPail combo is the exception and is always sent for those kinds, through the
			// game control that a positive bombDamage fetched.
			if(CanHitEnemy){
				if(enemy_kill_num > 0){// 連打MISSION COMBO KILL
					ConstInstance.updateBombComboKill (enemy_kill_num);
				}
				if(mission_grenade_num > 0){
					ConstInstance.setMissionGrenadeNum(mission_grenade_num);
				}
				if(mission_flame_num > 0){
					ConstInstance.setMissionFlameGrenadeNum(mission_flame_num);
				}
				if(mission_lightning_num > 0){
					ConstInstance.setMissionLightningGrenadeNum(mission_lightning_num);
				}
				if(mission_freeze_num > 0){
					ConstInstance.setMissionFreezeGrenadeNum(mission_freeze_num);
				}
				if(mission_eatwatermelon_num > 0){
					ConstInstance.setMissionEatWatermelonGrenadeNum(mission_eatwatermelon_num);
				}
				if(gcb != null && (boomKind == BOOMKIND.TNTBox || boomKind == BOOMKIND.MetalPail)){
					if(boomKind == BOOMKIND.TNTBox)
						gcb.updateTNTComboKill (combonum);
					else
						gcb.updateTNTComboKill (combometalpailnum);
				}
			}
		}
		// Runs whether or not anything was hit; the object stays alive for removeTime more
		// seconds.
		Destroy(transform.gameObject,removeTime);
	}

	/// <summary>
	/// The blast fires on the component's first Update, so setters called right after the object is
	/// created still apply.
	/// </summary>
	public virtual void Update () {
		if(!isRun){
			isRun=true;
			Boom();
		}

	}

	public virtual void Main(){

	}
}
