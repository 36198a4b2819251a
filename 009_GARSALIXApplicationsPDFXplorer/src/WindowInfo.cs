/*
 * Keeps a Collection of IconDictionary objects in step with a PdfArray. The constructor wraps each
 * dictionary element, and each insert, replace, remove and clear is applied to both the list and
 * the array.
 */
using System;
using System.Collections.ObjectModel;

namespace GARSALIX.Applications.PDFXplorer
{
    #region Attribute Collection
    public class WindowInfo : Collection<IconDictionary>
    {
        private PdfArray keywordsID;

        /// <summary>
        /// Walks the array from a looked-up start index by a looked-up step. Elements that are not
        /// dictionaries are skipped, and each Add passes through InsertItem below.
        /// </summary>
        internal WindowInfo(PdfArray keywordsID)
        {
            this.keywordsID = keywordsID;
            for (int i = QueueHelper.SearchFile(2643822); i < keywordsID.JoinTextFile; i += QueueHelper.SearchFile(2643826))
            {
                PdfDictionary rc1 = keywordsID[i] as PdfDictionary;
                if (rc1 != null)
                {
                    IconDictionary item = new IconDictionary(rc1);
                    Add(item);
                }
            }
        }

        /// <summary>
        /// An item is added only when ConnectAction on the array returns the looked-up value;
        /// otherwise the call does nothing, and both the list and the array stay unchanged.
        /// </summary>
        protected override void InsertItem(int index, IconDictionary newItem)
        {
            if (keywordsID.ConnectAction(newItem.DeleteDomain) == QueueHelper.SearchFile(2643818))
            {
                base.InsertItem(index, newItem);
                keywordsID.TestCondition(index, newItem.DeleteDomain);
            }
        }

        protected override void SetItem(int index, IconDictionary newItem)
        {
            base.SetItem(index, newItem);
            keywordsID[index] = newItem.DeleteDomain;
        }

        protected override void RemoveItem(int index)
        {
            // The item is fetched before base.RemoveItem, because afterwards that index holds the
            // following item.
            IconDictionary oldItem = this[index];
            base.RemoveItem(index);
            keywordsID.ExitIcon(oldItem.DeleteDomain);
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            keywordsID.SearchNode();
        }
    }
    #endregion
}
