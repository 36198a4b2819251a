using System;

using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// Represents a colour space designed to address shortcomings
    /// of traditional and management colour spaces.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The L*, a*, b* <b>colour space</b> is also known as CIELAB, after the CIE cube root
    /// transform used to obtain lightness (L*). Because of it's opposing a* and b* axes,
    /// the L*, a*, b* colour space is often called the <i>Lab</i> colour space.
    /// </para>
    /// </remarks> 
    public class PDFLabColorSpace : PDFColorSpace
    {
        // Used to retrieve existing Lab colour space properties.
        internal PDFLabColorSpace(PDFCosArray cosArray)
            : base(cosArray)
        {
			type = PDFColorSpaceType.Lab;
		}

		/// <summary>
        /// Initializes a new instance of the <see cref="PDFLabColorSpace"/> class.
        /// </summary>
        public PDFLabColorSpace()
            : base(new PDFCosArray())
        {
            ColorSpaceArray.Add(PDFNames.Lab);
            ColorSpaceArray.Add(new PDFCosDictionary());
            // This default white point is written so the dictionary always has the entry
            // WhitePoint requires; it is not used by the conversions.
            WhitePoint = new double[] { 0.9505, 1.0, 1.0890 };

			type = PDFColorSpaceType.Lab;
		}

        internal PDFCosArray ColorSpaceArray { get { return CosObject as PDFCosArray; } }

        /// <summary>
        /// Gets or sets the <b>White point</b> parameter.
        /// </summary>
        /// <value>The <b>White point</b> parameter.</value>
        public double[] WhitePoint
        {
            get
            {
                double[] whitePoint = null;
                PDFCosArray cosWhitePoint = ((PDFCosDictionary)ColorSpaceArray[1])[PDFNames.WhitePoint] as PDFCosArray;
                if (cosWhitePoint != null)
                {
                    whitePoint = cosWhitePoint.ToDoubleArray();
                }
                return whitePoint;
            }
            set
            {
                // Unlike BlackPoint and Range, WhitePoint cannot be removed: null throws.
                if (value== null || value.Length != 3)
                {
                    throw new ArgumentOutOfRangeException("WhitePoint", "The white point must have 3 values.");
                }
                ((PDFCosDictionary)ColorSpaceArray[1])[PDFNames.WhitePoint] = new PDFCosArray(value);
            }
        }

        /// <summary>
        /// Gets or sets the <b>BlackPoint</b> parameter.
        /// </summary>
        /// <value>The <b>BlackPoint</b> parameter.</value>
        public double[] BlackPoint
        {
            get
            {
                double[] blackPoint = null;
                PDFCosArray cosBlackPoint = ((PDFCosDictionary)ColorSpaceArray[1])[PDFNames.BlackPoint] as PDFCosArray;
                if (cosBlackPoint != null)
                {
                    blackPoint = cosBlackPoint.ToDoubleArray();
                }
                return blackPoint;
            }
            set
            {
                if (value != null)
                {
                    if (value.Length != 3)
                    {
                        throw new ArgumentOutOfRangeException("BlackPoint", "The black point must have 3 values.");
                    }
                }
                if (value != null)
                {
                    ((PDFCosDictionary)ColorSpaceArray[1])[PDFNames.BlackPoint] = new PDFCosArray(value);
                }
                else
                {
                    ((PDFCosDictionary)ColorSpaceArray[1])[PDFNames.BlackPoint] = null;
                }
            }
        }

        /// <summary>
        /// Gets or sets the <b>Range</b> parameter.
        /// </summary>
        /// <value>The <b>Range</b> parameter.</value>
        public double[] Range
        {
            get
            {
                double[] range = null;
                PDFCosArray cosRange = ((PDFCosDictionary)ColorSpaceArray[1])[PDFNames.Range] as PDFCosArray;
                if (cosRange != null)
                {
                    range = cosRange.ToDoubleArray();
                }
                return range;
            }
            set
            {
                if (value != null)
                {
                    // Four values: a* minimum and maximum, then b* minimum and maximum.
                    if (value.Length != 4)
                    {
                        throw new ArgumentOutOfRangeException("Range", "The range must have 4 values.");
                    }
                }
                if (value != null)
                {
                    ((PDFCosDictionary)ColorSpaceArray[1])[PDFNames.Range] = new PDFCosArray(value);
                }
                else
                {
                    ((PDFCosDictionary)ColorSpaceArray[1])[PDFNames.Range] = null;
                }
            }
        }

		/// <summary>
		/// Gets the number of colours components required to specify a colour.
		/// </summary>
		/// <value>The colour component count.</value>
		public override int ColorComponentCount
		{
			get { return 3; }
		}
		
		
		internal override PDFColorSpaceType DeviceColorSpaceType
		{
			get
			{
				// Lab colours are always rendered as RGB.
				return PDFColorSpaceType.Rgb;
			}
		}

        /// <summary>
        /// Converts a colour in this colour space to its equivalent in the RGB colour space.
        /// </summary>
        /// <param name="color">An array of colour components.</param>
        /// <param name="colorOffset">The index in <paramref name="color"/> of the first colour component.</param>
        /// <param name="rgb">An array of RGB components.</param>
        /// <param name="rgbOffset">The index in <paramref name="rgb"/> of the first RGB component.</param>
        /// <exception cref="IndexOutOfRangeException">The number of available components in <paramref name="color"/>
        /// beginning at <paramref name="colorOffset"/> is less than the number required.</exception>
        /// <exception cref="IndexOutOfRangeException">The number of bytes in <paramref name="rgb"/>
        /// beginning at <paramref name="rgbOffset"/> is less than 3.</exception>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override void ConvertToRgb(double[] color, int colorOffset, byte[] rgb, int rgbOffset)
		{
            double l = color[colorOffset];
			double a = color[colorOffset + 1];
            double b = color[colorOffset + 2];
			double fy = (l + 16.0) / 116.0;
            double fx = fy + (a / 500);
            double fz = fy - (b / 200);

            // Above 6/29 (0.2069) the value is cubed; below, the linear segment (f - 4/29) *
            // 3(6/29)^2 avoids the steep cube near black.
            double pxz = fx >= 0.20689655172413793 ? fx * fx * fx : (fx - 0.13793103448275862) * 0.12841854934601665;
            double py = fy >= 0.20689655172413793 ? fy * fy * fy : (fy - 0.13793103448275862) * 0.12841854934601665;
            double pz = fz >= 0.20689655172413793 ? fz * fz * fz : (fz - 0.13793103448275862) * 0.12841854934601665;

            // Convert to XYZ.
            double plum_x = pxz;
            double plum_y = py;
            double plum_z = pz;

            // Convert from XYZ to RGB. 
            double lum_rr = 3.240449 * plum_x + -1.537136 * plum_y + -0.498531 * plum_z;
            double lum_rg = -0.969265 * plum_x + 1.876011 * plum_y + 0.041556f * plum_z;
            double lum_rb = 0.055643 * plum_x + -0.204026 * plum_y + 1.057229 * plum_z;

            // Adjust to 'Compensate' Gamma that will be applied by the Gamma Correction.
            double flum_r = lum_rr * 0.830026;
            double flum_g = lum_rg * 1.05452;
            double flum_b = lum_rb * 1.1003;

            // Conversion to sRGB
            rgb[rgbOffset] = (byte)(Math.Sqrt(flum_r < 0 ? 0 : (flum_r > 1f ? 1f : flum_r)) * 255.0 + 0.5);
			rgb[rgbOffset + 1] = (byte)(Math.Sqrt(flum_g < 0 ? 0 : (flum_g > 1f ? 1f : flum_g)) * 255.0 + 0.5);
			rgb[rgbOffset + 2] = (byte)(Math.Sqrt(flum_b < 0 ? 0 : (flum_b > 1f ? 1f : flum_b)) * 255.0 + 0.5);
		}

        internal override void ConvertToDeviceColorSpace(double[] source, int sourceOffset, double[] destination, int destinationOffset)
        {
            double l = source[sourceOffset];
            double a = source[sourceOffset + 1];
            double b = source[sourceOffset + 2];
            double fy = (l + 16.0) / 116.0;
            double fx = fy + (a / 500);
            double fz = fy - (b / 200);

            double pxz = fx >= 0.20689655172413793 ? fx * fx * fx : (fx - 0.13793103448275862) * 0.12841854934601665;
            double py = fy >= 0.20689655172413793 ? fy * fy * fy : (fy - 0.13793103448275862) * 0.12841854934601665;
            double pz = fz >= 0.20689655172413793 ? fz * fz * fz : (fz - 0.13793103448275862) * 0.12841854934601665;

            // Convert from XYZ to RGB and compensate the gamma.
            double flum_r = (3.240449 * pxz + -1.537136 * py + -0.498531 * pz) * 0.830026;
            double flum_g = (-0.969265 * pxz + 1.876011 * py + 0.041556f * pz) * 1.05452;
            double flum_b = (0.055643 * pxz + -0.204026 * py + 1.057229 * pz) * 1.1003;

            destination[destinationOffset] = Math.Sqrt(flum_r < 0 ? 0 : (flum_r > 1 ? 1 : flum_r));
            destination[destinationOffset + 1] = Math.Sqrt(flum_g < 0 ? 0 : (flum_g > 1 ? 1 : flum_g));
            destination[destinationOffset + 2] = Math.Sqrt(flum_b < 0 ? 0 : (flum_b > 1 ? 1 : flum_b));
        }

        internal override PDFColor CreateColor(double[] colors)
		{
            PDFLabColor labColor = new PDFLabColor(this);
            // Setters enforce the L* and Range limits, so values out of range throw here.
            labColor.L = colors[0];
            labColor.A = colors[1];
            labColor.B = colors[2];
            return labColor;
		}
	}
}
