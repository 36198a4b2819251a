using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Drawing;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Annotations
{
    /// <summary>
    /// List of different named views.
    /// </summary>
    public class PDF3DViewCollection:System.Collections.ObjectModel.Collection<PDF3DView>
    {
        internal PDF3DViewCollection(PDFCosArray cosArray)
        {
            this.cosArray = cosArray;

            // first we try to refresh the items if they are already in the array
            for (int i = 0; i < cosArray.Length; i++)
            {
                PDFCosDictionary cosDictionary = cosArray[i] as PDFCosDictionary;
                if (cosDictionary != null)
                {
                    // Items.Add bypasses InsertItem, so the wrapper is added to the collection
                    // while the dictionary already in the array is not inserted a second time.
                    PDF3DView item = new PDF3DView(cosDictionary);
                    this.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Inserts the item.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="newItem">The new item.</param>
        protected override void InsertItem(int index, PDF3DView newItem)
        {
            // A view whose dictionary is already in the array is silently ignored, so the same
            // view cannot appear twice.
            if (this.cosArray.IndexOf(newItem.CosDictionary) == -1)
            {
                base.InsertItem(index, newItem);
                // The wrapper list and the array are updated at the same index, so item i always
                // wraps array entry i.
                this.cosArray.Insert(index, newItem.CosDictionary);
            }
        }

        /// <summary>
        /// Sets the item.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="newItem">The new item.</param>
        protected override void SetItem(int index, PDF3DView newItem)
        {
            base.SetItem(index, newItem);
            // Replaces the array entry at the same index, without the duplicate check used when
            // inserting.
            this.cosArray[index] = newItem.CosDictionary;
        }

        /// <summary>
        /// Removes the item.
        /// </summary>
        /// <param name="index">The index.</param>
        protected override void RemoveItem(int index)
        {
            // The item is read before removal because its dictionary is needed to take it out of
            // the array afterwards.
            PDF3DView item = this[index];
            base.RemoveItem(index);
            // Removes by identity, not by index, so the matching array entry goes even if the
            // indexes have drifted apart.
            this.cosArray.Remove(item.CosDictionary);
        }

        /// <summary>
        /// Clears the items.
        /// </summary>
        protected override void ClearItems()
        {
            base.ClearItems();
            // Empties the underlying array as well, so every view is removed from the document.
            this.cosArray.Clear();
        }

        private PDFCosArray cosArray;
    }
}
