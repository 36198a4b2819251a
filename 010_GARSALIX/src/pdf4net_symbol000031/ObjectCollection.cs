using System;


namespace pdf4net_symbol000031
{
	/// <summary>
	/// Strongly typed list over CollectionBase; every member goes through List, so CollectionBase
	/// validation hooks apply.
	/// </summary>
	internal class ObjectCollection : System.Collections.CollectionBase
	{
		#region  --  Properties --

		public pdf4net_symbol00006.pdf4net_symbol000051 this[int index]
		{
			get { return (pdf4net_symbol00006.pdf4net_symbol000051)List[index]; }
			set { List[index] = value; }
		}
		#endregion  --  Properties --

		#region  --  User methods --

		/// <summary>
		/// Adds object to collection.
		/// </summary>
		/// <param name="value">The object to add to collection.</param>
		/// <returns>The position of the added object.</returns>
		public int Add(pdf4net_symbol00006.pdf4net_symbol000051 value)
		{
			// Returns the index at which the item was stored; duplicates and null are accepted.
			return List.Add(value);
		}

		/// <summary>
		/// Returns the position of the object.
		/// </summary>
		/// <param name="value">The object to find.</param>
		/// <returns>The position of the object.</returns>
		public int IndexOf(pdf4net_symbol00006.pdf4net_symbol000051 value)
		{
			// Returns -1 when the object is absent; equality follows the item's Equals.
			return List.IndexOf(value);
		}
		/// <summary>
		/// Insert an element into the System.Collections.CollectionBase instance at the
		/// specified index.
		/// </summary>
		/// <param name="index">The zero-based index at which to insert value.</param>
		/// <param name="value">The System.Object to insert. The value can be null.</param>
		public void Insert(int index, pdf4net_symbol00006.pdf4net_symbol000051 value)
		{
			List.Insert(index, value);
		}
		/// <summary>
		/// Removes the object from the collection.
		/// </summary>
		/// <param name="value">The object to remove from the collection.</param>
		public void Remove(pdf4net_symbol00006.pdf4net_symbol000051 value)
		{
			// Removes only the first matching occurrence; CollectionBase throws if the item is not
			// in the collection.
			List.Remove(value);
		}
		/// <summary>
		/// Determine if collection contains specified item.
		/// </summary>
		/// <param name="value">Object to test for.</param>
		public bool Contains(pdf4net_symbol00006.pdf4net_symbol000051 value)
		{
			return List.Contains(value);
		}
		#endregion  --  User methods --
	}
}
