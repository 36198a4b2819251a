namespace GARSALIX.Components.PDF4NET.Graphics.OptionalContent
{
    using System.Collections.ObjectModel;

    using GARSALIX.Components.PDF4NET.Core;
    using GARSALIX.Components.PDF4NET.Core.Cos;

    /// <summary>
    /// Represents a list of optional content groups.
    /// </summary>
    internal class PDFOptionalContentGroupList : Collection<PDFOptionalContentGroup>
    {
        /// <summary>
        /// Keeps the corresponding array cos object.
        /// </summary>
        private PDFCosArray cosOCGArray;

        /// <summary>
        /// Initialize an empty instance of the class.
        /// </summary>
        internal PDFOptionalContentGroupList()
            : base()
        {
            this.cosOCGArray = new PDFCosArray();
        }

        /// <summary>
        /// Initialize an instance of the class.
        /// </summary>
        /// <param name="cosOCPropertiesDictionary">Container dictionary that keeps optional content properties of the list.</param>
        internal PDFOptionalContentGroupList(PDFCosDictionary cosOCPropertiesDictionary)
            : base()
        {
            // Entries that are not dictionaries are skipped, so list positions can drift from the
            // cos array indexes when such entries exist.
            this.cosOCGArray = cosOCPropertiesDictionary[PDFNames.OCGs] as PDFCosArray;

            if (this.cosOCGArray == null)
            {
                this.cosOCGArray = new PDFCosArray();
                // Writes the new array back into the dictionary so groups added later reach the
                // document.
                cosOCPropertiesDictionary[PDFNames.OCGs] = this.cosOCGArray;
            }

            for (int index = 0; index < this.cosOCGArray.Length; ++index)
            {
                PDFCosDictionary ocg = this.cosOCGArray[index] as PDFCosDictionary;
                if (ocg != null)
                {
                    PDFOptionalContentGroup group = new PDFOptionalContentGroup(ocg);
                    // Calls the base insert directly because the entries already sit in the cos
                    // array and must not be added twice.
                    base.InsertItem(this.Count, group);
                }
            }
        }

        /// <summary>
        /// Gets and sets the corresponding array cos object.
        /// </summary>
        internal PDFCosArray CosOCGArray
        {
            get { return this.cosOCGArray; }
            set { this.cosOCGArray = value; }
        }

        protected override void InsertItem(int index, PDFOptionalContentGroup newItem)
        {
            // A duplicate group is not re-added to the list, but its container is still checked
            // against the cos array on its own.
            if (this.IndexOf(newItem) == -1)
            {
                base.InsertItem(index, newItem);
            }

            if (this.cosOCGArray.IndexOf(newItem.Container) == -1)
            {
                // Indexes past the cos array's end append, since the array can be shorter than the
                // list.
                if (index > this.cosOCGArray.Length)
                {
                    // Adds the new item at the end of the array.
                    this.cosOCGArray.Add(newItem.Container);
                }
                else
                {
                    this.cosOCGArray.Insert(index, newItem.Container);
                }
            }
        }

        protected override void SetItem(int index, PDFOptionalContentGroup newItem)
        {
            base.SetItem(index, newItem);
            // Assumes list and cos array indexes match one-to-one; SetItem, RemoveItem and
            // ClearItems edit both at the same position.
            this.cosOCGArray[index] = newItem.Container;
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            this.cosOCGArray.RemoveAt(index);
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            this.cosOCGArray.Clear();
        }

        /// <summary>
        /// Returns an <see cref="PDFOptionalContentGroup"/> object for the corresponding cos object.
        /// </summary>
        /// <param name="cosOCG">Cos object that corresponds to an optional content group.</param>
        /// <returns>Returns the <see cref="PDFOptionalContentGroup"/> object for the corresponding cos object.</returns>
        internal PDFOptionalContentGroup GetOptionalContentGroupForCosObject(PDFCosObject cosOCG)
        {
            PDFOptionalContentGroup group = null;

            // Looks up by position in the cos array and reads the list at that position, so both
            // must stay aligned or the wrong group, or an out-of-range error, results.
            int index = this.cosOCGArray.IndexOf(cosOCG);
            if (index != -1)
            {
                group = this[index];
            }

            return group;
        }
    }
}
