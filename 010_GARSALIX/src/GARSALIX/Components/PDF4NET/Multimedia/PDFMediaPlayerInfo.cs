/*
 * Builds a PDF dictionary of /Type /MediaPlayerInfo that points, by indirect reference, to up to
 * three optional child objects under the /PID, /MH and /BE keys. The object can be written by
 * pdf4net_symbol00003 or by SaveObject. Both handle every non-null child before emitting this
 * object's own text, so each reference names a child that has already been processed. The other
 * overrides pass the same call down to the children, in the fixed order PID, MH, BE, sharing the
 * session ID, object-ID counter or first-page ID.
 */
using System;
using System.Text;
using System.IO;
namespace GARSALIX.Components.PDF4NET.Multimedia
{
    internal class PDFMediaPlayerInfo : GARSALIX.Components.PDF4NET.PDFFile.PDFImportedObject
    {
        /// <summary>
        /// The three child fields start null. A null child is skipped in every pass, and its key is
        /// left out of the written dictionary.
        /// </summary>
        global::pdf4net_symbol000021.pdf4net_symbol000031 mustHonor = null;
        global::pdf4net_symbol000021.pdf4net_symbol000031 bestEffort = null;
        global::pdf4net_symbol00002.pdf4net_symbol00006 softwareIdentifier = null;
        public PDFMediaPlayerInfo()
        {
        }
        public global::pdf4net_symbol000021.pdf4net_symbol000031 MustHonor
        {
            get { return mustHonor; }
            set { mustHonor = value; }
        }
        public global::pdf4net_symbol000021.pdf4net_symbol000031 BestEffort
        {
            get { return bestEffort; }
            set { bestEffort = value; }
        }
        public global::pdf4net_symbol00002.pdf4net_symbol00006 SoftwareIdentifier
        {
            get { return softwareIdentifier; }
            set { softwareIdentifier = value; }
        }
        /// <summary>
        /// The counter is taken by reference so that children writing ahead of this object continue
        /// the same running total.
        /// </summary>
        internal override void pdf4net_symbol00003(Stream stream, ref int objectCount)
        {
            // The early return applies only when this object was already saved to this same
            // stream. A different stream causes a full rewrite.
            if (isObjectSaved && lastSaveObjectStream == stream)
                return;
            if (softwareIdentifier != null)
            {
                // The child is given this object's document for its own write and is then set back
                // to null through the PDFImportedObject overload.
                softwareIdentifier.pdf4net_symbol00006(document); softwareIdentifier.pdf4net_symbol00003(stream, ref objectCount); ((GARSALIX.Components.PDF4NET.PDFFile.PDFImportedObject)softwareIdentifier).pdf4net_symbol00006((GARSALIX.Components.PDF4NET.PDFDocument)null);
            }
            if (mustHonor != null)
            {
                mustHonor.pdf4net_symbol00006(document); mustHonor.pdf4net_symbol00003(stream, ref objectCount); ((GARSALIX.Components.PDF4NET.PDFFile.PDFImportedObject)mustHonor).pdf4net_symbol00006((GARSALIX.Components.PDF4NET.PDFDocument)null);
            }
            if (bestEffort != null)
            {
                bestEffort.pdf4net_symbol00006(document); bestEffort.pdf4net_symbol00003(stream, ref objectCount); ((GARSALIX.Components.PDF4NET.PDFFile.PDFImportedObject)bestEffort).pdf4net_symbol00006((GARSALIX.Components.PDF4NET.PDFDocument)null);
            }
            base.pdf4net_symbol00003(stream, ref objectCount);
            StringBuilder sb = new StringBuilder();
            // The header always uses generation 0. For example, objectID 12 produces "12 0 obj"
            // followed by "<<".
            sb.AppendFormat("{0} 0 obj\n<<\n/Type /MediaPlayerInfo\n", objectID);
            if (softwareIdentifier != null)
            {
                // The reference uses the number the child reports through pdf4net_symbol00001. For
                // example, 7 gives "/PID 7 0 R".
                sb.AppendFormat("/PID {0} 0 R\n", ((GARSALIX.Components.PDF4NET.PDFBaseObject)softwareIdentifier).pdf4net_symbol00001());
            }
            if (mustHonor != null)
            {
                sb.AppendFormat("/MH {0} 0 R\n", ((GARSALIX.Components.PDF4NET.PDFBaseObject)mustHonor).pdf4net_symbol00001());
            }
            if (bestEffort != null)
            {
                sb.AppendFormat("/BE {0} 0 R\n", ((GARSALIX.Components.PDF4NET.PDFBaseObject)bestEffort).pdf4net_symbol00001());
            }
            sb.Append(">>\nendobj\n");
            writeStringToStream(stream, sb.ToString());
        }
        /// <summary>
        /// The stream is forwarded to each non-null child before the base class handles this
        /// object.
        /// </summary>
        internal override void pdf4net_symbol00004(Stream stream)
        {
            if (softwareIdentifier != null)
            {
                softwareIdentifier.pdf4net_symbol00004(stream);
            }
            if (mustHonor != null)
            {
                mustHonor.pdf4net_symbol00004(stream);
            }
            if (bestEffort != null)
            {
                bestEffort.pdf4net_symbol00004(stream);
            }
            base.pdf4net_symbol00004(stream);
        }
        /// <summary>
        /// Each non-null child for which eph returns false adds one, plus whatever its own call
        /// returns. For example, an unflagged softwareIdentifier whose call returns 2 adds 3 to the
        /// total.
        /// </summary>
        internal override int pdf4net_symbol00005(Guid sessionID)
        {
            base.pdf4net_symbol00005(sessionID);
            int count = 0;
            if (softwareIdentifier != null && !softwareIdentifier.eph(sessionID))
            {
                count++;
                count += ((GARSALIX.Components.PDF4NET.PDFFile.PDFImportedObject)softwareIdentifier).pdf4net_symbol00005(sessionID);
            }
            if (mustHonor != null && !mustHonor.eph(sessionID))
            {
                count++;
                count += mustHonor.pdf4net_symbol00005(sessionID);
            }
            if (bestEffort != null && !bestEffort.eph(sessionID))
            {
                count++;
                count += bestEffort.pdf4net_symbol00005(sessionID);
            }
            // The flag is set only after every child has been visited.
            isObjectCounted = true;
            return count;
        }
        /// <summary>
        /// Unlike the save paths, the base class runs first here, and then each child receives the
        /// same page ID.
        /// </summary>
        protected internal override void AssignObjectToFirstPage(int firstPageID)
        {
            base.AssignObjectToFirstPage(firstPageID);
            if (softwareIdentifier != null)
            {
                softwareIdentifier.AssignObjectToFirstPage(firstPageID);
            }
            if (mustHonor != null)
            {
                mustHonor.AssignObjectToFirstPage(firstPageID);
            }
            if (bestEffort != null)
            {
                bestEffort.AssignObjectToFirstPage(firstPageID);
            }
        }
        #region ISaveAble Members

        /// <summary>
        /// The shared pdfObjectID counter is passed by reference to the children before the base
        /// call. Any numbers the children draw therefore come before this object's own.
        /// </summary>
        protected internal override void AssignObjectID(int saveSessionID, ref long pdfObjectID, int assignMode)
        {
            if (softwareIdentifier != null)
            {
                softwareIdentifier.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
            }
            if (mustHonor != null)
            {
                mustHonor.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
            }
            if (bestEffort != null)
            {
                bestEffort.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
            }
            base.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
        }

        protected internal override void SaveObject(GARSALIX.Components.PDF4NET.PDFDocument doc, Stream pdfStream)
        {
            // A repeat call for a document this object is already marked as saved in writes
            // nothing.
            if (this.IsSaved(doc.pdf4net_symbol00001()))
                return;
            if (softwareIdentifier != null)
            {
                softwareIdentifier.SaveObject(doc, pdfStream);
            }
            if (mustHonor != null)
            {
                mustHonor.SaveObject(doc, pdfStream);
            }
            if (bestEffort != null)
            {
                bestEffort.SaveObject(doc, pdfStream);
            }
            base.SaveObject(doc, pdfStream);
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("{0} 0 obj\n<<\n/Type /MediaPlayerInfo\n", objectID);
            if (softwareIdentifier != null)
            {
                sb.AppendFormat("/PID {0} 0 R\n", ((GARSALIX.Components.PDF4NET.PDFBaseObject)softwareIdentifier).pdf4net_symbol00001());
            }
            if (mustHonor != null)
            {
                sb.AppendFormat("/MH {0} 0 R\n", ((GARSALIX.Components.PDF4NET.PDFBaseObject)mustHonor).pdf4net_symbol00001());
            }
            if (bestEffort != null)
            {
                sb.AppendFormat("/BE {0} 0 R\n", ((GARSALIX.Components.PDF4NET.PDFBaseObject)bestEffort).pdf4net_symbol00001());
            }
            sb.Append(">>\nendobj\n");
            // The stream position is recorded before and after the write to measure the object's
            // size in bytes.
            long startPosition = pdfStream.Position;

            WriteObjectToStream(pdfStream, sb);
            long endPosition = pdfStream.Position;
            // The document is given this object's ID and its byte length. For example, positions
            // 1000 and 1060 report 60.
            doc.pdf4net_symbol00001(objectID, endPosition - startPosition);
        }

        #endregion
    }
}
