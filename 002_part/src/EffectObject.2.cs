using UnityEngine;
[System.Serializable]
public class EffectObject : MonoBehaviour
{
	public bool isPlaying;
	public int priority;
	public bool isBreak;
	public ParticleSystem[] myParticleSystem;

	public EffectObject()
	{
		priority = 128;
	}

	public virtual void Awake()
	{
		// Cached once, so particle systems added later are not checked.
		myParticleSystem = GetComponentsInChildren<ParticleSystem>();
	}

	/// <summary>
	/// Once setEffectData has started it, removes this component when no child particle system is
	/// still playing; an empty array counts as finished.
	/// </summary>
	public virtual void Update()
	{
		bool isMyPlay = true;
		int i = 0;
		int cnt = 0;
		int max = myParticleSystem.Length;

		if (isPlaying)
		{
			for (; i < max; ++i)
			{
				if (myParticleSystem[i].isPlaying == isMyPlay)
				{
					break;
				}
				cnt++;
			}
			if (cnt == max) Destroy(this);
		}
	}
	public virtual void setEffectData(int _priority, bool _is_break)
	{
		isPlaying = true;
		priority = _priority;
		isBreak = _is_break;
	}
	public virtual void eoInit()
	{
		isPlaying = false;
		priority = 128;
		isBreak= false;
	}
}
