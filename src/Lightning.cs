/*
 * Animates a jagged lightning bolt and chains its damage to one more enemy. The emitter's
 * particles are emitted once in Start and repositioned every frame along a noisy line from this
 * object to the current target, while an NGUI TweenPosition moves the bolt's head. setTarget aims
 * the bolt. When the target has a ModelHP, it also searches nearby visible enemies to stun, damage
 * and queue as nextTarget. setTweenOkTarget then moves on to that queued target or hides the bolt.
 * init must run before setTarget to show the bolt, and Update hides it again once twice the
 * duration has passed.
 */
using System;
using UnityEngine;

[Serializable]
public class Lightning : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Point where the particle line ends; when null, Update uses targetPosition instead.
    /// </summary>
    public UnityEngine.Transform target;
    private UnityEngine.Vector3 targetPosition;
    public UnityEngine.Transform nextTarget;
    /// <summary>
    /// Number of particles, and so the number of segments along the bolt.
    /// </summary>
    public int zigs;
    public float speed;
    public float scale;
    /// <summary>
    /// Search radius around the target for the next enemy in the chain.
    /// </summary>
    public float radius;
    public UnityEngine.LayerMask layerMask;
    public float damage;
    public float bossDamage;
    public float effectTime;
    public Perlin noise;
    /// <summary>
    /// Step between particles as a fraction of the bolt length, set in Start from zigs.
    /// </summary>
    public float oneOverZigs;
    private UnityEngine.Particle[] particles;
    public TweenPosition tweenP;
    public bool isTest;
    private float lifeTime;
    private float lifeTimeCnt;
    public float duration;
    public float halfDuration;
    private bool isShow;
    private UnityEngine.ParticleRenderer particleRenderer;
    /// <summary>
    /// Off-screen position where the bolt and its particles wait while hidden.
    /// </summary>
    private UnityEngine.Vector3 hidePosition;
    /// <summary>
    /// Position the bolt jumps to each time init shows it.
    /// </summary>
    public UnityEngine.Vector3 startPosition;

    public Lightning()
    {
        this.zigs = 100;
        this.speed = 1f;
        this.scale = 1f;
        this.radius = 1f;
        this.damage = 2f;
        this.bossDamage = 2f;
        this.effectTime = 2f;
        this.hidePosition = new UnityEngine.Vector3(0f, 0f, 50f);
        this.startPosition = new UnityEngine.Vector3(0f, 0f, 27f);
    }

    /// <summary>
    /// Orders colliders nearest-first by squared distance to target, which keeps the same order as
    /// true distances without taking a square root.
    /// </summary>
    public virtual float DistanceSort(UnityEngine.Collider a, UnityEngine.Collider b)
    {
        float sqrMagnitude = (this.target.position - a.transform.position).sqrMagnitude;
        float sqrMagnitude2 = (this.target.position - b.transform.position).sqrMagnitude;
        return sqrMagnitude.CompareTo(sqrMagnitude2);
    }

    public virtual void Awake()
    {
        // The bolt stays visible for two tween durations before Update hides it.
        this.lifeTime = this.duration + this.duration;
        this.lifeTimeCnt = 0f;
        this.particleRenderer = base.gameObject.GetComponent<UnityEngine.ParticleRenderer>();
        this.particleRenderer.enabled = false;
        this.transform.position = this.hidePosition;
    }

    public virtual void Start()
    {
        // Emission is switched off after one burst of zigs particles, so the bolt reuses the same
        // fixed set of particles every frame.
        this.oneOverZigs = 1f / (float)this.zigs;
        this.GetComponent<UnityEngine.ParticleEmitter>().emit = false;
        this.GetComponent<UnityEngine.ParticleEmitter>().Emit(this.zigs);
        this.particles = this.GetComponent<UnityEngine.ParticleEmitter>().particles;
        this.targetPosition = this.hidePosition;
    }

    public virtual void Update()
    {
        // Setting isTest in the inspector replays the bolt against the current target once.
        if (this.isTest)
        {
            this.isTest = false;
            this.init();
            this.setTarget(this.target);
        }
        if (!this.isShow)
        {
            return;
        }
        if (this.noise == null)
        {
            this.noise = new Perlin();
        }
        // Each axis advances through the noise at its own rate, so the three offset components do
        // not move together.
        float noiseX = UnityEngine.Time.time * this.speed * 0.1365143f;
        float noiseY = UnityEngine.Time.time * this.speed * 1.21688f;
        float noiseZ = UnityEngine.Time.time * this.speed * 2.5564f;
        for (int i = 0; i < this.particles.Length; i++)
        {
            // Particle i sits at fraction i/zigs of the way to the target; with 100 zigs, particle
            // 50 is halfway.
            UnityEngine.Vector3 position = UnityEngine.Vector3.Lerp(this.transform.position, (!(this.target != null)) ? this.targetPosition : this.target.position, this.oneOverZigs * (float)i);
            UnityEngine.Vector3 offset = new UnityEngine.Vector3(this.noise.Noise(noiseX + position.x, noiseX + position.y, noiseX + position.z), this.noise.Noise(noiseY + position.x, noiseY + position.y, noiseY + position.z), this.noise.Noise(noiseZ + position.x, noiseZ + position.y, noiseZ + position.z));
            // The offset grows with i/zigs, so the bolt stays tight at its source and wanders most
            // at the far end; particle 50 of 100 gets half of scale.
            position += offset * this.scale * ((float)i * this.oneOverZigs);
            this.particles[i].position = position;
            this.particles[i].color = UnityEngine.Color.white;
            this.particles[i].energy = 1f;
        }
        // Assigning the array back is what applies the new positions to the emitter.
        this.GetComponent<UnityEngine.ParticleEmitter>().particles = this.particles;
        this.lifeTimeCnt += UnityEngine.Time.deltaTime;
        if (this.lifeTimeCnt > this.lifeTime)
        {
            this.showClose();
        }
    }

    /// <summary>
    /// Shows the bolt at startPosition with a fresh lifetime, and parks the existing particles
    /// off-screen so the previous shape does not flash.
    /// </summary>
    public virtual void init()
    {
        this.lifeTimeCnt = 0f;
        this.isShow = true;
        this.transform.position = this.startPosition;
        this.particleRenderer.enabled = true;
        if (this.particles != null)
        {
            for (int i = 0; i < this.particles.Length; i++)
            {
                this.particles[i].position = this.hidePosition;
            }
            this.GetComponent<UnityEngine.ParticleEmitter>().particles = this.particles;
        }
    }

    public virtual void showClose()
    {
        this.isShow = false;
        this.particleRenderer.enabled = false;
    }

    public virtual void setTarget(UnityEngine.Transform _target)
    {
        this.setTarget(_target, true);
    }

    /// <summary>
    /// When is_next_target is false, the bolt only travels to the target and no further enemy is
    /// searched. The target's ModelHP is looked up on its root when the target has a parent.
    /// </summary>
    public virtual void setTarget(UnityEngine.Transform _target, bool is_next_target)
    {
        bool lastPass = true;
        this.target = _target;
        this.targetPosition = this.target.position;
        UnityEngine.GameObject targetObject = (!(this.target.parent != null)) ? _target.gameObject : this.target.root.gameObject;
        ModelHP targetHP = targetObject.GetComponent<ModelHP>();
        // A target without a ModelHP is not treated as an enemy, so the bolt just flies there for
        // the full duration.
        if (targetHP == null)
        {
            this.setTweenPosition(this.transform.position, _target.position, this.duration);
            return;
        }
        AI_Base enemyAI = null;
        bool foundNext = false;
        if (is_next_target)
        {
            int index = 0;
            UnityEngine.Collider[] colliders = UnityEngine.Physics.OverlapSphere(this.target.position, this.radius, this.layerMask.value);
            // Colliders are sorted nearest-first so the closest eligible enemy is chosen.
            Array.Sort(colliders, (a, b) => (int)this.DistanceSort(a, b));
            if (colliders != null)
            {
                bool secondPass = false;
                for (index = 0; index < colliders.Length; index++)
                {
                    UnityEngine.Collider collider = colliders[index];
                    UnityEngine.GameObject hitObject = collider.gameObject;
                    int layer = hitObject.layer;
                    if (hitObject.transform.parent != null)
                    {
                        hitObject = hitObject.transform.root.gameObject;
                    }
                    // The layer is read from the collider's own object before switching to its
                    // root, which carries ModelHP and AI_Base.
                    if (layer == UnityEngine.LayerMask.NameToLayer("Enemy"))
                    {
                        ModelHP enemyHP = (ModelHP)hitObject.GetComponent(typeof(ModelHP));
                        if (enemyHP)
                        {
                            ModelBodyAnimator bodyScript = enemyHP.getBodyScript();
                            bool onScreen = true;
                            if (bodyScript && bodyScript.modelObj != null && bodyScript.modelObj.Length > 0)
                            {
                                UnityEngine.Renderer bodyRenderer = bodyScript.modelObj[0].bodyRender.GetComponent<UnityEngine.Renderer>();
                                // Enemies whose first body renderer is off-screen are skipped.
                                onScreen = !bodyRenderer || bodyRenderer.isVisible;
                            }
                            // The current target is never picked as its own next target.
                            if (onScreen && enemyHP != targetHP)
                            {
                                enemyAI = hitObject.GetComponent(typeof(AI_Base)) as AI_Base;
                                if (enemyAI)
                                {
                                    // The first pass accepts only enemies not already under
                                    // lightning; on the second pass, already struck enemies are
                                    // allowed too.
                                    if (!enemyAI.isLightning || secondPass == lastPass)
                                    {
                                        bool canEffect = enemyAI.checkCanEffect();
                                        // An enemy that passes either check becomes the next
                                        // target, but only one whose getCanEffect is true is
                                        // stunned and given the lightning effect with damage.
                                        if (enemyAI.getCanEffect() || canEffect)
                                        {
                                            if (enemyAI.getCanEffect())
                                            {
                                                enemyAI.setLightning(0.25f, this.effectTime);
                                                WeaponsManager weaponMgrScript = ConstInstance.gameControl.getInputControl().weaponMgrScript;
                                                UnityEngine.GameObject particleGO = weaponMgrScript.getParticleGO("Effect_Lightning");
                                                if (particleGO != null)
                                                {
                                                    ControlEffect controlEffect = hitObject.GetComponent<ControlEffect>();
                                                    if (controlEffect == null)
                                                    {
                                                        controlEffect = hitObject.AddComponent<ControlEffect>();
                                                    }
                                                    controlEffect.playEffect(EFFECT_SHOW_KIND.Lightning, particleGO, hitObject.transform, enemyHP, enemyAI, this.effectTime, this.damage, this.bossDamage);
                                                }
                                            }
                                            this.setNextTarget(enemyHP.getHeadTransform());
                                            foundNext = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // When the first pass reaches the last collider without a choice, the scan
                    // starts again from the first collider as the second pass.
                    if (!secondPass && index + 1 >= colliders.Length)
                    {
                        secondPass = true;
                        index = -1;
                    }
                }
            }
        }
        // A chained bolt covers the first leg in halfDuration; an unchained one takes the full
        // duration.
        if (foundNext)
        {
            this.setTweenPosition(this.transform.position, _target.position, this.halfDuration);
        }
        else
        {
            this.setTweenPosition(this.transform.position, _target.position, this.duration);
        }
    }

    /// <summary>
    /// Only records the next hop; the bolt does not move there until setTweenOkTarget.
    /// </summary>
    public virtual void setNextTarget(UnityEngine.Transform _target)
    {
        this.nextTarget = _target;
        this.targetPosition = this.nextTarget.position;
    }

    /// <summary>
    /// Sets the stun time, damage and boss damage passed to the effect on enemies struck by later
    /// setTarget calls.
    /// </summary>
    public virtual void setData(float effect_time, float _damage, float boss_damage)
    {
        this.damage = _damage;
        this.effectTime = effect_time;
        this.bossDamage = boss_damage;
    }

    public virtual void setTweenPosition(UnityEngine.Vector3 _from, UnityEngine.Vector3 _to, float _duration)
    {
        if (this.tweenP != null)
        {
            this.tweenP.from = _from;
            this.tweenP.to = _to;
            this.tweenP.duration = _duration;
            this.tweenP.ResetToBeginning();
            this.tweenP.Play();
        }
    }

    /// <summary>
    /// Keeps the tween's current duration.
    /// </summary>
    public virtual void setTweenPosition(UnityEngine.Vector3 _from, UnityEngine.Vector3 _to)
    {
        if (this.tweenP != null)
        {
            this.tweenP.from = _from;
            this.tweenP.to = _to;
            this.tweenP.ResetToBeginning();
            this.tweenP.Play();
        }
    }

    /// <summary>
    /// Moves the bolt on to the queued next target over a full duration and clears the queue, or
    /// hides the bolt when nothing is queued.
    /// </summary>
    public virtual void setTweenOkTarget()
    {
        if (this.nextTarget != null)
        {
            this.target = this.nextTarget;
            this.setTweenPosition(this.transform.position, this.target.position, this.duration);
            this.nextTarget = null;
        }
        else
        {
            this.showClose();
        }
    }

    public virtual void Main()
    {
    }
}
