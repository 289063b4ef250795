// Stand-in for the maker's working-set store, which is not available here: a store of named
// values. With scope Thread each thread sees only its own values, whichever instance it uses.
using System.Collections;
using System;

namespace Sage.AOF
{
	/// <summary>
	/// Where a value in the working set is visible.
	/// </summary>
	public enum WorkingSetScope
	{
		/// <summary>
		/// Visible only to the thread that added it.
		/// </summary>
		Thread
	}

	/// <summary>
	/// A store of named values.
	/// </summary>
	public class WorkingSet
	{
		[ThreadStatic]
		private static Hashtable _threadValues;

		/// <summary>
		/// The calling thread's values; Thread is the only scope.
		/// </summary>
		private static Hashtable Values
		{
			get
			{
				if (_threadValues == null)
				{
					_threadValues = new Hashtable();
				}
				return _threadValues;
			}
		}

		public bool Contains(string name, WorkingSetScope scope)
		{
			return Values.ContainsKey(name);
		}

		public object GetValue(string name, WorkingSetScope scope)
		{
			return Values[name];
		}

		public void AddValue(string name, object value, WorkingSetScope scope)
		{
			Values.Add(name, value);
		}
	}
}
