/*
 * Holds a widget's appearance characteristics (rotation, border and background colours, three
 * captions, three icon objects and a text position) and writes them as one PDF dictionary object.
 * Unset values use sentinels: -1 for the integers, an empty string for the text and null for the
 * icons, and only entries that differ from these are written. The save steps (page assignment, ID
 * assignment, counting, pre-save and saving) also visit the three icons, and ID assignment and
 * both write paths handle the icons before this object, so each icon has an ID and is written
 * before the dictionary refers to it as "n 0 R". WriteObjectDirectly and SaveObject build the same
 * text but differ in their skip test, and SaveObject also reports the written byte count to the
 * document.
 */
#region Using Directives
using System;
using System.IO;
using System.Text;

using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Text;
using GARSALIX.Components.PDF4NET.PDFFile;
using GARSALIX.Components.PDF4NET.Graphics.Paths;
using GARSALIX.Components.PDF4NET.Graphics.Shadings;
using GARSALIX.Components.PDF4NET.Graphics.Patterns;
using GARSALIX.Components.PDF4NET.Graphics.ColorSpaces;
using GARSALIX.Components.PDF4NET.Graphics.RenderingIntents;
using GARSALIX.Components.PDF4NET.Graphics.Text.FontsGlyphs;
using GARSALIX.Components.PDF4NET.Graphics.SupplementalInformation;

using pdf4net_symbol00010;
#endregion

namespace pdf4net_symbol00007
{
    #region pdf4net_symbol00009
    /// <summary>
    /// Appearance characteristics dictionary of a widget.
    /// </summary>
    internal class pdf4net_symbol00009 : PDFImportedObject
    {
        //-----------------------------private members-----------------------------
        private int rotation = -1;
        /// <summary>
        /// Colour entries are stored as ready-to-write PDF text and emitted after /BC and /BG
        /// unchanged.
        /// </summary>
        private string borderColor = "";
        private string backgroundColor = "";
        /// <summary>
        /// Captions are converted to ASCII bytes and passed through EncryptString on write, so any
        /// non-ASCII character becomes '?'.
        /// </summary>
        private string normalCaption = "";
        private string rolloverCaption = "";
        private string alternateCaption = "";
        /// <summary>
        /// Icon objects written as separate indirect objects and referenced from /I, /RI and /IX.
        /// </summary>
        private global::pdf4net_symbol00010.pdf4net_symbol00007 normalIcon = null;
        private global::pdf4net_symbol00010.pdf4net_symbol00007 rolloverIcon = null;
        private global::pdf4net_symbol00010.pdf4net_symbol00007 alternateIcon = null;
        /// <summary>
        /// -1 means absent; any other value, including 0, is written as /TP.
        /// </summary>
        private int textPosition = -1;


        //----------------------------public methods-------------------------------
        public pdf4net_symbol00009()
        { }

        //----------------------------public properties----------------------------
        public int R
        {
            // -1 means absent; any other value, including 0, is written as /R.
            get { return rotation; }
            set { rotation = value; }
        }

        /// <summary>
        /// Setting an empty string removes the /BC entry from the output.
        /// </summary>
        public string BC
        {
            get { return borderColor; }
            set { borderColor = value; }
        }

        public string BG
        {
            get { return backgroundColor; }
            set { backgroundColor = value; }
        }

        public string CA
        {
            get { return normalCaption; }
            set { normalCaption = value; }
        }

        public string RC
        {
            get { return rolloverCaption; }
            set { rolloverCaption = value; }
        }

        public string AC
        {
            get { return alternateCaption; }
            set { alternateCaption = value; }
        }

        public global::pdf4net_symbol00010.pdf4net_symbol00007 I
        {
            get { return normalIcon; }
            set { normalIcon = value; }
        }

        public global::pdf4net_symbol00010.pdf4net_symbol00007 RI
        {
            get { return rolloverIcon; }
            set { rolloverIcon = value; }
        }

        public global::pdf4net_symbol00010.pdf4net_symbol00007 IX
        {
            get { return alternateIcon; }
            set { alternateIcon = value; }
        }

        public int TP
        {
            get { return textPosition; }
            set { textPosition = value; }
        }

        //-----------------------------------------------------------------------
        internal override bool IsEmpty()
        {
            // True only when all ten fields still hold their sentinel defaults.
            if (rotation == -1 &&
                borderColor.Length == 0 &&
                backgroundColor.Length == 0 &&
                normalCaption.Length == 0 &&
                rolloverCaption.Length == 0 &&
                alternateCaption.Length == 0 &&
                normalIcon == null &&
                rolloverIcon == null &&
                alternateIcon == null &&
                textPosition == -1)
            {
                return true;
            }
            return false;
        }//IsEmpty

        //-----------------------------------------------------------------------
        internal override void AssignObjectToPage(ref int pageIndex)
        {
            // pageIndex is passed by reference through each icon in turn and then to the base, so
            // any change one makes is seen by the next.
            if (normalIcon != null)
            {
                normalIcon.AssignObjectToPage(ref pageIndex);
            }
            if (rolloverIcon != null)
            {
                rolloverIcon.AssignObjectToPage(ref pageIndex);
            }
            if (alternateIcon != null)
            {
                alternateIcon.AssignObjectToPage(ref pageIndex);
            }
            
            base.AssignObjectToPage(ref pageIndex);
        }//AssignObjectToPage

        //-----------------------------------------------------------------------
        internal override void WriteObjectDirectly(System.IO.Stream pdfStream, ref int b)
        {
            // Skips only when already written to this same stream; a different stream gets the
            // object written again.
            if (isObjectSaved && lastSaveObjectStream == pdfStream)
            {
                return ;
            }

            if (normalIcon != null)
            {
                // The icon is given the document only for the duration of its own write and
                // detached afterwards.
                normalIcon.SetDocument(document);
                normalIcon.WriteObjectDirectly(pdfStream, ref b);
                normalIcon.SetDocument(null);
            }
            if (rolloverIcon != null)
            {
                rolloverIcon.SetDocument(document);
                rolloverIcon.WriteObjectDirectly(pdfStream, ref b);
                rolloverIcon.SetDocument(null);
            }
            if (alternateIcon != null)
            {
                alternateIcon.SetDocument(document);
                alternateIcon.WriteObjectDirectly(pdfStream, ref b);
                alternateIcon.SetDocument(null);
            }

            // The base write runs after the icons and before this object's own dictionary text.
            base.WriteObjectDirectly(pdfStream, ref b);

            StringBuilder pageData = new StringBuilder();
            string strData = "";
            // Objects are always written with generation number 0.
            pageData.AppendFormat("{0} 0 obj\n<<\n", objectID);
            if (rotation != -1)
            {
                pageData.AppendFormat("/R {0}\n", rotation);
            }
            if (borderColor != "")
            {
                pageData.AppendFormat("/BC {0}\n", borderColor);
            }
            if (backgroundColor != "")
            {
                pageData.AppendFormat("/BG {0}\n", backgroundColor);
            }
            if (normalCaption != "")
            {
                // The caption is encrypted with this object's ID and generation 0, and the result
                // is written directly after /CA.
                strData = global::pdf4net_symbol00003.pdf4net_symbol00004.EncryptString(document.SecurityManager, (int)objectID, 0, System.Text.Encoding.ASCII.GetBytes(normalCaption));
                pageData.AppendFormat("/CA {0}\n", strData);
            }
            if (rolloverCaption != "")
            {
                strData = global::pdf4net_symbol00003.pdf4net_symbol00004.EncryptString(document.SecurityManager, (int)objectID, 0, System.Text.Encoding.ASCII.GetBytes(rolloverCaption));
                pageData.AppendFormat("/RC {0}\n", strData);
            }
            if (alternateCaption != "")
            {
                strData = global::pdf4net_symbol00003.pdf4net_symbol00004.EncryptString(document.SecurityManager, (int)objectID, 0, System.Text.Encoding.ASCII.GetBytes(alternateCaption));
                pageData.AppendFormat("/AC {0}\n", strData);
            }
            if (normalIcon != null)
            {
                // The reference uses the ID the icon received earlier in AssignObjectID, which
                // handles the icons before this object.
                pageData.AppendFormat("/I {0} 0 R\n", normalIcon.GetObjectID());
            }
            if (rolloverIcon != null)
            {
                pageData.AppendFormat("/RI {0} 0 R\n", rolloverIcon.GetObjectID());
            }
            if (alternateIcon != null)
            {
                pageData.AppendFormat("/IX {0} 0 R\n", alternateIcon.GetObjectID());
            }
            if (textPosition != -1)
            {
                pageData.AppendFormat("/TP {0}\n", textPosition);
            }
            pageData.Append(">>\nendobj\n");

            // The whole dictionary is built in memory first and then written with a single call.
            writeStringToStream(pdfStream, pageData.ToString());
        }//WriteObjectDirectly

        //-----------------------------------------------------------------------
        internal override void DoBeforeSavePDF(System.IO.Stream pdfStream)
        {
            if (normalIcon != null)
            {
                normalIcon.DoBeforeSavePDF(pdfStream);
            }
            if (rolloverIcon != null)
            {
                rolloverIcon.DoBeforeSavePDF(pdfStream);
            }
            if (alternateIcon != null)
            {
                alternateIcon.DoBeforeSavePDF(pdfStream);
            }
            
            base.DoBeforeSavePDF(pdfStream);
        }//DoBeforeSavePDF

        //-----------------------------------------------------------------------
        internal override int GetPDFObjectCount(Guid resourceCategory)
        {
            // The base count is called but its result is discarded; only icons are counted here.
            base.GetPDFObjectCount(resourceCategory);

            int pdfObjectCount = 0;
            // Each icon outside resourceCategory adds 1 for itself plus its own nested count; for
            // example two such icons reporting 0 each give 2, while this dictionary itself is not
            // included.
            if (normalIcon != null && 
                !normalIcon.IsReferenceCategory(resourceCategory))
            {
                pdfObjectCount++;
                pdfObjectCount += normalIcon.GetPDFObjectCount(resourceCategory);
            }
            if (rolloverIcon != null && 
                !rolloverIcon.IsReferenceCategory(resourceCategory))
            {
                pdfObjectCount++;
                pdfObjectCount += rolloverIcon.GetPDFObjectCount(resourceCategory);
            }
            if (alternateIcon != null && 
                !alternateIcon.IsReferenceCategory(resourceCategory))
            {
                pdfObjectCount++;
                pdfObjectCount += alternateIcon.GetPDFObjectCount(resourceCategory);
            }

            // Marks the object as counted even when no icon contributed.
            isObjectCounted = true;

            return pdfObjectCount;
        }//GetPDFObjectCount

        //-----------------------------------------------------------------------
        protected internal override void AssignObjectToFirstPage(int firstPageID)
        {
            // Unlike the other steps, the base runs first and the icons follow.
            base.AssignObjectToFirstPage(firstPageID);

            if (normalIcon != null)
            {
                normalIcon.AssignObjectToFirstPage(firstPageID);
            }
            if (rolloverIcon != null)
            {
                rolloverIcon.AssignObjectToFirstPage(firstPageID);
            }
            if (alternateIcon != null)
            {
                alternateIcon.AssignObjectToFirstPage(firstPageID);
            }
        }//AssignObjectToFirstPage

        //-----------------------------------------------------------------------
        protected internal override void AssignObjectID(int saveSessionID, ref long pdfObjectID, int assignMode)
        {
            // Icons get their IDs before this object so that their references are known when the
            // dictionary is built.
            if (normalIcon != null)
            {
                normalIcon.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
            }
            if (rolloverIcon != null)
            {
                rolloverIcon.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
            }
            if (alternateIcon != null)
            {
                alternateIcon.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
            }
            
            base.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
        }//AssignObjectID

        //-----------------------------------------------------------------------
        protected internal override void SaveObject(GARSALIX.Components.PDF4NET.PDFDocument doc, System.IO.Stream pdfStream)
        {
            // Each save session writes the object at most once, even when it is reached from
            // several parents.
            if (IsSaved(doc.SaveSessionID))
            {
                return ;
            }

            // Icons are written before this object, matching the order used in
            // WriteObjectDirectly.
            if (normalIcon != null)
            {
                normalIcon.SaveObject(doc, pdfStream);
            }
            if (rolloverIcon != null)
            {
                rolloverIcon.SaveObject(doc, pdfStream);
            }
            if (alternateIcon != null)
            {
                alternateIcon.SaveObject(doc, pdfStream);
            }

            base.SaveObject(doc, pdfStream);

            StringBuilder pageData = new StringBuilder();
            string strData = "";
            pageData.AppendFormat("{0} 0 obj\n<<\n", objectID);
            if (rotation != -1)
            {
                pageData.AppendFormat("/R {0}\n", rotation);
            }
            if (borderColor != "")
            {
                pageData.AppendFormat("/BC {0}\n", borderColor);
            }
            if (backgroundColor != "")
            {
                pageData.AppendFormat("/BG {0}\n", backgroundColor);
            }
            if (normalCaption != "")
            {
                strData = global::pdf4net_symbol00003.pdf4net_symbol00004.EncryptString(doc.SecurityManager, (int)objectID, 0, System.Text.Encoding.ASCII.GetBytes(normalCaption));
                pageData.AppendFormat("/CA {0}\n", strData);
            }
            if (rolloverCaption != "")
            {
                strData = global::pdf4net_symbol00003.pdf4net_symbol00004.EncryptString(doc.SecurityManager, (int)objectID, 0, System.Text.Encoding.ASCII.GetBytes(rolloverCaption));
                pageData.AppendFormat("/RC {0}\n", strData);
            }
            if (alternateCaption != "")
            {
                strData = global::pdf4net_symbol00003.pdf4net_symbol00004.EncryptString(doc.SecurityManager, (int)objectID, 0, System.Text.Encoding.ASCII.GetBytes(alternateCaption));
                pageData.AppendFormat("/AC {0}\n", strData);
            }
            if (normalIcon != null)
            {
                pageData.AppendFormat("/I {0} 0 R\n", normalIcon.GetObjectID());
            }
            if (rolloverIcon != null)
            {
                pageData.AppendFormat("/RI {0} 0 R\n", rolloverIcon.GetObjectID());
            }
            if (alternateIcon != null)
            {
                pageData.AppendFormat("/IX {0} 0 R\n", alternateIcon.GetObjectID());
            }
            if (textPosition != -1)
            {
                pageData.AppendFormat("/TP {0}\n", textPosition);
            }

            pageData.Append(">>\nendobj\n");

            // Stream positions before and after the write give the object's length in bytes; for
            // example 1000 before and 1085 after report 85 to AddObjectOffset.
            long streamPos = pdfStream.Position;
            WriteObjectToStream(pdfStream, pageData);
            long streamPosAfterWrite = pdfStream.Position;

            doc.AddObjectOffset(objectID, streamPosAfterWrite - streamPos);

        }//SaveObject
        //-----------------------------------------------------------------------
    }//pdf4net_symbol00009

    #endregion pdf4net_symbol00009
}//namespace pdf4net_symbol00007
