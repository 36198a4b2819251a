/*
 * Keeps PDF form fields in one of two roles: the document collection, whose parent form holds the
 * /Fields array, or a page collection, which is in use once Page is set. Adding to a page
 * collection puts each widget among the page's annotations. It also merges a field into an
 * existing one of the same name, first on the page and then in the document, and registers any new
 * field with the document through AddField. Removal runs the other way: a page removes its own
 * widgets and drops the document field once no widgets remain, while the document unhooks each
 * widget from its page. RemoveField and AttachField change only the list, so these cross-updates
 * do not start each other again.
 */
using GARSALIX.Components.PDFEngine.PDFObjects;
using GARSALIX.Components.EvmeLix.Annotations;

namespace GARSALIX.Components.EvmeLix.Forms
{
    /// <summary>Represents a collection of fields, for a document or page.</summary>
    public class PDFFieldCollection : PDFCollection<PDFField, PDFForm>, System.IDisposable
    {
        private PDFPage page;

        internal PDFFieldCollection(PDFForm form) : base(form)
        {
            if (form != null)
            {
                // Makes sure the form dictionary has a /Fields array, creating an empty one if it
                // is missing.
                PDFArray fields = form.GetCosObject().Dictionary.GetArray("/Fields", null);
                if (fields == null)
                {
                    fields = new PDFArray();
                    form.GetCosObject().Dictionary.SetArray("/Fields", fields);
                }
            }
        }

        internal PDFPage Page
        {
            set
            {
                this.page = value;
            }
        }

        /// <summary>
        /// Entry point for document fields, because the InsertItem override throws when no page is
        /// set. base.InsertItem adds the field directly, and only if no field of that name is
        /// already listed.
        /// </summary>
        internal void AddField(PDFField field)
        {
            if (this.page != null)
            {
                throw new System.InvalidOperationException("This method can be called only for document Fields.");
            }

            field.Form = base.parent;
            base.parent.AddFieldObject(field, field.Name);
            if (this[field.Name] == null)
            {
                base.InsertItem(this.Count, field);
            }
        }

        /// <summary> Add a field to the fields collection of a page.</summary>
        /// <param name="index">Index where the field will be added.</param>
        /// <param name="newItem">Field that will be added.</param>
        protected override void InsertItem(int index, PDFField newItem)
        {
            if (this.page == null)
            {
                throw new PDFException("A form field can be added only to the Fields collection of a PDFPage.");
            }

            // Add widgets as page annotations
            for (int i = 0; i < newItem.Widgets.Count; i++)
            {
                // A widget left at 0 degrees takes the page's rotation; any other rotation is
                // kept.
                if (newItem.Widgets[i].Rotation == GARSALIX.Components.EvmeLix.PDFRotationMode.Rotate0Degrees)
                {
                    newItem.Widgets[i].Rotation = (PDFRotationMode)this.page.Rotation;
                }

                this.page.Annotations.Add(newItem.Widgets[i]); 
            }

            // Merge fields
            bool existingFieldBound = false;
            // A same-named field already on this page absorbs the new widgets. existingFieldBound
            // then stops the new field from being listed or being sent to the document.
            if (this[newItem.Name] != null)
            {
                newItem.RefreshWidgetPlacement();
                this[newItem.Name].RefreshWidgetPlacement();

                for (int i = 0; i < newItem.Widgets.Count; i++)
                {
                    // The widget's Field is cleared before it is added to the other field's widget
                    // list.
                    newItem.Widgets[i].Field = null;
                    this[newItem.Name].Widgets.Add(newItem.Widgets[i]);
                }

                existingFieldBound = true;
            }
            if (this.page.Document != null && !existingFieldBound)
            {
                PDFField docField = this.page.Document.Form.Fields[newItem.Name];
                if (docField != null)
                {
                    newItem.RefreshWidgetPlacement();
                    docField.RefreshWidgetPlacement();

                    for (int i = 0; i < newItem.Widgets.Count; i++)
                    {
                        newItem.Widgets[i].Field = null;
                        docField.Widgets.Add(newItem.Widgets[i]);
                    }

                    // From here on the document field stands for the new one, so the page lists
                    // the merged field, and only once, because of the IndexOf check below.
                    newItem = docField;
                }
                else
                {
                    // A field not yet in the document is registered there, which also records it
                    // with the form through AddFieldObject.
                    this.page.Document.Form.Fields.AddField(newItem);
                }
            }

            if (!existingFieldBound && this.IndexOf(newItem) == -1)
            {
                base.InsertItem(index, newItem);
            }
        }

        /// <summary>Remove a field from the fields collection of a page.</summary>
        /// <param name="index">Index of the field that will be removed.</param>
        protected override void RemoveItem(int index)
        {
            PDFField field = this[index];

            if (this.page != null)
            {
                // Walks backwards so that removing a widget does not shift the ones still to be
                // checked.
                for (int i = field.Widgets.Count - 1; i >= 0; i--)
                {
                    if (field.Widgets[i].Page == this.page)
                    {
                        field.Widgets.Remove(field.Widgets[i]);
                    }
                }
                // Remove from document too
                if (field.Widgets.Count == 0 && this.page.Document != null)
                {
                    this.page.Document.Form.Fields.Remove(field);
                }
            }
            else
            {
                for (int i = field.Widgets.Count - 1; i >= 0; i--)
                {
                    // RemoveField is used rather than Remove, so the page collection does not
                    // reach the document collection again. Several widgets on one page are
                    // harmless, because RemoveField ignores a field that is not listed.
                    field.Widgets[i].Page.Fields.RemoveField(field);
                    field.Widgets[i].Page.Annotations.Remove(field.Widgets[i]);
                }

                base.parent.RemoveFieldObject(field);
            }

            base.RemoveItem(index);
        }

        /// <summary>Clears the fields collection of a page.</summary>
        protected override void ClearItems()
        {
            int count = this.Count;
            
            if (this.page != null)
            {
                // Each RemoveAt runs the page logic in RemoveItem, so widgets and document fields
                // are updated as they would be for a single removal.
                for (int i = count - 1; i >= 0; i--)
                {
                    this.RemoveAt(i);
                }
            }
            else // Document Fields
            {
                for (int i = 0; i < base.parent.Document.Pages.Count; i++)
                {
                    // Clearing every page removes, through the page logic, each document field
                    // whose widgets all sat on pages; base.ClearItems then drops whatever is left.
                    base.parent.Document.Pages[i].Fields.Clear();
                }
            }

            base.ClearItems();
        }

        /// <summary>
        /// Changes only the list: no widgets, page or form are touched, and a field that is not
        /// listed is ignored.
        /// </summary>
        internal void RemoveField(PDFField field)
        {
            int num = this.IndexOf(field);
            if (num != -1)
            {
                base.RemoveItem(num);
            }
        }

        /// <summary>
        /// Adds the field at the end without any merging, and only when it is not already listed.
        /// </summary>
        internal void AttachField(PDFField field)
        {
            int num = this.IndexOf(field);
            if (num == -1)
            {
                base.InsertItem(this.Count, field);
            }
        }

        internal PDFFieldWidget FindWidget(PDFCosObject widgetObject)
        {
            for (int i = 0; i < this.Count; i++)
            {
                PDFFieldWidgetCollection widgets = this[i].Widgets;
                for (int j = 0; j < widgets.Count; j++)
                {
                        // Compares each widget's annotation dictionary with the given object's
                        // dictionary using ==. Returns the first match, or null when none matches.
                        if (widgets[j].GetAnnotationDictionary() == widgetObject.Dictionary) { return widgets[j]; }                    
                }
            }
            return null;
        }

        /// <summary>Gets the field representing the given name.</summary>
        public PDFField this[string name]
        {
            // Linear search that returns the first field with a matching Name, or null.
            get
            {
                for (int i = 0; i < this.Count; i++)
                {
                    if (this[i].Name == name)
                    {
                        return this[i];
                    }
                }

                return null;
            }
        }

        /// <summary>Remove the field represented by the given name.</summary>
        /// <param name="name">Name that represent the field that will be removed.</param>
        public void Remove(string name)
        {
            // An unknown name does nothing.
            PDFField field = this[name];
            if (field != null)
            {
                base.Remove(field);
            }
        }

        /// <summary>Releases the resources used by the collection.</summary>
        public void Dispose()
        {
            // Each field is disposed first; ClearItems then removes them with the page or document
            // logic for this collection's role.
            foreach (PDFField field in this.Items)
            {
                field.Dispose();
            }

            this.ClearItems();
        }
    }
} 
