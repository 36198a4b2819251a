namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Represents size.
	/// </summary>
	public class PDFSize
	{
        #region Constructors
        
        /// <summary>
        /// Initializes a new instance of the <see cref="PDFSize"/> class.
        /// </summary>
		public PDFSize()
		{
			width = 0;
			height = 0;
		}


        /// <summary>
        ///  Initializes a new instance of the <see cref="PDFSize"/> class with specified width and 
        /// height.
        /// </summary>
		/// <param name="width"> Size.Width value. </param>
		/// <param name="height"> Size.Height value. </param>
		public PDFSize(double width, double height)
		{
			this.width = width;
			this.height = height;
		}
        #endregion // Constructors

        #region Public Properties
		
        /// <summary>
        /// Gets or sets the 'double' property representing width.
        /// </summary>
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

		
        /// <summary>
        ///  Gets or sets the 'double' property representing height.
        /// </summary>
		public double Height
		{
			get
			{
				return height;
			}

			set
			{
				height = value;
			}
		}
        #endregion // Public Properties

        #region Public Methods
        
        /// <summary>
        /// Converts the numeric value of this instance to its equivalent string text representation.
        /// </summary>
        /// <returns>  
        /// Width and height values of a <see cref="PDFSize"/> instance.
        /// </returns>
		public override string ToString()
		{
			// No culture is given here, so the current culture's decimal mark is used, unlike
			// PDFPoint.
			return string.Format("{0} {1}", width, height);
		}
        #endregion // Public Methods

        #region Private Members

		private double	width;
		private double	height;

		#endregion		// Private Members
	}
}
