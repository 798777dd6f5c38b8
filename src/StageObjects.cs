/*
 * Scripted stage props, driven by Unity callbacks and timers. StageCollider spawns particles when
 * other objects enter its trigger, limited per object by a StageObjEffect flag that clears itself
 * after about a second. GenerateObj keeps one child copy of a prefab and respawns it after it has
 * been deactivated for a set time. StageCtlEnabled destroys or shows stage pieces as the main
 * camera's local x passes set thresholds. The other classes spawn effects, run a callback on
 * destroy or scroll a texture.
 */
using System;

[System.Serializable]
public class OutShow : UnityEngine.MonoBehaviour {
    public UnityEngine.GameObject outObj;

    public virtual void OnDestroy() {
        // The Unity bool test treats a destroyed outObj as false; startAI is only invoked when the
        // ModelHP exists and has it set.
        if (outObj) {
            var modelHP = outObj.GetComponent(typeof(ModelHP)) as ModelHP;
            if ((modelHP != null) && (modelHP.startAI != null))
                modelHP.startAI();
        }
    }

    public virtual void Main() { }
}

[System.Serializable]
public class ParticleBox : UnityEngine.MonoBehaviour {
    public UnityEngine.GameObject particleObj;
    public UnityEngine.GameObject boxObj;

    /// <summary>
    /// The particle copy is placed at this object's position and handed to BombEffectAmountManager,
    /// and then boxObj is hidden.
    /// </summary>
    public virtual void play() {
        if (particleObj) {
            var go = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(particleObj);
            if (go != null) {
                go.transform.position = this.transform.position;
                BombEffectAmountManager.Add(go);
            }
        }
        if (boxObj) boxObj.SetActive(false);
    }

    public virtual void Main() { }
}

[System.Serializable]
public class GenerateObj : UnityEngine.MonoBehaviour {
    public UnityEngine.GameObject gObj;
    public UnityEngine.GameObject dynamicGObj;
    RemoverBase dynamicRemoverScript = null;
    public float timeOut = 3f;
    public float timeOutCnt;
    public float power;
    public float bossPower;
    public float radius;
    public float effectTime = 2f;
    public bool isUpdateSetData;

    /// <summary>
    /// Makes the live copy of gObj as a child at local origin, caches its RemoverBase once and
    /// applies the configured values through setData.
    /// </summary>
    public virtual void Awake() {
        if (gObj == null && UnityEngine.Debug.isDebugBuild)
            UnityEngine.Debug.LogError(" GenerateObj.gObj is empty!!");
        if (dynamicGObj == null) {
            dynamicGObj = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(gObj);
            dynamicGObj.transform.parent = this.transform;
            dynamicGObj.transform.localPosition = UnityEngine.Vector3.zero;
            dynamicGObj.transform.localRotation = UnityEngine.Quaternion.identity;
        }
        if (dynamicRemoverScript == null) {
            dynamicRemoverScript = dynamicGObj.GetComponent<RemoverBase>();
            setData();
        }
    }

    /// <summary>
    /// The timer only counts while the copy is inactive and is reset only on respawn. With timeOut
    /// 3 the copy comes back just over 3 seconds after it goes inactive, at local origin with its
    /// HP refilled to hpMax.
    /// </summary>
    public virtual void Update () {
        if (dynamicGObj == null) return;
        if (!dynamicGObj.active) {
            timeOutCnt += UnityEngine.Time.deltaTime;
            if (timeOutCnt > timeOut) {
                timeOutCnt = 0;
                dynamicGObj.SetActive(true);
                dynamicGObj.transform.localPosition = UnityEngine.Vector3.zero;
                dynamicGObj.transform.localRotation = UnityEngine.Quaternion.identity;
                dynamicRemoverScript.setHP(dynamicRemoverScript.hpMax);
                // With isUpdateSetData set, the configured damage, radius and effect time are
                // pushed again on each respawn.
                if (isUpdateSetData)
                    setData();
            }
        }
    }

    /// <summary>
    /// A zero in any field means the copy's RemoverBase value is left unchanged. effectTime
    /// defaults to 2, so it is applied unless set to 0.
    /// </summary>
    public virtual void setData() {
        if (dynamicGObj) {
            if (dynamicRemoverScript == null)
                dynamicRemoverScript =
                    dynamicGObj.GetComponent<RemoverBase>();
            if (power != 0)
                dynamicRemoverScript.SetbombEnemyDamage(power);
            if (bossPower != 0)
                dynamicRemoverScript.setBombBossDamage(bossPower);
            if (radius != 0)
                dynamicRemoverScript.SetbombRadius(radius);
            if (effectTime != 0)
                dynamicRemoverScript.setEffectTime(effectTime);
        }
    }

    public virtual void Main() { }
}

[System.Serializable]
public class StageCollider : UnityEngine.MonoBehaviour {
    public UnityEngine.GameObject object1Particle;
    public UnityEngine.GameObject object2Particle;

    public virtual void loadDynamicResource() {
        Effect_Level level;
        level = ConstInstance.getEffectLevel();
        // The suffix is "_low" only when the effect level is High, which selects the stripping
        // branch below.
        var suffix = level != Effect_Level.High ? string.Empty : "_low";
        string baseName = null;
        // High level: "_low" is removed from each name, and only a name that changed is reloaded,
        // so "Spark_low" becomes "Spark". Resources.Load gives null for a missing path, which
        // leaves the field empty and disables that effect.
        if (suffix != string.Empty) {
            if (object1Particle) {
                baseName = object1Particle.name.Replace(suffix, string.Empty);
                if (baseName != object1Particle.name)
                    object1Particle = (UnityEngine.GameObject)UnityEngine.Resources.Load("Prefab/particles/WeaponEffect/" + baseName);
            }
            if (object2Particle) {
                baseName = object2Particle.name.Replace(suffix, string.Empty);
                if (baseName != object2Particle.name)
                    object2Particle = (UnityEngine.GameObject)UnityEngine.Resources.Load("Prefab/particles/WeaponEffect/" + baseName);
            }
        }
        else {
            // Any other level: a name without "_low" is reloaded with the suffix appended, so
            // "Spark" becomes "Spark_low".
            if (object1Particle) {
                baseName = object1Particle.name;
                if (!baseName.Contains("_low"))
                    object1Particle = (UnityEngine.GameObject)UnityEngine.Resources.Load("Prefab/particles/WeaponEffect/" + baseName + "_low");
            }
            if (object2Particle) {
                baseName = object2Particle.name;
                if (!baseName.Contains("_low"))
                    object2Particle = (UnityEngine.GameObject)UnityEngine.Resources.Load("Prefab/particles/WeaponEffect/" + baseName + "_low");
            }
        }
    }

    public virtual void Start() {
        this.loadDynamicResource();
    }

    public virtual void Update() { }

    /// <summary>
    /// Sorts by the layer of the hit collider's root. Enemy counts only when object1Particle is
    /// set, while DeadObject and Hostage always count. These spawn effect id 12 at the nearest
    /// bounds point, rotated so forward points up. Only DeadObject roots then stop colliding with
    /// this object.
    /// </summary>
    public virtual void OnTriggerEnter(UnityEngine.Collider other) {
        var root = other.transform.root;
        var layer = root.gameObject.layer;
        if ((object1Particle && (layer == UnityEngine.LayerMask.NameToLayer("Enemy"))) ||
            (layer == UnityEngine.LayerMask.NameToLayer("DeadObject") ||
             layer == UnityEngine.LayerMask.NameToLayer("Hostage"))) {
            if (checkEffect(root)) {
                if (object1Particle)
                    EffectAmountManager.addObject(12, object1Particle, other.ClosestPointOnBounds(this.transform.position), UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.forward, UnityEngine.Vector3.up));
                if (layer == UnityEngine.LayerMask.NameToLayer("DeadObject"))
                    ignoreCollider(root);
            }
        }
        else if (((object2Particle && (layer == UnityEngine.LayerMask.NameToLayer("Item"))) ||
             (layer == UnityEngine.LayerMask.NameToLayer("Weapon") ||
              layer == UnityEngine.LayerMask.NameToLayer("StageWeapon") ||
              layer == UnityEngine.LayerMask.NameToLayer("DefenseWeapon") || layer == UnityEngine.LayerMask.NameToLayer("PlayerWeapon")))) if (checkEffect(root)) {
            if (object2Particle)
                EffectAmountManager.addObject(13, object2Particle, other.ClosestPointOnBounds(this.transform.position), UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.forward, UnityEngine.Vector3.up));
                ignoreCollider(root);
            }
    }

    /// <summary>
    /// Gives at most one effect per root per cooldown window. It returns true and starts the window
    /// when the root has no StageObjEffect yet, in which case one is added, or when its flag has
    /// expired. A second hit from the same root within about a second returns false.
    /// </summary>
    public virtual bool checkEffect(UnityEngine.Transform _tf) {
        var _ret = false;
        StageObjEffect roStg = null;
        roStg = (StageObjEffect) _tf.GetComponent("StageObjEffect");
        if (roStg) {
            if (!roStg.isEffect) {
                roStg.setEnabledEffect();
                _ret = true;
            }
        }
        else {
            roStg = (StageObjEffect) _tf.gameObject.AddComponent("StageObjEffect");
            if (roStg) {
                roStg.setEnabledEffect();
                _ret = true;
            }
        }
        return _ret;
    }

    /// <summary>
    /// Does nothing when this object has no collider. Otherwise it picks the first match of a
    /// ModelBodyAnimator (hit, other and head colliders), a ModelWeaponBase (allCollider) or all
    /// child colliders. Each non-null collider is then paired with this one in
    /// Physics.IgnoreCollision.
    /// </summary>
    public virtual void ignoreCollider(UnityEngine.Transform _tf) {
        ModelWeaponBase weapon = null;
        var i = 0;
        var count = 0;
        UnityEngine.Collider[] colliders = null;
        var bodyAnimator = ((ModelBodyAnimator) _tf.GetComponent("ModelBodyAnimator"));
        if (this.collider) if (bodyAnimator) {
            if (bodyAnimator.hitCollider) UnityEngine.Physics.IgnoreCollision(bodyAnimator.hitCollider, this.collider);
            i = 0;
            while (i < bodyAnimator.hitOtherCollider.Length) {
                if (bodyAnimator.hitOtherCollider[i]) UnityEngine.Physics.IgnoreCollision(bodyAnimator.hitOtherCollider[i], this.collider);
                i++;
            }
            if (bodyAnimator.headObj && bodyAnimator.headObj.collider) UnityEngine.Physics.IgnoreCollision(bodyAnimator.headObj.collider, this.collider);
        } else {
            weapon = ((ModelWeaponBase) _tf.GetComponent("ModelWeaponBase"));
            if (weapon) {
                count = weapon.allCollider.Length;
                i = 0;
                for (; i < count; i++) if (weapon.allCollider[i]) UnityEngine.Physics.IgnoreCollision(weapon.allCollider[i], this.collider);
            } else {
                colliders = _tf.GetComponentsInChildren<UnityEngine.Collider>();
                count = colliders.Length;
                i = 0;
                for (; i < count; i++) if (colliders[i]) UnityEngine.Physics.IgnoreCollision(colliders[i], this.collider);
            }
        }
    }

    public virtual void Main() { }
}

[System.Serializable]
public class StageCtlEnabled : UnityEngine.MonoBehaviour {
    public float[] closeDistance;
    public float[] openDistance;
    public UnityEngine.GameObject[] closeGO;
    public float[] closeWayDistance;
    public float[] openWayDistance;
    public UnityEngine.GameObject[] closeWayGO;
    public UnityEngine.Transform targetTF;
    public int cnt;
    public int cntWay;
    public UnityEngine.Transform[] rangePoint;
    public string closeWayGOName = "sorte";
    private float checkTime = 0.5f;
    private float checkTimeCnt;
    public UnityEngine.GameObject[] needDestroyGO;

    public virtual void Start() {
        var i = 0;
        // Missing entries are found by name plus a two-digit index from 01, so index 0 looks up
        // closeWayGOName + "01", which is "sorte01" by default. Only the first is left active.
        while (i < closeWayGO.Length) {
            if (UnityEngine.Debug.isDebugBuild) UnityEngine.Debug.Log("closeWayGO name=" + UnityEngine.GameObject.Find(closeWayGOName + string.Format("{0:00}", i + 1)));
            if (!closeWayGO[i]) closeWayGO[i] = UnityEngine.GameObject.Find(closeWayGOName + string.Format("{0:00}", i + 1));
            if (closeWayGO[i]) closeWayGO[i].SetActiveRecursively(i == 0);
            i++;
        }
        // Distances in Update are compared against this camera transform's local x.
        targetTF = UnityEngine.Camera.main.transform;
        var count = needDestroyGO.Length;
        i = 0;
        for (; i < count; i++) UnityEngine.Object.Destroy(needDestroyGO[i]);
        count = rangePoint.Length;
        i = 0;
        for (; i < count; i++) UnityEngine.Object.Destroy(rangePoint[i].gameObject);
    }

    /// <summary>
    /// Runs its checks every half second. closeDistance, openDistance and closeGO are read by the
    /// same index, as are the three way arrays, so each group needs the same length.
    /// </summary>
    public virtual void Update() {
        var _isRan = true;
        checkTimeCnt += UnityEngine.Time.deltaTime;
        if (checkTimeCnt < checkTime)
            return;
        checkTimeCnt = 0;
        // Scanning starts at cnt, so destroyed slots are never revisited. For example, with
        // closeDistance {50,20}, openDistance {100,60} and camera x at 55, the pass shows objects
        // 0 and 1. At x 45 the next pass destroys object 0, sets cnt to 1 and stops for that tick.
        var i = cnt;
        while (i < closeDistance.Length) {
            if ((targetTF.localPosition.x < closeDistance[i]) && (closeGO[i]) && closeGO[i].active == _isRan) {
                UnityEngine.Object.Destroy(closeGO[i]);
                cnt = i + 1;
                break;
            }
            if ((targetTF.localPosition.x < openDistance[i]) && closeGO[i] && !closeGO[i].active)
                closeGO[i].SetActiveRecursively(true);
            i++;
        }
        // Same pass for the way objects, with cntWay as the start index.
        i = cntWay;
        while (i < closeWayDistance.Length) {
            if ((targetTF.localPosition.x < closeWayDistance[i]) && closeWayGO[i] && closeWayGO[i].active == _isRan) {
                UnityEngine.Object.Destroy(closeWayGO[i]);
                cntWay = i + 1;
                break;
            }
            if ((targetTF.localPosition.x < openWayDistance[i]) && closeWayGO[i] && !closeWayGO[i].active) closeWayGO[i].SetActiveRecursively(true);
            i++;
        }
    }

    public virtual void Main() { }
}

[System.Serializable]
public class HitPoint {
    public UnityEngine.Transform dummy;
    public EFFECTKIND effectKind;

    public HitPoint() { }
}

[System.Serializable]
public class StageHitPoint : UnityEngine.MonoBehaviour {
    /// <summary>
    /// Particle table indexed by the integer value of EFFECTKIND, with room for 35 kinds.
    /// </summary>
    private UnityEngine.GameObject[] hitParticleObj = new UnityEngine.GameObject[35];
    public HitPoint[] hitPoint;
    public EFFECTKIND moveEffectKind;

    [UnityEngine.ContextMenu("setDummyData")]
    public virtual void setDummyData() {
        var i = 0;
        var j = 0;
        var dummyCount = 0;
        var t = GetComponentsInChildren<UnityEngine.Transform>();
        UnityEngine.Transform tf = null;
        string[] dr = null;
        for (; i < t.Length; i++) {
            tf = t[i];
            dr = tf.name.Split("_"[0]);
            if (dr.Length > 1)
                if (dr[0] == "Dummy") dummyCount++;
        }
        hitPoint = new HitPoint[dummyCount];
        i = 0;
        for (; i < t.Length; i++) {
            tf = t[i];
            dr = tf.name.Split("_"[0]);
            if (dr.Length > 1 && dr[0] == "Dummy") {
                hitPoint[j] = new HitPoint();
                hitPoint[j].dummy = tf;
                // With three or more parts the middle word picks the kind, so "Dummy_Metal_01"
                // gives Metal and an unknown word leaves the enum default. Two parts, as in
                // "Dummy_01", take moveEffectKind.
                if (dr.Length > 2) {
                    if (dr[1] == "Concrete") hitPoint[j].effectKind = EFFECTKIND.Concrete;
                    if (dr[1] == "Metal") hitPoint[j].effectKind = EFFECTKIND.Metal;
                    if (dr[1] == "Wood") hitPoint[j].effectKind = EFFECTKIND.Wood;
                    if (dr[1] == "Blood") hitPoint[j].effectKind = EFFECTKIND.Blood;
                    if (dr[1] == "Snow") hitPoint[j].effectKind = EFFECTKIND.Snow;
                } else
                    hitPoint[j].effectKind = moveEffectKind;
                j++;
            }
        }
    }

    public virtual EFFECTKIND getHitPointEffectKind(int _idx) {
        // Indexes past the end give Max (no kind) instead of throwing.
        return _idx < hitPoint.Length ? hitPoint[_idx].effectKind : EFFECTKIND.Max;
    }

    /// <summary>
    /// Stores the particle only in the slot for the first hit point's kind.
    /// </summary>
    public virtual void setAllHitPointEffectKind(UnityEngine.GameObject _particle_obj) {
        if (hitPoint.Length == 0)
            return;
        hitParticleObj[(int) hitPoint[0].effectKind] = _particle_obj;
    }

    /// <summary>
    /// Copies from slot 0 upward; passing more than 35 objects throws an index error.
    /// </summary>
    public virtual void setHitPointParticleObjs(UnityEngine.GameObject[] _particle_obj) {
        for (var i = 0; i < _particle_obj.Length; i++) hitParticleObj[i] = _particle_obj[i];
    }

    public virtual void createHitPointParticle() {
        if (hitPoint.Length == 0)
            return;
        // The integer Range excludes its upper bound, so every index from 0 to Length-1 can be
        // picked. The kind value is both the id passed to EffectAmountManager and the table slot.
        var rnd = UnityEngine.Random.Range(0, hitPoint.Length);
        UnityEngine.Transform tf = hitPoint[rnd].dummy;
        // Kinds outside the particle table, such as Max, spawn nothing.
        if ((int) hitPoint[rnd].effectKind < hitParticleObj.Length)
            EffectAmountManager.addObject((int) hitPoint[rnd].effectKind, hitParticleObj[(int) hitPoint[rnd].effectKind], tf.position, tf.rotation);
    }

    public virtual void Main() { }
}

[System.Serializable]
public class StageObjEffect : UnityEngine.MonoBehaviour {
    public bool isEffect;
    private float timeToCheck;
    private float timeToCheckCnt;

    public StageObjEffect() { timeToCheck = 1f; }

    /// <summary>
    /// The flag clears once more than timeToCheck seconds (1 by default) have passed since it was
    /// last set.
    /// </summary>
    public virtual void Update() {
        if (isEffect) {
            timeToCheckCnt += UnityEngine.Time.deltaTime;
            if (timeToCheckCnt > timeToCheck) {
                isEffect = false;
                timeToCheckCnt = 0;
            }
        }
    }

    /// <summary>
    /// Calling this again while the flag is set restarts the full window.
    /// </summary>
    public virtual void setEnabledEffect() {
        isEffect = true;
        timeToCheckCnt = 0;
    }

    public virtual void Main() { }
}

[System.Serializable]
public class TextureOffset : UnityEngine.MonoBehaviour {
    private float baseX;
    private float baseY;
    public float offsetX;
    public float offsetY;
    public float offsetTime;
    private float offsetTimeCnt;
    public bool isUseShareMaterial;

    public TextureOffset() { offsetTime = 0.2f; }

    public virtual void Start() { offsetTimeCnt = 0; }

    /// <summary>
    /// Steps the scroll every offsetTime seconds (0.2 by default).
    /// </summary>
    public virtual void Update() {
        offsetTimeCnt += UnityEngine.Time.deltaTime;
        if (offsetTimeCnt > offsetTime) {
            offsetTimeCnt = 0;
            offsetTexture();
        }
    }

    /// <summary>
    /// Each step adds the offsets and wraps a base to 0 once it reaches 1. The applied value is
    /// base plus one more offset: with offsetX 0.25 the applied x runs 0.5, 0.75, 1.0, then 0.25
    /// once the base wraps.
    /// </summary>
    public virtual void offsetTexture() {
        baseX += offsetX;
        if (baseX >= 1) baseX = 0;
        baseY += offsetY;
        if (baseY >= 1) baseY = 0;
        // sharedMaterial changes every renderer using that material, while material gives this
        // renderer its own instance.
        if (isUseShareMaterial)
            this.renderer.sharedMaterial.SetTextureOffset("_MainTex", new UnityEngine.Vector2(baseX + offsetX, baseY + offsetY));
        else
            this.renderer.material.SetTextureOffset("_MainTex", new UnityEngine.Vector2(baseX + offsetX, baseY + offsetY));
    }

    public virtual void Main() { }
}
