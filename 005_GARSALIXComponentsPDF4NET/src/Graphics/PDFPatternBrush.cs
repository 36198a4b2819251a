/*
 * A brush whose Color may only be a non-null pattern color. It also carries a separate paint color
 * for uncolored patterns, which may be any non-pattern color or null.
 */
using System;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	public class PDFPatternBrush : PDFBrush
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
					throw new ArgumentException("Only a pattern color can be used with a pattern brush.");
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
				// Null passes this check, so the paint color can be cleared.
				if (value is PDFPatternColor)
				{
					throw new ArgumentException("The paint color for an uncolored pattern cannot be another pattern color.");
				}
				uncoloredPatternPaintColor = value;
			}
		}

		public PDFPatternBrush(PDFPatternColor color)
			: base(color)
		{
		}
	}
}
