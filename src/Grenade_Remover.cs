/*
 * Drives a thrown grenade, rocket or bomb from flight to explosion. Awake picks an explosion
 * effect prefab by blast kind and quality setting, and Start records the spawn point. After that,
 * a per-frame timer or, for rockets, the first collision calls Dead. Dead spawns the effect and
 * passes its damage, radius, kind and ownership settings to the effect's Boom_Remover. It then
 * applies direct damage to the player when the blast counts as a player hit, releases trailing
 * objects, and destroys the projectile's whole hierarchy. The setter overrides let a launcher
 * configure the projectile before its first Update.
 */
using System;
using UnityEngine;

public class Grenade_Remover : RemoverBase
{
    /// <summary>
    /// Seconds from Start until Update detonates the projectile; 3 by default, replaced through
    /// setRemoveTime.
    /// </summary>
    public float removeTime;
    public UnityEngine.GameObject BoomObject;
    public BOOMKIND boomKind;
    public bool isRocket;
    /// <summary>
    /// Time accumulated in Update, reset to zero in Start.
    /// </summary>
    private float nowTime;
    public float bombDamage;
    public bool IsOnlyHitPlayer;
    /// <summary>
    /// When false, or when there is no BoomObject, Dead skips the explosion effect and its
    /// Boom_Remover but still applies player damage and destroys the projectile.
    /// </summary>
    public bool OpenBombEffect;
    /// <summary>
    /// Delay before the objects in assignObj are destroyed once Dead detaches them; zero or less
    /// leaves them attached, so they go down with the projectile.
    /// </summary>
    public float timeToDestoryAssignObj;
    public UnityEngine.GameObject[] assignObj;
    public UnityEngine.GameObject hitColliderObj;
    /// <summary>
    /// Position at Start, used by rocket collisions as the origin of the travel direction.
    /// </summary>
    private UnityEngine.Vector3 savePos;

    public Grenade_Remover()
    {
        this.removeTime = 3f;
        this.OpenBombEffect = true;
    }

    public override void Awake()
    {
        // A prefab set in the inspector is kept; otherwise one is loaded by kind, and kinds other
        // than Normal, Flash, BigBomb and NormalBigBomb leave BoomObject null.
        if (this.BoomObject == null)
        {
            Effect_Level effectLevel = ConstInstance.getEffectLevel();
            // Any effect level below High picks the "_low" variant of the same prefab.
            string suffix = (effectLevel != Effect_Level.High) ? "_low" : "";
            if (this.boomKind == BOOMKIND.Normal)
            {
                this.BoomObject = UnityEngine.Resources.Load("Prefab/particles/WeaponEffect/" + "explosion_grenade" + suffix, typeof(UnityEngine.GameObject)) as UnityEngine.GameObject;
            }
            else if (this.boomKind == BOOMKIND.Flash)
            {
                this.BoomObject = UnityEngine.Resources.Load("Prefab/particles/WeaponEffect/" + "explosion_flash" + suffix, typeof(UnityEngine.GameObject)) as UnityEngine.GameObject;
            }
            else if (this.boomKind == BOOMKIND.BigBomb || this.boomKind == BOOMKIND.NormalBigBomb)
            {
                this.BoomObject = UnityEngine.Resources.Load("Prefab/particles/WeaponEffect/" + "explosion_bomb" + suffix, typeof(UnityEngine.GameObject)) as UnityEngine.GameObject;
            }
        }
    }

    public override void Start()
    {
        this.nowTime = 0f;
        // Tweened projectiles follow their iTween path, so gravity stays off until a collision
        // ends the tween.
        if (base.isUseITween)
        {
            UnityEngine.Rigidbody rigidbody = this.GetComponent("Rigidbody") as UnityEngine.Rigidbody;
            rigidbody.useGravity = false;
        }
        this.savePos = this.transform.position;
    }

    public override void setRemoveTime(float _time)
    {
        this.removeTime = _time;
    }

    public override void SetbombDamage(float damages)
    {
        this.bombDamage = damages;
    }

    public override void setBombKind(BOOMKIND _kind)
    {
        this.boomKind = _kind;
    }

    public override void SetOnlyHitPlayer(bool hitplayer)
    {
        this.IsOnlyHitPlayer = hitplayer;
    }

    public override void SetRocket(bool isrocket)
    {
        this.isRocket = isrocket;
    }

    public override void SetUseITween(bool isuse)
    {
        base.isUseITween = isuse;
    }

    public override void SetHitColliderObj(UnityEngine.GameObject go_collide)
    {
        this.hitColliderObj = go_collide;
    }

    public override void Dead(bool hitplayer)
    {
        this.Dead(hitplayer, UnityEngine.Vector3.zero);
    }

    /// <summary>
    /// A hit_pos of Vector3.zero means no explicit point was given, and the effect is placed at the
    /// projectile's own position.
    /// </summary>
    public override void Dead(bool hitplayer, UnityEngine.Vector3 hit_pos)
    {
        // Later calls return here, so one projectile never explodes or damages twice.
        if (this.isDead)
        {
            return;
        }
        int index = 0;
        if (this.OpenBombEffect && this.BoomObject != null)
        {
            UnityEngine.GameObject effectObject = UnityEngine.Object.Instantiate(this.BoomObject) as UnityEngine.GameObject;
            if (effectObject != null)
            {
                if (hit_pos != UnityEngine.Vector3.zero)
                {
                    effectObject.transform.position = hit_pos;
                }
                else
                {
                    effectObject.transform.position = this.transform.position;
                }
                Boom_Remover boomRemover = effectObject.GetComponent("Boom_Remover") as Boom_Remover;
                if (boomRemover != null)
                {
                    // A zero bombDamage leaves the effect's own damage, kind and effect-time
                    // defaults in place.
                    if (this.bombDamage != 0f)
                    {
                        boomRemover.SetbombDamage(this.bombDamage);
                        boomRemover.SetbombEnemyDamage(this.bombEnemyDamage);
                        boomRemover.setBombBossDamage(this.bombBossDamage);
                        boomRemover.setBombKind(this.boomKind);
                        boomRemover.setEffectTime(this.effectTime);
                    }
                    if (this.Radius != 0f)
                    {
                        boomRemover.SetbombRadius(this.Radius);
                    }
                    // A blast that hit the player does not also damage enemies.
                    boomRemover.SetCanHitEnemy(!hitplayer);
                    Bomb bomb = null;
                    if (!this.IsOnlyHitPlayer)
                    {
                        UnityEngine.Transform parent = base.gameObject.transform.parent;
                        if (parent)
                        {
                            bomb = parent.GetComponent<Bomb>();
                        }
                    }
                    // whoHas is 0 for player-only blasts or when the parent carries a Bomb
                    // component, and 1 otherwise.
                    boomRemover.setWhoHas((!this.IsOnlyHitPlayer) ? ((!(bomb == null)) ? 0 : 1) : 0);
                    // Only non-rocket projectiles of the smaller blast kinds count as grenades.
                    boomRemover.setGrenade(!this.isRocket && this.boomKind != BOOMKIND.BigBomb && this.boomKind != BOOMKIND.NormalBigBomb);
                }
                BombEffectAmountManager.Add(effectObject);
            }
        }
        // Direct damage goes through the game control rather than the effect, and watermelon
        // projectiles also trigger a juice effect keyed by their tag.
        if (hitplayer)
        {
            GameControlBase gameControl = ConstInstance.gameControl;
            if (gameControl != null)
            {
                gameControl.applyDamage(this.bombDamage);
                if (base.removeKind == RemoveKind.Watermelon)
                {
                    gameControl.setJuiceEffect(base.gameObject.tag);
                }
            }
        }
        // Trail objects are unparented and their particles stopped, so they fade out on their own
        // instead of vanishing with the projectile root.
        if (this.timeToDestoryAssignObj > 0f && this.assignObj.Length > 0)
        {
            for (index = 0; index < this.assignObj.Length; index++)
            {
                if (this.assignObj[index])
                {
                    this.assignObj[index].transform.parent = null;
                    UnityEngine.ParticleSystem particleSystem = this.assignObj[index].GetComponent<UnityEngine.ParticleSystem>();
                    if (particleSystem)
                    {
                        particleSystem.Stop();
                    }
                    UnityEngine.Object.Destroy(this.assignObj[index], this.timeToDestoryAssignObj);
                }
            }
        }
        if (this.hitColliderObj != null)
        {
            this.hitColliderObj.SetActive(false);
        }
        // When the projectile is parented, the whole root is destroyed so its carrier does not
        // linger on its own.
        if (this.transform.parent != null)
        {
            UnityEngine.Object.Destroy(this.transform.root.gameObject);
        }
        else
        {
            UnityEngine.Object.Destroy(this.gameObject);
        }
        this.isDead = true;
    }

    /// <summary>
    /// Any damage detonates the projectile as a non-player hit; it never reports itself as killed.
    /// </summary>
    public override bool applyDamage(float _damage)
    {
        this.Dead(false);
        return false;
    }

    public override void OnCollisionEnter(UnityEngine.Collision collision)
    {
        bool hitPlayer = false;
        if (collision.transform.gameObject.layer == UnityEngine.LayerMask.NameToLayer("Player"))
        {
            hitPlayer = true;
        }
        // Only rockets explode on contact; other projectiles just react to the hit and wait for
        // the timer.
        if (this.isRocket)
        {
            if (this.boomKind == BOOMKIND.BigBomb || this.boomKind == BOOMKIND.NormalBigBomb)
            {
                this.Dead(hitPlayer);
            }
            else
            {
                // The explosion is pulled back one unit along the line from the spawn point to the
                // contact, keeping it on the near side of the surface. Example: spawn (0,0,0) and
                // contact (0,0,10) give direction (0,0,1) and an explosion at (0,0,9).
                ContactPoint contactPoint = collision.contacts[0];
                UnityEngine.Vector3 point = contactPoint.point;
                UnityEngine.Vector3 direction = (point - this.savePos).normalized;
                UnityEngine.Vector3 hit_pos = point - direction;
                this.Dead(hitPlayer, hit_pos);
            }
        }
        // Any collision ends the scripted path on this object and on its parent, if any, and hands
        // the projectile back to physics with gravity on.
        if (base.isUseITween)
        {
            iTween iTween = (iTween)this.GetComponent("iTween");
            if (iTween != null)
            {
                UnityEngine.Object.Destroy(iTween);
            }
            iTween = this.transform.parent ? (iTween)this.transform.parent.GetComponent("iTween") : null;
            if (iTween != null)
            {
                UnityEngine.Object.Destroy(iTween);
            }
            UnityEngine.Rigidbody rigidbody = this.GetComponent("Rigidbody") as UnityEngine.Rigidbody;
            rigidbody.useGravity = true;
        }
    }

    public override void Update()
    {
        this.nowTime += UnityEngine.Time.deltaTime;
        if (this.nowTime >= this.removeTime)
        {
            // A timed-out projectile counts as a player hit only when it is set to hit only the
            // player.
            this.Dead(this.IsOnlyHitPlayer);
        }
    }
}
