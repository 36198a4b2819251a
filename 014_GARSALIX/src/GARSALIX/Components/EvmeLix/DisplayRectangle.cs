using System;
using System.Drawing;
using System.Globalization;

namespace GARSALIX.Components.EvmeLix
{
	/// <summary>
	/// PDF rectangle with double values for left, top, width and height
	/// </summary>
	public class DisplayRectangle 
	{
		private double _left, _top, _width, _height;

		/// <summary>
		/// Creates a new DisplayRectangle
		/// </summary>
		public DisplayRectangle()
		{
		}

		/// <summary>
		/// Creates a new DisplayRectangle
		/// </summary>
		/// <param name="left">left value</param>
		/// <param name="top">top value</param>
		/// <param name="width">width value</param>
		/// <param name="height">height value</param>
		public DisplayRectangle(double left, double top, double width, double height)
		{
			_left   = left;
			_top    = top;
			_width  = width;
			_height = height;
		}

		/// <summary>
		/// Creates a new DisplayRectangle
		/// </summary>
		/// <param name="rectangle">a rectangle with float values</param>
		public DisplayRectangle(RectangleF rectangle)
		{
			_left      = rectangle.Left;
			_top         = rectangle.Top;
			_width    = rectangle.Width;
			_height    = rectangle.Height;
		}

		/// <summary>
		/// Creates a new DisplayRectangle
		/// </summary>
		/// <param name="rectangle">a rectangle with integer values</param>
		public DisplayRectangle(Rectangle rectangle)
		{
			_left      = rectangle.Left;
			_top         = rectangle.Top;
			_width    = rectangle.Width;
			_height    = rectangle.Height;
		}

		/// <summary>
		/// The left coordinate
		/// </summary>
		public double Left
		{
			get{ return _left;}
			set{_left = value;}
		}

		/// <summary>
		/// The top coordinate
		/// </summary>
		public double Top
		{
			get{ return _top;}
			set{_top = value;}
		}

		/// <summary>
		/// The width
		/// </summary>
		public double Width
		{
			// Negative widths are rejected, so the right edge is never left of Left when set
			// through this property.
			get{ return _width;}
			set
			{
				if (value < 0)
				{
					throw new ArgumentOutOfRangeException("Width cannot be less than zero.");
				}
				_width = value;
			}			
		}

		/// <summary>
		/// The height
		/// </summary>
		public double Height
		{
			get{ return _height;}

			set
			{
				if (value < 0)
				{
					throw new ArgumentOutOfRangeException("Height cannot be less than zero.");
				}

				_height = value;
			}			
		}

		/// <summary>
		/// Determines if the specified point is contained within this Rectangle structure.
		/// </summary>
		/// <param name="x">The x-coordinate of the point to test.</param>
		/// <param name="y">The y-coordinate of the point to test.</param>
		public bool Contains(double x, double y)
		{
			return (x >= _left) && (x <= _left + _width) &&
				(y >= _top) && (y <= _top + _height);
		}

		/// <summary>
		/// Determines if a rectangle intersects with this rectangle.
		/// </summary>
		/// <param name="displayRect">Rectangle to test for intersection.</param>
		/// <returns>Returns true if there is any intersection, otherwise false.</returns>
		public bool Intersects(DisplayRectangle displayRect)
		{
			bool intersects = false;
			if(displayRect != null)
			{
				intersects = ((displayRect.Left <= this.Left + this.Width) &&
					(displayRect.Left + displayRect.Width >= this.Left) &&
					(displayRect.Top <= this.Top + this.Height) &&
					(displayRect.Top + displayRect.Height >= this.Top));
			}	
			return intersects;
		}

		/// <summary>
		/// Outputs rectangle values for this structure.
		/// </summary>
		/// <returns>A string containing this rectangle's Left, Top, Width and Height values.</returns>
		public override string ToString()
		{
			return (string.Format(CultureInfo.InvariantCulture, "[L:{0:0.######} T:{1:0.######} W:{2:0.######} H:{3:0.######}]", 
				_left, _top, _width, _height));
		}

		internal RectangleF ToRectangleF()
		{
			return new RectangleF((float)_left, (float)_top, (float)_width, (float)_height);
		}
	}
}
