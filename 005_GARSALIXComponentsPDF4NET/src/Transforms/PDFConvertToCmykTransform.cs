/*
 * Rewrites a page's content stream operators so that stroke and fill colors, inline images and
 * image XObjects end up in DeviceCMYK. TransformOperator is called once per operator and appends
 * its result to the output list. It keeps fill and stroke color space stacks in step with graphics
 * state saves and restores, so later color-value operators are converted with the space in effect
 * at that point. Named color spaces are resolved from the container's resources and cached per
 * container. Values pass through the current space's UnregisterDisk into a shared scratch array,
 * then RGB, CMYK or gray results are mapped to four CMYK components; images go through
 * ConvertImageToCmyk, which either rebuilds an indexed palette or re-encodes 8-bit samples via
 * CreateCmykImage.
 */
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Operators;
using GARSALIX.Components.PDF4NET.Imaging;

using System.Collections.Generic;
using System;

namespace GARSALIX.Components.PDF4NET.Transforms
{
	public class PDFConvertToCmykTransform
		: PDFPageTransform
	{
		/// <summary>
		/// Fill color space at each graphics state nesting level, with the last entry current; it
		/// starts with one gray entry and is never popped below one.
		/// </summary>
		private List<PDFColorSpace> colorSpaceStack;
		/// <summary>
		/// Stroke counterpart of colorSpaceStack, pushed and popped together with it.
		/// </summary>
		private List<PDFColorSpace> strokeColorSpaceStack;
		/// <summary>
		/// Scratch output of UnregisterDisk shared by every conversion path in this class; it has
		/// eight slots, of which the branches read only the first one, three or four.
		/// </summary>
		private double[] cmykColorComponents;

		/// <summary>
		/// Per-container cache from a color space name to its resolved space, so repeated
		/// set-color-space operators in one container reuse the same object, including an indexed
		/// space that was already initialized.
		/// </summary>
		private Dictionary<PDFContentStreamContainer, Dictionary<PDFCosName, PDFColorSpace>> containersColorSpaces;

		/// <summary>
		/// Only the constructor sets this true and only TransformOperator clears it, so the CMYK
		/// prologue is emitted once for the lifetime of an instance.
		/// </summary>
		private bool isFirstPass;

		public PDFConvertToCmykTransform()
			: base()
		{
			colorSpaceStack = new List<PDFColorSpace>();
			colorSpaceStack.Add(new PDFGrayColorSpace());
			strokeColorSpaceStack = new List<PDFColorSpace>();
			strokeColorSpaceStack.Add(new PDFGrayColorSpace());
			containersColorSpaces = new Dictionary<PDFContentStreamContainer, Dictionary<PDFCosName, PDFColorSpace>>();
			cmykColorComponents = new double[8];
			isFirstPass = true;
		}

		/// <summary>
		/// Each input yields one appended operator: the original, a rewritten replacement, or an
		/// image operator whose data was changed in place; the very first call also prepends four
		/// operators.
		/// </summary>
		protected override void TransformOperator(PDFContentStreamOperator input, List<PDFContentStreamOperator> output)
		{
			if (isFirstPass)
			{
				// Before the first operator both stroke and fill switch to DeviceCMYK black (0 0 0
				// 1), which is what this class's gray rule gives for the starting gray value 0 (K
				// = 1 - 0).
				PDFSetStrokeColorSpaceOperator op = new PDFSetStrokeColorSpaceOperator(PDFNames.DeviceCMYK);
				output.Add(op);

				PDFSetStrokeColorOperator op2 = new PDFSetStrokeColorOperator(new double[] { 0, 0, 0, 1.0 });
				output.Add(op2);


				PDFSetFillColorSpaceOperator op3 = new PDFSetFillColorSpaceOperator(PDFNames.DeviceCMYK);
				output.Add(op3);

				PDFSetFillColorOperator op4 = new PDFSetFillColorOperator(new double[] { 0, 0, 0, 1.0 });
				output.Add(op4);

				isFirstPass = false;
			}

			if (input.Type == PDFContentStreamOperatorType.SaveGraphicsState)
			{
				// A save pushes a copy of the current top, so the matching restore returns to the
				// space active before the save.
				colorSpaceStack.Add(colorSpaceStack[colorSpaceStack.Count - 1]);
				strokeColorSpaceStack.Add(strokeColorSpaceStack[strokeColorSpaceStack.Count - 1]);
			}
			else if (input.Type == PDFContentStreamOperatorType.RestoreGraphicsState)
			{
				// Popping stops at one entry, so an unmatched restore leaves the bottom gray entry
				// in place instead of emptying the list and failing on the next lookup.
				if (colorSpaceStack.Count > 1)
				{
					colorSpaceStack.RemoveAt(colorSpaceStack.Count - 1);
				}
				if (strokeColorSpaceStack.Count > 1)
				{
					strokeColorSpaceStack.RemoveAt(strokeColorSpaceStack.Count - 1);
				}
			}
			else if (input.Type == PDFContentStreamOperatorType.SetStrokeColorSpace ||
				input.Type == PDFContentStreamOperatorType.SetFillColorSpace)
			{
				PDFColorSpace cs = null;
				PDFCosName csName = null;

				// Only the two set-color-space operator classes reach this branch, so when the
				// stroke cast fails the fill cast is taken.
				PDFSetStrokeColorSpaceOperator op1 = input as PDFSetStrokeColorSpaceOperator;
				if (op1 != null)
				{
					csName = op1.ColorSpaceID;
				}
				else
				{
					csName = (input as PDFSetFillColorSpaceOperator).ColorSpaceID;
				}
				if (!containersColorSpaces.ContainsKey(Context))
				{
					containersColorSpaces[Context] = new Dictionary<PDFCosName, PDFColorSpace>();
				}
				Dictionary<PDFCosName, PDFColorSpace> dic = containersColorSpaces[Context];
				if (dic.ContainsKey(csName))
				{
					cs = dic[csName];
				}
				else
				{
					// Device space names and Pattern are resolved directly; any other name is looked up in the
					// current container's /ColorSpace resources. If it is not found, cs stays
					// null, the operator passes through unchanged and the stacks keep their
					// previous space.
					if (csName.Value == "/DeviceRGB" ||
						csName.Value == "/Pattern" ||
						csName.Value == "/DeviceCMYK" ||
						csName.Value == "/DeviceGray")
					{
						cs = PDFColorSpace.CreateFromCosColorSpace(csName);
					}
					else
					{
						PDFCosDictionary resources = Context.ContentStreamContainer[PDFNames.Resources] as PDFCosDictionary;
						if (resources != null)
						{
							PDFCosDictionary csDictionary = resources[PDFNames.ColorSpace] as PDFCosDictionary;
							if (csDictionary != null)
							{
								PDFCosObject csObject = csDictionary[csName];
								if (csObject != null)
								{
									cs = PDFColorSpace.CreateFromCosColorSpace(csObject);
								}
							}
						}
					}
				}
				if (cs != null)
				{
					// Indexed spaces are initialized before use and caching, so later lookups get
					// a ready object.
					if (cs.Type == PDFColorSpaceType.Indexed)
					{
						cs.Init();
					}
					if (input.Type == PDFContentStreamOperatorType.SetStrokeColorSpace)
					{
						strokeColorSpaceStack[strokeColorSpaceStack.Count - 1] = cs;
						// Pattern spaces keep the original operator so the pattern setup still
						// works; every other space is rewritten to DeviceCMYK while the stack
						// keeps the source space, which later value conversions need.
						if (cs.Type != PDFColorSpaceType.Pattern)
						{
							input = new PDFSetStrokeColorSpaceOperator(PDFNames.DeviceCMYK);
						}
					}
					else
					{
						colorSpaceStack[colorSpaceStack.Count - 1] = cs;
						if (cs.Type != PDFColorSpaceType.Pattern)
						{
							input = new PDFSetFillColorSpaceOperator(PDFNames.DeviceCMYK);
						}
					}
					dic[csName] = cs;
				}
			}
			else if (input.Type == PDFContentStreamOperatorType.SetStrokeColor)
			{
				double[] cmykColor = new double[4];
				PDFSetStrokeColorOperator op = input as PDFSetStrokeColorOperator;
				// The source space's UnregisterDisk fills the scratch array and ChangeMemory picks
				// the mapping: three values go through GenerateContext to four outputs, four are
				// copied, and one gray value g becomes K = 1 - g with C, M and Y left at the new
				// array's zeros. For g = 0.25 the result is 0 0 0 0.75.
				strokeColorSpaceStack[strokeColorSpaceStack.Count - 1].UnregisterDisk(op.ColorComponents, 0, cmykColorComponents, 0);
				if (strokeColorSpaceStack[strokeColorSpaceStack.Count - 1].ChangeMemory == PDFColorSpaceType.Rgb)
				{
					PDFColorUtility.GenerateContext(
						cmykColorComponents[0],
						cmykColorComponents[1],
						cmykColorComponents[2],
						out cmykColor[0],
						out cmykColor[1],
						out cmykColor[2],
						out cmykColor[3]
					);
				}
				else if (strokeColorSpaceStack[strokeColorSpaceStack.Count - 1].ChangeMemory == PDFColorSpaceType.Cmyk)
				{
					for (int i = 0; i < cmykColor.Length; i++)
					{
						cmykColor[i] = cmykColorComponents[i];
					}
				}
				else if (strokeColorSpaceStack[strokeColorSpaceStack.Count - 1].ChangeMemory == PDFColorSpaceType.Gray)
				{
					cmykColor[3] = 1.0 - cmykColorComponents[0];
				}
				// A four-value set-color operator fits because the stroke space was rewritten to
				// DeviceCMYK.
				input = new PDFSetStrokeColorOperator(cmykColor);
			}
			else if (input.Type == PDFContentStreamOperatorType.SetFillColor)
			{
				double[] cmykColor = new double[4];
				PDFSetFillColorOperator op = input as PDFSetFillColorOperator;
				// Same conversion as the stroke branch, reading the fill stack instead.
				colorSpaceStack[colorSpaceStack.Count - 1].UnregisterDisk(op.ColorComponents, 0, cmykColorComponents, 0);
				if (colorSpaceStack[colorSpaceStack.Count - 1].ChangeMemory == PDFColorSpaceType.Rgb)
				{
					PDFColorUtility.GenerateContext(
						cmykColorComponents[0],
						cmykColorComponents[1],
						cmykColorComponents[2],
						out cmykColor[0],
						out cmykColor[1],
						out cmykColor[2],
						out cmykColor[3]
					);
				}
				else if (colorSpaceStack[colorSpaceStack.Count - 1].ChangeMemory == PDFColorSpaceType.Cmyk)
				{
					for (int i = 0; i < cmykColor.Length; i++)
					{
						cmykColor[i] = cmykColorComponents[i];
					}
				}
				else if (colorSpaceStack[colorSpaceStack.Count - 1].ChangeMemory == PDFColorSpaceType.Gray)
				{
					cmykColor[3] = 1.0 - cmykColorComponents[0];
				}
				input = new PDFSetFillColorOperator(cmykColor);
			}
			else if (input.Type == PDFContentStreamOperatorType.SetStrokeColorN)
			{
				// The N variant is rewritten into the plain set-color operator because the output
				// space is DeviceCMYK; under a Pattern space the operator stays as it was,
				// matching the unchanged color space operator.
				double[] cmykColor = new double[4];
				PDFSetStrokeColorNOperator op = input as PDFSetStrokeColorNOperator;
				if (strokeColorSpaceStack[strokeColorSpaceStack.Count - 1].Type !=
					PDFColorSpaceType.Pattern) // for the moment don't handle escape from pattern
				{
					strokeColorSpaceStack[strokeColorSpaceStack.Count - 1].UnregisterDisk(op.ColorComponents, 0, cmykColorComponents, 0);
					if (strokeColorSpaceStack[strokeColorSpaceStack.Count - 1].ChangeMemory == PDFColorSpaceType.Rgb)
					{
						PDFColorUtility.GenerateContext(
							cmykColorComponents[0],
							cmykColorComponents[1],
							cmykColorComponents[2],
							out cmykColor[0],
							out cmykColor[1],
							out cmykColor[2],
							out cmykColor[3]
						);
					}
					else if (strokeColorSpaceStack[strokeColorSpaceStack.Count - 1].ChangeMemory == PDFColorSpaceType.Cmyk)
					{
						for (int i = 0; i < cmykColor.Length; i++)
						{
							cmykColor[i] = cmykColorComponents[i];
						}
					}
					else if (strokeColorSpaceStack[strokeColorSpaceStack.Count - 1].ChangeMemory == PDFColorSpaceType.Gray)
					{
						cmykColor[3] = 1.0 - cmykColorComponents[0];
					}
					input = new PDFSetStrokeColorOperator(cmykColor);
				}
			}
			else if (input.Type == PDFContentStreamOperatorType.SetFillColorN)
			{
				// Fill counterpart of the stroke N branch, converting against the fill stack.
				double[] cmykColor = new double[4];
				PDFSetFillColorNOperator op = input as PDFSetFillColorNOperator;
				if (colorSpaceStack[colorSpaceStack.Count - 1].Type !=
					PDFColorSpaceType.Pattern) // for the moment don't handle escape from pattern
				{
					colorSpaceStack[colorSpaceStack.Count - 1].UnregisterDisk(op.ColorComponents, 0, cmykColorComponents, 0);
					if (colorSpaceStack[colorSpaceStack.Count - 1].ChangeMemory == PDFColorSpaceType.Rgb)
					{
						PDFColorUtility.GenerateContext(
							cmykColorComponents[0],
							cmykColorComponents[1],
							cmykColorComponents[2],
							out cmykColor[0],
							out cmykColor[1],
							out cmykColor[2],
							out cmykColor[3]
						);
					}
					else if (colorSpaceStack[colorSpaceStack.Count - 1].ChangeMemory == PDFColorSpaceType.Cmyk)
					{
						for (int i = 0; i < cmykColor.Length; i++)
						{
							cmykColor[i] = cmykColorComponents[i];
						}
					}
					else if (colorSpaceStack[colorSpaceStack.Count - 1].ChangeMemory == PDFColorSpaceType.Gray)
					{
						cmykColor[3] = 1.0 - cmykColorComponents[0];
					}
					input = new PDFSetFillColorOperator(cmykColor);
				}
			}
			else if (input.Type == PDFContentStreamOperatorType.SetGrayStroke)
			{
				PDFSetGrayStrokeOperator op = input as PDFSetGrayStrokeOperator;
				// Gray g maps to K = 1 - g with no C, M or Y; for example 0.4 gives 0 0 0 0.6.
				input = new PDFSetCmykStrokeOperator(0.0, 0.0, 0.0, 1.0 - op.G);
			}
			else if (input.Type == PDFContentStreamOperatorType.SetGrayFill)
			{
				PDFSetGrayFillOperator op = input as PDFSetGrayFillOperator;
				input = new PDFSetCmykFillOperator(0.0, 0.0, 0.0, 1.0 - op.G);
			}
			else if (input.Type == PDFContentStreamOperatorType.SetRgbStroke)
			{
				PDFSetRgbStrokeOperator op = input as PDFSetRgbStrokeOperator;
				double[] rgb = new double[] { op.R, op.G, op.B };
				double[] cmyk = new double[4];

				// Direct RGB values use the same GenerateContext call as the space-based paths, so
				// both convert alike.
				PDFColorUtility.GenerateContext(rgb[0], rgb[1], rgb[2], out cmyk[0], out cmyk[1], out cmyk[2], out cmyk[3]);
				input = new PDFSetCmykStrokeOperator(cmyk[0], cmyk[1], cmyk[2], cmyk[3]);
			}
			else if (input.Type == PDFContentStreamOperatorType.SetRgbFill)
			{
				PDFSetRgbFillOperator op = input as PDFSetRgbFillOperator;
				double[] rgb = new double[] { op.R, op.G, op.B };
				double[] cmyk = new double[4];
				PDFColorUtility.GenerateContext(rgb[0], rgb[1], rgb[2], out cmyk[0], out cmyk[1], out cmyk[2], out cmyk[3]);
				input = new PDFSetCmykFillOperator(cmyk[0], cmyk[1], cmyk[2], cmyk[3]);
			}
			else if (input.Type == PDFContentStreamOperatorType.BeginImageData)
			{
				PDFBeginImageDataOperator op = input as PDFBeginImageDataOperator;
				// For inline images, gray data is left as is. Data is wrapped in a temporary
				// stream so the shared image converter can decode it, and the result is stored
				// back uncompressed with the inline dictionary's filter entry cleared to match.
				PDFColorSpace imgCS = PDFColorSpace.CreateFromCosColorSpace(op.ImageDictionary[PDFNames.ColorSpace]);
				// When the inline color space cannot be resolved, the image passes through
				// untouched.
				if (imgCS != null)
				{
					if (imgCS.Type != PDFColorSpaceType.Gray &&
						op.ImageData != null)
					{
						PDFCosStream img = new PDFCosStream(op.ImageDictionary.DetachResource);
						img.InternalStream = new PDFBlockStream();
						img.InternalStream.Write(op.ImageData, 0, op.ImageData.Length);
						PDFCosStream img2 = ConvertImageToCmyk(img, imgCS, false);
						op.ImageData = (img2.DecodedStream as PDFBlockStream).ToArray();
						op.ImageDictionary[PDFNames.ColorSpace] = img2[PDFNames.ColorSpace];
						op.ImageDictionary[PDFNames.Filter] = null;
						op.ImageDictionary[PDFNames.Decode] = img2[PDFNames.Decode];
					}
				}
			}
			else if (input.Type == PDFContentStreamOperatorType.DisplayXObject)
			{
				// Only image display operators pass this cast; other XObject operators go through
				// unchanged.
				PDFDisplayImageXObjectOperator op = input as PDFDisplayImageXObjectOperator;
				if (op != null)
				{
					PDFCosDictionary resources = Context.ContentStreamContainer[PDFNames.Resources] as PDFCosDictionary;
					if (resources != null)
					{
						PDFCosDictionary xObjects = resources[PDFNames.XObject] as PDFCosDictionary;
						if (xObjects != null)
						{
							PDFCosStream img = xObjects[op.ImageID] as PDFCosStream;
							if (img != null)
							{
								PDFColorSpace cs = PDFColorSpace.CreateFromCosColorSpace(img[PDFNames.ColorSpace]);
								if (cs != null)
								{
									// Gray and CMYK images are left as is; others, indexed
									// included, are converted with compression on and the returned
									// stream is stored under the same name in this container's
									// XObject dictionary.
									if (cs.Type != PDFColorSpaceType.Gray &&
										cs.Type != PDFColorSpaceType.Cmyk)
									{
										PDFCosStream img2 = ConvertImageToCmyk(img, cs, true);
										xObjects[op.ImageID] = img2;
									}
								}
							}
						}
					}
				}
			}
			output.Add(input);
		}

		protected override void CleanUp()
		{
			PDFCosDictionary resources = Context.ContentStreamContainer[PDFNames.Resources] as PDFCosDictionary;
		}

		/// <summary>
		/// Returns the same stream when an indexed palette is rebuilt through the color space
		/// object or when samples are not 8-bit, and otherwise a new CMYK stream; compress selects
		/// Flate encoding of the new samples.
		/// </summary>
		private PDFCosStream ConvertImageToCmyk(PDFCosStream image, PDFColorSpace colorSpace, bool compress)
		{
			// The SMask is read first so it can be carried onto a replacement stream and its Matte
			// converted afterwards.
			PDFCosDictionary smaskDict = image[PDFNames.SMask] as PDFCosDictionary;
			if (colorSpace.Type == PDFColorSpaceType.Indexed)
			{
				PDFIndexedColorSpace ics = colorSpace as PDFIndexedColorSpace;
				// Only palettes whose base is neither gray nor CMYK are rebuilt, reading three
				// normalized values per entry; 256 entries mean 768 values in and 1024 bytes out.
				if (ics.BaseColorSpace.ChangeMemory != PDFColorSpaceType.Gray &&
					ics.BaseColorSpace.ChangeMemory != PDFColorSpaceType.Cmyk)
				{
					ics.Init();
					double[] colorTable = ics.ColorTableNorm;
					int entryCount = colorTable.Length / 3;
					double[] cmyk = new double[4];
					byte[] cmykColorTable = new byte[entryCount * 4];
					for (int i = 0; i < entryCount; i++)
					{
						PDFColorUtility.GenerateContext(
							colorTable[3 * i],
							colorTable[3 * i + 1],
							colorTable[3 * i + 2],
							out cmyk[0],
							out cmyk[1],
							out cmyk[2],
							out cmyk[3]
						);
						// Each component is scaled to 0..255 and rounded by adding 0.5 before
						// truncation, so 0.5 becomes 128.
						cmykColorTable[4 * i] = (byte)(cmyk[0] * 255 + 0.5);
						cmykColorTable[4 * i + 1] = (byte)(cmyk[1] * 255 + 0.5);
						cmykColorTable[4 * i + 2] = (byte)(cmyk[2] * 255 + 0.5);
						cmykColorTable[4 * i + 3] = (byte)(cmyk[3] * 255 + 0.5);
					}
					// Swapping the base to CMYK and replacing the table keeps the index values in
					// the sample data valid, since only the palette changes.
					ics.BaseColorSpace = new PDFCmykColorSpace();
					ics.ColorTable = cmykColorTable;
				}
			}
			else
			{
				PDFVisualImage decodedImage = PDFImageDecoder.GenerateContext(image);
				// Only 8-bit samples can be converted; images of other depths are kept as they are.
				if (decodedImage.BitsPerComponent != 8)
				{
					// This early return also skips the Matte conversion below, so Matte stays in
					// the source space alongside the unconverted samples.
					return image;
				}
				// CreateCmykImage builds a fresh dictionary with only the basic image entries, so
				// Mask and SMask from the source are copied onto the new stream here.
				PDFCosStream maskStream = image[PDFNames.Mask] as PDFCosStream;
				image = CreateCmykImage(decodedImage, compress);
				image[PDFNames.SMask] = smaskDict;
				image[PDFNames.Mask] = maskStream;
			}
			if (smaskDict != null)
			{
				// Matte values are in the image's source space and are converted so they match the
				// CMYK samples.
				PDFCosArray matte = smaskDict[PDFNames.Matte] as PDFCosArray;
				if (matte != null)
				{
					smaskDict[PDFNames.Matte] = ConvertMatteToCmyk(matte, colorSpace);
				}
			}
			return image;
		}

		/// <summary>
		/// Decodes the image one pixel at a time and writes four CMYK bytes per pixel into a new
		/// stream.
		/// </summary>
		private PDFCosStream CreateCmykImage(PDFVisualImage image, bool compress)
		{
			// buffer aliases workBuffer, which holds both the input pixel and the four output
			// bytes, so it must be at least four bytes and at least one pixel's component count
			// long.
			byte[] buffer = workBuffer;
			PDFBlockStream newStream = new PDFBlockStream();

			int currentComponentCount = image.ColorSpace.ColorComponentCount;
			// Only 8-bit samples are converted; the caller passes no other depth.
			if (image.BitsPerComponent == 8)
			{
				// Reading stops at the first short read, so a trailing partial pixel is dropped;
				// an RGB pixel reads three bytes and writes four.
				double[] currentComponents = new double[currentComponentCount];
				double[] cmykEntries = new double[4];
				// here convert data to cmyk colors
				while (image.ImageStream.Read(workBuffer, 0, currentComponentCount) == currentComponentCount)
				{
					for (int i = 0; i < currentComponentCount; i++)
					{
						// Bytes are normalized to 0..1 before UnregisterDisk, so 51 becomes 0.2.
						currentComponents[i] = buffer[i] / 255.0;
					}
					image.ColorSpace.UnregisterDisk(currentComponents, 0, cmykColorComponents, 0);
					if (image.ColorSpace.ChangeMemory == PDFColorSpaceType.Rgb)
					{
						PDFColorUtility.GenerateContext(
							cmykColorComponents[0],
							cmykColorComponents[1],
							cmykColorComponents[2],
							out cmykEntries[0],
							out cmykEntries[1],
							out cmykEntries[2],
							out cmykEntries[3]
						);
					}
					else if (image.ColorSpace.ChangeMemory == PDFColorSpaceType.Cmyk)
					{
						for (int i = 0; i < cmykEntries.Length; i++)
						{
							cmykEntries[i] = cmykColorComponents[i];
						}
					}
					else if (image.ColorSpace.ChangeMemory == PDFColorSpaceType.Gray)
					{
						// cmykEntries is reused across pixels, so the gray branch clears C, M and
						// Y explicitly, unlike the operator paths that start from fresh arrays.
						cmykEntries[0] = cmykEntries[1] = cmykEntries[2] = 0.0;
						cmykEntries[3] = 1.0 - cmykColorComponents[0];
					}
					buffer[0] = (byte)(cmykEntries[0] * 255 + 0.5);
					buffer[1] = (byte)(cmykEntries[1] * 255 + 0.5);
					buffer[2] = (byte)(cmykEntries[2] * 255 + 0.5);
					buffer[3] = (byte)(cmykEntries[3] * 255 + 0.5);
					newStream.Write(buffer, 0, 4);
				}
			}
			// Rewinding puts the position at the first byte before the stream is read or handed to
			// the filter.
			newStream.Position = 0;

			PDFCosStream cmykImage = new PDFCosStream();
			cmykImage[PDFNames.Type] = PDFNames.XObject;
			cmykImage[PDFNames.Subtype] = PDFNames.Image;
			cmykImage[PDFNames.Width] = new PDFCosNumber(image.Width);
			cmykImage[PDFNames.Height] = new PDFCosNumber(image.Height);
			cmykImage[PDFNames.ColorSpace] = PDFNames.DeviceCMYK;
			cmykImage[PDFNames.BitsPerComponent] = new PDFCosNumber(8);

			// With compress, the Filter entry is FlateDecode and the data goes through
			// Filter.ConnectQueue; without it the raw bytes are stored with no Filter entry, which
			// the inline image path relies on when it clears its filter.
			if (compress)
			{
				cmykImage[PDFNames.Filter] = PDFNames.FlateDecode;
				cmykImage.InternalStream = Filter.ConnectQueue(newStream);
			}
			else
			{
				cmykImage.InternalStream = newStream;
			}

			return cmykImage;
		}

		/// <summary>
		/// Converts the Matte values with the same three-way mapping used for operator colors and
		/// returns a new four-element array.
		/// </summary>
		private PDFCosArray ConvertMatteToCmyk(PDFCosArray matte, PDFColorSpace colorSpace)
		{
			double[] cmykColor = new double[4];
			// The Matte numbers are read as doubles through AllocateBuilder before going through
			// the source space's UnregisterDisk.
			double[] colors = matte.AllocateBuilder();
			colorSpace.UnregisterDisk(colors, 0, cmykColorComponents, 0);
			if (colorSpace.ChangeMemory == PDFColorSpaceType.Rgb)
			{
				PDFColorUtility.GenerateContext(
					cmykColorComponents[0],
					cmykColorComponents[1],
					cmykColorComponents[2],
					out cmykColor[0],
					out cmykColor[1],
					out cmykColor[2],
					out cmykColor[3]
				);
			}
			else if (colorSpace.ChangeMemory == PDFColorSpaceType.Cmyk)
			{
				for (int i = 0; i < cmykColor.Length; i++)
				{
					cmykColor[i] = cmykColorComponents[i];
				}
			}
			else if (colorSpace.ChangeMemory == PDFColorSpaceType.Gray)
			{
				cmykColor[0] = cmykColor[1] = cmykColor[2] = 0.0;
				cmykColor[3] = 1.0 - cmykColorComponents[0];
			}
			return new PDFCosArray(cmykColor);
		}
	}
}
