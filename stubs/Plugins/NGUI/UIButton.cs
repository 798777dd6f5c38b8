// Stand-in for NGUI's button helpers: UIButtonColor (tints its target widget by state), UIButton (runs its
// onClick list on a click while enabled) and UIButtonMessage (sends a named message on a click).
using System.Collections.Generic;
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
	public enum State { Normal, Disabled }

	public GameObject tweenTarget;
	public Color disabledColor = Color.grey;
	public float duration = 0.2f;

	protected State mState = State.Normal;
	Color mDefaultColor = Color.white;
	bool mInitDone;

	protected virtual void Awake() => Init();

	void Init()
	{
		if (mInitDone) return;
		mInitDone = true;
		if (tweenTarget == null) tweenTarget = gameObject;
		UIWidget w = tweenTarget.GetComponent<UIWidget>();
		if (w != null) mDefaultColor = w.color;
	}

	/// <summary>Takes the state and tints the target widget with its colour, at once or over duration.</summary>
	public void SetState(State state, bool instant)
	{
		Init();
		mState = state;
		Color c = state == State.Disabled ? disabledColor : mDefaultColor;
		if (tweenTarget == null) return;
		UIWidget w = tweenTarget.GetComponent<UIWidget>();
		if (w == null) return;
		if (instant || duration <= 0f)
		{
			TweenColor tc = tweenTarget.GetComponent<TweenColor>();
			if (tc != null) tc.enabled = false;
			w.color = c;
		}
		else TweenColor.Begin(tweenTarget, duration, c);
	}
}

public class UIButton : UIButtonColor
{
	public List<EventDelegate> onClick = new List<EventDelegate>();

	/// <summary>A disabled button keeps its component but ignores clicks and shows the disabled colour.</summary>
	public bool isEnabled
	{
		get => enabled && mState != State.Disabled;
		set { if (isEnabled != value) SetState(value ? State.Normal : State.Disabled, false); }
	}

	protected virtual void OnClick() { if (isEnabled) EventDelegate.Execute(onClick); }
}

public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;
	public bool includeChildren;

	/// <summary>Sends functionName(this object) to the target (this object when none), or to all its children.</summary>
	void OnClick()
	{
		if (!enabled || string.IsNullOrEmpty(functionName)) return;
		GameObject to = target != null ? target : gameObject;
		if (!includeChildren) { to.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver); return; }
		foreach (Transform t in to.GetComponentsInChildren<Transform>(true)) t.gameObject.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}
