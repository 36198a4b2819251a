using System;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	///     The <b>PDFDisplayRectangle</b> class stores a set of four floating-point numbers that represent the location and size of a rectangle.
	/// </summary>
	public class PDFDisplayRectangle
	{
		#region Constructors
		/// <summary>
		///     Initializes a new instance of the PDFDisplayRectangle class.
		/// </summary>
		public PDFDisplayRectangle()
		{
		}

		/// <summary>
		///     Initializes a new instance of the PDFDisplayRectangle class.
		/// </summary>
		/// <param name="left">Left coordinate of this PDFDisplayRectangle.</param>
		/// <param name="top">Top coordinate of this PDFDisplayRectangle.</param>
		/// <param name="width">Width of this PDFDisplayRectangle,</param>
		/// <param name="height">Height of this PDFDisplayRectangle.</param>
		public PDFDisplayRectangle(double left, double top, double width, double height)
		{
			// Left and top take any value, but width and height go through the setters so that a
			// negative size throws.
			this.left = left;
			this.top = top;
			this.Width = width;
			this.Height = height;
		}

		/// <summary>
		///     Initializes a new instance of the PDFDisplayRectangle class.
		/// </summary>
		/// <param name="source">A <b>PDFDisplayRectangle</b> object that specifies the properties to be reproduced in the new instance.</param>
		public PDFDisplayRectangle(PDFDisplayRectangle source)
		{
			if (source == null) throw new ArgumentNullException("source");
			this.left = source.left;
			this.top = source.top;
			// The fields are copied directly, since the source already passed the non-negative
			// checks.
			this.width = source.width;
			this.height = source.height;
		}
		#endregion

		#region Properties
		/// <summary>
		///     Gets or sets the x-coordinate of the left side of the rectangle.
		/// </summary>
		public double Left
		{
			get	{return left;}
			set	{left = value;}
		}

		/// <summary>
		///     Gets or sets the y-coordinate of the top side of the rectangle.
		/// </summary>
		public double Top
		{
			get	{return top;}
			set	{top = value;}
		}

		/// <summary>
		///     Gets or sets the width of a rectangle.
		/// </summary>
		public double Width
		{
			get	{return width;}
			set {
				if ( value < 0 ) throw new ArgumentOutOfRangeException("Width cannot be less than zero."); 
				width = value;
			}
		}

		/// <summary>
		///     Gets or sets the height of a rectangle.
		/// </summary>
		public double Height
		{
			get	{return height;}
			set
			{
				if ( value < 0 ) throw new ArgumentOutOfRangeException("Height cannot be less than zero."); 
				height = value;
			}
		}
		#endregion

		#region Methods
		/// <summary>
		///     Determines if this rectangle intersects with visualRectangle.
		/// </summary>
		/// <param name="visualRectangle">The rectangle to test.</param>
		/// <returns>true if there is any intersection; otherwise, false.</returns>
		public bool IntersectsWith(PDFDisplayRectangle visualRectangle)
		{
			bool returnValue = false;
			if ( visualRectangle != null )
			{
				// The comparisons are inclusive, so rectangles that only touch at an edge count as
				// intersecting. A null argument returns false instead of throwing.
				if ( ( ( visualRectangle.Left <= ( Left + Width ) ) && ( ( visualRectangle.Left + visualRectangle.Width ) >= Left ) ) &&
					 ( ( visualRectangle.Top <= ( Top + Height ) ) && ( ( visualRectangle.Top + visualRectangle.Height ) >= Top ) ) )
					returnValue = true;
			}

			return returnValue;
		}

		/// <summary>
		///     Determines whether the specified point is contained within this rectangle.
		/// </summary>
		/// <param name="point">point &ndash; The point to test.</param>
		/// <returns>true if the point is contained within this rectangle; otherwise, false.</returns>
		public bool IsPointInRectangle(PDFPoint point)
		{
			if ( point == null) throw new ArgumentNullException("point");
			return this.IsPointInRectangle(point.X, point.Y);
		}

		/// <summary>
		///     Determines whether the specified point is contained within this rectangle.
		/// </summary>
		/// <param name="x">x-coordinate of the point to test.</param>
		/// <param name="y">y-coordinate of the point to test.</param>
		/// <returns>true if the point is contained within this rectangle; otherwise, false.</returns>
		public bool IsPointInRectangle(double x, double y)
		{
			// The rectangle spans top to top+height, so larger Y values lie toward the bottom
			// here. The edges are inclusive.
			if ( ( x >= left ) && ( x <= (left + width ) ) &&
				 ( y >= top ) && ( y <= (top + height ) ) )
				return true;

			return false;
		}

		/// <summary>
		///     Returns a string representation for this object.
		/// </summary>
		/// <returns>string</returns>
		public override string ToString()
		{
			string strVisualRectangle;
			
			strVisualRectangle = string.Format(System.Globalization.CultureInfo.InvariantCulture, "[L:{0:0.######} T:{1:0.######} W:{2:0.######} H:{3:0.######}]", left, top, width, height);
			
			return strVisualRectangle;
		}
		#endregion

		#region Variables
		private double left;
		private double top;
		private double width;
		private double height;
		#endregion
	}
}
