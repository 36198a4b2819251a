/*
 * Decodes a byte sequence into DialogInfo entries using a ProcessList built once from a
 * LineManager resource and shared through a lazily created single instance. AttachView repeatedly
 * asks the ProcessList for the next code and its byte length, maps the code to a character value,
 * and records both.
 */
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
    internal class ProjectContext : PartitionSettings
    {
        private ProcessList keywordsID;
        static ProjectContext windowAvailable;
        internal ProjectContext()
        { keywordsID = ProcessList.BatchBuildToolbar(LineManager.ExtractControl(362376)); }

        internal static ProjectContext SortEmulator
        {
            get
            {
                // Created on first access; later calls return the same instance and therefore the
                // same ProcessList.
                if (windowAvailable == null)
                { windowAvailable = new ProjectContext(); }
                return windowAvailable;
            }
        }

        internal override List<DialogInfo> AttachView(byte[] keywordsID)
        {
            List<DialogInfo> data = new List<DialogInfo>();
            
            DialogInfo output;
            int index = QueueHelper.SearchFile(1872862);

            while (index < keywordsID.Length)
            {
                int font, len;
                // The length returned through len is how far the cursor moves, so codes spanning
                // several bytes are consumed whole; the loop relies on that length being positive
                // to make progress.
                font = this.keywordsID.CheckBookmark(keywordsID, index, out len);
                int think = this.keywordsID.ResolvePane(font);

                output = new DialogInfo();
                output.BuildFile = font;
                output.LoadOutline = (think == QueueHelper.SearchFile(1872866))
                    ? "" : ((char)think).ToString();
                data.Add(output);

                index += len;
            }

            return data;
        }
    }
}
