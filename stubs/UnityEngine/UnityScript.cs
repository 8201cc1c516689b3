// Stand-in for the Unity engine: the UnityScript runtime pieces that converted scripts still use.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	/// <summary>UnityScript's Array: a list of objects whose length can be set.</summary>
	public class Array
	{
		readonly List<object> items = new List<object>();

		/// <summary>Setting it grows the array with nulls or cuts it.</summary>
		public int length
		{
			get { return items.Count; }
			set
			{
				if (value < items.Count) items.RemoveRange(value, items.Count - value);
				while (items.Count < value) items.Add(null);
			}
		}

		/// <summary>Writing past the end grows the array.</summary>
		public object this[int index]
		{
			get { return items[index]; }
			set { if (index >= items.Count) length = index + 1; items[index] = value; }
		}

		public void Add(object value) { items.Add(value); }
	}

	public static class UnityBuiltins
	{
		/// <summary>The character's code: '5' gives 53.</summary>
		public static int parseInt(char c) { return c; }
	}
}
