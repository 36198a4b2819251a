using System;
using System.Collections.ObjectModel;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Actions
{
    /// <summary>
    /// PDFActions class that derives from Collection and used to represent a collection of PDFAction objects
    /// </summary>
    public class PDFActionCollection : Collection<PDFAction>
    {
        /// <summary>
        /// The BaseDataObject of this collection
        /// </summary>
        private PDFCosArray _cosActions;
        /// <summary>
        /// Initializes a new instance of the PDFActions class
        /// </summary>
        public PDFActionCollection()
        {
            // create new cos array
            _cosActions = new PDFCosArray();
        }
        /// <summary>
        /// Initializes a new instance of the PDFActions class with a specific cos array
        /// </summary>
        /// <param name="cosActions">The specific cos array</param>
        internal PDFActionCollection(PDFCosArray cosActions)
        {
            _cosActions = cosActions;
            // Entries that are not dictionaries are skipped, so list positions can fall behind
            // array positions when such entries exist.
            for (int i = 0; i < cosActions.Length; i++)
            {
                PDFCosDictionary cosAction = cosActions[i] as PDFCosDictionary;
                if (cosAction != null)
                {
                    // CreateAction returns null for unlisted types, and that null is still added
                    // to the list.
                    PDFAction action = PDFAction.CreateAction(cosAction);
                    // The base insert bypasses the override so the array read from the document is
                    // not changed while loading.
                    base.InsertItem(Count, action);
                }
            }
        }
        /// <summary>
        /// Gets the PDFCosArray representing this PDFActions collection
        /// </summary>
        internal PDFCosArray CosActions
        {
            get { return _cosActions; }
        }
        ///<summary>
        /// Inserts new action before an existing one
        /// </summary>
        ///<param name="index">The index of the existing action</param>
        ///<param name="newAction">The action to insert</param>
        protected override void InsertItem(int index, PDFAction newAction)
        {
            // The list is updated before the array, and an action whose dictionary is already in
            // the array is added to the list only.
            base.InsertItem(index, newAction);
            if (_cosActions.IndexOf(newAction.CosAction) == -1)
            {
                _cosActions.Insert(index, newAction.CosAction);
            }
        }
        /// <summary>
        /// Replaces an existing action with a new action
        /// </summary>
        /// <param name="index">The index of the action to replace</param>
        /// <param name="action">The action to add instead</param>
        protected override void SetItem(int index, PDFAction action)
        {
            // The previous action's dictionary, when found in the array, is replaced by the new one.
            PDFAction oldAction = base[index];
            base.SetItem(index, action);
            int cosIndex = oldAction != null ? _cosActions.IndexOf(oldAction.CosAction) : -1;
            if (cosIndex != -1)
            {
                _cosActions.Remove(oldAction.CosAction);
                _cosActions.Insert(cosIndex, action.CosAction);
            }
        }
        ///<summary>
        /// Removes action with specified index
        ///</summary>
        ///<param name="index">The index of the action to remove</param>
        protected override void RemoveItem(int index)
        {
            // The action is taken before removal so its dictionary can be found in the array by
            // reference.
            PDFAction removedAction = base[index];
            base.RemoveItem(index);
            if (removedAction != null)
            {
                _cosActions.Remove(removedAction.CosAction);
            }
        }
        /// <summary>
        /// Removes all the actions from this collection
        /// </summary>
        protected override void ClearItems()
        {
            base.ClearItems();
            this._cosActions.Clear();
        }
    }
}
