namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Defines an object used to draw lines and curves.
	/// </summary>
	public class PDFPen
	{
        protected PDFColor      color;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFPen"/> class with line color and width.
        /// This constructor doesn't set line dash pattern, so line will be solid. 
        /// </summary>
        /// <param name="color"> The <see cref="PDFColor"/> object representing line's color. </param>
        /// <param name="width"> The width of pen in user-space units. </param>
		public PDFPen(PDFColor color, double width)
		{
			// initializing color
			Color = color;
			// Width is stored as given; no range check is made.
			Width = width;
			// initializing default values
			LineJoin = PDFLineJoin.Miter;
			LineCap = PDFLineCap.Flat;
			DashOffset = 0;
			// Null means a solid line, and it also resets the dash offset to 0.
			DashPattern = null;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFPen"/> class with black brush.
		/// </summary>
		public PDFPen()
			: this(new PDFRgbColor(), 1f)
		{
		}


      /// <summary>
      /// Initializes a new <see cref="PDFPen"/> from an existing <see cref="PDFPen"/>.
      /// </summary>
      /// <param name="pen"> The <see cref="PDFPen"/> to copy from. </param>
      public PDFPen(PDFPen pen)
      {
	      if (pen == null)
	      {
		      throw new System.ArgumentNullException("pen");
	      }

	      // Pattern pens are refused for a plain pen because the plain Color rule would reject their color.
	      if (pen is PDFPatternPen && !(this is PDFPatternPen))
	      {
			throw new System.ArgumentException("Can't create standard pen from pattern pen");
	      }

	      // color
	      if (pen.Color != null)
	      {
		      // Color and dash array are copied so changes to the source pen do not reach this
		      // pen.
		      color = pen.Color.Copy();
	      }
		
			// the width
			width = pen.Width;

			// line join
			lineJoin = pen.LineJoin;

			// line cap
			lineCap = pen.LineCap;

			// dash pattern
	      if (pen.DashPattern != null)
	      {
		      dashPattern = (double[])pen.DashPattern.Clone();
	      }
			
			// line dash offset
			dashOffset = pen.DashOffset;
		}
        #endregion // Constructors

        #region Public Properties
		
        /// <summary>
        /// Gets or sets line color. 
        /// </summary>
        public virtual PDFColor Color
        {
			get
			{
				return color;
			}

			set
			{
				// Pattern colors belong to PDFPatternPen; null is accepted.
				if (value is PDFPatternColor)
				{
					throw new System.ArgumentException("Can't create standard pen with pattern color");
				}

				color = value;
			}
        }


        /// <summary>
        /// Gets or sets the width of a <see cref="PDFPen"/> type object.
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
        /// Gets or sets a line join object related to a <see cref="PDFPen"/> type object.
        /// </summary>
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


        /// <summary>
        /// Gets or sets a line cap object related to a <see cref="PDFPen"/> type object.
        /// </summary>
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


        /// <summary>
        /// Gets or sets phase offset for line dash pattern.
        /// </summary>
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


        /// <summary>
        /// Gets or sets the line dash style. 
        /// Dash pattern should be an array of positive numbers.
        /// </summary>
        public double[] DashPattern
        {
			get
			{
				return dashPattern;
			}

			set
			{
				dashPattern = value;

				// The offset only means something with a dash pattern, so it is cleared when the
				// pattern is removed.
				if (dashPattern == null)
				{
					dashOffset = 0;
				}
			}
        }
        #endregion // Public Properties

        #region Private Members
        private  double			width;
        private  PDFLineJoin	lineJoin;
        private  PDFLineCap		lineCap;
        private  double			dashOffset;
        private  double[]		dashPattern;
	    #endregion // Private Members
	}
}
