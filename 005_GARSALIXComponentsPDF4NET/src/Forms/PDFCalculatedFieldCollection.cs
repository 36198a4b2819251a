using System;
using System.Collections.ObjectModel;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Forms
{
    /// <summary>
    /// Represents fields in the CO entry in the interactive form dictionary.
    /// </summary>
    public class PDFCalculatedFieldCollection : Collection<PDFField>
    {
        PDFForm form;

        /// <summary>
        /// Ensures the form has a CO array before any item is added, creating an empty one when the
        /// entry is missing or is not an array. The collection itself always starts empty.
        /// </summary>
        internal PDFCalculatedFieldCollection(PDFForm form)
        {
            this.form = form;
            if (form != null)
            {
                PDFCosArray array = form.CosDictionary[PDFNames.CO] as PDFCosArray;
                if (array == null)
                {
                    array = new PDFCosArray();
                    form.CosDictionary[PDFNames.CO] = array;
                }
            }
        }

        /// <summary>
        /// Inserts an element into the <see cref="Collection&lt;T&gt;"/> at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which item should be inserted.</param>
        /// <param name="newItem">The object to insert. The value can be null for reference types.</param>
        protected override void InsertItem(int index, PDFField newItem)
        {
            // A field already present is silently ignored, so the same field never appears twice
            // in this list or in the CO array.
            if (this.IndexOf(newItem) == -1)
            {
                PDFCosArray array = form.CosDictionary[PDFNames.CO] as PDFCosArray;
                if (array == null)
                {
                    array = new PDFCosArray();
                    form.CosDictionary[PDFNames.CO] = array;
                }
                // The base insert runs first, so an out-of-range index throws before the CO array
                // is touched, keeping both index-aligned.
                base.InsertItem(index, newItem);
                // The CO array holds each field's CleanProject at the same index the field has in
                // this collection.
                array.Insert(index, newItem.CleanProject);
            }
        }
        /// <summary>
        /// Replaces the element at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the element to replace.</param>
        /// <param name="newItem">The new value for the element at the specified index. The value can be null for reference types.</param>
        protected override void SetItem(int index, PDFField newItem)
        {
            base.SetItem(index, newItem);
            PDFCosArray array = form.CosDictionary[PDFNames.CO] as PDFCosArray;
            if (array == null)
            {
                array = new PDFCosArray();
                form.CosDictionary[PDFNames.CO] = array;
            }
            array[index] = newItem.CleanProject;
        }
        /// <summary>
        /// Removes the element at the specified index of the <see cref="Collection&lt;T&gt;"/>.
        /// </summary>
        /// <param name="index">The zero-based index of the element to remove.</param>
        protected override void RemoveItem(int index)
        {
            // Runs before the array removal, so an invalid index throws while both sides are still
            // in step.
            base.RemoveItem(index);
            (form.CosDictionary[PDFNames.CO] as PDFCosArray).RemoveAt(index);
        }
        /// <summary>
        /// Removes all elements from the <see cref="Collection&lt;T&gt;"/>. 
        /// </summary>
        protected override void ClearItems()
        {
            // Removes the CO entry entirely rather than emptying it. A later InsertItem recreates
            // it.
            form.CosDictionary[PDFNames.CO] = null;
            base.ClearItems();
        }
    }
}
