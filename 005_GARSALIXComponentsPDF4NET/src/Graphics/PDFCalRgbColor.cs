using System;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// This class represents single color value in CalRGB colorspace.
	/// </summary>
	public class PDFCalRgbColor : PDFColor
	{
        double red;
        double green;
        double blue;
		#region Construction
		/// <summary>
		/// Initializes new <see cref="PDFCalRgbColor" /> instance with specified colorspace.
		/// </summary>
		/// <param name="colorSpace">CalRGB colorspace.</param>
		public PDFCalRgbColor(PDFCalRgbColorSpace colorSpace)
			: base(colorSpace)
		{
		}
		#endregion

		#region Methods

		#region Methods (Public)

		/// <summary>
		/// Gets or sets the red.
		/// </summary>
		/// <value>The red.</value>
		public double Red
		{
			get { return red; }
			set
			{
				// Each component must lie in 0..1; NaN is not caught by this check.
				if ((value < 0) || (value > 1))
				{
					throw new ArgumentOutOfRangeException("Red", "Red cannot be less than 0 or greater than 1");
				}

                red = value;
			}
		}
		/// <summary>
		/// Gets or sets the green.
		/// </summary>
		/// <value>The green.</value>
		public double Green
		{
			get { return green; }
			set
			{
				if ((value < 0) || (value > 1))
				{
					throw new ArgumentOutOfRangeException("Green", "Green cannot be less than 0 or greater than 1");
				}

                green = value;
			}
		}
		/// <summary>
		/// Gets or sets the blue.
		/// </summary>
		/// <value>The blue.</value>
		public double Blue
		{
			get { return blue; }
			set
			{
				if ((value < 0) || (value > 1))
				{
					throw new ArgumentOutOfRangeException("Blue", "Blue cannot be less than 0 or greater than 1");
				}

                blue = value;
			}
		}
		/// <summary>
		/// Indicates whether this object is the same color as other.
		/// </summary>
		/// <param name="obj">An object to compare to this instance.</param>
		/// <returns>true if obj equals the color of this instance; otherwise, false.</returns>
		public override bool Equals(object obj)
		{
			PDFCalRgbColor other = obj as PDFCalRgbColor;
			if (other == null)
			{
				return false;
			}
			
			// check color spaces
			if (!this.ColorSpace.Equals(other.ColorSpace))
			{
				return false;
			}

			// Each component is compared exactly and the color spaces must be equal, as in the
			// gray color.
			return ((other.Red == this.Red) && (other.Green == this.Green) && other.Blue == this.Blue);
		}


		/// <summary>
		/// Gets the hash code.
		/// </summary>
		/// <returns>A hash code.</returns>
		public override int GetHashCode()
		{
			// The weights 100 and 10 only spread the hash values; different colors can still
			// collide, which Equals resolves.
			return (((red * 100) + (green * 10) + blue).GetHashCode());
		}


		/// <summary>
		/// Returns a copy of this instance.
		/// </summary>
		/// <returns>A copy of this instance.</returns>
		public override PDFColor Copy()
		{
			// The copy shares the color space instance and does not duplicate it.
			return new PDFCalRgbColor(this.ColorSpace as PDFCalRgbColorSpace)
			{
				Red = this.Red,
				Green = this.Green,
				Blue = this.Blue
			};
		}


		#endregion

		#region Methods (Internal)
		internal override int IncreaseDirectory(double[] activeManager, int parentSyncObject)
		{
			activeManager[parentSyncObject] = red;
			activeManager[parentSyncObject + 1] = green;
			activeManager[parentSyncObject + 2] = blue;
			// Three slots are written in R, G, B order, so the caller's array needs room at offset
			// + 2.
			return 3;
		}
		#endregion


		#endregion
	}
}
