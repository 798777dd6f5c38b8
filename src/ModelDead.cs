/*
 * Ragdoll death handling that applies a hit or explosion force to the ragdoll bodies and then
 * removes the object after a delay. forceEffect sets removeTimeCnt to 0, which starts the
 * countdown in Update, and setRevival sets it back to -1 to stop it. When the countdown runs out,
 * an optional explosion object spawns and the object is destroyed. lowEffectSet can strip an
 * 11-body ragdoll down before the force is applied.
 */
using UnityEngine;

[System.Serializable]
public class ModelDead : MonoBehaviour
{
	public float forcePower = 10f;
	public float forceRadius = 3.5f;
	public Vector3 forcePosition;
	public float removeTime = 3f;
	/// <summary>
	/// -1 means idle, and any value above -1 means the countdown is running.
	/// </summary>
	protected float removeTimeCnt = -1f;
	public HurtKind hurtKind;
	public Renderer headRender;

	public Rigidbody[] ragdollRigidbody;

	public bool isDead;
	public bool isHitFly;
	public Transform bombDummy;
	public GameObject explosionObject;
	/// <summary>
	/// Static, so every instance shares the range used to rescale bomb power for large radii.
	/// </summary>
	[System.NonSerialized]
	public static float jarForceMin = 90f;
	[System.NonSerialized]
	public static float jarForceMax = 500f;
	public float flyPower;
	Vector3 moveDirection;


	public float timeToDestoryAssignObj;
	public GameObject[] assignObj;

	void Start()
	{
		if(isDead)
		{
			if(timeToDestoryAssignObj > 0)
			{
				if(assignObj.Length > 0)
				{
					for(int i=0; i<assignObj.Length; ++i)
					{
						if(assignObj[i])
						{
							// Detaching lets these objects outlive the destruction of this object
							// until their own timer ends.
							assignObj[i].transform.parent = null;
							ParticleSystem[] p_ParticleSystems = assignObj[i].GetComponentsInChildren<ParticleSystem>() as ParticleSystem[];

							foreach (ParticleSystem ps in p_ParticleSystems)
							{
								if(ps) ps.Stop();
							}
							Destroy(assignObj[i], timeToDestoryAssignObj);
						}
					}
				}
			}
		}
	}

	void Update()
	{
		// A removeTime of zero or less turns off removal entirely.
		if(removeTime > 0) {
			if (removeTimeCnt > -1) {
				removeTimeCnt += Time.deltaTime;
				// For example, with removeTime 3 the object is destroyed about three seconds after
				// forceEffect.
				if (removeTimeCnt > removeTime) {
					if(explosionObject)
					{
						GameObject obj = (GameObject) Instantiate(explosionObject);
						Vector3 pos = new Vector3();
						if (obj != null) {
							// The first ragdoll body moves with the corpse, so the explosion
							// spawns there rather than at the root.
							if(ragdollRigidbody != null && ragdollRigidbody.Length > 0)
							{
								pos = ragdollRigidbody[0].transform.position;
							}
							else
							{
								pos = transform.position;
							}
							obj.transform.position = pos;
							BombEffectAmountManager.Add(obj);
						}
					}

					Destroy (gameObject);
				}
			}
		}
	}

	/// <summary>
	/// force_kind is cast straight to HurtKind, so it must match that enum's values.
	/// </summary>
	public virtual void forceEffect(float power, float radius, Vector3 pos, int force_kind)
	{
		forcePower = power;
		forceRadius = radius;
		forcePosition = pos;
		hurtKind = (HurtKind) force_kind;
		forceEffect();
	}

	public virtual void lowEffectSet()
	{
		int i = 0;
		int myRagdollLength = 0;
		CharacterJoint joint = null;
		Collider targetCollider = null;
		Rigidbody uprigidbody = null;
		Rigidbody myRigidbody = null;
		CharacterJoint myJoint = null;

		myRagdollLength = (ragdollRigidbody != null) ? ragdollRigidbody.Length : 0;
		// Only the 11-body layout is handled, and any other length is left untouched.
		if (myRagdollLength == 11) {
			for (i = 0; i < myRagdollLength; i++) {
				if (ragdollRigidbody [i] != null) {
					// uprigidbody keeps the connectedBody of the last removed joint. A later CTRL,
					// HEAD or calf body in the loop is then reattached to that body, bridging the
					// removed link.
					if (i == (int) RagdollMyIndex.PELVIS || i == (int) RagdollMyIndex.NECK || i == (int) RagdollMyIndex.R_THIGH || i == (int) RagdollMyIndex.L_THIGH) {
						joint = ragdollRigidbody [i].GetComponent<CharacterJoint> ();
						if (joint)
							uprigidbody = joint.connectedBody;
						if (joint)
							Destroy (joint);
						targetCollider = ragdollRigidbody [i].GetComponent<Collider> ();
						if (targetCollider)
							Destroy (targetCollider);
						Destroy (ragdollRigidbody [i]);
						ragdollRigidbody [i] = null;
					} else if (i == (int) RagdollMyIndex.CTRL || i == (int) RagdollMyIndex.HEAD || i == (int) RagdollMyIndex.R_CALF || i == (int) RagdollMyIndex.L_CALF) {
						myJoint = ragdollRigidbody [i].GetComponent<CharacterJoint> ();
						if (uprigidbody && myJoint)
							myJoint.connectedBody = uprigidbody;
					}
				}
			}
			// The dropped bodies leave the array, so the force effect and the removal reach only
			// the bodies left.
			ragdollRigidbody = System.Array.FindAll (ragdollRigidbody, rb => rb != null);
		}
	}

	public virtual void forceEffect()
	{
		removeTimeCnt = 0f;

		float hopPower = 0f;
		if (isHitFly)
			hopPower = forcePower;

		Vector3 pos = transform.position;

		for(int i=0; i<ragdollRigidbody.Length; ++i)
		{
			Rigidbody _rigidbody = ragdollRigidbody[i];
			if(flyPower > 0f && moveDirection != Vector3.zero)
				_rigidbody.velocity = moveDirection * flyPower;

            if (hurtKind == HurtKind.GrenadeBomb || hurtKind == HurtKind.OilBomb || hurtKind == HurtKind.MGL)
            {
                // With radius 50 or more, body 0 gets no force and only sets the position and
                // rescales forcePower. For example, power 250 gives t 0.5, so Lerp(90, 500, 0.5)
                // is 295. Lerp clamps t, so the result stays within 90 to 500. forcePower is
                // overwritten, so each call rescales it again.
                if (forceRadius >= 50f)
                {
                    if (i == 0)
                    {
                        if (bombDummy)
                            pos = bombDummy.position;
                        else
                            pos = forcePosition;

                        forcePower = Mathf.Lerp(jarForceMin, jarForceMax, forcePower / jarForceMax);
                    }
                    else
                    {
                        // Only the last body gets a random z offset of up to 0.5.
                        if (i == ragdollRigidbody.Length - 1)
                            pos.z = pos.z + Random.Range(0f, 0.5f);
                        _rigidbody.AddExplosionForce(forcePower, pos, 1f);
                    }
                }
                else
                    _rigidbody.AddExplosionForce(forcePower, forcePosition, forceRadius, 3f);
            }
			else if(hurtKind == HurtKind.HeadShot || isHitFly)
			{
				// hopPower is zero unless isHitFly is set. For example, with isHitFly and
				// forcePower 10 the force is (0, 5, -10).
				_rigidbody.AddForceAtPosition(new Vector3(0f, hopPower* 0.5f, -forcePower), forcePosition);
			}
		}

		if(headRender != null)
			headRender.material.SetTextureOffset("_MainTex", new Vector2(0.5f, 0f));
	}

	public virtual void setRevival()
	{
		isHitFly = false;
		isDead = false;
		removeTimeCnt = -1;
	}

	public virtual void hideSelf()
	{
		// Deactivation comes with a full reset, so a reused object starts idle and alive.
		gameObject.active = false;
		setRevival ();
	}

	public virtual void setMoveDirection(Vector3 _v3)
	{
		moveDirection = _v3;
	}
}
