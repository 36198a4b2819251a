using GARSALIX.Components.PDF4NET.Core.Cos;
using System.Collections.ObjectModel;

namespace GARSALIX.Components.PDF4NET.Annotations
{
	/// <summary>
	/// A collection of 3D view instances belonging to a 3D annotation.
	/// </summary>
	public class PDF3DViewCollection : Collection<PDF3DView>
	{
		/// <summary>
		/// The list and this array are kept in the same order, so an index into one means the same
		/// view in the other.
		/// </summary>
		PDFCosArray _array;

		internal PDF3DViewCollection(PDFCosArray array)
		{
			_array = array;
			for (int ix = 0; ix < array.Length; ix++)
			{
				// Entries that are not dictionaries are skipped, so the list can be shorter than
				// the array and later indexes may no longer match.
				PDFCosDictionary dict = array[ix] as PDFCosDictionary;
				if (dict != null)
				{
					PDF3DView view = new PDF3DView(dict);
					// The view is added to the list directly, since its dictionary is already in
					// the array and InsertItem would skip it.
					this.Items.Add(view);
				}
			}
		}

		/// <summary>
		/// Inserts an element into the collection at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index at which item should be inserted.</param>
		/// <param name="newItem">The object to insert.</param>
		protected override void InsertItem(int index, PDF3DView newItem)
		{
			// A view whose dictionary is already in the array is ignored without an error, which
			// prevents duplicates.
			if (_array.IndexOf(newItem.UncheckForm) == -1)
			{
				base.InsertItem(index, newItem);
				_array.Insert(index, newItem.UncheckForm);
			}
		}

		/// <summary>
		/// Replaces the element at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index of the element to replace.</param>
		/// <param name="newItem">The new value for the element at the specified index.</param>
		protected override void SetItem(int index, PDF3DView newItem)
		{
			base.SetItem(index, newItem);
			// The slot is overwritten without a duplicate check, so the same dictionary can end up
			// at two positions.
			_array[index] = newItem.UncheckForm;
		}

		/// <summary>
		/// Removes the element at the specified index of the list.
		/// </summary>
		/// <param name="index">The zero-based index of the element to remove.</param>
		protected override void RemoveItem(int index)
		{
			PDF3DView item = this[index];
			base.RemoveItem(index);
			// Removal is by value rather than by index, so the first matching dictionary is the
			// one taken out of the array.
			_array.Remove(item.UncheckForm);
		}

		/// <summary>
		/// Removes all elements from the collection.
		/// </summary>
		protected override void ClearItems()
		{
			base.ClearItems();
			_array.Clear();
		}
	}
}
