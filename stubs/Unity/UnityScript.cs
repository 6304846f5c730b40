// Part of the plain stand-in of the Unity engine: the UnityScript Array that the scripts call.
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
}
