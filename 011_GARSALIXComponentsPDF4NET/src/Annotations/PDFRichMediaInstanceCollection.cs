/*
 * Keeps a list of rich media instances in step with the Instances array of a configuration's
 * FindProject dictionary, using the same index in both. GetInstancesArray creates that array when
 * it is missing, so the constructor, InsertItem and SetItem can rely on it after ClearItems has
 * removed it. Each wrapped instance gets the asset collection passed in.
 */
using System;
using System.Collections.ObjectModel;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
namespace GARSALIX.Components.PDF4NET.Annotations
{
	public class PDFRichMediaInstanceCollection : Collection<PDFRichMediaInstance>
	{
		private PDFRichMediaConfiguration configuration;
		internal PDFRichMediaInstanceCollection(PDFRichMediaConfiguration configuration, PDFRichMediaAssetCollection assetDictionary)
		{
			this.configuration = configuration;
			// Reading the array here also creates an empty Instances entry on a configuration that
			// lacks one.
			PDFCosArray pDFCosArray = this.GetInstancesArray();
			int num = 0;
			for (int i = 0; i < pDFCosArray.Length; i++)
			{
				PDFCosDictionary pDFCosDictionary = pDFCosArray[i] as PDFCosDictionary;
				if (pDFCosDictionary != null)
				{
					// Non-dictionary entries are skipped, and base.InsertItem fills the list
					// without inserting into the array again.
					base.InsertItem(num++, new PDFRichMediaInstance(pDFCosDictionary, assetDictionary));
				}
			}
		}
		/// <summary>
		/// Returns the existing Instances array, or stores and returns a new empty one.
		/// </summary>
		private PDFCosArray GetInstancesArray()
		{
			PDFCosArray pDFCosArray = this.configuration.FindProject[PDFNames.Instances] as PDFCosArray;
			if (pDFCosArray == null)
			{
				pDFCosArray = new PDFCosArray();
				this.configuration.FindProject[PDFNames.Instances] = pDFCosArray;
			}
			return pDFCosArray;
		}
		/// <summary>
		/// Duplicates are ignored. The dictionary is placed at the same index in the array as in
		/// the list, so list and array order stay in step.
		/// </summary>
		protected override void InsertItem(int index, PDFRichMediaInstance newItem)
		{
			if (base.IndexOf(newItem) == -1)
			{
				PDFCosArray pDFCosArray = this.GetInstancesArray();
				base.InsertItem(index, newItem);
				pDFCosArray.Insert(index, newItem.ToggleFunction);
			}
		}
		protected override void SetItem(int index, PDFRichMediaInstance newItem)
		{
			// There is no duplicate check here, so the same instance can occupy two slots.
			base.SetItem(index, newItem);
			this.GetInstancesArray()[index] = newItem.ToggleFunction;
		}
		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			(this.configuration.FindProject[PDFNames.Instances] as PDFCosArray).RemoveAt(index);
		}
		protected override void ClearItems()
		{
			// Removes the whole Instances entry instead of emptying it; the next insert recreates
			// it through GetInstancesArray.
			this.configuration.FindProject[PDFNames.Instances] = null;
			base.ClearItems();
		}
	}
}
