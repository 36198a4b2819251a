using System;

using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Represents an indexed color space.
	/// </summary>
	/// <remarks>
	/// An indexed color space uses a color table to associate integer indices in the range
	/// 0 to 2SUP(bits per component) with colors in some other color space. This can be
	/// useful in cutting down the overall size of a document, because very simple color
	/// indices can be used in object instead of full color specifications.
	/// </remarks>
	public class PDFIndexedColorSpace: PDFColorSpace
	{
		private PDFColorSpace baseColorSpace;
		private byte[] rgbColorTable;
		private double[] cachedColorTable;
		
		// Used to retrieve existing indexed color space properties.
		internal PDFIndexedColorSpace(PDFCosArray cosArray)
            : base(cosArray)
		{
		    // The array layout is [Indexed, base, high value, lookup table]; the index constants
		    // below name those positions.
		    PDFCosObject cosBaseColorSpace = ColorSpaceArray.GetDirectObject(BaseColorSpaceIndex);
			baseColorSpace = CreateFromCosColorSpace(cosBaseColorSpace);
			// An ICC base is replaced by the matching device space, so table conversion uses gray,
			// RGB or CMYK directly; any other alternate keeps the ICC space.
			if (baseColorSpace is PDFIccColorSpace)
			{
				switch(((PDFIccColorSpace)baseColorSpace).AlternateColorSpace.Type)
				{
					case PDFColorSpaceType.Gray:
						baseColorSpace = new PDFGrayColorSpace();
						break;
					
					case PDFColorSpaceType.Rgb:
						baseColorSpace = new PDFRgbColorSpace();
						break;
					
					case PDFColorSpaceType.Cmyk:
						baseColorSpace = new PDFCmykColorSpace();
						break;
				}
			}
			type = PDFColorSpaceType.Indexed;
		}

		/// <summary>
        /// Initializes a new instance of the <see cref="PDFIndexedColorSpace"/> class.
		/// </summary>
		public PDFIndexedColorSpace()
            : base(new PDFCosArray())
		{
			// Build a minimal indexed color space.
			ColorSpaceArray.Add(PDFNames.Indexed);
			baseColorSpace = new PDFRgbColorSpace();
			ColorSpaceArray.Add(baseColorSpace.CosObject);
			ColorSpaceArray.Add(new PDFCosNumber(0));
			PDFCosStream cosTable = new PDFCosStream();
            // Three bytes give one RGB entry, matching the high value of 0 written just before.
            cosTable.Stream = new byte[3];
			ColorSpaceArray.Add(cosTable);
			type = PDFColorSpaceType.Indexed;
		}

        internal PDFCosArray ColorSpaceArray { get { return CosObject as PDFCosArray; } }

		private const int BaseColorSpaceIndex = 1;
		
		/// <summary>
		/// Gets or sets the base color space.
		/// </summary>
		/// <value>The base color space.</value>
		/// <exception cref="ArgumentNullException"> <paramref name="value"/> is <c>null</c>.</exception>
		public PDFColorSpace BaseColorSpace
		{
			get 
			{ 
				return baseColorSpace; 
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("BaseColorSpace", "Value cannot be null.");
				}
				baseColorSpace = value;
				ColorSpaceArray[BaseColorSpaceIndex] = baseColorSpace.CosObject;
			}
		}

		private const int HighValueIndex = 2;
		
		// The highest index value permitted by the PDF specification.
		private const int MaxHighValue = 255;
		
		/// <summary>
		/// Gets or sets the color count.
		/// </summary>
		/// <value>The color count.</value>
		/// <exception cref="ArgumentOutOfRangeException"> <paramref name="value"/> is less than or equal to zero or greater than 256.</exception>
		public int ColorCount
		{
			get
			{
				int highValue = ColorSpaceArray.GetInteger(HighValueIndex);
				// The stored high value is clamped to 0..255, so the count is always 1 to 256; for
				// example a high value of 300 gives 256 and -5 gives 1.
				return Math.Min(Math.Max(highValue, 0), MaxHighValue) + 1;
			}
			set
			{
				if (value <= 0 || value > MaxHighValue + 1)
				{
					throw new ArgumentOutOfRangeException("ColorCount", "The colour count is out of range.");
				}
				
				// PDF stores the highest index rather than the count, so 256 colours are written
				// as 255.
				ColorSpaceArray[HighValueIndex] = new PDFCosNumber(value - 1);
			}
		}

		private const int ColorTableIndex = 3;
		/// <summary>
		/// Gets or sets the color table.
		/// </summary>
		/// <value>An array of color components.</value>
		/// <exception cref="ArgumentNullException"> <paramref name="value"/> is <c>null</c>.</exception>
		public byte[] ColorTable
		{
			get
			{
				byte[] colorTable = null;
				
				PDFCosStream cosColorTable = ColorSpaceArray[ColorTableIndex] as PDFCosStream;
				if(cosColorTable != null)
				{
					// A stream table is read decoded, so filtered tables come back as raw
					// component bytes.
					colorTable = ((PDFBlockStream)cosColorTable.DecodedStream).ToArray();
				}
				else
				{
					// A table may also be stored inline as a string instead of a stream.
					PDFCosString cosBytes = this.ColorSpaceArray.GetDirectObject(ColorTableIndex) as PDFCosString;
					if (cosBytes != null)
					{
						colorTable = cosBytes.BinaryValue;
					}
				}
				int count = ColorCount * baseColorSpace.ColorComponentCount;
				// A missing or short table is padded with 0xFF to ColorCount times base
				// components; for example 4 RGB colours need 12 bytes, so a 9-byte table gains
				// three 0xFF bytes.
				if (colorTable == null || colorTable.Length < count)
				{
					byte[] table = new byte[count];
					if (colorTable == null)
					{
						for (int n = 0; n < table.Length; n++)
						{
							table[n] = 0xFF;
						}
					}
					else
					{
						Buffer.BlockCopy(colorTable, 0, table, 0, colorTable.Length);
						for (int n = colorTable.Length; n < table.Length; n++)
						{
							table[n] = 0xFF;
						}
					}
					colorTable = table;
				}
				return colorTable;
				
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("ColorTable", "Value cannot be null.");
				}
				
				PDFCosStream cosColorTable = ColorSpaceArray[ColorTableIndex] as PDFCosStream;
				if(cosColorTable != null)
				{
					// The filter is removed because the new bytes are stored unencoded; a leftover
					// filter would make readers decode plain data.
					cosColorTable[PDFNames.Filter] = null;
					cosColorTable.Stream = value;
				}
				else
				{
					// When the table entry is neither a stream nor a string, the assignment is
					// silently ignored.
					PDFCosString cosBytes = ColorSpaceArray[ColorTableIndex] as PDFCosString;
					if (cosBytes != null)
					{
						cosBytes.BinaryValue = value;
					}
				}
			}
		}

		/// <summary>
		/// Gets the RGB color table.
		/// </summary>
		/// <value>The RGB color table.</value>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public byte[] RgbColorTable
		{
			get
			{
				return rgbColorTable;
			}
		}
		
		internal double[] CachedColorTable
		{
			get
			{
				return cachedColorTable;
			}
		}
		/// <summary>
		/// Gets the number of colours components required to specify a colour.
		/// </summary>
		/// <value>The colour component count.</value>
		public override int ColorComponentCount
		{
			get { return 1; }
		}
		
		
		internal override PDFColorSpaceType DeviceColorSpaceType
		{
			get
			{
				return baseColorSpace.DeviceColorSpaceType;
			}
		}

		/// <summary>
		/// Intializes this color space so that it may later convert colors to an RGB
		/// color space.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public override void Init()
		{
			// Both tables are built once and kept; changing the base space or table later does not
			// rebuild them.
			if (rgbColorTable == null)
			{
				PDFColorSpaceType type = baseColorSpace.Type;
				switch (type)
				{
					case PDFColorSpaceType.Rgb:
					case PDFColorSpaceType.CalRgb:
						// RGB tables are used as is, three bytes per entry.
						rgbColorTable = ColorTable;
						break;
						
					case PDFColorSpaceType.Gray:
					case PDFColorSpaceType.CalGray:
						byte[] grayValues = ColorTable;
						// Each gray byte is repeated into R, G and B, so 2 entries become 6 bytes.
						rgbColorTable = new byte[grayValues.Length * 3];
						for (int i = 0; i < grayValues.Length; i++)
						{
							rgbColorTable[i*3 + 0] = grayValues[i];
							rgbColorTable[i*3 + 1] = grayValues[i];
							rgbColorTable[i*3 + 2] = grayValues[i];
						}
						break;
						
					case PDFColorSpaceType.Lab:
					case PDFColorSpaceType.IccBased:
					case PDFColorSpaceType.Cmyk:
					default:
						int count = ColorCount;
						rgbColorTable = new byte[count * 3];
						byte[] table = ColorTable;
                        int components = baseColorSpace.ColorComponentCount;
						double[] inBytes = new double[components];
                        for (int i = 0; i < count; i++)
                        {
                            for (int j = 0; j < components; j++)
                            {
                                // Table bytes are scaled to 0..1 before conversion, for example
                                // 128 becomes about 0.502.
                                inBytes[j] = table[i * components + j] / 255.0;
                            }
                            baseColorSpace.ConvertToRgb(inBytes, 0, rgbColorTable, i * 3);
                        }
						break;
				}
			}
			if (cachedColorTable == null)
			{
				PDFColorSpaceType type = baseColorSpace.Type;
				switch (type)
				{
					case PDFColorSpaceType.Rgb:
					case PDFColorSpaceType.CalRgb:
						rgbColorTable = ColorTable;
						cachedColorTable = new double[rgbColorTable.Length];
						for (int i = 0; i < rgbColorTable.Length; i++)
						{
							cachedColorTable[i] = rgbColorTable[i] / 255.0;
						}
						break;
						
					case PDFColorSpaceType.Gray:
					case PDFColorSpaceType.CalGray:
						byte[] grayValues = ColorTable;
						cachedColorTable = new double[grayValues.Length];
						for (int i = 0; i < grayValues.Length; i++)
						{
							cachedColorTable[i] = grayValues[i] / 255.0;
						}
						break;
						
					case PDFColorSpaceType.DeviceN:
						int count = ColorCount;
						byte[] colors = ColorTable;
						// DeviceN entries are converted into the alternate space, so each cached
						// entry holds the alternate's component count.
						int destinationComponents = ((PDFDeviceNColorSpace)baseColorSpace).AlternateColorSpace.ColorComponentCount;
						int sourceComponents = baseColorSpace.ColorComponentCount;
						double[] source = new double[sourceComponents];
						cachedColorTable = new double[destinationComponents * count];
						for (int i = 0; i < count; i++)
						{
							for (int j = 0; j < sourceComponents; j++)
							{
								source[j] = colors[i * sourceComponents + j] / 255.0;
							}
							baseColorSpace.ConvertToDeviceColorSpace(source, 0, cachedColorTable, i * destinationComponents);
						}
						break;
						
					case PDFColorSpaceType.Lab:
					case PDFColorSpaceType.IccBased:
					case PDFColorSpaceType.Cmyk:
					default:
						count = ColorCount;
						byte[] inBytes = ColorTable;
                        int components = baseColorSpace.ColorComponentCount;
						double[] inColorComponents = new double[components];
                        int max = components;
						if(baseColorSpace as PDFSeparationColorSpace != null)
						{
							// A Separation base is sized by its alternate space, since conversion
							// writes device components rather than the single tint.
							max = (baseColorSpace as PDFSeparationColorSpace).AlternateColorSpace.ColorComponentCount;
						}
						cachedColorTable = new double[max * count];
                        for (int i = 0; i < count; i++)
                        {
                            for (int j = 0; j < components; j++)
                            {
								inColorComponents[j] = inBytes[i * components + j] / 255.0;
                            }
							baseColorSpace.ConvertToDeviceColorSpace(inColorComponents, 0, cachedColorTable, i * max);
                        }
						break;
				}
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
			// Init must run first, since the RGB table is null until then.
			int colorIndex = (int)color[colorOffset] * 3;
			// The bound keeps three bytes available from the index; an out-of-range index leaves
			// rgb unchanged.
			if (colorIndex >= 0 && colorIndex < rgbColorTable.Length - 2)
			{
				rgb[rgbOffset + 0] = rgbColorTable[colorIndex];
				rgb[rgbOffset + 1] = rgbColorTable[colorIndex+1];
				rgb[rgbOffset + 2] = rgbColorTable[colorIndex+2];
			}
		}
		
        
        internal override void ConvertToDeviceColorSpace(double[] source, int sourceOffset, double[] destination, int destinationOffset)
		{
			int colorIndex = (int)source[sourceOffset];
			int n = baseColorSpace.ColorComponentCount;
			if (baseColorSpace is PDFDeviceNColorSpace)
			{
				n = ((PDFDeviceNColorSpace)baseColorSpace).AlternateColorSpace.ColorComponentCount;
			}
			else if (baseColorSpace is PDFSeparationColorSpace)
			{
				n = ((PDFSeparationColorSpace)baseColorSpace).AlternateColorSpace.ColorComponentCount;
			}
			// The long product avoids int overflow for huge indices; an out-of-range index leaves
			// destination untouched.
			if (colorIndex < 0 || (long)n * colorIndex + n > cachedColorTable.Length)
			{
				return;
			}
			for(int i=0; i<n; i++)
			{
				destination[destinationOffset + i] = cachedColorTable[n * colorIndex + i];
			}
		}
		
		internal override PDFColor CreateColor(double[] color)
		{
			PDFIndexedColor indexedColor = new PDFIndexedColor(this);
			// The fraction of the first value is dropped, so 2.9 selects entry 2.
			indexedColor.ColorIndex = (int)color[0];
			return indexedColor;
		}
	}
}
