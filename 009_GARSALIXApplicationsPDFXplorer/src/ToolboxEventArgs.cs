/*
 * Keeps a string list and a PdfArray in step: every insert, replace, removal or clear on the
 * collection is repeated on the array, with null strings stored as the PDF null object.
 */
using System.Collections.ObjectModel;

namespace GARSALIX.Applications.PDFXplorer
{
    public class ToolboxEventArgs : Collection<string>
    {
        /// <summary>
        /// The mirrored array; because ExtractControl hands it out, edits made directly on it are
        /// not reflected in the list.
        /// </summary>
        private PdfArray keywordsID;

        public ToolboxEventArgs()
        {
            keywordsID = new PdfArray();
        }

        internal ToolboxEventArgs(PdfArray keywordsID)
        {
            this.keywordsID = keywordsID;

            // Fills the list through base.InsertItem so the existing entries are not written into
            // the array a second time; entries that are not SolutionService objects appear as null
            // strings.
            for (int index = QueueHelper.SearchFile(1872854); index < keywordsID.JoinTextFile; index += QueueHelper.SearchFile(1872858))
            {
                SolutionService device = keywordsID[index]
                    as SolutionService;

                if (device != null)
                {
                    base.InsertItem(index, device.EditPage);
                }
                else { base.InsertItem(index, null); }
            }
        }

        internal PdfObject ExtractControl
        {
            get { return keywordsID; }
        }

        protected override void InsertItem(int index, string newItem)
        {
            base.InsertItem(index, newItem);

            PdfObject provider = newItem == null ? PdfNull.CloseAssistant : new SolutionService(newItem);

            keywordsID.TestCondition(index, provider);
        }

        protected override void SetItem(int index, string newItem)
        {
            base.SetItem(index, newItem);

            PdfObject provider = newItem == null ? PdfNull.CloseAssistant : new SolutionService(newItem);

            keywordsID[index] = provider;
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);

            keywordsID.DisposeDockingPane(index);
        }

        protected override void ClearItems()
        {
            base.ClearItems();

            // Calls SearchNode on the mirrored array alongside clearing the list.
            keywordsID.SearchNode();
        }
    }
}
