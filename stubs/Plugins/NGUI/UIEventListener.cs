// Stand-in for NGUI's UIEventListener: turns the event messages that reach its object into delegate calls.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);
	public delegate void FloatDelegate(GameObject go, float delta);
	public delegate void VectorDelegate(GameObject go, Vector2 delta);

	public VoidDelegate onClick;
	public BoolDelegate onPress;
	public FloatDelegate onScroll;
	public VectorDelegate onDrag;

	void OnClick() => onClick?.Invoke(gameObject);
	void OnPress(bool isPressed) => onPress?.Invoke(gameObject, isPressed);
	void OnScroll(float delta) => onScroll?.Invoke(gameObject, delta);
	void OnDrag(Vector2 delta) => onDrag?.Invoke(gameObject, delta);

	/// <summary>The object's listener, added on first use.</summary>
	public static UIEventListener Get(GameObject go) => go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
}
