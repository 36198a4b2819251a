using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using System.Collections.ObjectModel;

namespace GARSALIX.Components.PDF4NET.Graphics.OptionalContent
{
    /// <summary>
    /// Represents a list of optional content groups backed by a cos array.
    /// </summary>
    internal class PDFOptionalContentGroupList : Collection<PDFOptionalContentGroup>
    {
        #region CONSTRUCTORS

        /// <summary>
        /// Empty Constructor.
        /// </summary>
        internal PDFOptionalContentGroupList()
        {
            // A new array not yet placed in any dictionary; the caller must store CosOCGArray
            // where it belongs.
            this.cosOCGArray = new PDFCosArray();
        }

        /// <summary>
        /// Cos Constructor.
        /// </summary>
        internal PDFOptionalContentGroupList(PDFCosDictionary cosOCPropertiesDictionary)
        {
            // ---------------------
            this.cosOCGArray = cosOCPropertiesDictionary[PDFNames.OCGs] as PDFCosArray;
            // When OCGs is missing or not an array, an empty array is created and stored so that
            // later inserts reach the document.
            if (this.cosOCGArray == null)
            {
                // The new array is stored in the dictionary at once.
                this.cosOCGArray = new PDFCosArray();
                cosOCPropertiesDictionary[PDFNames.OCGs] = this.cosOCGArray;
            }

            // ---------------------
            for (int i = 0; i < this.cosOCGArray.Length; ++i)
            {
                // Entries that are not dictionaries are skipped, so list positions and array
                // positions can drift apart after them.
                if (this.cosOCGArray[i] is PDFCosDictionary cosOptionalContentGroup)
                {
                    // Its default state stays None until the properties reader sets it.
                    var optionalContentGroup = new PDFOptionalContentGroup(cosOptionalContentGroup);
                    // Base insert avoids writing the dictionary back into the array it was read
                    // from.
                    base.InsertItem(Count, optionalContentGroup);
                }
            }
        }

        #endregion

        #region INTERNAL PROPERTIES

        /// <summary>
        /// The cos array of the optional content groups.
        /// </summary>
        internal PDFCosArray CosOCGArray { get => this.cosOCGArray; set => this.cosOCGArray = value; }

        #endregion

        #region PROTECTED METHODS

        /// <summary>
        /// Inserts the item.
        /// </summary>
        protected override void InsertItem(int index, PDFOptionalContentGroup newItem)
        {
            // -------------------------
            // If the same item does not exist in the list, add it.
            if (IndexOf(newItem) == -1)
            {
                // A duplicate group is not added again, but its dictionary may still be added to
                // the array below.
                base.InsertItem(index, newItem);
            }

            // ---------------------
            if (this.cosOCGArray.IndexOf(newItem.OpenIcon) == -1)
            {
                // Appends when the index lies past the end of the array, which can happen once the
                // two have drifted apart.
                if (index > this.cosOCGArray.Length)
                {
                    // Appended at the end of the array.
                    this.cosOCGArray.Add(newItem.OpenIcon);
                }
                else
                {
                    // Inserted at the same index so both sides keep the same order.
                    this.cosOCGArray.Insert(index, newItem.OpenIcon);
                }
            }
        }

        /// <summary>
        /// Sets the item.
        /// </summary>
        protected override void SetItem(int index, PDFOptionalContentGroup newItem)
        {
            // -------------------------
            base.SetItem(index, newItem);
            // Index-based, so it relies on the list and the array staying in step.
            this.cosOCGArray[index] = newItem.OpenIcon;
        }

        /// <summary>
        /// Removes the item.
        /// </summary>
        protected override void RemoveItem(int index)
        {
            // ---------------------------
            base.RemoveItem(index);
            // Removes the same index from the array; this relies on the two holding the same
            // order.
            this.cosOCGArray.RemoveAt(index);
        }

        /// <summary>
        /// Clears the items.
        /// </summary>
        protected override void ClearItems()
        {
            // ---------------------------
            base.ClearItems();
            // The array is cleared as well, so the document's entry becomes empty too.
            this.cosOCGArray.Clear();
        }

        #endregion

        #region INTERNAL METHODS

        /// <summary>
        /// Gets the optional content group for cos object.
        /// </summary>
        internal PDFOptionalContentGroup GetOptionalContentGroupForCosObject(PDFCosObject cosOCG)
        {
            // -------------------------
            PDFOptionalContentGroup group = null;

            // -------------------------
            int index = this.cosOCGArray.IndexOf(cosOCG);
            // The array index doubles as the list index; this holds only while the array has no
            // skipped non-dictionary entries.
            if (index != -1)
            {
                // Reads by the array index, so it relies on the list and the array being in step.
                group = this[index];
            }

            // -------------------------
            return group;
        }

        #endregion

        #region INTERNAL FIELDS

        /// <summary>
        /// The cos array of the optional content groups.
        /// </summary>
        private PDFCosArray cosOCGArray;

        #endregion
    }
}
