using System;
using System.Collections.ObjectModel;

namespace GARSALIX.Components.PDF4NET.Core.Cos
{
    /// <summary>
    /// Represents array of strings.
    /// </summary>
    public class PDFStringCollection : Collection<String>
    {
        /// <summary>
        /// The array object used as base data.
        /// </summary>
        private PDFCosArray cosArray;

        /// <summary>
        /// Creates PDFStringCollection instance.
        /// </summary>
        public PDFStringCollection()
        {
            // A new collection starts with its own empty array, so both lists begin in step.
            cosArray = new PDFCosArray();
        }

        /// <summary>
        /// Creates PDFStringCollection instance.
        /// </summary>
        /// <param name="array"></param>
        internal PDFStringCollection(PDFCosArray array)
        {
            // The given array is kept, not copied, so later edits through this collection change
            // that PDF array directly.
            this.cosArray = array;
            for (int index = 0; index < array.Length; index++)
            {
                PDFCosString cosString = array[index] as PDFCosString;
                if (cosString != null)
                {
                    // The base method is used so the items are not inserted a second time into the
                    // array that already holds them; non-string elements show up as null.
                    base.InsertItem(index, cosString.Value);
                }
                else
                {
                    base.InsertItem(index, null);
                }
            }
        }

        /// <summary>
        /// Gets the underlying array object.
        /// </summary>
        internal PDFCosObject SortEmulator
        {
            get
            {
                return cosArray;
            }
        }

        /// <summary>
        /// Inserts the element into the collection whilst ensuring that the 
        /// item is also inserted into the underlying string array
        /// </summary>
        /// <param name="index">Location of insertion.</param>
        /// <param name="newItem">String to insert.</param>
        protected override void InsertItem(int index, String newItem)
        {
            // Base collection and PDF array are updated at the same index so the two always hold
            // the same number of entries.
            base.InsertItem(index, newItem);
            PDFCosObject cosVal;
            if (newItem == null)
            {
                // A null string is stored as the shared PDF null object, because the array's
                // Insert rejects null.
                cosVal = PDFCosNull.SortVector;
            }
            else
            {
                cosVal = new PDFCosString(newItem);
            }
            cosArray.Insert(index, cosVal);
        }

        /// <summary>
        /// Updates the element in the collection whilst ensuring that the 
        /// item is also updated in the underlying string array
        /// </summary>
        /// <param name="index">Location of the element.</param>
        /// <param name="newItem">New string value.</param>
        protected override void SetItem(int index, String newItem)
        {
            base.SetItem(index, newItem);
            PDFCosObject cosVal;
            if (newItem == null)
            {
                cosVal = PDFCosNull.SortVector;
            }
            else
            {
                cosVal = new PDFCosString(newItem);
            }
            // The indexer's setter marks the array modified.
            cosArray[index] = cosVal;
        }

        /// <summary>
        /// Removes the element from the collection whilst ensuring that the 
        /// item is also removed from the underlying string array
        /// </summary>
        /// <param name="index">Location of the element to remove.</param>
        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            cosArray.RemoveAt(index);
        }

        /// <summary>
        /// Clears all the elements in the collection whilst ensuring that the 
        /// underlying string array is also cleared
        /// </summary>
        protected override void ClearItems()
        {
            base.ClearItems();
            // Clear on the array does not set its modified flag.
            cosArray.Clear();
        }
    }
}
