using System.Text;
using System.Drawing.Drawing2D;
using System.IO;
using GARSALIX.Components.PDF4NET;

namespace GARSALIX.Components.PDF4NET.PDFFile
{
    /// <summary>
    /// This class represents a movie dictionary in the PDF file.
    /// </summary>
    internal class PDFMovieDictionary : GARSALIX.Components.PDF4NET.PDFFile.PDFImportedObject
    {
        string fileName = "";
        string aspect = "";
        int rotate = -1;

        public PDFMovieDictionary()
            : base()
        {

        }

        public string FileName
        {
            get
            {
                return this.fileName;
            }
            set
            {
                this.fileName = value;
            }
        }

        public string Aspect
        {
            get
            {
                return this.aspect;
            }
            set
            {
                this.aspect = value;
            }
        }

        public int Rotate
        {
            get
            {
                return this.rotate;
            }
            set
            {
                this.rotate = value;
            }
        }

        /// <summary>
        /// Saves the object to the file in cached mode.
        /// </summary>
        /// <param name="stream">specifies the file stream</param>
        internal override void pdf4net_symbol00003(Stream stream, ref int position)
        {
            if (this.isObjectSaved && lastSaveObjectStream == stream)
                return;

            base.pdf4net_symbol00003(stream, ref position);

            System.Text.StringBuilder objStr = new System.Text.StringBuilder();
            objStr.AppendFormat("{0} 0 obj\n<<\n", this.objectID);
            if (this.fileName != "")
            {
                string enc = global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(this.document.SecurityManager, (int)this.objectID, 0, System.Text.Encoding.ASCII.GetBytes(this.fileName));
                objStr.AppendFormat("/F {0}\n", enc);
            }
            if (this.aspect != "")
                objStr.AppendFormat("/Aspect {0}\n", this.aspect);
            if (this.rotate != -1)
                objStr.AppendFormat("/Rotate {0}\n", this.rotate);

            objStr.Append(">>\nendobj\n");

            writeStringToStream(stream, objStr.ToString());
        }

        protected internal override void SaveObject(PDFDocument doc, Stream pdfStream)
        {
            if (IsSaved(doc.pdf4net_symbol00001()))
                return;

            base.SaveObject(doc, pdfStream);

            System.Text.StringBuilder objStr = new System.Text.StringBuilder();
            objStr.AppendFormat("{0} 0 obj\n<<\n", this.objectID);
            string enc;
            if (this.fileName != "")
            {
                enc = global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(doc.SecurityManager, (int)this.objectID, 0, System.Text.Encoding.ASCII.GetBytes(this.fileName));
                objStr.AppendFormat("/F {0}\n", enc);
            }
            if (this.aspect != "")
                objStr.AppendFormat("/Aspect {0}\n", this.aspect);
            if (this.rotate != -1)
                objStr.AppendFormat("/Rotate {0}\n", this.rotate);

            objStr.Append(">>\nendobj\n");

            long prevPosition = pdfStream.Position;

            WriteObjectToStream(pdfStream, objStr);
            long currentPosition = pdfStream.Position;

            doc.pdf4net_symbol00001(this.objectID, currentPosition - prevPosition);
        }
    }
}
