// Stand-in for the iTween plugin: MoveTo with a Hashtable of arguments (iTween.Hash) adds an iTween component
// that moves the object over frames (to a position or along a curved path) and removes itself when done;
// destroying the component stops the move.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInQuad, easeOutQuad, easeInOutQuad, easeInSine, easeOutSine, easeInOutSine, easeOutExpo }
	public enum LoopType { none, loop, pingPong }

	Hashtable args;
	Vector3[] points;
	float time = 1f, delay, passed;
	EaseType easeType = EaseType.easeOutExpo;
	LoopType loopType = LoopType.none;
	bool isLocal, orientToPath, ignoreTimeScale, started, reverse;

	/// <summary>A Hashtable from name, value pairs.</summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[((string)args[i]).ToLowerInvariant()] = args[i + 1];
		return h;
	}

	/// <summary>Moves target to "position" (a Vector3 or Transform; or "x", "y", "z") or along "path" (Vector3[] or
	/// Transform[]) in "time" seconds (or at "speed"), after "delay", eased by "easetype", looping by "looptype",
	/// in local space with "islocal", facing its way with "orienttopath"; then sends "oncomplete" with
	/// "oncompleteparams" to "oncompletetarget" (else to target).</summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Hashtable a = new Hashtable();
		foreach (DictionaryEntry e in args) a[((string)e.Key).ToLowerInvariant()] = e.Value;
		target.AddComponent<iTween>().args = a;
	}

	T Arg<T>(string key, T fallback) => args.ContainsKey(key) && args[key] is T v ? v : fallback;
	float Number(string key, float fallback) => args.ContainsKey(key) && args[key] != null ? Convert.ToSingle(args[key]) : fallback;

	Vector3 Position
	{
		get => isLocal ? transform.localPosition : transform.position;
		set { if (isLocal) transform.localPosition = value; else transform.position = value; }
	}

	Vector3 Point(object p) => p is Transform t ? (isLocal ? t.localPosition : t.position) : (Vector3)p;

	// Reads the arguments when the move starts (after its delay), from where the object is then.
	void Begin()
	{
		isLocal = Arg("islocal", false);
		orientToPath = Arg("orienttopath", false);
		List<Vector3> list = new List<Vector3> { Position };
		if (args["path"] is IList path) { foreach (object p in path) list.Add(Point(p)); }
		else
		{
			Vector3 end = args.ContainsKey("position") ? Point(args["position"]) : Position;
			end = new Vector3(Number("x", end.x), Number("y", end.y), Number("z", end.z));
			list.Add(end);
		}
		if (list.Count < 2) list.Add(Position);
		points = list.ToArray();
		if (args.ContainsKey("speed"))
		{
			float length = 0f;
			for (int i = 1; i < points.Length; i++) length += Vector3.Distance(points[i - 1], points[i]);
			float speed = Number("speed", 1f);
			time = speed > 0f ? length / speed : 0f;
		}
		else time = Number("time", 1f);
	}

	void Awake()
	{
		args ??= new Hashtable();
	}

	void Start()
	{
		delay = Number("delay", 0f);
		ignoreTimeScale = Arg("ignoretimescale", false);
		object ease = args["easetype"], loop = args["looptype"];
		if (ease is EaseType et || ease is string es && Enum.TryParse(es, true, out et)) easeType = et;
		if (loop is LoopType lt || loop is string ls && Enum.TryParse(ls, true, out lt)) loopType = lt;
	}

	void Update()
	{
		float dt = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		if (delay > 0f) { delay -= dt; return; }
		if (!started) { started = true; Begin(); }
		passed += dt;
		float ratio = time > 0f ? Mathf.Clamp01(passed / time) : 1f;
		Place(Ease(reverse ? 1f - ratio : ratio));
		if (ratio < 1f) return;
		if (loopType != LoopType.none)
		{
			passed = 0f;
			if (loopType == LoopType.pingPong) reverse = !reverse;
			return;
		}
		Destroy(this);
		string onComplete = Arg<string>("oncomplete", null);
		if (string.IsNullOrEmpty(onComplete)) return;
		GameObject receiver = Arg<GameObject>("oncompletetarget", null) ?? gameObject;
		receiver.SendMessage(onComplete, args["oncompleteparams"], SendMessageOptions.DontRequireReceiver);
	}

	// The point at t along a Catmull-Rom curve through the points (a straight line for two).
	void Place(float t)
	{
		int segments = points.Length - 1;
		float s = Mathf.Clamp01(t) * segments;
		int i = Mathf.Min(Mathf.FloorToInt(s), segments - 1);
		float u = s - i, u2 = u * u, u3 = u2 * u;
		Vector3 a = points[Mathf.Max(i - 1, 0)], b = points[i], c = points[i + 1], d = points[Mathf.Min(i + 2, segments)];
		Vector3 p = 0.5f * (2f * b + (c - a) * u + (2f * a - 5f * b + 4f * c - d) * u2 + (3f * b - a - 3f * c + d) * u3);
		if (orientToPath && (p - Position).sqrMagnitude > 1e-10f) transform.LookAt(isLocal && transform.parent != null ? transform.parent.TransformPoint(p) : p);
		Position = p;
	}

	float Ease(float t)
	{
		switch (easeType)
		{
			case EaseType.easeInQuad: return t * t;
			case EaseType.easeOutQuad: return 1f - (1f - t) * (1f - t);
			case EaseType.easeInOutQuad: return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
			case EaseType.easeInSine: return 1f - Mathf.Cos(t * Mathf.PI * 0.5f);
			case EaseType.easeOutSine: return Mathf.Sin(t * Mathf.PI * 0.5f);
			case EaseType.easeInOutSine: return 0.5f * (1f - Mathf.Cos(t * Mathf.PI));
			case EaseType.easeOutExpo: return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
			default: return t;
		}
	}
}
