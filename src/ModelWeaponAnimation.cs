/*
 * Adds a spin-up to ModelWeapon. Each Fire call adds the real time since the previous call to
 * runRate, and the shot reaches ModelWeapon.Fire only once runRate exceeds fireRate. Update winds
 * runRate down after firing stops, spins roationObject in proportion to runRate plus the firing
 * window, and replays the ready sound with a pitch that falls as runRate rises.
 */
using System;
using UnityEngine;

[Serializable]
public class ModelWeaponAnimation : ModelWeapon
{
	public Transform roationObject;

	private float fireRate;

	private float fireRateOver;

	public Vector3 roation;

	public float runRate;

	private bool isFire;

	private float isFireCnt;

	private float saveTime;

	public float soundLingth;

	public float soundLingthCnt;

	public ModelWeaponAnimation()
	{
		fireRateOver = 0.8f;
	}

	public override bool Fire()
	{
		float elapsed;
		// After an idle reset (saveTime 0) the first call can't measure a gap, so it adds one
		// frame's deltaTime instead.
		if (saveTime == 0f)
		{
			saveTime = Time.realtimeSinceStartup;
			elapsed = Time.deltaTime;
		}
		else
		{
			elapsed = Time.realtimeSinceStartup - saveTime;
			saveTime = Time.realtimeSinceStartup;
		}
		runRate += elapsed;
		isFire = true;
		// Opens a 0.4 s window; if Update sees no further Fire within it, firing counts as
		// stopped.
		isFireCnt = 0.4f;
		int fired;
		if (!(runRate <= fireRate))
		{
			base.Fire();
			if (!(runRate <= fireRateOver))
			{
				// Capped at 0.8, so after firing stops it winds down to zero in 0.4 s at the
				// double-speed decay.
				runRate = fireRateOver;
			}
			soundLingth = 0f;
			fired = 1;
		}
		else
		{
			fired = 0;
		}
		return fired != 0;
	}

	public override void Update()
	{
		base.Update();
		if (!isFire)
		{
			if (!(runRate <= 0f))
			{
				// Decays at twice real time and is clamped at zero.
				runRate -= Time.deltaTime + Time.deltaTime;
				if (!(runRate >= 0f))
				{
					runRate = 0f;
				}
			}
		}
		else
		{
			isFireCnt -= Time.deltaTime;
			if (!(isFireCnt >= 0f))
			{
				isFire = false;
				saveTime = 0f;
			}
		}
		if (!(runRate <= 0f) || !(isFireCnt <= 0f))
		{
			soundLingthCnt += Time.deltaTime;
			if (!(roationObject == null))
			{
				roationObject.Rotate(roation * (runRate + isFireCnt));
			}
		}
		if (!(runRate >= fireRate) && !(runRate <= 0f) && !(soundLingthCnt < soundLingth))
		{
			// The pitch falls as runRate rises: at runRate 0.3 the speed is 1.0. soundLingth then
			// holds off the next replay until the clip has finished at that speed.
			readySpeed = 1.3f - runRate;
			PlayReadySound();
			soundLingth = readyClips[0].length / readySpeed;
			soundLingthCnt = 0f;
		}
	}
}
