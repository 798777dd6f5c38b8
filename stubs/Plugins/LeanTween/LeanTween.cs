// Stand-in for the LeanTween plugin: LeanTween (tweens kept in a list that a hidden driver object advances
// each frame), LTDescr (one tween and its settings), LeanTweenType (easings) and LTSpline (a Catmull-Rom path).
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { linear, easeOutQuad, easeInQuad, easeInOutQuad, easeOutExpo, easeInOutCirc, easeOutBounce, easeOutBack, easeSpring }

public class LTDescr
{
	internal enum Kind { Value, MoveLocal, MoveLocalX, MoveLocalY, Scale, RotateAround, Alpha, DelayedCall }

	internal Kind kind;
	internal GameObject target;
	internal Vector3 from, to, axis;
	internal float time, delay, passed;
	internal bool started;
	internal Quaternion startRotation;
	LeanTweenType ease = LeanTweenType.linear;
	AnimationCurve curve;
	int passes = 1, passesDone;
	bool pingPong, reverse, completeOnStart, destroyOnComplete;
	Action onComplete;
	Action<object> onCompleteObject;
	object onCompleteParam, onUpdateParam;
	Action<Vector3, object> onUpdateVector3;

	public LTDescr setDelay(float delay) { this.delay = delay; return this; }
	public LTDescr setEase(LeanTweenType ease) { this.ease = ease; return this; }
	/// <summary>Eases along the curve (its value at the ratio of time passed) instead of an easing type.</summary>
	public LTDescr setEase(AnimationCurve curve) { this.curve = curve; return this; }
	/// <summary>Runs the tween this many times (-1: for ever), each time from the start.</summary>
	public LTDescr setRepeat(int repeat) { passes = repeat; return this; }
	/// <summary>Runs the tween there and back (a set repeat counts each way; otherwise for ever).</summary>
	public LTDescr setLoopPingPong() { pingPong = true; if (passes == 1) passes = -1; return this; }
	/// <summary>Runs the tween there and back the given number of times (-1: for ever).</summary>
	public LTDescr setLoopPingPong(int loops) { pingPong = true; passes = loops < 0 ? -1 : loops * 2; return this; }
	public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }
	public LTDescr setOnComplete(Action<object> onComplete) { onCompleteObject = onComplete; return this; }
	public LTDescr setOnCompleteParam(object param) { onCompleteParam = param; return this; }
	/// <summary>Calls the completion callbacks when each run starts instead of when the tween ends.</summary>
	public LTDescr setOnCompleteOnStart(bool onStart) { completeOnStart = onStart; return this; }
	public LTDescr setDestroyOnComplete(bool destroy) { destroyOnComplete = destroy; return this; }
	public LTDescr setOnUpdate(Action<Vector3, object> onUpdate, object param = null)
	{
		onUpdateVector3 = onUpdate;
		if (param != null) onUpdateParam = param;
		return this;
	}
	public LTDescr setOnUpdateParam(object param) { onUpdateParam = param; return this; }

	void Complete()
	{
		onComplete?.Invoke();
		onCompleteObject?.Invoke(onCompleteParam);
	}

	/// <summary>Advances by dt; false once the tween has ended.</summary>
	internal bool Advance(float dt)
	{
		if (!ReferenceEquals(target, null) && target == null) return false;
		if (delay > 0f) { delay -= dt; return true; }
		if (!started)
		{
			started = true;
			Begin();
			if (completeOnStart) Complete();
		}
		passed += dt;
		float ratio = time > 0f ? Mathf.Clamp01(passed / time) : 1f;
		Apply(reverse ? 1f - ratio : ratio);
		if (ratio < 1f) return true;
		if (passes >= 0 && ++passesDone >= passes)
		{
			if (!completeOnStart) Complete();
			if (destroyOnComplete && target != null) UnityEngine.Object.Destroy(target);
			return false;
		}
		passed = 0f;
		if (pingPong) reverse = !reverse;
		if (kind == Kind.DelayedCall) Complete();
		return true;
	}

	// Takes the start values from the object when the tween starts (after its delay).
	void Begin()
	{
		Transform t = target != null ? target.transform : null;
		if (t == null) return;
		switch (kind)
		{
			case Kind.MoveLocal: from = t.localPosition; break;
			case Kind.MoveLocalX: from.x = t.localPosition.x; break;
			case Kind.MoveLocalY: from.y = t.localPosition.y; break;
			case Kind.Scale: from = t.localScale; break;
			case Kind.RotateAround: startRotation = t.localRotation; break;
			case Kind.Alpha: UIWidget w = target.GetComponentInChildren<UIWidget>(); from.x = w != null ? w.alpha : 1f; break;
		}
	}

	void Apply(float ratio)
	{
		float e = Ease(ratio);
		Vector3 v = from + (to - from) * e;
		Transform t = target != null ? target.transform : null;
		switch (kind)
		{
			case Kind.Value: onUpdateVector3?.Invoke(v, onUpdateParam); break;
			case Kind.MoveLocal: t.localPosition = v; break;
			case Kind.MoveLocalX: t.localPosition = new Vector3(v.x, t.localPosition.y, t.localPosition.z); break;
			case Kind.MoveLocalY: t.localPosition = new Vector3(t.localPosition.x, v.y, t.localPosition.z); break;
			case Kind.Scale: t.localScale = v; break;
			case Kind.RotateAround: t.localRotation = startRotation * Quaternion.AngleAxis(to.x * e, axis); break;
			case Kind.Alpha: foreach (UIWidget w in target.GetComponentsInChildren<UIWidget>()) w.alpha = v.x; break;
		}
	}

	float Ease(float t)
	{
		if (curve != null) return curve.Evaluate(t);
		switch (ease)
		{
			case LeanTweenType.easeOutQuad: return 1f - (1f - t) * (1f - t);
			case LeanTweenType.easeInQuad: return t * t;
			case LeanTweenType.easeInOutQuad: return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
			case LeanTweenType.easeOutExpo: return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
			case LeanTweenType.easeInOutCirc:
				return t < 0.5f ? (1f - Mathf.Sqrt(1f - 4f * t * t)) * 0.5f : (1f + Mathf.Sqrt(1f - (2f - 2f * t) * (2f - 2f * t))) * 0.5f;
			case LeanTweenType.easeOutBounce:
				if (t < 1f / 2.75f) return 7.5625f * t * t;
				if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
				if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
				t -= 2.625f / 2.75f;
				return 7.5625f * t * t + 0.984375f;
			case LeanTweenType.easeOutBack: { const float s = 1.70158f; float u = t - 1f; return 1f + (s + 1f) * u * u * u + s * u * u; }
			case LeanTweenType.easeSpring: return 1f - Mathf.Cos(2.5f * Mathf.PI * t) * (1f - t) * (1f - t);
			default: return t;
		}
	}
}

public class LeanTween
{
	public static float tau = Mathf.PI * 2f;

	static readonly List<LTDescr> tweens = new List<LTDescr>();
	static int maxTweens = 400;
	static LeanTweenDriver driver;

	static LeanTween() { Engine.OnReset += () => { tweens.Clear(); maxTweens = 400; driver = null; }; }

	/// <summary>Sets how many tweens may run at once.</summary>
	public static void init(int maxSimultaneousTweens) { maxTweens = maxSimultaneousTweens; }

	static LTDescr Add(LTDescr d)
	{
		if (tweens.Count >= maxTweens) { Debug.LogError("LeanTween: more than " + maxTweens + " tweens at once; call LeanTween.init with a higher number"); return d; }
		if (driver == null)
		{
			GameObject go = new GameObject("~LeanTween");
			go.hideFlags = HideFlags.HideAndDontSave;
			UnityEngine.Object.DontDestroyOnLoad(go);
			driver = go.AddComponent<LeanTweenDriver>();
		}
		tweens.Add(d);
		return d;
	}

	// Called by the driver each frame, in scaled time.
	internal static void Advance(float dt)
	{
		foreach (LTDescr d in tweens.ToArray())
			if (tweens.Contains(d) && !d.Advance(dt)) tweens.Remove(d);
	}

	static LTDescr Tween(LTDescr.Kind kind, GameObject go, Vector3 to, float time) => Add(new LTDescr { kind = kind, target = go, to = to, time = time });

	public static LTDescr delayedCall(GameObject go, float delayTime, Action callback) =>
		Tween(LTDescr.Kind.DelayedCall, go, Vector3.zero, delayTime).setOnComplete(callback);
	public static LTDescr value(GameObject go, Vector3 from, Vector3 to, float time)
	{
		LTDescr d = Tween(LTDescr.Kind.Value, go, to, time);
		d.from = from;
		return d;
	}
	public static LTDescr moveLocal(GameObject go, Vector3 to, float time) => Tween(LTDescr.Kind.MoveLocal, go, to, time);
	public static LTDescr moveLocalX(GameObject go, float to, float time) => Tween(LTDescr.Kind.MoveLocalX, go, new Vector3(to, 0f, 0f), time);
	public static LTDescr moveLocalY(GameObject go, float to, float time) => Tween(LTDescr.Kind.MoveLocalY, go, new Vector3(0f, to, 0f), time);
	public static LTDescr scale(GameObject go, Vector3 to, float time) => Tween(LTDescr.Kind.Scale, go, to, time);
	/// <summary>Turns the object by degrees about its local axis.</summary>
	public static LTDescr rotateAround(GameObject go, Vector3 axis, float degrees, float time)
	{
		LTDescr d = Tween(LTDescr.Kind.RotateAround, go, new Vector3(degrees, 0f, 0f), time);
		d.axis = axis;
		return d;
	}
	/// <summary>Fades the widgets on and below the object.</summary>
	public static LTDescr alpha(GameObject go, float to, float time) => Tween(LTDescr.Kind.Alpha, go, new Vector3(to, 0f, 0f), time);
}

// The hidden object that advances LeanTween's tweens each frame.
class LeanTweenDriver : MonoBehaviour
{
	void Update() => LeanTween.Advance(Time.deltaTime);
}

public class LTSpline
{
	readonly Vector3[] pts;

	/// <summary>A path through pts[1] .. pts[n-2]; the first and last points only shape its ends.</summary>
	public LTSpline(params Vector3[] pts) { this.pts = (Vector3[])pts.Clone(); }

	/// <summary>The point at ratio (0..1) of the way along the path.</summary>
	public Vector3 point(float ratio)
	{
		int segments = pts.Length - 3;
		if (segments < 1) return pts.Length > 1 ? pts[1] : pts[0];
		float t = Mathf.Clamp01(ratio) * segments;
		int i = Mathf.Min(Mathf.FloorToInt(t), segments - 1);
		float u = t - i, u2 = u * u, u3 = u2 * u;
		Vector3 a = pts[i], b = pts[i + 1], c = pts[i + 2], d = pts[i + 3];
		return 0.5f * (2f * b + (c - a) * u + (2f * a - 5f * b + 4f * c - d) * u2 + (3f * b - a - 3f * c + d) * u3);
	}

	/// <summary>Puts the transform at ratio along the path, turned in the xy plane to face along it.</summary>
	public void place2d(Transform transform, float ratio)
	{
		transform.position = point(ratio);
		Vector3 ahead = ratio + 0.001f <= 1f ? point(ratio + 0.001f) - transform.position : transform.position - point(ratio - 0.001f);
		if (ahead.sqrMagnitude > 1e-12f) transform.eulerAngles = new Vector3(0f, 0f, Mathf.Atan2(ahead.y, ahead.x) * Mathf.Rad2Deg);
	}

	/// <summary>Draws the path in the editor; nothing is drawn here.</summary>
	public void gizmoDraw(float t = -1f) { }
}
