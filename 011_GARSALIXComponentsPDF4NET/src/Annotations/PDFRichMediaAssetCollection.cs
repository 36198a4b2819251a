/*
 * Keeps a list of rich media assets in step with a Names array of alternating name strings and
 * asset dictionaries. List item i lives in array slots 2i and 2i+1. The constructor fills the list
 * from a stored array without writing back, and each override then changes the array and the list
 * together.
 */
using System;
using System.Collections.ObjectModel;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
namespace GARSALIX.Components.PDF4NET.Annotations
{
	public class PDFRichMediaAssetCollection : Collection<PDFRichMediaAsset>
	{
		private PDFCosDictionary cosDictionary;
		internal PDFRichMediaAssetCollection()
		{
			// A new collection starts with an empty Names array, so the overrides can always cast
			// it.
			this.cosDictionary = new PDFCosDictionaryContainer();
			this.cosDictionary[PDFNames.Names] = new PDFCosArray();
		}
		internal PDFRichMediaAssetCollection(PDFCosDictionary cosDictionary)
		{
			this.cosDictionary = cosDictionary;
			PDFCosArray pDFCosArray = cosDictionary[PDFNames.Names] as PDFCosArray;
			if (pDFCosArray == null)
			{
				pDFCosArray = new PDFCosArray();
				cosDictionary[PDFNames.Names] = pDFCosArray;
			}
			int num = 0;
			// Pairs are read whole, so a trailing odd element is ignored; an array of length 5
			// gives 2 pairs. A pair whose key is not a string or whose value is not a dictionary
			// is skipped.
			for (int i = 0; i < pDFCosArray.Length / 2; i++)
			{
				PDFCosString pDFCosString = pDFCosArray[2 * i] as PDFCosString;
				if (pDFCosString != null)
				{
					PDFCosDictionary pDFCosDictionary = pDFCosArray[2 * i + 1] as PDFCosDictionary;
					if (pDFCosDictionary != null)
					{
						PDFRichMediaAsset item = new PDFRichMediaAsset(pDFCosString.Value, pDFCosDictionary);
						// Calling base.InsertItem adds to the list only, because the pair is
						// already in the array.
						base.InsertItem(num++, item);
					}
				}
			}
		}
		internal PDFCosDictionary SortEmulator
		{
			get
			{
				return this.cosDictionary;
			}
		}
		protected override void InsertItem(int index, PDFRichMediaAsset newItem)
		{
			PDFCosArray pDFCosArray = this.cosDictionary[PDFNames.Names] as PDFCosArray;
			// If the asset's dictionary is already in the array, the insert is silently ignored.
			// Otherwise the name is written at 2i and the dictionary at 2i+1; for index 1, that is
			// slots 2 and 3.
			if (pDFCosArray.IndexOf(newItem.SortEmulator.FindProject) == -1)
			{
				pDFCosArray.Insert(2 * index, new PDFCosString(newItem.AssetName));
				pDFCosArray.Insert(2 * index + 1, newItem.SortEmulator.FindProject);
				base.InsertItem(index, newItem);
			}
		}
		protected override void SetItem(int index, PDFRichMediaAsset newItem)
		{
			PDFCosArray pDFCosArray = this.cosDictionary[PDFNames.Names] as PDFCosArray;
			// An asset whose dictionary is already in the array, even at this same index, leaves
			// both the array and the list unchanged.
			if (pDFCosArray.IndexOf(newItem.SortEmulator.FindProject) == -1)
			{
				pDFCosArray[2 * index] = new PDFCosString(newItem.AssetName);
				pDFCosArray[2 * index + 1] = newItem.SortEmulator.FindProject;
				base.SetItem(index, newItem);
			}
		}
		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			PDFCosArray pDFCosArray = this.cosDictionary[PDFNames.Names] as PDFCosArray;
			// The higher slot is removed first, so removing it does not shift the lower one; for
			// index 1, slot 3 goes and then slot 2.
			pDFCosArray.RemoveAt(2 * index + 1);
			pDFCosArray.RemoveAt(2 * index);
		}
		protected override void ClearItems()
		{
			(this.cosDictionary[PDFNames.Names] as PDFCosArray).Clear();
			base.ClearItems();
		}
	}
}
