/*
 * Writes an imported object as an empty dictionary with no stream, in the form "N 0 obj << >>
 * endobj", along two mirrored paths. One path writes to a raw stream and is skipped when this
 * object was last saved to that same stream. The other goes through the document writer and
 * reports the object's byte count to the document.
 */
using System.IO;
using System.Text;

using GARSALIX.Components.PDF4NET.PDFFile;
using GARSALIX.Components.PDF4NET;

using pdf4net_symbol00003;

namespace pdf4net_symbol00009
{
    internal class pdf4net_symbol000041 : PDFImportedObject
    {
        string content = "";

        public pdf4net_symbol000041()
        {
        }

        public string Content
        {
            get { return this.content; }
            set { this.content = value; }
        }

        internal override void pdf4net_symbol00003(Stream stream, ref int number)
        {
            if (base.isObjectSaved && base.lastSaveObjectStream == stream)
            {
                return;
            }
            base.pdf4net_symbol00003(stream, ref number);

            StringBuilder header = new StringBuilder();
            header.AppendFormat("{0} 0 obj\n<< >>\nendobj\n", (object)base.objectID);
            base.writeStringToStream(stream, header.ToString());
        }

        protected internal override void SaveObject(PDFDocument doc, Stream pdfStream)
        {
            // Skips the object when IsSaved reports it as already written for the value the
            // document supplies, so it is emitted once.
            if (base.IsSaved(doc.pdf4net_symbol00001()))
            {
                return;
            }
            base.SaveObject(doc, pdfStream);

            StringBuilder header = new StringBuilder();
            header.AppendFormat("{0} 0 obj\n<< >>\nendobj\n", (object)base.objectID);

            // The span covers exactly what WriteObjectToStream adds for this object, and that
            // difference is the size recorded against objectID.
            long start = pdfStream.Position;
            base.WriteObjectToStream(pdfStream, header);
            long end = pdfStream.Position;
            doc.pdf4net_symbol00001(base.objectID, end - start);
        }
    }
}
