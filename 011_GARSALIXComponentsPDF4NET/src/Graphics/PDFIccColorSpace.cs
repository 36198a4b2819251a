using System;

using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// Represents an ICC colour space.
    /// </summary>
    public class PDFIccColorSpace : PDFColorSpace
    {
        /// <summary>
        /// Stays null when the profile has no Alternate entry and N is not 1, 3 or 4; the
        /// conversion members then fail on it.
        /// </summary>
        private PDFColorSpace alternateColorSpace;
        
        // Used to retrieve existing ICC colour space properties.
        internal PDFIccColorSpace(PDFCosArray cosArray)
            : base(cosArray)
        {
            // Element 0 of the array is the ICCBased name and element 1 the profile stream; every
            // member here assumes that layout.
            PDFCosStream profile = (PDFCosStream)ColorSpaceArray[1];
            PDFCosObject cosAlternateColorSpace = profile[PDFNames.Alternate];

            // An explicit Alternate entry in the profile wins over the component count.
            if( cosAlternateColorSpace!=null)
                alternateColorSpace = CreateFromCosColorSpace(cosAlternateColorSpace);

            // Use the number of components to determine alternate colour space.
            if( alternateColorSpace==null)
            {
                // With no usable Alternate entry the device space is chosen from N: 1 gives gray,
                // 3 gives RGB, 4 gives CMYK; a missing N reads as 0 and picks none.
                switch( profile.GetInteger("N", 0))
                {
                    case 1:
                        alternateColorSpace = new PDFGrayColorSpace();
                        break;

                    case 3:
                        alternateColorSpace = new PDFRgbColorSpace();
                        break;

                    case 4:
                        alternateColorSpace = new PDFCmykColorSpace();
                        break;
                }
            }
			
			type = PDFColorSpaceType.IccBased;
			strokeOperator = "CS";
			fillOperator = "cs";
		}

		/// <summary>
        /// Initializes a new instance of the <see cref="PDFIccColorSpace"/> class.
        /// </summary>
        public PDFIccColorSpace()
            : base(new PDFCosArray())
        {
            ColorSpaceArray.Add(new PDFCosName("ICCBased"));
            PDFCosStream profile = new PDFCosStream();
            ColorSpaceArray.Add(profile);

			// The alternate is written into the profile stream as well as kept in the field, so
			// the written PDF and the object agree.
			AlternateColorSpace = new PDFRgbColorSpace();
			// The RGB alternate and 3 components must agree; changing one without the other leaves
			// the space inconsistent.
			ColorComponents = 3;
			type = PDFColorSpaceType.IccBased;
			strokeOperator = "CS";
			fillOperator = "cs";
		}

        internal PDFCosArray ColorSpaceArray { get { return CosObject as PDFCosArray; } }

        /// <summary>
        /// Gets the ICC profile.
        /// </summary>
        /// <value>The ICC profile.</value>
        public byte[] IccProfile
        {
            get
            {
                return ((PDFCosStream)ColorSpaceArray[1]).Stream;
            }
            set
            {
                ((PDFCosStream)ColorSpaceArray[1]).Stream = value;
            }
        }

        /// <summary>
        /// Gets or sets the alternate colour space.
        /// </summary>
        public PDFColorSpace AlternateColorSpace
        {
            get
            {
                return alternateColorSpace;
            }
            set
            {
                PDFCosStream profile = (PDFCosStream)ColorSpaceArray[1];
                // Clearing the entry first means a null value leaves the stream without an
                // Alternate key instead of a stale one.
                if (value == null)
                {
                    profile[PDFNames.Alternate] = null;
                }
                alternateColorSpace = value;
                if (alternateColorSpace != null)
                {
                    profile[PDFNames.Alternate] = alternateColorSpace.CosObject;
                }
            }
        }

		/// <summary>
		/// Gets or sets the number of color components.
		/// </summary>
		/// <value>The number of color components.</value>
		public int ColorComponents
		{
			get
			{
				return ((PDFCosStream)ColorSpaceArray[1]).GetInteger("N", 0);
			}
			set
			{
				// Only gray, RGB and CMYK profile sizes are accepted, matching the alternates the
				// reading constructor can infer.
				if ((value != 1) && (value != 3) && (value != 4))
				{
					throw new ArgumentOutOfRangeException("ColorComponents", "ICC profiles must have a value of 1, 3, or 4.");
				}
				((PDFCosStream)ColorSpaceArray[1])[PDFNames.N] = new PDFCosNumber(value);
			}
		}

		/// <summary>
		/// Gets or sets the range.
		/// </summary>
		/// <value>The range.</value>
		public double[] Range
		{
			get
			{
				double[] range = null;
				PDFCosArray cosRange = ((PDFCosStream)ColorSpaceArray[1])[PDFNames.Range] as PDFCosArray;
				if (cosRange != null)
				{
					range = cosRange.ToDoubleArray();
				}
				return range;
			}
			set
			{
				PDFCosStream profile = (PDFCosStream)ColorSpaceArray[1];
				if (value != null)
				{
					profile[PDFNames.Range] = new PDFCosArray(value);
				}
				else
				{
					profile[PDFNames.Range] = null;
				}
			}
		}

		/// <summary>
		/// Gets the number of colours components required to specify a colour.
		/// </summary>
		/// <value>The colour component count.</value>
		public override int ColorComponentCount
		{
			get { return ColorComponents; }
		}
		
		/// <summary>
		/// Device output follows the alternate space, not the profile data.
		/// </summary>
		internal override PDFColorSpaceType DeviceColorSpaceType
		{
			get
			{
				return alternateColorSpace.DeviceColorSpaceType;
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
			// Colours are converted through the alternate space; the profile bytes take no part in
			// the conversion.
			alternateColorSpace.ConvertToRgb(color, colorOffset, rgb, rgbOffset);
		}
		
		internal override void ConvertToDeviceColorSpace(double[] source, int sourceOffset, double[] destination, int destinationOffset)
		{
			alternateColorSpace.ConvertToDeviceColorSpace(source, sourceOffset, destination, destinationOffset);
		}
		
       internal override PDFColor CreateColor(double[] color)
		{
			PDFIccColor iccColor = new PDFIccColor(this);
			iccColor.ColorComponents = new double[ColorComponents];
			// Copies only as many values as the profile declares, so extra input is ignored and a
			// shorter array throws.
			Array.Copy(color, iccColor.ColorComponents, iccColor.ColorComponents.Length);
			return iccColor;
		}
	}
}
