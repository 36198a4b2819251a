/*
 * Keeps a list of attribute class names in step with the stored PDF object behind it, either an
 * array of names or a single name. Each insert, replace or removal changes the list and the stored
 * object at the same index. A single-name collection is turned into a one-entry array before any
 * change. Names are trimmed and kept without a slash in the list, while the stored copy gets a
 * leading slash.
 */
using System;
using System.Collections.ObjectModel;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.LogicalStructure
{
	/// <summary>
	/// Defines a <see cref="PDFAttributeClassCollection">PDF attribute class collection</see> object.
	/// Class names represents the name of an entry within the <see cref="PDFAttributeClassMap">attribute class map</see>.
	/// </summary>
	public class PDFAttributeClassCollection : Collection<string>
	{
        /// <summary>
        /// Array that backs the collection when it was built empty or from an array, or after
        /// promotion; null while a single name backs it.
        /// </summary>
        private PDFCosArray? activeManager;
        /// <summary>
        /// Single name that backs the collection when it was loaded from one name; set to null once
        /// it is promoted into the array.
        /// </summary>
        private PDFCosName? parentSyncObject;

        public PDFAttributeClassCollection()
        {
            activeManager = new PDFCosArray();
        }

        internal PDFAttributeClassCollection(PDFCosArray activeManager)
        {
            this.activeManager = activeManager;

            // Copies each array slot into the list at the same index. A slot that is not a name
            // becomes a null item so that the indexes stay aligned. The base insert skips this
            // class's validation and does not write back to the array.
            for (int i = 0; i < activeManager.Length; i++)
            {
                PDFCosName? name = activeManager[i] as PDFCosName;
                if (name != null)
                {
                    base.InsertItem(i, name.Value);
                }
                else
                {
                    base.InsertItem(i, null);
                }
            }
        }

        internal PDFAttributeClassCollection(PDFCosName activeManager)
        {
            this.parentSyncObject = activeManager;

            base.InsertItem(0, activeManager.Value);
        }

        /// <summary>
        /// Returns whichever object backs the collection now, either the lone name or the array.
        /// </summary>
        internal PDFCosObject AddAddin
        {
            get
            {
                if (activeManager == null)
                {
                    return parentSyncObject!;
                }
                return activeManager;
            }
        }

        protected override void InsertItem(int index, string? newItem)
        {
            if (string.IsNullOrEmpty(newItem))
            {
                throw new ArgumentNullException("Attribute class name cannot be null or empty.");
            }

            // For example, with the collection holding "Heading", Add("Note") turns it into the
            // array [/Heading] first, giving the list ["Heading","Note"] and the array
            // [/Heading,/Note].
            if (activeManager == null && parentSyncObject != null)
            {
                activeManager = new PDFCosArray();
                activeManager.Add(parentSyncObject);
                parentSyncObject = null;
            }

            newItem = newItem.Trim();
            base.InsertItem(index, newItem);

            if (!newItem.StartsWith("/"))
            {
                newItem = "/" + newItem;
            }

            newItem = DirectoryLoader.ResolveDisk(newItem, true);
            activeManager!.Insert(index, new PDFCosName(newItem));
        }

        protected override void SetItem(int index, string? newItem)
        {
            if (string.IsNullOrEmpty(newItem))
            {
                throw new ArgumentNullException("Attribute class name cannot be null or empty.");
            }

            newItem = newItem.Trim();
            base.SetItem(index, newItem);

            if (!newItem.StartsWith("/"))
            {
                newItem = "/" + newItem;
            }

            newItem = DirectoryLoader.ResolveDisk(newItem, true);
            // Indexes into the array, so a single-name collection is first promoted to one, as on
            // any insert.
            PromoteToArray();
            activeManager![index] = new PDFCosName(newItem);
        }

        protected override void RemoveItem(int index)
        {
            // Promotes first so the index refers to the array; removing the last name leaves an
            // empty array rather than null.
            PromoteToArray();
            base.RemoveItem(index);
            activeManager!.RemoveAt(index);
        }

        protected override void ClearItems()
        {
            PromoteToArray();
            base.ClearItems();
            activeManager!.Clear();
        }

        private void PromoteToArray()
        {
            if (activeManager == null && parentSyncObject != null)
            {
                activeManager = new PDFCosArray();
                activeManager.Add(parentSyncObject);
                parentSyncObject = null;
            }
        }
    }
}
