using System;
using System.Collections.ObjectModel;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET
{
	/// <summary>
	/// Represents the collection of the PDFPageLabelingRange objects.
	/// </summary>
	public class PDFPageLabelingRangeCollection : Collection<PDFPageLabelingRange>
	{
		/// <summary>
		/// The root number tree dictionary.
		/// </summary>
		PDFCosDictionary root;

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFPageLabelingRangeCollection"/> class.
		/// </summary>
		/// <param name="root">The root.</param>
		internal PDFPageLabelingRangeCollection(PDFCosDictionary root)
		{
			this.root = root;

			// Load labeling
			PDFCosDictionary pageLabels = root[PDFNames.PageLabels] as PDFCosDictionary;

			if(pageLabels != null)
			{
				// This loads the whole number tree under /PageLabels in depth-first order, with
				// children before the node's own /Nums.
				this.LoadNode(pageLabels);
			}
		}

		#region Private methods

		/// <summary>
		/// Loads the page labeling ranges from a number tree node.
		/// </summary>
		/// <param name="node">The node.</param>
		void LoadNode(PDFCosDictionary node)
		{
			// First look for children
			PDFCosArray kids = node[PDFNames.Kids] as PDFCosArray;

			if(kids != null)
			{
				for(int i = 0; i < kids.Length; i++)
				{
					PDFCosDictionary child = kids[i] as PDFCosDictionary;

					if(child != null)
					{
						this.LoadNode(child);
					}
				}
			}

			// Now add the labels
			PDFCosArray nums = node[PDFNames.Nums] as PDFCosArray;

			if(nums != null)
			{
				// /Nums holds pairs of a page index and a label dictionary. Stopping at Length - 1
				// drops a trailing key that has no value after it.
				for(int i = 0; i < nums.Length - 1; i += 2)
				{
					int index = nums.GetInteger(i);
					PDFPageLabelingRange item = new PDFPageLabelingRange(nums[i + 1] as PDFCosDictionary);

					item.DocumentPageNumber = index;

					base.InsertItem(this.Count, item);
				}
			}
		}

		/// <summary>
		/// Rewrites a /PageLabels tree with /Kids as a single root /Nums before the first edit.
		/// </summary>
		void FlattenKids()
		{
			// List item i maps to the pair at 2i and 2i+1.
			PDFCosDictionary pageLabels = this.root[PDFNames.PageLabels] as PDFCosDictionary;
			if(pageLabels != null && pageLabels[PDFNames.Kids] != null)
			{
				PDFCosArray nums = new PDFCosArray();
				for(int i = 0; i < this.Count; i++)
				{
					nums.Add(new PDFCosNumber(this[i].DocumentPageNumber));
					nums.Add(this[i].PageLabelDictionary);
				}
				pageLabels = new PDFCosDictionaryContainer();
				pageLabels[PDFNames.Nums] = nums;
				this.root[PDFNames.PageLabels] = pageLabels;
			}
		}

        /// <summary>
        /// Returns the page label array.
        /// </summary>
        /// <param name="create">if set to <c>true</c> [create].</param>
        /// <returns>Return cos array.</returns>
        PDFCosArray GetPageLabelArray(bool create)
		{
			PDFCosArray pageLabelArray = null;

			PDFCosDictionary pageLabelDictionary = this.root[PDFNames.PageLabels] as PDFCosDictionary;

			if(pageLabelDictionary == null && create)
			{
				// When create is true, a missing /PageLabels dictionary and a missing /Nums array
				// are both created and attached, so later calls find them.
				pageLabelDictionary = new PDFCosDictionaryContainer();

				this.root[PDFNames.PageLabels] = pageLabelDictionary;
			}

			if(pageLabelDictionary != null)
			{
				pageLabelArray = pageLabelDictionary[PDFNames.Nums] as PDFCosArray;

				if(pageLabelArray == null && create)
				{
					pageLabelArray = new PDFCosArray();

					pageLabelDictionary[PDFNames.Nums] = pageLabelArray;
				}
			}

			return pageLabelArray;
		}

        #endregion Private methods

        #region Overrides

        /// <summary>
		/// Inserts the item.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="newItem">The new item.</param>
		protected override void InsertItem(int index, PDFPageLabelingRange newItem)
		{
			if(newItem == null)
			{
				throw new ArgumentNullException("PageLabelingRange");
			}

			this.FlattenKids();
			base.InsertItem(index, newItem);

			PDFCosArray pageLabelArray = this.GetPageLabelArray(true);

			// List item i maps to the pair at array positions 2i and 2i+1. For example, index 1
			// writes its key at position 2 and its dictionary at position 3.
			pageLabelArray.Insert(2 * index, new PDFCosNumber(newItem.DocumentPageNumber));
			pageLabelArray.Insert(2 * index + 1, newItem.PageLabelDictionary);
		}

		/// <summary>
		/// Sets the item.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="newItem">The new item.</param>
		protected override void SetItem(int index, PDFPageLabelingRange newItem)
		{
			if(newItem == null)
			{
				throw new ArgumentNullException("PageLabelingRange");
			}

			this.FlattenKids();
			base.SetItem(index, newItem);

			PDFCosArray pageLabelArray = this.GetPageLabelArray(true);

			pageLabelArray[2 * index] = new PDFCosNumber(newItem.DocumentPageNumber);
			pageLabelArray[2 * index + 1] = newItem.PageLabelDictionary;
		}

		/// <summary>
		/// Removes the item.
		/// </summary>
		/// <param name="index">The index.</param>
		protected override void RemoveItem(int index)
		{
			this.FlattenKids();
			base.RemoveItem(index);

			PDFCosArray pageLabelArray = this.GetPageLabelArray(false);

			if(pageLabelArray != null)
			{
				// After the key at 2i is removed, the dictionary shifts down into 2i, so removing
				// at the same position twice deletes the whole pair.
				pageLabelArray.RemoveAt(2 * index);
				pageLabelArray.RemoveAt(2 * index);
			}
		}

		/// <summary>
		/// Clear the items.
		/// </summary>
		protected override void ClearItems()
		{
			this.FlattenKids();
			base.ClearItems();

			PDFCosArray pageLabelArray = this.GetPageLabelArray(false);

			if(pageLabelArray != null)
			{
				pageLabelArray.Clear();
			}
		}

        #endregion Overrides
    }
}
