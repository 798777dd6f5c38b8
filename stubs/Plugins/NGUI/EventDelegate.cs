// Stand-in for NGUI's EventDelegate: a callback kept in the lists that buttons and tweens run (onClick,
// onFinished). A callback on a component's named method also keeps the component and the method name, so
// that Instantiate's copy calls the copied component.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[Serializable]
public class EventDelegate
{
	public delegate void Callback();

	[SerializeField] MonoBehaviour mTarget;
	[SerializeField] string mMethodName;
	public bool oneShot;
	[NonSerialized] Callback mCallback;

	public EventDelegate() { }
	public EventDelegate(Callback call) { Set(call); }

	void Set(Callback call)
	{
		mCallback = call;
		if (call != null && call.Target is MonoBehaviour mb && !call.Method.Name.Contains("<")) { mTarget = mb; mMethodName = call.Method.Name; }
	}

	bool Matches(Callback call) =>
		mCallback != null ? mCallback == call : call != null && ReferenceEquals(call.Target, mTarget) && call.Method.Name == mMethodName;

	/// <summary>Calls the callback; false when there is none or its component is gone.</summary>
	public bool Execute()
	{
		if (!ReferenceEquals(mTarget, null) && mTarget == null) return false;
		if (mCallback == null && mTarget != null && !string.IsNullOrEmpty(mMethodName))
		{
			MethodInfo m = null;
			for (Type t = mTarget.GetType(); t != null && m == null; t = t.BaseType)
				m = t.GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			if (m == null) { Debug.LogError("EventDelegate: " + mTarget.GetType().Name + " has no method " + mMethodName + "()"); return false; }
			mCallback = (Callback)Delegate.CreateDelegate(typeof(Callback), mTarget, m);
		}
		if (mCallback == null) return false;
		mCallback();
		return true;
	}

	/// <summary>Runs each delegate of the list in order; one-shot delegates leave the list once run.</summary>
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (EventDelegate del in list.ToArray())
		{
			if (del == null || !list.Contains(del)) continue;
			if (del.oneShot) list.Remove(del);
			del.Execute();
		}
	}

	/// <summary>Adds the callback unless the list already holds it; returns the list's delegate for it.</summary>
	public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
	{
		if (list == null) { Debug.LogWarning("EventDelegate.Add: the list is null"); return null; }
		EventDelegate found = list.Find(d => d != null && d.Matches(callback));
		if (found != null) return found;
		EventDelegate del = new EventDelegate(callback) { oneShot = oneShot };
		list.Add(del);
		return del;
	}
}
