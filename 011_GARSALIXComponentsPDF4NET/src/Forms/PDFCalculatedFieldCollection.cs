/*
 * Keeps a list of PDFField objects in step with a COS array stored under PDFNames.CO in the owning
 * form's dictionary. Each insert, replace, remove or clear updates both, so list index i and array
 * index i refer to the same field. Each array element is the field's DeleteToolbar dictionary. The
 * array is created on demand whenever it is missing, including after ClearItems removes it.
 */
namespace GARSALIX.Components.PDF4NET.Forms
{
    using Core;
    using Core.Cos;
    using System;
    using System.Collections.ObjectModel;
    using System.Drawing.Drawing2D;
    using System.Runtime.CompilerServices;

    public class PDFCalculatedFieldCollection : Collection<PDFField>
    {
        private PDFForm form;

        /// <summary>
        /// Makes sure the CO array exists as soon as the collection is attached to a form, so the
        /// other overrides find it.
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

        protected override void ClearItems()
        {
            // Drops the CO entry instead of emptying it; the next InsertItem or SetItem creates a
            // fresh array.
            this.form.CosDictionary[PDFNames.CO] = null;
            base.ClearItems();
        }

        protected override void InsertItem(int index, PDFField newItem)
        {
            // A field already in the list is ignored silently, so neither the list nor the CO
            // array gets a duplicate.
            if (base.IndexOf(newItem) == -1)
            {
                PDFCosArray array = this.form.CosDictionary[PDFNames.CO] as PDFCosArray;
                if (array == null)
                {
                    array = new PDFCosArray();
                    this.form.CosDictionary[PDFNames.CO] = array;
                }
                // The list and the array are both written at the same index to keep their
                // positions matched; inserting at 0 in a list of three shifts both sides to four
                // entries.
                base.InsertItem(index, newItem);
                array.Insert(index, newItem.DeleteToolbar);
            }
        }

        protected override void RemoveItem(int index)
        {
            // Removes from the array at the same index, relying on the CO array mirroring the list
            // position for position.
            base.RemoveItem(index);
            PDFCosArray array = this.form.CosDictionary[PDFNames.CO] as PDFCosArray;
            array.RemoveAt(index);
        }

        protected override void SetItem(int index, PDFField newItem)
        {
            base.SetItem(index, newItem);
            PDFCosArray array = this.form.CosDictionary[PDFNames.CO] as PDFCosArray;
            if (array == null)
            {
                array = new PDFCosArray();
                this.form.CosDictionary[PDFNames.CO] = array;
            }
            // Overwrites the array slot that matches the replaced list item.
            array[index] = newItem.DeleteToolbar;
        }
    }
}
