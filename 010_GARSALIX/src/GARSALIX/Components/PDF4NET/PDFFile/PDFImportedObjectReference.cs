/*
 * Writes a PDF object whose dictionary has a single /C entry referring to a wrapped imported
 * content object. Each save step (opening, counting, page assignment, ID assignment, writing and
 * saving) is passed on to the wrapped object, if there is one. WriteObjectToStream and SaveObject
 * both handle the wrapped object before this object's own text. As a result, the /C reference
 * names an object that has already been written.
 */
using System;
using System.Text;
using System.IO;
using GARSALIX.Components.PDF4NET.PDFFile.Objects;

namespace GARSALIX.Components.PDF4NET.PDFFile
{
    /// <summary>
    /// Imported object that writes a dictionary referencing its contained object
    /// </summary>
    internal class PDFImportedObjectReference : PDFImportedObject
    {
        /// <summary>
        /// The wrapped object may stay null; then /C is written as null and every forwarding step
        /// skips it.
        /// </summary>
        private PDFImportedContent _PDFObject = null;

        #region Public Constructor
        public PDFImportedObjectReference()
            : base()
        {
        }
        #endregion

        public PDFImportedContent ImportedObject
        {
            get
            {
                return _PDFObject;
            }
            set
            {
                _PDFObject = value;
            }
        }

        internal override void WriteObjectToStream(System.IO.Stream pdfStream, ref int objectIndex)
        {
            // A second call for the same stream does nothing, but a call with a different stream
            // writes the object again.
            if (isObjectSaved && lastSaveObjectStream == pdfStream)
            {
                return;
            }
            if (_PDFObject != null)
            {
                // The wrapped object gets this object's document only while it is written, and the
                // document is cleared right after.
                _PDFObject.CurrentDocument = document;
                _PDFObject.WriteObjectToStream(pdfStream, ref objectIndex);
                _PDFObject.CurrentDocument = null;
            }
            base.WriteObjectToStream(pdfStream, ref objectIndex);
            StringBuilder sb = new StringBuilder();
            // When _PDFObject is null, the reference is written as a null object.
            sb.AppendFormat("{0} 0 obj\n<<\n/C {1}\n>>\nendobj\n", objectID, _PDFObject != null ? _PDFObject.ObjectID + " 0 R" : "null");
            
            writeStringToStream(pdfStream, sb.ToString());
        }

        internal override void OpenObject(System.IO.Stream pdfStream)
        {
            if (_PDFObject != null)
            {
                _PDFObject.OpenObject(pdfStream);
            }
            base.OpenObject(pdfStream);
        }

        internal override int GetObjectCount(Guid currentSaveSessionID)
        {
            // The base result is discarded. The count is built here: 1 for the wrapped object plus
            // its own count, taken only if it has not yet been counted this session. A wrapped
            // object shared by several references is therefore counted once. For example, an
            // uncounted object returning 2 gives 3, and an already counted one gives 0.
            base.GetObjectCount(currentSaveSessionID);
            int objectCount = 0;
            if (_PDFObject != null && !_PDFObject.IsObjectCountCalculated(currentSaveSessionID))
            {
                objectCount = objectCount + 1;
                objectCount = objectCount + _PDFObject.GetObjectCount(currentSaveSessionID);
            }

            isObjectCounted = true;
            return objectCount;
        }

        /// <summary>
        /// Associate the object to it's page
        /// </summary>
        protected internal override void AssignObjectToFirstPage(int firstPageID)
        {
            base.AssignObjectToFirstPage(firstPageID);
            if (_PDFObject != null)
            {
                _PDFObject.AssignObjectToFirstPage(firstPageID);
            }
        }

        /// <summary>
        /// Assign object ID. This method call the AssignObjectID method recursively
        /// </summary>
        protected internal override void AssignObjectID(int saveSessionID, ref long pdfObjectID, int assignMode)
        {
            if (_PDFObject != null)
            {
                // The wrapped object is numbered first, so its ObjectID is set before this object
                // is numbered.
                _PDFObject.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
            }
            base.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
        }

        protected internal override void SaveObject(PDFDocument doc, Stream pdfStream)
        {
            // This check keeps the object from being saved twice in one save session.
            if (IsSaved(doc.GetSaveSessionID()))
            {
                return;
            }
            if (_PDFObject != null)
            {
                _PDFObject.SaveObject(doc, pdfStream);
            }
            base.SaveObject(doc, pdfStream);
            StringBuilder sb = new StringBuilder();
            // The text is built before the start position is taken, so only the bytes actually
            // written are measured.
            sb.AppendFormat("{0} 0 obj\n<<\n/C {1}\n>>\nendobj\n", objectID, _PDFObject != null ? _PDFObject.ObjectID + " 0 R" : "null");
            // The recorded value is the byte length of the written object, end minus start, as in
            // every other SaveObject of this object model.
            long start = pdfStream.Position;
            WriteObjectToStream(pdfStream, sb);
            long end = pdfStream.Position;
            doc.setObjectPosition(objectID, end - start);
        }
    }
}
