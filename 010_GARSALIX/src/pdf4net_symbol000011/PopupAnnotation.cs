/*
 * Writes a popup annotation as a PDF dictionary object. There are two write paths, and both build
 * the same dictionary text in a StringBuilder: Rect, flags, Parent, optional border style, name
 * and page reference, the modification date and the colour. pdf4net_symbol00003 writes the text
 * through writeStringToStream. SaveObject skips the object if the document already counts it as
 * saved, writes it, and reports its byte length back to the document. Both paths read
 * parentAnnotation, so it has to be set before either one runs.
 */
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Annotations;
using GARSALIX.Components.PDF4NET.Graphics.Shapes;
using System;
using System.Drawing;
using System.IO;
using System.Text;

namespace pdf4net_symbol000011
{
	internal class PopupAnnotation : PDFAnnotation
	{
		internal PDFAnnotation parentAnnotation = null;

		public PopupAnnotation()
		{
		}

		/// <summary>
		/// caption and contents go into inherited fields, but neither write path here emits them.
		/// </summary>
		public PopupAnnotation(string caption, string contents)
		{
			this.caption = caption;
			this.contents = contents;
		}

		internal PDFAnnotation ParentAnnotation
		{
			get
			{
				return this.parentAnnotation;
			}
			set
			{
				this.parentAnnotation = value;
			}
		}

		/// <summary>
		/// This path writes the /Parent reference as objectID + 1, so the parent is expected to
		/// carry the next object number.
		/// </summary>
		internal override void pdf4net_symbol00003(Stream stream, ref int objectNumber)
		{
			base.pdf4net_symbol00003(stream, ref objectNumber);
			StringBuilder sb = new StringBuilder();
			// The stored Rectangle is mapped through the page and rotate before its LLX, LLY, URX
			// and URY corners are printed.
			PDFRect rect = global::pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00001(this.Rectangle, this.page, this.rotate);
			// /F 24 sets the annotation flag bits 8 and 16, which are NoZoom and NoRotate in the
			// PDF annotation flags.
			sb.AppendFormat("{0} 0 obj\n<<\n/Type /Annot\n/Subtype /Popup\n/Rect [{1:0.###} {2:0.###} {3:0.###} {4:0.###}]\n/F {5}\n/Parent {6} 0 R\n",
				this.objectID, rect.LLX, rect.LLY, rect.URX, rect.URY, 24, this.objectID + 1L);
			if (this.annotationBorder != null)
			{
				// /S takes the first letter of the BorderStyle enum name, and the dash array
				// repeats three times the width, so a width of 2 gives /D [6 6].
				sb.AppendFormat("/BS <</Type /Border /S /{0} /D [{1:0.###} {1:0.###}]",
					this.annotationBorder.BorderStyle.ToString("g").Substring(0, 1), 3f * this.annotationBorder.Width);
				if (this.annotationBorder.Width > 0f)
				{
					sb.AppendFormat("/W {0:0.###}", this.annotationBorder.Width);
				}
				sb.Append(">>\n");
			}
			if (this.id != "" && this.id != null)
			{
				// Prefixing U+FEFF before UTF-16BE encoding produces the byte-order-marked form
				// that PDF text strings use.
				byte[] idBytes = Encoding.BigEndianUnicode.GetBytes("\uFEFF" + this.id);
				sb.AppendFormat("/NM {0}\n", global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(this.page.Document.SecurityManager, (int)this.objectID, 0, idBytes));
			}
			// The date is formatted to an ASCII string and passed through fbl with the object
			// number and generation 0, the same way /NM is.
			byte[] dateBytes = Encoding.ASCII.GetBytes(global::pdf4net_symbol00001.pdf4net_symbol00004.pdf4net_symbol00001(this.lastModified));
			sb.AppendFormat("/M {0}\n", global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(this.page.Document.SecurityManager, (int)this.objectID, 0, dateBytes));
			if (this.page != null)
			{
				sb.AppendFormat("/P {0} 0 R\n", ((PDFBaseObject)this.page).pdf4net_symbol00001());
			}
			if (this.parentAnnotation.BorderColor != null)
			{
				// Each channel is scaled to the range 0 to 1 with three decimals, so R = 100 gives
				// 0.392.
				sb.AppendFormat("/C [{0:0.000} {1:0.000} {2:0.000}]\n",
					this.parentAnnotation.BorderColor.R / 255f,
					this.parentAnnotation.BorderColor.G / 255f,
					this.parentAnnotation.BorderColor.B / 255f);
			}
			sb.Append(">>\nendobj\n");
			this.writeStringToStream(stream, sb.ToString());
		}

		/// <summary>
		/// The IsSaved check keeps an object already recorded for this save from being written
		/// twice.
		/// </summary>
		protected internal override void SaveObject(PDFDocument doc, Stream pdfStream)
		{
			if (this.IsSaved(doc.pdf4net_symbol00001()))
			{
				return;
			}
			base.SaveObject(doc, pdfStream);
			StringBuilder sb = new StringBuilder();
			PDFRect rect = global::pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00001(this.Rectangle, this.page, this.rotate);
			// Unlike the other path, /Parent here uses the parent annotation's own object number.
			sb.AppendFormat("{0} 0 obj\n<<\n/Type /Annot\n/Subtype /Popup\n/Rect [{1:0.###} {2:0.###} {3:0.###} {4:0.###}]\n/F {5}\n/Parent {6} 0 R\n",
				this.objectID, rect.LLX, rect.LLY, rect.URX, rect.URY, 24, ((PDFBaseObject)this.parentAnnotation).pdf4net_symbol00001());
			if (this.annotationBorder != null)
			{
				sb.AppendFormat("/BS <</Type /Border /S /{0} /D [{1:0.###} {1:0.###}]",
					this.annotationBorder.BorderStyle.ToString("g").Substring(0, 1), 3f * this.annotationBorder.Width);
				if (this.annotationBorder.Width > 0f)
				{
					sb.AppendFormat("/W {0:0.###}", this.annotationBorder.Width);
				}
				sb.Append(">>\n");
			}
			if (this.id != "" && this.id != null)
			{
				byte[] idBytes = Encoding.BigEndianUnicode.GetBytes("\uFEFF" + this.id);
				sb.AppendFormat("/NM {0}\n", global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(doc.SecurityManager, (int)this.objectID, 0, idBytes));
			}
			byte[] dateBytes = Encoding.ASCII.GetBytes(global::pdf4net_symbol00001.pdf4net_symbol00004.pdf4net_symbol00001(this.lastModified));
			sb.AppendFormat("/M {0}\n", global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(doc.SecurityManager, (int)this.objectID, 0, dateBytes));
			if (this.page != null)
			{
				sb.AppendFormat("/P {0} 0 R\n", ((PDFBaseObject)this.page).pdf4net_symbol00001());
			}
			if (this.parentAnnotation.BorderColor != null)
			{
				// The 0.#### format allows four decimals, so 100 / 255 prints as 0.3922.
				sb.AppendFormat("/C [{0:0.####} {1:0.####} {2:0.####}]\n",
					this.parentAnnotation.BorderColor.R / 255f,
					this.parentAnnotation.BorderColor.G / 255f,
					this.parentAnnotation.BorderColor.B / 255f);
			}
			sb.Append(">>\nendobj\n");
			// The difference between the stream positions before and after the write is the
			// object's byte length, which is handed to the document together with objectID.
			long startPosition = pdfStream.Position;
			this.WriteObjectToStream(pdfStream, sb);
			long endPosition = pdfStream.Position;
			doc.pdf4net_symbol00001(this.objectID, endPosition - startPosition);
		}
	}
}
