using System;
using System.Collections.Generic;

using GARSALIX.Components.PDF4NET.Core.Cos;
using System.Collections.ObjectModel;

namespace GARSALIX.Components.PDF4NET.Spatial
{
	/// <summary>
	/// Provides a collection of <see cref="PDFNumberFormat"/> objects.
	/// </summary>
	public class PDFNumberFormatCollection : Collection<PDFNumberFormat>
	{
		#region -Fields-

		PDFCosArray cosNumberFormatCollection;

		#endregion -Fields-

		#region -Constructors-

		/// <summary>
		/// Creates a new empty collection.
		/// </summary>
		public PDFNumberFormatCollection()
		{
			cosNumberFormatCollection = new PDFCosArray();
		}

		/// <summary>
		/// New set of number formats based on the given <see cref="PDFCosArray"/>.
		/// </summary>
		/// <param name="cosNumberFormatCollection">Array to use as the number formats collection.</param>
		internal PDFNumberFormatCollection(PDFCosArray cosNumberFormatCollection)
		{
			this.cosNumberFormatCollection = cosNumberFormatCollection;

			// Non-dictionary elements are skipped, yet the next format is still inserted at index
			// i. With an array of [dict, number, dict], the second format is inserted at index 2
			// into a list of one item and throws ArgumentOutOfRangeException.
			for (int i = 0; i < cosNumberFormatCollection.Length; i++)
			{
				PDFCosDictionary cosNumberFormat = cosNumberFormatCollection[i] as PDFCosDictionary;

				if (cosNumberFormat != null)
				{
					PDFNumberFormat numberFormat = new PDFNumberFormat(cosNumberFormat);
					// Calls the base directly so loading does not insert the dictionaries into the
					// array a second time.
					base.InsertItem(i, numberFormat);
				}
			}
		}

		#endregion -Constructors-

		#region -Properties-

		/// <summary>
		/// Gets the internal <see cref="PDFCosArray"/>
		/// object.
		/// </summary>
		internal PDFCosArray COSObject
		{
			get
			{
				//Return the internal array.
				return cosNumberFormatCollection;
			}
		}

		#endregion -Properties-

		#region -Protected Methods-

		/// <summary>
		/// Inserts an element into the <see cref="Collection&lt;T&gt;"/> at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index at which item should be inserted.</param>
		/// <param name="numberFormat">The object to insert.</param>
		protected override void InsertItem(int index, PDFNumberFormat numberFormat)
		{
			base.InsertItem(index, numberFormat);

			// A dictionary already in the array is not added again, which keeps the array free of
			// duplicates when the same format is added twice.
			if (cosNumberFormatCollection.IndexOf(numberFormat.COSObject) == -1)
			{
				cosNumberFormatCollection.Insert(index, numberFormat.COSObject);
			}
		}

		/// <summary>
		/// Replaces the element at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index of the element to replace.</param>
		/// <param name="viewport">The new value for the element at the specified index.</param>
		protected override void SetItem(int index, PDFNumberFormat viewport)
		{
			// The dictionary array has the previous element replaced by the new one at the same position.
			PDFNumberFormat oldFormat = Items[index];
			int cosIndex = cosNumberFormatCollection.IndexOf(oldFormat.COSObject);
			base.SetItem(index, viewport);
			if (cosIndex != -1)
			{
				cosNumberFormatCollection.Remove(oldFormat.COSObject);
				cosNumberFormatCollection.Insert(cosIndex, viewport.COSObject);
			}
		}

		/// <summary>
		/// Removes the element at the specified index of the <see cref="Collection&lt;T&gt;"/>.
		/// </summary>
		/// <param name="index">The zero-based index of the element to remove.</param>
		protected override void RemoveItem(int index)
		{
			// The item is captured before removal because Items no longer holds it afterwards.
			PDFNumberFormat numberFormat = Items[index];
			base.RemoveItem(index);
			// Removes the dictionary by reference, so the first equal entry in the array goes, not
			// necessarily the one at index.
			cosNumberFormatCollection.Remove(numberFormat.COSObject);
		}

		/// <summary>
		/// Removes all elements from the <see cref="Collection&lt;T&gt;"/>.
		/// </summary>
		protected override void ClearItems()
		{
			base.ClearItems();
			cosNumberFormatCollection.Clear();
		}

		#endregion -Protected Methods-
	}
}
