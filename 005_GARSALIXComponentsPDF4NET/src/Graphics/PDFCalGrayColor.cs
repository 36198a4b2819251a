using System;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// This class represents single color value in CalGray colorspace.
	/// </summary>
	public class PDFCalGrayColor : PDFColor
	{
        double gray;
		#region Construction
		/// <summary>
		/// Initializes new <see cref="PDFCalGrayColor" /> instance with specified colorspace.
		/// </summary>
		/// <param name="colorSpace">CalGray colorspace.</param>
		public PDFCalGrayColor(PDFCalGrayColorSpace colorSpace)
			: base(colorSpace)
		{
		}

		#endregion

		#region Methods

		#region Methods (Public)

		/// <summary>
		/// Gets or sets the gray value.
		/// </summary>
		/// <value>The gray value.</value>
		public double Gray
		{
			get { return gray; }
			set
			{
				// Values outside 0..1 are rejected; NaN passes, because both comparisons are
				// false.
				if ((value < 0) || (value > 1))
				{
					throw new ArgumentOutOfRangeException("Gray", "Gray cannot be less than 0 or greater than 1");
				}

                gray = value;
			}
		}

		/// <summary>
		/// Indicates whether this object is the same color as other.
		/// </summary>
		/// <param name="obj">An object to compare to this instance.</param>
		/// <returns>true if obj equals the color of this instance; otherwise, false.</returns>
		public override bool Equals(object obj)
		{
			PDFCalGrayColor other = obj as PDFCalGrayColor;
			if (other == null)
			{
				return false;
			}

			// check color spaces
			if (!this.ColorSpace.Equals(other.ColorSpace))
			{
				return false;
			}

			// Exact double equality is used, so values that differ only by rounding count as
			// different colors.
			return other.Gray == this.Gray;
		}


		/// <summary>
		/// Gets the hash code.
		/// </summary>
		/// <returns>A hash code.</returns>
		public override int GetHashCode()
		{
            // This agrees with Equals, since equal colors share a gray value; the color space is
            // left out of the hash.
            return gray.GetHashCode();
		}


		/// <summary>
		/// Returns a copy of this instance.
		/// </summary>
		/// <returns>A copy of this instance.</returns>
		public override PDFColor Copy()
		{
			return new PDFCalGrayColor(this.ColorSpace as PDFCalGrayColorSpace)
			{
				Gray = this.Gray
			};
		}


		#endregion

		#region Methods (Internal)

		/// <summary>
		/// Writes the single component at the given offset and returns 1 as the number of slots
		/// used.
		/// </summary>
		internal override int IncreaseDirectory(double[] activeManager, int parentSyncObject)
		{
			activeManager[parentSyncObject] = gray;
			return 1;
		}
		#endregion

		#endregion
	}
}
