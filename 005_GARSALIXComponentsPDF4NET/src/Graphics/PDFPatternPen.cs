/*
 * A pen restricted to pattern colors, carrying the non-pattern color that paints an uncolored
 * pattern; it adds only these checks to PDFPen's width, join, cap and dash settings.
 */
using System;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	public class PDFPatternPen : PDFPen
	{
		private PDFColor uncoloredPatternPaintColor;

		public override PDFColor Color
		{
			get
			{
				return color;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("Color", "Pattern color cannot be null.");
				}
				if (!(value is PDFPatternColor))
				{
					throw new ArgumentException("Only a pattern color can be used with a pattern pen.");
				}
				color = value;
			}
		}

		public PDFColor UncoloredPatternPaintColor
		{
			get
			{
				return uncoloredPatternPaintColor;
			}
			set
			{
				if (value is PDFPatternColor)
				{
					throw new ArgumentException("The paint color for an uncolored pattern cannot be another pattern color.");
				}
				uncoloredPatternPaintColor = value;
			}
		}

		/// <summary>
		/// PDFPen's constructor assigns through the virtual Color property, so the override above
		/// rejects a null or non-pattern color here.
		/// </summary>
		public PDFPatternPen(PDFPatternColor color, double width)
			: base(color, width)
		{
		}

		/// <summary>
		/// Copies the given pattern pen, its uncolored pattern paint color included.
		/// </summary>
		public PDFPatternPen(PDFPatternPen pen)
			: base(pen)
		{
			// A null pen never reaches this line because the base copy constructor throws first.
			uncoloredPatternPaintColor = pen.UncoloredPatternPaintColor != null ? pen.UncoloredPatternPaintColor.Copy() : null;
		}
	}
}
