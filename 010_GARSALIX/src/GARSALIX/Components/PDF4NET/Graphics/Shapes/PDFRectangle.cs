using System;
using System.IO;
using System.Drawing;
using System.Text;
using System.Globalization;

namespace GARSALIX.Components.PDF4NET.Graphics.Shapes
{
	/// <summary>
	/// Summary description for PDFRectangle.
	/// </summary>
	public class PDFRectangle : PDFRectangularObject
	{

		/// <summary>
		/// Orientation of this rectangle.
		/// This represents the rotation of the rectangle around its upper left corner in degrees.
		/// </summary>
		protected float orientation;
 
		/// <summary>
		/// Creates a new PDFRectangle object.
		/// </summary>
		/// <param name="pen">The <see cref="PDFPen">pen</see> with which the border of this rectangle will be painted.</param>
		/// <param name="brush">The <see cref="PDFBrush">brush</see> with which the interior of the rectangle will be painted.</param>
		/// <param name="top">The top coordinate of this rectangle in points.</param>
		/// <param name="left">The left coordinate of this rectangle in points.</param>
		/// <param name="width">The width of the rectangle in units.</param>
		/// <param name="height">The height of this rectangle in units.</param>
		/// <param name="orientation">The orientation of this rectangle in degrees, clockwise from 0 to 359.9. This is the angle that this rectangle
		/// should be rotated around its upper left corner, relative to 0-oriented rectangle.</param>
		public PDFRectangle(PDFPen pen, PDFBrush brush, float top, float left, float width, float height, float orientation) : base(pen, brush, left, top, width, height)
		{
			this.orientation = orientation;
		}

		/// <summary>
		/// Creates a 0x0 empty rectangle.
		/// </summary>
		public PDFRectangle() 
		{
			orientation = 0;
		}

		/// <summary>
		/// Creates a PDFRectangle object that uses specified <see cref="PDFPen">pen </see>and 
		/// <see cref="PDFBrush">brush </see> for painting its border and interior.
		/// </summary>
		/// <param name="pen">The <see cref="PDFPen">pen</see> with which the border of this rectangle will be drawn. If this parameter is set to null, the border of this rectangle will not be drawn.</param>
		/// <param name="brush">The <see cref="PDFBrush">brush</see> with which the interior of this rectangle will be drawn. If this parameter is set to null, the interior of this rectangle will not be drawn.</param>
		/// <param name="rect">The <see cref="System.Drawing.RectangleF">RectangleF</see> structure that represents the location and size of this rectangle.</param>
		/// <param name="orientation">The orientation of this rectangle in degrees, clockwise from 0 to 359.9. This is the angle that this 
		/// rectangle should be rotated around its upper left corner.</param>
		public PDFRectangle(PDFPen pen, PDFBrush brush, RectangleF rect, float orientation) : base(pen, brush, rect.Left, rect.Top, rect.Width, rect.Height)
		{
			this.orientation = orientation;
		}

		/// <summary>
		/// Gets or sets the orientation of this rectangle. 
		/// This represents the rotation of the rectangle around its upper left corner in degrees.
		/// </summary>
		public float Orientation
		{
			get
			{
				return orientation;
			}
			set
			{
				orientation = value;
			}
		}

		internal override void SaveContent(Stream pdfStream, ref int currentSavedPage)
		{
			int objectPage = 0;
			// The base call gets its own page counter, so currentSavedPage is only read here,
			// never changed.
			base.SaveContent (pdfStream, ref objectPage);
			//perform current object validation
			if ((currentSavedPage == -1) || (Pen == null && Brush == null)) 
				return;
			
			string path;
			// Only the brush gives "f" (fill), only the pen gives "S" (stroke), both give "B"
			// (fill, then stroke).
			if (Pen == null)
				path = "f";
			else if (Brush == null)
				path = "S";
			else
				path = "B";

			// A negative width or height is flipped to positive and kept on the object, so the
			// later getters return the absolute value too.
			Width = Math.Abs (Width);
			Height = Math.Abs(Height);

			StringBuilder pdfCode = new StringBuilder(64);

			// The re operator takes a lower corner, so top is moved by one height in the direction
			// of the canvas Y sign.
			float left = Left, top = Top - ownerCanvas.YSign() * Height;

			// A rotated rectangle is drawn at the origin of a rotated matrix, and the offset goes
			// into the cm translation instead.
			if (Orientation != 0.0)
			{
				//first rotate the matrix around left upper corner of this rectangle
				float sinOrient, cosOrient;
				sinOrient = (float) Math.Sin(Orientation * Math.PI / 180.0);
				cosOrient = (float) Math.Cos(Orientation * Math.PI / 180.0);

				left = 0; top = 0;
			
				// The cm matrix is [cos sin -sin cos tx ty]; the translation adds Height*sin to X
				// and takes Height*cos from Y, so the lower corner at the origin lands where it
				// should. At 90 degrees sin is 1 and cos is 0, so tx moves by one Height and ty
				// stays at Top.
				pdfCode.AppendFormat(CultureInfo.InvariantCulture, "q\n{0:0.####} {1:0.####} {2:0.####} {3:0.####} {4:0.####} {5:0.####} cm\n",   
					cosOrient, sinOrient, -sinOrient, cosOrient, ownerCanvas.XSign() * ownerCanvas.Unit.ToPDFUnitX(Left + ownerCanvas.XSign() * Height * sinOrient),
					ownerCanvas.YSign() * ownerCanvas.Unit.ToPDFUnitY(Top - ownerCanvas.YSign() * Height * cosOrient)
				);
			}

			pdfCode.AppendFormat(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} {2:0.####} {3:0.####} re\n{4}\n",
				ownerCanvas.XSign() * ownerCanvas.Unit.ToPDFUnitX(left),
				ownerCanvas.YSign() * ownerCanvas.Unit.ToPDFUnitY(top),
				ownerCanvas.Unit.ToPDFUnitX(Width),
				ownerCanvas.Unit.ToPDFUnitY(Height),
				path
			);

			// Closes the q save opened for rotation so the matrix does not carry over to later
			// drawing.
			if (Orientation != 0.0)
				pdfCode.Append("Q\n");

			writeStringToStream(pdfStream, pdfCode.ToString());
		}
	}
}
