/*
 * Holds PDFField objects either for a whole form (SaveConfig null) or for one page (SaveConfig set
 * to that page), and every insert and remove branches on that. A page collection adds each field's
 * widgets to the page's annotations, merges a same-named field by moving widgets onto the existing
 * one, and registers new fields with the document form through AddBuilder. The form-level
 * collection accepts additions only through AddBuilder, because the overridden InsertItem throws
 * there. CleanMemory, ReduceFunction and EditPath change the list directly with none of this
 * bookkeeping.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Win;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Annotations;

namespace GARSALIX.Components.PDF4NET.Forms
{
	/// <summary>
	/// This class represents collection of form fields. Field collection can be reachable from 
	/// form or from page hierarchy.
	/// </summary>
    public class PDFFieldCollection: System.Collections.ObjectModel.Collection<PDFField>
	{
		#region Fields
		private PDFForm form;
        /// <summary>
        /// When true, InsertItem keeps a widget's zero rotation instead of copying the page
        /// rotation onto it.
        /// </summary>
        private bool fieldLookup = false;
        /// <summary>
        /// The page that owns this collection; null marks the form-level collection.
        /// </summary>
        private PDFPage activePane;
		#endregion

		#region Constructors
        /// <summary>
        /// Ensures the form dictionary has a Fields array, creating an empty one if it is missing.
        /// </summary>
        internal PDFFieldCollection(PDFForm form)
		{
            this.form = form;
            if (form != null)
            {
                PDFCosArray fieldsArray =
                    form.CosDictionary[PDFNames.Fields] as PDFCosArray;
                if (fieldsArray == null)
                {
                    fieldsArray = new PDFCosArray();
                    form.CosDictionary[PDFNames.Fields] = fieldsArray;
                }
            }
        }
		#endregion	

		#region Properties
        internal bool ToggleFunction
        {
            get
            {
                return fieldLookup;
            }
            set
            {
                fieldLookup = value;
            }
        }
        internal PDFPage SaveConfig
        {
            get
            {
                return activePane;
            }
            set
            {
                activePane = value;
            }
        }
        /// <summary>
        /// Linear search by exact, case-sensitive Name; the first match wins, and null means there
        /// is none.
        /// </summary>
        public PDFField this[string name]
        {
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
        #endregion

		#region Methods
		/// <summary>
		/// Removes form field bound to specified field name.
		/// </summary>
		/// <param name="name">Fully qualified name of the field</param>
		public void Remove(string name)
		{
			PDFField field = this[name];
			if (field != null)
			{
				Remove(field);
			}
		}

        /// <summary>
        /// Valid only on the form-level collection. The field is bound to the form and CleanProcess
        /// runs before the duplicate check. base.InsertItem bypasses the override that rejects
        /// form-level inserts, and a name already present leaves the list unchanged.
        /// </summary>
        internal void AddBuilder(PDFField field)
        {
            if (this.activePane != null)
            {
                throw new InvalidOperationException();
            }

            field.Form = this.form;
            this.form.CleanProcess(field, field.Name);
            
            if (this[field.Name] == null)
            {
                base.InsertItem(this.Count, field);
            }			            
        }        
        
        /// <summary>
        /// Page-level path behind Add and Insert. Every widget is added to the page's annotations
        /// first, taking the page rotation when its own is 0 and ToggleFunction is off. If this
        /// page already has a field with the same name, both fields go through SplitWindow and the
        /// new widgets move onto the existing field, which stays in place of the new one.
        /// </summary>
        protected override void InsertItem(int index, PDFField newItem)
        {
            
            if (this.activePane == null)
            {
                throw new ArgumentException("Invalid field. Please use Form.Fields.Add() instead.");
            }

            for (int i = 0; i < newItem.Widgets.Count; i++)
            {
                if (newItem.Widgets[i].Rotation == 0 && !this.fieldLookup)
                {
                    newItem.Widgets[i].Rotation = this.activePane.Rotation;
                }
                
                this.activePane.Annotations.Add(newItem.Widgets[i]);
            }            
            bool matchFound = false;
            
            if (this[newItem.Name] != null)
            {
                newItem.SplitWindow();
                this[newItem.Name].SplitWindow();
                for (int i = 0; i < newItem.Widgets.Count; i++)
                {
                    newItem.Widgets[i].Field = null;
                    this[newItem.Name].Widgets.Add(newItem.Widgets[i]);
                }
                matchFound = true;
            }

            // With a document, a name the form lacks is registered there through AddBuilder. For a
            // name the form already has, the widgets move onto that field and it is stored here in
            // place of newItem, so page and form share one PDFField.
            if (this.activePane.Document != null && !matchFound)
            {
                PDFField doc = this.activePane.Document.Form.Fields[newItem.Name];
                

                if (doc == null)
                {
                    this.activePane.Document.Form.Fields.AddBuilder(newItem);
                }
                else
                {
                    newItem.SplitWindow();
                    doc.SplitWindow();
                    for (int i = 0; i < newItem.Widgets.Count; i++)
                    {
                        newItem.Widgets[i].Field = null;
                        doc.Widgets.Add(newItem.Widgets[i]);
                    }
                    newItem = doc;
                }
            }

            if (!matchFound)
            {
                // Skips the insert when the same object is already in this list.
                if (this.IndexOf(newItem) == -1)
                {
                    base.InsertItem(index, newItem);
                }
            }
            
        }

        /// <summary>
        /// On a page, only widgets on this page are detached, walking backwards so removals do not
        /// shift indices still to visit; the field leaves the document form only once it has no
        /// widgets left. At form level, every widget is removed from its page's annotations and
        /// InsertDisk is called. Both paths end in base.RemoveItem.
        /// </summary>
        protected override void RemoveItem(int index)
        {
            PDFField field = this[index];

            if (this.activePane != null)
            {
                for (int i = field.Widgets.Count - 1; i >= 0; i--)
                {
                    if (field.Widgets[i].Page == this.activePane)
                    {
                        var removed = field.Widgets.Remove(field.Widgets[i]);
                    }
                }

                if (field.Widgets.Count == 0)
                {
                    if (this.activePane.Document != null)
                    {
                        var removed = this.activePane.Document.Form.Fields.Remove(field);
                    }
                }
            }

            else
            {
                for (int i = field.Widgets.Count - 1; i >= 0; i--)
                {
                    if (field.Widgets[i].Page != null)
                    {
                        var removed = field.Widgets[i].Page.Annotations.Remove(field.Widgets[i]);
                    }
                }
                this.form.InsertDisk(field);
            }
            base.RemoveItem(index);            
        }
        
        


        /// <summary>
        /// A page collection removes fields one by one from the end through RemoveAt, so RemoveItem
        /// does the widget bookkeeping for each. The form collection clears every page's field list
        /// first, and base.ClearItems then empties this list.
        /// </summary>
        protected override void ClearItems()
        {
            int count = this.Count;
            if (this.activePane != null)
            {
                for (int i = count - 1; i >= 0; i--)
                {
                    this.RemoveAt(i);
                }
            }
            else
            {
                for (int i = 0; i < this.form.UncheckAspect.Pages.Count; i++)
                {
                    if (this.form.UncheckAspect.Pages[i].Fields != null)
                    {
                        this.form.UncheckAspect.Pages[i].Fields.Clear();
                    }
                }
            }
            base.ClearItems();
        }
        
        /// <summary>
        /// Removes the field without any widget or page handling, unlike Remove; a field not in the
        /// list is ignored.
        /// </summary>
        internal void CleanMemory(PDFField field)
        {
            int index = this.IndexOf(field);
            if (index != -1)
            {
                base.RemoveItem(index);
            }
            
        }

        /// <summary>
        /// Appends without the page logic of InsertItem and binds the field to this collection's
        /// form when one is set; an object already present is skipped.
        /// </summary>
        internal void ReduceFunction(PDFField field)
        {
            if (IndexOf(field) == -1)
            {
                base.InsertItem(this.Count, field);
                if (this.form != null)
                {
                    field.Form = this.form;
                }
            }
        }

        /// <summary>
        /// Inserts at the given index without page logic or form binding; an object already present
        /// is skipped.
        /// </summary>
        internal void EditPath(int index, PDFField fld)
        {
            if (IndexOf(fld) == -1)
            {
                base.InsertItem(index, fld);
            }
        }

        /// <summary>
        /// Searches the widgets of every field for the one whose QuoteComponent is dict, returning
        /// the first match or null.
        /// </summary>
        internal PDFFieldWidget UncheckAspect(PDFCosDictionary dict)
        {
            for (int i = 0; i < this.Count; i++)
            {
                PDFFieldWidgetCollection widgets = this[i].Widgets;

                for (int j = 0; j < widgets.Count; j++)
                {
                    if (widgets[j].QuoteComponent == dict)
                    {
                        return widgets[j];
                    }
                }

            }
            return null;
        }

        #endregion
    }
}
