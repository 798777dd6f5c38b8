// Stand-in for Unity's legacy animation (Animation, AnimationState, AnimationClip, AnimationCurve) and the
// Animator. Nothing moves: states keep their time, speed, weight and wrap mode and advance over the frames by
// the clip's length; the Animator keeps its parameters and the states it was told to play.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum AnimationBlendMode { Blend = 0, Additive = 1 }
	public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }

	public class AnimationClip : Object
	{
		/// <summary>A placeholder clip lasts a second unless the host sets its length.</summary>
		public float length { get; set; } = 1f;
		public WrapMode wrapMode;
	}

	public struct Keyframe
	{
		public float time, value;
		public Keyframe(float time, float value) { this.time = time; this.value = value; }
	}

	[Serializable]
	public class AnimationCurve
	{
		public Keyframe[] keys;
		public AnimationCurve(params Keyframe[] keys) { this.keys = keys ?? new Keyframe[0]; }
		// Eases between the keys (a Hermite curve with flat tangents), clamped at both ends.
		public float Evaluate(float t)
		{
			if (keys.Length == 0) return 0f;
			if (t <= keys[0].time) return keys[0].value;
			for (int i = 1; i < keys.Length; i++)
			{
				Keyframe a = keys[i - 1], b = keys[i];
				if (t > b.time) continue;
				float d = b.time - a.time, u = d == 0f ? 0f : (t - a.time) / d;
				return a.value + (b.value - a.value) * u * u * (3f - 2f * u);
			}
			return keys[keys.Length - 1].value;
		}
	}

	public class TrackedReference
	{
		public static implicit operator bool(TrackedReference r) => r != null;
	}

	public class AnimationState : TrackedReference
	{
		internal Animation owner;
		internal float fadeTarget = -1f, fadeSpeed;
		internal bool stopWhenFaded;
		public AnimationClip clip { get; internal set; }
		public string name { get; set; }
		public bool enabled;
		public float time, speed = 1f, weight;
		public int layer;
		public WrapMode wrapMode;
		public AnimationBlendMode blendMode;
		public float length => clip == null ? 0f : clip.length;
		// Nothing moves, so mixing transforms change nothing.
		public void AddMixingTransform(Transform mix) { }
		public void RemoveMixingTransform(Transform mix) { }

		internal WrapMode Wrap => wrapMode != WrapMode.Default ? wrapMode : clip != null && clip.wrapMode != WrapMode.Default ? clip.wrapMode : owner.wrapMode;

		internal void Advance(float dt)
		{
			if (fadeTarget >= 0f)
			{
				weight = Mathf.MoveTowards(weight, fadeTarget, fadeSpeed * dt);
				if (weight == fadeTarget)
				{
					fadeTarget = -1f;
					if (stopWhenFaded) { stopWhenFaded = false; enabled = false; time = 0f; return; }
				}
			}
			time += dt * speed;
			WrapMode w = Wrap;
			if ((w == WrapMode.Default || w == WrapMode.Once) && (speed >= 0f ? time >= length : time <= 0f)) { enabled = false; time = 0f; }
			else if (w == WrapMode.ClampForever) time = Mathf.Clamp(time, 0f, length);
		}
	}

	public class Animation : Behaviour, IEnumerable
	{
		public AnimationClip clip;
		public bool playAutomatically = true;
		[SerializeField] WrapMode m_WrapMode;
		[SerializeField] List<AnimationClip> m_Clips = new List<AnimationClip>();
		[SerializeField] List<string> m_ClipNames = new List<string>();
		[NonSerialized] List<AnimationState> states;
		[NonSerialized] readonly List<(string name, float fade)> queued = new List<(string, float)>();

		List<AnimationState> States
		{
			get
			{
				if (states != null) return states;
				states = new List<AnimationState>();
				// A prefab may list clips alone: each state is then named after its clip.
				while (m_ClipNames.Count < m_Clips.Count) m_ClipNames.Add(m_Clips[m_ClipNames.Count]?.name);
				for (int i = 0; i < m_Clips.Count; i++) if (m_Clips[i] != null) states.Add(NewState(m_Clips[i], m_ClipNames[i]));
				if (clip != null && !m_ClipNames.Contains(clip.name)) AddClip(clip, clip.name);
				return states;
			}
		}
		AnimationState NewState(AnimationClip c, string stateName) => new AnimationState { owner = this, clip = c, name = stateName, wrapMode = m_WrapMode };

		/// <summary>Setting it sets every state's wrap mode too.</summary>
		public WrapMode wrapMode
		{
			get => m_WrapMode;
			set { m_WrapMode = value; foreach (AnimationState s in States) s.wrapMode = value; }
		}
		public AnimationState this[string stateName] => stateName == null ? null : States.FirstOrDefault(s => s.name == stateName);
		public IEnumerator GetEnumerator() => States.ToList().GetEnumerator();

		public void AddClip(AnimationClip c, string newName)
		{
			if (c == null || States == null) return;
			RemoveClip(newName);
			m_Clips.Add(c); m_ClipNames.Add(newName);
			States.Add(NewState(c, newName));
		}
		public void RemoveClip(string clipName)
		{
			int i = m_ClipNames.IndexOf(clipName);
			if (i < 0) return;
			m_Clips.RemoveAt(i); m_ClipNames.RemoveAt(i);
			States.RemoveAll(s => s.name == clipName);
		}

		public bool isPlaying => States.Any(s => s.enabled);
		public bool IsPlaying(string stateName) => this[stateName]?.enabled == true;

		public bool Play() => clip != null && Play(clip.name);
		public bool Play(string stateName)
		{
			AnimationState s = this[stateName];
			if (s == null) return false;
			foreach (AnimationState o in States)
				if (o != s && o.layer == s.layer) Halt(o);
			s.enabled = true; s.weight = 1f; s.fadeTarget = -1f; s.stopWhenFaded = false;
			return true;
		}

		public void CrossFade(string stateName, float fadeLength)
		{
			AnimationState s = this[stateName];
			if (s == null) return;
			foreach (AnimationState o in States)
				if (o != s && o.enabled && o.layer == s.layer) Fade(o, 0f, fadeLength, true);
			if (!s.enabled) { s.enabled = true; s.weight = 0f; }
			Fade(s, 1f, fadeLength, false);
		}

		public AnimationState CrossFadeQueued(string stateName, float fadeLength, QueueMode queue)
		{
			AnimationState s = this[stateName];
			if (s == null) return null;
			if (queue == QueueMode.PlayNow || !isPlaying) Start(stateName, fadeLength);
			else queued.Add((stateName, fadeLength));
			return s;
		}
		void Start(string stateName, float fade)
		{
			if (this[stateName] is AnimationState s) s.time = 0f;
			CrossFade(stateName, fade);
		}

		public void Stop() { foreach (AnimationState s in States) Halt(s); queued.Clear(); }
		public void Stop(string stateName) { if (this[stateName] is AnimationState s) Halt(s); }

		static void Halt(AnimationState s) { s.enabled = false; s.time = 0f; s.fadeTarget = -1f; s.stopWhenFaded = false; }
		static void Fade(AnimationState s, float target, float length, bool stop)
		{
			if (length <= 0f) { s.weight = target; s.fadeTarget = -1f; if (stop) Halt(s); return; }
			s.fadeTarget = target; s.fadeSpeed = Mathf.Max(Mathf.Abs(target - s.weight), 1e-4f) / length; s.stopWhenFaded = stop;
		}

		internal override void Awoken() { if (playAutomatically && enabled && clip != null) Play(); }

		internal override void Animate()
		{
			if (!enabled) return;
			foreach (AnimationState s in States.ToList())
				if (s.enabled) s.Advance(Time.deltaTime);
			if (queued.Count > 0 && !isPlaying)
			{
				var next = queued[0];
				queued.RemoveAt(0);
				Start(next.name, next.fade);
			}
		}
	}

	// ---- Animator ----

	public enum AnimatorCullingMode { AlwaysAnimate = 0, CullUpdateTransforms = 1, BasedOnRenderers = 1, CullCompletely = 2 }

	public class RuntimeAnimatorController : Object
	{
		/// <summary>A placeholder controller has its base layer only unless the host sets more.</summary>
		public int layerCount = 1;
	}

	public struct AnimatorStateInfo
	{
		internal string stateName;
		internal float stateLength;
		public int nameHash => Animator.StringToHash(stateName ?? "");
		public float length => stateLength;
		public bool loop => false;
		public bool IsName(string name) => stateName != null && (name == stateName || stateName.EndsWith("." + name));
	}

	/// <summary>Play switches states at once, so no transition is ever under way.</summary>
	public struct AnimatorTransitionInfo
	{
		public float normalizedTime => 0f;
	}

	public class Animator : Behaviour
	{
		public float speed = 1f;
		public AnimatorCullingMode cullingMode;
		public RuntimeAnimatorController runtimeAnimatorController;
		[NonSerialized] readonly Dictionary<int, object> parameters = new Dictionary<int, object>();
		[NonSerialized] readonly Dictionary<int, float> layerWeights = new Dictionary<int, float>();
		[NonSerialized] readonly Dictionary<int, string> states = new Dictionary<int, string>();

		public static int StringToHash(string name)
		{
			unchecked
			{
				int h = (int)2166136261;
				foreach (char c in name) h = (h ^ c) * 16777619;
				return h;
			}
		}

		public int layerCount => runtimeAnimatorController == null ? 0 : runtimeAnimatorController.layerCount;
		public float GetLayerWeight(int layer) => layerWeights.TryGetValue(layer, out float w) ? w : layer == 0 ? 1f : 0f;
		public void SetLayerWeight(int layer, float weight) => layerWeights[layer] = weight;

		T Get<T>(int id) => parameters.TryGetValue(id, out object v) && v is T t ? t : default;
		public void SetBool(string name, bool value) => parameters[StringToHash(name)] = value;
		public bool GetBool(string name) => Get<bool>(StringToHash(name));
		public void SetFloat(string name, float value) => parameters[StringToHash(name)] = value;
		public float GetFloat(string name) => Get<float>(StringToHash(name));
		public void SetInteger(string name, int value) => parameters[StringToHash(name)] = value;
		public void SetVector(string name, Vector3 value) => parameters[StringToHash(name)] = value;

		public void Play(string stateName) => Play(stateName, -1);
		public void Play(string stateName, int layer) => states[Math.Max(layer, 0)] = stateName;

		/// <summary>A state that was played lasts a second (its clip is a placeholder) and does not loop.</summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) =>
			states.TryGetValue(layer, out string name) ? new AnimatorStateInfo { stateName = name, stateLength = 1f } : new AnimatorStateInfo();
		public AnimatorTransitionInfo GetAnimatorTransitionInfo(int layer) => new AnimatorTransitionInfo();

		// IK is not solved: the calls are accepted and do nothing.
		public void SetLookAtWeight(float weight) { }
		public void SetLookAtWeight(float weight, float bodyWeight, float headWeight, float eyesWeight, float clampWeight) { }
		public void SetLookAtPosition(Vector3 lookAtPosition) { }
	}
}
