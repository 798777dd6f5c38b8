/*
 * A breakable prop that takes damage, flashes when hit, can show wear by shifting its texture, and
 * on death spawns a configured explosion and reports mission progress. setHP must run first to
 * fill hp and, with dynamicTexture, to size the wear steps that applyDamage uses. doDead either
 * deactivates the prop or destroys it.
 */
using System;
using UnityEngine;

[Serializable]
public class WeaponRemover : RemoverBase
{
    /// <summary>
    /// True for hurtTime seconds after a hit; isHit stays true only until the next Update.
    /// </summary>
    public bool isHurt;
    public float hurtTime;
    private float hurtTimeCnt;
    private bool isHit;
    public UnityEngine.GameObject explosionObject;
    public bool dynamicTexture;
    public int textureNum;
    /// <summary>
    /// Wear step currently shown, from 0 to textureNum - 1.
    /// </summary>
    private int hurtLv;
    private int hurtLvNow;
    private float hpUnit;
    private float textureOffset;
    public TweenColor tweenColor;
    public UnityEngine.Renderer objRenderer;
    public bool isDeadToHide;

    public WeaponRemover()
    {
        this.hurtTime = 0.3f;
        this.textureNum = 3;
        this.hpUnit = 10f;
    }

    public override void Start()
    {
        if (this.objRenderer == null && this.GetComponent<UnityEngine.Renderer>() != null)
        {
            this.objRenderer = this.GetComponent<UnityEngine.Renderer>();
        }
    }

    public override void Update()
    {
        if (this.isHurt)
        {
            this.isHit = false;
            this.hurtTimeCnt += UnityEngine.Time.deltaTime;
            if (this.hurtTimeCnt > this.hurtTime)
            {
                this.hurtTimeCnt = this.hurtTime;
                this.isHurt = false;
            }
        }
    }

    public override void setHP(float _hp, System.Action _dead_event)
    {
        base.setHP(_hp, _dead_event);
        if (this.dynamicTexture)
        {
            // The texture is split into textureNum horizontal frames, one per equal share of
            // hpMax. Example: hpMax 90 and textureNum 3 give hpUnit 30 and textureOffset about
            // 0.333.
            this.hpUnit = this.hpMax / (float)this.textureNum;
            this.textureOffset = 1f / (float)this.textureNum;
        }
    }

    public override bool applyDamage(float _damage)
    {
        this.hp -= _damage;
        this.setHurt();
        // Any hp below 1 counts as destroyed and is set to zero.
        if (this.hp < 1f)
        {
            this.hp = 0f;
            this.doDead();
        }
        else if (this.dynamicTexture)
        {
            // The wear step is lost hp divided by hpUnit, rounded down and capped at the last
            // frame. Example: max 90 with 45 left and hpUnit 30 gives step 1, so the offset is
            // about 0.333.
            this.hurtLvNow = (int)((this.hpMax - this.hp) / this.hpUnit);
            if (this.hurtLvNow > this.textureNum - 1)
            {
                this.hurtLvNow = this.textureNum - 1;
            }
            // The material is only changed when the step changes.
            if (this.hurtLv != this.hurtLvNow)
            {
                this.hurtLv = this.hurtLvNow;
                this.objRenderer.material.SetTextureOffset("_MainTex", new UnityEngine.Vector2(this.textureOffset * (float)this.hurtLv, 0f));
            }
        }
        // True only when this hit destroyed the prop, since any surviving hp is at least 1.
        return this.hp < 0.5f;
    }

    public override void setHurt()
    {
        this.isHurt = true;
        // Starting at minus one frame lets the next Update bring the count back to zero, so the
        // hurt window lasts the full hurtTime.
        this.hurtTimeCnt = -UnityEngine.Time.deltaTime;
        this.isHit = true;
        if (this.tweenColor == null)
        {
            this.tweenColor = base.gameObject.GetComponent<TweenColor>();
        }
        if (this.tweenColor)
        {
            this.tweenColor.ResetToBeginning();
            this.tweenColor.Play();
        }
    }

    public override void doDead()
    {
        // A prop that is only hidden keeps isDead false.
        this.isDead = !this.isDeadToHide;
        Boom_Remover boomRemover = null;
        if (this.explosionObject)
        {
            UnityEngine.GameObject explosion = UnityEngine.Object.Instantiate(this.explosionObject) as UnityEngine.GameObject;
            boomRemover = (explosion.GetComponent("Boom_Remover") as Boom_Remover);
            if (boomRemover != null)
            {
                // Only non-zero settings are passed on, so a zero keeps the explosion prefab's own
                // value.
                if (this.Radius != 0f)
                {
                    boomRemover.SetbombRadius(this.Radius);
                }
                if (this.bombEnemyDamage != 0f)
                {
                    boomRemover.SetbombEnemyDamage(this.bombEnemyDamage);
                }
                if (this.bombEnemyDamage != 0f)
                {
                    boomRemover.bombDamageMin = this.bombEnemyDamage;
                }
                if (this.bombBossDamage != 0f)
                {
                    boomRemover.setBombBossDamage(this.bombBossDamage);
                }
                if (this.effectTime != 0f)
                {
                    boomRemover.setEffectTime(this.effectTime);
                }
                if (this.effectTime != 0f)
                {
                    boomRemover.effectMinTime = this.effectTime;
                }
            }
            if (explosion != null)
            {
                explosion.transform.position = this.transform.position;
                BombEffectAmountManager.Add(explosion);
            }
        }
        // The dead event runs before the mission counts and the explosion kind are set.
        if (this.setDeadEvent != null)
        {
            this.setDeadEvent();
        }
        if (base.removeKind == RemoveKind.Shield)
        {
            ConstInstance.setMissionShieldNum(1);
        }
        else if (base.removeKind == RemoveKind.Drum)
        {
            ConstInstance.setMissionDrumNum(1);
        }
        else if (base.removeKind == RemoveKind.TNTBox)
        {
            if (boomRemover != null)
            {
                boomRemover.setBombKind(BOOMKIND.TNTBox);
            }
        }
        else if (base.removeKind == RemoveKind.MetalPail)
        {
            if (boomRemover != null)
            {
                boomRemover.setBombKind(BOOMKIND.MetalPail);
            }
        }
        // Hidden props stay in the scene but inactive; others are destroyed.
        if (this.isDeadToHide)
        {
            base.gameObject.SetActive(false);
        }
        else
        {
            UnityEngine.Object.Destroy(base.gameObject);
        }
    }
}
