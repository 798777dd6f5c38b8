// Stand-in for UnityScript's runtime helpers (UnityScript.Lang): Extensions, UnityRuntimeServices (the for-in loops
// of compiled scripts) and UnityBuiltins (the global functions).
using System;
using System.Collections;
using System.Globalization;

namespace UnityScript.Lang
{
	public static class Extensions
	{
		public static int get_length(System.Array a) => a.Length;
	}

	public static class UnityRuntimeServices
	{
		// Over a list (an Array or a built-in array) a for-in loop walks the slots by index, so that Update can
		// write an assigned loop variable back into the slot; anything else is enumerated as it is.
		public static IEnumerator GetEnumerator(object obj)
		{
			if (obj is Array a) return new ListEnumerator(a.items);
			if (obj is IList list) return new ListEnumerator(list);
			return ((IEnumerable)obj).GetEnumerator();
		}

		public static void Update(IEnumerator e, object newValue)
		{
			if (e is ListEnumerator le) le.Set(newValue);
		}

		sealed class ListEnumerator : IEnumerator
		{
			readonly IList list;
			int index = -1;
			public ListEnumerator(IList list) { this.list = list; }
			public object Current => list[index];
			public bool MoveNext() => ++index < list.Count;
			public void Reset() => index = -1;
			public void Set(object value)
			{
				if (index >= 0 && index < list.Count && !Equals(list[index], value) && !list.IsReadOnly)
					list[index] = value;
			}
		}
	}

	public static class UnityBuiltins
	{
		public static int parseInt(string value) => int.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture);
		public static int parseInt(int value) => value;
	}
}
