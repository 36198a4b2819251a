/*
 * Keeps a field's widget list in step with the Kids array of the field's DeleteToolbar dictionary.
 * Inserting checks that the widget has no owner and that its class matches the field type. It then
 * adds the widget's QuoteComponent to Kids, sets that component's Parent entry and records the
 * field on the widget. Removing undoes these links and takes the widget off its page. SetItem and
 * ClearItems go through InsertItem and RemoveItem, so every change gets the same checks and link
 * updates.
 */
using System;
using System.Collections.ObjectModel;

using GARSALIX.Components.PDF4NET.Annotations;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Text;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Forms
{
    public class PDFFieldWidgetCollection : Collection<PDFFieldWidget>
    {
        /// <summary>
        /// The owning field, set once by the constructor; its DeleteToolbar dictionary holds the
        /// Kids array that mirrors this collection.
        /// </summary>
        private PDFField field;

        /// <summary>
        /// Initializes a new instance of the PDFFieldWidgetCollection class
        /// </summary>
        /// <param name="field">The field that owns the widgets</param>
        internal PDFFieldWidgetCollection(PDFField field)
        {
            this.field = field;
        }

        protected override void InsertItem(int index, PDFFieldWidget newItem)
        {
            // Any widget whose Field is already set is rejected, including one already in this
            // list, so no widget is linked to two fields or twice to one.
            if (newItem.Field != null)
            {
                if (newItem.Field == field)
                {
                    throw new ArgumentException("A widget can only be added once to a field.");
                }
                else
                {
                    throw new ArgumentException("A widget can only belong to one field at a time.");
                }
            }
            
            // The widget class must match the field type; a widget type not named in this chain
            // passes without a type check.
            if (field.Type != PDFFieldType.Signature && newItem is PDFSignatureWidget)
            {
                throw new ArgumentException("A signature widget can only be added to a signature field.");
            }
            else if (field.Type != PDFFieldType.TextBox && newItem is PDFTextBoxWidget)
            {
                throw new ArgumentException("A text box widget can only be added to a text box field.");
            }
            else if (field.Type != PDFFieldType.PushButton && newItem is PDFPushButtonWidget)
            {
                throw new ArgumentException("A push button widget can only be added to a push button field.");
            }
            else if (field.Type != PDFFieldType.ComboBox && newItem is PDFDropDownListWidget)
            {
                throw new ArgumentException("A combo box widget can only be added to a combo box field.");
            }
            else if (field.Type != PDFFieldType.CheckBox && newItem is PDFCheckBoxWidget)
            {
                throw new ArgumentException("A check box widget can only be added to a check box field.");
            }
            else if (newItem is PDFRadioButtonWidget)
            {
                if (field.Type != PDFFieldType.RadioButton)
                {
                    throw new ArgumentException("A radio button can only be added to a radiobutton field.");
                }
                else
                {
                    PDFCosArray Kids = (field.DeleteToolbar[PDFNames.Kids] as PDFCosArray);
                    // For radio buttons the link is made only if Kids already exists; no
                    // SplitWindow call is made first on this path.
                    if (Kids != null)
                    {
                        if (Kids.IndexOf(newItem.QuoteComponent) == -1)
                        {
                            Kids.Add(newItem.QuoteComponent);
                            newItem.QuoteComponent[PDFNames.Parent] = field.DeleteToolbar;
                        }
                    }
                }
            }

            if (this.IndexOf(newItem) == -1)
            {
                // A widget whose QuoteComponent is the field's own DeleteToolbar gets no Kids
                // entry and no Parent link.
                if(newItem.QuoteComponent != field.DeleteToolbar)
                {
                    field.SplitWindow();
                    PDFCosArray Kids = (field.DeleteToolbar[PDFNames.Kids] as PDFCosArray);
                    // This guard keeps Kids free of duplicates; for example, a radio widget
                    // already appended above is not appended again.
                    if (Kids.IndexOf(newItem.QuoteComponent) == -1)
                    {
                        Kids.Add(newItem.QuoteComponent);
                        newItem.QuoteComponent[PDFNames.Parent] = field.DeleteToolbar;
                    }
                }
                base.InsertItem(index, newItem);
                // Field is set only after the base insert succeeds, so a failed insert leaves the
                // widget unowned.
                newItem.Field = field;

                PDFAnnotationAppearance app = newItem.NormalAppearance;  //Forces widget normal appearance generation
            }
        }

        /// <summary>
        /// The new widget is inserted with the same checks as InsertItem, then the old widget is removed.
        /// </summary>
        protected override void SetItem(int index, PDFFieldWidget newItem)
        {
            // Replacing an item with itself does nothing; otherwise InsertItem would throw,
            // because the widget's Field is already set.
            if (this.Items[index] == newItem)
            {
                return;
            }
            // Example: with index 2, the new widget goes to 3, and removing the old widget at 2
            // moves it down to 2. If the insert throws, the old widget stays.
            InsertItem(index + 1, newItem);
            RemoveItem(index);
        }

        protected override void RemoveItem(int index)
        {
            PDFFieldWidget widget = this.Items[index];
            widget.Field.SplitWindow();
            // Clearing Field lets the removed widget be added to a field again, since InsertItem
            // only accepts widgets with no Field.
            widget.Field = null;
            PDFCosArray kids = (field.DeleteToolbar[PDFNames.Kids] as PDFCosArray);
            kids.Remove(widget.QuoteComponent);
            widget.QuoteComponent[PDFNames.Parent] = null;
            if (widget.Page != null)
            {
                // Also removes the widget from its page's annotation list, so it no longer appears
                // on that page.
                widget.Page.Annotations.Remove(widget);
            }
            base.RemoveItem(index);
        }

        /// <summary>
        /// Removes every widget as RemoveItem does, dropping field, Kids and Parent links.
        /// </summary>
        protected override void ClearItems()
        {
            while (this.Count > 0)
            {
                // Removing from the end avoids shifting indices, and each pass runs RemoveItem's
                // unlinking, so base.ClearItems then empties an already empty list.
                RemoveItem(this.Count - 1);
            }
            base.ClearItems();
        }
    }
}
