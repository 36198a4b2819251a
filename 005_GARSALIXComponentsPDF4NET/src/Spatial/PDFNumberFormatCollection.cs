/*
 * List of number formats that mirrors every change into a COS array of their dictionaries. Each
 * Collection override updates the base list first and then the array. CloneServer exposes that
 * array internally.
 */
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using System.Collections.ObjectModel;

namespace GARSALIX.Components.PDF4NET.Spatial
{
	public class PDFNumberFormatCollection : Collection<PDFNumberFormat>
	{
		private PDFCosArray cosArray;

		internal PDFCosArray CloneServer
		{
			get
			{
				return cosArray;
			}
		}

		public PDFNumberFormatCollection()
		{
			cosArray = new PDFCosArray();
		}

		/// <summary>
		/// Non-dictionary entries are skipped, and each format is appended to the end of the base list.
		/// </summary>
		internal PDFNumberFormatCollection(PDFCosArray array)
		{
			cosArray = array;
			for (int i = 0; i < array.Length; i++)
			{
				PDFCosObject pDFCosObject = array[i];
				if (!(pDFCosObject is PDFCosDictionary dictionary))
				{
					continue;
				}
				PDFNumberFormat item = new PDFNumberFormat(dictionary);
				// The base InsertItem is called directly, so the override does not try to add
				// dictionaries the array already holds.
				base.InsertItem(Count, item);
			}
		}

		protected override void InsertItem(int index, PDFNumberFormat numberFormat)
		{
			base.InsertItem(index, numberFormat);
			// A dictionary already in the array is not added again, so inserting the same format
			// twice grows the list but not the array. The array index matches the list index only
			// while both hold the same items in the same order.
			if (cosArray.IndexOf(numberFormat.CloneServer) == -1)
			{
				cosArray.Insert(index, numberFormat.CloneServer);
			}
		}

		protected override void SetItem(int index, PDFNumberFormat viewport)
		{
			// Replacing an item also replaces its dictionary in the underlying array.
			PDFNumberFormat oldFormat = base[index];
			int cosIndex = cosArray.IndexOf(oldFormat.CloneServer);
			base.SetItem(index, viewport);
			// If the old dictionary was not found in the array, the array is left unchanged.
			if (cosIndex != -1)
			{
				cosArray.Remove(oldFormat.CloneServer);
				cosArray.Insert(cosIndex, viewport.CloneServer);
			}
		}

		protected override void RemoveItem(int index)
		{
			PDFNumberFormat numberFormat = base[index];
			base.RemoveItem(index);
			// The item is read before the base removal because its dictionary is needed to remove
			// the matching array entry.
			cosArray.Remove(numberFormat.CloneServer);
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			cosArray.Clear();
		}
	}
}
