using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using System.Collections.ObjectModel;

namespace GARSALIX.Components.PDF4NET.Annotations
{
	/// <summary>A collection of PDFRichMediaConfiguration objects.
	/// </summary>
	public class PDFRichMediaConfigurationCollection : Collection<PDFRichMediaConfiguration>
	{
		private PDFRichMediaContent content;

		internal PDFRichMediaConfigurationCollection(PDFRichMediaContent content, PDFRichMediaAssetCollection assets)
		{
			this.content = content;
			// Ensures a Configurations array exists so later inserts and removals always find one.
			PDFCosArray configurations = content.ResolvePartition[PDFNames.Configurations] as PDFCosArray;
			if (configurations == null)
			{
				configurations = new PDFCosArray();
				content.ResolvePartition[PDFNames.Configurations] = configurations;
			}
			int index = 0;
			// Entries that are not dictionaries are skipped, so collection indices can differ from
			// array indices in such a file.
			for (int i = 0; i < configurations.Length; i++)
			{
				PDFCosDictionary configurationDictionary = configurations[i] as PDFCosDictionary;
				if (configurationDictionary != null)
				{
					PDFRichMediaConfiguration item = new PDFRichMediaConfiguration(configurationDictionary, assets);
					// base.InsertItem is called directly so loading does not append the loaded
					// dictionaries to the array a second time.
					base.InsertItem(index, item);
					index++;
				}
			}
		}

		/// <summary>Inserts an item into the collection at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index at which item should be inserted.</param>
		/// <param name="newItem">The new PDFRichMediaConfiguration object to store in the collection.</param>
		protected override void InsertItem(int index, PDFRichMediaConfiguration newItem)
		{
			// Duplicates are ignored silently, and the dictionary is placed at the same index in
			// the array as in the collection.
			if (IndexOf(newItem) == -1)
			{
				PDFCosArray configurations = content.ResolvePartition[PDFNames.Configurations] as PDFCosArray;
				if (configurations == null)
				{
					configurations = new PDFCosArray();
					content.ResolvePartition[PDFNames.Configurations] = configurations;
				}
				base.InsertItem(index, newItem);
				configurations.Add(newItem.AddAddin);
				for (int i = configurations.Length - 1; i > index; i--)
				{
					var moved = configurations[i];
					configurations[i] = configurations[i - 1];
					configurations[i - 1] = moved;
				}
			}
		}

		/// <summary>Replaces the item at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index of the item to be replaced.</param>
		/// <param name="newItem">The new PDFRichMediaConfiguration object.</param>
		protected override void SetItem(int index, PDFRichMediaConfiguration newItem)
		{
			base.SetItem(index, newItem);
			PDFCosArray configurations = content.ResolvePartition[PDFNames.Configurations] as PDFCosArray;
			if (configurations == null)
			{
				configurations = new PDFCosArray();
				content.ResolvePartition[PDFNames.Configurations] = configurations;
			}
			// Replaces by collection index, which assumes the array and collection positions still
			// line up.
			configurations[index] = newItem.AddAddin;
		}

		/// <summary>Removes the item at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index of the item to remove.</param>
		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			(content.ResolvePartition[PDFNames.Configurations] as PDFCosArray).RemoveAt(index);
		}

		/// <summary>Removes all item from the collection.
		/// </summary>
		protected override void ClearItems()
		{
			// Clearing drops the whole Configurations entry rather than emptying the array.
			content.ResolvePartition[PDFNames.Configurations] = null;
			base.ClearItems();
		}
	}
}
