/// <summary>
/// On Start, swaps its particle prefab between normal and low variants according to the effect
/// level; destroy spawns that effect at this spot, then removes the object after delayTime.
/// </summary>
[System.Serializable]
public class DestroyScript : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject object1Particle;

	public EFFECTKIND effectKind = EFFECTKIND.Max;

	public virtual void loadDynamicResource()
	{
		Effect_Level effectLevel = ConstInstance.getEffectLevel();
		// High effect level gives "_low" as the text to strip; any other level leaves the suffix
		// empty, so the else branch loads the "_low" variant.
		string suffix = ((effectLevel != Effect_Level.High) ? string.Empty : "_low");
		string effectName = default(string);
		if (!(suffix == string.Empty))
		{
			if ((bool)object1Particle)
			{
				// Removing the suffix changes the name only for a low variant, so only those are
				// reloaded under the stripped name.
				effectName = object1Particle.name.Replace(suffix, string.Empty);
				if (effectName != object1Particle.name)
				{
					// Resources.Load returns null when no prefab sits at that path, and destroy
					// then spawns no effect.
					object1Particle = UnityEngine.Resources.Load(Boo.Lang.Runtime.RuntimeServices.op_Addition("Prefab/particles/WeaponEffect/", effectName)) as UnityEngine.GameObject;
				}
			}
		}
		else if ((bool)object1Particle)
		{
			effectName = object1Particle.name;
			if (!effectName.Contains("_low"))
			{
				object1Particle = UnityEngine.Resources.Load(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("Prefab/particles/WeaponEffect/", effectName), "_low")) as UnityEngine.GameObject;
			}
		}
	}

	public virtual void Start()
	{
		loadDynamicResource();
	}

	public virtual void destroy(float delayTime)
	{
		if ((bool)object1Particle)
		{
			if (effectKind != EFFECTKIND.Max)
			{
				// The rotation turns the forward axis to world up, so the effect points upward.
				// Any kind other than Max goes to addObject with its index; Max falls through to
				// playParticleSystem.
				EffectAmountManager.addObject((int)effectKind, object1Particle, this.transform.position, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.forward, UnityEngine.Vector3.up));
			}
			else
			{
				EffectAmountManager.playParticleSystem(object1Particle, this.transform.position, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.forward, UnityEngine.Vector3.up));
			}
		}
		UnityEngine.Object.Destroy(this.gameObject, delayTime);
	}

	public virtual void Main()
	{
	}
}
