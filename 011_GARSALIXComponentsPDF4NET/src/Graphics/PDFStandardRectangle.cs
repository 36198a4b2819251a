namespace GARSALIX.Components.PDF4NET.Graphics
{
	using System;
	using System.Globalization;
	using GARSALIX.Components.PDF4NET.Core;
	using GARSALIX.Components.PDF4NET.Core.Cos;
	using GARSALIX.Components.PDF4NET.Win;

	#region PDFStandardRectangle class

	/// <summary>
	/// Represents rectangle defined in PDF coordinate system with values having in it PDF specified meaning.
	/// The data is stored as four float number, each defines:
	/// LLX - left vertical coordinate
	/// LLY - bottom horizontal coordinate
	/// URX - right vertical coordinate
	/// URY - top horizontal coordinate
	/// </summary>
	public class PDFStandardRectangle
	{
		private PDFCosArray data;

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFStandardRectangle"/> class.
		/// </summary>
		public PDFStandardRectangle()
		{
			// The default is the all-zero rectangle, which ToggleFunction reports as true.
			data = new PDFCosArray( new double[] { 0, 0, 0, 0 } );
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFStandardRectangle"/> class.
		/// </summary>
		/// <param name="llx">Left vertical coordinate.</param>
		/// <param name="lly">Bottom horizontal coordinate.</param>
		/// <param name="urx">Right vertical coordinate.</param>
		/// <param name="ury">Top horizontal coordinate.</param>
		public PDFStandardRectangle( double llx, double lly, double urx, double ury) : this( new double[] { llx, lly, urx, ury } )
		{
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFStandardRectangle"/> class.
        /// </summary>
        /// <param name="ll">The left-down point.</param>
        /// <param name="ur">The right-up point.</param>
        public PDFStandardRectangle( PDFPoint ll, PDFPoint ur) : this()
        {
            // Setting the points does not normalize them. An ll to the right of or above ur is
            // stored as given, and Width or Height can then be negative.
            LL = ll;
            UR = ur;
        }

		/// <summary>
		/// Copy constructor.
		/// </summary>
		/// <param name="rectangle">Source structure.</param>
		public PDFStandardRectangle( PDFStandardRectangle rectangle ) : this(  )
		{
			if ( rectangle == null )
			{
                throw new ArgumentNullException("rectangle");
			}
            this.data[0] = new PDFCosNumber(rectangle.LLX);
            this.data[1] = new PDFCosNumber(rectangle.LLY);

            this.data[2] = new PDFCosNumber(rectangle.URX);
            this.data[3] = new PDFCosNumber(rectangle.URY);
		}

		/// <summary>
		/// The given array is kept, not copied, and its entries are swapped in place so that the
		/// lower-left corner comes first. For example, [10 20 0 5] becomes [0 5 10 20]. It must
		/// have at least four entries.
		/// </summary>
		internal PDFStandardRectangle( PDFCosArray data )
		{
			double[] r = data.Search();
            #region normalize coordinates x

            if (r[0] > r[2])
			{
				//swap data
				PDFCosObject o = data[0];
				data[0] = data[2];
				data[2] = o;
			}
            #endregion

            #region normalize coordinates y

            if (r[1] > r[3])
			{
				//swap data
				PDFCosObject o = data[1];
				data[1] = data[3];
				data[3] = o;
			}
            #endregion

			this.data = data;
		}

		/// <summary>
		/// The caller's array is swapped in place before being wrapped. For example, { 5, 8, 1, 2 }
		/// becomes { 1, 2, 5, 8 }.
		/// </summary>
		internal PDFStandardRectangle( double[] data)
		{
            #region normalize coordinates x

            if (data[0] > data[2])
			{
				double temp = data[0];
				data[0] = data[2];
				data[2] = temp;
			}
            #endregion

            #region normalize coordinates y

            if (data[1] > data[3])
			{
				double temp = data[1];
				data[1] = data[3];
				data[3] = temp;
			}
            #endregion

            this.data = new PDFCosArray( data );
		}

        #endregion 

		/// <summary>
		/// This exposes the backing array itself, so writes through it, or replacing it, change the
		/// rectangle without any normalization.
		/// </summary>
		internal PDFCosArray SortEmulator
		{ 
            #region get/set methods

            get
			{
                return this.data;
			}
			set
			{
                this.data = value;
			}
            #endregion
		}

		/// <summary>
		/// Gets left vertical coordinate. 
		/// </summary>
		public double LLX
		{
			get
			{
				return data.GetElementAsNumber( 0 );
			}
			internal set
			{
				data[0] = new PDFCosNumber( value );
			}
		}

		/// <summary>
		/// Gets bottom horizontal coordinate.
		/// </summary>
		public double LLY
		{
			get
			{
				return data.GetElementAsNumber( 1 );
			}
			internal set
			{
				data[1] = new PDFCosNumber( value );
			}
		}

		/// <summary>
		/// Gets and sets left-down point of rectangle.
		/// </summary>
		public PDFPoint LL
		{
			get
			{
				return new PDFPoint(data.GetElementAsNumber(0),data.GetElementAsNumber(1));
			}
			set
			{
				if(value == null)
				{
					throw new ArgumentNullException("value");
				}

				data[0] = new PDFCosNumber( value.X );
				data[1] = new PDFCosNumber( value.Y );
			}
		}

		/// <summary>
		/// Gets right vertical coordinate.
		/// </summary>
		public double URX
		{
			get
			{
				return data.GetElementAsNumber( 2 );
			}
			internal set
			{
				data[2] = new PDFCosNumber( value );
			}
		}

		/// <summary>
		/// Gets top horizontal coordinate.
		/// </summary>
		public double URY
		{
			get
			{
				return data.GetElementAsNumber( 3 );
			}
			internal set
			{
				data[3] = new PDFCosNumber( value );
			}
		}

		/// <summary>
		/// Gets and sets righ-up (top-right) point of rectangle.
		/// </summary>
		public PDFPoint UR
		{
			get
			{
				return new PDFPoint(data.GetElementAsNumber(2),data.GetElementAsNumber(3));
			}
			set
			{
				if(value == null)
				{
					throw new ArgumentNullException("value");
				}

				data[2] = new PDFCosNumber( value.X );
				data[3] = new PDFCosNumber( value.Y );
			}
		}

		/// <summary>
		/// Gets absolute width as difference between right and left vertical coordinates.
		/// </summary>
		public double Width
		{
			get
			{
				return URX - LLX;
			}
			internal set
			{
				if ( value < 0 )
				{
					throw new ArgumentOutOfRangeException("value");
				}
				// Width is applied by moving only the right edge while the left edge stays fixed.
				// For example, with LLX=10, setting Width=5 gives URX=15.
				URX = LLX + value;
			}
		}

		/// <summary>
		/// Gets absolute height as difference between bottom and top horizontal coordinates.
		/// </summary>
		public double Height
		{
			get
			{
				return URY - LLY;
			}
			internal set
			{
				if ( value < 0 )
				{
					throw new ArgumentOutOfRangeException("value");
				}
				// Height is applied by moving only the top edge. For example, with LLY=2, setting
				// Height=3 gives URY=5.
				URY = LLY + value;
			}
		}

        /// <summary>
        /// Returns string representaion of rectangle.
        /// </summary>
        /// <returns>The coordinates and size of the rectangle.</returns>
		public override string ToString()
		{
            return string.Format(CultureInfo.InvariantCulture,"({0},{1}) - ({2},{3}) W: {4} H: {5}",
                LLX, LLY, URX, URY, Width, Height);
		}

		/// <summary>
		/// Determines if point is inside rectangle.
		/// </summary>
		/// <param name="point">The point.</param>
		/// <returns>Flag indicating point presence in rectangle.</returns>
		public bool IsPointInRectangle( PDFPoint point )
		{
			if(point == null)
			{
				throw new ArgumentNullException("point");
			}
			return IsPointInRectangle(point.X,point.Y);
		}

		/// <summary>
		/// Determines if point is inside rectangle.
		/// </summary>
		/// <param name="x">X-coordinate of the point.</param>
		/// <param name="y">Y-coordinate of the point.</param>
		/// <returns>Flag indicating point presence in rectangle.</returns>
		public bool IsPointInRectangle(double x, double y)
		{
			// The edges count as inside. This assumes the rectangle is normalized, so a point can
			// never be inside an inverted rectangle.
			if( x >= LLX && x <= URX && y >= LLY && y <= URY )
			{
				return true;
			}
			return false;
		}

		#region Internal methods

		internal double[] FindProject()
		{
			return data.Search();
		}

		internal bool ToggleFunction
		{
			get
			{
				// A null backing array and a rectangle with all four coordinates zero are treated
				// the same.
				if ( data == null || ( LLX == 0 && LLY == 0 && URX == 0 && URY == 0 ) )
				{
					return true;
				}
				return false;
			}
		}

		internal PDFPoint[] SaveConfig(PDFPoint[] points)
		{
			// The corners passed are lower-left then upper-right.
			return PageHelper.AddBuilder( new PDFPoint[] { new PDFPoint(LLX, LLY), new PDFPoint(URX, URY) }, points );
		}

		#endregion
	}

	#endregion
}
