/*
 * Tracks a weapon's aim offset from the crosshair centre as shots are fired. SetAimData turns
 * per-weapon accuracy and recoil levels into screen-scaled step sizes. GetAimDeviationPos is
 * called once per shot: it pushes the offset up by recoil plus random spread and returns it
 * clamped to AttackRangeRect, and it also records a scattered hit position. Update later pulls the
 * offset back toward zero after a short delay, and resets all state once both axes reach zero.
 * TrajectoryToDirection decides whether horizontal drift goes left, right or both ways, and
 * CheckRectRange can flip it when the offset reaches a side.
 */
using UnityEngine;
using Paladin.Util;

[System.Serializable]
public class AccuracyControl : MonoBehaviour
{
	private float accuracyDeviationUnit = 1;
	public int accuracyLv;

	public float accuracyShakeResume = 3;
	public Vector2 accuracyShakeResumeV2;
	private bool isAccuracyShakeResumeV2;
	public float accuracyShakeNum;
	private float recoilUnit = 2;
	public int recoilLv;
	public float recoilNum;

	public Vector2 deviationAimPos;
	public Vector2 hitPos;
	public float upCnts;
	public Rect AttackRangeRect = new Rect(-40, -50, 40, 50);
	private float recoveryTime;
	public bool isRecoil;
	private int FireCnt;
	public int TrajectoryToDirection;
	private bool isRrapidFire; //是否是連續射擊

	public float aimYResume;
	private bool isPlay;
	private float RealScaleY;
	public bool testSet;

	public virtual void Start()
	{
		RealScaleY = ScreenParameter.getRealScaleY();
		// CheckRectRange treats width and height as the right and top limits rather than as sizes.
		// Start must run before SetAimData, because until then RealScaleY is zero and every scaled
		// unit comes out zero.
		AttackRangeRect = new Rect(-5 * RealScaleY, -15* RealScaleY, 5* RealScaleY, 18* RealScaleY);
	}

	public virtual void ResetData()
	{
		upCnts = 0;
		deviationAimPos.x = 0;
		deviationAimPos.y = 0;
		isRecoil = false;
		// The integer overload of Random.Range excludes its upper bound, so this picks -1, 0 or 1.
		TrajectoryToDirection = Random.Range(-1, 2);
	}

	public virtual void SetAimData(bool is_rrapid_fire, 
	                       int accuracy_lv, float accuracy_unit, float shake_resume,
	                       int recoil_lv, float recoil_unit, float recoil_resume, float recovery_time)
	{
		isRrapidFire = is_rrapid_fire;
		recoveryTime = recovery_time;

		//準度
		accuracyDeviationUnit = accuracy_unit * RealScaleY;
		accuracyLv = accuracy_lv;
		// Example: an accuracy_unit of 1 at a scale of 1 with an accuracy_lv of 5 gives a shake of
		// 0.5.
		accuracyShakeNum = accuracyDeviationUnit * accuracyLv / 10;
		accuracyShakeResume = shake_resume* RealScaleY;
		// Normalising a zero offset gives a zero vector, so the recovery speed stays zero until
		// Update recomputes it after a shot.
		accuracyShakeResumeV2 = deviationAimPos.normalized* accuracyShakeResume;
		accuracyShakeResumeV2 = new Vector2(Mathf.Abs(accuracyShakeResumeV2.x), Mathf.Abs(accuracyShakeResumeV2.y));

		//後座力
		recoilUnit = recoil_unit* RealScaleY;
		recoilLv = recoil_lv;
		// Example: a recoil_unit of 2 and a recoil_lv of 3 push the offset up 6 per shot.
		recoilNum = recoilUnit * recoilLv;
	}

	public virtual Vector2 GetAimDeviationPos()
	{
		Vector2 clampedAim = new Vector2(0, 0);

		isRecoil = true;

		float doubleAccuracyShake = accuracyShakeNum + accuracyShakeNum;
		// Example: a shake of 0.5 and a unit of 1 give double = 1, normal = 3, max = 4 and half =
		// 2.
		float normal = doubleAccuracyShake + doubleAccuracyShake + accuracyDeviationUnit;
		float max = doubleAccuracyShake + doubleAccuracyShake + doubleAccuracyShake + accuracyDeviationUnit;
		float half = doubleAccuracyShake + accuracyDeviationUnit;

		// hitPos starts from the offset as it stood before this shot's kick.
		hitPos = deviationAimPos;

		deviationAimPos.y += recoilNum;
		
		// Single shots reroll the drift direction every time, while rapid fire keeps it across the
		// burst.
		if(!isRrapidFire)TrajectoryToDirection = Random.Range(-1, 2); 
		
		if(TrajectoryToDirection == 0)				 deviationAimPos.x += Random.Range(-half, half);
		else if(TrajectoryToDirection > 0) deviationAimPos.x += Random.Range(0, normal);
		else							   deviationAimPos.x -= Random.Range(0, normal);
		
		deviationAimPos.y += Random.Range(0, max);

		// hitPos gets a smaller scatter on the same side as the aim drift, and it is not clamped.
		if(TrajectoryToDirection == 0)				 hitPos.x += Random.Range(-doubleAccuracyShake, doubleAccuracyShake);
		else if(TrajectoryToDirection > 0) hitPos.x += Random.Range(0, doubleAccuracyShake);
		else							   hitPos.x -= Random.Range(0, doubleAccuracyShake);
		hitPos.y += Random.Range(-doubleAccuracyShake, doubleAccuracyShake);

		clampedAim.x = deviationAimPos.x;
		clampedAim.y = deviationAimPos.y;

		clampedAim = CheckRectRange(AttackRangeRect, clampedAim);

		deviationAimPos.x = clampedAim.x;
		deviationAimPos.y = clampedAim.y;

		// Recovery in Update waits until this value has counted down to zero.
		upCnts = Time.deltaTime;

		isPlay = true;
		// Makes Update recompute the recovery speed from the new offset direction.
		isAccuracyShakeResumeV2 = true;

		return deviationAimPos;
	}
	
	public virtual Vector2 CheckRectRange(Rect range, Vector2 pos2)
	{
		Vector2 clamped = pos2;

		// Counts shots since the last full recovery; Update resets it.
		FireCnt++;

		if(!range.Contains(pos2))
		{
			// Example: a width of 5 gives ±1 of jitter at the edge.
			float jitter = range.width / 5;
			
			// x > 
			if(!(pos2.x < range.width))
			{
				clamped.x = range.width + Random.Range(-jitter, jitter);
				
				// After more than five shots, hitting the right side turns the drift left.
				if(FireCnt > 5 && TrajectoryToDirection >= 0)TrajectoryToDirection = -1;
			}// x <
			else if(!(pos2.x > range.x))
			{
				clamped.x = range.x + Random.Range(-jitter, jitter);
				
				if(FireCnt > 5 && TrajectoryToDirection <= 0)TrajectoryToDirection = 1;
			}
			
			// y >
			if(!(pos2.y < range.height))
			{
				clamped.y = range.height + Random.Range(-jitter, jitter);
				
				// Straight-up drift that reaches the top picks a new direction, which may be 0
				// again.
				if(TrajectoryToDirection == 0)TrajectoryToDirection = Random.Range(-1, 2);
			}// y <
			else if(!(pos2.y > range.y))
			{
				clamped.y = range.y + Random.Range(-jitter, jitter);
			}
		}

		return clamped;
	}

	public virtual Rect GetMaxAttackRange()
	{
		Rect range = new Rect(0, 0, 0, 0);

		// This builds a square centred on zero. Example: recoilLv 3 with unit 2, and a shake of
		// 0.5 with unit 1, give the range -6.5 to 6.5 on both axes.
		range.x		= -(recoilLv * recoilUnit + accuracyShakeNum * accuracyDeviationUnit);
		range.width	= -range.x;

		range.y		= range.x;
		range.height= -range.y;

		return range;
	}

	public virtual void Update()
	{
		if(isRecoil)
		{
			if(upCnts == 0)
			{
				//恢復瞄準
				if(isAccuracyShakeResumeV2)
				{
					isAccuracyShakeResumeV2 = false; 

					// The speed on each axis is proportional to the offset direction, so both axes
					// reach zero together. Example: an offset of (3,4) with a resume of 3 gives
					// (1.8, 2.4) per second, and both axes finish in about 1.67 s.
					accuracyShakeResumeV2 = deviationAimPos.normalized* accuracyShakeResume;
					accuracyShakeResumeV2 = new Vector2(Mathf.Abs(accuracyShakeResumeV2.x), Mathf.Abs(accuracyShakeResumeV2.y));
				}
				
				//準度恢復
				if(deviationAimPos.x > 0)
				{
					deviationAimPos.x -= accuracyShakeResumeV2.x * Time.deltaTime;

					// Clamping at zero stops the offset overshooting. It also makes the exact-zero
					// check below reachable.
					if(deviationAimPos.x < 0)deviationAimPos.x = 0;
				}
				else if (deviationAimPos.x < 0)
				{
					deviationAimPos.x += accuracyShakeResumeV2.x * Time.deltaTime;

					if(deviationAimPos.x > 0)deviationAimPos.x = 0;
				}
				
				if(deviationAimPos.y > 0)
				{
					deviationAimPos.y -= accuracyShakeResumeV2.y * Time.deltaTime;

					if(deviationAimPos.y < 0)deviationAimPos.y = 0;
				}
				else if (deviationAimPos.y < 0)
				{
					deviationAimPos.y += accuracyShakeResumeV2.y * Time.deltaTime;

					if(deviationAimPos.y > 0)deviationAimPos.y = 0;
				}
				
				//都恢復了
				if(deviationAimPos.x == 0 && deviationAimPos.y == 0)
				{
					ResetData();
					FireCnt = 0;
					// ResetData randomises the direction; this overwrites it with 0.
					TrajectoryToDirection = 0;
					aimYResume = 1;
				}
			}
			else
			{
				upCnts -= Time.deltaTime;
				// getIsPlay reports true only from a shot until the first countdown frame.
				isPlay = false;
				if(upCnts <= 0)upCnts = 0;
			}
		}
	}

	public virtual bool getIsPlay(){return isPlay;}
	/// <summary>
	/// Either argument value simply resets the aim data.
	/// </summary>
	public virtual void setEnable(bool y_n){ResetData();}
}
