/*
 * Holds up to ten optional PdfAction references and writes them as one indirect PDF dictionary in
 * which each key points to one action object. WriteObject first gives each assigned action this
 * object's document and writes it. It then calls the base writer and emits this dictionary's own
 * text. SaveChildren passes the call down to each assigned action, and CountObjects totals the
 * objects those actions add. All three methods skip a null slot, so its key is left out of the
 * output.
 */
using System;
using System.IO;
using GARSALIX.Components.PDF4NET.PDFFile;

namespace PdfReferences
{
    /// <summary>
    /// dictionary of object references
    /// </summary>
    class PdfReferenceDictionary: PDFImportedObject
    {
        /// <summary>
        /// Each slot starts null, which leaves its key out. WriteObject fixes the key for each slot
        /// in this declaration order: encryptRef writes /E, xObjectRef /X, destRef /D, userRef /U,
        /// formRef /Fo, blendRef /Bl, keyRef /K, filterRef /F, valueRef /V and contentRef /C.
        /// </summary>
        @const.PdfAction encryptRef = null;
        @const.PdfAction xObjectRef = null;
        @const.PdfAction destRef = null;
        @const.PdfAction userRef = null;
        @const.PdfAction formRef = null;
        @const.PdfAction blendRef = null;
        @const.PdfAction keyRef = null;
        @const.PdfAction filterRef = null;
        @const.PdfAction valueRef = null;
        @const.PdfAction contentRef = null;
        /// <summary>
        /// new
        /// </summary>
        public PdfReferenceDictionary()
        {
        }
        /// <summary>
        /// The setters do no checks. Assigning null removes the key on the next write, and
        /// assigning the same action to two slots gives two keys with the same reference.
        /// </summary>
        public @const.PdfAction EncryptRef
        {
            get { return encryptRef; }
            set { encryptRef = value; }
        }
        public @const.PdfAction XObjectRef
        {
            get { return xObjectRef; }
            set { xObjectRef = value; }
        }
        public @const.PdfAction DestRef
        {
            get { return destRef; }
            set { destRef = value; }
        }
        /*
        U
         */
        public @const.PdfAction UserRef
        {
            get { return userRef; }
            set { userRef = value; }
        }
        /*
        Fo
         */
        public @const.PdfAction FormRef
        {
            get { return formRef; }
            set { formRef = value; }
        }
        /*
        Bl
         */
        public @const.PdfAction BlendRef
        {
            get { return blendRef; }
            set { blendRef = value; }
        }
        /*
        K
         */
        public @const.PdfAction KeyRef
        {
            get { return keyRef; }
            set { keyRef = value; }
        }
        /*
        F
         */
        public @const.PdfAction FilterRef
        {
            get { return filterRef; }
            set { filterRef = value; }
        }
        /*
        V
         */
        public @const.PdfAction ValueRef
        {
            get { return valueRef; }
            set { valueRef = value; }
        }
        /*
        C
         */
        public @const.PdfAction ContentRef
        {
            get { return contentRef; }
            set { contentRef = value; }
        }
        /// <summary>
        /// Writes every assigned action before this dictionary, passing the same offset by
        /// reference through each WriteObject call and the base call in a fixed order.
        /// </summary>
        internal override void WriteObject(Stream output, ref int offset)
        {
            // Returns at once when this object was already saved to this same stream, so a
            // dictionary reached twice on one save is written once. Saving to a different stream
            // writes it again.
            if (isObjectSaved && lastSaveObjectStream == output) return;
            if (encryptRef != null)
            {
                // Each action gets this dictionary's document before it writes, because
                // PdfAction.WriteObject reads the document's security manager, pages and name
                // tree.
                encryptRef.Document = document;
                encryptRef.WriteObject(output, ref offset);
            }
            if (xObjectRef != null)
            {
                xObjectRef.Document = document;
                xObjectRef.WriteObject(output, ref offset);
            }
            if (destRef != null)
            {
                destRef.Document = document;
                destRef.WriteObject(output, ref offset);
            }
            if (userRef != null)
            {
                userRef.Document = document;
                userRef.WriteObject(output, ref offset);
            }
            if (formRef != null)
            {
                formRef.Document = document;
                formRef.WriteObject(output, ref offset);
            }
            if (blendRef != null)
            {
                blendRef.Document = document;
                blendRef.WriteObject(output, ref offset);
            }
            if (keyRef != null)
            {
                keyRef.Document = document;
                keyRef.WriteObject(output, ref offset);
            }
            if (filterRef != null)
            {
                filterRef.Document = document;
                filterRef.WriteObject(output, ref offset);
            }
            if (valueRef != null)
            {
                valueRef.Document = document;
                valueRef.WriteObject(output, ref offset);
            }
            if (contentRef != null)
            {
                contentRef.Document = document;
                contentRef.WriteObject(output, ref offset);
            }

            // The base writer runs after all actions and before this object's own header is built.
            base.WriteObject(output, ref offset);

            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            // Worked example: with objectID 5 and only destRef (object 7) and contentRef (object
            // 9) set, the lines are 5 0 obj, <<, /D 7 0 R, /C 9 0 R, >>, endobj. Keys always
            // follow the order of the checks below, not the order in which slots were assigned.
            sb.AppendFormat("{0} 0 obj\n<<\n", objectID);
            if (encryptRef != null)
            {
                // The generation number is always 0, in the header and in every reference.
                sb.AppendFormat("/E {0} 0 R\n", (encryptRef).ObjectID);
            }
            if (xObjectRef != null)
            {
                sb.AppendFormat("/X {0} 0 R\n", (xObjectRef).ObjectID);
            }
            if (destRef != null)
            {
                sb.AppendFormat("/D {0} 0 R\n", (destRef).ObjectID);
            }
            if (userRef != null)
            {
                sb.AppendFormat("/U {0} 0 R\n", (userRef).ObjectID);
            }
            if (formRef != null)
            {
                sb.AppendFormat("/Fo {0} 0 R\n", (formRef).ObjectID);
            }
            if (blendRef != null)
            {
                sb.AppendFormat("/Bl {0} 0 R\n", (blendRef).ObjectID);
            }
            if (keyRef != null)
            {
                sb.AppendFormat("/K {0} 0 R\n", (keyRef).ObjectID);
            }
            if (filterRef != null)
            {
                sb.AppendFormat("/F {0} 0 R\n", (filterRef).ObjectID);
            }
            if (valueRef != null)
            {
                sb.AppendFormat("/V {0} 0 R\n", (valueRef).ObjectID);
            }
            if (contentRef != null)
            {
                sb.AppendFormat("/C {0} 0 R\n", (contentRef).ObjectID);
            }

            sb.Append(">>\nendobj\n");

            // The whole object is built in memory first and reaches the stream in one
            // writeStringToStream call.
            writeStringToStream(output, sb.ToString());
        }
        /// <summary>
        /// Passes the call to each assigned action in the same slot order as WriteObject, then to
        /// the base. No document is assigned here, and this method has no already-saved check of
        /// its own.
        /// </summary>
        internal override void SaveChildren(Stream output)
        {
            if (encryptRef != null)
            {
                encryptRef.SaveChildren(output);
            }
            if (xObjectRef != null)
            {
                xObjectRef.SaveChildren(output);
            }
            if (destRef != null)
            {
                destRef.SaveChildren(output);
            }
            if (userRef != null)
            {
                userRef.SaveChildren(output);
            }
            if (formRef != null)
            {
                formRef.SaveChildren(output);
            }
            if (blendRef != null)
            {
                blendRef.SaveChildren(output);
            }
            if (keyRef != null)
            {
                keyRef.SaveChildren(output);
            }
            if (filterRef != null)
            {
                filterRef.SaveChildren(output);
            }
            if (valueRef != null)
            {
                valueRef.SaveChildren(output);
            }
            if (contentRef != null)
            {
                contentRef.SaveChildren(output);
            }

            base.SaveChildren(output);
 
        }
        /// <summary>
        /// Returns how many objects the assigned actions add, without counting this dictionary.
        /// Each action that IsCounted reports as new for countId adds 1 plus its own CountObjects
        /// result. For example, two new actions whose counts each return 0 give 2, and one
        /// returning 3 gives 4.
        /// </summary>
        internal override int CountObjects(Guid countId)
        {
            // The base count runs first. Its return value is not added to n.
            base.CountObjects(countId);
            int n = 0;

            if (encryptRef != null && !encryptRef.IsCounted(countId))
            {
                n++;
                n += encryptRef.CountObjects(countId);
            }
            if (xObjectRef != null && !xObjectRef.IsCounted(countId))
            {
                n++;
                n += xObjectRef.CountObjects(countId);
            }
            if (destRef != null && !destRef.IsCounted(countId))
            {
                n++;
                n += destRef.CountObjects(countId);
            }
            if (userRef != null && !userRef.IsCounted(countId))
            {
                n++;
                n += userRef.CountObjects(countId);
            }
            if (formRef != null && !formRef.IsCounted(countId))
            {
                n++;
                n += formRef.CountObjects(countId);
            }
            if (blendRef != null && !blendRef.IsCounted(countId))
            {
                n++;
                n += blendRef.CountObjects(countId);
            }
            if (keyRef != null && !keyRef.IsCounted(countId))
            {
                n++;
                n += keyRef.CountObjects(countId);
            }
            if (filterRef != null && !filterRef.IsCounted(countId))
            {
                n++;
                n += filterRef.CountObjects(countId);
            }
            if (valueRef != null && !valueRef.IsCounted(countId))
            {
                n++;
                n += valueRef.CountObjects(countId);
            }
            if (contentRef != null && !contentRef.IsCounted(countId))
            {
                n++;
                n += contentRef.CountObjects(countId);
            }
            // Flags this dictionary as counted only after all ten slots have been checked.
            isObjectCounted = true;
            return n;
        }
    }
}
