/*
 * Stores an origin point. When drawn, it writes a translation based on the canvas's absolute
 * origin, then resets the canvas to origin (0, page height) with x running rightward and y
 * downward.
 */
using System.Globalization;
using System.IO;
using System.Text;

using GARSALIX.Components.PDF4NET.Graphics;

namespace PdfOrigins
{
	internal class ImageMask : PDFGraphic
	{
		public ImageMask ()
		{
			pointsCount = 1;
			pointsList = new PDFPoint[pointsCount];
			pointsList[0] = new PDFPoint ();
		}

		public float XOrigin
		{
			get { return pointsList[0].X; }
			set { pointsList[0].X = value; }
		}

		public float YOrigin
		{
			get { return pointsList[0].Y; }
			set { pointsList[0].Y = value; }
		}

		internal override void Draw (Stream stream, ref int newObjectID)
		{
			// writing transformation stream
			float x, y;

			// x is never positive, because a non-negative origin is negated and a negative one is
			// kept; for example, 50 and -50 both give -50.
			if (ownerCanvas.AbsoluteXOrigin >= 0)
				x = -ownerCanvas.AbsoluteXOrigin;
			else
				x = ownerCanvas.AbsoluteXOrigin;

			y = ownerCanvas.Page.Height - ownerCanvas.AbsoluteYOrigin;
			StringBuilder sb = new StringBuilder (32);
			sb.AppendFormat (CultureInfo.InvariantCulture, "1 0 0 1 {0} {1} cm\r", x, y);
			writeStringToStream (stream, sb.ToString ());
			ownerCanvas.AbsoluteXOrigin = 0;
			ownerCanvas.AbsoluteYOrigin = ownerCanvas.Page.Height;
			ownerCanvas.XAxisDirection = 1;
			ownerCanvas.YAxisDirection = -1;
		}
	}
}
