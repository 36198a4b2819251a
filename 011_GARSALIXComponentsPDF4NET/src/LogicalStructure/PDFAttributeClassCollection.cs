using System;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Win;
using System.Collections.ObjectModel;

namespace GARSALIX.Components.PDF4NET.LogicalStructure
{
    /// <summary>
    /// Represents a collection of attribute class names that are accessible by index.
    /// </summary>
    public class PDFAttributeClassCollection : Collection<string>
    {
        #region Initializations
        private PDFCosArray cosArray = null;
        private PDFCosName cosName = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFAttributeClassCollection"/> class.
        /// </summary>
        public PDFAttributeClassCollection()
            : base()
        {
            cosArray = new PDFCosArray();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFAttributeClassCollection" /> class.
        /// </summary>
        /// <param name="cosArray">The cos array object.</param>
        internal PDFAttributeClassCollection(PDFCosArray cosArray)
            : base()
        {
            this.cosArray = cosArray;
            for (int i = 0; i < cosArray.Length; ++i)
            {
                // Entries that are not names are kept as null items so that indexes stay aligned
                // with the array. Base InsertItem is used to skip the validation and the
                // write-back to the array.
                PDFCosName cosName =  cosArray[i] as PDFCosName;
                if (cosName != null)
                {
                    base.InsertItem(i, cosName.Value);
                }
                else
                {
                    base.InsertItem(i, null);
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFAttributeClassCollection" /> class.
        /// </summary>
        /// <param name="cosName">Name of the cos.</param>
        internal PDFAttributeClassCollection(PDFCosName cosName)
            : base()
        {
            this.cosName = cosName;
            base.InsertItem(0, cosName.Value);
        }
        #endregion
        #region Properties
        /// <summary>
        /// Gets the cos class.
        /// </summary>
        /// <value>The cos class.</value>
        internal PDFCosObject CosClass
        {
            get
            {
                if (cosArray != null)
                {
                    return cosArray;
                }
                return cosName;
            }
        }
        #endregion
        #region Override methods
        /// <summary>
        /// Inserts the item.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="newItem">The item.</param>
        protected override void InsertItem(int index, string newItem)
        {
            // Null and empty strings are rejected. Whitespace-only strings pass this check and
            // become empty after trimming.
            if (string.IsNullOrEmpty(newItem))
            {
                throw new ArgumentNullException(TreeNodeStack.SortEmulator(25421));
            }
            // Promotion must happen before the insert, so that indexes in the array line up with
            // the list.
            if (cosArray == null && cosName != null)
            {
                cosArray = new PDFCosArray();
                cosArray.Add(cosName);
                cosName = null;
            }
            newItem = newItem.Trim();
            base.InsertItem(index, newItem);
            // The list stores the trimmed text, while the array gets the prefixed and processed
            // form.
            if (!newItem.StartsWith(TreeNodeStack.SortEmulator(177)))
            {
                newItem = TreeNodeStack.SortEmulator(177) + newItem;
            }
            newItem = ReferenceSettings.AddBuilder(newItem, true);
            cosArray.Insert(index, new PDFCosName(newItem));
        }
        /// <summary>
        /// Sets the item.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="newItem">The item.</param>
        protected override void SetItem(int index, string newItem)
        {
            if (string.IsNullOrEmpty(newItem))
            {
                throw new ArgumentNullException(TreeNodeStack.SortEmulator(25421));
            }
            EnsureCosArray();
            newItem = newItem.Trim();
            base.SetItem(index, newItem);
            if (!newItem.StartsWith(TreeNodeStack.SortEmulator(177)))
            {
                newItem = TreeNodeStack.SortEmulator(177) + newItem;
            }
            newItem = ReferenceSettings.AddBuilder(newItem, true);
            cosArray[index] = new PDFCosName(newItem);
        }
        /// <summary>
        /// Removes the item.
        /// </summary>
        /// <param name="index">The index.</param>
        protected override void RemoveItem(int index)
        {
            EnsureCosArray();
            base.RemoveItem(index);
            cosArray.RemoveAt(index);
        }
        /// <summary>
        /// Clears the items.
        /// </summary>
        protected override void ClearItems()
        {
            EnsureCosArray();
            base.ClearItems();
            cosArray.Clear();
        }
        #endregion
        #region Private methods
        /// <summary>
        /// Converts the single-name form into an array that holds that name, so edits by index
        /// work. Calling it again does nothing.
        /// </summary>
        private void EnsureCosArray()
        {
            if (cosArray == null && cosName != null)
            {
                cosArray = new PDFCosArray();
                cosArray.Add(cosName);
                cosName = null;
            }
        }
        #endregion
    }
}
