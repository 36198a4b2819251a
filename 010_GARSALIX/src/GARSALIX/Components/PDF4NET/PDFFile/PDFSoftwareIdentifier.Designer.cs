using System;
using System.Text;
using System.Drawing.Drawing2D;
using System.IO;
using GARSALIX.Components.PDF4NET;

namespace GARSALIX.Components.PDF4NET.PDFFile
{
    /// <summary>
    /// This class represents a Software Identifier item in the PDF file.
    /// </summary>
    internal class PDFSoftwareIdentifier : GARSALIX.Components.PDF4NET.PDFFile.PDFImportedObject
    {
        string softwareUri = "";
        string lowVersion = "";
        string lowVersionInclusive = "";
        string highVersion = "";
        string highVersionInclusive = "";
        System.Collections.ArrayList operatingSystems = null;

        public PDFSoftwareIdentifier()
            : base()
        {

        }

        public string SoftwareUri
        {
            get
            {
                return this.softwareUri;
            }
            set
            {
                this.softwareUri = value;
            }
        }

        public string LowVersion
        {
            get
            {
                return this.lowVersion;
            }
            set
            {
                this.lowVersion = value;
            }
        }

        public string LowVersionInclusive
        {
            get
            {
                return this.lowVersionInclusive;
            }
            set
            {
                this.lowVersionInclusive = value;
            }
        }

        public string HighVersion
        {
            get
            {
                return this.highVersion;
            }
            set
            {
                this.highVersion = value;
            }
        }

        public string HighVersionInclusive
        {
            get
            {
                return this.highVersionInclusive;
            }
            set
            {
                this.highVersionInclusive = value;
            }
        }

        public System.Collections.ArrayList OperatingSystems
        {
            get
            {
                return this.operatingSystems;
            }
            set
            {
                this.operatingSystems = value;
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
            string enc = "";

            objStr.AppendFormat("{0} 0 obj\n<<\n/Type /SoftwareIdentifier\n", this.objectID);

            if (this.softwareUri != "")
            {
                enc = global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(this.document.SecurityManager, (int)this.objectID, 0, System.Text.Encoding.ASCII.GetBytes(this.softwareUri));
                objStr.AppendFormat("/U {0}\n", enc);
            }
            if (this.lowVersion != "")
                objStr.AppendFormat("/L {0}\n", this.lowVersion);
            if (this.lowVersionInclusive != "")
                objStr.AppendFormat("/LI {0}\n", this.lowVersionInclusive);
            if (this.highVersion != "")
                objStr.AppendFormat("/H {0}\n", this.highVersion);
            if (this.highVersionInclusive != "")
                objStr.AppendFormat("/HI {0}\n", this.highVersionInclusive);
            if ((this.operatingSystems != null) && (this.operatingSystems.Count > 0))
            {
                objStr.Append("/OS [");
                for (int j = 0; j < this.operatingSystems.Count; j++)
                {
                    enc = global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(document.SecurityManager, (int)objectID, 0, global::pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00001((string)this.operatingSystems[j]));
                    objStr.AppendFormat("{0} ", enc);
                }
                objStr.Append("]\n");
            }
            objStr.Append(">>\nendobj\n");

            writeStringToStream(stream, objStr.ToString());
        }

        protected internal override void SaveObject(PDFDocument doc, Stream pdfStream)
        {
            if (IsSaved(doc.pdf4net_symbol00001()))
                return;

            base.SaveObject(doc, pdfStream);

            System.Text.StringBuilder objStr = new System.Text.StringBuilder();
            string enc = "";

            objStr.AppendFormat("{0} 0 obj\n<<\n/Type /SoftwareIdentifier\n", this.objectID);
            if (this.softwareUri != "")
            {
                enc = global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(doc.SecurityManager, (int)this.objectID, 0, System.Text.Encoding.ASCII.GetBytes(this.softwareUri));
                objStr.AppendFormat("/U {0}\n", enc);
            }
            if (this.lowVersion != "")
                objStr.AppendFormat("/L {0}\n", this.lowVersion);
            if (this.lowVersionInclusive != "")
                objStr.AppendFormat("/LI {0}\n", this.lowVersionInclusive);
            if (this.highVersion != "")
                objStr.AppendFormat("/H {0}\n", this.highVersion);
            if (this.highVersionInclusive != "")
                objStr.AppendFormat("/HI {0}\n", this.highVersionInclusive);
            if ((this.operatingSystems != null) && (this.operatingSystems.Count > 0))
            {
                objStr.Append("/OS [");
                for (int j = 0; j < this.operatingSystems.Count; j++)
                {
                    enc = global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(doc.SecurityManager, (int)objectID, 0, global::pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00001((string)this.operatingSystems[j]));
                    objStr.AppendFormat("{0} ", enc);
                }
                objStr.Append("]\n");
            }
            objStr.Append(">>\nendobj\n");

            long prevPosition = pdfStream.Position;

            WriteObjectToStream(pdfStream, objStr);
            long currentPosition = pdfStream.Position;

            doc.pdf4net_symbol00001(this.objectID, currentPosition - prevPosition);

        }
    }
}
