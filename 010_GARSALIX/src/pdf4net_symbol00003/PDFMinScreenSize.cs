/*
 * Serializes a PDF dictionary of type /MinScreenSize as an indirect object, with an optional /V
 * string entry and an optional /M integer entry. Two save paths build the same text: one writes to
 * a raw stream, the other writes through a document and reports the written length back to it.
 */
using System;
using System.Text;
using GARSALIX.Components.PDF4NET.PDFFile;
using GARSALIX.Components.PDF4NET;
using System.IO;


namespace pdf4net_symbol00003
{
    internal   class PDFMinScreenSize : PDFImportedObject
    {

        /// <summary>
        /// An empty string means /V is left out.
        /// </summary>
        private string screenSizeValue = "";
        public string Val { get { return screenSizeValue; }  set { screenSizeValue = value; } }

        /// <summary>
        /// -1 means /M is left out; any other value, including 0, is written.
        /// </summary>
        private int maxValue =  -1;
        public int Max { get { return maxValue; }  set { maxValue = value; } }


        public PDFMinScreenSize()
            : base()
        {

        }





        internal override void pdf4net_symbol00003(Stream stream, ref int objectIndex)
        {
            // Only a repeat save to the same stream is skipped; a different stream gets the object
            // again.
            if (isObjectSaved && lastSaveObjectStream == stream)
            {
                return;
            }

            base.pdf4net_symbol00003(stream,ref objectIndex);

            StringBuilder sb = new StringBuilder();

            // Write the object ID
            sb.AppendFormat("{0} 0 obj\n<<\n/Type /MinScreenSize\n", objectID);
            if (screenSizeValue != "")
            {
                // The value is inserted as-is, with no escaping or delimiters added.
                sb.AppendFormat("/V {0}\n",screenSizeValue);
            }

            if (maxValue != -1)
            {
                sb.AppendFormat("/M {0}\n", maxValue);

            }


            sb.Append(">>\nendobj\n");

            writeStringToStream(stream, sb.ToString());

        }

        protected internal override void SaveObject(PDFDocument doc, System.IO.Stream pdfStream)
        {
            if (IsSaved(doc.pdf4net_symbol00001()))
            {
                return;
            }

            base.SaveObject(doc, pdfStream);

            StringBuilder sb = new StringBuilder();

            // Write the object ID
            sb.AppendFormat("{0} 0 obj\n<<\n/Type /MinScreenSize\n", objectID);
            if (screenSizeValue != "")
            {
                sb.AppendFormat("/V {0}\n", screenSizeValue);
            }

            if (maxValue != -1)
            {
                sb.AppendFormat("/M {0}\n", maxValue);

            }


            sb.Append(">>\nendobj\n");

            // The change in stream position gives the object's byte count; for example, start 100
            // and end 160 records 60.
            long start = pdfStream.Position;
            WriteObjectToStream(pdfStream, sb);
            long end = pdfStream.Position;
            doc.pdf4net_symbol00001(objectID, (end - start));


        }
    }
}
