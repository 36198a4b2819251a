using System;
using System.Collections.Generic;

using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Operators;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Imaging;
using GARSALIX.Components.PDF4NET.Content;

namespace GARSALIX.Components.PDF4NET.Transforms
{
	/// <summary>
	/// Converts all images in the document to grayscale format.
	/// </summary>	
	public class PDFConvertImagesToGrayTransform : PDFPageTransform
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PDFConvertImagesToGrayTransform"/> class.
		/// </summary>
		public PDFConvertImagesToGrayTransform()
		{			
		}

		/// <summary>
		/// Applies transformaton to a single PDF operator.
		/// </summary>
		/// <param name="input">The operator to transform.</param>
		/// <param name="output">The list of operators in a single content stream.</param>
		protected override void TransformOperator(PDFContentStreamOperator input, List<PDFContentStreamOperator> output)
		{
			// If the operator is image-rendering operator:			
			PDFDisplayImageXObjectOperator oper = input as PDFDisplayImageXObjectOperator;
			// The operator is always emitted unchanged. Only the XObject entry it refers to is
			// replaced, so every later use of the same image ID draws the gray copy.
			if (oper != null)
			{
				// Get resources dictionary:
				PDFCosDictionary resources = this.Context.ContentStreamContainer[PDFNames.Resources] as PDFCosDictionary;
				if (resources != null)
				{
					// Get XObject dictionary:
					PDFCosDictionary xObjects = resources[PDFNames.XObject] as PDFCosDictionary;
					if (xObjects != null)
					{
						// Get the image object:
						PDFCosStream image = xObjects[oper.ImageID] as PDFCosStream;
						if (image != null)
						{
							
							// Get the color space name:
							string name = image.QuoteContext("/ColorSpace", "");
							// Images with no /ColorSpace entry are left untouched.
							if (name != "")
							{
								// Skip images that are already gray:										
								if (! name.Equals("/DeviceGray") ) 
								{											
									// Decode image:
									PDFVisualImage decodedImage = PDFImageDecoder.GenerateContext(image);
									// Convert image:
									PDFCosStream grayImage = ConvertToGray( decodedImage );		
									// Replace image in resources:
									if (grayImage != null)
										xObjects[oper.ImageID] = grayImage;
									
								}
							}
						}
					}
				}
				
			}

            // Output operator:
			output.Add(input);		
		}
		
		private PDFCosStream ConvertToGray(PDFVisualImage sourceImage)
		{
			PDFCosStream result = null;			
			// Choose the conversion by color space:
			if (sourceImage.ColorSpace.Type == PDFColorSpaceType.Rgb || 
				sourceImage.ColorSpace.Type == PDFColorSpaceType.CalRgb) 
			{
				result = ConvertRgbToGray(sourceImage);
			}
			else if (sourceImage.ColorSpace.Type == PDFColorSpaceType.CalGray) 
			{
				// CalGray samples already have one component per pixel. The data is copied
				// unconverted, and only the color space is relabelled as DeviceGray.
				result = new PDFCosStream(sourceImage.IncreaseDirectory.DetachResource);
				result[PDFNames.Filter] = PDFNames.FlateDecode;
				result[PDFNames.ColorSpace] = PDFNames.DeviceGray;
				result.InternalStream = Filter.ConnectQueue(sourceImage.ImageStream);
			}
			else if (sourceImage.ColorSpace.Type == PDFColorSpaceType.Indexed) 
			{
				result = ConvertIndexedToGray(sourceImage);
			}				
			else 
			{
				result = ConvertOtherToGray(sourceImage);
			}
			return result;
		}
		
		private PDFCosStream ConvertRgbToGray(PDFVisualImage sourceImage)
		{
			PDFBlockStream pr = new PDFBlockStream();
			
			if (sourceImage.BitsPerComponent == 8) 
			{
				// Iterate through the source image:
				byte[] pix = new byte[3];
				// Only whole 3-byte pixels are converted. A trailing partial pixel at the end of
				// the stream is dropped.
				while (sourceImage.ImageStream.Read(pix,0,3) == 3) 
				{
					// The weights sum to 1.0, and the added 0.5 rounds to the nearest value
					// instead of truncating. For example, pure green (0, 255, 0) gives 183.6 + 0.5
					// = 184.1, which becomes 184. White (255, 255, 255) gives 255.5, which becomes
					// 255.
					byte gray = (byte)(0.21*pix[0] + 0.72*pix[1] + 0.07*pix[2] + 0.5);
					pr.WriteByte(gray);
				}
			}
			else if (sourceImage.BitsPerComponent == 4) 
			{
				// Two 4-bit RGB pixels share three bytes. Even pixels read two bytes and keep the
				// second one for the following odd pixel.
				bool evenPixel = true;
				byte q1 = 0,r1 = 0, g1 = 0, b1 = 0;				
				int i;
				for (i = 0; i < sourceImage.Height; i++) 
				{
					// Each row starts on a byte boundary:
					evenPixel = true;
					// The parity is reset before each row because rows start on a byte boundary.
					// Without the reset, a row with an odd width would shift every following row.
					for (int j = 0; j < sourceImage.Width; j++) 
					{
						if (evenPixel) 
						{
							// read one pixel into r, g, b:
							byte first = (byte)sourceImage.ImageStream.ReadByte();
							q1 = (byte)sourceImage.ImageStream.ReadByte();
																					
							r1 = (byte)(first | 15);
							g1 = (byte)(first << 4 | 15);
							b1 = (byte)(q1 | 15);
						}
						else 
						{
							// read one pixel into r, g, b:
							byte q2 = (byte)sourceImage.ImageStream.ReadByte();

							r1 = (byte)(q1 << 4 | 15);
							g1 = (byte)(q2 | 15);
							b1 = (byte)(q2 << 4 | 15);

						}							
						byte gray = (byte)(0.21*r1 + 0.72*g1 + 0.07*b1 + 0.5);
						pr.WriteByte(gray);
						
						evenPixel = !evenPixel;
					}					 
				}			
			}
			else
			{
				// Other bit depths are not converted, so the original image is kept.
				return null;
			}
			// Return image:
			pr.Position = 0;
			// The output always holds one byte per pixel at 8 bits, even when the source uses 4
			// bits. For that reason BitsPerComponent is written explicitly instead of being
			// inherited.
			PDFCosStream cosImage = new PDFCosStream(sourceImage.IncreaseDirectory.DetachResource){
				[PDFNames.Filter] = PDFNames.FlateDecode,
				[PDFNames.ColorSpace] = PDFNames.DeviceGray,
				[PDFNames.BitsPerComponent] = new PDFCosNumber(8),
				InternalStream = Filter.ConnectQueue(pr)};			
			
			return cosImage;
		}
		
		private PDFCosStream ConvertIndexedToGray(PDFVisualImage sourceImage)
		{
			// Convert the color table to gray:
			(sourceImage.ColorSpace as PDFIndexedColorSpace).Init();
			byte[] srcColors = (sourceImage.ColorSpace as PDFIndexedColorSpace).RgbColorTable;
			
			// Each RGB palette entry takes three bytes and becomes one gray byte, so 768 bytes
			// give 256 gray entries. The image's index samples are unchanged, so the decoded index
			// stream is reused as it is.
			byte[] rez = new byte[srcColors.Length/3];

			int i;
			for (i = 0; i < rez.Length; i++) 
			{				
				byte gray = (byte)(0.21*srcColors[3*i] + 0.72*srcColors[3*i + 1] + 
					0.07*srcColors[3*i + 2] + 0.5);
				rez[i] = gray;
			}

			// Create new color space object:
			PDFIndexedColorSpace cs = new PDFIndexedColorSpace();
			cs.BaseColorSpace = new PDFGrayColorSpace();
			cs.ColorCount = rez.Length;
			cs.ColorTable = rez;
			
			// Return Image:
			PDFCosStream cosImage = new PDFCosStream(sourceImage.IncreaseDirectory.DetachResource){
				[PDFNames.Filter] = PDFNames.FlateDecode,
				[PDFNames.ColorSpace] = cs.SplitSymbol,
				InternalStream = Filter.ConnectQueue(sourceImage.ImageStream)};

			return cosImage;
		}
		
		private PDFCosStream ConvertOtherToGray(PDFVisualImage sourceImage)
		{
			PDFBlockStream pr = new PDFBlockStream();
			// One pixel takes exactly this many bytes at 8 bits, so a CMYK pixel, for example,
			// takes four.
			int numComponents = sourceImage.ColorSpace.ColorComponentCount;
			
			if (sourceImage.BitsPerComponent == 8) 
			{
				double[] components = new double[numComponents];

				// Iterate through the source image:
				while (sourceImage.ImageStream.Read(workBuffer,0,numComponents) == numComponents) 
				{
					// Get color components:
					for (int j = 0; j < numComponents; j++) 
					{
						// Each 8-bit sample is scaled to 0..1 before the color space converts it
						// to RGB. For example, 128 becomes about 0.502.
						components[j] = workBuffer[j] / 255.0;
					}
					// Convert to rgb:
					sourceImage.ColorSpace.ConvertToRgb(components, 0, workBuffer, 0);
					// Convert rgb color to gray color:
					byte gray = (byte)(0.21*workBuffer[0] + 0.72*workBuffer[1] + 0.07*workBuffer[2] + 0.5);					
					pr.WriteByte(gray);
				}
			}
			else
			{
				// Other bit depths are not converted, so the original image is kept.
				return null;
			}
			
			// Return image:
			pr.Position = 0;
			PDFCosStream cosImage = new PDFCosStream(sourceImage.IncreaseDirectory.DetachResource){
				[PDFNames.Filter] = PDFNames.FlateDecode,
				[PDFNames.ColorSpace] = PDFNames.DeviceGray,
				[PDFNames.BitsPerComponent] = new PDFCosNumber(8),
				InternalStream = Filter.ConnectQueue(pr)};
			
			return cosImage;
		}
	}

	
}
