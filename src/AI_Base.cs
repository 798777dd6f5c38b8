/*
 * Base enemy AI component that places a unit on a waypoint route, walks that route step by step,
 * moves the transform each frame, and tracks pause, freeze and timed status effects (flash,
 * lightning, eating). The player transform and game controller are static and shared by every
 * instance; the first Start that finds ConstInstance.gameControl fills them. setWayPoint must run
 * before any Find, FindNext, FindEnd or isEndPoint call, since they all scan waypointGroup.
 * setWaypoint then records start and target positions, which the doMove variants hand to
 * MoveTowards until it reports arrival.
 */
using Boo.Lang.Runtime;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable()]
public class AI_Base : MonoBehaviour
{
	/// <summary>
	/// One-element Array wrapping the first entry returned by LevelData.getAIData; set in
	/// setAIData.
	/// </summary>
	protected Array AI_Data;

	/// <summary>
	/// Stays null unless the AI data returned by setAIData has a second entry.
	/// </summary>
	protected Array AI_Attack_Wait_Action;

	/// <summary>
	/// Stays null unless the AI data has a third entry.
	/// </summary>
	protected Array AI_Attack_Action;

	protected float[] temp_data;

	protected float[] temp_wait_action;

	protected float[] temp_attack_action;

	protected int last_action;

	protected Array tempArray;

	/// <summary>
	/// Shared by all AI instances, so only the first Start with a live game controller assigns it.
	/// </summary>
	[NonSerialized()]
	protected static Transform target_Player;

	/// <summary>
	/// Per-instance target; checkTarget falls back to the shared player transform when this is
	/// missing.
	/// </summary>
	protected Transform target;

	[NonSerialized()]
	protected static GameControlZombie gameControl;

	/// <summary>
	/// Point ID of the route; setWayPoint decodes it from a packed index with
	/// EnemyWayPoint.getPointID.
	/// </summary>
	public int enemyWayPointID;

	/// <summary>
	/// Current step on the route; setWaypoint overwrites it with the chosen waypoint's stepID.
	/// </summary>
	public int enemyWayPointStepID;

	[HideInInspector()]
	public EnemyWayPoint curWayPoint;

	/// <summary>
	/// Destination for the doMove variants, including any random offset from setWaypoint.
	/// </summary>
	protected Vector3 target_waypointPosition;

	/// <summary>
	/// Transform position at the moment setWaypoint ran; passed to MoveTowards, which only measures
	/// from the live position.
	/// </summary>
	protected Vector3 start_waypointPosition;

	protected Vector3 randomRange;

	/// <summary>
	/// True when the route was entered at a nonzero step, so PickNextWaypoint walks toward lower
	/// step IDs.
	/// </summary>
	protected bool isReverse;

	/// <summary>
	/// All waypoints sharing enemyWayPointID, gathered by setWayPoint; null until then, which makes
	/// Find return null.
	/// </summary>
	protected Array waypointGroup;

	public int NpcID;

	public float WaveDegree;

	/// <summary>
	/// Element 2 selects the AI table in setAIData, so setProfile must run first.
	/// </summary>
	protected int[] Npc_Profile_Data;

	protected AIAnimation_Base aiAnimation;

	/// <summary>
	/// Slerp factor per second; 15 at 0.016 s per frame gives about 0.24 of the remaining turn each
	/// frame.
	/// </summary>
	protected float rotationSpeed;

	protected float attackRange;

	/// <summary>
	/// Distance below which MoveTowards treats the target as reached without moving.
	/// </summary>
	protected float minumumStopRange;

	protected bool isPaused;

	public bool isflashable;

	public bool isFlashed;

	public bool isFlashResume;

	protected bool isFlashedReset;

	/// <summary>
	/// Seconds of flash left; counted down by updateFlashStatus.
	/// </summary>
	protected float flashTime;

	public int flashedTimeMin;

	/// <summary>
	/// flashTime becomes max(time - flashedTimeReduction, flashedTimeMin); with reduction 1 and min
	/// 2, a 5 s flash lasts 4 s and a 2 s flash still lasts 2 s.
	/// </summary>
	public int flashedTimeReduction;

	/// <summary>
	/// Set to -1 when a new flash, lightning or eat effect starts fresh.
	/// </summary>
	protected int preStatus;

	protected int preAction;

	protected bool isLookTarget;

	protected bool isContinuedLook;

	protected int currentSpeedIdx;

	protected float waveAttackHostageWeight;

	protected ModelHP hpScript;

	protected CharacterController characterController;

	//Melee Tip
	protected bool showMeleeTip;

	protected float meleeDistance;

	protected UISprite melee_icon;

	protected GameObject melee_go;

	public bool isFreeze;

	protected float currentAISpeed;

	//閃電
	public bool isLightning;

	protected bool isLightningReset;

	/// <summary>
	/// Effect length minus 0.5 s, as set by setLightning; may be negative.
	/// </summary>
	protected float lightningTime;

	/// <summary>
	/// Same start value as lightningTime but raised to 0.5 when negative.
	/// </summary>
	public float lightningTimeCnt;

	/// <summary>
	/// realtimeSinceStartup reference, reset by setLightning and by Resume while lightning is
	/// active.
	/// </summary>
	protected float lightningTimePass;

	public bool isLightningResume;

	//吃西瓜
	private bool canEffect;

	protected bool isEffectPause;

	public bool isEat;

	protected bool isEatReset;

	public float eatTime;

	/// <summary>
	/// Starts at the eat length, clamped to at least 0.
	/// </summary>
	public float eatTimeCnt;

	/// <summary>
	/// realtimeSinceStartup reference, reset by setEat and by Resume while eating.
	/// </summary>
	protected float eatTimePass;

	public bool isEatResume;

	public bool isEffectState;

    /// <summary>
    /// Unity may overwrite the public fields set here (isflashable, flashedTimeMin) with serialized
    /// inspector values after construction.
    /// </summary>
    public AI_Base()
    {
        rotationSpeed = 15f;
        attackRange = 30f;
        minumumStopRange = 0.02f;
        isflashable = true;
        flashedTimeMin = 2;
        showMeleeTip = true;
        meleeDistance = 23f;
        currentAISpeed = 1f;
        canEffect = true;
        isEffectPause = true;
    }

    /// <summary>
    /// Caches the CharacterController early so MoveTowards usually finds it already set.
    /// </summary>
    public virtual void Awake() => checkCharacterController();

    public virtual void Start()
    {
        // Only runs while the shared player target is still unset, so later instances reuse the
        // first lookup.
        if (target_Player == null && (bool)ConstInstance.gameControl)
        {
            target_Player = ConstInstance.gameControl.transform;
            if (Debug.isDebugBuild)
            {
                Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(name, "-> AI_Base Start () target = "), (object)target), ", target_Player = "), (object)target_Player));
            }

            gameControl = (GameControlZombie)ConstInstance.gameControl;
        }
        target = target_Player;
        aiAnimation = GetComponent(typeof(AIAnimation_Base)) as AIAnimation_Base;
        // Find scans waypointGroup, so unless setWayPoint ran before this Start there is no
        // waypoint and the unit is not repositioned.
        curWayPoint = Find(enemyWayPointID, enemyWayPointStepID) as EnemyWayPoint;
        if ((bool)curWayPoint)
        {
            // Copies the waypoint's X and Z but raises the unit's own Y by shiftHeight rather than
            // taking the waypoint's height.
            float posX = curWayPoint.transform.position.x;
            Vector3 position = transform.position;
            position.x = posX;
            transform.position = position;
            float posZ = curWayPoint.transform.position.z;
            position = transform.position;
            position.z = posZ;
            transform.position = position;
            float posY = transform.position.y + curWayPoint.shiftHeight;
            position = transform.position;
            position.y = posY;
            transform.position = position;
        }
        if ((bool)target)
        {
            if (isLookTarget)
            {
                transform.LookAt(target);
            }
            if (aiAnimation.hasModelAnimation)
            {
                aiAnimation.SetLookAtTarget(target);
            }
            if (aiAnimation.hasModelAnimation)
            {
                aiAnimation.SetLookAtTarget(false);
            }
            if ((bool)aiAnimation.modelBody)
            {
                aiAnimation.setTarget(target);
            }
        }
        // Lookup by component name; skipped when setMeleeTip already cached it.
        if (hpScript == null)
        {
            hpScript = GetComponent("ModelHP") as ModelHP;
        }
    }

    /// <summary>
    /// Pause has no effect here; subclasses override Update with the real behaviour.
    /// </summary>
    public virtual void Update()
    {
        if (isPaused)
        {
        }
    }

    public virtual void checkCharacterController()
    {
        if (characterController == null)
        {
            characterController = GetComponent(typeof(CharacterController)) as CharacterController;
        }
    }

    public virtual void checkTarget()
    {
        if (!(bool)target)
        {
            target = target_Player;
        }
    }

    public virtual void setTarget(Transform _target) => target = _target;

    public virtual void setLook(bool _isLookTarget, bool _isContinuedLook)
    {
        isLookTarget = _isLookTarget;
        isContinuedLook = _isContinuedLook;
    }

    public virtual void setProfile(int[] npc_profile_data) => Npc_Profile_Data = npc_profile_data;

    /// <summary>
    /// Reruns Start and the animation's Start, letting a caller reposition the unit after
    /// setWayPoint has filled waypointGroup.
    /// </summary>
    public virtual void setStart()
    {
        Start();
        aiAnimation.Start();
    }

    public virtual void setAIData(int AI_Idx)
    {
        if (Debug.isDebugBuild)
        {
            Debug.Log(RuntimeServices.op_Addition(name, "->AI_Base setAIData()"));
        }
        // Example: with Npc_Profile_Data[2] = 3 and AI_Idx = 1, entry 0 of the table for (3, 1)
        // becomes AI_Data, and entries 1 and 2, when present, become the wait and attack actions.
        Array aIData = LevelData.getAIData(Npc_Profile_Data[2], AI_Idx);
        AI_Data = new Array(new object[1] { aIData[0] });
        if (aIData.length>1)
        {
            AI_Attack_Wait_Action = new Array(new object[1] { aIData[1] });
        }
        if (aIData.length>2)
        {
            AI_Attack_Action = new Array(new object[1] { aIData[2] });
        }
    }

    /// <summary>
    /// Converts a percentage to a fraction: 25 becomes 0.25.
    /// </summary>
    public virtual void setWaveAttackHostageWeight(int weight) => waveAttackHostageWeight = weight / 100f;

    /// <summary>
    /// Decodes the packed index into point and step IDs and rebuilds waypointGroup from the
    /// hashtable entry for that point ID, coercing each element to EnemyWayPoint.
    /// </summary>
    public virtual void setWayPoint(int pointIdx)
    {
        enemyWayPointID = EnemyWayPoint.getPointID(pointIdx);
        enemyWayPointStepID = EnemyWayPoint.getStepID(pointIdx);
        // Entering at step 0 walks forward; any other entry step walks backward.
        isReverse = enemyWayPointStepID != 0;
        waypointGroup = new Array();
        EnemyWayPoint item;
        IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(EnemyWayPoint.waypointHashtable[enemyWayPointID]);
        while (enumerator.MoveNext())
        {
			object obj = enumerator.Current;
            if (!(obj is EnemyWayPoint))
			{
				obj = Boo.Lang.Runtime.RuntimeServices.Coerce(obj, typeof(EnemyWayPoint));
			}
			item=(EnemyWayPoint)obj;
            waypointGroup.Add(item);
            UnityRuntimeServices.Update(enumerator, item);
        }
        if (Debug.isDebugBuild)
        {
            Debug.Log(RuntimeServices.op_Addition("setWayPoint waypointGroup = ", (object)waypointGroup));
        }
    }

    /// <summary>
    /// Re-encodes the current point and step IDs into the packed index that setWayPoint and
    /// Find(int) accept.
    /// </summary>
    public virtual int getWayPointIdx()
    {
        int pointIdx = EnemyWayPoint.getPointIdx(enemyWayPointID, enemyWayPointStepID);
        if (Debug.isDebugBuild)
        {
            Debug.Log(RuntimeServices.op_Addition("getWayPoint pointIdx = ", (object)pointIdx));
        }
        return pointIdx;
    }

    /// <summary>
    /// Advances to the nearest step in the current direction (wrapping at the route's end) and sets
    /// up the move toward it.
    /// </summary>
    public virtual void PickNextWaypoint(bool useRange)
    {
        curWayPoint = FindNext(enemyWayPointID, enemyWayPointStepID, isReverse);
        setWaypoint(useRange);
    }

    public virtual void setWaypoint(bool useRange) => setWaypoint(useRange, true);

    /// <summary>
    /// Captures the current position as the move start and aims at curWayPoint; with no waypoint
    /// the start is still updated but the target stays as before.
    /// </summary>
    public virtual void setWaypoint(bool useRange, bool lookAtTarget)
    {
        start_waypointPosition = transform.position;
        if ((bool)curWayPoint)
        {
            enemyWayPointStepID = curWayPoint.stepID;
            if (Debug.isDebugBuild)
            {
                Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(name, "->PickNextWaypoint curWayPoint = "), (object)curWayPoint));
            }
            target_waypointPosition = curWayPoint.transform.position;
            if (useRange)
            {
                // Offsets the target along the line from the waypoint back to the unit by a random
                // distance in [-r, r]; with r = 2 and a roll of 1.5 the target sits 1.5 units
                // nearer the unit.
                randomRange = (transform.position - target_waypointPosition).normalized* UnityEngine.Random.Range(-curWayPoint.randomRange, curWayPoint.randomRange);
                target_waypointPosition += randomRange;
            }
            else
            {
                randomRange = Vector3.zero;
            }
        }
        else if (Debug.isDebugBuild)
        {
            Debug.LogError((object)RuntimeServices.op_Addition(name, "->setWaypoint() curWayPoint is null!"));
        }
    }

    public virtual int FindNextID(int pointID, int stepID) => FindNextID(pointID, stepID, false);

    public virtual int FindNextID(int pointID, int stepID, bool reverse) => FindNext(pointID, stepID, reverse).stepID;

    public virtual EnemyWayPoint FindNext(int pointID, int stepID) => FindNext(pointID, stepID, false, false);

    public virtual EnemyWayPoint FindNext(int pointID, int stepID, bool reverse) => FindNext(pointID, stepID, reverse, false);

    /// <summary>
    /// Finds the waypoint with the closest step beyond stepID in the walking direction; closestStep
    /// starts at 99 forward or -1 backward as a "none found" marker, so forward search only accepts
    /// step IDs below 99.
    /// </summary>
    public virtual EnemyWayPoint FindNext(int pointID, int stepID, bool reverse, bool continueFind)
    {
        EnemyWayPoint result = null;
        float closestStep = reverse ? -1 : 99;
        EnemyWayPoint sp;
        IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(waypointGroup);
        while (enumerator.MoveNext())
        {
			object obj = enumerator.Current;
            if (!(obj is EnemyWayPoint))
			{
				obj = Boo.Lang.Runtime.RuntimeServices.Coerce(obj, typeof(EnemyWayPoint));
			}
			sp=(EnemyWayPoint)obj;
            // Example with steps {0,1,2,3} and stepID 1: forward picks 2, reverse picks 0.
            if (reverse ? sp.stepID < stepID && sp.stepID > closestStep : sp.stepID > stepID && sp.stepID < closestStep)
            {
                closestStep = sp.stepID;
                UnityRuntimeServices.Update(enumerator, sp);
                result = sp;
                UnityRuntimeServices.Update(enumerator, sp);
            }
		}
        // When nothing lies beyond stepID, forward wraps to step 0 and reverse jumps to the
        // highest step; with continueFind it instead searches the opposite direction once, passing
        // false so it cannot recurse again.
        return closestStep != (!reverse ? 99 : -1)? result : !continueFind ? !reverse ? Find(pointID, 0) : FindEnd(pointID) : FindNext(pointID, stepID, !reverse, false);
    }

    /// <summary>
    /// Same search limited to waypoints whose flag_Dodge_Setting equals movingStatus; when none
    /// qualifies and continueFind is false, it returns the waypoint at the current step.
    /// </summary>
    public virtual EnemyWayPoint FindNext(int pointID, int stepID, bool reverse, bool continueFind, int movingStatus)
    {
        EnemyWayPoint result = null;
        float closestStep = reverse ? -1 : 99;
        EnemyWayPoint sp;
        IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(waypointGroup);
        while (enumerator.MoveNext())
        {
			object obj = enumerator.Current;
            if (!(obj is EnemyWayPoint))
			{
				obj = Boo.Lang.Runtime.RuntimeServices.Coerce(obj, typeof(EnemyWayPoint));
			}
			sp=(EnemyWayPoint)obj;
            if (sp.flag_Dodge_Setting == movingStatus && (reverse ? sp.stepID < stepID && sp.stepID > closestStep : sp.stepID > stepID && sp.stepID < closestStep))
            {
                closestStep = sp.stepID;
                UnityRuntimeServices.Update(enumerator, sp);
                result = sp;
                UnityRuntimeServices.Update(enumerator, sp);
            }
		}
        if (Debug.isDebugBuild)
        {
            Debug.Log(RuntimeServices.op_Addition("FindNext closestID = ", (object)closestStep));
        }
        return closestStep != (!reverse ? 99 : -1) ? result : !continueFind ? Find(pointID, stepID) : FindNext(pointID, stepID, !reverse, false, movingStatus);
    }

    public virtual EnemyWayPoint FindEnd(int pointID) => FindEnd(pointID, false);

    /// <summary>
    /// Forward returns the waypoint with the highest step; highestStep starts at 0, so a route
    /// holding only step 0 yields null. Reverse returns step 0.
    /// </summary>
    public virtual EnemyWayPoint FindEnd(int pointID, bool reverse)
    {
        EnemyWayPoint result;
        if (!reverse)
        {
            EnemyWayPoint result2 = null;
            float highestStep = 0f;
            EnemyWayPoint sp;
            IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(waypointGroup);
            while (enumerator.MoveNext())
            {
				object obj = enumerator.Current;
                if (!(obj is EnemyWayPoint))
				{
					obj = Boo.Lang.Runtime.RuntimeServices.Coerce(obj, typeof(EnemyWayPoint));
				}
				sp=(EnemyWayPoint)obj;
                if (sp.stepID > highestStep)
                {
                    highestStep = sp.stepID;
                    UnityRuntimeServices.Update(enumerator, sp);
                    result2 = sp;
                    UnityRuntimeServices.Update(enumerator, sp);
                }
			}
            result = result2;
        }
        else
        {
            result = Find(pointID, 0);
        }
        return result;
    }

    public virtual EnemyWayPoint Find(int pointIdx) => Find(EnemyWayPoint.getPointID(pointIdx), EnemyWayPoint.getStepID(pointIdx));

    /// <summary>
    /// Matches on stepID only and returns the first hit; pointID plays no part because
    /// waypointGroup already holds a single point's waypoints.
    /// </summary>
    public virtual EnemyWayPoint Find(int pointID, int stepID)
    {
        if (waypointGroup != null)
        {
            EnemyWayPoint enemyWayPoint;
            IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(waypointGroup);
            while (enumerator.MoveNext())
            {
				object obj = enumerator.Current;
                if (!(obj is EnemyWayPoint))
				{
					obj = Boo.Lang.Runtime.RuntimeServices.Coerce(obj, typeof(EnemyWayPoint));
				}
				enemyWayPoint=(EnemyWayPoint)obj;
                if (enemyWayPoint.stepID == stepID)
                {
                    return enemyWayPoint;
                }
			}
		}
        return null;
    }

    public virtual bool isEndPoint(int pointID, int stepID) => isEndPoint(pointID, stepID, false);

    /// <summary>
    /// Forward: true when no waypoint has a higher step than stepID. Reverse: true only at step 0.
    /// </summary>
    public virtual bool isEndPoint(int pointID, int stepID, bool reverse)
    {
        if (!reverse)
        {
            EnemyWayPoint sp;
            IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(waypointGroup);
            while (enumerator.MoveNext())
            {
				object obj = enumerator.Current;
                if (!(obj is EnemyWayPoint))
				{
					obj = Boo.Lang.Runtime.RuntimeServices.Coerce(obj, typeof(EnemyWayPoint));
				}
				sp=(EnemyWayPoint)obj;
                if (sp.stepID > stepID)
                {
                    return false;
                }
			}
            return true;
        }
        return stepID == 0;
    }

    /// <summary>
    /// MoveTowards returns false once the target is reached, so these wrappers return true on
    /// arrival.
    /// </summary>
    public virtual bool doMove(float speed) => !MoveTowards(start_waypointPosition, target_waypointPosition, speed, true, true, true, true);

    /// <summary>
    /// Passes changeAction false, so arrival does not zero the animation speed.
    /// </summary>
    public virtual bool doHideMove(float speed, bool changeAction) => !MoveTowards(start_waypointPosition, target_waypointPosition, speed, true, true, true, false);

    /// <summary>
    /// checkAngle off keeps full speed even while the unit is still turning toward the target.
    /// </summary>
    public virtual bool doTurnMove(float speed) => !MoveTowards(start_waypointPosition, target_waypointPosition, speed, true, true, false, false);

    public virtual bool doMove(float speed, bool checkAngle) => !MoveTowards(start_waypointPosition, target_waypointPosition, speed, true, true, checkAngle, true);

    /// <summary>
    /// No gravity and full 3D direction, so the unit can move vertically toward the target.
    /// </summary>
    public virtual bool do3DMove(float speed) => !MoveTowards(start_waypointPosition, target_waypointPosition, speed, false, false);

    /// <summary>
    /// In range only if within attackRange, then the first collider hit by a line to the target
    /// must be the target itself.
    /// </summary>
    public virtual bool CanSeeTarget()
    {
        checkTarget();
        bool result;
        if (!(Vector3.Distance(transform.position, target.position) <= attackRange))
        {
            result = false;
        }
        else
        {
            RaycastHit lookHit;
            lookHit = default(RaycastHit);
            result = UnityEngine.Physics.Linecast(transform.position, target.position, out lookHit) && lookHit.transform== target;
        }
        return result;
    }

    public virtual void AttackPlayer()
    {
    }

    /// <summary>
    /// Flattens the direction so only yaw changes, and ignores targets under 0.1 units away, where
    /// LookRotation would be unstable.
    /// </summary>
    public virtual void RotateTowards(Vector3 position)
    {
        Vector3 direction = position - transform.position;
        direction.y = 0;
        if (!(direction.magnitude >= 0.1f))
        {
            return;
        }
        transform.rotation = UnityEngine.Quaternion.Slerp(transform.rotation, UnityEngine.Quaternion.LookRotation(direction), rotationSpeed * UnityEngine.Time.deltaTime);
        transform.eulerAngles= new Vector3(0, transform.eulerAngles.y, 0);
    }

    /// <summary>
    /// Unlike RotateTowards, keeps the vertical component, so the unit can pitch toward the point.
    /// </summary>
    public virtual void SmoothLookAt(Vector3 position)
    {
        if (!((position - transform.position).magnitude >= 0.1f))
        {
            return;
        }
        Vector3 direction = position - transform.position;
        transform.rotation = UnityEngine.Quaternion.Slerp(transform.rotation, UnityEngine.Quaternion.LookRotation(direction), rotationSpeed * UnityEngine.Time.deltaTime);
    }

    public virtual bool MoveTowards(Vector3 startPosition, Vector3 targetPosition, float speed) => MoveTowards(startPosition, targetPosition, speed, true, true, true, true);

    public virtual bool MoveTowards(Vector3 startPosition, Vector3 targetPosition, float speed, bool useGravity, bool is2DMove) => MoveTowards(startPosition, targetPosition, speed, useGravity, is2DMove, true, true);

    /// <summary>
    /// Turns toward the target, moves one frame's worth, and returns true while still travelling;
    /// returns false when already within minumumStopRange or when this frame reaches the target,
    /// which is then snapped via stopMove.
    /// </summary>
    public virtual bool MoveTowards(Vector3 startPosition, Vector3 targetPosition, float speed, bool useGravity, bool is2DMove, bool checkAngle, bool changeAction)
    {
        Vector3 direction = targetPosition - transform.position;
        if (is2DMove)
        {
            direction.y = 0;
        }

        bool reached = false;
        if (!(direction.magnitude >= minumumStopRange))
        {
            if (changeAction)
            {
                aiAnimation.SetSpeed(0);
            }
            return false;
        }
        transform.rotation = UnityEngine.Quaternion.Slerp(transform.rotation, UnityEngine.Quaternion.LookRotation(direction), rotationSpeed * UnityEngine.Time.deltaTime);
        transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
        Vector3 velocity = default(Vector3);
        float speedFactor=default;
        if (is2DMove)
        {
            Vector3 forward = transform.TransformDirection(Vector3.forward);
            // Scales speed by how closely the unit faces the target: 60 degrees off gives 0.5, and
            // facing away clamps to 0 so the unit turns in place first.
            speedFactor = UnityEngine.Vector3.Dot(forward, direction.normalized);
            speedFactor = !checkAngle ? 1 : UnityEngine.Mathf.Clamp01(speedFactor);
            velocity = forward * speed * speedFactor;
        }
        else
        {
            // In this branch speedFactor stays 0, so the animation speed set below is 0.
            velocity = direction.normalized * speed;
        }
        Vector3 remaining = direction;
        // Reached when one frame's travel covers the remaining gap: speed 10 at 0.02 s moves 0.2,
        // so a remaining 0.15 counts as arrival.
        if (!(velocity.magnitude * UnityEngine.Time.deltaTime < remaining.magnitude))
        {
            reached = true;
        }

        checkCharacterController();
        if ((bool)characterController)
        {
            if (useGravity)
            {
                // SimpleMove takes a per-second velocity and applies gravity itself.
                characterController.SimpleMove(velocity);
            }
            else
            {
                // Move takes a per-frame displacement, hence the deltaTime factor.
                characterController.Move(velocity * UnityEngine.Time.deltaTime);
                transform.position = transform.position - velocity.y * UnityEngine.Physics.gravity * UnityEngine.Time.deltaTime;
            }
        }
        else
        {
            // Without a controller the transform is translated directly, with gravity added as a
            // per-frame offset.
            transform.position = transform.position + velocity * UnityEngine.Time.deltaTime;
            if (useGravity)
            {
                transform.position = transform.position + UnityEngine.Physics.gravity * UnityEngine.Time.deltaTime;
            }
        }
        aiAnimation.SetSpeed(speed * speedFactor);
        if (reached)
        {
            stopMove(targetPosition, is2DMove, changeAction);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Snaps X and Z (and Y for 3D moves) onto the target so a partial last step leaves no gap.
    /// </summary>
    public virtual void stopMove(Vector3 targetPosition, bool is2DMove, bool changeAction)
    {
        if (changeAction)
        {
            aiAnimation.SetSpeed(0);
        }
        Vector3 position = transform.position;
        position.x = targetPosition.x;
        transform.position = position;
        position = transform.position;
        position.z = targetPosition.z;
        transform.position = position;
        if (!is2DMove)
        {
            position = transform.position;
            position.y = targetPosition.y;
            transform.position = position;
        }
    }

    public virtual void Pause()
    {
        if (Debug.isDebugBuild)
        {
            Debug.LogWarning((object)RuntimeServices.op_Addition(name, "-> AI Pause"));
        }
        isPaused = true;
        // An AI spawned this frame has not started, and a corpse's switched-off copy never does: neither
        // has its animation script yet.
        if (aiAnimation != null)
            aiAnimation.modelAnimation.pausePlay();
    }

    /// <summary>
    /// Restarts the realtime reference of an active lightning or eat effect, and leaves animation
    /// paused while frozen.
    /// </summary>
    public virtual void Resume()
    {
        if (Debug.isDebugBuild)
        {
            Debug.LogWarning((object)RuntimeServices.op_Addition(name, "-> AI Resume"));
        }
        if (isLightning)
        {
            lightningTimePass = UnityEngine.Time.realtimeSinceStartup;
        }
        if (isEat)
        {
            eatTimePass = UnityEngine.Time.realtimeSinceStartup;
        }
        isPaused = false;
        if (!isFreeze && aiAnimation != null)
        {
            aiAnimation.modelAnimation.resumePlay();
        }
    }

    /// <summary>
    /// Freeze has its own flag, so Resume will not restart animation while it is set.
    /// </summary>
    public virtual void freezePause()
    {
        isFreeze = true;
        aiAnimation.modelAnimation.pausePlay();
    }

    public virtual void freezeResume()
    {
        isFreeze = false;
        aiAnimation.modelAnimation.resumePlay();
    }

    /// <summary>
    /// Destroys only this component; the GameObject and its other components remain.
    /// </summary>
    public virtual void do_DEAD() => UnityEngine.Object.Destroy(this);

    public virtual int getHP() => (int)hpScript.getHP();

    /// <summary>
    /// Ignored when the unit is not flashable; a fresh flash clears the previous status and action,
    /// and any attack in progress is broken off.
    /// </summary>
    public virtual void setFlashTime(float time)
    {
        if (isflashable)
        {
            if (!isFlashed)
            {
                preStatus = -1;
                preAction = -1;
            }
            isFlashed = true;
            isFlashedReset = true;
            isFlashResume = false;
            flashTime =UnityEngine.Mathf.Max(time - flashedTimeReduction, flashedTimeMin);
            if ((bool)aiAnimation)
            {
                aiAnimation.breakAttack();
            }
        }
    }

    /// <summary>
    /// Per-frame countdown: once at most 1 s remains it plays the flashed action once (guarded by
    /// isFlashResume); at 0 the flash ends. A 4 s flash plays it after about 3 s.
    /// </summary>
    public virtual void updateFlashStatus()
    {
        if (isFlashed)
        {
            flashTime -= UnityEngine.Time.deltaTime;
            if (!(flashTime > 0))
            {
                flashTime = 0f;
                isFlashed = false;
            }
            else if (!isFlashResume && !(flashTime > 1f))
            {
                isFlashResume = true;
                aiAnimation.Play(aiAnimation.getState(aiAnimation.getFlashedAction()), 1f, false);
            }
        }
    }

    /// <summary>
    /// Clears all flash state immediately and plays the flash-resume action.
    /// </summary>
    public virtual void resetFlashStatus()
    {
        isFlashed = false;
        isFlashedReset = false;
        isFlashResume = false;
        flashTime = 0;
        aiAnimation.Play(aiAnimation.getState(aiAnimation.getFlashResumeAction()), 0f, true);
    }

    public virtual bool Stop() => false;

    public virtual void setAnimatePhysics(bool OnOff) => aiAnimation.setAnimatePhysics(OnOff);

    /// <summary>
    /// Damage to a target tagged "Player" goes through the game controller; any other target must
    /// carry a ModelHP component.
    /// </summary>
    public virtual void applyDamage(float _damage)
    {
        checkTarget();
        if (target.gameObject.tag == "Player")
        {
            gameControl.applyDamage(_damage);
        }
        else
        {
            ModelHP modelHP = target.GetComponent("ModelHP") as ModelHP;
            modelHP.applyDamage(_damage);
        }
    }

    public virtual void applyStageHitPoint(int _mode)
    {
        // Modes 0 and 4 are ignored; every other mode notifies the game controller.
        switch (_mode)
        {
            case 0:
            case 4:
                break;
            default:
                gameControl.applyStageHitPoint();
                break;
        }
    }

    public virtual void setHurtStatus(bool canbeHurt) => hpScript.setHurtStatus(canbeHurt);

    /// <summary>
    /// Caches hpScript if needed and hides the melee dummy object it exposes.
    /// </summary>
    public virtual void setMeleeTip(bool show, float distance)
    {
        showMeleeTip = show;
        meleeDistance = distance;
        if (hpScript == null)
        {
            hpScript = GetComponent("ModelHP") as ModelHP;
        }

        melee_go = hpScript.meleeDummy;
        melee_go.SetActive(false);
    }

    /// <summary>
    /// Lightning replaces an active eat effect; the mission lightning counter rises only when
    /// lightning was not already active, so reapplying does not count twice.
    /// </summary>
    public virtual void setLightning(float _speed, float effect_time)
    {
        if (isEat)
        {
            eatTime = 0;
            eatTimeCnt = 0;
            isEat = false;
            isEatReset = false;
            isEatResume = false;
            aiAnimation.setShowEatObject(false);
            // Cancelling eating takes it back off the watermelon counter.
            ConstInstance.setMissionEatWatermelonNum(-1);
        }
        else if (!isLightning)
        {
            preStatus = -1;
            preAction = -1;
        }

        if (!isLightning)
        {
            ConstInstance.setMissionLightningNum(1);
        }

        // With effect_time 3 both values become 2.5; with 0.2, lightningTime stays -0.3 while
        // lightningTimeCnt is raised to 0.5.
        lightningTime = effect_time - 0.5f;
        lightningTimeCnt = effect_time - 0.5f;
        lightningTimePass = UnityEngine.Time.realtimeSinceStartup;
        if (!(lightningTimeCnt >= 0))
        {
            lightningTimeCnt = 0.5f;
        }

        isLightning = true;
        isLightningReset = true;
        isLightningResume = false;
    }

    public virtual void updateLightningStatus()
    {
    }

    /// <summary>
    /// Mirrors setLightning: eating cancels active lightning and takes it off its mission counter,
    /// and the watermelon counter rises only on a fresh eat.
    /// </summary>
    public virtual void setEat(float effect_time)
    {
        if (isLightning)
        {
            lightningTime = 0;
            lightningTimeCnt = 0;
            isLightning = false;
            isLightningReset = false;
            isLightningResume = false;
            ConstInstance.setMissionLightningNum(-1);
        }
        else if (!isEat)
        {
            preStatus = -1;
            preAction = -1;
        }

        if (!isEat)
        {
            ConstInstance.setMissionEatWatermelonNum(1);
        }

        eatTime = effect_time;
        eatTimeCnt = effect_time;
        eatTimePass = UnityEngine.Time.realtimeSinceStartup;
        if (!(eatTimeCnt >= 0))
        {
            eatTimeCnt = 0;
        }

        isEat = true;
        isEatReset = true;
        isEatResume = false;
        setEffectState(true);
    }

    public virtual void updateEatStatus()
    {
    }

    public virtual void setCanEffect(bool _can) => canEffect = _can;

    public virtual bool getCanEffect() => canEffect;

    public virtual bool checkCanEffect() => false;

    public virtual void setEffectState(bool _y_n) => isEffectState = _y_n;

    /// <summary>
    /// ToBuiltin copies the script Array into a typed array; elements must convert to the requested
    /// type.
    /// </summary>
    public static float[] ArrayConvertToFloat(Array _array) => (float[])_array.ToBuiltin(typeof(float));

    public static int[] ArrayConvertToInt(Array _array) => (int[])_array.ToBuiltin(typeof(int));

    public virtual void Main()
    {
    }
}
