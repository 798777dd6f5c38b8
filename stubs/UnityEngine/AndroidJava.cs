// Stand-in for the device's Java bridge: each call is recorded in Engine.DeviceCalls and answered as the
// device's classes would with nothing behind them (no value; a Java object where one is asked for).
using System;
using System.Linq;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		protected readonly string className;

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
			if (!(this is AndroidJavaClass)) Record("new " + className, args);
		}
		AndroidJavaObject(bool answered, string className) { this.className = className; }

		static void Record(string call, object[] args) =>
			Engine.DeviceCalls.Add(call + "(" + string.Join(", ", (args ?? new object[0]).Select(a => a is AndroidJavaObject j ? j.className : a?.ToString() ?? "null")) + ")");

		static T Answer<T>(string name) => typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(true, name) : default;

		public void Call(string method, params object[] args) => Record(className + "." + method, args);
		public T Call<T>(string method, params object[] args) { Record(className + "." + method, args); return Answer<T>(method); }
		public void CallStatic(string method, params object[] args) => Record(className + "." + method, args);
		public T CallStatic<T>(string method, params object[] args) { Record(className + "." + method, args); return Answer<T>(method); }
		public T GetStatic<T>(string field) { Record(className + "." + field, null); return Answer<T>(field); }
		public override string ToString() => className;
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
