[System.Serializable]
public class DestroyScript : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject object1Particle;

	public EFFECTKIND effectKind = EFFECTKIND.Max;

	/// <summary>
	/// Swaps the effect prefab to match the quality setting by adding or removing the "_low" suffix
	/// and reloading from Resources.
	/// </summary>
	public virtual void loadDynamicResource()
	{
		Effect_Level effectLevel = ConstInstance.getEffectLevel();
		// High effect level gives "_low" as the text to strip; any other level leaves y empty, so
		// the else branch loads the "_low" variant.
		string y = ((effectLevel != Effect_Level.High) ? string.Empty : "_low");
		string text = default(string);
		if (!(y == string.Empty))
		{
			if ((bool)(UnityEngine.Object)object1Particle)
			{
				string name = (text = ((UnityEngine.Object)object1Particle).name.Replace(y, string.Empty));
				// Reloads only if the name actually changed.
				if (name != ((UnityEngine.Object)object1Particle).name)
				{
					object1Particle = UnityEngine.Resources.Load(Boo.Lang.Runtime.RuntimeServices.op_Addition("Prefab/particles/WeaponEffect/", text)) as UnityEngine.GameObject;
				}
			}
		}
		else if ((bool)(UnityEngine.Object)object1Particle)
		{
			text = ((UnityEngine.Object)object1Particle).name;
			if (!text.Contains("_low"))
			{
				object1Particle = UnityEngine.Resources.Load(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("Prefab/particles/WeaponEffect/", text), "_low")) as UnityEngine.GameObject;
			}
		}
	}

	public virtual void Start()
	{
		loadDynamicResource();
	}

	/// <summary>
	/// Spawns the effect at this position, turned from forward to up, then destroys this object
	/// after delayTime.
	/// </summary>
	public virtual void destroy(float delayTime)
	{
		if ((bool)(UnityEngine.Object)object1Particle)
		{
			// EFFECTKIND.Max marks no kind, so the effect plays directly instead of going through
			// the per-kind pool.
			if (effectKind != EFFECTKIND.Max)
			{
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
