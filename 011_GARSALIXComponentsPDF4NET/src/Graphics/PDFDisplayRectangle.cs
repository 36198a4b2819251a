namespace GARSALIX.Components.PDF4NET.Graphics
{
	#region PDFDisplayRectangle class
	using System;
	using System.Globalization;

    /// <summary>
    /// Represents rectangle as four double values, each defines:
    /// Left - x-coordinate of left-bottom rectangle anchor
    /// Top - y-coordinate of left-bottom rectangle anchor
    /// Width - length along x-axe
    /// Height - length along y-axe
    /// </summary>
    public class PDFDisplayRectangle
	{
		private double left;
		private double top;
		private double width;
		private double height;

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFDisplayRectangle"/> class.
		/// </summary>
		public PDFDisplayRectangle()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFDisplayRectangle"/> class.
		/// </summary>
		/// <param name="left">The left.</param>
		/// <param name="top">The top.</param>
		/// <param name="width">The width.</param>
		/// <param name="height">The height.</param>
		public PDFDisplayRectangle( double left, double top ,double width ,double height)
		{
			// Width and Height go through their properties so that negative values throw. Left and
			// top accept any value.
			this.left = left;
			this.top = top ;
			this.Width = width ;
			this.Height = height ;
		}

		/// <summary>
		/// Copy constructor.
		/// </summary>
		/// <param name="source">Source structure.</param>
		public PDFDisplayRectangle( PDFDisplayRectangle source )
		{
			if ( source == null )
			{
                throw new ArgumentNullException("source");
			}
			// The fields are copied directly, because the source's values have already been
			// validated.
			this.left = source.left;
			this.top = source.top;
			this.width = source.width;
			this.height = source.height;
		}
		#endregion

		#region Propery Getter/Setter

        /// <summary>
        /// Gets or sets the left.
        /// </summary>
        /// <value> The left of the current  PDFDisplayRectangle instance .</value>
		public double Left
		{
            #region Property getter / setter for left
            get
			{
				return this.left;
			}
			set
			{
				this.left = value ;
			}
            #endregion
        }

        /// <summary>
        /// Gets or sets the top.
        /// </summary>
        /// <value> The top of the current PDFDisplayRectangle instance .</value>
        public double Top
		{
            #region Property getter / setter for Top
            get
			{
				return this.top ;
			}
			set
			{
				this.top  = value ;
			}
            #endregion
        }

        /// <summary>
        /// Gets or sets the width.
        /// </summary>
        /// <value> The width of the current  PDFDisplayRectangle instance .</value>
        public double Width
		{
            #region the get /set method for the Width property
            get
			{
				return this.width;
			}
			set
			{
				if ( value < 0 )
				{
					throw new ArgumentOutOfRangeException("value");
				}
				this.width  = value;
			}
            #endregion
        }

        /// <summary>
        /// Gets or sets the height.
        /// </summary>
        /// <value> The height of the current  PDFDisplayRectangle instance .</value>
        public double Height
		{
            #region  the get/set method for the Height property
            get
			{
				return this.height;
			}
			set
			{
				if ( value < 0 )
				{
					throw new ArgumentOutOfRangeException("value");
				}
				this.height = value ;
			}
            #endregion
        }

        #endregion

        #region function methods

        /// <summary>
        /// Check whether current instance is overlay with the specified visualRectangle instance.
        /// </summary>
        /// <param name="visualRectangle"> defined another visual recatangle which is use to check .</param>
        /// <returns> An Boolean value that indicate whether the current instanse is overlay with specified rectangle </returns>
        public bool IntersectsWith( PDFDisplayRectangle visualRectangle )
		{
			bool ret = false ;
			if ( visualRectangle != null )
			{
				// Touching edges count as overlapping. For example, a rectangle at 0,0 of size
				// 10x10 and one at 10,10 of size 5x5 intersect. A null argument returns false
				// instead of throwing.
				ret = (visualRectangle.Left<=Left+Width
					&& visualRectangle.Left+visualRectangle.Width>=Left
					&& visualRectangle.Top<=Top+Height
					&& visualRectangle.Top+visualRectangle.Height>=Top ) ;
			}
			return ret ;
		}

        /// <summary>
        /// Check whether the point parameter is within the current display rectangle.
        /// </summary>
        /// <param name="point"> The point to check.</param>
        /// <returns> An Boolean value that indicate whether the point parameter is within the current display rectangle.</returns>
		public bool IsPointInRectangle( PDFPoint point )
		{
            #region function: 
            if (point == null)
			{
				throw new ArgumentNullException("point");
			}
			return IsPointInRectangle(point.X,point.Y);
            #endregion
        }

        /// <summary>
        /// Check whether the specified coordinate(x,y) is winthin the current display rectangel.
        /// </summary>
        /// <param name="x"> X-coordinate of the point.</param>
        /// <param name="y"> Y-coordinate of the point.</param>
        /// <returns> An Boolean value that indicate whether the coordinate(x,y) is winthin the current display rectangel.</returns>
		public bool IsPointInRectangle(double x, double y)
		{
            #region function:
            // The edges are inclusive, and a point is in range from Top to Top + Height, so Top is
            // the smaller y bound.
            if( x >= Left && x <= Left + Width && y >= Top && y <= Top + Height )
			{
				return true;
			}
			return false;
            #endregion
        }

        /// <summary>
        /// Retrieve and format the geometric coordinates and size of current instance and then return it .
        /// </summary>
        /// <returns> An System.String value that indicate the format ordinates and size of the current instance.</returns>
        public override string ToString()
		{
            #region function:
            // The output uses the invariant culture, so the decimal separator is always a period.
            // Values are separated by " ," with a trailing space.
            return string.Format(CultureInfo.InvariantCulture,"{0} ,{1} ,{2} ,{3} ", left, top, width, height);
            #endregion
        }

        #endregion
    }
    #endregion
}
