using System;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Represents pattern pen.
	/// </summary>
	public class PDFPatternPen : PDFPen
	{
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFPatternPen"/> class with pattern color and width.
        /// This constructor doesn't set line dash pattern, so pen will be solid.
        /// </summary>
        /// <param name="color"> The <see cref="PDFPatternColor"/> object - pattern with which this 
        /// pattern pen will be painted.</param>
        /// <param name="width"> The width of pen in user-space units.</param>
		public PDFPatternPen(PDFPatternColor color, double width)
			: base(color, width)
		{
		}


        /// <summary>
        /// Initializes a new <see cref="PDFPatternPen"/> from an existing <see cref="PDFPatternPen"/>.
        /// </summary>
        /// <param name="pen"> The <see cref="PDFPatternPen"/> to copy from. </param>
		public PDFPatternPen(PDFPatternPen pen)
            : base (pen)
		{
			uncolored_pattern_paint_color = (pen.UncoloredPatternPaintColor != null) ? pen.UncoloredPatternPaintColor.Copy() : null;
		}
		#endregion // Constructors

        #region Properties

        /// <summary>
        /// Gets or sets pen paint color.
        /// </summary>
        /// <returns>
        /// The <see cref="PDFColor"/> object - pattern (<see cref="PDFPatternColor"/> type) with which 
        /// this pattern pen will be painted.
        /// <exception cref="ArgumentNullException">Color property of PDFPatternPen can't be null.</exception>
        /// </returns>
		public override  PDFColor Color
		{
			get
			{
				return color;
			}

			set
			{
				// A pattern pen always holds a non-null pattern color.
				if (value == null)
				{
					throw new System.ArgumentNullException("color", "value");
				}

				// Only pattern colors are accepted here, the reverse of the rule in PDFPen.
				if (!(value is PDFPatternColor))
				{
					throw new System.ArgumentException("Pattern pen can have only other pattern as color");
				}

				color = value;
			}
		}

        /// <summary>
        /// Gets or sets the color of pattern used to paint on pattern in uncolored tiling patterns.
        /// </summary>
        /// <returns>
        /// The <see cref="PDFColor"/> used to paint on pattern (<see cref="PDFPatternColor"/> type etc...) 
        /// in uncolored tiling patterns.
        /// </returns>
		public PDFColor UncoloredPatternPaintColor
		{
			get
			{
				return uncolored_pattern_paint_color;
			}

			set
			{
				// The tint for uncolored tiling patterns must be a plain color; null is allowed.
				if (value is PDFPatternColor)
				{
					throw new System.ArgumentException("Uncolored pattern can't have other pattern as color");
				}

				uncolored_pattern_paint_color = value;
			}
		}

        #endregion // Properties

        #region Fields
		private  PDFColor  uncolored_pattern_paint_color;
	    #endregion
	}
}
