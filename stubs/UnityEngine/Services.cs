// Stand-ins for Unity's static services: Time, Application, Screen, SystemInfo, Debug, Input, Event.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float time { get; private set; }
		public static float unscaledTime { get; private set; }
		/// <summary>
		/// Advances only when the stub clock steps a frame, so it follows simulated time rather
		/// than the wall clock that Unity reads.
		/// </summary>
		public static float realtimeSinceStartup => unscaledTime;
		/// <summary>
		/// Returns the last frame's delta unchanged, with none of the smoothing Unity applies.
		/// </summary>
		public static float smoothDeltaTime => deltaTime;
		public static int frameCount { get; private set; }
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;

		internal static void ResetClock()
		{
			deltaTime = unscaledDeltaTime = time = unscaledTime = 0f;
			frameCount = 0;
			timeScale = 1f;
			fixedDeltaTime = 0.02f;
		}

		internal static void Advance(float dt)
		{
			frameCount++;
			unscaledDeltaTime = dt;
			unscaledTime += dt;
			deltaTime = dt * timeScale;
			time += deltaTime;
		}
	}

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }

	public static class Application
	{
		internal static string dataDirOverride;
		public static string loadedLevelName { get; internal set; } = "";
		public static int targetFrameRate = -1;
		/// <summary>
		/// Fixed to Android here; Unity reports the platform the player runs on.
		/// </summary>
		public static RuntimePlatform platform => RuntimePlatform.Android;

		public static string persistentDataPath
		{
			get
			{
				string dir = dataDirOverride ?? Environment.GetEnvironmentVariable("GAME_DATA_DIR") ?? Path.Combine(Path.GetTempPath(), "game-data");
				Directory.CreateDirectory(dir);
				return dir;
			}
		}
		public static string dataPath => Path.Combine(persistentDataPath, "app", "Game.app", "Data");

		public static void LoadLevel(string name) => Engine.RequestLevel(name, false);
		public static void LoadLevelAdditive(string name) => Engine.RequestLevel(name, true);
		/// <summary>
		/// Only records the address in Engine.OpenedURLs; Unity opens it in the system browser.
		/// </summary>
		public static void OpenURL(string url) => Engine.OpenedURLs.Add(url);
	}

	public static class Screen
	{
		/// <summary>
		/// The screen is fixed at 1280 by 720, unlike Unity, which reports the current window or
		/// display.
		/// </summary>
		public static int width => 1280;
		public static int height => 720;
	}

	public static class SystemInfo
	{
		public static int systemMemorySize => (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20);
		public static int graphicsMemorySize => 0;
		public static string deviceModel => "Headless";
		public static string operatingSystem => Environment.OSVersion.ToString();
	}

	public static class Debug
	{
		/// <summary>
		/// Read from the GAME_DEBUG environment variable; Unity sets it true in the editor and in
		/// development builds.
		/// </summary>
		public static bool isDebugBuild => Environment.GetEnvironmentVariable("GAME_DEBUG") == "1";
		public static void Log(object message) => Console.Error.WriteLine(message);
		public static void LogWarning(object message) => Console.Error.WriteLine("Warning: " + message);
		public static void LogError(object message)
		{
			Engine.Errors.Add(message?.ToString());
			Console.Error.WriteLine("Error: " + message);
		}
		public static void LogException(Exception e)
		{
			Engine.Errors.Add(e.ToString());
			Console.Error.WriteLine(e);
		}
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
		LeftShift = 304, LeftControl = 306, LeftAlt = 308, Menu = 319,
		Mouse0 = 323, Mouse1 = 324, Mouse2 = 325,
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static readonly List<(KeyCode key, bool press)> queue = new List<(KeyCode, bool)>();
		internal static Touch[] touchesNow = new Touch[0];
		public static Vector3 mousePosition { get; private set; }
		static Vector3? queuedMouse;

		internal static void ResetState()
		{
			held.Clear(); down.Clear(); up.Clear(); queue.Clear();
			touchesNow = new Touch[0];
			mousePosition = Vector3.zero;
			queuedMouse = null;
		}

		internal static void Queue(KeyCode key, bool press) => queue.Add((key, press));
		internal static void QueueMouse(Vector3 position, bool buttonDown)
		{
			queuedMouse = position;
			Queue(KeyCode.Mouse0, buttonDown);
		}

		internal static void BeginFrame()
		{
			if (queuedMouse.HasValue) { mousePosition = queuedMouse.Value; queuedMouse = null; }
			foreach (var (key, press) in queue)
			{
				if (press && held.Add(key)) down.Add(key);
				if (!press && held.Remove(key)) up.Add(key);
			}
			queue.Clear();
		}

		internal static void EndFrame() { down.Clear(); up.Clear(); }

		public static bool anyKey => held.Count > 0;
		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		public static bool GetKeyUp(KeyCode key) => up.Contains(key);
		// Unity's key names: "a".."z", "0".."9", "space", "up", "escape"...
		public static bool GetKeyDown(string name) => GetKeyDown(KeyNamed(name));
		static KeyCode KeyNamed(string name)
		{
			switch (name)
			{
				case "space": return KeyCode.Space;
				case "return": return KeyCode.Return;
				case "escape": return KeyCode.Escape;
				case "tab": return KeyCode.Tab;
				case "backspace": return KeyCode.Backspace;
				case "up": return KeyCode.UpArrow;
				case "down": return KeyCode.DownArrow;
				case "left": return KeyCode.LeftArrow;
				case "right": return KeyCode.RightArrow;
			}
			if (name.Length == 1 && (char.IsDigit(name[0]) || (name[0] >= 'a' && name[0] <= 'z'))) return (KeyCode)name[0];
			throw new ArgumentException("Input Key named: " + name + " is unknown");
		}
		public static bool GetMouseButtonDown(int button) => down.Contains(KeyCode.Mouse0 + button);
		// Unity's default input axes: Fire1 = left Ctrl or mouse 0, Fire2 = left Alt or mouse 1, Fire3 = left Shift or mouse 2, Jump = space.
		static KeyCode[] Button(string name) =>
			name == "Fire1" ? new[] { KeyCode.LeftControl, KeyCode.Mouse0 } : name == "Fire2" ? new[] { KeyCode.LeftAlt, KeyCode.Mouse1 }
			: name == "Fire3" ? new[] { KeyCode.LeftShift, KeyCode.Mouse2 } : name == "Jump" ? new[] { KeyCode.Space }
			: throw new ArgumentException("Input Button " + name + " is not setup.");
		public static bool GetButton(string buttonName) => Array.Exists(Button(buttonName), held.Contains);
		public static int touchCount => touchesNow.Length;
		public static Touch GetTouch(int index) => touchesNow[index];
	}

	public class Event
	{
		public static Event current { get; internal set; }
		public Vector2 mousePosition = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
	}
}
