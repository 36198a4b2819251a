/*
 * Places an imported page's content on the current page as a scaled, rotated and clipped block of
 * PDF operators. Draw writes the placement matrices, the clip rectangle and the raw imported
 * bytes, then closes with Q q and a page-height translation. WriteRotatedContent writes only the
 * opening operators, adjusted for rotated imported pages and offset by the content's X and Y, and
 * DrawAfterResource starts with the Q that closes the state it leaves open.
 */
using System;
using System.IO;
using System.Text;

using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Shapes;
using GARSALIX.Components.PDF4NET.PDFFile;
using PdfColorSpaces;

namespace PdfImportedPages
{
	internal sealed class ImportedPageRecord : PDFRectangularObject
	{
		PDFImportedContent	importedContent;
		float				orientation;

		public ImportedPageRecord (PDFImportedContent importedContent)
		{
			orientation = 0;
			this.importedContent = importedContent;
		}

		internal PDFImportedContent ImportedContent
		{
			get { return importedContent; }
			set { importedContent = value; }
		}
		
		PDFBrush Brush
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
		public float Orientation 
		{
			get { return orientation; }
			set { orientation = value; }
		}
		
		internal override void Draw (Stream stream, ref int newObjectID)
		{
			Width = Math.Abs (Width);
			Height = Math.Abs (Height);

			float sin = (float) Math.Sin (Orientation * Math.PI / 180);
			float cos = (float) Math.Cos (Orientation * Math.PI / 180);

			StringBuilder sb = new StringBuilder (64);
			// At Orientation 0 the origin is (left, pageHeight - Height - top), the box's
			// lower-left corner; at 90, sin 1 and cos 0 give (left + Height, pageHeight - top).
			float x = (ownerCanvas.LogicalUnit.ToPDFUnitX (Left) + Height * sin); 			// Taking into consideration the orientation
			float y = (ownerCanvas.LogicalUnit.ToPDFUnitY (ownerCanvas.Page.Height) - Height * cos - ownerCanvas.LogicalUnit.ToPDFUnitY (Top)); // Taking into consideration the orientation
			// The leading Q needs a q already open on the canvas, and the new q confines the
			// matrices and clip that follow.
			sb.AppendFormat ("Q\nq\n1 0 0 1 {0:0.0000} {1:0.0000} cm\n", x, y);
			sb.AppendFormat ("{0:0.0000} {1:0.0000} {2:0.0000} {3:0.0000} 0 0 cm\n", cos, sin, -sin, cos);
			// Shifts by the clip offset in output units; the y term is the clip's distance from
			// the content bottom, because ClipTop counts from the top. Example: content height
			// 800, ClipTop 100 and ClipHeight 600 give 100, times Height/600.
			sb.AppendFormat ("1 0 0 1 -{0:0.0000} -{1:0.0000} cm\n", Width / importedContent.ClipWidth * importedContent.ClipLeft, Height / importedContent.ClipHeight * (importedContent.Height - importedContent.ClipHeight - importedContent.ClipTop));
			// 'h W n' clips to the Width x Height window at that offset without painting.
			sb.AppendFormat ("{0:0.0000} {1:0.0000} {2:0.0000} {3:0.0000} re\nh W n\n", Width / importedContent.ClipWidth * importedContent.ClipLeft, Height / importedContent.ClipHeight * (importedContent.Height - importedContent.ClipHeight - importedContent.ClipTop), Width, Height);
			// Example: ClipWidth 300 and Width 150 give an x scale of 0.5, so the clip window
			// fills the box.
			sb.AppendFormat ("{0:0.0000} 0 0 {1:0.0000} 0 0 cm\n", Width / importedContent.ClipWidth, Height / importedContent.ClipHeight);
			writeStringToStream (stream, sb.ToString ());

			stream.Write (importedContent.ContentStream, 0, importedContent.ContentStream.Length);

			StringBuilder sb2 = new StringBuilder ();
			// Resets both colour spaces to DeviceRGB after restoring state and translating by page
			// height.
			sb2.AppendFormat ("\nQ\nq\n1 0 0 1 0 {0:0.000} cm\n/DeviceRGB CS\n/DeviceRGB cs\n", ownerCanvas.LogicalUnit.ToPDFUnitY (ownerCanvas.Page.Height));
			writeStringToStream (stream, sb2.ToString ());
		}

		internal void WriteRotatedContent (Stream stream, ref int newObjectID)
		{
			Width = Math.Abs (Width);
			Height = Math.Abs (Height);

			float sin = (float) Math.Sin (Orientation * Math.PI / 180);
			float cos = (float) Math.Cos (Orientation * Math.PI / 180);

			StringBuilder sb = new StringBuilder (64);
			float x = (ownerCanvas.LogicalUnit.ToPDFUnitX (Left) + Height * sin);			// Taking into consideration the orientation
			float y = (ownerCanvas.LogicalUnit.ToPDFUnitY (ownerCanvas.Page.Height) - Height * cos - ownerCanvas.LogicalUnit.ToPDFUnitY (Top)); // Taking into consideration the orientation
			sb.Append ("Q\nq\n");

			// Only Rotate 90, -90 or 270 adds a rotation and shift before placement; 0 and 180 add
			// nothing here.
			if (ownerCanvas.Page is PDFImportedPage)
			{
				PDFImportedPage importedPage = (PDFImportedPage)ownerCanvas.Page;
				if (importedPage.Rotate == 90)
				{
					sb.Append ("0 1 -1 0 0 0 cm\n");
					sb.AppendFormat ("1 0 0 1 0 {0:0.####} cm\n", -ownerCanvas.LogicalUnit.ToPDFUnitY (ownerCanvas.Page.Height));
				}

				if (importedPage.Rotate == -90 || importedPage.Rotate == 270)
				{
					sb.AppendFormat ("1 0 0 1 0 {0:0.####} cm\n", ownerCanvas.Page.LogicalUnit.ToPDFUnitY (importedPage.Width));
					sb.Append ("0 -1 1 0 0 0 cm\r");
				}
			}
			
			sb.AppendFormat ("1 0 0 1 {0:0.####} {1:0.####} cm\n", x, y);
			sb.AppendFormat ("{0:0.####} {1:0.####} {2:0.####} {3:0.####} 0 0 cm\n", cos, sin, -sin, cos);
			// Unlike Draw, this adds the content's X and Y to the clip offsets and writes no
			// content bytes.
			sb.AppendFormat ("1 0 0 1 {0:0.####} {1:0.####} cm\n", -(Width / importedContent.ClipWidth) * (importedContent.ClipLeft + importedContent.X), -(Height / importedContent.ClipHeight) * (importedContent.Height - importedContent.ClipHeight - importedContent.ClipTop + importedContent.Y));
			sb.AppendFormat ("{0:0.####} {1:0.####} {2:0.####} {3:0.####} re\nh W n\n", Width / importedContent.ClipWidth * (importedContent.ClipLeft + importedContent.X), Height / importedContent.ClipHeight * (importedContent.Height - importedContent.ClipHeight - importedContent.ClipTop + importedContent.Y), Width, Height);
			sb.AppendFormat ("{0:0.####} 0 0 {1:0.####} 0 0 cm\n", Width / importedContent.ClipWidth, Height / importedContent.ClipHeight);
			writeStringToStream (stream, sb.ToString ());
		}
		
		internal void DrawAfterResource (Stream stream, ref int newObjectID)
		{
			StringBuilder sb = new StringBuilder ();
			sb.AppendFormat ("\nQ\nq\n{0}\n{1}\n", GraphicsHelper.SetStroke (ownerCanvas.Page.Document.ColorSpace, true), GraphicsHelper.SetStroke (ownerCanvas.Page.Document.ColorSpace, false));

			// Rotate 0 shifts up by CropBottom plus page height, 90 only rotates, and -90 or 270
			// translate then rotate; other values, including 180, add nothing. Pages that are not
			// imported get a plain page-height translation.
			if (ownerCanvas.Page is PDFImportedPage)
			{
				PDFImportedPage importedPage = (PDFImportedPage)ownerCanvas.Page;
				if (importedPage.Rotate == 0)
					sb.AppendFormat ("1 0 0 1 0 {0:0.####} cm\n", importedPage.CropBottom + ownerCanvas.Page.LogicalUnit.ToPDFUnitY (importedPage.Height));
				if (importedPage.Rotate == 90)
					sb.Append ("0 1 -1 0 0 0 cm\n");
				
				if (importedPage.Rotate == -90 || importedPage.Rotate == 270)
				{
					sb.AppendFormat ("1 0 0 1 {0:0.####} {1:0.####} cm\n", ownerCanvas.Page.LogicalUnit.ToPDFUnitY (importedPage.Height), ownerCanvas.Page.LogicalUnit.ToPDFUnitY (importedPage.Width));
					sb.Append ("0 -1 1 0 0 0 cm\r");
				}
			}
			else
				sb.AppendFormat ("1 0 0 1 0 {0:0.0000} cm\n", ownerCanvas.Page.LogicalUnit.ToPDFUnitY (ownerCanvas.Page.Height));
			
			writeStringToStream (stream, sb.ToString ());
		}
	}//end ImportedPageRecord
}//end PdfImportedPages
