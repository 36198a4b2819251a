using System;
using System.Drawing.Drawing2D;
using System.IO;
using System.Collections;
using GARSALIX.Components.PDF4NET;

namespace GARSALIX.Components.PDF4NET.PDFFile
{
    /// <summary>
    /// This class represents an optional content membership dictionary (OCMD) in the PDF file.
    /// </summary>
    internal class PDFOptionalContentMembership : GARSALIX.Components.PDF4NET.PDFFile.PDFImportedObject
    {
        string visibilityPolicy = "";
        ArrayList optionalContentGroups = null;

        public PDFOptionalContentMembership()
            : base()
        {
        }

        public string VisibilityPolicy
        {
            get
            {
                return this.visibilityPolicy;
            }
            set
            {
                this.visibilityPolicy = value;
            }
        }

        public ArrayList OptionalContentGroups
        {
            get
            {
                return this.optionalContentGroups;
            }
            set
            {
                this.optionalContentGroups = value;
            }
        }

        internal override void pdf4net_symbol00003(Stream stream, ref  int position)
        {
            if (this.isObjectSaved && lastSaveObjectStream == stream)
                return;

            int i;
            global::pdf4net_symbol00009.pdf4net_symbol00002 optionalContentGroup;
            if (this.optionalContentGroups != null)
            {
                for (i = 0; i < this.optionalContentGroups.Count; i++)
                {
                    optionalContentGroup = this.optionalContentGroups[i] as global::pdf4net_symbol00009.pdf4net_symbol00002;
                    optionalContentGroup.pdf4net_symbol00006(document);
                    optionalContentGroup.pdf4net_symbol00003(stream, ref position);
                    ((GARSALIX.Components.PDF4NET.PDFFile.PDFImportedObject)optionalContentGroup).pdf4net_symbol00006((PDFDocument)null);
                }
            }
            base.pdf4net_symbol00003(stream, ref position);

            System.Text.StringBuilder objStr = new System.Text.StringBuilder();

            objStr.AppendFormat("{0} 0 obj\n<<\n/Type /OCMD\n", this.objectID);

            if (this.visibilityPolicy != "")
                objStr.AppendFormat("/P {0}\n", this.visibilityPolicy);

            if ((this.optionalContentGroups != null) && (this.optionalContentGroups.Count > 0))
            {
                objStr.Append("/OCGs [");
                for (int j = 0; j < this.optionalContentGroups.Count; j++)
                {
                    global::pdf4net_symbol00009.pdf4net_symbol00002 group = this.optionalContentGroups[j] as global::pdf4net_symbol00009.pdf4net_symbol00002;
                    objStr.AppendFormat("{0} 0 R ", ((PDFBaseObject)group).pdf4net_symbol00001());

                }
                objStr.Append("]\n");
            }
            objStr.Append(">>\nendobj\n");

            writeStringToStream(stream, objStr.ToString());
        }

        internal override void pdf4net_symbol00004(Stream stream)
        {
            if (this.isXrefSaved && lastSaveXrefStream == stream)
                return;

            if (this.optionalContentGroups != null)
            {
                for (int j = 0; j < this.optionalContentGroups.Count; j++)
                {
                    global::pdf4net_symbol00009.pdf4net_symbol00002 optionalContentGroup = this.optionalContentGroups[j] as global::pdf4net_symbol00009.pdf4net_symbol00002;
                    optionalContentGroup.pdf4net_symbol00004(stream);
                }
            }

            base.pdf4net_symbol00004(stream);
        }

        protected internal override void AssignObjectToFirstPage(int firstPageID)
        {
            base.AssignObjectToFirstPage(firstPageID);

            if (this.optionalContentGroups != null)
            {
                for (int j = 0; j < this.optionalContentGroups.Count; j++)
                {
                    global::pdf4net_symbol00009.pdf4net_symbol00002 group = this.optionalContentGroups[j] as global::pdf4net_symbol00009.pdf4net_symbol00002;
                    group.AssignObjectToFirstPage(firstPageID);
                }
            }
        }

        protected internal override void AssignObjectID(int saveSessionID, ref long pdfObjectID, int assignMode)
        {
            if (this.optionalContentGroups != null)
            {
                for (int j = 0; j < this.optionalContentGroups.Count; j++)
                {
                    global::pdf4net_symbol00009.pdf4net_symbol00002 group = this.optionalContentGroups[j] as global::pdf4net_symbol00009.pdf4net_symbol00002;
                    group.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
                }
            }

            base.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
        }

        protected internal override void SaveObject(PDFDocument doc, Stream pdfStream)
        {
            if (IsSaved(doc.pdf4net_symbol00001()))
                return;

            int i;
            global::pdf4net_symbol00009.pdf4net_symbol00002 optionalContentGroup;
            if (this.optionalContentGroups != null)
            {
                for (i = 0; i < this.optionalContentGroups.Count; i++)
                {
                    optionalContentGroup = this.optionalContentGroups[i] as global::pdf4net_symbol00009.pdf4net_symbol00002;
                    optionalContentGroup.SaveObject(doc, pdfStream);
                }
            }

            base.SaveObject(doc, pdfStream);

            System.Text.StringBuilder objStr = new System.Text.StringBuilder();

            objStr.AppendFormat("{0} 0 obj\n<<\n/Type /OCMD\n", this.objectID);

            if (this.visibilityPolicy != "")
                objStr.AppendFormat("/P {0}\n", this.visibilityPolicy);

            if ((this.optionalContentGroups != null) && (this.optionalContentGroups.Count > 0))
            {
                objStr.Append("/OCGs [");
                for (int j = 0; j < this.optionalContentGroups.Count; j++)
                {
                    global::pdf4net_symbol00009.pdf4net_symbol00002 group = this.optionalContentGroups[j] as global::pdf4net_symbol00009.pdf4net_symbol00002;
                    objStr.AppendFormat("{0} 0 R ", ((PDFBaseObject)group).pdf4net_symbol00001());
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
