/*
 * Keeps optional content groups in insertion order, plus a map from a UID string to a group for
 * lookup. Inserting or replacing an item works only while IsLocked is true. Removing or clearing
 * always throws. A caller must therefore set IsLocked to true before adding and can reset it
 * afterwards.
 */
namespace GARSALIX.Components.PDF4NET.Graphics.OptionalContent
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    using GARSALIX.Components.PDF4NET.Core.Cos;

    /// <summary>
    /// Represents a collection of <see cref="PDFOptionalContentGroup"/> objects.
    /// </summary>
    public class PDFOptionalContentGroupCollection : Collection<PDFOptionalContentGroup>
    {
        /// <summary>
        /// This flag must be true for InsertItem and SetItem to succeed.
        /// </summary>
        private bool isLocked;
        /// <summary>
        /// Keeps a map between optional content group UID property to corresponding optional content group instance.
        /// </summary>
        private Dictionary<string, PDFOptionalContentGroup> managerMap;

        internal PDFOptionalContentGroupCollection()
            : base()
        {
            this.isLocked = false;
            this.managerMap = new Dictionary<string, PDFOptionalContentGroup>();
        }

        internal bool IsLocked
        {
            get
            {
                return this.isLocked;
            }
            set
            {
                this.isLocked = value;
            }
        }

        internal PDFOptionalContentGroup this[string UID]
        {
            get
            {
                PDFOptionalContentGroup result = null;
                // TryGetValue leaves result null for an unknown UID. A null UID makes the
                // dictionary throw ArgumentNullException.
                this.managerMap.TryGetValue(UID, out result);
                return result;
            }
        }

        internal void Add(string UID, PDFOptionalContentGroup ocg)
        {
            // This call goes through InsertItem, so with IsLocked false it throws before the map
            // changes. A repeated UID adds another list entry, while the map keeps only the latest
            // group.
            this.Add(ocg);
            this.managerMap[UID] = ocg;
        }

        protected override void InsertItem(int index, PDFOptionalContentGroup item)
        {
            // Replacing an item through SetItem goes through the same check as inserting.
            if (!this.isLocked)
            {
                throw new InvalidOperationException("Internal use only for inserting an item to the collection!!");
            }
            base.InsertItem(index, item);
        }

        protected override void SetItem(int index, PDFOptionalContentGroup item)
        {
            if (!this.isLocked)
            {
                throw new InvalidOperationException("Internal use only for inserting an item to the collection!!");
            }
            base.SetItem(index, item);
        }

        protected override void ClearItems()
        {
            // Clear always throws, so the list only grows.
            throw new InvalidOperationException("Removing an item from the collection is not allowed. The collection is presented by an optional content properties dictionary with priodical manual synchronizations with the collection!!");
        }

        protected override void RemoveItem(int index)
        {
            throw new InvalidOperationException("Removing an item from the collection is not allowed. The collection is presented by an optional content properties dictionary with priodical manual synchronizations with the collection!!");
        }
    }
}
