// Stand-in for UnityScript's Array (UnityScript.Lang), not Unity's: a list that grows when an
// index past its end is set.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		List<object> items = new List<object>();

		public object this[int index]
		{
			get { return items[index]; }
			set
			{
				while (items.Count <= index)
					items.Add(null);
				items[index] = value;
			}
		}

		public void sort()
		{
			items.Sort();
		}
	}
}
