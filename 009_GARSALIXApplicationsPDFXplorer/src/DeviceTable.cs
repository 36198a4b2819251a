/*
 * Keeps a list of assistant wrappers in step with a PdfArray stored under AspectSettings.rootName
 * in the owner's GenerateView dictionary. Each insert, replace or remove is repeated at the same
 * index in that array, so list and array positions stay aligned. Added items get ViewToolbox set
 * to the owner, and their BuildAssistant object gets a lockCollection entry pointing back at the
 * view.
 */
using System.Collections.ObjectModel;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Represents a strongly typed collection of <see cref="AssistantConverter"/> objects. 
    /// This class enables you to enumerate, add, edit, or remove assistants.
    /// </summary>
    public class DeviceTable : Collection<AssistantConverter>
    {
        /// <summary>
        /// The owner whose GenerateView holds the mirrored array.
        /// </summary>
        private FileLayout keywordsID;

        internal DeviceTable(FileLayout keywordsID) { this.keywordsID = keywordsID; }

        protected override void InsertItem(int index, AssistantConverter newItem)
        {
            // An item already in the list is ignored, so the array never gets a second entry for
            // it.
            if (IndexOf(newItem) == -1)
            {
                PdfArray assistantArray = keywordsID.GenerateView[AspectSettings.rootName] as PdfArray;

                if (assistantArray == null)
                {
                    assistantArray = new PdfArray();

                    keywordsID.GenerateView[AspectSettings.rootName] = assistantArray;
                }

                base.InsertItem(index, newItem);

                newItem.ViewToolbox = keywordsID;

                // The PDF object is inserted at the list index and linked back only when
                // ConnectAction returns -1; otherwise the array is left as is.
                if (assistantArray.ConnectAction(newItem.BuildAssistant) == -1)
                {
                    assistantArray.TestCondition(index, newItem.BuildAssistant);

                    newItem.BuildAssistant[AspectSettings.lockCollection] = keywordsID.GenerateView;
                }
            }
        }

        protected override void SetItem(int index, AssistantConverter newItem)
        {
            AssistantConverter oldItem = Items[index];

            oldItem.ViewToolbox = null;

            base.SetItem(index, newItem);

            newItem.ViewToolbox = keywordsID;

            PdfArray assistantArray = keywordsID.GenerateView[AspectSettings.rootName] as PdfArray;

            if (assistantArray == null)
            {
                assistantArray = new PdfArray();

                keywordsID.GenerateView[AspectSettings.rootName] = assistantArray;
            }

            // Overwriting the same index keeps the array aligned with the list.
            assistantArray[index] = newItem.BuildAssistant;

            newItem.BuildAssistant[AspectSettings.lockCollection] = keywordsID.GenerateView;
        }

        protected override void RemoveItem(int index)
        {
            AssistantConverter curItem = Items[index];

            curItem.ViewToolbox = null;

            base.RemoveItem(index);

            PdfArray assistantArray = keywordsID.GenerateView[AspectSettings.rootName] as PdfArray;

            assistantArray.DisposeDockingPane(index);
        }

        protected override void ClearItems()
        {
            for (int i = Count - 1; i >= 0; i--)
            {
                this[i].BuildAssistant[AspectSettings.lockCollection] = null;
            }

            // Dropping the entry removes the whole array at once rather than item by item.
            keywordsID.GenerateView[AspectSettings.rootName] = null;

            base.ClearItems();
        }


        #region Methods

        /// <summary>
        /// Moves the assistant up or down by the given number of positions.
        /// </summary>
        /// <param name="keywordsID">The <see cref="AssistantConverter"/> to move.</param>
        /// <param name="windowAvailable">The number of positions to move the assistant.</param>
        /// <returns>true if the assistant is correctly moved, false otherwise.</returns>
        public bool ExtractControl(AssistantConverter keywordsID, int windowAvailable)
        {
            int index = IndexOf(keywordsID);

            // Rejects a missing item, a zero offset and targets outside the list; with Count 4 and
            // index 1, offset 2 gives target 3 and proceeds, while offset 3 gives 4 and returns
            // false.
            if (index == -1 || windowAvailable == 0 || (index + windowAvailable < 0 && windowAvailable < 0) || (index + windowAvailable >= Count && windowAvailable >= 0))
                return false;

            // The base methods skip the overrides, so the item stays attached and the array is
            // moved by hand below.
            base.RemoveItem(index);
            base.InsertItem(index + windowAvailable, keywordsID);

            PdfArray assialstArray = this.keywordsID.GenerateView[AspectSettings.rootName] as PdfArray;
            // The entry is read before removal so it can be reinserted at the new index.
            PdfObject temp = assialstArray[index];

            assialstArray.DisposeDockingPane(index);

            assialstArray.TestCondition(index + windowAvailable, temp);

            return true;
        }

        #endregion
    }
}
