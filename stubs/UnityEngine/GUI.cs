// Stand-in for Unity's immediate-mode GUI (the debug screens): nothing is drawn. The buttons drawn in a frame's
// OnGUI are listed in Engine.GUIButtons; a button returns true when the host clicked its text (Engine.ClickGUI)
// or, for GUI.Button, pressed the mouse inside its rect (GUI coordinates, y from the top) in that frame.
using System.Collections.Generic;

namespace UnityEngine
{
	// Layout is not computed: options are accepted and ignored.
	public sealed class GUILayoutOption { }

	public static class GUI
	{
		static readonly List<string> queued = new List<string>(), clicks = new List<string>();
		internal static readonly List<string> drawn = new List<string>();

		internal static void ResetState() { queued.Clear(); clicks.Clear(); drawn.Clear(); }
		internal static void QueueClick(string text) => queued.Add(text);
		internal static void BeginFrame()
		{
			clicks.Clear(); clicks.AddRange(queued); queued.Clear();
			drawn.Clear();
		}
		internal static void EndFrame() => clicks.Clear();

		internal static bool Clicked(string text, Rect? rect)
		{
			drawn.Add(text);
			if (clicks.Remove(text)) return true;
			return rect.HasValue && Input.GetMouseButtonDown(0)
				&& rect.Value.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}

		public static bool Button(Rect position, string text) => Clicked(text, position);
	}

	public static class GUILayout
	{
		public static bool Button(string text, params GUILayoutOption[] options) => GUI.Clicked(text, null);
		public static GUILayoutOption Width(float width) => new GUILayoutOption();
		public static GUILayoutOption Height(float height) => new GUILayoutOption();
	}
}
