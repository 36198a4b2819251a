using System;
using System.Collections.ObjectModel;
using GARSALIX.Components.PDF4NET.Core.Cos;


namespace GARSALIX.Components.PDF4NET.LogicalStructure
{
	/// <summary>
	/// Represents a collection of PDF structure objects.
	/// </summary>
	public class PDFStructureElementContentCollection : Collection<IPDFStructureElementContent>, IPDFStructureElement, IPDFStructureElementContent
	{
		#region Members

		private PDFCosArray cosItems;
		private PDFStructureElement parentElement;


		/// <summary>
		/// Initializes a new instance of the <see cref="PDFStructureElementContentCollection"/> class that is empty.
		/// </summary>
		public PDFStructureElementContentCollection()
		{
			cosItems = new PDFCosArray();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFStructureElementContentCollection"/> class based on existing <see cref="PDFCosObject"/> structures. 
		/// </summary>
		/// <param name="parent">The structure element that owns the content.</param>
		/// <param name="cosArray">The PDF array containing structure element content items.</param>
		/// <param name="document">The parent document.</param>
		internal PDFStructureElementContentCollection(PDFStructureElement parent, PDFCosArray cosArray, PDFFixedDocument document)
		{
			parentElement = parent;
			cosItems = cosArray;
			// Entries for which IncreaseDirectory returns null are skipped, so from that point
			// list indexes and array indexes no longer match.
			for (int i = 0; i < cosArray.Length; ++i)
			{
				IPDFStructureElementContent elementContent = PDFStructureElement.IncreaseDirectory(parent, cosArray[i], document);
				if (elementContent != null)
					base.InsertItem(Count, elementContent);
			}
		}
		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the value of the parent structure element.
		/// </summary>
		internal PDFStructureElement SaveEditor
		{
			get { return parentElement; }
			set { parentElement = value; }
		}

		#endregion

		#region IPDFStructureElementContent

		/// <summary>
		/// Gets the cos object that stores the content of this instance.
		/// </summary>
		public PDFCosObject CosContent
		{
			get { return cosItems; }
		}

		#endregion

		#region Collection implementation

		/// <summary>
		/// Inserts an element into the collection at the specified index.
		/// </summary>
		/// <param name="index">The index at which item should be inserted.</param>
		/// <param name="newItem">The object to insert</param>
		protected override void InsertItem(int index, IPDFStructureElementContent newItem)
		{
			// Nesting is refused because a content array cannot hold another content array as a
			// direct child.
			if (newItem is PDFStructureElementContentCollection)
				throw new System.ArgumentOutOfRangeException("A collection cannot be child of another collection.");
			base.InsertItem(index, newItem);
			// add reference of child to this collection
			cosItems.Insert(index, newItem.CosContent);
			if (newItem is PDFStructureElement)
			{
				var structureElement = newItem as PDFStructureElement;
				// The parent is the element that owns the collection, which is null for a
				// collection built with the public constructor.
				structureElement.Parent = parentElement;
			}
		}

		/// <summary>
		/// Replaces the element at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index of the element to replace.</param>
		/// <param name="newItem">The new value for the element at the specified index.</param>
		protected override void SetItem(int index, IPDFStructureElementContent newItem)
		{
			base.SetItem(index, newItem);
			// add reference of child to this collection
			cosItems[index] = newItem.CosContent;
			if (newItem is PDFStructureElement)
			{
				var structureElement = newItem as PDFStructureElement;
				structureElement.Parent = parentElement;
			}
		}

		/// <summary>
		/// Removes the element at the specified index of the collection.
		/// </summary>
		/// <param name="index">The zero-based index of the element to remove.</param>
		protected override void RemoveItem(int index)
		{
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
