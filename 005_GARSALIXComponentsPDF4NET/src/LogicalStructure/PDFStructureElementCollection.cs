using System.Collections.ObjectModel;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.LogicalStructure
{
	/// <summary>
	/// Represents a collection of structure elements: <see cref="PDFStructureElement"/>.
	/// </summary>
	public class PDFStructureElementCollection : Collection<PDFStructureElement>, IPDFStructureElement
	{
		#region Members

		/// <summary>
		/// Mirrors the managed list; every insert, replace and remove is applied to both at the
		/// same index so positions stay aligned.
		/// </summary>
		private PDFCosArray cosItems;
		private PDFCosObject parentCos;

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFStructureElementCollection"/> class that is empty.
		/// </summary>
		public PDFStructureElementCollection()
		{
			cosItems = new PDFCosArray();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFStructureElementCollection"/> class based on existing <see cref="PDFCosObject"/> structures. 
		/// </summary>
		/// <param name="cosArray">The PDF array containing references to the items.</param>
		/// <param name="parentDocument">The parent document.</param>
		internal PDFStructureElementCollection(PDFCosArray cosArray, PDFFixedDocument parentDocument)
		{
			cosItems = cosArray;
			// The loaded items are added through base.InsertItem so they are not appended a second
			// time to the array they were read from.
			for (int i = 0; i < cosArray.Length; ++i)
			{
				// An entry that is not a dictionary is passed on as null rather than skipped, so
				// list and array keep the same length.
				PDFStructureElement structureElement = new PDFStructureElement(cosArray[i] as PDFCosDictionary, parentDocument);
				base.InsertItem(i, structureElement);
			}
		}

		internal PDFCosObject InsertQueue
		{
			get { return cosItems; }
		}
		#endregion

		#region IPDFStructureElement

		/// <summary>
		/// Gets or sets the parent element of this structure element collection.
		/// </summary>
		internal PDFCosObject CleanProject
		{
			get
			{
				return parentCos;
			}
			set
			{
				parentCos = value;
			}
		}

		/// <summary>
		/// Gets the cos object that stores the content of this instance.
		/// </summary>
		public PDFCosObject Content
		{
			get
			{
				return cosItems;
			}
		}

		#endregion
		#region Collection implementation

		/// <summary>
		/// Inserts an element into the collection at the specified index.
		/// </summary>
		/// <param name="index">The index at which item should be inserted.</param>
		/// <param name="newItem">The object to insert</param>
		protected override void InsertItem(int index, PDFStructureElement newItem)
		{
			// The managed list changes first; if the base call throws on a bad index, the array is
			// left untouched.
			base.InsertItem(index, newItem);
			// Before the collection is attached to a tree, parentCos is null and new items keep
			// whatever parent they already had.
			if (parentCos != null)
			{
				newItem.CleanProject = parentCos;
			}
			cosItems.Insert(index, newItem.CosDictionary);
		}

		/// <summary>
		/// Replaces the element at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index of the element to replace.</param>
		/// <param name="newItem">The new value for the element at the specified index.</param>
		protected override void SetItem(int index, PDFStructureElement newItem)
		{
			base.SetItem(index, newItem);
			if (parentCos != null)
			{
				newItem.CleanProject = parentCos;
			}
			// Replacing swaps the array slot in place; the element that was removed keeps its
			// parent link.
			cosItems[index] = newItem.CosDictionary;
		}

		/// <summary>
		/// Removes the element at the specified index of the collection.
		/// </summary>
		/// <param name="index">The zero-based index of the element to remove.</param>
		protected override void RemoveItem(int index)
		{
			// Removal does not clear the removed element's parent link.
			base.RemoveItem(index);
			cosItems.RemoveAt(index);
		}

		/// <summary>
		/// Removes all elements from the collection.
		/// </summary>
		protected override void ClearItems()
		{
			base.ClearItems();
			cosItems.Clear();
		}
		#endregion
	}
}
