// Stand-in for Unity's audio: AudioClip, AudioSource, AudioListener. Nothing is heard; a source plays for its
// clip's length (in unscaled time, times its pitch) and every clip started is recorded in Engine.PlayedSounds.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		/// <summary>A placeholder clip lasts a second unless the host sets its length.</summary>
		public float length { get; set; } = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, playOnAwake = true, bypassEffects;
		public float volume = 1f, pitch = 1f;
		public int priority = 128;
		[System.NonSerialized] bool playing, paused;
		[System.NonSerialized] float delay;
		[System.NonSerialized] readonly List<float> oneShots = new List<float>();
		public float time { get; set; }

		public bool isPlaying => (playing && !paused) || oneShots.Count > 0;

		public void Play() => Play(0ul);
		public void Play(ulong delaySamples)
		{
			playing = true; paused = false; time = 0f;
			delay = delaySamples / 44100f;
			if (clip != null) Engine.PlayedSounds.Add(clip.name);
		}
		public void PlayOneShot(AudioClip c) => PlayOneShot(c, 1f);
		public void PlayOneShot(AudioClip c, float volumeScale)
		{
			if (c == null) return;
			oneShots.Add(c.length);
			Engine.PlayedSounds.Add(c.name);
		}
		public void Stop() { playing = false; paused = false; time = 0f; oneShots.Clear(); }
		public void Pause() { if (playing) paused = true; }

		internal override void Awoken() { if (playOnAwake && enabled && clip != null) Play(); }

		internal override void Animate()
		{
			if (!enabled) return;
			if (AudioListener.pause) return;
			float dt = Time.unscaledDeltaTime * Mathf.Abs(pitch);
			for (int i = oneShots.Count - 1; i >= 0; i--)
				if ((oneShots[i] -= dt) <= 0f) oneShots.RemoveAt(i);
			if (!playing || paused) return;
			if (delay > 0f) { delay -= dt; return; }
			float length = clip == null ? 0f : clip.length;
			time += dt;
			if (time < length) return;
			if (loop && length > 0f) time %= length;
			else { playing = false; time = 0f; }
		}
	}

	public class AudioListener : Behaviour
	{
		public static bool pause;
	}
}
