/*
 * Holds stroke settings: color, width, line join and cap, and an optional dash pattern with its
 * offset.
 */
using System;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	public class PDFPen
	{
		protected PDFColor color;

		private double width;

		private PDFLineJoin lineJoin;

		private PDFLineCap lineCap;

		private double dashOffset;

		private double[] dashPattern;

		public virtual PDFColor Color
		{
			get
			{
				return color;
			}
			set
			{
				// Plain pens refuse pattern colors; PDFPatternPen overrides this setter to require
				// them.
				if (value is PDFPatternColor)
				{
					throw new ArgumentException("A pattern color can be used only with a pattern pen.");
				}
				color = value;
			}
		}

		public double Width
		{
			get
			{
				return width;
			}
			set
			{
				width = value;
			}
		}

		public PDFLineJoin LineJoin
		{
			get
			{
				return lineJoin;
			}
			set
			{
				lineJoin = value;
			}
		}

		public PDFLineCap LineCap
		{
			get
			{
				return lineCap;
			}
			set
			{
				lineCap = value;
			}
		}

		public double DashOffset
		{
			get
			{
				return dashOffset;
			}
			set
			{
				dashOffset = value;
			}
		}

		public double[] DashPattern
		{
			get
			{
				return dashPattern;
			}
			set
			{
				dashPattern = value;
				// Setting a null pattern also resets the offset to 0.
				if (dashPattern == null)
				{
					dashOffset = 0.0;
				}
			}
		}

		public PDFPen(PDFColor color, double width)
		{
			// Assigning through the virtual Color setter lets a subclass validate the color during
			// construction.
			Color = color;
			Width = width;
			LineJoin = PDFLineJoin.Miter;
			LineCap = PDFLineCap.Flat;
			DashOffset = 0.0;
			DashPattern = null;
		}

		public PDFPen()
			: this(new PDFRgbColor(), 1.0)
		{
		}

		public PDFPen(PDFPen pen)
		{
			if (pen == null)
			{
				throw new ArgumentNullException("pen");
			}
			// A plain pen copied from a pattern pen would hold a pattern color, so this is
			// refused; a PDFPatternPen copying another passes.
			if (pen is PDFPatternPen && !(this is PDFPatternPen))
			{
				throw new ArgumentException("A pen cannot created from a pattern pen.");
			}
			// The color field is written directly, bypassing the Color setter, and the dash array
			// is cloned so the two pens do not share it.
			if (pen.Color != null)
			{
				color = pen.Color.Copy();
			}
			width = pen.Width;
			lineJoin = pen.LineJoin;
			lineCap = pen.LineCap;
			if (pen.DashPattern != null)
			{
				dashPattern = (double[])pen.DashPattern.Clone();
			}
			dashOffset = pen.DashOffset;
		}
	}
}
