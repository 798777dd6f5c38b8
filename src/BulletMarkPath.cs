/*
 * Animates a bullet trail along one of its own animation clips, played backwards, and drops
 * surface impact effects below it as it moves. Awake records the clip names in order, and Start
 * forces play-once mode and starts the clip chosen by pathNo. Start also pulls the game control,
 * weapon manager, raycast mask and particle prefabs from shared objects. Each Update spawns an
 * effect every timeCnt seconds and, once the clip length has elapsed, ends the trail and damages
 * the player. Other code can call staminaToBreakDoing to wear the trail down; reaching zero stops
 * it early, and because isPlay is then false no damage is applied.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class BulletMarkPath : MonoBehaviour
{
    /// <summary>
    /// Seconds between effect spawns; at 60 frames per second 0.05 means roughly one effect every
    /// third frame.
    /// </summary>
    public float timeCnt = 0.050f;
    private float nowTimeCnt = 0f;
    /// <summary>
    /// Clip length captured in setPathNo; Update compares nowPathTime against it instead of reading
    /// the animation's own time.
    /// </summary>
    private float pathTime;
    private float nowPathTime;
    public int pathNo;
    public bool isPlay;
    /// <summary>
    /// Clip names in the order the Animation component enumerates them, filled in Awake; pathNo is
    /// an index into this list.
    /// </summary>
    private UnityScript.Lang.Array stateName = new UnityScript.Lang.Array();

    public int staminaToBreak = 1000;
    public int damages;
    public GameControlBase gameControl;
    public WeaponsManager weaponMgrScript;
    /// <summary>
    /// Copied from the input control in Start and stays at its default when no game control is
    /// found.
    /// </summary>
    private LayerMask fireLayerMask;

    /// <summary>
    /// Each flag works together with its particle field: an effect spawns for a tag only when the
    /// flag is true and the prefab is set.
    /// </summary>
    public bool openWoodEffect = true;
    public bool openMetalEffect = true;
    public bool openConcreteEffect = true;
    public bool openBloodEffect = true;
    public bool openSnowEffect = true;
    public bool openClothEffect = true;
    public bool openGrassEffect = true;
    public bool openRoofEffect = true;
    public bool openStrawEffect = true;
    public bool openTreeEffect = true;
    public bool openWaterEffect = true;
    public bool openWater2Effect = true;
    public bool openLeafEffect = true;
    public bool openDustEffect = true;
    public bool openBambooEffect = true;
    public bool openPaperEffect = true;
    public bool openGlassEffect = true;
    public bool openDesertEffect = true;

    /// <summary>
    /// The inspector values are overwritten in Start by the weapon manager's particle array.
    /// </summary>
    public GameObject woodParticle;
    public GameObject metalParticle;
    public GameObject concreteParticle;
    public GameObject bloodParticle;
    public GameObject snowParticle;
    public GameObject clothParticle;
    public GameObject grassParticle;
    public GameObject roofParticle;
    public GameObject strawParticle;
    public GameObject treeParticle;
    public GameObject waterParticle;
    public GameObject water2Particle;
    public GameObject leafParticle;
    public GameObject dustParticle;
    public GameObject bambooParticle;
    public GameObject paperParticle;
    public GameObject glassParticle;
    public GameObject desertParticle;

    public virtual void setDamage(int _damage)
    {
        damages = _damage;
    }

    /// <summary>
    /// Starts or restarts the trail on another clip and resets the elapsed-time counter so Update's
    /// end check starts over.
    /// </summary>
    public virtual void setPathNo(int _path_no)
    {
        pathNo = _path_no;
        // Playing from the clip's end at speed -1 runs it backwards, so a 2 second clip starts at
        // time 2 and reaches 0 after 2 seconds, the same moment nowPathTime reaches pathTime.
        pathTime = ((Animation) GetComponent(typeof(Animation)))[(string) stateName[pathNo]].length;
        ((Animation) GetComponent(typeof(Animation)))[(string) stateName[pathNo]].time = pathTime;
        ((Animation) GetComponent(typeof(Animation)))[(string) stateName[pathNo]].speed = -(1);
        nowPathTime = 0;
        string anime = (string) stateName[pathNo];
        ((Animation) GetComponent(typeof(Animation))).Play(anime);
        isPlay = true;
    }

    public virtual void setIsPlay(bool _is_play)
    {
        isPlay = _is_play;
    }

    // This function can stop the bullet mark path
    public virtual bool staminaToBreakDoing(int _damage)
    {
        staminaToBreak -= _damage;

        if (staminaToBreak <= 0)
        {
            stopPlay();
            return true;
        }
        else
        {
            return false;
        }
    }

    public virtual void setStaminaToBreakNum(int _num)
    {
        staminaToBreak = _num;
    }

    /// <summary>
    /// Clearing isPlay stops Update from spawning more effects or applying damage during the frame
    /// before Destroy takes effect.
    /// </summary>
    public virtual void stopPlay()
    {
        ((Animation) GetComponent(typeof(Animation))).Stop();
        isPlay = false;

        // Destroys the whole hierarchy from its root, which is this object itself when it has no
        // parent.
        if (transform.root != null)
            Destroy(((Transform) transform.root).gameObject);
        else
            Destroy(gameObject);
    }

    /// <summary>
    /// Casts a ray straight down up to 10 units on fireLayerMask and spawns the particle that
    /// matches the tag of the collider hit, at most one effect per call.
    /// </summary>
    public virtual void setEffectOut(Vector3 pos)
    {
        GameObject hitEffect = null;
        var hit = new RaycastHit();
        // Negative so the spawn point is pulled 0.02 into the surface; for flat ground hit at y =
        // 0 with normal (0, 1, 0) the effect spawns at y = -0.02.
        float offset = -(0.02f);
        var normal = new Vector3();
        var hitPoint = new Vector3();
        string tag = null;

        // Lifts positions at or below zero to 0.3 so the ray starts above ground level; y = -1
        // becomes 0.3 and the ray then reaches down to -9.7.
        if (pos.y <= 0) pos.y = 0.3f;

        var hasHit = Physics.Raycast(pos, -Vector3.up, out hit, 10, fireLayerMask);
        if (hasHit)
        {
            normal = hit.normal;
            hitPoint = hit.point + hit.normal * offset;
        }

        // A miss leaves hit empty, so no effect is spawned and only a debug message is logged.
        if (hit.collider == null)
        {
            if (Debug.isDebugBuild) Debug.Log("SetEffectOut - 0 : hit.collider:null ");
        }
        else
        {
            tag = hit.collider.tag;
            if (tag == "Tag_Wood")
            {
                if (woodParticle && openWoodEffect)
                {
                    // The rotation turns the effect's forward axis to the surface normal, so it
                    // points out of the hit surface.
                    hitEffect = EffectAmountManager.addObject(0, woodParticle, hitPoint,
                        Quaternion.FromToRotation(Vector3.forward, normal));
                }
            }
            else if (tag == "Tag_Metal")
            {
                if (metalParticle && openMetalEffect)
                {
                    hitEffect = EffectAmountManager.addObject(1, metalParticle, hitPoint,
                        Quaternion.FromToRotation(Vector3.forward, normal));
                }
            }
            else if (tag == "Tag_Concrete")
            {
                if (concreteParticle && openConcreteEffect)
                {
                    hitEffect = EffectAmountManager.addObject(2, concreteParticle, hitPoint,
                        Quaternion.FromToRotation(Vector3.forward, normal));
                }
            }
            else if (tag == "Tag_Snow")
            {
                if (snowParticle && openSnowEffect)
                {
                    hitEffect = EffectAmountManager.addObject(3, snowParticle, hitPoint,
                        Quaternion.FromToRotation(Vector3.forward, normal));
                }
            }
            else if (tag == "Tag_Blood")
            {
                if (bloodParticle && openBloodEffect)
                {
                    hitEffect = EffectAmountManager.addObject(4, bloodParticle, hitPoint,
                        Quaternion.FromToRotation(Vector3.forward, normal));
                }
            }
            else if (tag == "Tag_Cloth")
            {
                if (clothParticle && openClothEffect)
                {
                    hitEffect = EffectAmountManager.addObject(5, clothParticle, hitPoint,
                        Quaternion.FromToRotation(Vector3.forward, normal));
                }
            }
            else if (tag == "Tag_Grass")
            {
                if (grassParticle && openGrassEffect)
                {
                    hitEffect = EffectAmountManager.addObject(6, grassParticle, hitPoint,
                        Quaternion.FromToRotation(Vector3.forward, normal));
                }
            }
            else if (tag == "Tag_Roof")
            {
                if (roofParticle && openRoofEffect)
                {
                    hitEffect = EffectAmountManager.addObject(7, roofParticle, hitPoint,
                        Quaternion.FromToRotation(Vector3.forward, normal));
                }
            }
            else if (tag == "Tag_Straw")
            {
                if (strawParticle && openStrawEffect)
                {
                    hitEffect = EffectAmountManager.addObject(8, strawParticle, hitPoint,
                        Quaternion.FromToRotation(Vector3.forward, normal));
                }
            }
            else if (tag == "Tag_Tree")
            {
                if (treeParticle && openTreeEffect)
                {
                    hitEffect = EffectAmountManager.addObject(9, treeParticle, hitPoint,
                        Quaternion.FromToRotation(Vector3.forward, normal));
                }
            }
            else if (tag == "Tag_Water")
            {
                if (waterParticle && openWaterEffect)
                {
                    hitEffect = EffectAmountManager.addObject(10, waterParticle, hitPoint,
                        Quaternion.FromToRotation(Vector3.forward, normal));
                }
            }
            else if (tag == "Tag_Water2")
            {
                if (water2Particle && openWater2Effect)
                {
                    hitEffect = EffectAmountManager.addObject(11, water2Particle, hitPoint,
                        Quaternion.FromToRotation(Vector3.forward, normal));
                }
            }
            else if (tag == "Tag_Leaf")
            {
                if (leafParticle && openLeafEffect)
                {
                    hitEffect = EffectAmountManager.addObject(14, leafParticle, hitPoint,
                        Quaternion.FromToRotation(Vector3.forward, normal));
                }
            }
            else if (tag == "Tag_Dust")
            {
                if (dustParticle && openDustEffect)
                {
                    hitEffect = EffectAmountManager.addObject(15, dustParticle, hitPoint,
                        Quaternion.FromToRotation(Vector3.forward, normal));
                }
            }
            else if (tag == "Tag_Bamboo")
            {
                if (bambooParticle && openBambooEffect)
                {
                    hitEffect = EffectAmountManager.addObject(16, bambooParticle, hitPoint,
                        Quaternion.FromToRotation(Vector3.forward, normal));
                }
            }
            else if (tag == "Tag_Paper")
            {
                if (paperParticle && openPaperEffect)
                {
                    hitEffect = EffectAmountManager.addObject(17, paperParticle, hitPoint,
                        Quaternion.FromToRotation(Vector3.forward, normal));
                }
            }
            else if (tag == "Tag_Glass")
            {
                if (glassParticle && openGlassEffect)
                {
                    hitEffect = EffectAmountManager.addObject(18, glassParticle, hitPoint,
                        Quaternion.FromToRotation(Vector3.forward, normal));
                }
            }
            else if (tag == "Tag_Desert")
            {
                if (desertParticle && openDesertEffect)
                {
                    hitEffect = EffectAmountManager.addObject(22, desertParticle, hitPoint,
                        Quaternion.FromToRotation(Vector3.forward, normal));
                }
            }

            // The spawned effect takes the layer of the object it landed on.
            if (hitEffect != null) hitEffect.layer = hit.collider.gameObject.layer;
        }
    }

    /// <summary>
    /// Runs before Start, so the names exist when Start calls setPathNo.
    /// </summary>
    public virtual void Awake()
    {
        var i = 0;
        foreach (AnimationState a in (Animation) GetComponent(typeof(Animation)))
        {
            stateName[i] = (object) a.name;
            i++;
        }
    }

    public virtual void Start()
    {
        ((Animation) GetComponent(typeof(Animation))).wrapMode = WrapMode.Once;
        // Uses the pathNo set in the inspector, so the trail starts playing as soon as the object
        // is enabled.
        setPathNo(pathNo);

        gameControl = ConstInstance.gameControl;
        if (gameControl)
        {
            var controlObj = gameControl.getInputControl();
            if (controlObj && controlObj.weaponMgrScript)
                weaponMgrScript = controlObj.weaponMgrScript;
            if (controlObj)
                fireLayerMask = controlObj.fireLayerMask;
        }

        // Without a game control, weaponMgrScript must already be assigned in the inspector for
        // this call.
        var particlePSs = weaponMgrScript.getParticleGOs();
        if (particlePSs != null)
        {
            // Maps array slots to surface fields by index; slots 12, 13 and 19 to 21 are skipped,
            // and the loop stops at 35 whatever the array length.
            for (var n = 0; n < particlePSs.Length; n++)
            {
                if (n >= 35) break;
                if (n == 0) woodParticle = particlePSs[n];
                else if (n == 1) metalParticle = particlePSs[n];
                else if (n == 2) concreteParticle = particlePSs[n];
                else if (n == 3) snowParticle = particlePSs[n];
                else if (n == 4) bloodParticle = particlePSs[n];
                else if (n == 5) clothParticle = particlePSs[n];
                else if (n == 6) grassParticle = particlePSs[n];
                else if (n == 7) roofParticle = particlePSs[n];
                else if (n == 8) strawParticle = particlePSs[n];
                else if (n == 9) treeParticle = particlePSs[n];
                else if (n == 10) waterParticle = particlePSs[n];
                else if (n == 11) water2Particle = particlePSs[n];
                else if (n == 14) leafParticle = particlePSs[n];
                else if (n == 15) dustParticle = particlePSs[n];
                else if (n == 16) bambooParticle = particlePSs[n];
                else if (n == 17) paperParticle = particlePSs[n];
                else if (n == 18) glassParticle = particlePSs[n];
                else if (n == 22) desertParticle = particlePSs[n];
            }
        }
    }

    /// <summary>
    /// Runs two independent timers while playing: one for effect spawning and one for the end of
    /// the path.
    /// </summary>
    public virtual void Update()
    {
        if (isPlay)
        {
            // Play effects periodically
            nowTimeCnt += Time.deltaTime;
            if (nowTimeCnt >= timeCnt)
            {
                // Resets to zero rather than subtracting, so time beyond timeCnt is dropped and
                // the real spacing is a little longer than timeCnt.
                nowTimeCnt = 0;
                setEffectOut(transform.position);
            }

            // Stop hitting, determine from the animation timing
            nowPathTime += Time.deltaTime;
            // After stopPlay clears isPlay, this block cannot run again, so damage is applied once
            // per trail.
            if (nowPathTime >= pathTime)
            {
                stopPlay();

                if (gameControl != null)
                {
                    gameControl.applyDamage(damages);
                    if (Debug.isDebugBuild) Debug.Log("Hit Player Damage:" + damages);
                }
            }
        }
    }

    /// <summary>
    /// Empty and not called by anything in this class.
    /// </summary>
    public virtual void Main()
    {
    }
}
