/*
 * Holds a rectangle as lower-left and upper-right corner coordinates, which are mutable through
 * properties. Width and Height are computed from the corners on each call. It converts to points,
 * to a four-number array, or to a bracketed text form.
 */
using CMapCodespace;

namespace App.Resources
{
	internal class PdfRectangle
	{
		internal PdfRectangle(double llx, double lly, double urx, double ury)
		{
			this.lowerLeftX = llx;
			this.lowerLeftY = lly;
			this.upperRightX = urx;
			this.upperRightY = ury;
		}

		/// <summary>
		/// Reads elements 0 to 3 as llx, lly, urx, ury, the same order that ToArray produces, so
		/// the two round-trip. The array needs at least four elements.
		/// </summary>
		internal PdfRectangle(double[] values)
		{
			this.lowerLeftX = values[0];
			this.lowerLeftY = values[1];
			this.upperRightX = values[2];
			this.upperRightY = values[3];
		}

		internal PdfRectangle(PdfRectangle other)
		{
			this.lowerLeftX = other.LowerLeftX;
			this.lowerLeftY = other.LowerLeftY;
			this.upperRightX = other.UpperRightX;
			this.upperRightY = other.UpperRightY;
		}

		internal double LowerLeftX
		{
			get
			{
				return this.lowerLeftX;
			}
			set
			{
				this.lowerLeftX = value;
			}
		}

		internal double LowerLeftY
		{
			get
			{
				return this.lowerLeftY;
			}
			set
			{
				this.lowerLeftY = value;
			}
		}

		internal double UpperRightX
		{
			get
			{
				return this.upperRightX;
			}
			set
			{
				this.upperRightX = value;
			}
		}

		internal double UpperRightY
		{
			get
			{
				return this.upperRightY;
			}
			set
			{
				this.upperRightY = value;
			}
		}

		/// <summary>
		/// Corners are not normalised, so llx 10 with urx 4 gives a Width of -6. Height works the
		/// same way.
		/// </summary>
		internal double Width
		{
			get
			{
				return this.upperRightX - this.lowerLeftX;
			}
		}

		internal double Height
		{
			get
			{
				return this.upperRightY - this.lowerLeftY;
			}
		}

		/// <summary>
		/// Returns the lower-left point first and the upper-right point second.
		/// </summary>
		internal PdfPoint[] ToPoints()
		{
			return new PdfPoint[]
			{
				new PdfPoint(this.lowerLeftX, this.lowerLeftY),
				new PdfPoint(this.upperRightX, this.upperRightY)
			};
		}

		internal double[] ToArray()
		{
			return new double[]
			{
				this.lowerLeftX,
				this.lowerLeftY,
				this.upperRightX,
				this.upperRightY
			};
		}

		/// <summary>
		/// Each value gets at most five decimals with trailing zeros dropped: 12.5 prints as 12.5
		/// and 1/3 as 0.33333. The decimal separator follows the current culture.
		/// </summary>
		public override string ToString()
		{
			return string.Format("[{0:0.#####} {1:0.#####} {2:0.#####} {3:0.#####}]", new object[]
			{
				this.lowerLeftX,
				this.lowerLeftY,
				this.upperRightX,
				this.upperRightY
			});
		}

		private double lowerLeftX;

		private double lowerLeftY;

		private double upperRightX;

		private double upperRightY;
	}
}
