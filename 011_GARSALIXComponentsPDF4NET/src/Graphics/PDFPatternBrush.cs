namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Represents pattern brush.
	/// </summary>
	public class PDFPatternBrush : PDFBrush
	{
		#region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="PDFPatternBrush"/> class.
        /// </summary>
        /// <param name="color">
        ///     The <see cref="PDFPatternColor"/> object - pattern color with which this 
        ///     pattern pen will be painted. This <see cref="PDFPatternBrush"/> can't be null.
        /// </param>
		public PDFPatternBrush(PDFPatternColor color)
			: base(color)
		{
		}
		#endregion // Constructors

        #region Properties

        /// <summary>
        /// Gets or sets the  <see cref="PDFColor"/> used to paint on <see cref="PDFPatternBrush"/>.
        /// </summary>
        /// <returns>
        /// The <see cref="PDFColor"/> used to paint on pattern. 
        /// <exception cref="ArgumentNullException">
        ///     Color property of PDFPatternBrush can't be null.
        /// </exception>
        /// </returns>
		public override PDFColor Color
		{
			get
			{
				return color;
			}

			set
			{
				// Null is refused, and so is any color that is not a pattern.
				if (value == null)
				{
					throw new System.ArgumentNullException("color", "value");
				}

				if (!( value is PDFPatternColor ))
				{
					throw new System.ArgumentException("Pattern brush can have only other pattern as color");
				}

				color = value;
			}
		}

        /// <summary>
        /// Gets or sets the color of pattern used to paint on pattern in uncolored tiling patterns.
        /// </summary>
        /// <returns>
        /// The <see cref="PDFColor"/> for <see cref="PDFPatternBrush"/>, 
        /// which is used to paint on pattern in uncolored tiling patterns.
        /// </returns>
		public PDFColor UncoloredPatternPaintColor
		{
			get
			{
				return unpaintedPatternColor;
			}

			set
			{
				// A pattern may not tint an uncolored pattern; null is accepted.
				if (value is PDFPatternColor)
				{
					throw new System.ArgumentException("Uncolored pattern can't have other pattern as color");
				}

				unpaintedPatternColor = value;
			}
		}

		#endregion // Properties

        #region Fields
        private PDFColor unpaintedPatternColor;
	    #endregion
    }
}
