/*
 * Holds the content of a structure element as a list mirrored into a COS array, with the owning
 * element kept as parent. Loading turns each array entry into content through
 * PDFStructureElement.BuildForm. Inserts and replacements write the item's CosContent at the same
 * index and set Parent on any PDFStructureElement to the owner. Removals and clears are repeated
 * on the array.
 */
using System;
using System.Collections.ObjectModel;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.LogicalStructure
{
	public class PDFStructureElementContentCollection : Collection<IPDFStructureElementContent>, IPDFStructureElement, IPDFStructureElementContent
	{
		private PDFCosArray cosArray;

		private PDFStructureElement parentElement;

		public PDFStructureElementContentCollection()
		{
			cosArray = new PDFCosArray();
		}

		internal PDFStructureElementContentCollection(PDFStructureElement parent, PDFCosArray cosArray, PDFFixedDocument document)
		{
			parentElement = parent;
			this.cosArray = cosArray;
			for (int i = 0; i < cosArray.Length; i++)
			{
				IPDFStructureElementContent content = PDFStructureElement.BuildForm(parent, cosArray[i], document);
				// Entries that BuildForm cannot turn into content are skipped and stay in the COS
				// array; the next item goes at the end of the managed list.
				if (content != null)
				{
					base.InsertItem(Count, content);
				}
			}
		}

		public PDFCosObject CosContent => cosArray;

		internal PDFStructureElement SplitWindow
		{
			get { return parentElement; }
			set { parentElement = value; }
		}

		protected override void InsertItem(int index, IPDFStructureElementContent newItem)
		{
			// Inserting a content collection as an item is refused with
			// ArgumentOutOfRangeException before either list changes.
			if (newItem is PDFStructureElementContentCollection)
			{
				throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(25857));
			}
			base.InsertItem(index, newItem);
			cosArray.Insert(index, newItem.CosContent);
			var element = newItem as PDFStructureElement;
			if (element != null)
			{
				// With the public constructor, parentElement stays null until SplitWindow sets it,
				// so elements added before then get a null Parent.
				element.Parent = parentElement;
			}
		}

		protected override void SetItem(int index, IPDFStructureElementContent newItem)
		{
			base.SetItem(index, newItem);
			cosArray[index] = newItem.CosContent;
			var element = newItem as PDFStructureElement;
			if (element != null)
			{
				element.Parent = parentElement;
			}
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			cosArray.RemoveAt(index);
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			cosArray.Clear();
		}
	}
}
