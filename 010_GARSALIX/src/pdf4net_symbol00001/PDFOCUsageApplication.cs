/*
 * Writes a dictionary with optional /Event, /OCGs and /Category entries as a numbered PDF object,
 * either through pdf4net_symbol00003 with its matching xref pass pdf4net_symbol00004, or through
 * SaveObject, which also records the object's byte length. Each entry of the OCGs list is cast to
 * pdf4net_symbol00009.pdf4net_symbol00002, and every pass (ID assignment, first-page assignment,
 * writing, xref and saving) visits those entries before this object's own base call. Because of
 * that order, referenced entries are numbered and written before the dictionary that points at
 * them.
 */
using System.IO;
using System.Text;

namespace pdf4net_symbol00001
{
    internal class PDFOCUsageApplication : GARSALIX.Components.PDF4NET.PDFFile.PDFImportedObject
    {
        /// <summary>
        /// An empty string means no /Event entry is written; any other value is emitted verbatim,
        /// so it must already be valid PDF name syntax with its leading slash.
        /// </summary>
        private string eventType = "";
        private System.Collections.ArrayList ocgs = null;
        private System.Collections.ArrayList categories = null;

        public PDFOCUsageApplication()
        {
        }

        public string Event
        {
            get { return this.eventType; }
            set { this.eventType = value; }
        }

        public System.Collections.ArrayList OCGs
        {
            get { return this.ocgs; }
            set { this.ocgs = value; }
        }

        public System.Collections.ArrayList Category
        {
            get { return this.categories; }
            set { this.categories = value; }
        }

        internal override void pdf4net_symbol00003(Stream stream, ref int number)
        {
            // Returns early if this object was already written to this same stream, so it is not
            // emitted twice in one output.
            if (this.isObjectSaved && this.lastSaveObjectStream == stream)
                return;
            if (this.ocgs != null)
            {
                for (int binding = 0; binding < this.ocgs.Count; ++binding)
                {
                    pdf4net_symbol00009.pdf4net_symbol00002 name = this.ocgs[binding] as pdf4net_symbol00009.pdf4net_symbol00002;
                    // The entry gets this object's document only while it writes itself, and the
                    // document is cleared again right after.
                    name.pdf4net_symbol00006(this.document);
                    name.pdf4net_symbol00003(stream, ref number);
                    name.pdf4net_symbol00006((GARSALIX.Components.PDF4NET.PDFDocument)null);
                }
            }
            base.pdf4net_symbol00003(stream, ref number);
            StringBuilder stringBuilder = new StringBuilder();
            // The object number comes from objectID, and the generation is always 0.
            stringBuilder.AppendFormat("{0} 0 obj\n<<\n", (object)this.objectID);
            if (this.eventType != "")
                stringBuilder.AppendFormat("/Event {0}\n", (object)this.eventType);
            if (this.ocgs != null && this.ocgs.Count > 0)
            {
                stringBuilder.Append("/OCGs [");
                for (int binding = 0; binding < this.ocgs.Count; ++binding)
                {
                    pdf4net_symbol00009.pdf4net_symbol00002 name = this.ocgs[binding] as pdf4net_symbol00009.pdf4net_symbol00002;
                    // Each entry becomes an indirect reference, so entries numbered 12 and 15 give
                    // "/OCGs [12 0 R 15 0 R ]".
                    stringBuilder.AppendFormat("{0} 0 R ", (object)name.pdf4net_symbol00001());
                }
                stringBuilder.Append("]\n");
            }
            if (this.categories != null && this.categories.Count > 0)
            {
                stringBuilder.Append("/Category [");
                for (int binding = 0; binding < this.categories.Count; ++binding)
                {
                    string name = this.categories[binding] as string;
                    // Categories are written verbatim and separated by spaces, so each string must
                    // already be a valid PDF token.
                    stringBuilder.AppendFormat("{0} ", (object)name);
                }
                stringBuilder.Append("]\n");
            }
            stringBuilder.Append(">>\nendobj\n");
            this.writeStringToStream(stream, stringBuilder.ToString());
        }

        internal override void pdf4net_symbol00004(Stream stream)
        {
            // Skipped when the xref data for this object has already gone to this same stream.
            if (this.isXrefSaved && this.lastSaveXrefStream == stream)
                return;
            if (this.ocgs != null)
            {
                for (int binding = 0; binding < this.ocgs.Count; ++binding)
                {
                    pdf4net_symbol00009.pdf4net_symbol00002 name = this.ocgs[binding] as pdf4net_symbol00009.pdf4net_symbol00002;
                    name.pdf4net_symbol00004(stream);
                }
            }
            base.pdf4net_symbol00004(stream);
        }

        protected internal override void AssignObjectToFirstPage(int firstPageID)
        {
            base.AssignObjectToFirstPage(firstPageID);
            if (this.ocgs == null)
                return;
            for (int binding = 0; binding < this.ocgs.Count; ++binding)
            {
                pdf4net_symbol00009.pdf4net_symbol00002 name = this.ocgs[binding] as pdf4net_symbol00009.pdf4net_symbol00002;
                // The same first-page ID is pushed down to every referenced entry, so they stay
                // grouped with this object.
                name.AssignObjectToFirstPage(firstPageID);
            }
        }

        protected internal override void AssignObjectID(int saveSessionID, ref long pdfObjectID, int assignMode)
        {
            if (this.ocgs != null)
            {
                for (int i = 0; i < this.ocgs.Count; ++i)
                {
                    pdf4net_symbol00009.pdf4net_symbol00002 name = this.ocgs[i] as pdf4net_symbol00009.pdf4net_symbol00002;
                    // Entries take the shared counter before the base call, which fixes their
                    // place in the numbering ahead of this object.
                    name.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
                }
            }
            base.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
        }

        protected internal override void SaveObject(GARSALIX.Components.PDF4NET.PDFDocument doc, Stream pdfStream)
        {
            // The save-session value from the document decides whether this object is already done
            // in the current save.
            if (this.IsSaved(doc.pdf4net_symbol00001()))
                return;
            int binding;
            if (this.ocgs != null)
            {
                for (binding = 0; binding < this.ocgs.Count; ++binding)
                {
                    pdf4net_symbol00009.pdf4net_symbol00002 name = this.ocgs[binding] as pdf4net_symbol00009.pdf4net_symbol00002;
                    name.SaveObject(doc, pdfStream);
                }
            }
            base.SaveObject(doc, pdfStream);
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendFormat("{0} 0 obj\n<<\n", (object)this.objectID);
            if (this.eventType != "")
                stringBuilder.AppendFormat("/Event {0}\n", (object)this.eventType);
            if (this.ocgs != null && this.ocgs.Count > 0)
            {
                stringBuilder.Append("/OCGs [");
                for (binding = 0; binding < this.ocgs.Count; ++binding)
                {
                    pdf4net_symbol00009.pdf4net_symbol00002 name = this.ocgs[binding] as pdf4net_symbol00009.pdf4net_symbol00002;
                    stringBuilder.AppendFormat("{0} 0 R ", (object)name.pdf4net_symbol00001());
                }
                stringBuilder.Append("]\n");
            }
            if (this.categories != null && this.categories.Count > 0)
            {
                stringBuilder.Append("/Category [");
                for (binding = 0; binding < this.categories.Count; ++binding)
                {
                    string str = this.categories[binding] as string;
                    stringBuilder.AppendFormat("{0} ", (object)str);
                }
                stringBuilder.Append("]\n");
            }
            stringBuilder.Append(">>\nendobj\n");
            // The difference between the positions before and after writing is the object's byte
            // length. For example, 1000 and 1087 record 87 bytes for objectID.
            long position = pdfStream.Position;
            this.WriteObjectToStream(pdfStream, stringBuilder);
            long num = pdfStream.Position;
            doc.pdf4net_symbol00001(this.objectID, num - position);
        }
    }
}
