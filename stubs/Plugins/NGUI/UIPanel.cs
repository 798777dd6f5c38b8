// Stand-in for NGUI's UIPanel: the alpha and depth of a group of widgets and its clipping offset; nothing is drawn.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	[SerializeField] float mAlpha = 1f;
	[SerializeField] int mDepth;
	[SerializeField] Vector2 mClipOffset;

	public float alpha { get => mAlpha; set => mAlpha = Mathf.Clamp01(value); }
	public int depth { get => mDepth; set => mDepth = value; }
	/// <summary>Moves the visible area against the panel's own movement (scroll views move both).</summary>
	public Vector2 clipOffset { get => mClipOffset; set => mClipOffset = value; }
}
