/*
 * Models a PDF calibrated-gray color space as a two-element COS array, a name followed by a
 * parameter dictionary, and maps one gray component either to three RGB bytes or to a single gray
 * value in 0..1. The public constructor builds that array and fills in the white point and gamma,
 * while the internal one wraps an array that already exists. Every property reads or writes the
 * dictionary at index 1 through BuildForm, so that element must be a dictionary before any of them
 * is used. Both conversions round the component to an index 0..255 and read a packed entry from
 * one shared 256-entry table, so changing Gamma or WhitePoint does not change their output.
 */
using System;
using System.ComponentModel;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	using GARSALIX.Components.PDF4NET.Win;

	/// <summary>
	/// Represents a CalGray color space
	/// </summary>
	/// <remarks>
	/// <p>The CalGray color space is used to define color space based on a calibrated gray, for 
	/// which an ICC profile is not appropriate. </p>
	/// </remarks>
	public class PDFCalGrayColorSpace : PDFColorSpace
	{
        /// <summary>
        /// Wraps an existing color-space array without adding entries, so the property accessors
        /// rely on element 1 of that array already being a dictionary.
        /// </summary>
        internal PDFCalGrayColorSpace(PDFCosArray array)
            : base(array)
        {
            this.type = PDFColorSpaceType.CalGray;
        }
		/// <summary>
		/// Construct CalGray color space instance
		/// </summary>
		public PDFCalGrayColorSpace()
            : base(new PDFCosArray())
		{
            // Element 0 must be the name and element 1 the dictionary; every accessor below
            // indexes [1], so this order has to be in place before WhitePoint and Gamma are
            // assigned.
            this.BuildForm.Add(PDFNames.CalGray);
            this.BuildForm.Add(new PDFCosDictionary());
			// The WhitePoint setter accepts only a non-null three-element array, so this
			// assignment passes its check; BlackPoint is left absent and reads back as null.
			WhitePoint = new Double[]{0.9505, 1.0000, 1.0890};
			Gamma = 1.0;
            this.type = PDFColorSpaceType.CalGray;
		}

        /// <summary>
        /// Packed entries: the conversions take red from bits 16-23, green from bits 8-15 and blue
        /// from bits 0-7, and the index is the gray component rounded to 0..255, which is why the
        /// table holds 256 entries.
        /// </summary>
        private static UInt32[] grayToRgbTable = new UInt32[]
		{
			0xFF000000,0xFF0D0D0D,0xFF161616,0xFF1C1C1C,0xFF222222,0xFF262626,
			0xFF2A2A2A,0xFF2E2E2E,0xFF323232,0xFF353535,0xFF383838,0xFF3B3B3B,
			0xFF3D3D3D,0xFF404040,0xFF424242,0xFF454545,0xFF474747,0xFF494949,
			0xFF4B4B4B,0xFF4D4D4D,0xFF4F4F4F,0xFF515151,0xFF535353,0xFF555555,
			0xFF565656,0xFF585858,0xFF5A5A5A,0xFF5C5C5C,0xFF5D5D5D,0xFF5F5F5F,
			0xFF606060,0xFF626262,0xFF636363,0xFF656565,0xFF666666,0xFF686868,
			0xFF696969,0xFF6A6A6A,0xFF6C6C6C,0xFF6D6D6D,0xFF6E6E6E,0xFF707070,
			0xFF717171,0xFF727272,0xFF737373,0xFF757575,0xFF767676,0xFF777777,
			0xFF787878,0xFF797979,0xFF7A7A7A,0xFF7C7C7C,0xFF7D7D7D,0xFF7E7E7E,
			0xFF7F7F7F,0xFF808080,0xFF818181,0xFF828282,0xFF838383,0xFF848484,
			0xFF858585,0xFF868686,0xFF878787,0xFF888888,0xFF898989,0xFF8A8A8A,
			0xFF8B8B8B,0xFF8C8C8C,0xFF8D8D8D,0xFF8E8E8E,0xFF8F8F8F,0xFF909090,
			0xFF919191,0xFF929292,0xFF939393,0xFF949494,0xFF949494,0xFF959595,
			0xFF969696,0xFF979797,0xFF989898,0xFF999999,0xFF9A9A9A,0xFF9B9B9B,
			0xFF9B9B9B,0xFF9C9C9C,0xFF9D9D9D,0xFF9E9E9E,0xFF9F9F9F,0xFF9F9F9F,
			0xFFA0A0A0,0xFFA1A1A1,0xFFA2A2A2,0xFFA3A3A3,0xFFA3A3A3,0xFFA4A4A4,
			0xFFA5A5A5,0xFFA6A6A6,0xFFA7A7A7,0xFFA7A7A7,0xFFA8A8A8,0xFFA9A9A9,
			0xFFAAAAAA,0xFFAAAAAA,0xFFABABAB,0xFFACACAC,0xFFADADAD,0xFFADADAD,
			0xFFAEAEAE,0xFFAFAFAF,0xFFAFAFAF,0xFFB0B0B0,0xFFB1B1B1,0xFFB2B2B2,
			0xFFB2B2B2,0xFFB3B3B3,0xFFB4B4B4,0xFFB4B4B4,0xFFB5B5B5,0xFFB6B6B6,
			0xFFB6B6B6,0xFFB7B7B7,0xFFB8B8B8,0xFFB9B9B9,0xFFB9B9B9,0xFFBABABA,
			0xFFBBBBBB,0xFFBBBBBB,0xFFBCBCBC,0xFFBDBDBD,0xFFBDBDBD,0xFFBEBEBE,
			0xFFBEBEBE,0xFFBFBFBF,0xFFC0C0C0,0xFFC0C0C0,0xFFC1C1C1,0xFFC2C2C2,
			0xFFC2C2C2,0xFFC3C3C3,0xFFC4C4C4,0xFFC4C4C4,0xFFC5C5C5,0xFFC5C5C5,
			0xFFC6C6C6,0xFFC7C7C7,0xFFC7C7C7,0xFFC8C8C8,0xFFC8C8C8,0xFFC9C9C9,
			0xFFCACACA,0xFFCACACA,0xFFCBCBCB,0xFFCBCBCB,0xFFCCCCCC,0xFFCDCDCD,
			0xFFCDCDCD,0xFFCECECE,0xFFCECECE,0xFFCFCFCF,0xFFD0D0D0,0xFFD0D0D0,
			0xFFD1D1D1,0xFFD1D1D1,0xFFD2D2D2,0xFFD2D2D2,0xFFD3D3D3,0xFFD4D4D4,
			0xFFD4D4D4,0xFFD5D5D5,0xFFD5D5D5,0xFFD6D6D6,0xFFD6D6D6,0xFFD7D7D7,
			0xFFD7D7D7,0xFFD8D8D8,0xFFD8D8D8,0xFFD9D9D9,0xFFDADADA,0xFFDADADA,
			0xFFDBDBDB,0xFFDBDBDB,0xFFDCDCDC,0xFFDCDCDC,0xFFDDDDDD,0xFFDDDDDD,
			0xFFDEDEDE,0xFFDEDEDE,0xFFDFDFDF,0xFFDFDFDF,0xFFE0E0E0,0xFFE0E0E0,
			0xFFE1E1E1,0xFFE2E2E2,0xFFE2E2E2,0xFFE3E3E3,0xFFE3E3E3,0xFFE4E4E4,
			0xFFE4E4E4,0xFFE5E5E5,0xFFE5E5E5,0xFFE6E6E6,0xFFE6E6E6,0xFFE7E7E7,
			0xFFE7E7E7,0xFFE8E8E8,0xFFE8E8E8,0xFFE9E9E9,0xFFE9E9E9,0xFFEAEAEA,
			0xFFEAEAEA,0xFFEBEBEB,0xFFEBEBEB,0xFFECECEC,0xFFECECEC,0xFFEDEDED,
			0xFFEDEDED,0xFFEEEEEE,0xFFEEEEEE,0xFFEEEEEE,0xFFEFEFEF,0xFFEFEFEF,
			0xFFF0F0F0,0xFFF0F0F0,0xFFF1F1F1,0xFFF1F1F1,0xFFF2F2F2,0xFFF2F2F2,
			0xFFF3F3F3,0xFFF3F3F3,0xFFF4F4F4,0xFFF4F4F4,0xFFF5F5F5,0xFFF5F5F5,
			0xFFF6F6F6,0xFFF6F6F6,0xFFF6F6F6,0xFFF7F7F7,0xFFF7F7F7,0xFFF8F8F8,
			0xFFF8F8F8,0xFFF9F9F9,0xFFF9F9F9,0xFFFAFAFA,0xFFFAFAFA,0xFFFBFBFB,
			0xFFFBFBFB,0xFFFBFBFB,0xFFFCFCFC,0xFFFCFCFC,0xFFFDFDFD,0xFFFDFDFD,
			0xFFFEFEFE,0xFFFEFEFE,0xFFFFFFFF,0xFFFFFFFF
		};

        /// <summary>
        /// The as-cast yields null when the underlying object is not a COS array, and every
        /// accessor that then indexes it throws NullReferenceException.
        /// </summary>
        internal PDFCosArray BuildForm
        {
            get 
            {
                return this.ReplaceBuilder as PDFCosArray;
            }
        }
		/// <summary>
		/// Gets or sets the CIE 1931 (X,Y,Z) XYZ white point.
		/// </summary>
		public Double[] WhitePoint
		{
			get
			{
				Double[] wp = null;
                // When the dictionary has no WhitePoint entry, or that entry is not an array, the
                // as-cast gives null and the getter returns null instead of throwing.
                PDFCosArray array = (this.BuildForm[1] as PDFCosDictionary)[PDFNames.WhitePoint] as PDFCosArray;
                if (array != null)
				{
					wp = array.Search();
				}
				return wp;
			}
			set
			{
				// Null is refused here, unlike in BlackPoint, so a white point can be replaced but
				// never removed through this property.
				if (value == null || value.Length != 3)
				{
                    throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(33252), TreeNodeStack.SortEmulator(33273));
				}
                (this.BuildForm[1] as PDFCosDictionary)[PDFNames.WhitePoint] = new PDFCosArray(value);
			}
		}

		/// <summary>
		/// Gets or sets the CIE 1931 (X,Y,Z) XYZ black point. 
		/// </summary>
		public Double[] BlackPoint
		{
			get
			{
				Double[] bp = null;
                PDFCosArray array = (this.BuildForm[1] as PDFCosDictionary)[PDFNames.BlackPoint] as PDFCosArray;
				if(array != null)
				{
					bp = array.Search();
				}
				return bp;
			}
			set
			{
				// Null passes this check and clears the entry below; only a non-null array whose
				// length is not three is refused.
				if (value != null && value.Length != 3)
				{
                    throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(33350), TreeNodeStack.SortEmulator(33371));
				}
                PDFCosDictionary dict = this.BuildForm[1] as PDFCosDictionary;
				if (value != null)
				{
					dict[PDFNames.BlackPoint] = new PDFCosArray(value);
				}
				else
				{
					dict[PDFNames.BlackPoint] = null;
				}
			}
		}

		/// <summary>
		/// Gets or sets the gamma value which defines the gamma correction. 
		/// </summary>
		public Double Gamma
		{
			get
			{
                return (this.BuildForm[1] as PDFCosDictionary).DeleteDomain(TreeNodeStack.SortEmulator(33448), 1.0);
			}
			// Stored as one COS number, unlike the three-value Gamma array of the calibrated RGB
			// space.
			set
			{
                (this.BuildForm[1] as PDFCosDictionary)[PDFNames.Gamma] = new PDFCosNumber(value);
			}
		}

		
		/// <summary>
		/// Override abstract property from color space
		/// </summary>
		public override int ColorComponentCount
		{
			// One component, matching the single value color[colorOffset] read by both conversion
			// methods.
			get { return 1; }
		}

        internal override PDFColorSpaceType HideReference
		{
			get { return PDFColorSpaceType.Gray; }
		}

        /// <summary>
        /// Do not use
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
		public override void ConvertToRgb(double[] color, int colorOffset, byte[] rgb, int rgbOffset)
		{
			// Scales 0..1 to a table index with rounding, so 0.5 gives (int)128.0 = 128; the cast
			// truncates toward zero, so -0.1 gives (int)(-25.0) = -25, which the check below
			// raises to 0.
			int tmp = (int)((color[colorOffset] * 255.0) + .5);

			// Clamping keeps the index inside the 256-entry table: 1.2 gives 306 and becomes 255.
			if (tmp > 255)
				tmp = 255;
			if (tmp < 0)
				tmp = 0;

			// Shifting and masking pulls one byte per channel out of the packed entry; the top
			// byte is never read.
			rgb[rgbOffset] = (byte)((PDFCalGrayColorSpace.grayToRgbTable[tmp] >> 16) & 0xff);
			rgb[1 + rgbOffset] = (byte)((PDFCalGrayColorSpace.grayToRgbTable[tmp] >> 8) & 0xff);
			rgb[2 + rgbOffset] = (byte)((PDFCalGrayColorSpace.grayToRgbTable[tmp]) & 0xff);

		}
		
        /// <summary>
        /// Derives the index exactly as ConvertToRgb does, but writes one double to result instead
        /// of three bytes.
        /// </summary>
        internal override void DetachQueue(double[] color, int colorOffset, double[] result, int resultOffset)
		{

			int tmp = (int)((color[colorOffset] * 255.0) + .5);


			if (tmp > 255)
				tmp = 255;
			if (tmp < 0)
				tmp = 0;

			// The three channel bytes are summed and divided by 3 in integer arithmetic before the
			// division by 255.0, so the average is truncated: a sum of 385 gives 128, and the
			// result is 128/255 ≈ 0.502, always within 0..1.
			result[resultOffset] = (((PDFCalGrayColorSpace.grayToRgbTable[tmp] >> 16) & 0xff) + ((PDFCalGrayColorSpace.grayToRgbTable[tmp] >> 8) & 0xff) + ((PDFCalGrayColorSpace.grayToRgbTable[tmp]) & 0xff)) / 3 / 255.0;
		}

        internal override PDFColor DeleteToolbar(double[] values)
		{
            // Builds a color bound to this space from the first value only; any further entries in
            // values are ignored.
            return new PDFCalGrayColor(this) { Gray = values[0] };
		}
	}
}
