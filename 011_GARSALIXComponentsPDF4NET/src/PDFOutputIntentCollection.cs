/*
 * Holds output intents in a list and applies each insert, replace, remove or clear to a
 * PDFCosArray of their dictionaries at the same index. When built from an existing array, only the
 * dictionary elements become items.
 */
using GARSALIX.Components.PDF4NET.Core.Cos;
using System;
using System.Collections.ObjectModel;
namespace GARSALIX.Components.PDF4NET
{
	public class PDFOutputIntentCollection : Collection<PDFOutputIntent>
	{
		private PDFCosArray array;
		public PDFOutputIntentCollection()
		{
			this.array = new PDFCosArray();
		}
		internal PDFOutputIntentCollection(PDFCosArray array)
		{
			this.array = array;
			int i = 0;
			while (i < array.Length)
			{
				PDFCosDictionary pDFCosDictionary = array[i] as PDFCosDictionary;
				if (pDFCosDictionary != null)
				{
					PDFOutputIntent item = new PDFOutputIntent(pDFCosDictionary);
					// Calling base.InsertItem skips the override, so the dictionary already in the
					// array is not inserted again.
					base.InsertItem(base.Count, item);
				}
				i++;
			}
		}
		internal PDFCosArray SortEmulator
		{
			get
			{
				return this.array;
			}
			set
			{
				this.array = value;
			}
		}
		protected override void InsertItem(int index, PDFOutputIntent newItem)
		{
			// Inserting an intent that is already in the list does nothing, for both the list and
			// the array.
			if (base.IndexOf(newItem) == -1)
			{
				base.InsertItem(index, newItem);
				this.array.Insert(index, newItem.FindProject);
			}
		}
		protected override void SetItem(int index, PDFOutputIntent newItem)
		{
			base.SetItem(index, newItem);
			this.array[index] = newItem.FindProject;
		}
		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			this.array.RemoveAt(index);
		}
		protected override void ClearItems()
		{
			base.ClearItems();
			this.array.Clear();
		}
	}
}
