using System;
using System.Collections.ObjectModel;

using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Annotations;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Forms
{
    /// @ingroup PDFForms
    /// @brief Provides a collection which can contain <i>form fields</i>.
    /// @remarks Each field collection of a <i>page</i> may contain only the fields associated with the widget annotations in its page, whereas the field collection of a form may conatin any field. Thus, associating a field to a page causes this field to be automatically added to the Fields collection of the associated <i>myPDFPage</i> object.
    ///
    /// The Fields collection &#150; for both PDFPage or PDFForm &#150; is a combination of the List&lt;T&gt; and KeyedCollection&lt;TKey,TItem&gt; .NET generic collections, which means that its items can be accessed either by index or by the unique field name. For example, the field itemsPDFField item = myPDFPage.Fields[3];can be accessed via the expressionitem = myForm.Fields[“myField”];Test the value returned by myForm.Fields[“myField”] for a null value, to ensure that a field named “myField” exists.
    public class PDFFieldCollection : Collection<PDFField>
    {
        /**
         * @var PDFForm form
         * @brief Stores the PDFForm object.
         */
        private PDFForm form;

        /**
         * @var bool ignorePageRotation
         * @brief Indicates whether the page rotation is ignored when widgets with no rotation are added to the page.
         */
        private bool ignorePageRotation = false;

        /**
         * @var PDFPage page
         * @brief Stores the PDFPage object.
         */
        private PDFPage page = null;

        /**
         * @brief Constructor
         */
        internal PDFFieldCollection(PDFForm form)
        {
            this.form = form;

            if (form != null)
            {
                if (form.CosDictionary[PDFNames.Fields] as PDFCosArray == null)
                {
                    form.CosDictionary[PDFNames.Fields] = new PDFCosArray();
                }
            }

        }

        ///
        /// @brief Used for ignoring the parent form <i>Rotation</i> when a field is associated to a page.
        ///
        /// This is used by the <i>PDF4NET Control</i> to set the rotation of a field to 0. If a field is allowed to inherit the rotation of its parent form, this parent must have the same orientation as the PDF4NET Control. Also see PDFWidgetAnnotation.Rotation, PDFAnnotation.Rotation.
        ///
        /// <b>C#</b>
        /// @code
        ///bool ResolvePartition { get; set; }
        /// @endcode
        ///
        internal bool ResolvePartition
        {
            get
            {
                return ignorePageRotation;
            }
            set
            {
                ignorePageRotation = value;
            }
        }

        internal PDFPage OpenIcon
        {
            get
            {
                return page;
            }
            set
            {
                page = value;
            }
        }

        internal void ResolveDisk(PDFField field)
        {
            // Only the document-level collection may register fields this way; a page collection
            // always throws.
            if (page != null)
            {
                throw new InvalidOperationException("This method can be called only for document Fields.");
            }

            field.Form = this.form;
            this.form.BuildTextFile(field, field.Name);

            // The name lookup keeps field names unique within the form collection; a second field
            // with a known name is not appended.
            if (this[field.Name] == null)
            {
                base.InsertItem(Count, field);
            }

        }

        /**
         * @brief <span>[Override]</span> Inserts an element into the Collection at the specified index
         */
        protected override void InsertItem(int index, PDFField newItem)
        {
            // Page collections only: a field added here is mirrored into the document form through
            // ResolveDisk, and the form collection rejects InsertItem by this throw.
            if (page == null)
            {
                throw new ArgumentException("A form field can be added only to the Fields collection of a PDFPage.");
            }

            // Widgets go onto the page before any merge, so they stay on the page even when the
            // field object itself is merged into another field.
            for (int i = 0; i < newItem.Widgets.Count; i++)
            {
                // A rotation of 0 counts as unset; the widget takes the page rotation unless
                // ResolvePartition is set. A widget already at, say, 90 keeps 90 on a page rotated
                // 270.
                if ((newItem.Widgets[i].Rotation == 0) && (ignorePageRotation == false))
                {
                    newItem.Widgets[i].Rotation = page.Rotation;
                }

                page.Annotations.Add(newItem.Widgets[i]);
            }

            bool flag = false;

            // A field with the same name already on this page absorbs the new field's widgets.
            // Each widget's Field is cleared before it is added to the existing field, and the new
            // field itself is never stored here.
            if (this[newItem.Name] != null)
            {
                newItem.DisableLine();
                this[newItem.Name].DisableLine();

                for (int i = 0; i < newItem.Widgets.Count; i++)
                {
                    newItem.Widgets[i].Field = null;
                    this[newItem.Name].Widgets.Add(newItem.Widgets[i]);
                }

                flag = true;
            }

            // Otherwise the document form is checked for the name. If the form already has the
            // field, its widgets are merged the same way and that field is stored in this page
            // collection instead of newItem.
            if (page.Document != null && flag == false)
            {
                PDFField field = page.Document.Form.Fields[newItem.Name];

                if (field != null)
                {
                    newItem.DisableLine();
                    field.DisableLine();

                    for (int i = 0; i < newItem.Widgets.Count; i++)
                    {
                        newItem.Widgets[i].Field = null;
                        field.Widgets.Add(newItem.Widgets[i]);
                    }

                    newItem = field;
                }
                else
                {
                    // A field the form lacks is registered with the form, which sets its Form and
                    // appends it to the document collection.
                    page.Document.Form.Fields.ResolveDisk(newItem);
                }
            }

            if (flag == false)
            {
                // Guards against storing the same field object twice, for example when the merged
                // form field is already listed on this page.
                if (IndexOf(newItem) == -1)
                {
                    base.InsertItem(index, newItem);
                }
            }
        }

        /**
         * @brief <span>[Override]</span> Removes the item at the specified index.
         */
        protected override void RemoveItem(int index)
        {
            PDFField field = this[index];

            if (page != null)
            {
                // Runs backwards so that removing a widget does not shift the indices still to be
                // visited. Only the widgets on this page are dropped.
                for (int i = field.Widgets.Count - 1; i >= 0; i--)
                {
                    if (field.Widgets[i].Page == page)
                    {
                        bool result = field.Widgets.Remove(field.Widgets[i]);
                    }
                }

                // A field left with no widgets on any page is also removed from the document form.
                if (field.Widgets.Count == 0 && page.Document != null)
                {
                    bool result = page.Document.Form.Fields.Remove(field);
                }
            }
            else
            {
                // Removing from the form removes every widget of the field from whichever page
                // holds it.
                for (int i = field.Widgets.Count - 1; i >= 0; i--)
                {
                    field.Widgets[i].Page.Annotations.Remove(field.Widgets[i]);
                }

                form.ConnectResource(field);
            }

            base.RemoveItem(index);
        }

        /**
         * @brief <span>[Override]</span> Removes all elements from the Collection.
         */
        protected override void ClearItems()
        {
            // The count is taken before the loop because each RemoveAt shrinks the collection.
            int pageItemCount = Count;

            if (page != null)
            {
                for (int i = (pageItemCount - 1); i >= 0; i--)
                {
                    // RemoveAt goes through RemoveItem, so widgets and any emptied form fields are
                    // cleaned up one field at a time.
                    RemoveAt(i);
                }
            }
            else
            {
                for (int i = 0; i < form.ConnectQueue.Pages.Count; i++)
                {
                    // Clearing the form clears each page collection that exists, which removes
                    // those pages' widgets as well.
                    if (form.ConnectQueue.Pages[i].Fields != null)
                    {
                        form.ConnectQueue.Pages[i].Fields.Clear();
                    }
                }
            }

            base.ClearItems();
        }

        internal void ClearEditor(PDFField field)
        {
            int fieldIndex = IndexOf(field);

            if (fieldIndex != -1)
            {
                // Removes by base.RemoveItem, skipping the widget and form cleanup of the
                // override.
                base.RemoveItem(fieldIndex);
            }
        }

        internal void UncheckForm(PDFField field)
        {
            if (IndexOf(field) == -1)
            {
                // Appends without InsertItem's page checks, rotation and merge; a field already
                // present is left as is.
                base.InsertItem(Count, field);
                field.Form = this.form;
            }
        }

        internal void AddProcess(int index, PDFField field)
        {
            if (IndexOf(field) == -1)
            {
                base.InsertItem(index, field);
            }
        }

        /**
         * @brief Identifies the form field widget associated with a specific <i>widget dictionary</i>.
         */
        internal PDFFieldWidget ConnectQueue(PDFCosDictionary widgetDictionary)
        {
            // Linear search over every widget of every field; returns null when no widget matches
            // the dictionary.
            for (int i = 0; i < Count; i++)
            {
                PDFFieldWidgetCollection widgets = this[i].Widgets;

                for (int j = 0; j < widgets.Count; j++)
                {
                    if (widgets[j].FindFunction == widgetDictionary)
                    {
                        return widgets[j];
                    }
                }
            }

            return null;
        }

        /**
         * @brief Gets the field item from the collection.
         * name - The name of field.
         */
        public PDFField this[string name]
        {
            get
            {
                // First match by exact name, or null when the name is absent; callers test for
                // null.
                for (int i = 0; i < Count; i++)
                {
                    if (this[i].Name == name)
                    {
                        return this[i];
                    }

                }

                return null;
            }
        }

        /**
         * @brief Removes a field from colleciton given its name.
         */
        public void Remove(string name)
        {
            PDFField field = this[name];

            // An unknown name is ignored.
            if (field != null)
            {
                bool result = Remove(field);
            }
        }
    }
}
