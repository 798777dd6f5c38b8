// Stand-in for the device's Java bridge: each call is recorded in Engine.DeviceCalls and answered as the
// device's classes would with nothing behind them (no value; a Java object where one is asked for), unless
// Engine.DeviceAnswers holds an answer: the host's, or the value a setX(value) call stored, which getX answers.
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

		void Send(string method, object[] args)
		{
			Record(className + "." + method, args);
			if (method.StartsWith("set") && args?.Length == 1) Engine.DeviceAnswers[className + ".get" + method.Substring(3)] = args[0];
		}

		T Answer<T>(string name) => typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(true, name)
			: Engine.DeviceAnswers.TryGetValue(className + "." + name, out object v) ? (T)Convert.ChangeType(v, typeof(T)) : default;

		public void Call(string method, params object[] args) => Send(method, args);
		public void CallStatic(string method, params object[] args) => Send(method, args);
		public T CallStatic<T>(string method, params object[] args) { Send(method, args); return Answer<T>(method); }
		public T GetStatic<T>(string field) { Record(className + "." + field, null); return Answer<T>(field); }
		public override string ToString() => className;
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
