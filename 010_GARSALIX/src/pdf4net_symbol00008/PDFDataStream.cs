/*
 * Writes a stored byte array as a PDF stream object that has a header, the processed bytes and a
 * closing trailer. The Document or doc supplies the UseCompression setting and the
 * SecurityManager. The bytes go through pdf4net_symbol00004.pdf4net_symbol00001 before anything is
 * written, so that /Length can use the final size. SaveObject also skips objects that are already
 * saved and reports the number of bytes it wrote back to the document.
 */
using System.Text;
using System.IO;
using GARSALIX.Components.PDF4NET;
using pdf4net_symbol00003;

namespace pdf4net_symbol00008
{
    class PDFDataStream : PDFObject
    {
        /// <summary>
        /// Must be set before pdf4net_symbol00003 runs, because that method reads UseCompression
        /// from it without a null check.
        /// </summary>
        private PDFDocument document;
        private byte[] data;

        public PDFDataStream()
            : base()
        {

        }

        internal PDFDocument Document
        {
            get
            {
                return document;
            }
            set
            {
                document = value;
            }
        }

        public byte[] Data
        {
            get
            {
                return data;
            }
            set
            {
                data = value;
            }
        }

        internal override void pdf4net_symbol00003(Stream stream, ref int index)
        {
            base.pdf4net_symbol00003(stream, ref index);
            // Reassigning this local leaves the field pointing at the original array, so each
            // write starts from the same input.
            byte[] data = this.data;
            string streamEnd = "\nendstream\nendobj\n";
            StringBuilder header = new StringBuilder();
            if (document.UseCompression)
            {
                // The local copy is processed before the header is built, so /Length gives the size after
                // compression and security processing, not the raw size.
                data = pdf4net_symbol00004.pdf4net_symbol00001(data, document.SecurityManager, (int)objectID);
                header.AppendFormat("{0} 0 obj\n<<\n/Length {1}\n/Filter /FlateDecode\n>>\nstream\n", objectID, data.Length);
            }
            else
            {
                data = pdf4net_symbol00004.pdf4net_symbol00001(document.SecurityManager, (int)objectID, 0, data);
                header.AppendFormat("{0} 0 obj\n<<\n/Length {1}\n>>\nstream\n", objectID, data.Length);
            }
            writeStringToStream(stream, header.ToString());
            stream.Write(data, 0, data.Length);
            writeStringToStream(stream, streamEnd);
        }

        protected internal override void SaveObject(PDFDocument doc, Stream pdfStream)
        {
            // Returns early, so an object already recorded as saved is not written twice.
            if (IsSaved(doc.pdf4net_symbol00001()))
                return;
            base.SaveObject(doc, pdfStream);
            byte[] data = this.data;
            string streamEnd = "\nendstream\nendobj\n";
            System.Text.StringBuilder header = new System.Text.StringBuilder();
            if (doc.UseCompression)
            {
                data = pdf4net_symbol00004.pdf4net_symbol00001(data, doc.SecurityManager, (int)objectID);
                // Unlike pdf4net_symbol00003, this path writes /Filter as an array, not as a
                // single name.
                header.AppendFormat("{0} 0 obj\n<<\n/Length {1}\n/Filter [/FlateDecode]\n>>\nstream\n", objectID, data.Length);
            }
            else
            {
                data = pdf4net_symbol00004.pdf4net_symbol00001(doc.SecurityManager, (int)objectID, 0, data);
                header.AppendFormat("{0} 0 obj\n<<\n/Length {1}\n>>\nstream\n", objectID, data.Length);
            }
            // The recorded size covers the header, data and trailer. For example, a 40-byte
            // header, 100 data bytes and the 18-byte trailer give 158.
            long startPosition = pdfStream.Position;
            WriteObjectToStream(pdfStream, header);
            pdfStream.Write(data, 0, data.Length);
            WriteObjectToStream(pdfStream, streamEnd);
            long endPosition = pdfStream.Position;
            doc.pdf4net_symbol00001(objectID, (endPosition - startPosition));
        }
    }
}
