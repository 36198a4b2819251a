/*
 * Builds a PDF rendition action dictionary (/S /Rendition) that refers to an annotation and, when
 * one is present, to a rendition object. Every pass over the object tree also visits the
 * rendition: numbering, writing, the second write pass, first-page assignment, object ID
 * assignment and saving. All of these handle the rendition before the action itself except
 * AssignObjectToFirstPage, which calls base first. That order lets the rendition's number be
 * settled before /R refers to it.
 */
using System;
using System.Text;
using System.IO;
using GARSALIX.Components.PDF4NET.Actions;
using GARSALIX.Components.PDF4NET.Annotations;
using GARSALIX.Components.PDF4NET;

namespace GARSALIX.Components.PDF4NET.Internal
{
    class PDFRenditionAction: PDFAction
    {
        /// <summary>
        /// The constructor creates this non-null. Setting it to null makes the numbering and
        /// writing passes skip it and leaves /R out of the dictionary.
        /// </summary>
        protected pdf4net_symbol000031.ag rendition = null;
        /// <summary>
        /// Written as the /OP integer with no range check; the default 0 produces "/OP 0".
        /// </summary>
        protected int operation = 0;

        public PDFRenditionAction()
            : base()
        {
            rendition = new pdf4net_symbol000031.ag();
        }

        public pdf4net_symbol000031.ag Rendition
        {
            get
            {
                return rendition;
            }
            set
            {
                rendition = value;
            }
        }

        public int Operation
        {
            get
            {
                return operation;
            }
            set
            {
                operation = value;
            }
        }

        internal override void pdf4net_symbol00002(ref int objectNumber)
        {
            if (rendition != null)
            {
                rendition.pdf4net_symbol00002(ref objectNumber);
            }
            base.pdf4net_symbol00002(ref objectNumber);
        }

        internal override void pdf4net_symbol00003(Stream stream, ref int objectNumber)
        {
            if (rendition != null)
            {
                // The rendition is handed the action's document before it writes itself.
                rendition.pdf4net_symbol00001(document);
                rendition.pdf4net_symbol00003(stream, ref objectNumber);
            }
            base.pdf4net_symbol00003(stream, ref objectNumber);

            StringBuilder pdfObjectDef = new StringBuilder();
            // /AN takes its number from annotationID here, while the SaveObject path reads it from
            // annotation.pdf4net_symbol00001().
            pdfObjectDef.AppendFormat("{0} 0 obj\n<<\n/Type /Action\n/S /Rendition\n/OP {1}\n/AN {2} 0 R\n",
                objectID, operation, annotationID);

            if (rendition != null)
            {
                pdfObjectDef.AppendFormat("/R {0} 0 R\n",
                    rendition.pdf4net_symbol00001());
            }

            pdfObjectDef.Append(">>\nendobj\n");

            writeStringToStream(stream, pdfObjectDef.ToString());
        }

        internal override void pdf4net_symbol00004(Stream stream)
        {
            if (rendition != null)
            {
                rendition.pdf4net_symbol00004(stream);
            }
            base.pdf4net_symbol00004(stream);
        }

        protected internal override void AssignObjectToFirstPage(int firstPageID)
        {
            base.AssignObjectToFirstPage(firstPageID);

            if (rendition != null)
            {
                rendition.AssignObjectToFirstPage(firstPageID);
            }
        }

        protected internal override void SaveObject(PDFDocument doc, Stream pdfStream)
        {
            // Returns early when this action is already saved in the current session, so neither
            // the rendition nor the action is written again.
            if (IsSaved(doc.pdf4net_symbol00001()))
                return;

            //save rendition object 
            rendition.SaveObject(doc, pdfStream);

            base.SaveObject(doc, pdfStream);

            StringBuilder pdfObjectDef = new StringBuilder();
            pdfObjectDef.AppendFormat("{0} 0 obj\n<<\n/Type /Action\n/S /Rendition\n/OP {1}\n/AN {2} 0 R\n",
                objectID, operation, annotation.pdf4net_symbol00001());

            if (rendition != null)
            {
                pdfObjectDef.AppendFormat("/R {0} 0 R\n",
                    rendition.pdf4net_symbol00001());
            }

            // Only this path appends GetNextKey() before it closes the dictionary.
            pdfObjectDef.Append(GetNextKey());
            pdfObjectDef.Append(">>\nendobj\n");

            long startPos = pdfStream.Position;
            WriteObjectToStream(pdfStream, pdfObjectDef);
            long endPos = pdfStream.Position;

            // The byte length between the two positions is reported with objectID; for example,
            // 950 to 1040 gives 90.
            doc.pdf4net_symbol00001(objectID, (endPos - startPos));
        }

        protected internal override void AssignObjectID(int saveSessionID, ref long pdfObjectID, int assignMode)
        {
            // The rendition draws on the shared pdfObjectID counter before the action does, so its
            // ID is fixed first.
            rendition.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);

            base.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
        }

    }
}
