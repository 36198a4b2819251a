using System;
using System.IO;
using System.Drawing;
using System.Text;
using System.Globalization;

namespace GARSALIX.Components.PDF4NET.Graphics.Shapes
{
	/// <summary>
	/// Summary description for PDFRoundRectangle.
	/// </summary>
	public class PDFRoundRectangle : PDFRectangle
	{
		/// <summary>
		/// Represents the width of the round angle in units.
		/// </summary>
		protected float ellipseWidth;

		/// <summary>
		/// Represents the height of the round angle in units.
		/// </summary>
		protected float ellipseHeight;

		/// <summary>
		/// Creates a new PDFRoundRectangle object, using the specified <see cref="PDFPen">pen</see> and <see cref="PDFBrush">brush</see>
		/// for painting its border and it interior.
		/// </summary>
		/// <param name="top">The top coordinate of this rectangle in points.</param>
		/// <param name="left">The left coordinate of this rectangle in points.</param>
		/// <param name="width">The width of the rectangle in units.</param>
		/// <param name="height">The height of this rectangle in units.</param>
		/// <param name="ellipseWidth">The width of the round angle in units.</param>
		/// <param name="ellipseHeight">The height of the round angle in units.</param>
		/// <param name="pen">The <see cref="PDFPen">pen</see> with which the border of this rectangle will be painted.</param>
		/// <param name="brush">The <see cref="PDFBrush">brush</see> with which the interior of this rectangle will be painted.</param>
		/// <param name="orientation">The orientation of this rectangle in degrees, clockwise from 0 to 359.9. This is the angle that this rectangle
		/// should be rotated around its upper left corner, relative to 0-oriented rectangle.</param>
		public PDFRoundRectangle(PDFPen pen, PDFBrush brush, float left, float top, float width, float height, float ellipseWidth, float ellipseHeight, float orientation) : base(pen, brush, top, left, width, height, orientation)
		{
			this.ellipseWidth = ellipseWidth;
			this.ellipseHeight = ellipseHeight;
		}

		/// <summary>
		/// Creates an 0x0 empty round rectangle.
		/// </summary>
		public PDFRoundRectangle()
		{
		}

		/// <summary>
		/// Creates a PDFRoundRectangle object that uses specified <see cref="PDFPen">pen </see>and 
		/// <see cref="PDFBrush">brush </see> for painting its border and interior.
		/// </summary>
		/// <param name="pen">The <see cref="PDFPen">pen</see> with which the border of this rectangle will be drawn. If this parameter is set to null, the border of this rectangle will not be drawn.</param>
		/// <param name="brush">The <see cref="PDFBrush">brush</see> with which the interior of this rectangle will be drawn. If this parameter is set to null, the interior of this rectangle will not be drawn.</param>
		/// <param name="rect">The <see cref="System.Drawing.RectangleF">RectangleF</see> structure that represents the location and size of this rectangle.</param>
		/// <param name="ellipseWidth">The width of the round angle in units.</param>
		/// <param name="ellipseHeight">The height of the round angle in units.</param>
		/// <param name="orientation">The orientation of this rectangle in degrees, clockwise from 0 to 359.9. This is the angle that this 
		/// rectangle should be rotated around its upper left corner.</param>
		public PDFRoundRectangle(PDFPen pen, PDFBrush brush, RectangleF rect, float ellipseWidth, float ellipseHeight, float orientation) : base(pen, brush, rect.Top, rect.Left, rect.Width, rect.Height, orientation)
		{
			this.ellipseWidth = ellipseWidth;
			this.ellipseHeight = ellipseHeight;
		}

		/// <summary>
		/// Gets or sets the width of round angle.
		/// </summary>
		public float EllipseWidth
		{
			get
			{
				return ellipseWidth;
			}
			set
			{
				ellipseWidth = value;
			}
		}

		/// <summary>
		/// Gets or sets the height of round angle.
		/// </summary>
		public float EllipseHeight
		{
			get
			{
				return ellipseHeight;
			}
			set
			{
				ellipseHeight = value;
			}
		}

		internal override void SaveContent(Stream pdfStream, ref int currentSavedPage)
		{
			// This check runs before the base call, so with neither pen nor brush the base content
			// is skipped as well.
			if (Pen == null && Brush == null)
				return;

			string path;
			if (Pen == null)
				path = "f";
			else if (Brush == null)
				path = "S";
			else
				path = "B";

			// A separate -1 counter is passed down so the PDFRectangle override returns early and
			// draws no plain rectangle under the rounded one.
			int rectPage = -1;
			base.SaveContent (pdfStream, ref rectPage);

			// The absolute sizes are written back here before PDF units are taken.
			Width = Math.Abs(Width);
			Height = Math.Abs(Height);

			StringBuilder pdfCode = new StringBuilder(64);

			// Every value is scaled and signed for the canvas here, before use, so the path below
			// adds plain PDF units.
			float left = ownerCanvas.XSign() * ownerCanvas.Unit.ToPDFUnitX(Left);
			float top = ownerCanvas.YSign() * ownerCanvas.Unit.ToPDFUnitY(Top);
			float width = ownerCanvas.XSign() * ownerCanvas.Unit.ToPDFUnitX(Width);
			float height = ownerCanvas.YSign() * ownerCanvas.Unit.ToPDFUnitY(Height);
			float ellipseWidth = ownerCanvas.XSign() * ownerCanvas.Unit.ToPDFUnitX(this.ellipseWidth);
			float ellipseHeight = ownerCanvas.YSign() * ownerCanvas.Unit.ToPDFUnitY(this.ellipseHeight);

			// When rotated, the path is built at the origin and the cm translation carries the
			// upper left corner; unlike PDFRectangle, no height offset goes into that translation.
			if (orientation != 0.0)
			{
				//first rotate the matrix around left upper corner of this rectangle
				float sinOrient, cosOrient;
				sinOrient = (float) Math.Sin(orientation * Math.PI/180);
				cosOrient = (float) Math.Cos(orientation * Math.PI/180);

				left = 0; top = 0;
			
				pdfCode.AppendFormat(CultureInfo.InvariantCulture, "q\n{0:0.####} {1:0.####} {2:0.####} {3:0.####} {4:0.####} {5:0.####} cm\n",   
					cosOrient, sinOrient, -sinOrient, cosOrient, ownerCanvas.XSign() * ownerCanvas.Unit.ToPDFUnitX(Left),
					ownerCanvas.YSign() * ownerCanvas.Unit.ToPDFUnitY(Top)
				);
			}

			// The path starts half an ellipse width in from the left on the top edge and runs
			// along that edge.
			pdfCode.AppendFormat(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} m {2:0.####} {3:0.####} l\n",
				left + ellipseWidth/2, top,
				left + width - ellipseWidth/2, top
			);

			// Each y operator uses the outer corner as its control point, which curves through the
			// corner to the next edge.
			pdfCode.AppendFormat (CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} {2:0.####} {3:0.####} y\n",
				left + width, top,
				left + width, top + ellipseHeight/2
			);

			// This format has only two placeholders, so the extra two arguments are ignored and
			// one l is written.
			pdfCode.AppendFormat (CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} l\n",
				left + width, top + height - ellipseHeight/2,
				left + width, top + height - ellipseHeight/2
			);

			pdfCode.AppendFormat (CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} {2:0.####} {3:0.####} y\n",
				left + width, top + height,
				left + width - ellipseWidth/2, top + height
			);

			pdfCode.AppendFormat (CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} l\n",
				left + ellipseWidth/2, top + height, 
				left + ellipseWidth/2, top + height
			);

			pdfCode.AppendFormat (CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} {2:0.####} {3:0.####} y\n",
				left, top + height,
				left, top + height - ellipseHeight/2
			);

			pdfCode.AppendFormat (CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} l\n",
				left, top + ellipseHeight/2,
				left, top + ellipseHeight/2
			);

			pdfCode.AppendFormat (CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} {2:0.####} {3:0.####} y\n",
				left, top,
				left + ellipseWidth/2, top
			);

			// The paint operator ends the path; it is chosen from the pen and brush in the same
			// way as PDFRectangle.
			pdfCode.Append (path + "\n");

			if (orientation != 0.0)
				pdfCode.Append("Q\n");

			writeStringToStream(pdfStream, pdfCode.ToString());
		}
	}
}
