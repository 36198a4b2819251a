/*
 * Writes a PDF circle annotation as an indirect object. The object is a dictionary holding
 * /Subtype /Circle, the transformed rectangle, flags, opacity, an optional border style, page and
 * popup references, the name, modification date, title, contents, subject, and interior and border
 * colours. SaveToStreamText and SaveObject build the same dictionary text. SaveObject also skips
 * the object if it was already written in the current save pass, and records with the document how
 * many bytes it wrote. Both call the base implementation before writing their own object.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Shapes;

namespace GARSALIX.Components.PDF4NET.Annotations
{
	public class PDFCircleAnnotation : PDFBaseMarkupAnnotation
	{
		/// <summary>
		/// Fill colour for the ellipse; when it is null, no /IC entry is written.
		/// </summary>
		PDFColor _interiorColor;
		
		public PDFCircleAnnotation()
		{
		}
		
		/// <summary>
		/// Sets the title and body text held by the base class; an empty string for either leaves
		/// out the matching /T or /Contents entry.
		/// </summary>
		public PDFCircleAnnotation(string caption, string contents) 
		{
			this.caption = caption;
			this.contents = contents;
		}
				
		public PDFColor InteriorColor
		{
			get{return _interiorColor;}
			set{_interiorColor = value;}
		}
		
		/// <summary>
		/// Builds the annotation dictionary in a StringBuilder and writes it as one string; the
		/// string entries reach the security manager through page.Document, so page must be set.
		/// </summary>
		internal override void SaveToStreamText(System.IO.Stream _FileSelect, ref int b)
		{
			base.SaveToStreamText(_FileSelect, ref b);
			
			StringBuilder sb = new StringBuilder();
			// The rectangle is mapped through the page and rotation before it is written as
			// lower-left and upper-right corners.
			PDFRect rect = SecurityTools.ComputeRectTransform(this.Rectangle, this.page, this.rotate);
			
			// Opacity is divided by 100 for /CA, so an opacity of 50 becomes /CA 0.5; coordinates
			// keep at most three decimals.
			sb.AppendFormat("{0} 0 obj\n"
							+ "<<\n" 
							+ "/Type /Annot\n" 
							+ "/Subtype /Circle\n"
							+ "/Rect [{1:0.###} {2:0.###} {3:0.###} {4:0.###}]\n"
							+ "/F {5}\n"
							+ "/CA {6:0.###}\n",
							this.objectID, 
							rect.LLX, rect.LLY, rect.URX, rect.URY,
							(int)this.flags, this.opacity / 100.0f);
			
			if(null != this.annotationBorder)
			{
				// /S takes the first letter of the border style's enum name, and the dash array
				// uses three times the width for both dash and gap, so a width of 2 gives /D [6
				// 6].
				sb.AppendFormat("/BS <</Type /Border /S /{0} /D [{1:0.###} {1:0.###}]",
				                this.annotationBorder.BorderStyle.ToString("g").Substring(0, 1),
				                3 * annotationBorder.Width);
				// /W is written only for a positive width, inside the same /BS dictionary, which
				// is closed below.
				if(annotationBorder.Width > 0)
				{
					sb.AppendFormat("/W {0:0.###}", annotationBorder.Width);
				}
				sb.Append(">>\n");
			}
			
			if(null != this.page)
			{
				sb.AppendFormat("/P {0} 0 R\n", this.page.GetObjectID());
			}
			
			if(null != this.bs)
			{
				// The object held in bs is referenced as this annotation's popup.
				sb.AppendFormat("/Popup {0} 0 R\n", this.bs.GetObjectID());
			}
			if((null != this.id) && (string.Empty != this.id))
			{
				// The name is encoded as UTF-16 big-endian behind a FEFF byte order mark, the form
				// PDF text strings use to mark Unicode.
				byte[] idBytes = Encoding.BigEndianUnicode.GetBytes("\xFEFF" + id);
				sb.AppendFormat("/NM {0}\n", SecurityTools.EscapeStringForPDF(page.Document.SecurityManager, (int)this.objectID, 0, idBytes));
			}
			
			// /M is always written, whether or not the other optional entries are present, using
			// DateTools' date text as ASCII bytes.
			byte[] lastModifiedBytes = Encoding.ASCII.GetBytes(DateTools.ConvertDateTimeToPDFDate(lastModified));
			sb.AppendFormat("/M {0}\n", SecurityTools.EscapeStringForPDF(page.Document.SecurityManager, (int)this.objectID, 0, lastModifiedBytes));
			
			if(caption != string.Empty)
			{
				// CRLF is replaced first so each line break ends up as a single CR; replacing LF
				// first would turn a CRLF into two CRs.
				string captionText = caption.Replace("\r\n", "\r");
				captionText = captionText.Replace("\n", "\r");
				byte[] captionBytes = SecurityTools.ConvertStringForPDF(captionText);
				sb.AppendFormat("/T {0}\n", SecurityTools.EscapeStringForPDF(page.Document.SecurityManager, (int)this.objectID, 0, captionBytes));
			}
			
			if(contents != string.Empty)
			{
				string contentText = contents.Replace("\r\n", "\r");
				contentText = contentText.Replace("\n", "\r");
				byte[] contentBytes = SecurityTools.ConvertStringForPDF(contentText);
				sb.AppendFormat("/Contents {0}\n", SecurityTools.EscapeStringForPDF(page.Document.SecurityManager, (int)this.objectID, 0, contentBytes));
			}
			
			if(subject != string.Empty)
			{
				// Unlike the title and contents, the subject keeps its line breaks as given.
				byte[] subjBytes = SecurityTools.ConvertStringForPDF(subject);
				sb.AppendFormat("/Subj {0}\n", SecurityTools.EscapeStringForPDF(page.Document.SecurityManager, (int)this.objectID, 0, subjBytes));
			}
			
			if (null != _interiorColor)
			{
				// Each channel is divided by 255 into the 0 to 1 range, so 255, 128, 0 becomes
				// [1.000 0.502 0.000].
				sb.AppendFormat("/IC [{0:0.000} {1:0.000} {2:0.000}]\n", _interiorColor.R / 255F, _interiorColor.G / 255F, _interiorColor.B / 255F);
			}
			
			if(null != borderColor)
			{
				sb.AppendFormat("/C [{0:0.000} {1:0.000} {2:0.000}]\n", borderColor.R / 255F, borderColor.G / 255F, borderColor.B / 255F);
			}
			
			sb.Append(">>\nendobj\n");
			writeStringToStream(_FileSelect, sb.ToString());
		}
		
		protected internal override void SaveObject(PDFDocument doc, Stream pdfStream)
		{
			// Returns early if this object was already written during the current save, so it is
			// emitted once per pass.
			if (IsSaved(doc.GetSaveCounter()))
				return;
			
			base.SaveObject(doc, pdfStream);

			StringBuilder sb = new StringBuilder();
			PDFRect rect = SecurityTools.ComputeRectTransform(this.Rectangle, this.page, this.rotate);
			
			sb.AppendFormat("{0} 0 obj\n"
							+ "<<\n" 
							+ "/Type /Annot\n" 
							+ "/Subtype /Circle\n"
							+ "/Rect [{1:0.###} {2:0.###} {3:0.###} {4:0.###}]\n"
							+ "/F {5}\n"
							+ "/CA {6:0.###}\n",
							this.objectID, 
							rect.LLX, rect.LLY, rect.URX, rect.URY,
							(int)this.flags, this.opacity / 100.0f);
			
			if(null != this.annotationBorder)
			{
				sb.AppendFormat("/BS <</Type /Border /S /{0} /D [{1:0.###} {1:0.###}]",
				                this.annotationBorder.BorderStyle.ToString("g").Substring(0, 1),
				                3 * annotationBorder.Width);
				if(annotationBorder.Width > 0)
				{
					sb.AppendFormat("/W {0:0.###}", annotationBorder.Width);
				}
				sb.Append(">>\n");
			}
			
			if(null != this.page)
			{
				sb.AppendFormat("/P {0} 0 R\n", this.page.GetObjectID());
			}
			
			if(null != this.bs)
			{
				sb.AppendFormat("/Popup {0} 0 R\n", this.bs.GetObjectID());
			}
			if((null != this.id) && (string.Empty != this.id))
			{
				byte[] idBytes = Encoding.BigEndianUnicode.GetBytes("\xFEFF" + id);
				// Here the security manager comes from the doc argument, not from the page.
				sb.AppendFormat("/NM {0}\n", SecurityTools.EscapeStringForPDF(doc.SecurityManager, (int)this.objectID, 0, idBytes));
			}
			
			byte[] lastModifiedBytes = Encoding.ASCII.GetBytes(DateTools.ConvertDateTimeToPDFDate(lastModified));
			sb.AppendFormat("/M {0}\n", SecurityTools.EscapeStringForPDF(doc.SecurityManager, (int)this.objectID, 0, lastModifiedBytes));
			
			if(caption != string.Empty)
			{
				string captionText = caption.Replace("\r\n", "\r");
				captionText = captionText.Replace("\n", "\r");
				byte[] captionBytes = SecurityTools.ConvertStringForPDF(captionText);
				sb.AppendFormat("/T {0}\n", SecurityTools.EscapeStringForPDF(doc.SecurityManager, (int)this.objectID, 0, captionBytes));
			}
			
			if(contents != string.Empty)
			{
				string contentText = contents.Replace("\r\n", "\r");
				contentText = contentText.Replace("\n", "\r");
				byte[] contentBytes = SecurityTools.ConvertStringForPDF(contentText);
				sb.AppendFormat("/Contents {0}\n", SecurityTools.EscapeStringForPDF(doc.SecurityManager, (int)this.objectID, 0, contentBytes));
			}
			
			if(subject != string.Empty)
			{
				byte[] subjBytes = SecurityTools.ConvertStringForPDF(subject);
				sb.AppendFormat("/Subj {0}\n", SecurityTools.EscapeStringForPDF(doc.SecurityManager, (int)this.objectID, 0, subjBytes));
			}
			
			if (null != _interiorColor)
			{
				sb.AppendFormat("/IC [{0:0.000} {1:0.000} {2:0.000}]\n", _interiorColor.R / 255F, _interiorColor.G / 255F, _interiorColor.B / 255F);
			}
			
			if(null != borderColor)
			{
				sb.AppendFormat("/C [{0:0.000} {1:0.000} {2:0.000}]\n", borderColor.R / 255F, borderColor.G / 255F, borderColor.B / 255F);
			}
			
			sb.Append(">>\nendobj\n");

			// The stream positions before and after the write give this object's length in bytes,
			// which is registered with the document under objectID.
			long savedOffset = pdfStream.Position;
			WriteObjectToStream(pdfStream, sb);
			long savedEndOffset = pdfStream.Position;
			
			doc.EnlistReferenceOffset(objectID, savedEndOffset - savedOffset);
		}
	}
}
