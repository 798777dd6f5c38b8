using System;

using UnityEngine;

[Serializable]
public class Lightning : MonoBehaviour
{
	//參考節點===============================================================	
	public Transform target;
	private Vector3 targetPosition;
	public Transform nextTarget;
    public int zigs = 100;
    public float speed = 1f;
    public float scale = 1f;
	public float radius = 1f;
	public LayerMask layerMask;
	
	public float damage = 2f;
	public float bossDamage = 2f;	
	public float effectTime = 2f;
    public Perlin noise;
    public float oneOverZigs;

    private Particle[] particles;
	
	public TweenPosition tweenP;
	public bool isTest = false;
	
	private float lifeTime;
	private float lifeTimeCnt;
	
	public float duration;
	public float halfDuration;
	private bool isShow;
	private ParticleRenderer particleRenderer;
	
	private Vector3 hidePosition = new Vector3(0,0,50);
	public Vector3 startPosition = new Vector3(0,0,27);
   	
	/// <summary>
	/// Orders colliders by squared distance from target, so the nearest comes first.
	/// </summary>
	public float DistanceSort(Collider a, Collider b) {
       float aDist = (target.position - a.transform.position).sqrMagnitude;
       float bDist = (target.position - b.transform.position).sqrMagnitude;
       return aDist.CompareTo(bDist);
    }
	
	public void Awake ()
	{
		// The bolt stays visible for twice duration, e.g. duration 0.5 gives 1 second.
		lifeTime = duration + duration;
		lifeTimeCnt = 0;
		
		particleRenderer = (ParticleRenderer)gameObject.GetComponent(typeof(ParticleRenderer));
		particleRenderer.enabled = false;
		transform.position = hidePosition;
	}
	
	public void Start ()
	{
		// Step between particles along the bolt, e.g. 100 zigs gives 0.01.
		oneOverZigs = 1.0f / zigs;
        particleEmitter.emit = false;
        // Emits the particles once and keeps the array; Update repositions them every frame.
        particleEmitter.Emit(zigs);
        particles = particleEmitter.particles;
		
		targetPosition = hidePosition;
	}

    public void Update (){
		
		if(isTest){
			isTest = false;
			init();
			setTarget(target);
		}
		if(isShow == false)
			return;
		
		if(noise == null)
			noise = new Perlin();
		float timex = Time.time*speed*0.1365143f;
        float timey = Time.time*speed*1.21688f;
        float timez = Time.time*speed*2.5564f;
        // Particle i sits at fraction i/zigs of the way to the target, so the last one stops one
        // step short.
        for (int i=0; i<particles.Length; i++)
        {
            Vector3 position = Vector3.Lerp(transform.position,target != null ? target.position : targetPosition, oneOverZigs*i);
            Vector3 offset = new Vector3(noise.Noise(timex + position.x,timex + position.y,timex + position.z),
                                    noise.Noise(timey + position.x,timey + position.y,timey + position.z),
                                    noise.Noise(timez + position.x,timez + position.y,timez + position.z));
            // Noise is scaled by the same fraction, so the bolt is pinned at its origin and sways
            // more toward the end.
            position += (offset * scale * (i * oneOverZigs));
            particles[i].position =  position;
            particles[i].color = Color.white;
            particles[i].energy = 1f;
        }
        particleEmitter.particles = particles;
		
		lifeTimeCnt+= Time.deltaTime;
		if(lifeTimeCnt > lifeTime)
			showClose();
    }
	
	virtual public void init()
	{
		lifeTimeCnt = 0;
		isShow = true;
		
		transform.position = startPosition;
		
		particleRenderer.enabled = true;
		// particles is only filled by Start, so init before Start skips the reset.
		if(particles != null){
			for (int i=0; i<particles.Length; i++)
	        {
	            particles[i].position =  hidePosition;
	        }
        	particleEmitter.particles = particles;
		}
	}
	
	virtual public void showClose()
	{
		isShow = false;
		particleRenderer.enabled = false;
	}
	
	virtual public void setTarget(Transform _target){
		setTarget(_target, true);		
	}
	
	virtual public void setTarget(Transform _target, bool is_next_target)
	{
		bool is_hurt = true;
	
		target = _target;
		// Holds the target's position so the bolt still has an end point if target is destroyed.
		targetPosition = target.position;
	
		// ModelHP is looked up on the root object, the same way as for each nearby collider below.
		GameObject target_go =(target.parent != null) ? target.root.gameObject : target.gameObject;		
		ModelHP mHP = target_go.GetComponent<ModelHP>();
	
		if (mHP == null)
			setTweenPosition(transform.position, _target.position, duration);
		else{
			AI_Base ai_script = null;
			bool is_set_next_target = false;
			
			
			// 如果是true才會使用下一個target
			if(is_next_target){
				int num = 0;
				
				Collider[] colliderList = Physics.OverlapSphere(target.position, radius, layerMask);
				// The int cast truncates the float comparison, and the values are squared
				// distances, so close pairs can compare as equal and keep no fixed order.
				Array.Sort(colliderList, (a, b) => (int)DistanceSort(a, b));

				// The sort already indexes colliderList, so this check runs only after it.
				if (colliderList != null)
				{
					bool isCheckVisuble = false;
					
					num = 0;
					for (;num < colliderList.Length;num++) {
						Collider collider = colliderList[num];
		                GameObject otherObj = collider.gameObject;
						
						int layer_num = otherObj.layer;
						string tag_name = otherObj.tag;

						if(otherObj.transform.parent != null){
							otherObj = otherObj.transform.root.gameObject;
						}
						
						// Only colliders on the Enemy layer can receive the chain.
						if(layer_num == LayerMask.NameToLayer("Enemy")){
							ModelHP otherMHP = (ModelHP)otherObj.GetComponent(typeof(ModelHP));
						
							if(otherMHP)
							{
								ModelBodyAnimator bodyAnimator = otherMHP.getBodyScript();
								if(bodyAnimator && bodyAnimator.modelObj != null && bodyAnimator.modelObj.Length > 0)
								{
									Renderer render = bodyAnimator.modelObj[0].bodyRender.renderer;
									// Enemies whose first body renderer is not visible on screen
									// are skipped.
									if(render && render.isVisible == false)
										continue;
								}
							
								// The primary target is never chosen as its own next hop.
								if(otherMHP != mHP)
								{
									ai_script = otherObj.GetComponent(typeof(AI_Base)) as AI_Base;
						
									if(ai_script)
									{
										// The first pass skips enemies already under lightning;
										// the second pass, with isCheckVisuble true, accepts them.
										if(ai_script.isLightning == false || isCheckVisuble == is_hurt)
										{
											bool is_check_can_effect = ai_script.checkCanEffect();
										
											if(ai_script.getCanEffect() || is_check_can_effect)
											{
												// An enemy can become the next hop without taking
												// the effect when only checkCanEffect reports true.
												if(ai_script.getCanEffect())
												{
													ai_script.setLightning(0.25f, effectTime);
													
													WeaponsManager weaponMgt = ConstInstance.gameControl.getInputControl().weaponMgrScript;
													GameObject effect_go = weaponMgt.getParticleGO("Effect_Lightning");
													
													if (effect_go != null){
														
														ControlEffect effectScript = otherObj.GetComponent<ControlEffect>();
														if(effectScript == null)
															effectScript = otherObj.AddComponent<ControlEffect>();											
														effectScript.playEffect(EFFECT_SHOW_KIND.Lightning, effect_go, otherObj.transform, otherMHP, ai_script, effectTime, damage, bossDamage);					
														
													}
												}
											
												setNextTarget(otherMHP.getHeadTransform());
												is_set_next_target = true;
												break;
											}
										}
									}									
								}
							}
							
						}
						
						// On the last collider of the first pass the scan restarts at 0, because
						// the loop's num++ runs after this reset. Left as it is, the restart would
						// begin from index 1.
						if(isCheckVisuble == false && num + 1 >= colliderList.Length)
						{
							isCheckVisuble = true;
							num = 0;							
						}
					}
				}
			}
			
			// With a next hop the first leg takes halfDuration, leaving time for the second leg.
			if(is_set_next_target)
				setTweenPosition(transform.position, _target.position, halfDuration);
			else			
				setTweenPosition(transform.position, _target.position, duration);
		}
	}	
	
	virtual public void setNextTarget(Transform _target) {
		nextTarget = _target;
		targetPosition = nextTarget.position;
	}
	
	virtual public void setDate(float effect_time, float _damage, float boss_damage)
	{
		damage 		= _damage;
		effectTime 	= effect_time;
		bossDamage 	= boss_damage;
	}
	
	virtual public void setTweenPosition(Vector3 _from, Vector3 _to, float _duration)
	{
		if(tweenP)
		{
			tweenP.from = _from;
			tweenP.to 	= _to;
			tweenP.duration = _duration;
			tweenP.ResetToBeginning();
			tweenP.Play();
		}
	}
	
	/// <summary>
	/// Keeps the tween's current duration.
	/// </summary>
	virtual public void setTweenPosition(Vector3 _from, Vector3 _to)
	{
		if(tweenP)
		{
			tweenP.from = _from;
			tweenP.to 	= _to;
			tweenP.ResetToBeginning();
			tweenP.Play();
		}
	}
	
	
	/// <summary>
	/// Moves to the stored next hop once, then clears it, so the following call closes the bolt.
	/// </summary>
	virtual public void setTweenOkTarget()
	{
		if(nextTarget)
		{
			target = nextTarget;
			setTweenPosition(transform.position, target.position, duration);
			nextTarget = null;
		}
		else
			showClose();
	}
	
    public void Main (){}
	

}
