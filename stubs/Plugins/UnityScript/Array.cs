// Stand-in for UnityScript's runtime library, UnityScript.Lang.Array: the scripts' dynamic list of untyped items.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array : IEnumerable
	{
		internal readonly List<object> items = new List<object>();

		public Array() { }
		public Array(IEnumerable items) { foreach (object item in items) this.items.Add(item); }

		// Called with a single collection, the new Array takes that collection's items, as `new Array(someArray)` does.
		public Array(params object[] items)
		{
			if (items.Length == 1 && items[0] is IEnumerable e && !(items[0] is string))
				foreach (object item in e) this.items.Add(item);
			else
				this.items.AddRange(items);
		}

		public static implicit operator Array(System.Array a) => a == null ? null : new Array((IEnumerable)a);

		public int length
		{
			get => items.Count;
			set
			{
				if (value < items.Count) items.RemoveRange(value, items.Count - value);
				while (items.Count < value) items.Add(null);
			}
		}
		public int Count => items.Count;

		// Writing past the end grows the list, the new slots in between holding null.
		public object this[int index]
		{
			get => items[index];
			set
			{
				if (index >= items.Count) length = index + 1;
				items[index] = value;
			}
		}

		public void Add(object value) => items.Add(value);
		public void RemoveAt(int index) => items.RemoveAt(index);
		public void Clear() => items.Clear();

		// A typed array of the items: numbers are converted to the element type, null leaves the default value.
		public System.Array ToBuiltin(Type type)
		{
			System.Array result = System.Array.CreateInstance(type, items.Count);
			for (int i = 0; i < items.Count; i++)
			{
				object item = items[i];
				if (item == null) continue;
				if (!type.IsInstanceOfType(item) && item is IConvertible && (type.IsPrimitive || type == typeof(decimal) || type == typeof(string)))
					item = Convert.ChangeType(item, type, System.Globalization.CultureInfo.InvariantCulture);
				result.SetValue(item, i);
			}
			return result;
		}

		public IEnumerator GetEnumerator() => items.GetEnumerator();
		public override string ToString() => string.Join(",", items);
	}
}
