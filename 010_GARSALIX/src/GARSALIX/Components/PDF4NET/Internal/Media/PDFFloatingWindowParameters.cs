/*
 * Holds the optional entries of a PDF floating window parameters dictionary (/Type /FWParams) and
 * writes them as one indirect object. Each field starts at a sentinel, -1 for numbers and an empty
 * string for text, and an entry is written only when its value differs from that sentinel. Two
 * write paths build the same dictionary text. pdf4net_symbol00003 writes straight to a given
 * stream. SaveObject writes through WriteObjectToStream and reports the written byte length to the
 * document.
 */
using System;
using System.Text;
using System.IO;
using GARSALIX.Components.PDF4NET.Actions;
using GARSALIX.Components.PDF4NET.PDFFile;


namespace GARSALIX.Components.PDF4NET.Internal.Media
{
    class PDFFloatingWindowParameters: PDFImportedObject
    {
        /// <summary>
        /// Written verbatim after /D with no quoting or brackets, so the text must already be valid
        /// PDF syntax; the empty string leaves /D out.
        /// </summary>
        private string dimensions ="";
        /// <summary>
        /// -1 means unset and leaves /RT out; any other value, including 0, is written as a plain
        /// integer.
        /// </summary>
        private int relativeTarget = -1;
        private int position = -1;
        private int offscreen = -1;
        /// <summary>
        /// titleBar and userCloseable are copied into the output as raw text, so callers supply the
        /// PDF token themselves; empty leaves the key out.
        /// </summary>
        private string titleBar = "";
        private string userCloseable = "";
        /// <summary>
        /// Compared against -1 on writing, so a resize of exactly -1 can never be emitted; a value
        /// of 2 produces "/R 2".
        /// </summary>
        private float resize = -1;

        public PDFFloatingWindowParameters()
            : base()
        {
        }

        public string Dimensions
        {
            get
            {
                return dimensions;
            }
            set
            {
                dimensions = value;
            }
        }

        public int RelativeTarget
        {
            get
            {
                return relativeTarget;
            }
            set
            {
                relativeTarget = value;
            }
        }

        public int Position
        {
            get
            {
                return position;
            }
            set
            {
                position = value;
            }
        }

        public int Offscreen
        {
            get
            {
                return offscreen;
            }
            set
            {
                offscreen = value;
            }
        }

        public string TitleBar
        {
            get
            {
                return titleBar;
            }
            set
            {
                titleBar = value;
            }
        }

        public string UserCloseable
        {
            get
            {
                return userCloseable;
            }
            set
            {
                userCloseable = value;
            }
        }

        public float Resize
        {
            get
            {
                return resize;
            }
            set
            {
                resize = value;
            }
        }

        internal override void pdf4net_symbol00003(Stream stream, ref int objectNumber)
        {
            // Skips the write when this object was already saved into this same stream, so
            // repeated calls do not emit it twice; a different stream gets it again.
            if (isObjectSaved && lastSaveObjectStream == stream)
                return;

            base.pdf4net_symbol00003(stream, ref objectNumber);

            StringBuilder objectDef = new StringBuilder();
            objectDef.AppendFormat("{0} 0 obj\n<</Type /FWParams\n", objectID);

            if (dimensions != "")
                objectDef.AppendFormat("/D {0}\n", dimensions);

            if (relativeTarget != -1)
                objectDef.AppendFormat("/RT {0}\n", relativeTarget);

            if (position != -1)
                objectDef.AppendFormat("/P {0}\n", position);

            if (offscreen != -1)
                objectDef.AppendFormat("/O {0}\n", offscreen);

            if (titleBar != "")
                objectDef.AppendFormat("/T {0}\n", titleBar);

            if (userCloseable != "")
                objectDef.AppendFormat("/UC {0}\n", userCloseable);

            if (resize != -1)
                objectDef.AppendFormat("/R {0}\n", resize);

            objectDef.Append(">>\nendobj\n");

            writeStringToStream(stream, objectDef.ToString());
        }

        protected internal override void SaveObject(PDFDocument doc, Stream pdfStream)
        {
            // Guards on the document's save state rather than on the stream, so a second call for
            // the same document session returns without writing.
            if (IsSaved(doc.pdf4net_symbol00001()))
                return;

            base.SaveObject(doc, pdfStream);

            StringBuilder objectDef = new StringBuilder();
            objectDef.AppendFormat("{0} 0 obj\n<</Type /FWParams\n", objectID);

            if (dimensions != "")
                objectDef.AppendFormat("/D {0}\n", dimensions);

            if (relativeTarget != -1)
                objectDef.AppendFormat("/RT {0}\n", relativeTarget);

            if (position != -1)
                objectDef.AppendFormat("/P {0}\n", position);

            if (offscreen != -1)
                objectDef.AppendFormat("/O {0}\n", offscreen);

            if (titleBar != "")
                objectDef.AppendFormat("/T {0}\n", titleBar);

            if (userCloseable != "")
                objectDef.AppendFormat("/UC {0}\n", userCloseable);

            if (resize != -1f)
                objectDef.AppendFormat("/R {0}\n", resize);

            objectDef.Append(">>\nendobj\n");

            // The positions around the write give its byte length; a start of 1000 and an end of
            // 1120 report 120 for this objectID.
            long startPos = pdfStream.Position;
            WriteObjectToStream(pdfStream, objectDef);
            long endPos = pdfStream.Position;

            doc.pdf4net_symbol00001(objectID, (endPos - startPos));

        }
    }
}
