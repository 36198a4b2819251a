/*
 * Holds the appearance-characteristics entries of an imported form annotation and writes them as
 * one PDF dictionary object. Scalar entries use -1 or an empty string to mean the key is left out.
 * The three icon objects are written as separate objects, and this dictionary refers to each of
 * them by ID. @abstract, @break and @byte handle the non-null icons before calling the base class.
 * byvalue calls the base first and then counts the icons.
 */
using System;
using GARSALIX.Components.PDF4NET.PDFFile;

namespace @break
{
    internal class AppearanceCharacteristics : PDFImportedObject
    {
        private int rotation = -1;
        /// <summary>
        /// Colours are stored as text and copied into the output unchanged, so they must already be
        /// valid PDF syntax. An empty string leaves the key out.
        /// </summary>
        private string borderColor = "";
        private string backgroundColor = "";
        /// <summary>
        /// Captions are converted with ASCII encoding when written, so any character outside ASCII
        /// becomes '?' before bgn sees it.
        /// </summary>
        private string captionText = "";
        private string rolloverCaption = "";
        private string alternateCaption = "";
        /// <summary>
        /// A null icon produces neither a child object nor an /I reference.
        /// </summary>
        private global::boolean.j icon = null;
        private global::boolean.j rolloverIcon = null;
        private global::boolean.j alternateIcon = null;
        /// <summary>
        /// A value of -1 leaves /TP out. Any other value, including 0, is written as an integer.
        /// </summary>
        private int textPosition = -1;

        public AppearanceCharacteristics()
        {
        }

        #region Properties

        public int Rotation
        {
            get { return rotation; }
            set { rotation = value; }
        }

        public string BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; }
        }

        public string BackgroundColor
        {
            get { return backgroundColor; }
            set { backgroundColor = value; }
        }

        public string CaptionText
        {
            get { return captionText; }
            set { captionText = value; }
        }

        public string RolloverCaption
        {
            get { return rolloverCaption; }
            set { rolloverCaption = value; }
        }

        public string AlternateCaption
        {
            get { return alternateCaption; }
            set { alternateCaption = value; }
        }

        public global::boolean.j Icon
        {
            get { return icon; }
            set { icon = value; }
        }

        public global::boolean.j RolloverIcon
        {
            get { return rolloverIcon; }
            set { rolloverIcon = value; }
        }

        public global::boolean.j AlternateIcon
        {
            get { return alternateIcon; }
            set { alternateIcon = value; }
        }

        public int TextPosition
        {
            get { return textPosition; }
            set { textPosition = value; }
        }
        #endregion

        /// <summary>
        /// Passes the caller's nextObjectId counter by reference through icon, rollover icon and
        /// alternate icon in that order, then through the base class. Each later call sees any
        /// change made by the earlier ones.
        /// </summary>
        internal override void @abstract(ref int nextObjectId)
        {
            if (icon != null)  icon.@abstract(ref nextObjectId);
            if (rolloverIcon != null)  rolloverIcon.@abstract(ref nextObjectId);
            if (alternateIcon != null)  alternateIcon.@abstract(ref nextObjectId);

            base.@abstract(ref nextObjectId);
        }

        internal override void @break(System.IO.Stream stream, ref int offset)
        {
            // Returns before doing anything, children included, when this object is already
            // flagged as saved and the stream is the one it was last saved to. A different stream
            // gets a full write.
            if (isObjectSaved && lastSaveObjectStream == stream) return;

            if (icon != null)
            {
                // Each icon gets this object's document and is written first with the shared
                // offset. Its object therefore comes before the dictionary that refers to it in
                // the stream.
                icon.Document = document;
                icon.@break(stream, ref offset);
            }
            if (rolloverIcon != null)
            {
                rolloverIcon.Document = document;
                rolloverIcon.@break(stream, ref offset);
            }
            if (alternateIcon != null)
            {
                alternateIcon.Document = document;
                alternateIcon.@break(stream, ref offset);
            }

            // The base write runs after the icons and before this object's own text is built.
            base.@break(stream, ref offset);

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            string sbtmp = "";
            // The header uses objectID with generation 0. For example, ID 15 gives "15 0 obj"
            // followed by the opening of the dictionary.
            sb.AppendFormat("{0} 0 obj\n<<\n", objectID);

            if (rotation != -1)
            {
                sb.AppendFormat("/R {0}\n", rotation);
            }
            if (borderColor != "")
            {
                sb.AppendFormat("/BC {0}\n", borderColor);
            }
            if (backgroundColor != "")
            {
                sb.AppendFormat("/BG {0}\n", backgroundColor);
            }
            if (captionText != "")
            {
                // The caption is turned into bytes and passed to bgn together with the document's
                // security manager and this object's ID, and the returned string becomes the /CA
                // value. A null caption passes the != "" test, and GetBytes then throws.
                sbtmp = global::@abstract.@do.bgn(document.SecurityManager, objectID, 0, System.Text.Encoding.ASCII.GetBytes(captionText));
                sb.AppendFormat("/CA {0}\n", sbtmp);
            }
            if (rolloverCaption != "")
            {
                sbtmp = global::@abstract.@do.bgn(document.SecurityManager, objectID, 0, System.Text.Encoding.ASCII.GetBytes(rolloverCaption));
                sb.AppendFormat("/RC {0}\n", sbtmp);
            }
            if (alternateCaption != "")
            {
                sbtmp = global::@abstract.@do.bgn(document.SecurityManager, objectID, 0, System.Text.Encoding.ASCII.GetBytes(alternateCaption));
                sb.AppendFormat("/AC {0}\n", sbtmp);
            }
            if (icon != null)
            {
                // Icons are written as indirect references. For example, an icon with ObjectID 20
                // gives "/I 20 0 R".
                sb.AppendFormat("/I {0} 0 R\n", icon.ObjectID);
            }
            if (rolloverIcon != null)
            {
                sb.AppendFormat("/RI {0} 0 R\n", rolloverIcon.ObjectID);
            }
            if (alternateIcon != null)
            {
                sb.AppendFormat("/IX {0} 0 R\n", alternateIcon.ObjectID);
            }
            if (textPosition != -1)
            {
                sb.AppendFormat("/TP {0}\n", textPosition);
            }

            sb.Append(">>\nendobj\n");

            writeStringToStream(stream, sb.ToString());
        }

        internal override void @byte(System.IO.Stream stream)
        {
            // write used objects
            if (icon != null) icon.@byte(stream);
            if (rolloverIcon != null) rolloverIcon.@byte(stream);
            if (alternateIcon != null) alternateIcon.@byte(stream);

            base.@byte(stream);
        }

        /// <summary>
        /// The result counts icons only. Each non-null icon for which bcy(countId) is false adds 1
        /// plus its own byvalue result, and the value returned by the base call is not used. For
        /// example, if icon and alternateIcon are unchecked and each returns 0, the result is 2.
        /// </summary>
        internal override int byvalue(Guid countId)
        {
            base.byvalue(countId);
            int t = 0;
            if (icon != null && !icon.bcy(countId))
            {
                t++;
                t += icon.byvalue(countId);
            }
            if (rolloverIcon != null && !rolloverIcon.bcy(countId))
            {
                t++;
                t += rolloverIcon.byvalue(countId);
            }
            if (alternateIcon != null && !alternateIcon.bcy(countId))
            {
                t++;
                t += alternateIcon.byvalue(countId);
            }
            // The flag is set after counting, however many icons contributed.
            isObjectCounted = true;
            return t;
        }
    }
}
