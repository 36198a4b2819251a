using System;
using System.Collections.Generic;
using System.ComponentModel;

using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.PDFFunctions;
using System.Drawing;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Represents a colour space that can include arbitrary numbers and kinds of colorant components.
	/// </summary>
	public class PDFDeviceNColorSpace : PDFColorSpace
	{
        private PDFFunction tintTransform;

		private PDFDeviceNColorantNameCollection colorantNames;

		private PDFColorSpace alternateColorSpace;

		private PDFDeviceNAttributes attributes;

		/// <summary>
		/// Cache of single tint values already converted to RGB
		/// </summary>
		private Dictionary<double,byte[]> palette;


		#region Constructors
		internal PDFDeviceNColorSpace(PDFCosArray cosColorSpace)
			:base(cosColorSpace)
		{
			//Get color names
			PDFCosArray cosNames = CosArray[1] as PDFCosArray;
			colorantNames = new PDFDeviceNColorantNameCollection(cosNames);
			//Get alternate 
			PDFCosObject cosAltColorSpace = CosArray.GetElement(2);
			alternateColorSpace = CreateFromCosColorSpace(cosAltColorSpace);
			//Get Transformation Function (but a Function Dictionary)
			PDFCosDictionary cosFunctionDic = CosArray[3] as PDFCosDictionary;
			if(cosFunctionDic != null)
			{
				// A function that is not a dictionary leaves tintTransform null, and ConvertToRgb
				// then fails on it.
				tintTransform = PDFFunction.CreateFromCosFunction(cosFunctionDic);
			}
			if(cosColorSpace.Length > 4)
			{
				PDFCosDictionary cosAttr = cosColorSpace[4] as PDFCosDictionary;
				if(cosAttr != null)
				{
					attributes = new PDFDeviceNAttributes(cosAttr);
				}
			}
			type = PDFColorSpaceType.DeviceN;
			strokeOperator = "SCN";
			fillOperator = "scn";
			// Each instance keeps its own cache, keyed by single tint values.
			palette = new Dictionary<double, byte[]>();
		}

		/// <summary>
		/// Initializes a new DeviceN color space with a CMYK alternate color space
		/// </summary>
		public PDFDeviceNColorSpace() : base(new PDFCosArray())
		{
			CosArray.Add(new PDFCosName("/DeviceN"));
			//Names
			PDFCosArray cosNames = new PDFCosArray();
			CosArray.Add(cosNames);
			colorantNames = new PDFDeviceNColorantNameCollection(cosNames);

			// The default alternate is CMYK, so the tint function must output four values, which
			// is what the Range of four pairs declares.
			alternateColorSpace = new PDFCmykColorSpace();
			CosArray.Add(alternateColorSpace.CosObjectInternal);

			tintTransform = new PDFPostScriptFunction();

            //Default Values
            tintTransform.Domain = new double[] { 0, 1.0f };
            // Domain is 0 to 1; Range holds four 0 to 1 pairs, one for each CMYK output.
            tintTransform.Range = new double[] { 0, 1, 0, 1, 0, 1, 0, 1 };
            ((PDFPostScriptFunction)tintTransform).PostScript = new byte[]
			{
				(byte)'{',
				(byte)'d',
				(byte)'u',
				(byte)'p',
				(byte)' ',
				(byte)'d',
				(byte)'u',
				(byte)'p',
				(byte)' ',
				(byte)'d',
				(byte)'u',
				(byte)'p',
				(byte)'}'
			};

			// Appending in this order puts the names at index 1, the alternate at 2 and the
			// function at 3, which the property setters write back to.
			CosArray.Add(tintTransform.CosObjectInternal);
			type = PDFColorSpaceType.DeviceN;
			strokeOperator = "SCN";
			fillOperator = "scn";
			palette = new Dictionary<double, byte[]>();
		}
		#endregion

		/// <summary>
		/// Gets PDF Cos Array
		/// </summary>
        ///
        /// <doc-internal/>
        internal PDFCosArray CosArray
		{
			get{return CosObjectInternal as PDFCosArray;}
		}

		/// <summary>
		/// Gets or sets tint transform function
		/// </summary>
		public PDFFunction TintTransform
		{
			get
			{
				return tintTransform;
			}
			set
			{
				if(value == null)
				{
					throw new ArgumentNullException("TintTransform", 
						"The TintTransform cannot be null, you cann't remove this entry.");
				}
				tintTransform = value;
                // Index 3 in the PDF array must follow the function, because the array is what
                // gets written out.
                CosArray[3] = tintTransform.CosObjectInternal;
			}
		}

		/// <summary>
		/// Gets colorant names
		/// </summary>
		public PDFDeviceNColorantNameCollection ColorantNames
		{
			get{return colorantNames;}
		}


        /// <summary>
        /// Gets or sets alternate colorspace.
        /// </summary>
        public PDFColorSpace AlternateColorSpace
        {
            get
            {
                return alternateColorSpace;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("AlternateColorSpace", 
                        "The AlternateColorSpace cannot be null, you cann't remove this entry.");
                }
                alternateColorSpace = value;
                CosArray[2] = alternateColorSpace.CosObjectInternal;
            }
        }

		/// <summary>
		/// Gets or sets optional attribute
		/// </summary>
		public PDFDeviceNAttributes Attributes
		{
			get{return attributes;}
			set
			{
				if(value == null)
				{
					// Only index 4 is removed; with no attributes set, the array keeps four
					// elements.
					if(CosArray.Length == 5)
					{
						CosArray.RemoveAt(4);
					}
				}
				attributes = value;
				if(attributes != null)
				{
					// Setting index 4 assumes the array already holds at least the four required
					// elements.
					CosArray[4] = attributes.CosObjectInternal;
				}
			}
		}

		/// <summary>
		/// Gets the number of color components
		/// </summary>
		public override int ColorComponentCount
		{
			get{return colorantNames.Count;}
		}

		internal override PDFColorSpaceType BaseColorSpaceType
		{
			// The type is delegated to the alternate, so a DeviceN space reports its alternate's
			// base type.
			get{return alternateColorSpace.BaseColorSpaceType;}
		}

#region PDFColorSpace Methods
		/// <summary>
		/// Converts color from this color space to RGB color space
		/// </summary>
		/// <param name="color">Color in this color space</param>
		/// <param name="colorOffset">Color space offset</param>
		/// <param name="rgb">RGB color space</param>
		/// <param name="rgbOffset">RGB color space offset</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void ConvertToRgb(double[] color,int colorOffset,byte[] rgb,int rgbOffset)
        {
            // The components are first copied from colorOffset, and every component goes through
            // the tint function. Colours with several components are not cached.
            double[] comps = new double[ColorComponentCount];
            Array.Copy(color, colorOffset, comps, 0, comps.Length);
            color = comps;
            if (color.Length > 1)
            {
                double[] altColor = tintTransform.Calculate(color);
                alternateColorSpace.ConvertToRgb(altColor,0,rgb,rgbOffset);
                return;
            }

            // Single tints are cached by value, because an image repeats the same tints often and
            // this avoids running the function again.
            if (palette.ContainsKey(color[0]))
            {
                byte[] rgbVal = palette[color[0]];
                for (int i = 0; i < 3; i++)
                    rgb[rgbOffset + i] = rgbVal[i];
                return;
            }
            else
            {
                double[] altColor = tintTransform.Calculate(color);
                alternateColorSpace.ConvertToRgb(altColor, 0, rgb, rgbOffset);
                // A copy is stored, so later writes into the caller's rgb buffer do not change the
                // cached entry.
                byte[] rgbVal = new byte[3];
                for (int i = 0; i < 3; i++)
                    rgbVal[i] = rgb[rgbOffset + i];
                palette[color[0]] = rgbVal;
            }
        }


		/// <summary>
		/// Used to determine the minimum and maximum value components of any color space 
		/// that may be used to paint an image mask.
		/// </summary>
		/// <param name="decode">Parameter decode</param>
		/// <param name="color">Filling color</param>
        internal override void ComputePaintableMinMax(double[] decode, int decodeOffset, double[] color, int colorOffset)
		{
			// The decode array is passed through the tint function whole; decodeOffset is not
			// applied here.
			double[] altColor = tintTransform.Calculate(decode);
			alternateColorSpace.ComputePaintableMinMax(altColor, 0, color, colorOffset);
		}



        internal override PDFColor CreateFromColor(double[] color)
		{
			PDFDeviceNColor devNColor = new PDFDeviceNColor(this);
			// Only the first ColorComponentCount values are copied; a shorter input array throws.
			devNColor.ColorComponents = new double[ColorComponentCount];
			Array.Copy(color, devNColor.ColorComponents, devNColor.ColorComponents.Length);

			return devNColor;
		}
#endregion
	}
}
