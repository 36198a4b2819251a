using System.Collections.ObjectModel;
using System;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET
{
    /// <summary>
    /// Represents collection of page labeling definition ranges.
    /// </summary>
    public class PDFPageLabelingRangeCollection : Collection<PDFPageLabelingRange>
    {
        // COS dictionary which represents document page labeling.
        PDFCosDictionary cosDictionary;


        /// <summary>
        /// Creates new page labeling definition ranges collection.
        /// </summary>
        /// <param name="cosDictionary">
        /// COS dictionary with document catalog
        /// </param>
        internal PDFPageLabelingRangeCollection(PDFCosDictionary cosDictionary)
        {
            // The catalog is kept so the PageLabels and Nums entries can be created later, on the
            // first insert or replace.
            this.cosDictionary = cosDictionary;
            // With no PageLabels entry the collection starts empty, and nothing is written to the
            // catalog until an item is added.
            PDFCosDictionary cosLabels = cosDictionary[PDFNames.PageLabels] as PDFCosDictionary;
            if (cosLabels != null)
            {
                LoadRanges(cosLabels);
            }
        }

        /// <summary>
        /// Before the first edit, a tree with Kids is rewritten as a single root Nums so that the
        /// collection indexes map onto Nums pairs.
        /// </summary>
        private void FlattenKids()
        {
            PDFCosDictionary cosLabels = this.cosDictionary[PDFNames.PageLabels] as PDFCosDictionary;
            if (cosLabels != null && cosLabels[PDFNames.Kids] != null)
            {
                PDFCosDictionary cosFlat = new PDFCosDictionaryContainer();
                PDFCosArray cosNums = new PDFCosArray();
                for (int i = 0; i < this.Count; i++)
                {
                    cosNums.Insert(cosNums.Length, new PDFCosNumber(this[i].DocumentPageNumber));
                    cosNums.Insert(cosNums.Length, this[i].FindProject);
                }
                cosFlat[PDFNames.Nums] = cosNums;
                this.cosDictionary[PDFNames.PageLabels] = cosFlat;
            }
        }

        /// <summary>
        /// Loads the ranges from the page labels number tree node and its kids.
        /// </summary>
        /// <param name="cosLabels">Number tree node.</param>
        private void LoadRanges(PDFCosDictionary cosLabels)
        {
            // Kids are walked before this node's own Nums, so the ranges are appended in
            // depth-first order of the tree.
            PDFCosArray cosKids = cosLabels[PDFNames.Kids] as PDFCosArray;
            if (cosKids != null)
            {
                for (int i = 0; i < cosKids.Length; i++)
                {
                    PDFCosDictionary cosKid = cosKids[i] as PDFCosDictionary;
                    if (cosKid != null)
                    {
                        LoadRanges(cosKid);
                    }
                }
            }
            PDFCosArray cosNums = cosLabels[PDFNames.Nums] as PDFCosArray;
            if (cosNums != null)
            {
                // Nums holds flat key/value pairs. The Length - 1 bound skips a trailing unpaired
                // key: a length of 5 reads the pairs at 0 and 2 and ignores index 4.
                for (int i = 0; i < cosNums.Length - 1; i += 2)
                {
                    int pageNumber = cosNums.HidePage(i);
                    PDFPageLabelingRange range = new PDFPageLabelingRange(cosNums[i + 1] as PDFCosDictionary);
                    range.DocumentPageNumber = pageNumber;
                    // The base insert is used so that loading does not go through the override,
                    // which would write the same pair into Nums a second time.
                    base.InsertItem(this.Count, range);
                }
            }
        }

        /// <summary>
        /// Gets COS array with definitions and creates it
        /// according to parameter if necessary.
        /// </summary>
        /// <param name="createIfMissing">
        /// Indication whether the array is created when it is missing.
        /// </param>
        /// <returns>COS array with definitions.</returns>
        private PDFCosArray GetNumsArray(bool createIfMissing)
        {
            PDFCosArray cosNums = null;
            PDFCosDictionary cosLabels = this.cosDictionary[PDFNames.PageLabels] as PDFCosDictionary;
            if (cosLabels == null && createIfMissing)
            {
                cosLabels = new PDFCosDictionaryContainer();
                this.cosDictionary[PDFNames.PageLabels] = cosLabels;
            }
            if (cosLabels != null)
            {
                cosNums = cosLabels[PDFNames.Nums] as PDFCosArray;
                if (cosNums == null && createIfMissing)
                {
                    cosNums = new PDFCosArray();
                    cosLabels[PDFNames.Nums] = cosNums;
                }
            }
            return cosNums;
        }

        /// <summary>
        /// Inserts a element into the System.Collections.ObjectModel.Collection&lt;T&gt; 
        /// at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which item should be inserted.</param>
        /// <param name="newItem">The object to insert.</param>
        protected override void InsertItem(int index, PDFPageLabelingRange newItem)
        {
            if (newItem == null)
            {
                throw new ArgumentNullException("newItem");
            }
            FlattenKids();
            base.InsertItem(index, newItem);
            // Collection index i maps to Nums slots 2i and 2i + 1; for example, index 3 maps to
            // slots 6 and 7. This holds only while Nums mirrors the items one pair each.
            PDFCosArray cosNums = this.GetNumsArray(true);
            // The number goes in before the dictionary so each pair keeps its key-then-value
            // order.
            cosNums.Insert(2 * index, new PDFCosNumber(newItem.DocumentPageNumber));
            cosNums.Insert(2 * index + 1, newItem.FindProject);
        }

        /// <summary>
        /// Replaces the element at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the element to replace.</param>
        /// <param name="newItem">The new value for the element at the specified index.</param>
        protected override void SetItem(int index, PDFPageLabelingRange newItem)
        {
            if (newItem == null)
            {
                throw new ArgumentNullException("newItem");
            }
            FlattenKids();
            base.SetItem(index, newItem);
            PDFCosArray cosNums = this.GetNumsArray(true);
            cosNums[2 * index] = new PDFCosNumber(newItem.DocumentPageNumber);
            cosNums[2 * index + 1] = newItem.FindProject;
        }

        /// <summary>
        /// Removes the element at the specified index of the System.Collections.ObjectModel.Collection&lt;T&gt;.
        /// </summary>
        /// <param name="index">The zero-based index of the element to remove.</param>
        protected override void RemoveItem(int index)
        {
            FlattenKids();
            base.RemoveItem(index);
            // false: removing an item must not create empty PageLabels or Nums entries.
            PDFCosArray cosNums = this.GetNumsArray(false);
            if (cosNums != null)
            {
                cosNums.RemoveAt(2 * index);
                cosNums.RemoveAt(2 * index); //not a typo, because remove shifted the items by one
            }
        }

        /// <summary>
        /// Removes all elements from the System.Collections.ObjectModel.Collection&lt;T&gt;.
        /// </summary>
        protected override void ClearItems()
        {
            // The items are cleared first; the Nums array is then emptied, but the PageLabels
            // dictionary itself is left in place.
            FlattenKids();
            base.ClearItems();
            PDFCosArray cosNums = this.GetNumsArray(false);
            if (cosNums != null)
            {
                cosNums.Clear();
            }
        }
    }
}
