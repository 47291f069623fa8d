// Stand-in for the UnityScript and Boo runtimes that the scripts, compiled from UnityScript and Boo, call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace UnityScript.Lang
{
	// A growing list: setting an item past the end appends, filling the gap with nulls.
	public class Array : IEnumerable
	{
		readonly List<object> items = new List<object>();

		public Array() { }

		public Array(params object[] values) { items.AddRange(values); }

		public static implicit operator Array(System.Array values)
		{
			Array a = new Array();
			foreach (object v in values) a.items.Add(v);
			return a;
		}

		public int length { get { return items.Count; } }

		public object this[int index]
		{
			get { return items[index]; }
			set
			{
				while (items.Count <= index) items.Add(null);
				items[index] = value;
			}
		}

		public void Add(object value) { items.Add(value); }

		// Removes deleteCount items from start, puts the given items there, and returns what was removed.
		public Array splice(int start, int deleteCount, params object[] values)
		{
			Array removed = new Array(items.GetRange(start, deleteCount).ToArray());
			items.RemoveRange(start, deleteCount);
			items.InsertRange(start, values);
			return removed;
		}

		// Sorts in place: numbers by value, strings in order.
		public void sort() { items.Sort(Comparer<object>.Default); }

		public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
	}

	public static class Extensions
	{
		public static int get_length(string s) { return s.Length; }
	}

	public static class UnityBuiltins
	{
		public static int parseInt(string value) { return int.Parse(value, CultureInfo.InvariantCulture); }
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		static bool IsNumber(object o) { return o is int || o is float || o is double || o is long || o is short || o is byte || o is decimal; }

		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value)) return value;
			if (toType == typeof(string)) return Convert.ToString(value, CultureInfo.InvariantCulture);
			if (toType == typeof(UnityScript.Lang.Array) && value is System.Array a) return (UnityScript.Lang.Array)a;
			return Convert.ChangeType(value, toType, CultureInfo.InvariantCulture);
		}

		// Numbers compare by value, whatever their boxed types.
		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (IsNumber(lhs) && IsNumber(rhs)) return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
			return Equals(lhs, rhs);
		}

		public static int UnboxInt32(object value) { return value is int i ? i : checked((int)Convert.ToDouble(value, CultureInfo.InvariantCulture)); }

		public static float UnboxSingle(object value) { return value is float f ? f : (float)Convert.ToDouble(value, CultureInfo.InvariantCulture); }

		static string Text(object o) { return Convert.ToString(o, CultureInfo.InvariantCulture); }

		public static string op_Addition(string lhs, string rhs) { return lhs + rhs; }

		public static string op_Addition(string lhs, object rhs) { return lhs + Text(rhs); }

		public static string op_Addition(object lhs, string rhs) { return Text(lhs) + rhs; }
	}
}
