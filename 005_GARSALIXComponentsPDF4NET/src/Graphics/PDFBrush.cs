using System;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Represents a brush that is used to fill the canvas
	/// </summary>
	public class PDFBrush
	{
		/// <summary>
		/// Constructs a new instance that uses the black color
		/// </summary>
		public PDFBrush()
			:this(new PDFRgbColor(0, 0, 0))
		{
		}

		/// <summary>
		/// Constructs a new instance with a given color
		/// </summary>
		/// <param name="color">the color</param>
		public PDFBrush(PDFColor color)
		{
			Color = color;
		}

		protected PDFColor color = null;
		
		/// <summary>
		/// Gets or sets a value that determines the color
		/// </summary>
		public virtual PDFColor Color
		{
			get
			{
				return color;
			}
			set
			{
				// Pattern colors are rejected here, so this brush only ever holds a solid color. A
				// null value is still accepted.
				if(value is PDFPatternColor)
					throw new ArgumentException("A pattern color can be used only with a pattern brush.");
				color = value;
			}
		}
	}
}
