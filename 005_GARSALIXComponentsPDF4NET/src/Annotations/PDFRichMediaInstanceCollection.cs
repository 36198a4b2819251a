using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using System.Collections.ObjectModel;
namespace GARSALIX.Components.PDF4NET.Annotations
{
	/// <summary>Represents the collection of PDFRichMediaInstance objects.
	/// </summary>
	public class PDFRichMediaInstanceCollection : Collection<PDFRichMediaInstance>
	{
		private PDFRichMediaConfiguration configuration;

		internal PDFRichMediaInstanceCollection(PDFRichMediaConfiguration configuration, PDFRichMediaAssetCollection assets)
		{
			this.configuration = configuration;
			// Ensures an Instances array exists on the configuration so later edits always find
			// one.
			PDFCosArray instances = configuration.AddAddin[PDFNames.Instances] as PDFCosArray;
			if (instances == null)
			{
				instances = new PDFCosArray();
				configuration.AddAddin[PDFNames.Instances] = instances;
			}
			int index = 0;
			for (int i = 0; i < instances.Length; i++)
			{
				PDFCosDictionary instanceDictionary = instances[i] as PDFCosDictionary;
				if (instanceDictionary != null)
				{
					PDFRichMediaInstance item = new PDFRichMediaInstance(instanceDictionary, assets);
					// Loading bypasses the overridden InsertItem so existing dictionaries are not
					// appended again.
					base.InsertItem(index, item);
					index++;
				}
			}
		}

		/// <summary>Inserts an item into the collection at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index at which item should be inserted.</param>
		/// <param name="newItem">The new PDFRichMediaInstance to store in the collection.</param>
		protected override void InsertItem(int index, PDFRichMediaInstance newItem)
		{
			// Duplicates are ignored, and the dictionary is placed in the array at the same
			// index as in the collection.
			if (IndexOf(newItem) == -1)
			{
				PDFCosArray instances = configuration.AddAddin[PDFNames.Instances] as PDFCosArray;
				if (instances == null)
				{
					instances = new PDFCosArray();
					configuration.AddAddin[PDFNames.Instances] = instances;
				}
				base.InsertItem(index, newItem);
				instances.Add(newItem.ResolvePartition);
				for (int i = instances.Length - 1; i > index; i--)
				{
					instances[i] = instances[i - 1];
				}
				instances[index] = newItem.ResolvePartition;
			}
		}

		/// <summary>Replaces the item at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index of the item to be replaced.</param>
		/// <param name="newItem">The new PDFRichMediaInstance object.</param>
		protected override void SetItem(int index, PDFRichMediaInstance newItem)
		{
			base.SetItem(index, newItem);
			PDFCosArray instances = configuration.AddAddin[PDFNames.Instances] as PDFCosArray;
			if (instances == null)
			{
				instances = new PDFCosArray();
				configuration.AddAddin[PDFNames.Instances] = instances;
			}
			// Replaces by collection index, which assumes the array and collection positions still
			// match.
			instances[index] = newItem.ResolvePartition;
		}

		/// <summary>Removes the item at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index of the item to remove.</param>
		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			(configuration.AddAddin[PDFNames.Instances] as PDFCosArray).RemoveAt(index);
		}

		/// <summary>Removes all item from the collection.
		/// </summary>
		protected override void ClearItems()
		{
			// Clearing removes the Instances entry entirely.
			configuration.AddAddin[PDFNames.Instances] = null;
			base.ClearItems();
		}
	}
}
