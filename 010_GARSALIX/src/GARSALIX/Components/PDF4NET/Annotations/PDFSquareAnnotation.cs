/*
 * Writes a square annotation as a PDF dictionary object. The object carries the rectangle, flags,
 * opacity, border style, page and popup references, text entries, modification date, and interior
 * and border colors. The two writer methods build the same dictionary text step by step, and each
 * runs the base class's version first. pdf4net_symbol00003 hands the text to writeStringToStream.
 * SaveObject skips itself when IsSaved reports true, writes through WriteObjectToStream and
 * reports the written byte count back to the document. Each text entry goes through fbl together
 * with a SecurityManager and this object's ID.
 */
using System;
using System.Text;
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Shapes;

namespace GARSALIX.Components.PDF4NET.Annotations
{
    public class PDFSquareAnnotation : PDFBaseMarkupAnnotation
    {
        /// <summary>
        /// Null means no /IC entry is written for the interior.
        /// </summary>
        private PDFColor interiorColor = null;

        public PDFSquareAnnotation()
        {
        }

        /// <summary>
        /// caption becomes the /T entry and contents the /Contents entry, and each is skipped when
        /// it equals the empty string.
        /// </summary>
        public PDFSquareAnnotation(string caption, string contents)
        {
            this.caption = caption;
            this.contents = contents;
        }

        public PDFColor InteriorColor
        {
            get { return this.interiorColor; }
            set { this.interiorColor = value; }
        }

        internal override void pdf4net_symbol00003(Stream stream, ref int offset)
        {
            base.pdf4net_symbol00003(stream, ref offset);
            StringBuilder sb = new StringBuilder();

            // The annotation rectangle is passed with page and rotate to a converter, and /Rect
            // gets the returned corners, so the written coordinates can differ from Rectangle.
            PDFRect rect = global::pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00001(this.Rectangle, page, rotate);

            // Opacity is held as a percentage and scaled for /CA, so 50 is written as 0.5; flags
            // are written as their integer value.
            sb.AppendFormat("{0} 0 obj\n<<\n/Type /Annot\n/Subtype /Square\n/Rect [{1:0.###} {2:0.###} {3:0.###} {4:0.###}]\n/F {5}\n/CA {6:0.###}\n",
                this.objectID, rect.LLX, rect.LLY, rect.URX, rect.URY, (int)this.flags, this.opacity / 100.0f);

            if (annotationBorder != null)
            {
                // /S takes the first letter of the BorderStyle enum member's name, and both dash
                // entries are three times the width, so width 2 gives /D [6 6].
                sb.AppendFormat("/BS <</Type /Border /S /{0} /D [{1:0.###} {1:0.###}]",
                    this.annotationBorder.BorderStyle.ToString("g").Substring(0, 1), 3 * this.annotationBorder.Width);
                // /W is left out for a zero or negative width.
                if (annotationBorder.Width > 0)
                {
                    sb.AppendFormat("/W {0:0.###}", this.annotationBorder.Width);
                }
                sb.Append(">>\n");
            }

            if (this.page != null)
            {
                sb.AppendFormat("/P {0} 0 R\n", this.page.pdf4net_symbol00001());
            }

            if (this.bs != null)
            {
                sb.AppendFormat("/Popup {0} 0 R\n", this.bs.pdf4net_symbol00001());
            }

            if (this.caption != "")
            {
                // CRLF pairs are collapsed before lone LFs are converted, so "a\r\nb\nc" becomes
                // "a\rb\rc"; in the other order each CRLF would end up as two CRs.
                string strname = this.caption.Replace("\r\n", "\r");
                strname = strname.Replace("\n", "\r");
                byte[] str1 = global::pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00002(strname);
                sb.AppendFormat("/T {0}\n", global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(page.Document.SecurityManager, (int)this.objectID, 0, str1));
            }

            if (this.contents != "")
            {
                string strname = this.contents.Replace("\r\n", "\r");
                strname = strname.Replace("\n", "\r");
                byte[] str1 = global::pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00002(strname);
                sb.AppendFormat("/Contents {0}\n", global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(page.Document.SecurityManager, (int)this.objectID, 0, str1));
            }

            if (this.subject != "" )
            {
                byte[] str2 = global::pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00002(this.subject);
                sb.AppendFormat("/Subj {0}\n", global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(page.Document.SecurityManager, (int)this.objectID, 0, str2));
            }

            if (this.id != "" && id != null)
            {
                // The identifier is encoded as big-endian UTF-16 with a leading U+FEFF byte order
                // mark, and it is written only when it is neither null nor empty.
                byte[] str3 = Encoding.BigEndianUnicode.GetBytes("\xFEFF" + this.id);
                sb.AppendFormat("/NM {0}\n", global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(page.Document.SecurityManager, (int)this.objectID, 0, str3));
            }

            // lastModified is turned into a string by a converter, and its ASCII bytes go through
            // fbl like the other text, so /M is written on every call.
            byte[] str4 = Encoding.ASCII.GetBytes(global::pdf4net_symbol00001.pdf4net_symbol00004.pdf4net_symbol00001(this.lastModified));
            sb.AppendFormat("/M {0}\n", global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(page.Document.SecurityManager, (int)this.objectID, 0, str4));

            if (interiorColor != null)
            {
                // Channels in the 0–255 range are divided by 255, and this three-decimal format
                // prints 255 as 1.000 and 128 as 0.502.
                sb.AppendFormat("/IC [{0:0.000} {1:0.000} {2:0.000}]\n",
                    this.interiorColor.R / 255.0f, this.interiorColor.G / 255.0f, this.interiorColor.B / 255.0f);
            }

            if (borderColor != null)
            {
                sb.AppendFormat("/C [{0:0.000} {1:0.000} {2:0.000}]\n",
                    borderColor.R / 255.0f, borderColor.G / 255.0f, borderColor.B / 255.0f);
            }

            sb.Append(">>\nendobj\n");
            writeStringToStream(stream, sb.ToString());
        }

        protected internal override void SaveObject(PDFDocument doc, Stream pdfStream)
        {
            // Returns before doing anything, including the base call, when IsSaved is true for the
            // value from doc.pdf4net_symbol00001().
            if (IsSaved(doc.pdf4net_symbol00001()))
                return;

            base.SaveObject(doc, pdfStream);

            StringBuilder sb = new StringBuilder();

            PDFRect rect = global::pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00001(this.Rectangle, page, rotate);

            sb.AppendFormat("{0} 0 obj\n<<\n/Type /Annot\n/Subtype /Square\n/Rect [{1:0.###} {2:0.###} {3:0.###} {4:0.###}]\n/F {5}\n/CA {6:0.###}\n",
                this.objectID, rect.LLX, rect.LLY, rect.URX, rect.URY, (int)this.flags, this.opacity / 100.0f);

            if (annotationBorder != null)
            {
                sb.AppendFormat("/BS <</Type /Border /S /{0} /D [{1:0.###} {1:0.###}]",
                    this.annotationBorder.BorderStyle.ToString("g").Substring(0, 1), 3 * this.annotationBorder.Width);
                if (annotationBorder.Width > 0)
                {
                    sb.AppendFormat("/W {0:0.###}", this.annotationBorder.Width);
                }
                sb.Append(">>\n");
            }

            if (this.page != null)
            {
                sb.AppendFormat("/P {0} 0 R\n", this.page.pdf4net_symbol00001());
            }

            if (this.bs != null)
            {
                sb.AppendFormat("/Popup {0} 0 R\n", this.bs.pdf4net_symbol00001());
            }

            if (this.caption != "")
            {
                string strname = this.caption.Replace("\r\n", "\r");
                strname = strname.Replace("\n", "\r");
                byte[] str1 = global::pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00002(strname);
                // This writer takes the SecurityManager from doc, where pdf4net_symbol00003 reads
                // it through page.Document.
                sb.AppendFormat("/T {0}\n", global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(doc.SecurityManager, (int)this.objectID, 0, str1));
            }

            if (this.contents != "")
            {
                string strname = this.contents.Replace("\r\n", "\r");
                strname = strname.Replace("\n", "\r");
                byte[] str1 = global::pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00002(strname);
                sb.AppendFormat("/Contents {0}\n", global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(doc.SecurityManager, (int)this.objectID, 0, str1));
            }

            if (this.subject != "")
            {
                byte[] str2 = global::pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00002(this.subject);
                sb.AppendFormat("/Subj {0}\n", global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(doc.SecurityManager, (int)this.objectID, 0, str2));
            }

            if (this.id != "" && id != null)
            {
                byte[] str3 = Encoding.BigEndianUnicode.GetBytes("\xFEFF" + this.id);
                sb.AppendFormat("/NM {0}\n", global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(doc.SecurityManager, (int)this.objectID, 0, str3));
            }

            byte[] str4 = Encoding.ASCII.GetBytes(global::pdf4net_symbol00001.pdf4net_symbol00004.pdf4net_symbol00001(this.lastModified));
            sb.AppendFormat("/M {0}\n", global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(doc.SecurityManager, (int)this.objectID, 0, str4));

            if (interiorColor != null)
            {
                // The 0.#### format drops trailing zeros, so 255 prints as 1 and 128 as 0.502.
                sb.AppendFormat("/IC [{0:0.####} {1:0.####} {2:0.####}]\n",
                    this.interiorColor.R / 255.0f, this.interiorColor.G / 255.0f, this.interiorColor.B / 255.0f);
            }

            if (borderColor != null)
            {
                sb.AppendFormat("/C [{0:0.####} {1:0.####} {2:0.####}]\n",
                    borderColor.R / 255.0f, borderColor.G / 255.0f, borderColor.B / 255.0f);
            }

            sb.Append(">>\nendobj\n");

            // The stream positions taken around the write give the object's length in bytes. For
            // example, 1000 before and 1250 after reports 250 for this objectID.
            long pos = pdfStream.Position;
            WriteObjectToStream(pdfStream, sb);
            long endpos = pdfStream.Position;

            doc.pdf4net_symbol00001(objectID, endpos - pos);
        }
    }
}
