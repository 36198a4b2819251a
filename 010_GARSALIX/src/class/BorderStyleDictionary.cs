/*
 * Writes an annotation border style dictionary typed /Border, with an optional width, style and
 * dash array. There are no child objects, so @break checks the saved guard, calls the base class
 * and writes its own text.
 */
using System;
using System.Globalization;
using GARSALIX.Components.PDF4NET.PDFFile;

namespace @class
{
    internal class BorderStyleDictionary : PDFImportedObject
    {
        /// <summary>
        /// A value of -1 leaves /W out. Width is compared exactly, so any other value, including 0,
        /// is written.
        /// </summary>
        private float width = -1;
        private string style = "";
        private string dashArray = "";

        public BorderStyleDictionary()
        {
        }

        #region Properties
        public float Width
        {
            get { return width; }
            set { width = value; }
        }

        public string Style
        {
            get { return style; }
            set { style = value; }
        }

        public string DashArray
        {
            get { return dashArray; }
            set { dashArray = value; }
        }
        #endregion

        internal override void @break(System.IO.Stream stream, ref int offset)
        {
            if (isObjectSaved && lastSaveObjectStream == stream) return;

            base.@break(stream, ref offset);

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.AppendFormat("{0} 0 obj\n<</Type /Border\n", objectID);
            if (width != -1)
            {
                // Width is printed with three decimals in InvariantCulture, so the separator is a
                // period under every culture. For example, 1 becomes "/W 1.000" and 0.75 becomes
                // "/W 0.750".
                sb.AppendFormat(CultureInfo.InvariantCulture, "/W {0:0.000}\n", width);
            }
            if (style != "")
            {
                // Style and dash array are copied unchanged, so they must already be valid PDF
                // syntax.
                sb.AppendFormat("/S {0}\n", style);
            }
            if (dashArray != "")
            {
                sb.AppendFormat("/D {0}\n", dashArray);
            }
            sb.Append(">>\nendobj\n");

            writeStringToStream(stream, sb.ToString());
        }
    }
}
