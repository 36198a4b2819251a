/*
 * Keeps a list of structure element attributes and a COS array in step. Each insert, replace,
 * remove or clear on the list is repeated at the same index on the array of the attributes'
 * dictionaries. The array is either new or one passed in by internal code.
 */
using System.Collections.ObjectModel;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.LogicalStructure
{
	public class PDFStructureElementAttributeCollection : Collection<PDFStructureElementAttribute>
	{
		private PDFCosArray cosArray;

		public PDFStructureElementAttributeCollection()
		{
			cosArray = new PDFCosArray();
		}

		internal PDFStructureElementAttributeCollection(PDFCosArray cosArray)
		{
			this.cosArray = cosArray;
		}

		internal PDFCosObject SortEmulator => cosArray;

		/// <summary>
		/// The managed list changes first, so an index the base rejects throws before the array is
		/// touched.
		/// </summary>
		protected override void InsertItem(int index, PDFStructureElementAttribute newItem)
		{
			base.InsertItem(index, newItem);
			cosArray.Insert(index, newItem.CosDictionary);
		}

		protected override void SetItem(int index, PDFStructureElementAttribute newItem)
		{
			base.SetItem(index, newItem);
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
