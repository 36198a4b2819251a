/*
 * Mirrors a list of structure elements into a COS array of their dictionaries, index for index.
 * When loaded from an array, each entry is wrapped as an element and added only to the list, since
 * it is already in the array. Once OrderNetwork is set, every element inserted or placed later
 * receives the same object. This is how a tree root reaches elements added after it took the
 * collection.
 */
using System.Collections.ObjectModel;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.LogicalStructure
{
	public class PDFStructureElementCollection : Collection<PDFStructureElement>, IPDFStructureElement
	{
		private PDFCosArray cosArray;

		private PDFCosObject parentObject;

		public PDFStructureElementCollection()
		{
			cosArray = new PDFCosArray();
		}

		internal PDFStructureElementCollection(PDFCosArray cosArray, PDFFixedDocument document)
		{
			this.cosArray = cosArray;
			for (int i = 0; i < cosArray.Length; i++)
			{
				var element = new PDFStructureElement(cosArray[i] as PDFCosDictionary, document);
				base.InsertItem(i, element);
			}
		}

		public PDFCosObject Content => cosArray;

		internal PDFCosObject FormatActivity => cosArray;

		internal PDFCosObject OrderNetwork
		{
			get { return parentObject; }
			set { parentObject = value; }
		}

		/// <summary>
		/// The base call comes first, so a bad index throws before the COS array changes and the
		/// two stay aligned.
		/// </summary>
		protected override void InsertItem(int index, PDFStructureElement newItem)
		{
			base.InsertItem(index, newItem);
			if (parentObject != null) { newItem.OrderNetwork = parentObject; }
			cosArray.Insert(index, newItem.CosDictionary);
		}

		protected override void SetItem(int index, PDFStructureElement newItem)
		{
			base.SetItem(index, newItem);
			if (parentObject != null) { newItem.OrderNetwork = parentObject; }
			cosArray[index] = newItem.CosDictionary;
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
