// Stand-in for NGUI's tweens: UITweener (duration, onFinished) and the TweenPosition, TweenScale, TweenColor and
// TweenAlpha that the game uses. They play once, forward, in unscaled time, interpolating over frames in Update.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	float mFactor;

	void Update()
	{
		mFactor = duration > 0f ? Mathf.Clamp01(mFactor + Time.unscaledDeltaTime / duration) : 1f;
		OnUpdate(mFactor);
		if (mFactor < 1f) return;
		enabled = false;
		EventDelegate.Execute(onFinished);
	}

	/// <summary>Applies the value at the given progress, 0 at from and 1 at to.</summary>
	protected abstract void OnUpdate(float factor);

	/// <summary>The widget on this object, else the first one below it.</summary>
	protected UIWidget Widget => GetComponent<UIWidget>() ?? GetComponentInChildren<UIWidget>();

	public void Play() => enabled = true;

	/// <summary>Goes back to from and applies it.</summary>
	public void ResetToBeginning()
	{
		mFactor = 0f;
		OnUpdate(0f);
	}

	/// <summary>The object's tween of type T (added when missing), restarted for duration seconds.</summary>
	protected static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>() ?? go.AddComponent<T>();
		comp.mFactor = 0f;
		comp.duration = duration;
		comp.enabled = true;
		return comp;
	}

	protected static T Finish<T>(T comp, float duration) where T : UITweener
	{
		if (duration <= 0f) { comp.OnUpdate(1f); comp.enabled = false; }
		return comp;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;

	protected override void OnUpdate(float factor) => transform.localPosition = from * (1f - factor) + to * factor;
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;

	protected override void OnUpdate(float factor) => transform.localScale = from * (1f - factor) + to * factor;

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale comp = Begin<TweenScale>(go, duration);
		comp.from = comp.transform.localScale;
		comp.to = scale;
		return Finish(comp, duration);
	}
}

public class TweenColor : UITweener
{
	public Color from = Color.white, to = Color.white;

	protected override void OnUpdate(float factor) { UIWidget w = Widget; if (w != null) w.color = Color.Lerp(from, to, factor); }

	public static TweenColor Begin(GameObject go, float duration, Color color)
	{
		TweenColor comp = Begin<TweenColor>(go, duration);
		UIWidget w = comp.Widget;
		comp.from = w != null ? w.color : Color.white;
		comp.to = color;
		return Finish(comp, duration);
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;

	protected override void OnUpdate(float factor) { UIWidget w = Widget; if (w != null) w.alpha = Mathf.Lerp(from, to, factor); }

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha comp = Begin<TweenAlpha>(go, duration);
		UIWidget w = comp.Widget;
		comp.from = w != null ? w.alpha : 1f;
		comp.to = alpha;
		return Finish(comp, duration);
	}
}
