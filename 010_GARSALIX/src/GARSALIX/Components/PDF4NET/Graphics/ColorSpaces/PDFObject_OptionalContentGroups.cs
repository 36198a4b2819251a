/*
 * Writes the PDF optional content properties dictionary, with /OCGs, /D and /Configs entries that
 * point to optional content group objects and configuration objects held in three fields. Every
 * pass over the object tree (first-page assignment, ID assignment, xref writing, stream writing
 * and saving) visits the groups, then the default configuration, then the alternate
 * configurations. The dictionary itself only holds indirect references, so it has to be written
 * after those children have been written and numbered. Any of the three fields may be null, and
 * that part is then skipped in every pass.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;

using GARSALIX.Components.PDF4NET.PDFFile;
using GARSALIX.Components.PDF4NET.Graphics.Text;

namespace GARSALIX.Components.PDF4NET.Graphics.ColorSpaces
{
    /// <summary>
    /// Represent implementation for the objects that specify
    /// what option are available for selective viewing of optional content.
    /// </summary>
    internal class PDFObject_OptionalContentGroups : PDFImportedObject
    {
        #region Fields
        // Optional content groups, default configuration and alternate configurations.
        private ArrayList alOCGs = null;
        /// <summary>
        /// The configuration referenced by /D; null leaves /D out of the dictionary.
        /// </summary>
        private PDFObject_OptionalContentConfiguration OCDefaultConfig = null;
        /// <summary>
        /// Each element must be a PDFObject_OptionalContentConfiguration. Any other type comes out
        /// of the "as" casts below as null and throws when it is used.
        /// </summary>
        private ArrayList AlOCConfigs = null;
        #endregion

        #region Constructor
        /// <summary>
        /// Create new instance of PDFObject_OptionalContentGroups.
        /// </summary>
        public PDFObject_OptionalContentGroups()
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the optional content groups.
        /// </summary>
        internal ArrayList OCGs
        {
            // Each element must be a PDFObject_OptionalContentGroup, for the same reason as the
            // configuration list.
            get { return alOCGs; }
            set { alOCGs = value; }
        }

        internal PDFObject_OptionalContentConfiguration DefaultConfig
        {
            get { return OCDefaultConfig; }
            set { OCDefaultConfig = value; }
        }
        internal ArrayList Configs
        {
            get { return AlOCConfigs; }
            set { AlOCConfigs = value; }
        }
        #endregion

        #region Methods
        #region PdfObject Override Methods
        /// <summary>
        /// Saves current object to a PDF stream.
        /// </summary>
        /// <param name="objectOut">PDF stream object in which current object must be saved.</param>
        internal override void WriteObjectToStream(Stream objectOut, ref int linePosition)
        {
            // Returns early when this object was already written to this same stream, so a
            // dictionary reached from several places is emitted once per stream.
            if (isObjectSaved && lastSaveObjectStream == objectOut)
                return;

            // Children are written before the base call and the dictionary text, so their objects
            // come ahead of the dictionary that refers to them.
            if (alOCGs != null)
            {
                for (int i = 0; i < alOCGs.Count; i++)
                {
                    PDFObject_OptionalContentGroup ocContent = alOCGs[i] as PDFObject_OptionalContentGroup;
                    // The child is given this object's document only for the length of its own
                    // write and is detached again right after.
                    ocContent.SetDocument(document);
                    ocContent.WriteObjectToStream(objectOut, ref linePosition);
                    ocContent.SetDocument(null);
                }
            }

            if (OCDefaultConfig != null)
            {
                OCDefaultConfig.SetDocument(document);
                OCDefaultConfig.WriteObjectToStream(objectOut, ref linePosition);
                OCDefaultConfig.SetDocument(null);
            }

            if (AlOCConfigs != null)
            {
                for (int i = 0; i < AlOCConfigs.Count; i++)
                {
                    PDFObject_OptionalContentConfiguration ocConfig = AlOCConfigs[i] as PDFObject_OptionalContentConfiguration;
                    ocConfig.SetDocument(document);
                    ocConfig.WriteObjectToStream(objectOut, ref linePosition);
                    ocConfig.SetDocument(null);
                }
            }

            // The base write runs only after every child has been written.
            base.WriteObjectToStream(objectOut, ref linePosition);

            StringBuilder objRep = new StringBuilder();
            // Objects are emitted with generation number 0.
            objRep.AppendFormat("{0} 0 obj\n<<\n", objectID);
            // A null or empty list produces no /OCGs key at all, not an empty array.
            if (alOCGs != null && alOCGs.Count > 0)
            {
                objRep.Append("/OCGs [");
                for (int i = 0; i < alOCGs.Count; i++)
                {
                    PDFObject_OptionalContentGroup oc = alOCGs[i] as PDFObject_OptionalContentGroup;
                    // Each reference carries a trailing space. For example, groups with indexes 5
                    // and 6 give "/OCGs [5 0 R 6 0 R ]".
                    objRep.AppendFormat("{0} 0 R ", oc.Index());
                }
                objRep.Append("]\n");
            }

            if (OCDefaultConfig != null)
            {
                // /D points to a single configuration object, not an array.
                objRep.AppendFormat("/D {0} 0 R\n", OCDefaultConfig.Index());
            }

            // As with /OCGs, an empty list leaves /Configs out of the dictionary.
            if (AlOCConfigs != null && AlOCConfigs.Count > 0)
            {
                objRep.Append("/Configs [");
                for (int i = 0; i < AlOCConfigs.Count; i++)
                {
                    PDFObject_OptionalContentConfiguration oc = AlOCConfigs[i] as PDFObject_OptionalContentConfiguration;
                    objRep.AppendFormat("{0} 0 R ", oc.Index());
                }
                objRep.Append("]\n");
            }
            objRep.Append(">>\nendobj\n");

            writeStringToStream(objectOut, objRep.ToString());
        }

        /// <summary>
        /// Saves the object's xref to a xref stream.
        /// </summary>
        /// <param name="objectOut">Xref stream in which current object's xref 
        /// must be saved.</param>
        internal override void WriteObjectXrefToStream(Stream objectOut)
        {
            // Same once-per-stream guard as the object write, applied to the xref entries.
            if (isXrefSaved && lastSaveXrefStream == objectOut)
                return;

            // Save optional content objects' xrefs to stream
            if (alOCGs != null)
            {
                for (int i = 0; i < alOCGs.Count; i++)
                {
                    PDFObject_OptionalContentGroup ocContent = alOCGs[i] as PDFObject_OptionalContentGroup;
                    ocContent.WriteObjectXrefToStream(objectOut);
                }
            }

            if (OCDefaultConfig != null)
            {
                OCDefaultConfig.WriteObjectXrefToStream(objectOut);
            }

            if (AlOCConfigs != null)
            {
                for (int i = 0; i < AlOCConfigs.Count; i++)
                {
                    PDFObject_OptionalContentConfiguration ocConfig = AlOCConfigs[i] as PDFObject_OptionalContentConfiguration;
                    ocConfig.WriteObjectXrefToStream(objectOut);
                }
            }

            // This object's own xref entry comes after all of its children's entries.
            base.WriteObjectXrefToStream(objectOut);
        }
        #endregion

        #region Shared Methods
        /// <summary> 
        /// Override this method to implement assignment of current object
        /// to objects collections of first page.
        /// </summary>
        protected internal override void AssignObjectToFirstPage(int firstPageID)
        {
            // Here the base runs first; after that each child receives the same first-page ID.
            base.AssignObjectToFirstPage(firstPageID);

            if (alOCGs != null)
            {
                for (int i = 0; i < alOCGs.Count; i++)
                {
                    PDFObject_OptionalContentGroup ocContent = alOCGs[i] as PDFObject_OptionalContentGroup;
                    ocContent.AssignObjectToFirstPage(firstPageID);
                }
            }

            if (OCDefaultConfig != null)
            {
                OCDefaultConfig.AssignObjectToFirstPage(firstPageID);
            }

            if (AlOCConfigs != null)
            {
                for (int i = 0; i < AlOCConfigs.Count; i++)
                {
                    PDFObject_OptionalContentConfiguration ocConfig = AlOCConfigs[i] as PDFObject_OptionalContentConfiguration;
                    ocConfig.AssignObjectToFirstPage(firstPageID);
                }
            }
        }

        /// <summary>
        /// Override this method to implement assignment object's ID 
        /// in the xref collection of document.
        /// </summary>
        protected internal override void AssignObjectID(int saveSessionID, ref long pdfObjectID, int assignMode)
        {
            // The shared pdfObjectID counter is passed by ref, so numbering carries on from one
            // child to the next. Children are numbered before this object, whose own ID is
            // assigned by the base call at the end.
            if (alOCGs != null)
            {
                for (int i = 0; i < alOCGs.Count; i++)
                {
                    PDFObject_OptionalContentGroup ocContent = alOCGs[i] as PDFObject_OptionalContentGroup;
                    ocContent.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
                }
            }

            if (OCDefaultConfig != null)
            {
                OCDefaultConfig.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
            }

            if (AlOCConfigs != null)
            {
                for (int i = 0; i < AlOCConfigs.Count; i++)
                {
                    PDFObject_OptionalContentConfiguration ocConfig = AlOCConfigs[i] as PDFObject_OptionalContentConfiguration;
                    ocConfig.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
                }
            }

            base.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
        }

        /// <summary>
        /// Saves the object, and all its dependencies, to a stream.
        /// </summary>
        /// <param name="pdfStream">Stream in which object must be saved.</param>
        protected internal override void SaveObject(GARSALIX.Components.PDF4NET.PDFDocument doc, System.IO.Stream pdfStream)
        {
            // Check if current object is already saved in the file passed as argument
            if (IsSaved(doc.SaveSessionID)) return;

            // Save optional content groups and configurations
            if (alOCGs != null)
            {
                // Saving each child first means its Index() is settled before the references below
                // are built.
                for (int i = 0; i < alOCGs.Count; i++)
                {
                    PDFObject_OptionalContentGroup ocContent = alOCGs[i] as PDFObject_OptionalContentGroup;
                    ocContent.SaveObject(doc, pdfStream);
                }
            }

            // The default configuration is saved here, since /D below refers to it.
            if (OCDefaultConfig != null)
            {
                OCDefaultConfig.SaveObject(doc, pdfStream);
            }

            if (AlOCConfigs != null)
            {
                for (int i = 0; i < AlOCConfigs.Count; i++)
                {
                    PDFObject_OptionalContentConfiguration ocConfig = AlOCConfigs[i] as PDFObject_OptionalContentConfiguration;
                    ocConfig.SaveObject(doc, pdfStream);
                }
            }
            // The base save runs after the children and before this object's own text is built.
            base.SaveObject(doc, pdfStream);

            // Builds the same dictionary text as WriteObjectToStream, following the same rules for
            // null and empty entries.
            StringBuilder objRep = new StringBuilder();
            objRep.AppendFormat("{0} 0 obj\n<<\n", objectID);
            if (alOCGs != null && alOCGs.Count > 0)
            {
                objRep.Append("/OCGs [");
                for (int i = 0; i < alOCGs.Count; i++)
                {
                    PDFObject_OptionalContentGroup oc = alOCGs[i] as PDFObject_OptionalContentGroup;
                    objRep.AppendFormat("{0} 0 R ", oc.Index());
                }
                objRep.Append("]\n");
            }

            if (OCDefaultConfig != null)
            {
                objRep.AppendFormat("/D {0} 0 R\n", OCDefaultConfig.Index());
            }

            if (AlOCConfigs != null && AlOCConfigs.Count > 0)
            {
                objRep.Append("/Configs [");
                for (int i = 0; i < AlOCConfigs.Count; i++)
                {
                    PDFObject_OptionalContentConfiguration oc = AlOCConfigs[i] as PDFObject_OptionalContentConfiguration;
                    objRep.AppendFormat("{0} 0 R ", oc.Index());
                }
                objRep.Append("]\n");
            }
            objRep.Append(">>\nendobj\n");

            // The stream position is read before and after the write to measure the object's byte
            // length. For example, 1000 before and 1180 after records a size of 180.
            long pdfOffset = pdfStream.Position;
            WriteObjectToStream(pdfStream, objRep);
            long pdfObjectLen = pdfStream.Position;

            // The measured size is stored in the document under this object's ID.
            doc.SetObjectSize(objectID, pdfObjectLen - pdfOffset);
        }
        #endregion
        #endregion
    }
}
