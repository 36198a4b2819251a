using GARSALIX.Components.PDF4NET.Annotations;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using System.Collections.ObjectModel;

namespace GARSALIX.Components.PDF4NET.Forms
{
    /// <summary>
    /// A collection of <see cref="PDFFieldWidget"/> objects.
    /// </summary>
    public class PDFFieldWidgetCollection : Collection<PDFFieldWidget>
    {
        private PDFField field;

        internal PDFFieldWidgetCollection(PDFField field)
        {
            this.field = field;
        }

        /// <summary>
        /// Inserts an item into the collection at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which <i>newItem</i> should be inserted.</param>
        /// <param name="newItem">The <see cref="PDFFieldWidget"/> object to insert.</param>
        protected override void InsertItem(int index, PDFFieldWidget newItem)
        {
            // Field is assigned only after a widget is inserted, so a non-null value means another
            // field, or this one, already owns the widget.
            if (newItem.Field != null)
            {
                if (newItem.Field == this.field)
                {
                    throw new System.ArgumentException("The field widget cannot be added twice to the same field");
                }
                throw new System.ArgumentException("The field widget already belongs to another field. First remove the widget from the first field and then add it to this field.");
            }
            // Each widget subclass must match the field type. A plain PDFFieldWidget passes every
            // check below.
            if (this.field.Type != PDFFieldType.Signature && newItem is PDFSignatureWidget)
            {
                throw new System.ArgumentException("A PDFSignatureWidget can be added only to a PDFSignatureField.");
            }
            if (this.field.Type != PDFFieldType.Text && newItem is PDFTextBoxWidget)
            {
                throw new System.ArgumentException("A PDFTextBoxWidget can be added only to a PDFTextBoxField.");
            }
            if (this.field.Type != PDFFieldType.PushButton && newItem is PDFPushButtonWidget)
            {
                throw new System.ArgumentException("A PDFPushButtonWidget can be added only to a PDFPushButtonField.");
            }
            if (this.field.Type != PDFFieldType.ComboBox && newItem is PDFDropDownListWidget)
            {
                throw new System.ArgumentException("A PDFDropDownListWidget can be added only to a PDFDropDownListField.");
            }
            if (this.field.Type != PDFFieldType.CheckBox && newItem is PDFCheckBoxWidget)
            {
                throw new System.ArgumentException("A PDFCheckBoxWidget can be added only to a PDFCheckBoxField.");
            }
            // Radio widgets are linked into the field's Kids array here. The IndexOf check keeps a
            // widget from being listed twice there.
            if (newItem is PDFRadioButtonWidget)
            {
                if (this.field.Type != PDFFieldType.RadioButton)
                {
                    throw new System.ArgumentException("A PDFRadioButtonItem can be added only to a PDFRadioButtonListField.");
                }
                PDFCosArray kids = this.field.CleanProject[PDFNames.Kids] as PDFCosArray;
                if (kids != null)
                {
                    if (kids.IndexOf(newItem.FindFunction) == -1)
                    {
                        kids.Add(newItem.FindFunction);
                        newItem.FindFunction[PDFNames.Parent] = this.field.CleanProject;
                    }
                }
            }
            // Inserting a widget that is already in the collection does nothing and raises no
            // error.
            if (!Contains(newItem))
            {
                // When the widget's FindFunction is the field's own CleanProject, widget and field
                // share one object, so no Kids entry or Parent link is added.
                if (!ReferenceEquals(newItem.FindFunction, this.field.CleanProject))
                {
                    // DisableLine runs before the Kids array is read and extended.
                    this.field.DisableLine();
                    PDFCosArray kids = this.field.CleanProject[PDFNames.Kids] as PDFCosArray;
                    if (kids.IndexOf(newItem.FindFunction) == -1)
                    {
                        kids.Add(newItem.FindFunction);
                        newItem.FindFunction[PDFNames.Parent] = this.field.CleanProject;
                    }
                }
                // Field is set only after a successful insert, so an exception above leaves the
                // widget unowned.
                base.InsertItem(index, newItem);
                newItem.Field = this.field;

                PDFAnnotationAppearance appearance = newItem.NormalAppearance;
            }
        }
        /// <summary>
        /// Replaces the element at a specific index in the collection.
        /// </summary>
        /// <param name="index">The zero-based index of the element to replace.</param>
        /// <param name="newItem">The new <see cref="PDFFieldWidget"/> object.</param>
        protected override void SetItem(int index, PDFFieldWidget newItem)
        {
            // The new widget is inserted and validated first, then the replaced widget is removed
            // and released so it can be added to another field.
            if (ReferenceEquals(Items[index], newItem))
            {
                return;
            }
            InsertItem(index + 1, newItem);
            RemoveItem(index);
        }
        /// <summary>
        /// Removes the widget at the specified index of the collection.
        /// </summary>
        /// <param name="index">The zero-based index of the widget to remove.</param>
        protected override void RemoveItem(int index)
        {
            PDFFieldWidget widget = Items[index];
            // DisableLine is called through the widget's Field before that link is cleared on the
            // next line.
            widget.Field.DisableLine();
            widget.Field = null;
            (this.field.CleanProject[PDFNames.Kids] as PDFCosArray).Remove(widget.FindFunction);
            widget.FindFunction[PDFNames.Parent] = null;
            // A widget not placed on a page has no annotation entry to remove.
            if (widget.Page != null)
            {
                bool removed = widget.Page.Annotations.Remove(widget);
            }
            // The widget is removed from the list last, after all of its links have been cleared.
            base.RemoveItem(index);
        }
        /// <summary>
        /// Removes all the elements of the collection. 
        /// </summary>
        protected override void ClearItems()
        {
            // Each widget is removed through RemoveItem, so its Field, Kids and Parent links are
            // cleared.
            while (Count > 0)
            {
                RemoveItem(Count - 1);
            }
            base.ClearItems();
        }
    }
}
