using System;
using System.Collections.ObjectModel;

namespace GARSALIX.Components.PDF4NET.FlowDocument
{
	/// <summary>
	/// Represents a <see cref="PDFFlowContent"/> objects collection.
	/// </summary>
	/// <seealso cref="FlowDocument.PDFFlowContent" />
	public class PDFFlowContentCollection : Collection<PDFFlowContent>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PDFFlowContentCollection"/> class.
		/// </summary>
		internal PDFFlowContentCollection()
		{
			//empty
		}

		/// <summary>
		/// Inserts an element into the collection at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index at which <paramref name="newItem" /> should be inserted.</param>
		/// <param name="newItem">The object to insert. The value can be null.</param>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// index is less than 0.
		/// -or-
		/// index is greater than <see cref="System.Collections.ObjectModel.Collection{T}.Count"/>.
		/// </exception>
		protected override void InsertItem(int index, PDFFlowContent newItem)
		{
			// The overrides only forward to the base collection, so null items and duplicates are
			// accepted.
			base.InsertItem(index, newItem);
		}

		/// <summary>
		/// Replaces the element at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index of the element to replace.</param>
		/// <param name="newItem">The new value for the element at the specified index. The value can be null.</param>
		/// <exception cref="System.ArgumentOutOfRangeException">index is less than 0 -or- index is greater than <see cref="System.Collections.ObjectModel.Collection{T}.Count"/></exception>
		protected override void SetItem(int index, PDFFlowContent newItem)
		{
			base.SetItem(index, newItem);
		}

		/// <summary>
		/// Removes the element at the specified index of the <see cref="System.Collections.ObjectModel.Collection{T}"/>.
		/// </summary>
		/// <param name="index">The zero-based index of the element to remove.</param>
		/// <exception cref="System.ArgumentOutOfRangeException">index is less than 0.-or-index is equal to or greater than <see cref="System.Collections.ObjectModel.Collection{T}.Count" />.</exception>
		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
		}

		/// <summary>
		/// Removes all elements from the <see cref="System.Collections.ObjectModel.Collection{T}" />.
		/// </summary>
		protected override void ClearItems()
		{
			// Clearing drops the references only and does not reset cached heights or structure
			// elements on the removed contents.
			base.ClearItems();
		}
	}
}
