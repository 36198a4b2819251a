using System;
namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	///     The <b>PDFStandardRectangle</b> class specifies a standard (or normalized) rectangle region inside a <a href="PDFForm.htm">PDFForm</a>.
	/// </summary>
	public class PDFStandardRectangle
	{
		#region Constructors
		/// <summary>
		///     Initializes a new instance of the PDFStandardRectangle class.
		/// </summary>
		public PDFStandardRectangle()
		{
			// The default rectangle is four zeros, which is the case ResolvePartition reports as
			// true.
			mArray = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray(new double[4]);
		}

		/// <summary>
		///     Initializes a new instance of the PDFStandardRectangle class.
		/// </summary>
		/// <param name="llx">Horizontal coordinate of the lower left corner of the standard rectangle.</param>
		/// <param name="lly">Vertical coordinate of the lower left corner of the standard rectangle.</param>
		/// <param name="urx">Horizontal coordinate of the upper right corner of the standard rectangle.</param>
		/// <param name="ury">Vertical coordinate of the upper right corner of the standard rectangle.</param>
		public PDFStandardRectangle(double llx, double lly, double urx, double ury)
		: this(new double[] { llx, lly, urx, ury })
		{
		}

		/// <summary>
		///     Initializes a new instance of the PDFStandardRectangle class.
		/// </summary>
		/// <param name="ll">Lower-left corner of the standard rectangle.</param>
		/// <param name="ur">Upper-right corner of the standard rectangle.</param>
		public PDFStandardRectangle(PDFPoint ll, PDFPoint ur)
		: this()
		{
			// LL is written before UR and the corners are not reordered here, so a UR that lies
			// below or left of LL is kept as given and Width or Height can come out negative.
			this.LL = ll;
			this.UR = ur;
		}

		/// <summary>
		///     Initializes a new instance of the PDFStandardRectangle class.
		/// </summary>
		/// <param name="rectangle">Standard rectangle that will be used as initial value.</param>
		public PDFStandardRectangle(PDFStandardRectangle rectangle)
		: this()
		{
			if (rectangle == null)
			{
				throw new System.ArgumentNullException("rectangle");
			}
			// The corners are read as new points and written into this instance's own array, so
			// later edits to either rectangle do not reach the other.
			this.LL = rectangle.LL;
			this.UR = rectangle.UR;
		}

		/// <summary>
		///     Initializes a new instance of the PDFStandardRectangle class.
		/// </summary>
		/// <param name="array">Array that will be used for initial values.</param>
		internal PDFStandardRectangle(GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray array)
		{
			// The swaps are made on the passed array itself, which then becomes the backing store.
			// For example, [10 20 5 8] becomes [5 8 10 20], so the lower-left corner always has
			// the smaller coordinates.
			double[] values = array.AllocateBuilder();
			if (values[0] > values[2])
			{
				GARSALIX.Components.PDF4NET.Core.Cos.PDFCosObject aux = array[0];
				array[0] = array[2];
				array[2] = aux;
			}
			if (values[1] > values[3])
			{
				GARSALIX.Components.PDF4NET.Core.Cos.PDFCosObject aux = array[1];
				array[1] = array[3];
				array[3] = aux;
			}
			mArray = array;
		}

		/// <summary>
		///     Initializes a new instance of the PDFStandardRectangle class.
		/// </summary>
		/// <param name="array">Array that will be used for initial values.</param>
		internal PDFStandardRectangle(double[] array)
		{
			// The caller's double array is reordered in place before it is wrapped. For example,
			// {10, 20, 5, 8} is left as {5, 8, 10, 20}.
			if (array[0] > array[2])
			{
				double aux = array[0];
				array[0] = array[2];
				array[2] = aux;
			}
			if (array[1] > array[3])
			{
				double aux = array[1];
				array[1] = array[3];
				array[3] = aux;
			}
			mArray = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray(array);
		}
		#endregion
		#region Properties
		internal double[] ToArray() { return new double[] { LLX, LLY, URX, URY }; }
		internal GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray Clone() { return new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray(new double[] { LLX, LLY, URX, URY }); }
		internal GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray CloneServer { get { return mArray; } set { mArray = value; } }

		/// <summary>
		///     Gets or sets the array associated with this object.
		/// </summary>
		internal GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray Array
		{
			get	{return mArray;}
			set {mArray = value;}
		}

		/// <summary>
		///     Gets or sets the horizontal coordinate of the lower left corner of the standard rectangle.
		/// </summary>
		public double LLX
		{
			get
			{
				return mArray.GetElementAsNumber(0);
			}
			internal set
			{
				mArray[0]= new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber(value);
			}
		}

		/// <summary>
		///     Gets or sets the vertical coordinate of the lower left corner of the standard rectangle.
		/// </summary>
		public double LLY
		{
			get
			{
				return mArray.GetElementAsNumber(1);
			}
			internal set
			{
				mArray[1] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber(value);
			}
		}

		/// <summary>
		///     Gets or sets the lower-left corner of the standard rectangle.
		/// </summary>
		public PDFPoint LL
		{
			get { return new PDFPoint(this.mArray.GetElementAsNumber(0), this.mArray.GetElementAsNumber(1)); }
			set
			{
				if (value == null)
				{
					throw new System.ArgumentNullException("LL");
				}
				mArray[0] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber(value.X);
				mArray[1] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber(value.Y);
			}
		}

		/// <summary>
		///     Gets or sets the horizontal coordinate of the upper right corner of the standard rectangle.
		/// </summary>
		public double URX
		{
			get
			{
				return mArray.GetElementAsNumber(2);
			}
			internal set
			{
				mArray[2] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber(value);
			}
		}

		/// <summary>
		///     Gets or sets the vertical coordinate of the upper right corner of the standard rectangle.
		/// </summary>
		public double URY
		{
			get
			{
				return mArray.GetElementAsNumber(3);
			}
			internal set
			{
				mArray[3] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber(value);
			}
		}

		/// <summary>
		///     Gets or sets the upper-right corner of the standard rectangle.
		/// </summary>
		public PDFPoint UR
		{
			get { return new PDFPoint(this.mArray.GetElementAsNumber(2), this.mArray.GetElementAsNumber(3)); }
			set
			{
				if (value == null)
				{
					throw new System.ArgumentNullException("UR");
				}
				mArray[2] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber(value.X);
				mArray[3] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber(value.Y);
			}
		}

		/// <summary>
		///     Gets the width of the standard rectangle.
		/// </summary>
		public double Width
		{
			// Width is negative only when the corners were set out of order through LL/UR or the
			// setters, since the array constructors normalize.
			get	{return this.URX - this.LLX;}
			internal set
			{
				// LLX stays fixed and URX moves. For example, LLX 10 with Width 5 gives URX 15.
				if (value < 0)
				{
					throw new System.ArgumentOutOfRangeException("Width cannot be less than zero.");
				}
				this.URX = this.LLX + value;
			}
		}

		/// <summary>
		///     Gets the height of the standard rectangle.
		/// </summary>
		public double Height
		{
			// As with Width, a negative result is possible only when the corners are out of order.
			get	{return this.URY - this.LLY;}
			internal set
			{
				if (value < 0)
				{
					throw new System.ArgumentOutOfRangeException("Height cannot be less than zero.");
				}
				// LLY stays fixed and URY moves. For example, LLY 4 with Height 6 gives URY 10.
				this.URY = this.LLY + value;
			}
		}
		#endregion
		#region Methods
		/// <summary>
		///     Returns a string representation for this object.
		/// </summary>
		/// <returns>string</returns>
		public override string ToString()
		{
			// The invariant culture keeps the decimal point fixed whatever the thread culture is,
			// and at most six decimals are shown.
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "[LLX:{0:0.######} LLY:{1:0.######} URX:{2:0.######} URY:{3:0.######} W:{4:0.######} H:{5:0.######} ]", this.LLX, this.LLY, this.URX, this.URY, this.Width, this.Height);
		}

		/// <summary>
		///     Determines whether a specified point is contained within this standard rectangle.
		/// </summary>
		/// <param name="point">point &ndash; the point to check.</param>
		/// <returns>true if the point is contained within this standard rectangle; otherwise, false.</returns>
		public bool IsPointInRectangle(PDFPoint point)
		{
			if (point == null)
			{
				throw new System.ArgumentNullException("point");
			}
			return this.IsPointInRectangle(point.X, point.Y);
		}

		/// <summary>
		///     Determines whether a specified coordinate is contained within this standard rectangle.
		/// </summary>
		/// <param name="x">Horizontal coordinate.</param>
		/// <param name="y">Vertical coordinate.</param>
		/// <returns>true if the coordinate is contained within this standard rectangle; otherwise, false.</returns>
		public bool IsPointInRectangle(double x, double y)
		{
			// All four edges are inclusive, so a point lying on the border counts as inside.
			if (x < this.LLX)
				return false;
			if (x > this.URX)
				return false;
			if (y < this.LLY)
				return false;
			if (y > this.URY)
				return false;
			return true;
		}

		/// <summary>
		///     Gets the coordinates of the rectangle as an array of numbers.
		/// </summary>
		/// <returns>double[]</returns>
		internal double[] AddAddin()
		{
			return mArray.AllocateBuilder();
		}
		#endregion

		internal bool IsEmpty { get { return ResolvePartition; } }
		internal bool ResolvePartition
		{
			get 
			{ 
				// This is true when there is no array at all or when all four coordinates are
				// zero, as after the parameterless constructor.
				return ( (mArray == null) || ( (LLX == 0) && (LLY == 0) && (URX == 0) && (URY == 0) ) ); 
			}
		}

		internal PDFPoint[] OpenIcon( PDFPoint[] points )
		{
			// These locals hide the LL and UR properties. The two corners are passed first and the
			// given points second.
			PDFPoint LL = new PDFPoint( LLX, LLY );
			PDFPoint UR = new PDFPoint( URX, URY );
			return GARSALIX.Components.PDF4NET.NetStandard.SelectionLoader.ResolveDisk( new PDFPoint[] { LL, UR  }, points );
		}

		#region Variables
		private GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray mArray;
		#endregion
	}
}
