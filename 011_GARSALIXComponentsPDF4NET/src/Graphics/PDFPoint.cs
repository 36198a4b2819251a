using System;
using System.Globalization;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Represents a point in page coordinates.
	/// </summary>
	public class PDFPoint
	{
		#region Constructors
        
        /// <summary>
        /// Initializes a new instance of the <see cref="PDFPoint"/> class.
        /// </summary>
		public PDFPoint()
		{
			this.x = 0;
			this.y = 0;
		}

        /// <summary>
        ///  Initializes a new instance of the <see cref="PDFPoint"/> class with the specified 
        /// coordinates.
        /// </summary>
		/// <param name="x"> Point.X value. </param>
		/// <param name="y"> Point.Y value. </param>
		public PDFPoint(double x, double y)
		{
			this.x = x;
			this.y = y;
		}


		/// <summary>
		/// Initializes a new instance of the <see cref="PDFPoint"/> class copying data from another
		/// point object. 
		/// </summary>
		/// <param name="point">The <see cref="PDFPoint"/> object to copy data from. </param>
		public PDFPoint(PDFPoint point)
		{
			// Null throws, unlike the PDFMatrix copy constructor.
			if (point == null)
			{
				throw new ArgumentNullException("point");
			}

			x = point.X;
			y = point.Y;
		}

        #endregion // Constructors

        #region Public Properties
        /// <summary>
        /// Gets or sets the 'double' element representing coordinates on x.
        /// </summary>
		public double X
		{
			get
			{
				return 	x;
			}

            set
			{
				x = value;
			}
		}

		/// <summary>
		/// Gets or sets the 'double' element representing coordinates on y.
		/// </summary>
		public double Y
		{
			get
			{
				return y;
			}

            set
			{
				y = value;
			}
		}
        #endregion // Public Properties

        #region Public Methods
		/// <summary>
		/// Converts the numeric value of this instance to its equivalent string text representation.
		/// </summary>
		/// <returns>  
		/// Coordinate values of a <see cref="PDFPoint"/> instance.
		/// </returns>
        public override String ToString()
        {
	        // Invariant culture keeps a dot as the decimal mark whatever the locale, e.g. "1.5 2".
	        var value = String.Format(CultureInfo.InvariantCulture, "{0} {1}", x, y);
            return value;
        }
        #endregion // Public Methods
        #region Private Members

        /// <summary>
        /// Internal fields let library code read and write the point directly, without going
        /// through the properties.
        /// </summary>
        internal double x;
		internal double y;

		#endregion
	}
}
