// Stand-in for NGUI's UIPanel: a group of widgets and its clipping offset; nothing is drawn.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	[SerializeField] Vector2 mClipOffset;

	/// <summary>Moves the visible area against the panel's own movement (scroll views move both).</summary>
	public Vector2 clipOffset { get => mClipOffset; set => mClipOffset = value; }
}
