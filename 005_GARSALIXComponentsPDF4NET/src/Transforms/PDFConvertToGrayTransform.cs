/*
 * Rewrites page content so that everything it draws comes out in gray: color-setting operators are
 * replaced with one-component gray ones, and color images are swapped for grayscale data.
 * TransformOperator receives one operator at a time and emits its result into the output list. Two
 * stacks follow q/Q nesting and record the color space in effect for stroking and for filling, so
 * that later sc/scn operands can be read in that space. Color spaces found by name are cached per
 * content stream container. Every gray value is the weighted sum 0.21·R + 0.72·G + 0.07·B.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Operators;
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Imaging;


namespace GARSALIX.Components.PDF4NET.Transforms
{
	public class PDFConvertToGrayTransform : PDFPageTransform
	{
		/// <summary>
		/// Stroking and non-stroking color space stacks. The top entry is the space in effect, and
		/// the bottom entry is never popped, so reading index Count-1 always finds an entry.
		/// </summary>
		private List<PDFColorSpace> m_strokingColorSpaceStack;
		private List<PDFColorSpace> m_nonStrokingColorSpaceStack;
		/// <summary>
		/// Shared scratch buffer that receives ConvertToRGB_NotScaled results. Every conversion
		/// overwrites it, so its value is only valid right after the call that filled it.
		/// </summary>
		double[] color = new double[8];

		/// <summary>
		/// Cache of resolved color spaces, keyed first by the current Context and then by the name
		/// used in the cs/CS operator, so the same name in different containers resolves
		/// separately.
		/// </summary>
		private Dictionary<PDFContentStreamContainer, Dictionary<PDFCosName, PDFColorSpace>> m_colorSpaceTable;

		/// <summary>
		/// Both stacks start with a gray space, so color operators that come before any cs/CS are
		/// read as gray values.
		/// </summary>
		public PDFConvertToGrayTransform()
		{
			this.m_strokingColorSpaceStack = new List<PDFColorSpace>();
			this.m_strokingColorSpaceStack.Add(new PDFGrayColorSpace());

			this.m_nonStrokingColorSpaceStack = new List<PDFColorSpace>();
			this.m_nonStrokingColorSpaceStack.Add(new PDFGrayColorSpace());

			this.m_colorSpaceTable = new Dictionary<PDFContentStreamContainer, Dictionary<PDFCosName, PDFColorSpace>>();
		}
		
		protected override void TransformOperator(PDFContentStreamOperator input, List<PDFContentStreamOperator> output)
		{
			if(input.Type == PDFContentStreamOperatorType.SaveGraphicsState)
			{
				// q pushes a copy of the current top entry, so a later cs/CS inside the saved
				// state replaces only the copy and Q brings back the previous space.
				m_strokingColorSpaceStack.Add(m_strokingColorSpaceStack[m_strokingColorSpaceStack.Count-1]);
				m_nonStrokingColorSpaceStack.Add(m_nonStrokingColorSpaceStack[m_nonStrokingColorSpaceStack.Count-1]);
			}
			else if(input.Type == PDFContentStreamOperatorType.RestoreGraphicsState)
			{
				// Q pops only while more than the base entry remains, so an extra Q cannot empty a
				// stack and break the Count-1 lookups.
				if(m_strokingColorSpaceStack.Count > 1)
					m_strokingColorSpaceStack.RemoveAt(m_strokingColorSpaceStack.Count-1);
				if(m_nonStrokingColorSpaceStack.Count > 1)
					m_nonStrokingColorSpaceStack.RemoveAt(m_nonStrokingColorSpaceStack.Count-1);
			}
			else if(input.Type == PDFContentStreamOperatorType.SetStrokeColorSpace || input.Type == PDFContentStreamOperatorType.SetFillColorSpace)
			{
				// The name is resolved in order: cache, then the three device names, then Pattern,
				// then the container's Resources/ColorSpace dictionary. If nothing resolves,
				// colorSpace stays null, the stacks are left as they were and the operator passes
				// through unchanged.
				PDFColorSpace colorSpace = null;
				PDFCosName colorSpaceID = null;
				if(input is PDFSetStrokeColorSpaceOperator)
				{
					colorSpaceID = (input as PDFSetStrokeColorSpaceOperator).ColorSpaceID;
				}
				else
				{
					colorSpaceID = ((input as PDFSetFillColorSpaceOperator).ColorSpaceID);
				}

				if(m_colorSpaceTable.ContainsKey(this.Context) == false)
				{
					m_colorSpaceTable[this.Context] = new Dictionary<PDFCosName,PDFColorSpace>();
				}
				Dictionary<PDFCosName, PDFColorSpace> resources4ColorSpace = m_colorSpaceTable[this.Context];
				if(resources4ColorSpace.ContainsKey(colorSpaceID))
				{
					colorSpace = resources4ColorSpace[colorSpaceID];
				}
				else if(colorSpaceID.Value == "/DeviceRGB" || colorSpaceID.Value == "/DeviceCMYK" || colorSpaceID.Value == "/DeviceGray")
				{
					colorSpace = PDFColorSpace.CreateFromCosColorSpace(colorSpaceID);
				}
				else if(colorSpaceID.Value == "/Pattern")
				{
					// Pattern is built with no underlying space, so only its Pattern type is used
					// here.
					colorSpace = new PDFPatternColorSpace((PDFCosArray)null);
				}
				else
				{
					PDFCosDictionary resource = this.Context.ContentStreamContainer[PDFNames.Resources] as PDFCosDictionary;
				
					if( resource != null )
					{
						PDFCosDictionary colorSpaceResource = resource[PDFNames.ColorSpace] as PDFCosDictionary;
					
						if( colorSpaceResource != null )
						{
							PDFCosObject cosColorSpace = colorSpaceResource[colorSpaceID];
							if( cosColorSpace != null )
							{
								colorSpace = PDFColorSpace.CreateFromCosColorSpace(cosColorSpace);
							}
						}
					}
				}
				if(colorSpace != null)
				{
					// Indexed spaces are initialized before they can sit on a stack and convert
					// sc/scn components.
					if(colorSpace.Type == PDFColorSpaceType.Indexed)
						colorSpace.Init();
					if(input.Type == PDFContentStreamOperatorType.SetStrokeColorSpace)
					{
						// The top entry is overwritten, not pushed, because cs/CS changes the
						// current state and does not open a new one.
						m_strokingColorSpaceStack[m_strokingColorSpaceStack.Count-1] = colorSpace;
						// Non-pattern spaces are re-emitted as DeviceGray to match the single gray
						// component that the later color operators are rewritten to. Pattern
						// spaces are kept, because their scn operands name a pattern and are not
						// rewritten.
						if(colorSpace.Type != PDFColorSpaceType.Pattern)
							input = new PDFSetStrokeColorSpaceOperator(PDFNames.DeviceGray);
					}
					else
					{
						m_nonStrokingColorSpaceStack[m_nonStrokingColorSpaceStack.Count-1] = colorSpace;
						if(colorSpace.Type != PDFColorSpaceType.Pattern)
							input = new PDFSetFillColorSpaceOperator(PDFNames.DeviceGray);
					}
					// Every name that resolves is cached, device names included, so the next
					// lookup of it in this container skips the resource dictionaries.
					resources4ColorSpace[colorSpaceID] = colorSpace;

					
				}
			}
			else if(input.Type == PDFContentStreamOperatorType.SetStrokeColor)
			{
				PDFSetStrokeColorOperator setColor = input as PDFSetStrokeColorOperator;
                
				// Components are converted with the current stroking space into the scratch buffer
				// and then reduced to one gray value. Example: RGB (1, 0, 0) gives 0.21. In the
				// Cmyk branch the buffer holds CMYK values and goes through ConvertCmykToRgb
				// first. If ConversionType matches none of the branches, the gray value stays 0.
				PDFColorSpace colorSpace = m_strokingColorSpaceStack[m_strokingColorSpaceStack.Count-1];
				colorSpace.ConvertToRGB_NotScaled(setColor.ColorComponents, 0, color, 0);
				double[] newValue = new double[1];
				if(colorSpace.ConversionType == PDFColorSpaceType.Rgb)
				{
					newValue[0] = 0.21 * color[0] + 0.72 * color[1] + 0.07 * color[2];
				}
				else if(colorSpace.ConversionType == PDFColorSpaceType.Cmyk)
				{
					double R = 0;
					double G = 0;
					double B = 0;
					GARSALIX.Components.PDF4NET.Graphics.PDFColorUtility.ConvertCmykToRgb(color, 0, ref R, ref G, ref B);
					newValue[0] = 0.21 * R + 0.72 * G + 0.07 * B;
				}
				else if(colorSpace.ConversionType == PDFColorSpaceType.Gray)
				{
					newValue[0] = color[0];
				}
				input = new PDFSetStrokeColorOperator(newValue);
			}
			else if(input.Type == PDFContentStreamOperatorType.SetFillColor)
			{
				PDFSetFillColorOperator setColor = input as PDFSetFillColorOperator;				
				// Same reduction as the stroke case, but read through the non-stroking stack.
				PDFColorSpace colorSpace = m_nonStrokingColorSpaceStack[m_nonStrokingColorSpaceStack.Count-1];
				colorSpace.ConvertToRGB_NotScaled(setColor.ColorComponents, 0, color, 0);
				double[] newValue = new double[1];
				if(colorSpace.ConversionType == PDFColorSpaceType.Rgb)
				{
					newValue[0] = 0.21 * color[0] + 0.72 * color[1] + 0.07 * color[2];
				}
				else if(colorSpace.ConversionType == PDFColorSpaceType.Cmyk)
				{
					double R = 0;
					double G = 0;
					double B = 0;
					GARSALIX.Components.PDF4NET.Graphics.PDFColorUtility.ConvertCmykToRgb(color, 0, ref R, ref G, ref B);
					newValue[0] = 0.21 * R + 0.72 * G + 0.07 * B;
				}
				else if(colorSpace.ConversionType == PDFColorSpaceType.Gray)
				{
					newValue[0] = color[0];
				}
				input = new PDFSetFillColorOperator(newValue);
			}
			else if(input.Type == PDFContentStreamOperatorType.SetStrokeColorN)
			{
				PDFSetStrokeColorNOperator ssc = input as PDFSetStrokeColorNOperator;

				// A current Pattern space leaves scn/SCN untouched. Otherwise the operator becomes
				// a plain SC with one gray component, matching the DeviceGray set when the space
				// was selected.
				PDFColorSpace strokingColorSpace = m_strokingColorSpaceStack[m_strokingColorSpaceStack.Count-1];
				if(strokingColorSpace.Type != PDFColorSpaceType.Pattern)
				{
					strokingColorSpace.ConvertToRGB_NotScaled(ssc.ColorComponents, 0, color, 0);
					double[] newComponets = new double[1];
				
				
					if(strokingColorSpace.ConversionType == PDFColorSpaceType.Rgb)
					{
						newComponets[0] = 0.21 * color[0] + 0.72 * color[1] + 0.07 * color[2];
					}
					else if(strokingColorSpace.ConversionType == PDFColorSpaceType.Cmyk)
					{
						double R = 0;
						double G = 0;
						double B = 0;
						GARSALIX.Components.PDF4NET.Graphics.PDFColorUtility.ConvertCmykToRgb(color, 0, ref R, ref G, ref B);
						newComponets[0] = 0.21 * R + 0.72 * G + 0.07 * B;
					}
					else if(strokingColorSpace.ConversionType == PDFColorSpaceType.Gray)
					{
						newComponets[0] = color[0];
					}

					input = new PDFSetStrokeColorOperator(newComponets);
				}
			
			}
			else if(input.Type == PDFContentStreamOperatorType.SetFillColorN)
			{
				PDFSetFillColorNOperator sfc = input as PDFSetFillColorNOperator;

				// Fill counterpart of the SCN case: non-pattern components become a single sc gray
				// value.
				PDFColorSpace nonStrokingColorSpace = m_nonStrokingColorSpaceStack[m_nonStrokingColorSpaceStack.Count-1];
				if(nonStrokingColorSpace.Type != PDFColorSpaceType.Pattern)
				{
					nonStrokingColorSpace.ConvertToRGB_NotScaled(sfc.ColorComponents, 0, color, 0);
					double[] newComponets = new double[1];
				
					if(nonStrokingColorSpace.ConversionType == PDFColorSpaceType.Rgb)
					{
						newComponets[0] = 0.21 * color[0] + 0.72 * color[1] + 0.07 * color[2];
					}
					else if(nonStrokingColorSpace.ConversionType == PDFColorSpaceType.Cmyk)
					{
						double R = 0;
						double G = 0;
						double B = 0;
						GARSALIX.Components.PDF4NET.Graphics.PDFColorUtility.ConvertCmykToRgb(color, 0, ref R, ref G, ref B);
						newComponets[0] = 0.21 * R + 0.72 * G + 0.07 * B;
					}
					else if(nonStrokingColorSpace.ConversionType == PDFColorSpaceType.Gray)
					{
						newComponets[0] = color[0];
					}

					input = new PDFSetFillColorOperator(newComponets);
				}
			
			}
			else if(input.Type == PDFContentStreamOperatorType.SetCmykStroke)
			{
				PDFSetCmykStrokeOperator setColor = input as PDFSetCmykStrokeOperator;
				
				// The k/K operands are packed into an array so that ConvertCmykToRgb can read them
				// from offset 0, and the result is re-emitted as a G gray operator.
				double[] newCMYK = new double[]{setColor.C, setColor.M, setColor.Y, setColor.K};

				double r = 0;
				double g = 0;
				double b = 0;
				GARSALIX.Components.PDF4NET.Graphics.PDFColorUtility.ConvertCmykToRgb(newCMYK, 0, ref r, ref g, ref b);
				input = new PDFSetGrayStrokeOperator(0.21 * r + 0.72 * g + 0.07 * b);
			}
			else if(input.Type == PDFContentStreamOperatorType.SetCmykFill)
			{
				PDFSetCmykFillOperator setColor = input as PDFSetCmykFillOperator;
				
				// Fill counterpart: the k operands become a g operator through the same
				// CMYK-to-RGB step.
				double[] newCMYK = new double[]{setColor.C, setColor.M, setColor.Y, setColor.K};

				double r = 0;
				double g = 0;
				double b = 0;
				GARSALIX.Components.PDF4NET.Graphics.PDFColorUtility.ConvertCmykToRgb(newCMYK, 0, ref r, ref g, ref b);
				input = new PDFSetGrayFillOperator(0.21 * r + 0.72 * g + 0.07 * b);
			}
			else if(input.Type == PDFContentStreamOperatorType.SetRgbStroke)
			{
				PDFSetRgbStrokeOperator setColor = input as PDFSetRgbStrokeOperator;
				// RG becomes G directly from its operands. Example: (0, 0, 1) gives 0.07 and (1,
				// 1, 1) gives 1.0.
				input = new PDFSetGrayStrokeOperator(0.21 * setColor.R + 0.72 * setColor.G + 0.07 * setColor.B);
			}
			else if(input.Type == PDFContentStreamOperatorType.SetRgbFill)
			{
				PDFSetRgbFillOperator setColor = input as PDFSetRgbFillOperator;
				// rg becomes g with the same weights.
				input = new PDFSetGrayFillOperator(0.21 * setColor.R + 0.72 * setColor.G + 0.07 * setColor.B);
			}
			else if (input.Type == PDFContentStreamOperatorType.BeginImageData)
			{
				PDFBeginImageDataOperator inlineImageOperator = input as PDFBeginImageDataOperator;
				// Inline images are left alone when their color space does not resolve or is
				// already Gray. Otherwise the raw bytes are wrapped in a temporary stream that
				// carries the image dictionary, so ConvertImageToGray can decode it like an
				// XObject.
				PDFColorSpace colorSpace = PDFColorSpace.CreateFromCosColorSpace(inlineImageOperator.ImageDictionary[PDFNames.ColorSpace]);
				if(colorSpace != null && colorSpace.Type != PDFColorSpaceType.Gray)
				{
					if(inlineImageOperator.ImageData != null)
					{
						PDFCosStream changedStream = new  PDFCosStream(inlineImageOperator.ImageDictionary.Entries);
						changedStream.InternalStream = new PDFBlockStream();
						((PDFBlockStream)changedStream.InternalStream).Write(inlineImageOperator.ImageData, 0, inlineImageOperator.ImageData.Length);
						// Encoding is not requested (false), so the decoded gray bytes can be
						// written straight back into the inline image.
						PDFCosStream tmpStm = ConvertImageToGray(changedStream, colorSpace, false);
						inlineImageOperator.ImageData = ((PDFBlockStream)tmpStm.DecodedStream).ToArray();
						inlineImageOperator.ImageDictionary[PDFNames.ColorSpace] = tmpStm[PDFNames.ColorSpace];
						// Filter is cleared because the new ImageData is unencoded, and ColorSpace
						// and Decode are copied from the converted stream.
						inlineImageOperator.ImageDictionary[PDFNames.Filter] = null;
						inlineImageOperator.ImageDictionary[PDFNames.Decode] = tmpStm[PDFNames.Decode];
					}
				}
			}
			else if (input.Type == PDFContentStreamOperatorType.DisplayXObject)
			{
				// Do operators that are not image operators come out of the cast as null and pass
				// through. For images, the XObject is found by name in the current container's
				// resources, and that dictionary entry is replaced; the operator keeps the same
				// name.
				PDFDisplayImageXObjectOperator DisplayImageOperator = input as PDFDisplayImageXObjectOperator;
				
				if(DisplayImageOperator != null)
				{
					

					PDFCosDictionary resource = this.Context.ContentStreamContainer[PDFNames.Resources] as PDFCosDictionary;
					if(resource != null)
					{
						PDFCosDictionary xObjDic = resource[PDFNames.XObject] as PDFCosDictionary;
						if(xObjDic != null)
						{
							PDFCosStream xObject = xObjDic[DisplayImageOperator.ImageID] as PDFCosStream;
							if(xObject != null)
							{
								PDFColorSpace colorSpace = PDFColorSpace.CreateFromCosColorSpace(xObject[PDFNames.ColorSpace]);
								if(colorSpace != null && colorSpace.Type != PDFColorSpaceType.Gray)
								{
									// XObjects are converted with Flate encoding, because the
									// replacement stream is stored back into the resource
									// dictionary.
									PDFCosStream changedStm = ConvertImageToGray(xObject, colorSpace, true);
									xObjDic[DisplayImageOperator.ImageID] = changedStm;
								}
							}
						}
					}
				}
			}
			// Each operator is emitted exactly once, whether it was rewritten or not.
			output.Add(input);
		}

		protected override void TransformShading(PDFShading shading)
		{
			// Shadings that are already Gray or CalGray, or have no color space, are skipped; all
			// others get ResolveDisk.
			if(shading.ColorSpace != null && shading.ColorSpace.Type != PDFColorSpaceType.Gray && shading.ColorSpace.Type != PDFColorSpaceType.CalGray)
				shading.ResolveDisk();
		}

		protected override void CleanUp()
		{
			PDFCosDictionary resources = this.Context.ContentStreamContainer[PDFNames.Resources] as PDFCosDictionary;

	
		
		}
		
		/// <summary>
		/// Indexed images keep their stream: the palette on the color space object is rewritten to
		/// gray in place, and only when the base space is not already gray. Other images are
		/// decoded, and only 8-bit ones are rebuilt as DeviceGray; all others are returned
		/// unchanged.
		/// </summary>
		private PDFCosStream ConvertImageToGray(PDFCosStream input, PDFColorSpace colorSpace, bool hasTryFilterEncode)
		{
			if(colorSpace.Type == PDFColorSpaceType.Indexed)
			{
				PDFIndexedColorSpace rgbIndexcedColorSpace = colorSpace as PDFIndexedColorSpace;
				if(rgbIndexcedColorSpace.BaseColorSpace.ConversionType != PDFColorSpaceType.Gray)
				{
					rgbIndexcedColorSpace.Init();
					byte[] rgbcolorTable = rgbIndexcedColorSpace.RgbColorTable;
					// RgbColorTable holds three bytes per entry, so the gray table has one byte
					// for each entry.
					int colorTableLength = rgbcolorTable.Length / 3;
					byte[] newGrayColorTable = new byte[colorTableLength];
					for(int i = 0; i < colorTableLength; i++)
					{
						// Adding 0.5 before the byte cast rounds to the nearest value. Example:
						// (255, 0, 0) gives 53.55 + 0.5, which truncates to 54.
						newGrayColorTable[i] = (byte)(0.21 * rgbcolorTable[3 * i] + 0.72 * (rgbcolorTable[3 * i + 1]) + 0.07 * (rgbcolorTable[3 * i + 2]) + 0.5);
					}

					rgbIndexcedColorSpace.BaseColorSpace = new PDFGrayColorSpace();
					rgbIndexcedColorSpace.ColorTable = newGrayColorTable;
				}
			}
			else
			{
				PDFVisualImage visualImage = PDFImageDecoder.DecodeImage(input);
				if(visualImage.BitsPerComponent == 8)
				{
					PDFCosStream grayStream = ConverttoBitmap(visualImage, hasTryFilterEncode);
					// SMask is carried over whenever it is present, but Mask only when it is a
					// stream; any other form of Mask is dropped from the new image.
					if(input[PDFNames.SMask] != null)
						grayStream[PDFNames.SMask] = input[PDFNames.SMask];
					if(input[PDFNames.Mask] is PDFCosStream)
						grayStream[PDFNames.Mask] = input[PDFNames.Mask];
					input = grayStream;
				}
			}

			return input;
			
		}

		
		/// <summary>
		/// Reads the decoded image one row of Width·components bytes at a time and writes one gray
		/// byte per pixel. RGB pixels are weighted directly on their 0–255 bytes. Other spaces are
		/// scaled to 0–1, converted, and scaled back. The result is a new 8-bit DeviceGray image
		/// dictionary.
		/// </summary>
		private PDFCosStream ConverttoBitmap(PDFVisualImage rgbImag, bool hasTryFilterEncode)
		{
			PDFBlockStream resultStm = new PDFBlockStream();
			int colorComponent = rgbImag.ColorSpace.ColorComponentCount;
			int width = rgbImag.Width;
			int height = rgbImag.Height;
			bool isRgbColorSpace = rgbImag.ColorSpace.Type == PDFColorSpaceType.Rgb;

			if(rgbImag.BitsPerComponent == 8)
			{
				double[] originalColor = new double[colorComponent];

				double r = 0, g = 0, b = 0, gray = 0;
				byte[] buffer = new byte[rgbImag.Width * colorComponent];
				for(int i = 0; i < height; i++)
				{
					int length = rgbImag.ImageStream.Read(buffer, 0, buffer.Length);
					for(int j = 0; j < width; j++)
					{
						if(isRgbColorSpace)
						{
							// Example: pixel (200, 100, 50) gives 42 + 72 + 3.5 = 117.5, which
							// rounds to 118.
							gray = 0.21 * buffer[j * 3] + 0.72 * buffer[j * 3 + 1] + 0.07  * buffer[j * 3 + 2];
							resultStm.WriteByte((byte)(gray + 0.5));
						}
						else
						{
							for(int colorIndex = 0; colorIndex < colorComponent; colorIndex++)
							{
								// Each byte is scaled to 0–1 because ConvertToRGB_NotScaled works
								// on normalized components, so 255 becomes 1.0.
								originalColor[colorIndex] = (double)buffer[j * colorComponent + colorIndex] / 255;
							}
							rgbImag.ColorSpace.ConvertToRGB_NotScaled(originalColor, 0, color, 0);

							if(rgbImag.ColorSpace.ConversionType == PDFColorSpaceType.Rgb)
							{
								gray = 0.21 * color[0] + 0.72 * color[1] + 0.07 * color[2];
							}
							else if(rgbImag.ColorSpace.ConversionType == PDFColorSpaceType.Cmyk)
							{
								GARSALIX.Components.PDF4NET.Graphics.PDFColorUtility.ConvertCmykToRgb(color, 0, ref r, ref g, ref b);
								gray = 0.21 * r + 0.72 * g + 0.07 * b;
							}
							else if(rgbImag.ColorSpace.ConversionType == PDFColorSpaceType.Gray)
							{
								gray = color[0];
							}
							// The 0–1 gray is scaled back to a byte with rounding, so 0.5 becomes
							// 128.
							resultStm.WriteByte((byte)(gray * 255 + 0.5));
						}
					}
				}
			}

			// The stream is rewound so that the Flate encoder, or the later reader of the raw
			// stream, starts at the first byte.
			resultStm.Position = 0;

			PDFCosStream retVal = new PDFCosStream();
			retVal[PDFNames.Type] = PDFNames.XObject;
			retVal[PDFNames.Subtype] = PDFNames.Image; 
			retVal[PDFNames.Width] = new PDFCosNumber(rgbImag.Width);
			retVal[PDFNames.Height] = new PDFCosNumber(rgbImag.Height);
			retVal[PDFNames.ColorSpace] = PDFNames.DeviceGray;
			retVal[PDFNames.BitsPerComponent] = new PDFCosNumber(8);
			
			// With encoding, the stream is Flate-compressed and Filter is set to FlateDecode.
			// Without it, no Filter is written and the bytes stay raw, which the inline image
			// caller relies on.
			if(hasTryFilterEncode)
			{
				retVal[PDFNames.Filter] = PDFNames.FlateDecode;
				retVal.InternalStream = GARSALIX.Components.PDF4NET.Core.Filters.Filter.FlateEncode(resultStm);
			}
			else
			{
				retVal.InternalStream = resultStm;
			}
			

			return retVal;
		}
	}
}
