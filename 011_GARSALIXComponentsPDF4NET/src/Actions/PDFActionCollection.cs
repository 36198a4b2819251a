/*
 * Keeps a list of PDFAction objects in step with the PDFCosArray that holds their dictionaries in
 * the PDF. Each Collection<T> mutation hook is overridden so that the same change is applied to
 * the array after the list changes. The internal constructor wraps an existing array, such as an
 * action's Next entry, and builds wrapper objects from it. The public constructor starts with a
 * new empty array, which reaches a dictionary once the collection is assigned through
 * PDFAction.Actions.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Actions
{
	/// <summary>
	/// Represents a collection of PDF actions.
	/// </summary>
	public class PDFActionCollection : Collection<PDFAction>
	{
		#region Fields
		private Core.Cos.PDFCosArray m_cosActions;
		#endregion 

		#region Constructors

		public PDFActionCollection()
            : base()
		{
			m_cosActions = new Core.Cos.PDFCosArray();
		}

		/// <summary>
		/// Wraps the passed array itself rather than a copy, so edits made through this collection
		/// change the owning dictionary's entry.
		/// </summary>
		internal PDFActionCollection(Core.Cos.PDFCosArray cosActions)
		{
			m_cosActions = cosActions;
			for (int index=0; index<cosActions.Length; index++)
			{
				// Entries that are not dictionaries are skipped, so list positions can run behind
				// array positions.
				PDFCosDictionary cosAction = cosActions[index] as PDFCosDictionary;
				if (cosAction != null)
				{
					PDFAction action = PDFAction.CreateAction(cosAction);
					// Calls the base insert to bypass the override, because the dictionary is
					// already in the array; a null returned by CreateAction is stored without
					// being dereferenced.
					base.InsertItem(Count, action);
				}				
			}
		}
		#endregion 
		
		
		#region Internal properties
		internal PDFCosArray CosActions
		{
			get{return m_cosActions;}
		}
		#endregion 

        #region Protected Methods

        /// <summary>
        /// See <see cref="System.Collections.ObjectModel.Collection{T}.InsertItem(int, T)"/>
        /// </summary>
        protected override void InsertItem(int index, PDFAction newAction)
        {
            base.InsertItem(index, newAction);
            // A dictionary already present in the array is not added again, so adding the same
            // action twice leaves it in the list twice but in the array once.
            if (m_cosActions.IndexOf(newAction.CosAction) == -1)
            {
                m_cosActions.Insert(index, newAction.CosAction);
            }
        }

        /// <summary>
        /// See <see cref="System.Collections.ObjectModel.Collection{T}.SetItem(int, T)"/>
        /// </summary>
        protected override void SetItem(int index, PDFAction action)
        {
            // Replacing an item also replaces the old dictionary in the underlying array.
            PDFAction oldAction = base[index];
            base.SetItem(index, action);
            // The new dictionary takes the old one's array position, which may differ from index.
            int cosIndex = (oldAction != null) ? m_cosActions.IndexOf(oldAction.CosAction) : -1;
            if (cosIndex != -1)
            {
                m_cosActions.Remove(oldAction.CosAction);
                m_cosActions.Insert(cosIndex, action.CosAction);
            }
            else if (m_cosActions.IndexOf(action.CosAction) == -1)
            {
                // Clamps the position when the array is shorter than the list; for example, index
                // 2 with a one-entry array inserts at 1.
                m_cosActions.Insert(Math.Min(index, m_cosActions.Length), action.CosAction);
            }
        }

        /// <summary>
        /// See <see cref="System.Collections.ObjectModel.Collection{T}.RemoveItem(int)"/>
        /// </summary>
        protected override void RemoveItem(int index)
        {
            PDFAction removedAction = base[index];
            base.RemoveItem(index);
            if (removedAction != null)
            {
                // Removes by dictionary rather than by index, since the list and array positions
                // can differ.
                m_cosActions.Remove(removedAction.CosAction);
            }
        }

        /// <summary>
        /// See <see cref="System.Collections.ObjectModel.Collection{T}.ClearItems()"/>
        /// </summary>
        protected override void ClearItems()
        {
            base.ClearItems();
            m_cosActions.Clear();
        }

        #endregion

    }
}
