// Stand-in for Unity's particles: ParticleSystem (plays for its duration, longer while it loops) and the
// legacy ParticleEmitter / ParticleRenderer / Particle. Nothing is drawn; particles are plain records that age.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Particles change only in Animate. Each frame it ages the records, drops the expired ones and
	/// spawns new ones at the emission rate, carrying the fractional remainder from frame to frame.
	/// Play and Stop only set the flags that Animate reads.
	/// </summary>
	public class ParticleSystem : Component
	{
		public float duration = 5f, startLifetime = 5f, startSize = 1f, startDelay;
		public float playbackSpeed = 1f, emissionRate = 10f;
		public bool loop = true, playOnAwake = true, enableEmission = true;
		public int maxParticles = 1000;
		[System.NonSerialized] bool playing, emitting;
		[System.NonSerialized] float emitCarry;
		[System.NonSerialized] readonly List<float> ages = new List<float>();
		public float time { get; set; }

		public bool isPlaying => playing;

		IEnumerable<ParticleSystem> Systems(bool withChildren) => withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this };
		public void Play() => Play(true);
		public void Play(bool withChildren)
		{
			foreach (ParticleSystem p in Systems(withChildren))
			{
				if (!p.playing) { p.time = 0f; p.emitCarry = 0f; }
				p.playing = p.emitting = true;
			}
		}
		public void Stop() => Stop(true);
		public void Stop(bool withChildren) { foreach (ParticleSystem p in Systems(withChildren)) { p.playing = p.emitting = false; } }
		public void Emit(int count) { for (int i = 0; i < count && ages.Count < maxParticles; i++) ages.Add(0f); }

		internal override void Awoken() { if (playOnAwake) Play(false); }

		internal override void Animate()
		{
			float dt = Time.deltaTime * playbackSpeed;
			for (int i = ages.Count - 1; i >= 0; i--)
				if ((ages[i] += dt) >= startLifetime) ages.RemoveAt(i);
			if (!playing) return;
			time += dt;
			float active = time - startDelay;
			if (emitting && enableEmission && active > 0f)
			{
				emitCarry += emissionRate * Mathf.Min(dt, active);
				Emit((int)emitCarry);
				emitCarry -= (int)emitCarry;
			}
			if (active < duration) return;
			if (loop) time -= duration;
			else
			{
				emitting = false;
				if (ages.Count == 0) { playing = false; time = 0f; }
			}
		}
	}

	public struct Particle
	{
		public Vector3 position, velocity;
		public float energy, startEnergy, size;
		public Color color;
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true, enabled = true, useWorldSpace = true;
		public float minSize = 0.1f, maxSize = 0.1f, minEnergy = 3f, maxEnergy = 3f, minEmission = 50f, maxEmission = 50f;
		public Vector3 worldVelocity, localVelocity;
		[System.NonSerialized] List<Particle> live = new List<Particle>();
		[System.NonSerialized] float emitCarry;

		public Particle[] particles { get => live.ToArray(); set => live = value.Where(p => p.energy > 0f).ToList(); }
		public void Emit(int count)
		{
			for (int i = 0; i < count; i++)
			{
				float e = Random.Range(minEnergy, maxEnergy);
				live.Add(new Particle
				{
					position = useWorldSpace ? transform.position : Vector3.zero, velocity = worldVelocity + transform.TransformDirection(localVelocity),
					energy = e, startEnergy = e, size = Random.Range(minSize, maxSize), color = Color.white,
				});
			}
		}

		internal override void Animate()
		{
			if (!enabled) return;
			float dt = Time.deltaTime;
			for (int i = live.Count - 1; i >= 0; i--)
			{
				Particle p = live[i];
				p.energy -= dt;
				p.position += p.velocity * dt;
				if (p.energy <= 0f) live.RemoveAt(i); else live[i] = p;
			}
			if (!emit) return;
			emitCarry += Random.Range(minEmission, maxEmission) * dt;
			Emit((int)emitCarry);
			emitCarry -= (int)emitCarry;
		}
	}

	public class ParticleRenderer : Renderer { }

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public int vertexCount => vertices.Length;
	}
}
