using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;

namespace GARSALIX.Components.PDF4NET.Graphics.Shapes
{
	/// <summary>
	/// This class implements an ellipse.
	/// </summary>
    public sealed class PDFEllipse : PDFRectangularObject
    {
        #region Constructors

        /// <summary>
        /// Creates an instance for the <see cref="PDFEllipse"/> class.
        /// </summary>
        /// <param name="pen">An instance of <see cref="PDFPen"/> class or null.</param>
        /// <param name="brush">An instance of <see cref="PDFBrush"/> class or null.</param>
        /// <param name="top">The top of this ellipse.</param>
        /// <param name="left">The left of this ellipse.</param>
        /// <param name="width">The width of this ellipse.</param>
        /// <param name="height">The height of this ellipse.</param>
        /// <remarks>If pen is null then this ellipse will be drawn without a border line.</remarks>
        /// <remarks>If brush is null then this ellipse will be drawn without a filling.</remarks>
        public PDFEllipse(PDFPen pen, PDFBrush brush, float top, float left, float width, float height)
            : base(pen, brush, left, top, width, height)
        {
        }

        /// <summary>
        /// Creates an instance for the <see cref="PDFEllipse"/> class.
        /// </summary>
        public PDFEllipse()
        {
        }

        /// <summary>
        /// Creates an instance for the <see cref="PDFEllipse"/> class.
        /// </summary>
        /// <param name="pen">An instance of <see cref="PDFPen"/> class or null.</param>
        /// <param name="brush">An instance of <see cref="PDFBrush"/> class or null.</param>
        /// <param name="rect">The rectangle that describe this ellipse.</param>
        /// <remarks>If pen is null then this ellipse will be drawn without a border line.</remarks>
        /// <remarks>If brush is null then this ellipse will be drawn without a filling.</remarks>
        public PDFEllipse(PDFPen pen, PDFBrush brush, RectangleF rect)
            : base(pen, brush, rect.Left, rect.Top, rect.Width, rect.Height)
        {
        }

        #endregion

		internal override void pdf4net_symbol00003(Stream pdfStream, ref int counter)
		{
			// With neither pen nor brush there is nothing to paint, so no operators are written at
			// all.
			if (Pen == null && Brush == null)
				return;

			string paintOperator;
			// The paint operator follows what is present: fill only (f), stroke only (S), or both
			// (B).
			if (Pen == null)
				paintOperator = "f";
			else
			if (Brush == null)
				paintOperator = "S";
			else
				paintOperator = "B";

			// The base writer gets its own counter, so the caller's counter is never advanced
			// here.
			int baseCounter = 0;
			base.pdf4net_symbol00003 (pdfStream, ref baseCounter);

			// Width and height are made positive in place, which changes this object's stored
			// size.
			Width = Math.Abs (Width);
			Height = Math.Abs (Height);

			StringBuilder sb = new StringBuilder (64);

			// 0.5523 is the Bézier control-point factor for a quarter circle, about 4 * (sqrt(2) -
			// 1) / 3.
			float kappa = 0.5523f;
			float centerX = ownerCanvas.pdf4net_symbol00001().ToPDFUnitX (Left + Width / 2);
			// The canvas factor flips the Y direction, both here and when each Y coordinate is
			// written.
			float centerY = ownerCanvas.pdf4net_symbol00001().ToPDFUnitY (Top - ownerCanvas.pdf4net_symbol00009() * Height / 2);
			float radiusX = ownerCanvas.pdf4net_symbol00001().ToPDFUnitX (Width / 2);
			// The vertical radius uses the X unit conversion just like the horizontal one.
			float radiusY = ownerCanvas.pdf4net_symbol00001().ToPDFUnitX (Height / 2);

			// The path starts at the rightmost point, and four cubic curves go through the top,
			// left and bottom before returning to it.
			sb.AppendFormat (CultureInfo.InvariantCulture, "{0:0.000} {1:0.000} m\n", centerX + radiusX, ownerCanvas.pdf4net_symbol00009() * centerY);
			sb.AppendFormat (CultureInfo.InvariantCulture, "{0:0.000} {1:0.000} {2:0.000} {3:0.000} {4:0.000} {5:0.000} c\n", centerX + radiusX, ownerCanvas.pdf4net_symbol00009() * (centerY + radiusY * kappa), centerX + radiusX * kappa, ownerCanvas.pdf4net_symbol00009() * (centerY + radiusY), centerX, ownerCanvas.pdf4net_symbol00009() * (centerY + radiusY));
			sb.AppendFormat (CultureInfo.InvariantCulture, "{0:0.000} {1:0.000} {2:0.000} {3:0.000} {4:0.000} {5:0.000} c\n", centerX - radiusX * kappa, ownerCanvas.pdf4net_symbol00009() * (centerY + radiusY), centerX - radiusX, ownerCanvas.pdf4net_symbol00009() * (centerY + radiusY * kappa), centerX - radiusX, ownerCanvas.pdf4net_symbol00009() * centerY);
			sb.AppendFormat (CultureInfo.InvariantCulture, "{0:0.000} {1:0.000} {2:0.000} {3:0.000} {4:0.000} {5:0.000} c\n", centerX - radiusX, ownerCanvas.pdf4net_symbol00009() * (centerY - radiusY * kappa), centerX - radiusX * kappa, ownerCanvas.pdf4net_symbol00009() * (centerY - radiusY), centerX, ownerCanvas.pdf4net_symbol00009() * (centerY - radiusY));
			sb.AppendFormat (CultureInfo.InvariantCulture, "{0:0.000} {1:0.000} {2:0.000} {3:0.000} {4:0.000} {5:0.000} c\n", centerX + radiusX * kappa, ownerCanvas.pdf4net_symbol00009() * (centerY - radiusY), centerX + radiusX, ownerCanvas.pdf4net_symbol00009() * (centerY - radiusY * kappa), centerX + radiusX, ownerCanvas.pdf4net_symbol00009() * centerY);

			sb.AppendFormat ("{0}\n", paintOperator);
			
			writeStringToStream (pdfStream, sb.ToString());
		}
    }
}
