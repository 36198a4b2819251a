/*
 * Keeps a list of rich media configurations in step with the Configurations array of a content
 * object, using the same index in both. The constructor wraps each stored configuration dictionary
 * and passes the asset collection to each. The overrides then apply every list change to the array
 * too, creating the array again after ClearItems has removed it.
 */
using System;
using System.Collections.ObjectModel;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
namespace GARSALIX.Components.PDF4NET.Annotations
{
	public class PDFRichMediaConfigurationCollection : Collection<PDFRichMediaConfiguration>
	{
		/// <summary>
		/// Holds the content object, not a dictionary; its ToggleFunction is the dictionary that
		/// owns the Configurations entry.
		/// </summary>
		private PDFRichMediaContent cosDictionary;
		internal PDFRichMediaConfigurationCollection(PDFRichMediaContent cosDictionary, PDFRichMediaAssetCollection assetDictionary)
		{
			this.cosDictionary = cosDictionary;
			PDFCosArray pDFCosArray = cosDictionary.ToggleFunction[PDFNames.Configurations] as PDFCosArray;
			if (pDFCosArray == null)
			{
				pDFCosArray = new PDFCosArray();
				cosDictionary.ToggleFunction[PDFNames.Configurations] = pDFCosArray;
			}
			int num = 0;
			// Entries that are not dictionaries are skipped, and num counts only the kept ones, so
			// each kept entry gets the next list index.
			for (int i = 0; i < pDFCosArray.Length; i++)
			{
				PDFCosDictionary pDFCosDictionary = pDFCosArray[i] as PDFCosDictionary;
				if (pDFCosDictionary != null)
				{
					PDFRichMediaConfiguration item = new PDFRichMediaConfiguration(pDFCosDictionary, assetDictionary);
					// Calling base.InsertItem fills the list without inserting the dictionary into
					// the array a second time.
					base.InsertItem(num, item);
					num++;
				}
			}
		}
		protected override void InsertItem(int index, PDFRichMediaConfiguration newItem)
		{
			// Duplicates are ignored. The new dictionary is placed in the array at the same index
			// the list uses.
			if (base.IndexOf(newItem) == -1)
			{
				PDFCosArray pDFCosArray = this.cosDictionary.ToggleFunction[PDFNames.Configurations] as PDFCosArray;
				if (pDFCosArray == null)
				{
					pDFCosArray = new PDFCosArray();
					this.cosDictionary.ToggleFunction[PDFNames.Configurations] = pDFCosArray;
				}
				base.InsertItem(index, newItem);
				pDFCosArray.Insert(index, newItem.FindProject);
			}
		}
		protected override void SetItem(int index, PDFRichMediaConfiguration newItem)
		{
			// Unlike InsertItem, this override has no duplicate check, so a configuration can end
			// up in two slots.
			base.SetItem(index, newItem);
			PDFCosArray pDFCosArray = this.cosDictionary.ToggleFunction[PDFNames.Configurations] as PDFCosArray;
			if (pDFCosArray == null)
			{
				pDFCosArray = new PDFCosArray();
				this.cosDictionary.ToggleFunction[PDFNames.Configurations] = pDFCosArray;
			}
			pDFCosArray[index] = newItem.FindProject;
		}
		protected override void RemoveItem(int index)
		{
			// The list shrinks first, and then the same index is removed from the array.
			base.RemoveItem(index);
			(this.cosDictionary.ToggleFunction[PDFNames.Configurations] as PDFCosArray).RemoveAt(index);
		}
		protected override void ClearItems()
		{
			// Removes the whole Configurations entry instead of emptying it, which is why
			// InsertItem and SetItem recreate the array when it is missing.
			this.cosDictionary.ToggleFunction[PDFNames.Configurations] = null;
			base.ClearItems();
		}
	}
}
