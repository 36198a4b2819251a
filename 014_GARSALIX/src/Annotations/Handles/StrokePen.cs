using System;
using GARSALIX.Components.EvmeLix.Graphics;

namespace Annotations.Handles
{
	/// <summary>
	/// The pen the annotation drawers stroke with: colour, width, line cap and join, dash style,
	/// dash phase and dash array (read by StrokeStyle through GetLineJoin to GetDashArray).
	/// </summary>
	internal class StrokePen : IDisposable
	{
		private LineJoin2 lineJoin = LineJoin2.Miter;

		private LineCap2 lineCap = LineCap2.Butt;

		private DashStyle2 dashStyle = DashStyle2.Solid;

		private double dashPhase;

		private double[] dashArray;

		internal StrokePen(PDFColor color, double width)
		{
			this.Color = color;
			this.Width = width;
		}

		internal PDFColor Color { get; set; }

		internal double Width { get; set; }

		internal LineJoin2 GetLineJoin()
		{
			return this.lineJoin;
		}

		internal LineCap2 GetLineCap()
		{
			return this.lineCap;
		}

		internal DashStyle2 GetDashStyle()
		{
			return this.dashStyle;
		}

		internal double GetDashPhase()
		{
			return this.dashPhase;
		}

		internal double[] GetDashArray()
		{
			return this.dashArray;
		}

		internal void SetDashStyle(DashStyle2 style)
		{
			this.dashStyle = style;
		}

		/// <summary>
		/// A user dash array; the style becomes Undefined (custom).
		/// </summary>
		internal void SetDashPattern(double[] pattern)
		{
			this.dashArray = pattern;
			this.dashStyle = DashStyle2.Undefined;
		}

		public void Dispose()
		{
		}
	}

	/// <summary>
	/// PDF line cap styles (J operator values 0 to 2).
	/// </summary>
	internal enum LineCap2
	{
		Butt,
		Round,
		ProjectingSquare
	}

	/// <summary>
	/// PDF line join styles (j operator values 0 to 2).
	/// </summary>
	internal enum LineJoin2
	{
		Miter,
		Round,
		Bevel
	}

	/// <summary>
	/// Text placement used by the barcode and annotation text drawers, both as an alignment within
	/// a line and as a position within a box.
	/// </summary>
	internal enum TextAlignment
	{
		Left,
		Center,
		Right,
		Justify,
		LeftTop,
		CenterTop,
		RightTop,
		LeftMiddle,
		CenterMiddle,
		RightMiddle,
		LeftBottom,
		CenterBottom,
		RightBottom,
		// The barcodes name four of the box positions the other way round.
		TopLeft = LeftTop,
		TopCenter = CenterTop,
		BottomLeft = LeftBottom,
		BottomCenter = CenterBottom
	}
}
