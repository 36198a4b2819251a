#region Using directives

#region Using directives

using System;
using System.ComponentModel;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

#endregion

#endregion

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Cie Lab based color space.
	/// </summary>
	/// <remarks>
	/// <para>This type of color space is based on a CIE 1976 L*, a*, b* (CIELAB) color space.</para>
	/// </remarks>
	public class PDFLabColorSpace : PDFColorSpace
	{
		#region Constructors

		/// <summary>
		/// This wraps an existing color space array. The dictionary at index 1 is assumed to be
		/// present, because every property accessor casts and dereferences it without a null check.
		/// </summary>
		internal PDFLabColorSpace(
			PDFCosArray parser)
			: base(parser)
		{
			this.type = PDFColorSpaceType.Lab;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFLabColorSpace"/> class.
		/// </summary>
		public PDFLabColorSpace()
			: base(new PDFCosArray())
		{
			// The order matters: index 0 holds the family name and index 1 holds the parameter
			// dictionary that WhitePoint, BlackPoint and Range read and write.
			this.ColorSpaceArray.Add(PDFNames.Lab);

			this.ColorSpaceArray.Add(new PDFCosDictionary());

			// WhitePoint must be set here because its setter rejects null, and the getter returns
			// null when the entry is missing.
			this.WhitePoint = new double[] { 0.9505, 1.0000, 1.0890 };

			this.type = PDFColorSpaceType.Lab;
		}

		#endregion

		#region Properties

		/// <summary>
		/// PDF Colorspace array
		/// </summary>
		internal PDFCosArray ColorSpaceArray
		{
			get { return this.SplitSymbol as PDFCosArray; }
		}

		/// <summary>
		/// An array of three numbers [Xw Yw Zw] specifying the tristimulus value, in the CIE 1931 XYZ space.
		/// </summary>
		/// <remarks>
		/// <para>
		/// These values shall be interpreted as the color values for full intensity of all spot components (the maximum
		/// values for L, a, and b), which in turn shall be assumed to produce a perfectly diffusing white reflecting surface.
		/// </para>
		/// <para>
		/// White point array shall contain three numbers [Xw Yw Zw] specifying the tristimulus value, in the CIE
		/// 1931 XYZ space, of the diffuse white point; these values correspond to the
		/// reference white expressed relatively to an appropriate reference white in the
		/// underlying CIE-based color space. 
		/// </para>
		/// </remarks>
		public double[] WhitePoint
		{
			get
			{
				double[] value = null;
				// The getter returns null when the entry is missing or is not an array; it never
				// substitutes a default.
				PDFCosArray array = (ColorSpaceArray[1] as PDFCosDictionary)[PDFNames.WhitePoint] as PDFCosArray;
				if (array != null)
				{
					value = array.AllocateBuilder();
				}
				return value;
			}
			set
			{
				// The white point is required: null is rejected, unlike BlackPoint and Range.
				if (value == null || value.Length != 3)
				{
					throw new ArgumentOutOfRangeException("WhitePoint", "WhitePoint array must have 3 elements.");
				}
				(ColorSpaceArray[1] as PDFCosDictionary)[PDFNames.WhitePoint] = new PDFCosArray(value);
			}
		}

		/// <summary>
		/// An array of three numbers [Xb Yb Zb] specifying the
		/// tristimulus value, in the CIE 1931 XYZ space.
		/// </summary>
		/// <remarks>
		/// <para>
		/// If BlackPoint array is null [0.0 0.0 0.0] shall be assumed
		/// for the black point, which shall in turn shall be assumed to produce a perfectly absorbing black surface.
		/// </para>
		/// <para>
		/// BlackPoint array shall contain three numbers [Xb Yb Zb] specifying the tristimulus value, in the CIE
		/// 1931 XYZ space, of the diffuse black point; these values are a modifier on
		/// the L* correlate of brightness. 
		/// </para>
		/// </remarks>
		public double[] BlackPoint
		{
			get
			{
				double[] value = null;
				PDFCosArray array = (ColorSpaceArray[1] as PDFCosDictionary)[PDFNames.BlackPoint] as PDFCosArray;
				if (array != null)
				{
					value = array.AllocateBuilder();
				}
				return value;
			}
			set
			{
				if (value != null)
				{
					if (value.Length != 3)
					{
						throw new ArgumentOutOfRangeException("BlackPoint", "BlackPoint array must have 3 elements.");
					}
				}
				PDFCosDictionary dictionary = ColorSpaceArray[1] as PDFCosDictionary;
				// Setting null stores null under the key instead of leaving the old array in
				// place.
				if (value != null)
				{
					dictionary[PDFNames.BlackPoint] = new PDFCosArray(value);
				}
				else
				{
					dictionary[PDFNames.BlackPoint] = null;
				}
			}
		}

		/// <summary>
		/// An array of four numbers which specify the range of values of the a* and b*
		/// components of the color for instance [amin amax bmin bmax]. Otherwise assume [-100 100 -100 100].
		/// </summary>
		public double[] Range
		{
			get
			{
				double[] value = null;
				PDFCosArray array = (ColorSpaceArray[1] as PDFCosDictionary)[PDFNames.Range] as PDFCosArray;
				if (array != null)
				{
					value = array.AllocateBuilder();
				}
				return value;
			}
			set
			{
				// Null is accepted and clears the entry; any non-null array must hold exactly four
				// values.
				if (value != null && value.Length != 4)
				{
					throw new ArgumentOutOfRangeException("Range", "Range array must have 4 elements.");
				}
				PDFCosDictionary dictionary = ColorSpaceArray[1] as PDFCosDictionary;
				if (value != null)
				{
					dictionary[PDFNames.Range] = new PDFCosArray(value);
				}
				else
				{
					dictionary[PDFNames.Range] = null;
				}
			}
		}

		/// <summary>
		/// Returns the number of components in the color space. Always 3 for this colorspace.
		/// </summary>
		public override int ColorComponentCount
		{
			get { return 3; }
		}

		#endregion

		#region Conversions

		/// <summary>
		/// Colors in this space are converted to RGB.
		/// </summary>
		internal override PDFColorSpaceType ChangeMemory
		{
			get { return PDFColorSpaceType.Rgb; }
		}

		/// <summary>Converts a Lab color to RGB color.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public
			override
			void
			ConvertToRgb(
			double[] color,
			int colorOffset,
			byte[] rgb,
			int rgbOffset)
		{
			double l = color[colorOffset + 0];
			double a = color[colorOffset + 1];
			double b = color[colorOffset + 2];

			// L* is turned into fy, and a*, b* are offset from it (a/500, b/200), giving the three
			// f values that the CIELAB inverse then expands.
			double fy = (l + 16d) / 116d;
			double fx = fy + (a / 500d);
			double fz = fy - (b / 200d);
			// Inverse of the Lab f function: above 6/29 the value is cubed, below it the linear
			// segment 108/841·(f − 4/29) is used. For example, L=100, a=0, b=0 gives fy=1 and u=1.
			double v = fx >= (6d / 29d) ? fx * fx * fx : (108d / 841d) * (fx - (4d / 29d));
			double u = fy >= (6d / 29d) ? fy * fy * fy : (108d / 841d) * (fy - (4d / 29d));
			double w = fz >= (6d / 29d) ? fz * fz * fz : (108d / 841d) * (fz - (4d / 29d));

			const double bb = 1.05452;
			double cc = 0.830026;
			const double dd = 1.1003;
			// A linear XYZ-to-RGB matrix is applied to v, u and w, and each channel is then scaled
			// by cc, bb or dd. The result is named z for red, y for green and x for blue, the
			// reverse of their XYZ roles.
			double z = 3.240449 * v + (-1.537136 * u) + (-0.498531 * w);
			double y = (-0.969265 * v + 1.876011 * u + 0.04155600070953369 * w);
			double x = (0.055643 * v + (-0.204026 * u) + 1.057229 * w);
			// Each channel is clamped to [0,1] before Math.Sqrt, so a negative or out-of-gamut
			// value never yields NaN. The +0.5 rounds to the nearest byte, so 1.0 maps to 255.
			rgb[rgbOffset + 0] = (byte)(Math.Sqrt((z = (z * cc)) < 0f ? 0f : (z > 1f ? 1f : z)) * 255f + 0.5);
			rgb[rgbOffset + 1] = (byte)(Math.Sqrt((y = (y * bb)) < 0f ? 0f : (y > 1f ? 1f : y)) * 255f + 0.5);
			rgb[rgbOffset + 2] = (byte)(Math.Sqrt((x = (x * dd)) < 0f ? 0f : (x > 1f ? 1f : x)) * 255f + 0.5);
		}

		internal override void UnregisterDisk(
			double[] color,
			int colorOffset,
			double[] rgb,
			int rgbOffset)
		{
			double l = color[colorOffset + 0];
			double a = color[colorOffset + 1];
			double b = color[colorOffset + 2];

			double fy = (l + 16d) / 116d;
			double fx = fy + (a / 500d);
			double fz = fy - (b / 200d);
			double v = fx >= (6d / 29d) ? fx * fx * fx : (108d / 841d) * (fx - (4d / 29d));
			double u = fy >= (6d / 29d) ? fy * fy * fy : (108d / 841d) * (fy - (4d / 29d));
			double w = fz >= (6d / 29d) ? fz * fz * fz : (108d / 841d) * (fz - (4d / 29d));

			const double bb = 1.05452;
			double cc = 0.830026;
			const double dd = 1.1003;
			double z = 3.240449 * v + (-1.537136 * u) + (-0.498531 * w);
			double y = (-0.969265 * v + 1.876011 * u + 0.04155600070953369 * w);
			double x = (0.055643 * v + (-0.204026 * u) + 1.057229 * w);
			// This uses the same math as ConvertToRgb but stores the clamped square root as a
			// fraction in [0,1] instead of a byte. Keep both methods in step when either one
			// changes.
			rgb[rgbOffset + 0] = Math.Sqrt((z = (z * cc)) < 0f ? 0f : (z > 1f ? 1f : z));
			rgb[rgbOffset + 1] = Math.Sqrt((y = (y * bb)) < 0f ? 0f : (y > 1f ? 1f : y));
			rgb[rgbOffset + 2] = Math.Sqrt((x = (x * dd)) < 0f ? 0f : (x > 1f ? 1f : x));
		}

		internal override PDFColor CleanProject(double[] color)
		{
			// Expects at least three values in L, a, b order; extra values are ignored.
			return new PDFLabColor(this) { L = color[0], A = color[1], B = color[2] };
		}

		#endregion
	}
}
