// Part of the plain stand-in of the Unity engine: the UnityScript and Boo runtime helpers that the
// scripts, compiled from UnityScript, call.
using System;
using System.Collections.Generic;

namespace UnityScript.Lang
{
	/// <summary>
	/// A growing list: setting an index past the end grows it.
	/// </summary>
	public class Array
	{
		List<object> items = new List<object>();

		public Array() { }
		public Array(int capacity) { items.Capacity = capacity; }

		public object this[int index]
		{
			get { return items[index]; }
			set {
				while (items.Count <= index) items.Add(null);
				items[index] = value;
			}
		}

		public int length
		{
			get { return items.Count; }
			set { items.RemoveRange(value, items.Count - value); }
		}

		public void Push(object value) { items.Add(value); }
		public void RemoveAt(int index) { items.RemoveAt(index); }
		public void Sort() { items.Sort(); }
	}

	public static class Extensions
	{
		public static int get_length(System.Array array) { return array.Length; }
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, string rhs) { return lhs + rhs; }
		public static float UnboxSingle(object value) { return Convert.ToSingle(value); }
		public static object Coerce(object value, Type toType) { return Convert.ChangeType(value, toType); }
		public static bool EqualityOperator(object lhs, object rhs) { return object.Equals(lhs, rhs); }
	}
}
