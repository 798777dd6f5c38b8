// The stand-in engine's host side (not Unity API): the world, the frame loop, lifecycle messages by
// reflection, coroutines, Instantiate/Destroy, level loading and the host's input feed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Unlike Unity's Coroutine, which derives from YieldInstruction, this one does not, so code
	/// that stores a started coroutine as a YieldInstruction will not compile against this stub.
	/// </summary>
	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool done, atEndOfFrame;
		internal int resumeFrame;
		internal float resumeTime;
		internal Coroutine waitFor;
		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public static class Engine
	{
		public struct LevelLoad
		{
			public string name;
			public bool additive;
			public override string ToString() => name + (additive ? " (additive)" : "");
		}

		/// <summary>Exceptions thrown by the game's callbacks and Debug.LogError messages, in order.</summary>
		public static readonly List<string> Errors = new List<string>();
		/// <summary>Every level the game asked for, in order.</summary>
		public static readonly List<LevelLoad> LevelLoads = new List<LevelLoad>();
		/// <summary>Calls made to the device's Java classes (AndroidJavaObject / AndroidJavaClass).</summary>
		public static readonly List<string> DeviceCalls = new List<string>();
		/// <summary>What the device's Java methods answer, by "class.method" (as DeviceCalls names them): set by the host,
		/// or kept from the game's setX(value) calls for getX. Unanswered methods give no value.</summary>
		public static readonly Dictionary<string, object> DeviceAnswers = new Dictionary<string, object>();
		public static readonly List<string> OpenedURLs = new List<string>();
		/// <summary>Names of the audio clips that started playing (Play, PlayOneShot), in order.</summary>
		public static readonly List<string> PlayedSounds = new List<string>();
		/// <summary>Texts of the GUI / GUILayout buttons drawn by the last frame's OnGUI.</summary>
		public static IReadOnlyList<string> GUIButtons => GUI.drawn;
		/// <summary>Raised by Reset so that plugin stand-ins can clear their own static state.</summary>
		public static event Action OnReset;

		internal static int buildingAsset;
		internal static bool inStep;
		static readonly List<GameObject> scene = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(Object obj, float time)> pendingDestroy = new List<(Object, float)>();
		static readonly List<LevelLoad> pendingLoads = new List<LevelLoad>();
		static readonly Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methodCache = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Empties the world and resets time, input and records. dataDir, when given,
		/// becomes Application.persistentDataPath (else env GAME_DATA_DIR, else a folder under the temp dir).</summary>
		public static void Reset(string dataDir = null)
		{
			// The world ends as a quitting game's does: OnDisable and OnDestroy run on what is left.
			foreach (GameObject g in SceneObjects().Where(g => g.transform.parent == null)) DestroyNow(g);
			scene.Clear(); coroutines.Clear(); pendingDestroy.Clear(); pendingLoads.Clear();
			sceneBuilders.Clear(); Errors.Clear(); LevelLoads.Clear(); DeviceCalls.Clear(); DeviceAnswers.Clear(); OpenedURLs.Clear(); PlayedSounds.Clear();
			GUI.ResetState(); LayerMask.ResetNames(); Physics.ResetState(); AudioListener.pause = false;
			Advertisements.Advertisement.ResetState();
			inStep = false;
			Application.dataDirOverride = dataDir;
			Application.loadedLevelName = "";
			Time.ResetClock();
			Input.ResetState();
			Random.InitState(0);
			Resources.ClearCache();
			OnReset?.Invoke();
		}

		public static void RegisterScene(string name, Action build) { sceneBuilders[name] = build; }

		/// <summary>Loads a level now, as the host does for the first scene.</summary>
		public static void LoadScene(string name, bool additive = false) => RequestLevel(name, additive);

		// Input feed: a press or release takes effect at the next frame.
		public static void PressKey(KeyCode key) => Input.Queue(key, true);
		public static void ReleaseKey(KeyCode key) => Input.Queue(key, false);
		public static void SetMouse(Vector3 position, bool buttonDown) => Input.QueueMouse(position, buttonDown);
		public static void SetTouches(params Touch[] touches) => Input.touchesNow = touches;
		/// <summary>In the next frame's OnGUI, GUI.Button / GUILayout.Button with this text returns true.</summary>
		public static void ClickGUI(string text) => GUI.QueueClick(text);
		/// <summary>Sends OnApplicationPause(paused) to every behaviour, as the device does when the app leaves or returns.</summary>
		public static void PauseApplication(bool paused)
		{
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.awoken && !mb.destroyed && mb.go.activeInHierarchy) CallMessage(mb, "OnApplicationPause", paused, out _);
		}

		/// <summary>Runs one frame: Start, FixedUpdate, Update, coroutines, animation/audio/particles, LateUpdate, OnGUI, end of frame, destroys, level loads.</summary>
		public static void Step(float deltaTime = 1f / 60f)
		{
			inStep = true;
			try
			{
				Time.Advance(deltaTime);
				Input.BeginFrame();
				foreach (MonoBehaviour mb in Behaviours())
					if (!mb.started && mb.awoken && Live(mb)) { mb.started = true; CallMessage(mb, "Start", null, out _); }
				// Each Step runs FixedUpdate exactly once, whatever deltaTime is. Unity runs it on
				// its own fixed timestep instead, so a single frame there can have no FixedUpdate
				// call or several.
				Phase("FixedUpdate");
				Phase("Update");
				RunCoroutines(false);
				foreach (Component c in SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components).ToList())
					if (!c.destroyed) c.Animate();
				Phase("LateUpdate");
				Event.current = new Event();
				GUI.BeginFrame();
				// OnGUI runs once per frame here, with one fresh Event. Unity calls OnGUI once per
				// GUI event, which is usually a layout pass and a repaint every frame plus one
				// call for each input event.
				Phase("OnGUI");
				GUI.EndFrame();
				Event.current = null;
				RunCoroutines(true);
				foreach (var d in pendingDestroy.Where(d => d.time <= Time.time).ToList()) { pendingDestroy.Remove(d); DestroyNow(d.obj); }
				Input.EndFrame();
			}
			finally { inStep = false; }
			List<LevelLoad> loads = pendingLoads.ToList();
			pendingLoads.Clear();
			foreach (LevelLoad l in loads) DoLoad(l);
		}

		/// <summary>Runs frames for the given unscaled seconds.</summary>
		public static void Run(float seconds, float deltaTime = 1f / 60f)
		{
			for (float t = 0f; t < seconds - 1e-4f; t += deltaTime) Step(deltaTime);
		}

		/// <summary>Runs frames until the condition holds or the seconds run out; returns the condition.</summary>
		public static bool RunUntil(Func<bool> condition, float maxSeconds, float deltaTime = 1f / 60f)
		{
			for (float t = 0f; t < maxSeconds && !condition(); t += deltaTime) Step(deltaTime);
			return condition();
		}

		static void Phase(string message)
		{
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.started && Live(mb)) CallMessage(mb, message, null, out _);
		}

		static bool Live(MonoBehaviour mb) => !mb.destroyed && mb.enabled && mb.go.activeInHierarchy;
		static List<MonoBehaviour> Behaviours() =>
			scene.Where(g => !g.destroyed).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		internal static List<GameObject> SceneObjects() => scene.Where(g => !g.destroyed).ToList();
		internal static void Register(GameObject g) { if (!g.isAsset) scene.Add(g); }

		// ---- messages ----
		static MethodInfo FindMethod(Type type, string name)
		{
			if (methodCache.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition)
					.OrderBy(m => m.GetParameters().Length).FirstOrDefault();
			return methodCache[(type, name)] = found;
		}

		/// <summary>Calls a message on a behaviour; an IEnumerator result runs as a coroutine. Exceptions are logged, as Unity does.</summary>
		internal static object CallMessage(MonoBehaviour mb, string name, object arg, out bool found)
		{
			MethodInfo m = FindMethod(mb.GetType(), name);
			found = m != null;
			if (m == null) return null;
			object result = null;
			try { result = m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			catch (ArgumentException e) { Debug.LogException(e); }
			if (result is IEnumerator routine) StartCoroutine(mb, routine);
			return result;
		}

		internal static bool Deliver(GameObject g, string name, object value)
		{
			if (g == null || !g.activeInHierarchy) return false;
			bool any = false;
			foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList())
			{
				if (mb.destroyed) continue;
				CallMessage(mb, name, value, out bool found);
				any |= found;
			}
			return any;
		}

		// ---- lifecycle ----
		internal static void Awaken(Component c)
		{
			if (c.awoken) return;
			c.awoken = true;
			if (!(c is MonoBehaviour mb)) { c.Awoken(); return; }
			CallMessage(mb, "Awake", null, out _);
			if (!mb.destroyed && mb.enabled && mb.go.activeInHierarchy) Enable(mb, true);
		}

		static void Enable(MonoBehaviour mb, bool on)
		{
			if (mb.enableCalled == on) return;
			mb.enableCalled = on;
			CallMessage(mb, on ? "OnEnable" : "OnDisable", null, out _);
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (b is MonoBehaviour mb && mb.awoken && !mb.destroyed && mb.go.activeInHierarchy) Enable(mb, mb.enabled);
		}

		internal static void ActivationChanged(List<GameObject> tree, Dictionary<GameObject, bool> before)
		{
			foreach (GameObject g in tree)
			{
				bool now = g.activeInHierarchy;
				if (before[g] == now) continue;
				foreach (Component c in g.components.ToList())
				{
					if (now && !c.awoken && !(c is MonoBehaviour)) Awaken(c);
					if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
					if (now)
					{
						if (!mb.awoken) Awaken(mb);
						else if (mb.enabled) Enable(mb, true);
					}
					else
					{
						Enable(mb, false);
						coroutines.RemoveAll(co => co.owner == mb);
					}
				}
			}
		}

		internal static void ScheduleDestroy(Object obj, float t) => pendingDestroy.Add((obj, Time.time + t));

		/// <summary>
		/// A Transform passed on its own reaches the last branch and is only flagged destroyed,
		/// with no message. Unity refuses to destroy a Transform component and logs an error
		/// telling the caller to destroy its GameObject instead.
		/// </summary>
		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject g)
			{
				List<Transform> tree = g.transform.Descendants().ToList();
				foreach (Transform t in tree)
					foreach (Component c in t.gameObject.components.ToList()) Teardown(c);
				foreach (Transform t in tree) { t.gameObject.destroyed = true; scene.Remove(t.gameObject); }
				g.transform.m_Parent?.children.Remove(g.transform);
				g.transform.m_Parent = null;
			}
			else if (obj is Component c && !(c is Transform))
			{
				Teardown(c);
				c.go.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		static void Teardown(Component c)
		{
			if (c is MonoBehaviour mb)
			{
				if (mb.enableCalled) Enable(mb, false);
				if (mb.awoken) CallMessage(mb, "OnDestroy", null, out _);
				coroutines.RemoveAll(co => co.owner == mb);
			}
			c.destroyed = true;
		}

		// ---- coroutines ----
		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
		{
			if (routine == null) return null;
			if (!mb.go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + mb.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine(mb, routine);
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour mb)
		{
			foreach (Coroutine co in coroutines.Where(c => c.owner == mb).ToList()) { co.done = true; coroutines.Remove(co); }
		}

		static void Advance(Coroutine co)
		{
			co.waitFor = null; co.atEndOfFrame = false;
			co.resumeFrame = Time.frameCount + 1; co.resumeTime = 0f;
			while (co.stack.Count > 0)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); more = false; co.stack.Clear(); break; }
				if (co.done) return;
				if (!more) { co.stack.Pop(); continue; }
				object cur = top.Current;
				if (cur is IEnumerator nested) { co.stack.Push(nested); continue; }
				if (cur is Coroutine other) { if (other.done) continue; co.waitFor = other; return; }
				if (cur is WaitForSeconds w) co.resumeTime = Time.time + w.seconds;
				else if (cur is WaitForEndOfFrame) co.atEndOfFrame = true;
				// Anything else (null, a WWW or an AsyncOperation, which are done at once) waits for the next frame.
				return;
			}
			co.done = true;
			coroutines.Remove(co);
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in coroutines.ToList())
			{
				if (co.done || !coroutines.Contains(co)) continue;
				if (co.owner.destroyed || !co.owner.go.activeInHierarchy) { coroutines.Remove(co); continue; }
				bool due = endOfFrame ? co.atEndOfFrame
					: !co.atEndOfFrame && Time.frameCount >= co.resumeFrame && Time.time >= co.resumeTime
					  && (co.waitFor == null || co.waitFor.done);
				if (due) Advance(co);
			}
		}

		// ---- levels ----
		internal static void RequestLevel(string name, bool additive)
		{
			LevelLoad l = new LevelLoad { name = name, additive = additive };
			LevelLoads.Add(l);
			if (inStep) pendingLoads.Add(l);
			else DoLoad(l);
		}

		static void DoLoad(LevelLoad l)
		{
			if (!l.additive)
			{
				foreach (GameObject g in SceneObjects().Where(g => g.transform.parent == null && !g.keepOnLoad)) DestroyNow(g);
				Application.loadedLevelName = l.name;
			}
			if (sceneBuilders.TryGetValue(l.name, out Action build)) build();
		}

		// ---- Instantiate ----
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcRoot = original as GameObject ?? (original as Component)?.gameObject;
			if (srcRoot == null)
			{
				Object copy = original.ShallowCopy();
				copy.NewIdentity(original.name + "(Clone)");
				return copy;
			}
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			Transform src = srcRoot.transform;
			GameObject root = CopyTree(src, map, null);
			root.name = srcRoot.name + "(Clone)";
			foreach (var pair in map.ToList())
				if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
			root.transform.position = position ?? src.position;
			root.transform.rotation = rotation ?? src.rotation;
			if (root.activeInHierarchy)
				foreach (Transform t in root.transform.Descendants().ToList())
					if (t.gameObject.activeInHierarchy)
						foreach (Component c in t.gameObject.components.ToList()) Awaken(c);
			return (Object)map[original];
		}

		static GameObject CopyTree(Transform src, Dictionary<object, object> map, Transform parent)
		{
			GameObject g = new GameObject(src.name) { tag = src.gameObject.tag, layer = src.gameObject.layer };
			g.activeSelfFlag = src.gameObject.activeSelfFlag;
			Transform t = g.transform;
			t.m_LocalPosition = src.m_LocalPosition; t.m_LocalRotation = src.m_LocalRotation; t.m_LocalScale = src.m_LocalScale;
			t.m_Parent = parent;
			parent?.children.Add(t);
			map[src.gameObject] = g;
			map[src] = t;
			foreach (Component c in src.gameObject.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				g.Attach(copy);
				map[c] = copy;
			}
			foreach (Transform child in src.children.ToList()) CopyTree(child, map, t);
			return g;
		}

		static readonly object Skip = new object();

		static void CopyFields(object src, object dst, Dictionary<object, object> map, int depth = 0)
		{
			for (Type t = src.GetType(); t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType)
			{
				bool engineType = t.Assembly == typeof(Object).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
					if (!engineType && (f.IsInitOnly || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false)))) continue;
					object v = CopyValue(f.GetValue(src), f.FieldType, map, depth, engineType);
					if (v != Skip) f.SetValue(dst, v);
				}
			}
		}

		static object CopyValue(object v, Type type, Dictionary<object, object> map, int depth, bool engineType)
		{
			if (v == null) return typeof(Object).IsAssignableFrom(type) || engineType ? null : Skip;
			if (v is Object o) return map.TryGetValue(o, out object mapped) ? mapped : o;
			Type vt = v.GetType();
			if (vt.IsValueType || v is string) return v;
			if (v is Delegate) return engineType ? v : Skip;
			if (v is Array a && vt.GetArrayRank() == 1 && !vt.GetElementType().IsArray)
			{
				Array copy = Array.CreateInstance(vt.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++)
				{
					object e = CopyValue(a.GetValue(i), vt.GetElementType(), map, depth + 1, engineType);
					copy.SetValue(e == Skip ? null : e, i);
				}
				return copy;
			}
			if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList copy = (IList)Activator.CreateInstance(vt);
				foreach (object e in (IList)v)
				{
					object ce = CopyValue(e, vt.GetGenericArguments()[0], map, depth + 1, engineType);
					copy.Add(ce == Skip ? null : ce);
				}
				return copy;
			}
			if (vt.IsDefined(typeof(SerializableAttribute), false) && !vt.IsGenericType && depth < 7 && vt.GetConstructor(Type.EmptyTypes) != null)
			{
				object copy = Activator.CreateInstance(vt);
				CopyFields(v, copy, map, depth + 1);
				return copy;
			}
			return engineType ? v : Skip;
		}
	}
}
