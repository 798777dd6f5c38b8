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
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
	public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
	public enum AnimationCullingType { AlwaysAnimate, BasedOnRenderers }

	public class AnimationClip : Object
	{
		/// <summary>A placeholder clip lasts a second unless the host sets its length.</summary>
		public float length { get; set; } = 1f;
		public float frameRate = 30f;
		public WrapMode wrapMode;
		public bool legacy = true;
	}

	public struct Keyframe
	{
		public float time, value, inTangent, outTangent;
		public Keyframe(float time, float value) { this.time = time; this.value = value; inTangent = outTangent = 0f; }
		public Keyframe(float time, float value, float inTangent, float outTangent) { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; }
	}

	[Serializable]
	public class AnimationCurve
	{
		public Keyframe[] keys;
		public AnimationCurve(params Keyframe[] keys) { this.keys = keys ?? new Keyframe[0]; }
		public int length => keys.Length;
		public static AnimationCurve Linear(float t0, float v0, float t1, float v1)
		{
			float s = t1 == t0 ? 0f : (v1 - v0) / (t1 - t0);
			return new AnimationCurve(new Keyframe(t0, v0, 0f, s), new Keyframe(t1, v1, s, 0f));
		}
		public static AnimationCurve EaseInOut(float t0, float v0, float t1, float v1) => new AnimationCurve(new Keyframe(t0, v0), new Keyframe(t1, v1));
		// Hermite between the keys, clamped at both ends.
		public float Evaluate(float t)
		{
			if (keys.Length == 0) return 0f;
			if (t <= keys[0].time) return keys[0].value;
			for (int i = 1; i < keys.Length; i++)
			{
				Keyframe a = keys[i - 1], b = keys[i];
				if (t > b.time) continue;
				float d = b.time - a.time, u = d == 0f ? 0f : (t - a.time) / d, u2 = u * u, u3 = u2 * u;
				return (2 * u3 - 3 * u2 + 1) * a.value + (u3 - 2 * u2 + u) * d * a.outTangent + (-2 * u3 + 3 * u2) * b.value + (u3 - u2) * d * b.inTangent;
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
		internal readonly List<Transform> mixing = new List<Transform>();
		public AnimationClip clip { get; internal set; }
		public string name { get; set; }
		public bool enabled;
		public float time, speed = 1f, weight;
		public int layer;
		public WrapMode wrapMode;
		public AnimationBlendMode blendMode;
		public float length => clip == null ? 0f : clip.length;
		public float normalizedTime { get => length == 0f ? 0f : time / length; set => time = value * length; }
		public float normalizedSpeed { get => length == 0f ? 0f : speed / length; set => speed = value * length; }
		public void AddMixingTransform(Transform mix) => AddMixingTransform(mix, true);
		public void AddMixingTransform(Transform mix, bool recursive) { if (!mixing.Contains(mix)) mixing.Add(mix); }
		public void RemoveMixingTransform(Transform mix) => mixing.Remove(mix);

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
		public bool playAutomatically = true, animatePhysics;
		public AnimationCullingType cullingType;
		[SerializeField] WrapMode m_WrapMode;
		[SerializeField] List<AnimationClip> m_Clips = new List<AnimationClip>();
		[SerializeField] List<string> m_ClipNames = new List<string>();
		[NonSerialized] List<AnimationState> states;
		[NonSerialized] readonly List<(string name, float fade, PlayMode mode)> queued = new List<(string, float, PlayMode)>();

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
		public int GetClipCount() => States.Count;
		public AnimationClip GetClip(string stateName) => this[stateName]?.clip;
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

		public bool Play() => Play(PlayMode.StopSameLayer);
		public bool Play(PlayMode mode) => clip != null && Play(clip.name, mode);
		public bool Play(string stateName) => Play(stateName, PlayMode.StopSameLayer);
		public bool Play(string stateName, PlayMode mode)
		{
			AnimationState s = this[stateName];
			if (s == null) return false;
			foreach (AnimationState o in States)
				if (o != s && (mode == PlayMode.StopAll || o.layer == s.layer)) Halt(o);
			s.enabled = true; s.weight = 1f; s.fadeTarget = -1f; s.stopWhenFaded = false;
			return true;
		}

		public void CrossFade(string stateName) => CrossFade(stateName, 0.3f, PlayMode.StopSameLayer);
		public void CrossFade(string stateName, float fadeLength) => CrossFade(stateName, fadeLength, PlayMode.StopSameLayer);
		public void CrossFade(string stateName, float fadeLength, PlayMode mode)
		{
			AnimationState s = this[stateName];
			if (s == null) return;
			foreach (AnimationState o in States)
				if (o != s && o.enabled && (mode == PlayMode.StopAll || o.layer == s.layer)) Fade(o, 0f, fadeLength, true);
			if (!s.enabled) { s.enabled = true; s.weight = 0f; }
			Fade(s, 1f, fadeLength, false);
		}

		public void Blend(string stateName) => Blend(stateName, 1f, 0.3f);
		public void Blend(string stateName, float targetWeight) => Blend(stateName, targetWeight, 0.3f);
		public void Blend(string stateName, float targetWeight, float fadeLength)
		{
			AnimationState s = this[stateName];
			if (s == null) return;
			if (!s.enabled) { s.enabled = true; s.weight = 0f; }
			Fade(s, targetWeight, fadeLength, false);
		}

		public AnimationState PlayQueued(string stateName) => PlayQueued(stateName, QueueMode.CompleteOthers, PlayMode.StopSameLayer);
		public AnimationState PlayQueued(string stateName, QueueMode queue) => PlayQueued(stateName, queue, PlayMode.StopSameLayer);
		public AnimationState PlayQueued(string stateName, QueueMode queue, PlayMode mode) => Queue(stateName, queue, -1f, mode);
		public AnimationState CrossFadeQueued(string stateName) => CrossFadeQueued(stateName, 0.3f, QueueMode.CompleteOthers, PlayMode.StopSameLayer);
		public AnimationState CrossFadeQueued(string stateName, float fadeLength) => CrossFadeQueued(stateName, fadeLength, QueueMode.CompleteOthers, PlayMode.StopSameLayer);
		public AnimationState CrossFadeQueued(string stateName, float fadeLength, QueueMode queue) => CrossFadeQueued(stateName, fadeLength, queue, PlayMode.StopSameLayer);
		public AnimationState CrossFadeQueued(string stateName, float fadeLength, QueueMode queue, PlayMode mode) => Queue(stateName, queue, fadeLength, mode);

		AnimationState Queue(string stateName, QueueMode queue, float fade, PlayMode mode)
		{
			AnimationState s = this[stateName];
			if (s == null) return null;
			if (queue == QueueMode.PlayNow || !isPlaying) Start(stateName, fade, mode);
			else queued.Add((stateName, fade, mode));
			return s;
		}
		void Start(string stateName, float fade, PlayMode mode)
		{
			if (this[stateName] is AnimationState s) s.time = 0f;
			if (fade < 0f) Play(stateName, mode); else CrossFade(stateName, fade, mode);
		}

		public void Stop() { foreach (AnimationState s in States) Halt(s); queued.Clear(); }
		public void Stop(string stateName) { if (this[stateName] is AnimationState s) Halt(s); }
		public void Rewind() { foreach (AnimationState s in States) s.time = 0f; }
		public void Rewind(string stateName) { if (this[stateName] is AnimationState s) s.time = 0f; }
		public void Sample() { }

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
				Start(next.name, next.fade, next.mode);
			}
		}
	}

	// ---- Animator ----

	public enum AnimatorCullingMode { AlwaysAnimate = 0, CullUpdateTransforms = 1, BasedOnRenderers = 1, CullCompletely = 2 }
	public enum AvatarIKGoal { LeftFoot, RightFoot, LeftHand, RightHand }

	public class RuntimeAnimatorController : Object
	{
		/// <summary>A placeholder controller has its base layer only unless the host sets more.</summary>
		public int layerCount = 1;
		/// <summary>The clips a state may be named after; a state's length is its clip's, else one second.</summary>
		public AnimationClip[] animationClips = new AnimationClip[0];
	}

	public struct AnimatorStateInfo
	{
		internal string stateName;
		internal float time, stateLength;
		internal bool looping;
		public int nameHash => Animator.StringToHash(stateName ?? "");
		public int fullPathHash => nameHash;
		public int shortNameHash => Animator.StringToHash((stateName ?? "").Substring((stateName ?? "").LastIndexOf('.') + 1));
		public float length => stateLength;
		public float normalizedTime => stateLength == 0f ? 0f : time / stateLength;
		public bool loop => looping;
		public int tagHash => 0;
		public bool IsName(string name) => stateName != null && (name == stateName || stateName.EndsWith("." + name));
		public bool IsTag(string tag) => false;
	}

	public struct AnimatorTransitionInfo
	{
		internal float progress;
		internal string fromName, toName;
		public float normalizedTime => progress;
		public int nameHash => Animator.StringToHash(fromName + " -> " + toName);
		public bool IsName(string name) => name == fromName + " -> " + toName;
	}

	public class Animator : Behaviour
	{
		public float speed = 1f;
		public bool applyRootMotion;
		public AnimatorCullingMode cullingMode;
		public RuntimeAnimatorController runtimeAnimatorController;
		[NonSerialized] readonly Dictionary<int, object> parameters = new Dictionary<int, object>();
		[NonSerialized] readonly Dictionary<int, float> layerWeights = new Dictionary<int, float>();
		[NonSerialized] readonly Dictionary<int, (string name, float time, string from, float fade, float fadeTime)> layers =
			new Dictionary<int, (string, float, string, float, float)>();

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
		public void SetBool(int id, bool value) => parameters[id] = value;
		public bool GetBool(string name) => Get<bool>(StringToHash(name));
		public bool GetBool(int id) => Get<bool>(id);
		public void SetFloat(string name, float value) => parameters[StringToHash(name)] = value;
		public void SetFloat(int id, float value) => parameters[id] = value;
		public void SetFloat(string name, float value, float dampTime, float deltaTime) => SetFloat(name, value);
		public float GetFloat(string name) => Get<float>(StringToHash(name));
		public float GetFloat(int id) => Get<float>(id);
		public void SetInteger(string name, int value) => parameters[StringToHash(name)] = value;
		public void SetInteger(int id, int value) => parameters[id] = value;
		public int GetInteger(string name) => Get<int>(StringToHash(name));
		public int GetInteger(int id) => Get<int>(id);
		public void SetVector(string name, Vector3 value) => parameters[StringToHash(name)] = value;
		public Vector3 GetVector(string name) => Get<Vector3>(StringToHash(name));
		public void SetTrigger(string name) => parameters[StringToHash(name)] = true;
		public void SetTrigger(int id) => parameters[id] = true;
		public void ResetTrigger(string name) => parameters.Remove(StringToHash(name));
		public bool IsParameterControlledByCurve(string name) => false;

		public void Play(string stateName) => Play(stateName, -1, float.NegativeInfinity);
		public void Play(string stateName, int layer) => Play(stateName, layer, float.NegativeInfinity);
		public void Play(string stateName, int layer, float normalizedTime)
		{
			int l = Math.Max(layer, 0);
			float start = float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime * StateLength(stateName);
			layers[l] = (stateName, start, null, 0f, 0f);
		}
		public void CrossFade(string stateName, float transitionDuration) => CrossFade(stateName, transitionDuration, -1, float.NegativeInfinity);
		public void CrossFade(string stateName, float transitionDuration, int layer) => CrossFade(stateName, transitionDuration, layer, float.NegativeInfinity);
		public void CrossFade(string stateName, float transitionDuration, int layer, float normalizedTime)
		{
			int l = Math.Max(layer, 0);
			layers.TryGetValue(l, out var cur);
			float start = float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime * StateLength(stateName);
			// The transition lasts transitionDuration of the current state's length, as Unity measures it.
			float fadeTime = transitionDuration * (cur.name == null ? 0f : StateLength(cur.name));
			layers[l] = fadeTime > 0f ? (stateName, start, cur.name, 0f, fadeTime) : (stateName, start, null, 0f, 0f);
		}

		float StateLength(string stateName)
		{
			string shortName = stateName.Substring(stateName.LastIndexOf('.') + 1);
			AnimationClip c = runtimeAnimatorController?.animationClips.FirstOrDefault(a => a != null && a.name == shortName);
			return c == null ? 1f : c.length;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer)
		{
			if (!layers.TryGetValue(layer, out var cur)) return new AnimatorStateInfo();
			return new AnimatorStateInfo { stateName = cur.name, time = cur.time, stateLength = StateLength(cur.name), looping = IsLoop(cur.name) };
		}
		public AnimatorTransitionInfo GetAnimatorTransitionInfo(int layer) =>
			layers.TryGetValue(layer, out var cur) && cur.from != null
				? new AnimatorTransitionInfo { progress = cur.fade / cur.fadeTime, fromName = cur.from, toName = cur.name }
				: new AnimatorTransitionInfo();
		public bool IsInTransition(int layer) => layers.TryGetValue(layer, out var cur) && cur.from != null;
		bool IsLoop(string stateName)
		{
			string shortName = stateName.Substring(stateName.LastIndexOf('.') + 1);
			AnimationClip c = runtimeAnimatorController?.animationClips.FirstOrDefault(a => a != null && a.name == shortName);
			return c != null && (c.wrapMode == WrapMode.Loop || c.wrapMode == WrapMode.PingPong);
		}

		// IK is not solved: the calls are accepted and do nothing.
		public void SetLookAtWeight(float weight) { }
		public void SetLookAtWeight(float weight, float bodyWeight, float headWeight, float eyesWeight, float clampWeight) { }
		public void SetLookAtPosition(Vector3 lookAtPosition) { }
		public void SetIKPosition(AvatarIKGoal goal, Vector3 goalPosition) { }
		public void SetIKPositionWeight(AvatarIKGoal goal, float value) { }
		public void SetIKRotation(AvatarIKGoal goal, Quaternion goalRotation) { }
		public void SetIKRotationWeight(AvatarIKGoal goal, float value) { }

		internal override void Animate()
		{
			if (!enabled || runtimeAnimatorController == null) return;
			float dt = Time.deltaTime * speed;
			foreach (int l in layers.Keys.ToList())
			{
				var cur = layers[l];
				cur.time += dt;
				if (cur.from != null && (cur.fade += dt) >= cur.fadeTime) { cur.from = null; cur.fade = cur.fadeTime = 0f; }
				layers[l] = cur;
			}
		}
	}
}
