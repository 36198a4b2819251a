/*
 * Turns a PDF image stream and its dictionary into a PDFVisualImage. Decode reads the size, bit
 * depth, color space, Decode array and chroma-key Mask, then gets the samples either from the
 * filter chain via DecodeStreamData or, when decoding for rendering, straight to RGB via
 * DecodeJpegToRgb. It then normalizes raw samples: it infers color for JPX data, converts DeviceN,
 * splits or forces alpha, collapses gray, inverts stencils and applies the Decode mapping. A Mask
 * or SMask stream is decoded by a recursive Decode call, and the shared context's
 * AlignStrideTo4Bytes flag is switched off for that call and restored afterwards. When the context
 * asks for the next-gen engine, ConvertForNextGenEngine rewrites strip 0 into palette, RGB, RGBA
 * or BGRA pixels and merges any mask into the alpha byte through the Apply*Mask and Scale*
 * helpers.
 */
namespace GARSALIX.Components.PDF4NET.Imaging
{
	using System;
	using GARSALIX.Components.PDF4NET.Graphics;
	using GARSALIX.Components.PDF4NET.Core.Cos;
	using GARSALIX.Components.PDF4NET.Core;
	using GARSALIX.Components.PDF4NET.Core.Filters;
	using GARSALIX.Components.PDF4NET.Content;
	using GARSALIX.Components.PDF4NET.Win;
	using System.ComponentModel;

	/// <summary>
	/// All members are static and the class holds no fields, so no state is shared between calls
	/// apart from the PDFImageDecoderContext passed in.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class PDFImageDecoder
	{
		/// <summary>
		/// Passes decodeJpeg true, so compressed samples go through the filter chain to raw bytes
		/// and the format stays Raw. Because the context is null, every context flag in Decode is
		/// false: no Mask or SMask is decoded and no next-gen conversion is done.
		/// </summary>
		internal static PDFVisualImage ShowPane (PDFCosStream imageObject)
		{
			return Decode(imageObject, true, false, false, null);
		}

		/// <summary>
		/// With decodeJpeg false, data whose Filter matches either compressed name is tagged Jpeg
		/// or Jpeg2000, and the raw post-processing is skipped. decodeMask enables decoding of a
		/// Mask or SMask stream. isMask marks the nested mask call so that the mask itself is not
		/// converted for the next-gen engine. A null context turns every option off. The result can
		/// be null when ConvertForNextGenEngine rejects the bit depth or color space.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static PDFVisualImage Decode (PDFCosStream imageObject, bool decodeJpeg, bool decodeMask, bool isMask, PDFImageDecoderContext context)
		{
			// BGRA output and 4-byte row alignment take effect only together with
			// DecodeForNextGenEngine. Force32BitImages is read on its own, but its only use is
			// inside ConvertForNextGenEngine, which also requires the next-gen flag.
			bool isDecodeForNextGenEngine = context != null && context.DecodeForNextGenEngine;
			bool decodeToBgra = context != null && context.DecodeToBgra && isDecodeForNextGenEngine;
			bool alignStrideTo4Bytes = context != null && context.AlignStrideTo4Bytes && isDecodeForNextGenEngine;
			bool force32BitsPerPixel = context != null && context.Force32BitImages;

			// Width and Height fall back to 0 and BitsPerComponent to 8 when the dictionary lacks
			// them. A zero size gives a zero stride and an empty sample buffer further on.
			int width = imageObject.PrintSolution (PDFNames.Width, 0);
			int height = imageObject.PrintSolution (PDFNames.Height, 0);
			int bitsPerComponent = imageObject.PrintSolution (PDFNames.BitsPerComponent, 8);
			int colorPlanes = 0;
			// An ImageMask is 1 bit with one plane, and any ColorSpace entry is ignored (see the
			// condition below). When the image is neither a mask nor has a ColorSpace, colorPlanes
			// stays 0 until the JPX branch infers it from the decoded byte count.
			bool isImageMask = imageObject.GetKeyValueAsBool (PDFNames.ImageMask, false);
            if (isImageMask)
            {
                bitsPerComponent = 1;
				colorPlanes = 1;
			}

			// color space
			PDFColorSpace colorSpace = null;
            if (imageObject[PDFNames.ColorSpace] != null && !isImageMask)
            {
                // The plane count comes from the color space, so both the row size and the number
                // of Decode pairs follow ColorComponentCount.
                colorSpace = PDFColorSpace.CreateFromCosColorSpace(imageObject[PDFNames.ColorSpace]);
				colorPlanes = colorSpace.ColorComponentCount;
			}

			// decode array
			double[] decodeArray = GetDecodeArray (imageObject, colorSpace, colorPlanes, bitsPerComponent);

            // mask
            int[] chromaKeyMask = GetChromaKeyMask (imageObject, colorPlanes);

			// decode
			PDFVisualImageFormat format = PDFVisualImageFormat.Raw;
			// dataStream stays null when the size check fails or the decoder returns nothing. The
			// image is then built with dimensions but without pixel data. byteStream holds an
			// alpha channel split off from 4-byte-per-pixel JPX output.
			PDFImageStream dataStream = null;
			PDFBlockStream byteStream = null;
			// The test is a substring search on the Filter value. A compressed filter is therefore
			// detected even when other text surrounds it.
			string filter = imageObject.GetKeyValueAsString (PDFNames.Filter, "");
			bool containsDctDecode = (filter.IndexOf (TreeNodeStack.SortEmulator (26141)) != -1);
			bool containsJpxDecode = (filter.IndexOf (TreeNodeStack.SortEmulator ( 26150)) != -1);
			// This value is read only for JPX data. It is added to colorPlanes in the row-size
			// formula below, and a nonzero value turns off fullDecode in DecodeStreamData.
			int j2kBitsPerComponent = 0; 
			if (containsJpxDecode)
			{
				j2kBitsPerComponent = imageObject.PrintSolution (TreeNodeStack.SortEmulator(26159), 0);
			}

            // jpeg image
            if (!decodeJpeg)
            {
                // The DCT check comes first, so a Filter matching both names is tagged Jpeg. The
                // bytes that DecodeStreamData returns for decodeJpeg false are then stored without
                // any of the raw post-processing.
                if (containsDctDecode)
                {
                    format = PDFVisualImageFormat.Jpeg;
                }
                else if (containsJpxDecode)
                {
					format = PDFVisualImageFormat.Jpeg2000;
				}
            }

			// size and stride
            double rowBytes = Math.Floor(((double) width * (colorPlanes + j2kBitsPerComponent) * bitsPerComponent + 7) / 8);
            int stride = 0;
            // When any factor is negative, or the row or the whole image would reach 2^31 - 1
            // bytes, nothing is decoded and dataStream stays null.
            if (width >= 0 && height >= 0 && bitsPerComponent >= 0 && colorPlanes + j2kBitsPerComponent >= 0 &&
                rowBytes < 0x7fffffff && rowBytes * height < 0x7fffffff)		// avoid huge allocations for very large images
            {
				// The same formula is evaluated in long arithmetic so that the product cannot wrap
				// before the division. The range check above has already bounded the result to fit
				// in an int.
				stride = (int) (((long) width * (colorPlanes + j2kBitsPerComponent) * bitsPerComponent + 7) / 8);
				// The direct path writes 3 bytes per pixel, so the color space is replaced by RGB.
				// It skips the raw post-processing entirely, and no Decode mapping is lost because
				// CanDecodeJpegDirectly rejects images that have a Decode array.
				if (context != null && context.DecodeForRendering && CanDecodeJpegDirectly(imageObject))
				{
					dataStream = DecodeJpegToRgb(imageObject, width, height);
					colorSpace = new PDFRgbColorSpace();
				}
                else
				{
					// Width and height are passed by ref, so the filter chain may replace the
					// dictionary's dimensions. The result image reports the replaced values.
					// fullDecode is true only when no JPX component value was read.
					dataStream = DecodeStreamData(
						imageObject,
						stride,
						decodeJpeg,
						j2kBitsPerComponent == 0,
						ref width,
						ref height);

					// An empty decoded stream is treated like no data, so every later step that
					// needs samples is skipped.
					if (dataStream != null && dataStream.Length == 0)
					{
						dataStream = null;
					}

					if (dataStream != null)
					{
						// j2k
						if (containsJpxDecode)
						{
							// For JPX data without a ColorSpace, the color model is inferred from
							// bytes per pixel. For a 10x10 image, 100 bytes means gray, 300 RGB
							// and 400 CMYK. The Decode entry is removed from the source dictionary
							// so that the decode array rebuilt below uses the defaults for the
							// inferred plane count.
							if (colorSpace == null)
							{
								if (dataStream.Length == (width * height))
								{
									colorSpace = new PDFGrayColorSpace();
									imageObject[PDFNames.Decode] = null;
									colorPlanes = 1;
								}
								if (dataStream.Length == ((width * height) * 3))
								{
									colorSpace = new PDFRgbColorSpace();
									imageObject[PDFNames.Decode] = null;
									colorPlanes = 3;
								}
								if (dataStream.Length == ((width * height) * 4))
								{
									colorSpace = new PDFCmykColorSpace();
									imageObject[PDFNames.Decode] = null;
									colorPlanes = 4;
								}
							}

							// A one-component DeviceN image is reduced to gray through a 256-entry
							// table. Each entry is the rounded mean of the RGB produced for tint
							// i/255. Example: if tint 128 converts to (100, 110, 121), the entry
							// is (331 / 3 + 0.5) truncated, which is 110.
							if (colorSpace.Type == PDFColorSpaceType.DeviceN)
							{
								PDFDeviceNColorSpace cs = colorSpace as PDFDeviceNColorSpace;
								int ccc = cs.ColorComponentCount;
								byte[] rgbData = new byte[3];
								double[] colors = null;
								if (ccc == 1)
								{
									byte[] map = new byte[256];
									colors = new double[1];
									for (int i = 0; i < map.Length; i++)
									{
										colors[0] = i / ((double)255);
										cs.ConvertToRgb(colors, 0, rgbData, 0);
										map[i] = (byte) ((rgbData[0] + rgbData[1] + rgbData[2]) / ((double) 3) + 0.5);
									}
									// The stream is rewritten in place. Each pass reads the byte
									// at the current position and overwrites it with its mapped
									// value, and the write moves the position to the next byte.
									dataStream.Position = 0;
									for (int i = 0; i < dataStream.Length; i++)
									{
										dataStream.WriteByte(map[dataStream.Peek()]);
									}
									colorSpace = new PDFGrayColorSpace();
								}
								else
								{
									// convert to 24 bits image
									PDFImageStream temp = new PDFImageStream(width * 3, height);
									// Each pixel takes ccc bytes, scaled to 0..1 and converted to
									// 3 RGB bytes in a new stream that is width*3 bytes wide. The
									// loop stops at the first short read, so a trailing partial
									// pixel is dropped.
									dataStream.Position = 0;
									byte[] buf = new byte[ccc];
									colors = new double[ccc];
									for (int n = dataStream.Read(buf, 0, ccc); n == ccc; n = dataStream.Read(buf, 0, ccc))
									{
										for (int i = 0; i < ccc; i++)
										{
											colors[i] = buf[i] / ((double) 255);
										}
										cs.ConvertToRgb(colors, 0, rgbData, 0);
										temp.Write (rgbData, 0, 3);
									}
                            
									dataStream = temp;
									colorSpace = new PDFRgbColorSpace();
								}
							}

							// split 32 bits RGBA image into RGB data and alpha mask
							if (!(colorSpace.Type == PDFColorSpaceType.Lab))
							{
								// An RGB image, or an ICC image whose alternate space is RGB, that
								// decoded to exactly 4 bytes per pixel carries an extra fourth
								// byte per pixel. Other ICC alternates keep their data unchanged.
								if (colorSpace.Type == PDFColorSpaceType.IccBased || colorSpace.Type == PDFColorSpaceType.Rgb)
								{
									bool needConvert4To3 = true;

									PDFIccColorSpace pdfIccColorSpace = colorSpace as PDFIccColorSpace;
									if (pdfIccColorSpace != null)
									{
										needConvert4To3 = pdfIccColorSpace.AlternateColorSpace.Type == PDFColorSpaceType.Rgb;
									}

									if (needConvert4To3)
									{
										int dataSize = width * height * 4;
										if (dataStream.Length == dataSize)
										{
											// For the next-gen engine the 4-byte layout is kept,
											// and the fourth byte is forced to 255 (opaque) unless
											// the JPX component value is 1. byteStream stays null
											// on this path.
											if (isDecodeForNextGenEngine)
											{
												if (j2kBitsPerComponent != 1)
												{
													byte[][] strips = dataStream.Strips;
													for (int i = 0; i < strips.Length; ++i)
													{
														for (int j = 0; j < strips[i].Length; j += 4)
														{
															strips[i][j + 3] = 255;
														}
													}
												}
											}
											else
											{
												// Otherwise the data is split. The first three bytes
												// of each pixel go to a tightly packed RGB stream
												// whose stride is recomputed from colorPlanes, and
												// the fourth byte goes to byteStream. The read count
												// is not checked, so short data repeats the last
												// bytes in tempBuf.
												stride = ((width * colorPlanes * bitsPerComponent) + 7) / 8;
												PDFImageStream dds = new PDFImageStream(stride, height);
												byteStream = new PDFBlockStream();
												byte[] tempBuf = new byte[4];
												for (int i = 0; i < dataSize; i += 4)
												{
													int rd = dataStream.Read(tempBuf, 0, 4);
													dds.Write(tempBuf, 0, 3);
													byteStream.WriteByte(tempBuf[3]);
												}
												byteStream.Position = 0;
												dds.Position = 0;
												dataStream = dds;
											}

											// The split-off alpha is kept only when the JPX
											// component value is 1. In every other case the fourth
											// bytes are discarded and no mask is built from them.
											if (j2kBitsPerComponent != 1)
											{
												byteStream = null;
											}
										}
									}
								}
							}

							// recalculate decode array
							decodeArray = GetDecodeArray(imageObject, colorSpace, colorPlanes, bitsPerComponent);
						}

						// This post-processing runs only for raw (not tagged compressed) data. The
						// color-space checks on the way must see the final colorSpace, including
						// one inferred in the JPX branch.
						if (format == PDFVisualImageFormat.Raw && dataStream != null)
						{
							// Data not backed by strips is copied into a stride-by-height strip
							// stream. The read count is ignored, so data shorter than
							// height*stride leaves zero bytes at the end.
							if (dataStream.Strips == null)
							{
								PDFImageStream dds = new PDFImageStream(stride, height);
								byte[] imgBytes = new byte[height * stride];
								int rd = dataStream.Read(imgBytes, 0, imgBytes.Length);
								dds.Write(imgBytes, 0, imgBytes.Length);
								dataStream = dds;
								dataStream.Position = 0;
							}

                    
							// Gray data that arrived with three bytes per sample position is
							// collapsed by integer averaging. Example: (30, 60, 90) becomes 60,
							// and (1, 1, 2) becomes 1.
							if (dataStream.Length == (height * stride * 3) && colorSpace != null && colorSpace.Type == PDFColorSpaceType.Gray)
							{
								dataStream.Position = 0;
								PDFImageStream dds = new PDFImageStream(stride, height);
								byte[] imgBytes = new byte[3];
								while (dataStream.Read(imgBytes, 0, imgBytes.Length) == imgBytes.Length)
								{
									// average the three samples into one gray value
									dds.WriteByte((byte) ((imgBytes[0] + imgBytes[1] + imgBytes[2]) / 3));
								}

								dataStream = dds;
								dataStream.Position = 0;
							}

							// Every byte of every strip is complemented, padding bits included.
							// For example 0xF0 becomes 0x0F, so set and clear stencil bits swap
							// meaning.
							if (isImageMask)
							{
								// invert stencil from 1-bit PDF to 1-bit GDI+
								for (int i = 0; i < dataStream.Strips.Length; ++i)
								{
									for (int j = 0; j < dataStream.Strips[i].Length; ++j)
									{
										dataStream.Strips[i][j] = (byte) ~dataStream.Strips[i][j];
									}
								}
							}

							// maxIndex is the largest index for the bit depth, e.g. 15 for 4 bits
							// and 255 for 8 bits. ComputeIndexedColors uses it to tell the default
							// Decode range from a custom one.
							if (colorSpace != null && colorSpace.Type == PDFColorSpaceType.Indexed)
							{
								// for 1,2,4 bits per pixel indexed images
								ComputeIndexedColors (dataStream, decodeArray, (1 << bitsPerComponent) - 1);
							}
							else
							{
								// for 1,2,4,8,16 bits per pixel images
								ComputeColors (dataStream, decodeArray, colorPlanes);
							}
						}
					}
				}
			}

			// build object
			PDFVisualImage image = new PDFVisualImage ();
            // Width and height here are the values possibly updated by the filter chain, not
            // necessarily the dictionary's.
            image.CosStream = imageObject;
			image.ImageFormat = format;
			image.ImageStream = dataStream;
			image.BitsPerComponent = bitsPerComponent;
			image.ColorSpace = colorSpace;
			image.Width = width;
            image.Height = height;
            image.IsImageMask = isImageMask;
            image.ChromaKeyMask = chromaKeyMask;
			// A Mask stream takes precedence over SMask. A Mask array is not a stream, so it falls
			// through to SMask here, having been read as a chroma key earlier. The mask is decoded
			// to raw samples with isMask true, so it is not converted for the next-gen engine
			// itself. Its pixels are merged later by ConvertForNextGenEngine of this image.
			if (decodeMask)
			{
				PDFCosStream maskObj = imageObject[PDFNames.Mask] as PDFCosStream;
				if (maskObj == null)
				{
					maskObj = imageObject[PDFNames.SMask] as PDFCosStream;
				}
                if (maskObj != null)
                {
					// The context object is shared with the nested call. The flag is cleared for
					// the duration of the mask decode and restored afterwards, so the caller's
					// setting survives the recursion.
					if (alignStrideTo4Bytes && context != null)
					{
						context.AlignStrideTo4Bytes = false;
					}
					image.Mask = Decode(maskObj, true, false, true, context);
					if (context != null)
					{
						context.AlignStrideTo4Bytes = alignStrideTo4Bytes;
					}
				}
			}

            // An alpha channel split from JPX data becomes an 8-bit gray mask the same size as the
            // image. It replaces any Mask or SMask decoded just above.
            if (byteStream != null)
            {
                PDFVisualImage mask = new PDFVisualImage();
                mask.CosStream = imageObject;
                mask.ImageStream = byteStream;
                mask.BitsPerComponent = 8;
                mask.ColorSpace = new PDFGrayColorSpace();
                mask.Width = width;
                mask.Height = height;
                image.Mask = mask;
            }

			// This conversion is applied only to the top-level image. The context is non-null here
			// because isDecodeForNextGenEngine requires it. The call can replace the image with
			// null for unsupported depths or color spaces.
			if (isDecodeForNextGenEngine && !isMask)
			{
				image = ConvertForNextGenEngine(image, decodeToBgra, context.DecodeForNextGenNativeEngine, alignStrideTo4Bytes, force32BitsPerPixel);
			}
			
			return image;
		}

		/// <summary>
		/// Decoding runs on a clone of the internal stream. Filter.ShowPane fills the filter and
		/// parameter arrays, and Filter.FindProject runs them over the clone, possibly changing
		/// width and height. When QuoteComponent is false, the clone starts at position 0 and the
		/// original stream's position is not touched.
		/// </summary>
		private static PDFImageStream DecodeStreamData (
			PDFCosStream imageObject,
			int stride,
			bool decodeJpeg,
			bool fullDecode,
			ref int width,
			ref int height)
		{
			PDFStream tempStream = imageObject.InternalStream.Clone ();
			if (!imageObject.QuoteComponent)
			{
				tempStream.Position = 0;
			}
			PDFCosArray filters = new PDFCosArray ();
			PDFCosArray cosDicParms = new PDFCosArray ();
			Filter.ShowPane (imageObject, filters, cosDicParms);
			// When QuoteComponent is set, the clone is positioned at the original's current
			// position after the filters are collected. The original is then moved to where
			// decoding stopped, so both streams stay in step.
			if (imageObject.QuoteComponent)
			{
				tempStream.Position = imageObject.InternalStream.Position;
			}

			PDFImageStream rawData =
				Filter.FindProject (
					tempStream,
					filters,
					cosDicParms,
					decodeJpeg,
					imageObject.QuoteComponent,
					fullDecode,
					stride,
					ref width,
					ref height);

			if (imageObject.QuoteComponent)
			{
				imageObject.InternalStream.Position = tempStream.Position;
			}

			return rawData;
		}

		/// <summary>
		/// Builds a [min, max] pair for each plane in a fixed 64-slot array, so at most 32 planes
		/// fit. Slots past 2*colorPlanes stay 0.
		/// </summary>
		private static double[] GetDecodeArray (
			PDFCosStream imageObject,
			PDFColorSpace colorSpace,
			int colorPlanes,
			int bitsPerComponent)
		{
			double[] decodeArray = new double[64];
			// An explicit Decode array is copied only up to 2*colorPlanes values. A shorter array
			// leaves the remaining planes at [0, 0].
			PDFCosArray decodeObj = imageObject[PDFNames.Decode] as PDFCosArray;
			if (decodeObj != null)
			{
				double[] values = decodeObj.Search();
				int n = System.Math.Min(colorPlanes * 2, values.Length);
				for (int i = 0; i < n; ++i)
				{
					decodeArray[i] = values[i];
				}
			}
			else
			{
				int n;
				// The default range is [0, 1] per plane, or [0, 2^bpc - 1] for Indexed images.
				// Examples: RGB gives [0,1,0,1,0,1], and a 4-bit indexed image gives [0,15].
				if (colorSpace == null || colorSpace.Type != PDFColorSpaceType.Indexed)
				{
					n = 1;
				}
				else
				{
					n = (1 << bitsPerComponent) - 1;
				}

				double maxValue = n;
				for (int i = 0; i < colorPlanes * 2; ++i)
				{
					decodeArray[i] = (i & 1) == 1 ? maxValue : 0;
				}
			}

			return decodeArray;
		}

        /// <summary>
        /// Reads a Mask given as an array into min/max pairs per plane, with extra entries dropped
        /// and missing ones left at 0. When Mask is absent or is a stream, the result is null. With
        /// zero planes the result is an empty, non-null array.
        /// </summary>
        private static int[] GetChromaKeyMask (PDFCosStream imageObject, int colorPlanes)
        {
            int[] chromaKeyMask = null;
            PDFCosArray maskObj = imageObject[PDFNames.Mask] as PDFCosArray;
            if (maskObj != null)
            {
                int[] values = maskObj.ExtractDrive();
                int n = System.Math.Min(values.Length, colorPlanes * 2);
                chromaKeyMask = new int[colorPlanes * 2];
                for (int i = 0; i < n; i++)
                {
                    chromaKeyMask[i] = values[i];
                }
            }

            return chromaKeyMask;
        }

		/// <summary>
		/// Works in 8.8 fixed point. The cast to int happens before the multiply by 256, so
		/// fractional Decode values lose their fraction first. The default range [0, maxIndex]
		/// matches the test below and leaves the data untouched.
		/// </summary>
		private static void ComputeIndexedColors (
			PDFImageStream dataStream,
			double[] decodeArray,
			int maxIndex)
		{
			int min = (int) decodeArray[0] * 256;
			int max = (int) decodeArray[1] * 256;
			int offset = min;
			// step is the fixed-point increment per index. Example: 8-bit indexed with Decode [255
			// 0] gives min 65280, max 0 and step -65280 / 255 = -256.
			int step = (max - min) / maxIndex;
            
			if (min != 0 || max != (maxIndex * 256))
			{
				// With 1-bit data any custom range, e.g. Decode [1 0], is treated as inversion of
				// every byte.
				if (maxIndex == 1)
				{
					// invert
					for (int n = 0; n < dataStream.Strips.Length; ++n)
					{
						for (int i = 0; i < dataStream.Strips[n].Length; ++i)
						{
							dataStream.Strips[n][i] = (byte) ~dataStream.Strips[n][i];
						}
					}
				}
				else
				{
					// map
					for (int n = 0; n < dataStream.Strips.Length; ++n)
					{
						for (int i = 0; i < dataStream.Strips[n].Length; ++i)
						{
							// Each whole byte is mapped as offset + (byte * 256 * step >> 8), then
							// shifted back down by 8. Continuing the [255 0] example, byte 5 gives
							// (65280 - 1280) >> 8 = 250, which is 255 - 5.
							dataStream.Strips[n][i] = (byte) ((offset + ((((int) dataStream.Strips[n][i]) << 8) * step >> 8)) >> 8);
						}
					}
				}
			}
		}

		/// <summary>
		/// Maps each byte onto the plane's Decode range scaled to 0..255. Each byte is taken as one
		/// sample, and the planes repeat in order. Nothing is done when every plane has [0, 1].
		/// </summary>
		private static void ComputeColors (
			PDFImageStream dataStream,
			double[] decodeArray,
			int colorPlanes)
		{
            // Convert [0, 1] to [0, 255] from 'min' to 'max'
			int[] min = new int[32];
			int[] max = new int[32];

            bool doMapping = false;
            for (int n = 0; n < colorPlanes; ++n)
            {
                // min is the scaled lower bound and max holds the span, not the upper bound.
                // Example: Decode [1 0] gives min 255 and span -255. Any range other than 0..255
                // turns mapping on.
                int t1 = (int) (decodeArray[n * 2] * 255);
                int t2 = (int) (decodeArray[n * 2 + 1] * 255);
                min[n] = t1;
                max[n] = t2 - t1;
                doMapping = doMapping || (t1 != 0 || t2 != 255);
            }

            if (doMapping)
            {
                // do the mapping
                int v = 0;
                // The loop rewrites the stream in place, byte after byte. The starting position is
                // saved so it can be restored after the last byte.
                long pos = dataStream.Position;
                while (true)
                {
                    // The end of data is checked only at the start of each pixel, before its
                    // planes are read.
                    if (dataStream.Peek() == -1)
                    {
                        break;
                    }

                    for (int n = 0; n < colorPlanes; ++n)
                    {
                        v = dataStream.Peek();
                        v = min[n] + XmlFileTable.ShowPane(v, max[n]);
                        // Only the upper bound is clamped before the value is narrowed to a byte.
                        if (v > 255)
                        {
                            v = 255;
                        }

                        dataStream.WriteByte( (byte) v);
                    }
                }

                dataStream.Position = pos;
            }
		}

		/// <summary>
		/// The internal stream is rewound to 0 before reading, so the whole encoded stream is read.
		/// The output stream is sized for 3 bytes per pixel at the given width and height.
		/// </summary>
		private static PDFImageStream DecodeJpegToRgb (
			PDFCosStream imageObject,
			int width,
			int height)
		{
			PDFImageStream ds = new PDFImageStream (width * 3, height);
			imageObject.InternalStream.Position = 0;
			XmlFileInfo rd = new XmlFileInfo (imageObject);
			rd.SaveConfig = false;
			rd.CleanMemory (imageObject.InternalStream, ds, true, false);
            return ds;
		}

		/// <summary>
		/// Returns true only when BitsPerComponent is exactly 8 (a missing key reads as 0 and
		/// fails), ColorSpace is a name equal to one of two fixed strings, Filter is the single
		/// name from SortEmulator(26184), and there is no Decode array.
		/// </summary>
		private static bool CanDecodeJpegDirectly (PDFCosStream imageObject)
		{
            int bitsPerComponent = imageObject.PrintSolution(PDFNames.BitsPerComponent, 0);
            string colorSpaceName = imageObject.GetKeyValueAsString(PDFNames.ColorSpace, "");
            PDFCosArray filterObj = imageObject[PDFNames.Filter] as PDFCosArray;
			PDFCosArray decodeObj = imageObject[PDFNames.Decode] as PDFCosArray;
            bool ok = false;
            // A bare Filter name is wrapped in a one-element array, so a name and an array are
            // checked the same way. Arrays of more than one filter fail the check.
            if (filterObj == null)
            {
                PDFCosName n = imageObject[PDFNames.Filter] as PDFCosName;
                if (n != null)
                {
                    filterObj = new PDFCosArray();
                    filterObj.Add(n);
                }
            }
            if (filterObj != null)
            {
                if (filterObj.Length == 1)
                {
                    ok = ((filterObj[0] as PDFCosName).Value == TreeNodeStack.SortEmulator(26184));
                }
            }

            bool ok2 = (decodeObj == null);
			return (bitsPerComponent == 8 && (colorSpaceName == TreeNodeStack.SortEmulator(14029) || colorSpaceName == TreeNodeStack.SortEmulator(14050)) && ok && ok2);
		}

		/// <summary>
		/// Picks a conversion by color space and bit depth, then merges any mask into alpha.
		/// Unsupported combinations return null instead of an image. Each helper replaces strip 0
		/// of the image's stream and returns the same image object.
		/// </summary>
		private static PDFVisualImage ConvertForNextGenEngine (
			PDFVisualImage image,
			bool toBgra,
			bool nativeEngine,
			bool alignStride,
			bool force32Bits)
		{
			// containsMask is computed once, before the switch. The Indexed branch may clear it,
			// and the final merge step depends on it.
			int[] chromaKeyMask = image.ChromaKeyMask;
			bool containsMask = (image.Mask != null || chromaKeyMask != null);
			byte[] colorTable = null;
            PDFColorSpace colorSpace = image.ColorSpace;
			// A missing color space, as on an ImageMask, is treated as gray. A 1-bit stencil thus
			// takes the 1-bit gray palette path.
			if (colorSpace == null)
			{
				colorSpace = new PDFGrayColorSpace();
			}
			PDFColorSpaceType type = colorSpace.Type;
			// ICC spaces are unwrapped to their alternate space, repeatedly if the alternates are
			// nested, so dispatch only sees the underlying device or CIE type.
			while (type == PDFColorSpaceType.IccBased)
			{
				colorSpace = (colorSpace as PDFIccColorSpace).AlternateColorSpace;
				type = colorSpace.Type;
			}

			switch (type)
			{
				case PDFColorSpaceType.Rgb:
				case PDFColorSpaceType.CalRgb:
					// argb is never set to true here, so the 8-bit branch depends only on
					// force32Bits and containsMask.
					bool argb = false;
                    switch (image.BitsPerComponent)
                    {
                    case 8:
                        // A mask or a forced 32-bit output needs an alpha byte, so RGBA is built.
                        // Otherwise the 3-byte rows are only padded and swapped when alignment is
                        // requested.
                        if (force32Bits || (containsMask && !argb))
                        {
							image = ConvertRgbToRgba (image, toBgra);
						}
						else if (alignStride)
                        {
							image = AlignRgbStride (image, toBgra);
                        }
                        break;
                    // 4-bit RGB is expanded to 8 bits per component, with the alignment and
                    // channel swap done in one pass.
                    case 4:
                        image = ConvertRgb12ToRgb24 (image, toBgra, alignStride);
                        break;
                    // When a mask is present, the swap is deferred to ConvertRgbToRgba, so the
                    // channels are swapped exactly once. Example: toBgra with a mask calls the
                    // 16-bit reduction with false, and ConvertRgbToRgba then swaps.
                    case 16:
                        image = ConvertRgb48ToRgb24 (image, toBgra && !containsMask, alignStride);
						if (containsMask)
						{
							image = ConvertRgbToRgba (image, toBgra);
						}
                        break;
                    default:
						image = null;
						break;
                    }
                    break;
				// Only 8-bit CMYK is supported. An alpha byte is added when a mask exists or 32
				// bits are forced.
				case PDFColorSpaceType.Cmyk:
					if (image.BitsPerComponent == 8)
                    {
						image = ConvertCmykToRgbImage (image, containsMask || force32Bits, toBgra, alignStride);
                    }
                    else
                    {
                        image = null;
                    }

                    break;
				case PDFColorSpaceType.Gray:
				case PDFColorSpaceType.CalGray:
                    switch (image.BitsPerComponent)
                    {
                    // A two-entry palette of RGBA entries: index 0 is opaque black and index 1 is
                    // opaque white.
                    case 1:
						colorTable = new byte[]
						{
							0,
							0,
							0,
							255,
							255,
							255,
							255,
							255
						};
						// Chroma-key bounds of 0 or 1 make that palette entry transparent.
						// Example: Mask [1 1] makes white fully transparent. The key is then
						// cleared so ApplyChromaKeyMask does not run again on the expanded pixels.
						if (chromaKeyMask != null)
						{
							if (chromaKeyMask[0] >= 0 && chromaKeyMask[0] <= 1)
							{
								colorTable[4 * chromaKeyMask[0] + 3] = 0;
							}
							if (chromaKeyMask[1] >= 0 && chromaKeyMask[1] <= 1)
							{
								colorTable[4 * chromaKeyMask[1] + 3] = 0;
							}
							chromaKeyMask = null;
						}
						// containsMask was computed before the key was cleared, so a chroma key
						// alone still expands the image to RGBA and carries the palette alpha into
						// each pixel.
						if (containsMask)
						{
							image = Convert1BitToRgba(image, colorTable);
						}
						else
						{
							image.Palette = colorTable;
							if (alignStride)
							{
								image = AlignPaletteStride(image);
							}
						}
						break;
                    // Gray levels are spaced by 85 for 2 bits (0, 85, 170, 255) and by 17 for 4
                    // bits. These depths use palette output only and are never expanded to RGBA
                    // here.
                    case 2:
                        colorTable = new byte[]
						{
							0,
							0,
							0,
							255,
							85,
							85,
							85,
							255,
							170,
							170,
							170,
							255,
							255,
							255,
							255,
							255
						};
                        image.Palette = colorTable;
                        if (alignStride)
                        {
							image = AlignPaletteStride(image);
                        }
                        break;
                    case 4:
                        colorTable = new byte[]
						{
							0,
							0,
							0,
							255,
							17,
							17,
							17,
							255,
							34,
							34,
							34,
							255,
							51,
							51,
							51,
							255,
							68,
							68,
							68,
							255,
							85,
							85,
							85,
							255,
							102,
							102,
							102,
							255,
							119,
							119,
							119,
							255,
							136,
							136,
							136,
							255,
							153,
							153,
							153,
							255,
							170,
							170,
							170,
							255,
							187,
							187,
							187,
							255,
							204,
							204,
							204,
							255,
							221,
							221,
							221,
							255,
							238,
							238,
							238,
							255,
							255,
							255,
							255,
							255
						};

                        image.Palette = colorTable;
                        if (alignStride)
                        {
							image = AlignPaletteStride(image);
                        }
                        break;
                    // 16-bit gray first keeps its high bytes, then shares the 8-bit path, where a
                    // 256-entry identity gray ramp with opaque alpha serves as the palette.
                    case 8:
                    case 16:
                        if (image.BitsPerComponent == 16)
                        {
							image = ConvertGray16ToGray8(image, alignStride);
                        }
                        colorTable = new byte[256 * 4];
                        int p = 0;
                        for (int i = 0; i < 256; ++i)
                        {
                            p = i * 4;
                            colorTable[p] = colorTable[p + 1] = colorTable[p + 2] = (byte) i;
                            colorTable[p + 3] = 255;
                        }

                        if (containsMask)
                        {
							image = Convert8BitToRgba(image, colorTable);
							
							if (chromaKeyMask != null)
							{
								chromaKeyMask = new int[] {chromaKeyMask[0], chromaKeyMask[0], chromaKeyMask[0], chromaKeyMask[1], chromaKeyMask[1], chromaKeyMask[1]};
							}
						}
						else
                        {
                            image.Palette = colorTable;
                            if (alignStride)
							{
								image = AlignPaletteStride(image);
                            }
                        }
                        break;
                    default:
                        image = null;
                        break;
                    }
                    break;
				case PDFColorSpaceType.Indexed:
					// ok records whether the dictionary supplied a chroma key. Without one, the
					// range [256, 256] matches no index 0..255, so every palette entry stays
					// opaque.
					bool ok = chromaKeyMask != null;
					if (chromaKeyMask == null)
					{
						chromaKeyMask = new int[] {256, 256};
					}

					int colorIndex = 0;
					PDFIndexedColorSpace cs = colorSpace as PDFIndexedColorSpace;
					cs.Init();
					byte[] buffer = cs.RgbColorTable;
					int n3 = 0;
					int color = cs.ColorCount;
					// The table holds 256 four-byte entries. Only the first ColorCount entries are
					// filled from the 3-byte RGB table, and the rest stay zero.
					colorTable = new byte[16 * 64];
					color *= 4; // color 4-bytes aligned.
					for (int i = 0; i < color; i += 4)
					{
						Buffer.BlockCopy(buffer, n3, colorTable, i, 3);
						// Entries whose index lies inside the key range get alpha 0. Example: Mask
						// [2 4] makes entries 2, 3 and 4 transparent.
						colorTable[i + 3] = (byte) (colorIndex < chromaKeyMask[0] || colorIndex > chromaKeyMask[1] ? 255 : 0);
						n3 += 3;
						colorIndex++;
					}

					// Only a Mask or SMask stream without a chroma key expands pixels to RGBA,
					// with the palette swapped to BGRA first when requested. In every other case
					// the key is already in the palette alpha, so ChromaKeyMask and containsMask
					// are cleared and the final merge step is skipped.
					if (containsMask && !ok)
					{
						// transparent!
						if (toBgra)
						{
							for (int i = 0; i < colorTable.Length; i += 4)
							{
								byte bb = colorTable[i];
								colorTable[i] = colorTable[i + 2];
								colorTable[i + 2] = bb;
							}
						}

						switch (image.BitsPerComponent)
						{
							case 1:
								image = Convert1BitToRgba(image, colorTable);
								break;
							case 2:
								image = Convert2BitToRgba(image, colorTable);
								break;
							case 4:
								image = Convert4BitToRgba(image, colorTable);
								break;
							case 8:
								image = Convert8BitToRgba(image, colorTable);
								break;
						}
					}
					else
					{
						image.ChromaKeyMask = null;
						containsMask = false;

						image.Palette = colorTable;
						if (alignStride)
						{
							image = AlignPaletteStride(image);
						}
					}
					break;

                // The palette is built by converting tints through the separation's ConvertToRgb:
                // two entries (tint 0 and 1) for 1 bit, or 256 evenly spaced tints for 8 bits,
                // each with opaque alpha.
                case PDFColorSpaceType.Separation:
					PDFSeparationColorSpace scs = colorSpace as PDFSeparationColorSpace;
					double[] inputs = new double[1];
					switch (image.BitsPerComponent)
					{
						case 1:
							colorTable = new byte[2 * 4];
							inputs[0] = 0;
							scs.ConvertToRgb(inputs, 0, colorTable, 0);
							colorTable[3] = 255;
							inputs[0] = 1;
							scs.ConvertToRgb(inputs, 0, colorTable, 1 * 4);
							colorTable[7] = 255;
							break;
						case 8:
							colorTable = new byte[256 * 4];
							for (int i = 0; i < 256; ++i)
							{
								inputs[0] = i / ((double) 255);
								scs.ConvertToRgb(inputs, 0, colorTable, i * 4);
								colorTable[i * 4 + 3] = 255;
							}

							break;
					}

					if (containsMask)
					{
						image = image.BitsPerComponent == 1 ? Convert1BitToRgba(image, colorTable) : Convert8BitToRgba(image, colorTable);
					}
					else
					{
						image.Palette = colorTable;
						if (alignStride)
						{
							image = AlignPaletteStride(image);
						}
					}
					
					break;
				// A one-component DeviceN image gets a 256-tint palette like 8-bit Separation.
				// Images with more components are converted pixel by pixel into 3 or 4 bytes.
				case PDFColorSpaceType.DeviceN:
					PDFDeviceNColorSpace dcs = colorSpace as PDFDeviceNColorSpace;
					double[] colors = new double[dcs.ColorComponentCount];
					colorTable = new byte[4 * 256];

					if (dcs.ColorComponentCount == 1)
					{
						for (int i = 0; i < 256; ++i)
						{
							colors[0] = i / ((double) 255);
							dcs.ConvertToRgb(colors, 0, colorTable, i * 4);
							colorTable[i * 4 + 3] = 255;
						}

						if (containsMask)
						{
							image = Convert8BitToRgba(image, colorTable);
						}
						else
						{
							image.Palette = colorTable;
							if (alignStride)
							{
								image = AlignPaletteStride(image);
							}
						}
					}
					else
					{
						// ColorPlanes != 1, change to 24 bits image
						int width = image.Width;
						// Only strip 0 is read, with cc bytes per pixel and no row padding.
						int height = image.Height;
						byte[] data = (image.ImageStream as PDFImageStream).Strips[0];
						int cl = containsMask ? 4 : 3;
						byte[] y = new byte[width * height * cl];
						int cc = dcs.ColorComponentCount;
						for (int row = 0; row < height; row++)
						{
							for (int col = 0; col < width; col++)
							{
								int srcIdx = (row * width + col) * cc;
								for (int c = 0; c < cc; c++)
								{
									colors[c] = data[srcIdx + c] / ((double) 255);
								}

								// The last byte of the pixel is set to 255 before conversion. With
								// 4 bytes per pixel this is the alpha byte. With 3 it is the blue
								// byte, which the conversion then overwrites.
								y[(row * width + col) * cl + cl - 1] = 255; // For alpha channel.
								dcs.ConvertToRgb(colors, 0, y, (row * width + col) * cl);
							}
						}

						(image.ImageStream as PDFImageStream).Strips[0] = y;
					}

					break;

				// Only 8-bit Lab is supported. An alpha byte is added when a mask exists or 32
				// bits are forced.
				case PDFColorSpaceType.Lab:
					if (image.BitsPerComponent == 8)
                    {
						image = ConvertLabToRgbImage (image, containsMask || force32Bits, toBgra, alignStride);
                    }
                    else
                    {
                        image = null;
                    }
					break;
				default:
					image = null;
					break;
			}

			// The mask is merged according to its bit depth: 1-bit stencil, 8-bit soft mask, or
			// 16-bit soft mask reduced to 8 bits. Without a mask image, the chroma-key ranges are
			// tested on the RGBA bytes. A mask of any other depth is left attached.
			if (containsMask && image != null)
			{
				if (image.Mask != null)
				{
					switch (image.Mask.BitsPerComponent)
					{
						case 1:
							image = ApplyStencilMask (image, nativeEngine);
							break;
						case 8:
							image = ApplySoftMask (image);
							break;
						case 16:
							image = ApplySoftMask16 (image);
							break;
					}
				}
				else if (chromaKeyMask != null)
				{
					image = ApplyChromaKeyMask (image, chromaKeyMask);
				}
			}

			return image;
		}

		/// <summary>
		/// Walks the whole source strip 3 bytes at a time, so it expects tightly packed RGB rows.
		/// Alpha 255 is inserted after each triple, and bytes 0 and 2 are then swapped for BGRA.
		/// </summary>
		private static PDFVisualImage ConvertRgbToRgba (PDFVisualImage image, bool toBgra)
		{
			PDFImageStream stream = image.ImageStream as PDFImageStream;
			byte[] rgb = stream.Strips[0];
			byte[] argb = new byte[image.Width * image.Height * 4];
			int n = 0;
			for (int i = 0; i < rgb.Length; i += 3)
			{
				Buffer.BlockCopy (rgb, i, argb, n, 3);
				argb[n + 3] = 255;
				n += 4;
			}

			stream.Strips[0] = argb;

			if (toBgra)
			{
				for (int i = 0; i < argb.Length; i += 4)
				{
					byte b = argb[i];
					argb[i] = argb[i + 2];
					argb[i + 2] = b;
				}
			}

			return image;
        }

		private static PDFVisualImage ConvertRgb48ToRgb24 (PDFVisualImage image, bool toBgr, bool alignStride)
		{
			PDFImageStream dataStream = image.ImageStream as PDFImageStream;
			byte[] srcData = dataStream.Strips[0];
			// Each 16-bit sample keeps only its first byte, the high byte, e.g. 0x12 0x34 becomes
			// 0x12. Padding rounds the row up to a multiple of 4: width 5 gives 15 bytes, padded
			// to 16.
			int srcStride = image.Width * 3 * 2; // 3 planes, each use two bytes.

			int dstStride = image.Width * 3; // 3 panels, each use one byte.
			if (alignStride)
			{
				dstStride = ((dstStride + 3) / 4) * 4; // align stride to next 4-byte boundary
			}

			byte[] dstData = new byte[dstStride * image.Height];
			for (int row = 0; row < image.Height; ++row)
			{
				for (int col = 0; col < image.Width; ++col)
				{
                    int srcIdx = row * srcStride + 6 * col;
                    int dstIdx = row * dstStride + 3 * col;
					dstData[dstIdx] = srcData[srcIdx];
					dstData[dstIdx + 1] = srcData[srcIdx + 2];
					dstData[dstIdx + 2] = srcData[srcIdx + 4];
				}
			}

			dataStream.Strips[0] = dstData;
			image.BitsPerComponent = 8;

			if (toBgr)
			{
				for (int row = 0; row < image.Height; row++)
				{
					for (int col = 0; col < image.Width; col++)
					{
						int i = row * dstStride + 3 * col;
						byte b = dstData[i];
						dstData[i] = dstData[i + 2];
						dstData[i + 2] = b;
					}
				}
			}

			return image;
		}

		private static PDFVisualImage ConvertRgb12ToRgb24 (PDFVisualImage image, bool toBgr, bool  alignStride)
		{
			PDFImageStream dataStream = image.ImageStream as PDFImageStream;
			byte[] srcData = dataStream.Strips[0];
			// Two 4-bit RGB pixels take 3 bytes. Example: width 3 has 9 nibbles, so the row is (9
			// + 1) / 2 = 5 bytes.
			int srcStride = (image.Width * 3 + 1) / 2; // 3 planes, each use 4-bit.

			int dstStride = image.Width * 3; // 3 panels, each use one byte.
			if (alignStride == true)
			{
				dstStride = ((dstStride + 3) / 4) * 4; // align stride to next 4-byte boundary
			}

			byte[] dstData = new byte[dstStride * image.Height];
			for (int row = 0; row < image.Height; ++row)
			{
				// offset is reset on each row because every row begins on a byte boundary.
				int offset = 0; // used for odd stride.
				bool isOdd = false;
				for (int col = 0; col < image.Width; ++col)
				{
                    byte red;
                    byte green;
                    byte blue;
                    // An odd pixel starts on the low nibble of the byte shared with its
                    // predecessor. It reads one byte past offset, so after both increments offset
                    // has moved 3 bytes for each pair of pixels.
                    if (isOdd)
                    {
                        // Multiplying by 17 stretches 0..15 onto 0..255, e.g. 0xA (10) becomes
                        // 170.
                        red = (byte) (((srcData[row * srcStride + offset]) & 0x0F) * 17);
                        green = (byte) ((((srcData[row * srcStride + offset + 1]) >> 4) & 0x0F) * 17);
						blue = (byte) (((srcData[row * srcStride + offset + 1]) & 0x0F) * 17);
						offset += 1;
                    }
					else
                    {
                        red = (byte) ((((srcData[row * srcStride + offset]) >> 4) & 0x0F) * 17);
                        green = (byte) (((srcData[row * srcStride + offset]) & 0x0F) * 17);
						blue = (byte) ((((srcData[row * srcStride + offset + 1]) >> 4) & 0x0F) * 17);
					}

                    offset += 1;
					isOdd = !isOdd;

					int dstIdx = row * dstStride + 3 * col;
					dstData[dstIdx] = red;
					dstData[dstIdx + 1] = green;
					dstData[dstIdx + 2] = blue;
				}
			}

			dataStream.Strips[0] = dstData;
			image.BitsPerComponent = 8;

			if (toBgr)
			{
				for (int row = 0; row < image.Height; row++)
				{
					for (int col = 0; col < image.Width; col++)
					{
						int i = row * dstStride + 3 * col;
						byte b = dstData[i];
						dstData[i] = dstData[i + 2];
						dstData[i + 2] = b;
					}
				}
			}

			return image;
		}

		private static PDFVisualImage AlignRgbStride (PDFVisualImage image, bool toBgr)
		{
			PDFImageStream dataStream = image.ImageStream as PDFImageStream;
			// The row is padded to a multiple of 4 bytes, e.g. width 5 gives 15 bytes of data and
			// a stride of 16. The copy happens only when padding is needed.
			int stride = ((image.Width * 3 + 3) / 4) * 4; // align stride to next 4-byte boundary
			int row_size = image.Width * 3;
			if (stride != row_size)
			{
				byte[] oldData = dataStream.Strips[0];
				byte[] newData = new byte[stride * image.Height];
				for (int row = 0; row < image.Height; ++row)
				{
					Buffer.BlockCopy (oldData, row * row_size, newData, row * stride, row_size);
				}

				dataStream.Strips[0] = newData;
			}

			// The swap steps through the data bytes of each row (row_size), so padding bytes are
			// never touched.
			if (toBgr)
			{
				// RGB to BGR
				byte[] imageData = dataStream.Strips[0];
				for (int row = 0; row < image.Height; row++)
				{
					for (int col = 0; col < row_size; col += 3)
					{
						int i = row * stride + col;
						byte b = imageData[i];
						imageData[i] = imageData[i + 2];
						imageData[i + 2] = b;
					}
				}
			}
			return image;
		}

		private static PDFVisualImage ConvertGray16ToGray8 (PDFVisualImage image, bool alignStride)
		{
			PDFImageStream dataStream = image.ImageStream as PDFImageStream;
			byte[] srcData = dataStream.Strips[0];
			// Each 16-bit sample keeps its first (high) byte. The destination rows may be padded
			// to a multiple of 4.
			int srcStride = image.Width * 2;

			int dstStride = image.Width; // 1 byte each pixel
			if (alignStride == true)
			{
				dstStride = ((dstStride + 3) / 4) * 4; // align stride to next 4-byte boundary
			}

			byte[] dstData = new byte[dstStride * image.Height];
			for (int row = 0; row < image.Height; ++row)
			{
				for (int col = 0; col < image.Width; ++col)
				{
					int srcIdx = row * srcStride + 2 * col;
                    int dstIdx = row * dstStride + col;
					dstData[dstIdx] = srcData[srcIdx];
				}
			}

			dataStream.Strips[0] = dstData;
			image.BitsPerComponent = 8;
			return image;
		}

		private static PDFVisualImage Convert1BitToRgba (PDFVisualImage image, byte[] colorTable)
		{
			PDFImageStream ds = image.ImageStream as PDFImageStream;
			byte[] oldData = ds.Strips[0];
			byte[] newData = new byte[image.Width * image.Height * 4];

			// Rows are packed 8 pixels per byte, most significant bit first. Example: x = 10 reads
			// byte 1 shifted right by 5, and the bit selects palette entry 0 or 1.
			int stride = (image.Width + 7) / 8;
			int n = 0;
			for (int yc = 0; yc < image.Height; yc++)
			{
				for (int xc = 0; xc < image.Width; xc++)
				{
					n = (oldData[yc * stride + xc / 8] >> (7 - (xc % 8)) & 0x01);
					Buffer.BlockCopy (colorTable, 4 * n, newData, 4 * (yc * image.Width + xc), 4);
				}
			}

			ds.Strips[0] = newData;
            return image;
        }

		private static PDFVisualImage Convert2BitToRgba (PDFVisualImage image, byte[] colorTable)
		{
			PDFImageStream ds = image.ImageStream as PDFImageStream;
			byte[] oldData = ds.Strips[0];
			byte[] newData = new byte[image.Width * image.Height * 4];

			int stride = (image.Width + 3) / 4;
			int n = 0;
			for (int yc = 0; yc < image.Height; yc++)
			{
				for (int xc = 0; xc < image.Width; xc++)
				{
					// Four pixels per byte, from the high bits down. Example: x = 5 reads byte 1
					// shifted right by 4, giving one of four palette entries.
					n = ((oldData[yc * stride + xc / 4] >> (6 - ((xc % 4) * 2))) & 0x03);
					Buffer.BlockCopy (colorTable, 4 * n, newData, 4 * (yc * image.Width + xc), 4);
				}
			}

			ds.Strips[0] = newData;
            return image;
        }

		private static PDFVisualImage Convert4BitToRgba (PDFVisualImage image, byte[] colorTable)
		{
			PDFImageStream ds = image.ImageStream as PDFImageStream;
			byte[] oldData = ds.Strips[0];
			byte[] newData = new byte[image.Width * image.Height * 4];

			int stride = (image.Width + 1) / 2;
			int n = 0;
			for (int yc = 0; yc < image.Height; yc++)
			{
				for (int xc = 0; xc < image.Width; xc++)
				{
					// Two pixels per byte: even columns take the high nibble and odd columns the
					// low nibble. Each value indexes a 4-byte palette entry.
					n = ((oldData[yc * stride + xc / 2] >> (4 - (xc % 2 * 4))) & 0x0F);
					Buffer.BlockCopy (colorTable, 4 * n, newData, 4 * (yc * image.Width + xc), 4);
				}
			}

			ds.Strips[0] = newData;
			return image;
        }

		private static PDFVisualImage Convert8BitToRgba (PDFVisualImage image, byte[] colorTable)
		{
			PDFImageStream ds = image.ImageStream as PDFImageStream;
			byte[] oldData = ds.Strips[0];
			byte[] newData = new byte[image.Width * image.Height * 4];

			int n = 0;
			// Every source byte is treated as one pixel in order, so the source is expected to
			// have no row padding.
			for (int yc = 0; yc < oldData.Length; yc++)
			{
				Buffer.BlockCopy (colorTable, 4 * oldData[yc], newData, 4 * n, 4);
				++n;
			}
			ds.Strips[0] = newData;
            return image;
        }

		/// <summary>
		/// Pads packed palette rows to a multiple of 4 bytes. Example: 1-bit width 20 needs 3 bytes
		/// and is padded to 4. Depths other than 1, 2, 4 and 8 leave the stride at 0, and nothing
		/// changes.
		/// </summary>
		private static PDFVisualImage AlignPaletteStride (PDFVisualImage image)
		{
			int stride1 = 0;

			switch (image.BitsPerComponent)
			{
				case 8:
					stride1 = image.Width;
					break;

				case 4:
					stride1 = (image.Width + 1) / 2;
					break;

				case 2:
					stride1 = (image.Width + 3) / 4;
					break;

				case 1:
					stride1 = (image.Width + 7) / 8;
					break;
			}

			int stride2 = ((stride1 + 3) / 4) * 4; // align stride to next 4-byte boundary
			if (stride1 != stride2)
			{
				PDFImageStream ds = image.ImageStream as PDFImageStream;
				byte[] oldData = ds.Strips[0];
				byte[] newData = new byte[stride2 * image.Height];
				for (int yc = 0; yc < image.Height; yc++)
				{
					Buffer.BlockCopy (oldData, yc * stride1, newData, yc * stride2, stride1);
				}

				ds.Strips[0] = newData;
			}

			return image;
		}

		private static PDFVisualImage ConvertCmykToRgbImage (PDFVisualImage image, bool withAlpha, bool toBgr, bool alignStride)
		{
			PDFImageStream dataStream = image.ImageStream as PDFImageStream;
			int width = image.Width;
			int height = image.Height;
			int bufCount = withAlpha ? 4 : 3;
			byte[] bufToWrite = new byte[bufCount];
			if (withAlpha)
			{
				bufToWrite[3] = 255;
			}
			// Alignment is needed only for 3-byte pixels. Rows of 4-byte pixels are already
			// multiples of 4.
			int stride2 = width * bufCount;
			if (alignStride && !withAlpha)
			{
				stride2 = ((width * 3 + 3) / 4) * 4; // align to 4 bytes
			}

			byte[] image2 = new byte[stride2 * height];
			int stride1 = (width * 4);
			byte[] buf = dataStream.Strips[0];
			double[] colorComponents = new double[4];
			double red = 0;
			double green = 0;
			double blue = 0;

			for (int r = 0; r < height; r++)
			{
				int offset1 = r * stride1;
				int offset2 = r * stride2;

				int col1 = 0;
				int col2 = 0;
				for (; col1 < stride1; col1 += 4)
				{
					colorComponents[0] = buf[offset1 + col1] / ((double) 255);
					colorComponents[1] = buf[offset1 + col1 + 1] / ((double) 255);
					colorComponents[2] = buf[offset1 + col1 + 2] / ((double) 255);
					colorComponents[3] = buf[offset1 + col1 + 3] / ((double) 255);

					// The CMYK bytes are scaled to 0..1 and converted by PDFColorUtility. The 0..1
					// RGB results are scaled to bytes with rounding, e.g. 0.5 gives 128.
					PDFColorUtility.ConvertCmykToRgb(colorComponents, 0, ref red, ref green, ref blue);
					bufToWrite[0] = (byte)((red * 255) + 0.5);
					bufToWrite[1] = (byte)((green * 255) + 0.5);
					bufToWrite[2] = (byte)((blue * 255) + 0.5);

					Buffer.BlockCopy (bufToWrite, 0, image2, (offset2 + col2), bufCount);

					col2 += bufCount;
				}
			}

			// RGBA => BGRA
			if (toBgr)
			{
				// Only the pixel bytes of each row are swapped, stepping by the pixel size, so
				// padding is never touched.
				int colorSize = width * bufCount;
				for (int i = 0; i < height; ++i)
				{
					int offset = i*stride2;
					for (int j = 0; j < colorSize; j += bufCount)
					{
						int n = offset + j;
						byte b = image2[n];
						image2[n] = image2[n + 2];
						image2[n + 2] = b;
					}
				}
			}

			dataStream.Strips[0] = image2;
			return image;
        }

		private static PDFVisualImage ConvertLabToRgbImage (PDFVisualImage image, bool withAlpha, bool toBgr, bool alignStride)
		{
			PDFImageStream dataStream = image.ImageStream as PDFImageStream;
			int width = image.Width;
			int height = image.Height;
			int cc = withAlpha ? 4 : 3;
			byte[] bufToWrite = new byte[cc];
			if (withAlpha)
			{
				bufToWrite[3] = 255;
			}
            
			int stride2 = width * cc;
			if (alignStride && !withAlpha)
			{
				stride2 = ((width * 3 + 3) / 4) * 4; // align to 4 bytes
			}

			byte[] image2 = new byte[stride2 * height];
			// The source has 3 bytes per pixel with no padding. A newly constructed
			// PDFLabColorSpace performs every conversion.
			int stride1 = width * 3;
			byte[] buf = dataStream.Strips[0];
			double[] colorComponents = new double[3];
			PDFLabColorSpace labColorSpace = new PDFLabColorSpace();
			for (int r = 0; r < height; r++)
			{
				int offset1 = r * stride1;
				int offset2 = r * stride2;

				int col1 = 0;
				int col2 = 0;
				for (; col1 < stride1; col1 += 3)
				{
					// L is scaled from 0..255 to 0..100, and a and b are shifted by -128. Example:
					// bytes (255, 128, 128) give L 100, a 0, b 0.
					colorComponents[0] = buf[offset1 + col1] / ((double) 255) * 100;
					colorComponents[1] = buf[offset1 + col1 + 1] - 128;
					colorComponents[2] = buf[offset1 + col1 + 2] - 128;
					labColorSpace.ConvertToRgb(colorComponents, 0, bufToWrite, 0);
					Buffer.BlockCopy (bufToWrite, 0, image2, (offset2 + col2), cc);
					col2 += cc;
				}
			}

			// RGBA => BGRA
			if (toBgr)
			{
				int colorSize = width * cc;
				for (int i = 0; i < height; ++i)
				{
					int offset = i*stride2;
					for (int j = 0; j < colorSize; j += cc)
					{
						int n = offset + j;
						byte b = image2[n];
						image2[n] = image2[n + 2];
						image2[n + 2] = b;
					}
				}
			}

			dataStream.Strips[0] = image2;
			return image;
		}

		/// <summary>
		/// Expects 4 bytes per pixel. A pixel becomes fully transparent when each of its first
		/// three bytes lies within the matching min/max pair. Example: ranges of 250..255 on all
		/// three clear near-white pixels.
		/// </summary>
		private static PDFVisualImage ApplyChromaKeyMask (PDFVisualImage image, int[] chromaKeyMask)
		{
			PDFImageStream ds = image.ImageStream as PDFImageStream;
			byte[] data = ds.Strips[0];

			for (int i = 0; i < data.Length; i += 4)
			{
				if (data[i] >= chromaKeyMask[0] && data[i] <= chromaKeyMask[1] &&
					data[i + 1] >= chromaKeyMask[2] && data[i + 1] <= chromaKeyMask[3] &&
					data[i + 2] >= chromaKeyMask[4] && data[i + 2] <= chromaKeyMask[5])
				{
					data[i + 3] = 0; // totally transparent
				}
			}

			return image;
		}

		/// <summary>
		/// The stencil's bits become alpha, 255 for a set bit and 0 for a clear one. Sizes are
		/// reconciled only for the native engine, and the Mask is detached only when the image and
		/// mask sizes end up equal.
		/// </summary>
		private static PDFVisualImage ApplyStencilMask (PDFVisualImage image, bool nativeEngine)
		{
			PDFImageStream maskStream = image.ImageStream as PDFImageStream;
			byte[] newData = maskStream.Strips[0];
			byte[] maskData = (image.Mask.ImageStream as PDFImageStream).Strips[0];

			int maskHeight = image.Height;
			int maskWidth = image.Width;

			bool scalingAccepted = false;
			if (nativeEngine)
			{
				// When the mask is smaller in either dimension, its bits are interpolated up to
				// the image size as 8-bit alpha. When it is larger in both, the image is scaled up
				// to the mask instead: bilinear below 16 pixels in a dimension, nearest-neighbour
				// otherwise.
				if (maskWidth != image.Mask.Width || maskHeight != image.Mask.Height)
				{
					if (maskWidth > image.Mask.Width || maskHeight > image.Mask.Height)
					{
						maskData = ScaleStencilMaskBilinear(maskData, image.Mask.Width, image.Mask.Height, maskWidth, maskHeight);
						scalingAccepted = true;
					}
					else if (maskWidth < image.Mask.Width || maskHeight < image.Mask.Height)
					{
						// mask larger than the image: scale the image up to the mask size
						if (maskWidth < 16 || maskHeight < 16)
						{
							// bilinear for little pics.
							newData = ScaleBilinear(newData, maskWidth, maskHeight, image.Mask.Width, image.Mask.Height);
						}
						else
						{
							// nearest neighbor for big pics.
							newData = ScaleNearestNeighbor(newData, maskWidth, maskHeight, image.Mask.Width, image.Mask.Height);
						}
						// The scaled pixels replace strip 0 and the image takes on the mask's
						// size. Both the alpha loop below and the final size check then see equal
						// dimensions.
						maskStream.Strips[0] = newData;
						
						maskWidth = image.Width = image.Mask.Width;
						maskHeight = image.Height = image.Mask.Height;
					}
					else
					{
						maskData = ScaleStencilMaskBilinear(maskData, image.Mask.Width, image.Mask.Height, maskWidth, maskHeight);
						scalingAccepted = true;
					}
				}

				// A scaled stencil already holds one alpha byte per pixel. An unscaled one is
				// still bit-packed and is unpacked bit by bit.
				if (scalingAccepted)
				{
					for (int yc = 0; yc < maskHeight; yc++)
					{
						int lin = yc * maskWidth;
						for (int xc = 0; xc < maskWidth; xc++)
						{
							newData[4 * (lin + xc) + 3] = maskData[lin + xc];
						}
					}
				}
				else
				{
					int maskStride = (maskWidth + 7) / 8;
					for (int yc = 0; yc < maskHeight; yc++)
					{
						int lin = yc * maskWidth;
						int maskLin = yc * maskStride;
						for (int xc = 0; xc < maskWidth; xc++)
						{
							int b = maskData[maskLin + xc / 8];
							newData[4 * (lin + xc) + 3] = (byte) (255 * ((b >> (7 - (xc % 8))) & 0x01));
						}
					}
				}
			}

			// When the sizes match, the bits are unpacked into alpha and the Mask is removed. If
			// the native path already wrote the same alpha, it is written again with identical
			// values.
			if (maskWidth == image.Mask.Width &&
				maskHeight == image.Mask.Height)
			{
				int maskStride = (maskWidth + 7) / 8;
				for (int yc = 0; yc < maskHeight; yc++)
				{
					int lin = yc*maskWidth;
					int maskLin = yc*maskStride;
					for (int xc = 0; xc < maskWidth; xc++)
					{
						int b = maskData[maskLin + xc/8];
						newData[4 * (lin + xc) + 3] = (byte) (255*((b >> (7 - (xc%8))) & 0x01));
					}
				}

				image.Mask = null;
			}

			return image;
		}

		/// <summary>
		/// Copies one 8-bit mask sample into each pixel's alpha and always removes the Mask
		/// afterwards. The mask is scaled to the image size, except that a small image under 16
		/// pixels is scaled up to the mask instead.
		/// </summary>
		private static PDFVisualImage ApplySoftMask (PDFVisualImage image)
		{
			PDFImageStream maskStream = image.ImageStream as PDFImageStream;
			byte[] newData = maskStream.Strips[0];
			byte[] maskData = (image.Mask.ImageStream as PDFImageStream).Strips[0];

			int maskHeight = image.Height;
			int maskWidth = image.Width;

			if (maskWidth != image.Mask.Width || maskHeight != image.Mask.Height)
			{
				// A mask smaller in either dimension is scaled up to the image with bilinear
				// filtering.
				if (maskWidth > image.Mask.Width || maskHeight > image.Mask.Height)
				{
					maskData = ScaleMaskBilinear(maskData, image.Mask.Width, image.Mask.Height, maskWidth, maskHeight);
				}
				else if (maskWidth < image.Mask.Width || maskHeight < image.Mask.Height)
				{
					// mask larger than the image
					if (maskWidth < 16 || maskHeight < 16)
					{
						// bilinear for little pics.
						newData = ScaleBilinear(newData, maskWidth, maskHeight, image.Mask.Width, image.Mask.Height);
						maskStream.Strips[0] = newData;
						maskWidth = image.Width = image.Mask.Width;
						maskHeight = image.Height = image.Mask.Height;
					}
					else
					{
						maskData = ScaleMaskBilinear(maskData, image.Mask.Width, image.Mask.Height, maskWidth, maskHeight);
					}
				}
				else
				{
					maskData = ScaleMaskBilinear(maskData, image.Mask.Width, image.Mask.Height, maskWidth, maskHeight);
				}
			}

			// The loop bounds are the image's final size, and the mask is expected to be tightly
			// packed with one byte per pixel.
			for (int yc = 0; yc < maskHeight; yc++)
			{
				int lin = yc * maskWidth;
				for (int xc = 0; xc < maskWidth; xc++)
				{
					newData[4 * (lin + xc) + 3] = maskData[lin + xc];
				}
			}

			image.Mask = null;
			return image;
		}

		private static PDFVisualImage ApplySoftMask16 (PDFVisualImage image)
		{
			PDFImageStream maskStream = image.Mask.ImageStream as PDFImageStream;
			byte[] oldMaskData = maskStream.Strips[0];
			byte[] newMaskData = new byte[image.Mask.Width * image.Mask.Height];
			// Each 16-bit mask sample keeps its first (high) byte, making one byte per pixel
			// before the 8-bit path runs.
			for (int yc = 0; yc < oldMaskData.Length / 2; yc++)
			{
				newMaskData[yc] = oldMaskData[2*yc];
			}
			maskStream.Strips[0] = newMaskData;

			return ApplySoftMask (image);
		}

		/// <summary>
		/// Produces 4-byte pixels by nearest-neighbour sampling. The source alpha is not copied,
		/// and every output alpha is 255.
		/// </summary>
		private static byte[] ScaleNearestNeighbor (byte[] source, int srcWidth, int srcHeight, int dstWidth, int dstHeight)
		{
			byte[] s = new byte[dstWidth * dstHeight * 4];

			double scaleWidth = (double) dstWidth / (double) srcWidth;
			double scaleHeight = (double) dstHeight / (double) srcHeight;

			for (int yc = 0; yc < dstHeight; yc++)
			{
				for (int xc = 0; xc < dstWidth; xc++)
				{
					// The source column is the truncated x / scale. Example: scaling 10 pixels to
					// 25 gives scale 2.5, so x = 7 maps to 2.8 and samples column 2.
					int rcol = (int) (xc / scaleWidth);
					int rrow = (int) (yc / scaleHeight);
					s[4 * (yc * dstWidth + xc)] = source[4 * (rrow * srcWidth + rcol)];
					s[4 * (yc * dstWidth + xc) + 1] = source[4 * (rrow * srcWidth + rcol) + 1];
					s[4 * (yc * dstWidth + xc) + 2] = source[4 * (rrow * srcWidth + rcol) + 2];
					s[4 * (yc * dstWidth + xc) + 3] = 255;
				}
			}

			return s;
		}

		/// <summary>
		/// Bilinear resampling of 4-byte pixels. Each channel mixes its four neighbours by
		/// distance, and the output alpha is set to 255.
		/// </summary>
		private static byte[] ScaleBilinear (byte[] source, int srcWidth, int srcHeight, int dstWidth, int dstHeight)
		{
			byte[] s = new byte[dstWidth * dstHeight * 4];

			double scaleWidth = (double) dstWidth / (double) srcWidth;
			double scaleHeight = (double) dstHeight / (double) srcHeight;
			for (int yc = 0; yc < dstHeight; yc++)
			{
				for (int xc = 0; xc < dstWidth; xc++)
				{
					double oriX = xc / scaleWidth;
					double oriY = yc / scaleHeight;
					int rcol = (int) Math.Floor(xc / scaleWidth);
					int rrow = (int) Math.Floor(yc / scaleHeight);
					// The right and lower neighbours are clamped to the last column and row, so
					// edge pixels reuse their own row or column.
					int rcol1 = rcol >= srcWidth - 1 ? rcol : rcol + 1;
					int rrow1 = rrow < srcHeight - 1 ? rrow + 1 : rrow;

					// The fractional offsets are the weights. Example: scale 2 and x = 3 give oriX
					// 1.5, so columns 1 and 2 each weigh 0.5.
					double deltaX1 = oriX - rcol;
					double deltaY1 = oriY - rrow;
					byte oriR1 = source[4 * (rrow * srcWidth + rcol)];
					byte oriR2 = source[4 * (rrow * srcWidth + rcol1)];
					byte oriR3 = source[4 * (rrow1 * srcWidth + rcol1)];
					byte oriR4 = source[4 * (rrow1 * srcWidth + rcol)];
					byte deltaR = (byte) Math.Round(oriR1 * (1 - deltaX1) * (1 - deltaY1) + oriR2 * deltaX1 * (1 - deltaY1) + oriR4 * (1 - deltaX1) * deltaY1 + oriR3 * deltaX1 * deltaY1);

					byte oriG1 = source[4 * (rrow * srcWidth + rcol) + 1];
					byte oriG2 = source[4 * (rrow * srcWidth + rcol1) + 1];
					byte oriG3 = source[4 * (rrow1 * srcWidth + rcol1) + 1];
					byte oriG4 = source[4 * (rrow1 * srcWidth + rcol) + 1];
					byte deltaG = (byte) Math.Round(oriG1 * (1 - deltaX1) * (1 - deltaY1) + oriG2 * deltaX1 * (1 - deltaY1) + oriG4 * (1 - deltaX1) * deltaY1 + oriG3 * deltaX1 * deltaY1);

					byte oriB1 = source[4 * (rrow * srcWidth + rcol) + 2];
					byte oriB2 = source[4 * (rrow * srcWidth + rcol1) + 2];
					byte oriB3 = source[4 * (rrow1 * srcWidth + rcol1) + 2];
					byte oriB4 = source[4 * (rrow1 * srcWidth + rcol) + 2];
					byte deltaB = (byte) Math.Round(oriB1 * (1 - deltaX1) * (1 - deltaY1) + oriB2 * deltaX1 * (1 - deltaY1) + oriB4 * (1 - deltaX1) * deltaY1 + oriB3 * deltaX1 * deltaY1);

					s[4 * (yc * dstWidth + xc)] = deltaR;
					s[4 * (yc * dstWidth + xc) + 1] = deltaG;
					s[4 * (yc * dstWidth + xc) + 2] = deltaB;
					s[4 * (yc * dstWidth + xc) + 3] = 255;
				}
			}

			return s;
		}

		/// <summary>
		/// The same bilinear weighting as ScaleBilinear, applied to a single-channel mask with one
		/// byte per pixel and no padding.
		/// </summary>
		private static byte[] ScaleMaskBilinear (byte[] source, int srcWidth, int srcHeight, int dstWidth, int dstHeight)
		{
			byte[] s = new byte[dstWidth * dstHeight];

			double scaleWidth = (double) dstWidth / (double) srcWidth;
			double scaleHeight = (double) dstHeight / (double) srcHeight;

			for (int yc = 0; yc < dstHeight; yc++)
			{
				for (int xc = 0; xc < dstWidth; xc++)
				{
					double oriX = xc / scaleWidth;
					double oriY = yc / scaleHeight;
					int rcol = (int) Math.Floor(xc / scaleWidth);
					int rrow = (int) Math.Floor(yc / scaleHeight);
					int rcol1 = rcol >= srcWidth - 1 ? rcol : rcol + 1;
					int rrow1 = rrow < srcHeight - 1 ? rrow + 1 : rrow;

					double deltaX1 = oriX - rcol;
					double deltaY1 = oriY - rrow;
					byte oriR1 = source[rrow * srcWidth + rcol];
					byte oriR2 = source[rrow * srcWidth + rcol1];
					byte oriR3 = source[rrow1 * srcWidth + rcol1];
					byte oriR4 = source[rrow1 * srcWidth + rcol];
					byte deltaR = (byte) Math.Round(oriR1 * (1 - deltaX1) * (1 - deltaY1) + oriR2 * deltaX1 * (1 - deltaY1) + oriR4 * (1 - deltaX1) * deltaY1 + oriR3 * deltaX1 * deltaY1);

					s[yc * dstWidth + xc] = deltaR;
				}
			}

			return s;
		}

		/// <summary>
		/// Bit-packed stencil rows are read MSB first and each bit is expanded to 0 or 255 before
		/// interpolation. The output is a one-byte-per-pixel alpha mask with soft edges.
		/// </summary>
		private static byte[] ScaleStencilMaskBilinear (byte[] source, int srcWidth, int srcHeight, int dstWidth, int dstHeight)
		{
			byte[] s = new byte[dstWidth * dstHeight];

			double scaleWidth = (double) dstWidth / (double) srcWidth;
			double scaleHeight = (double) dstHeight / (double) srcHeight;
			int maskStride = (srcWidth + 7) / 8;

			for (int yc = 0; yc < dstHeight; yc++)
			{
				for (int xc = 0; xc < dstWidth; xc++)
				{
					double oriX = xc / scaleWidth;
					double oriY = yc / scaleHeight;
					int rcol = (int) Math.Floor(xc / scaleWidth);
					int rrow = (int) Math.Floor(yc / scaleHeight);
					int rcol1 = rcol >= srcWidth - 1 ? rcol : rcol + 1;
					int rrow1 = rrow < srcHeight - 1 ? rrow + 1 : rrow;

					double deltaX1 = oriX - rcol;
					double deltaY1 = oriY - rrow;
					byte maskByte = source[rrow * maskStride + rcol / 8];
					byte oriR1 = (byte) (255 * ((maskByte >> (7 - (rcol % 8))) & 0x01));
					maskByte = source[rrow * maskStride + rcol1 / 8];
					byte oriR2 = (byte) (255 * ((maskByte >> (7 - (rcol1 % 8))) & 0x01));

					maskByte = source[rrow1 * maskStride + rcol1 / 8];
					byte oriR3 = (byte) (255 * ((maskByte >> (7 - (rcol1 % 8))) & 0x01));
					maskByte = source[rrow1 * maskStride + rcol / 8];
					byte oriR4 = (byte) (255 * ((maskByte >> (7 - (rcol % 8))) & 0x01));
					// Mixing 0 and 255 gives intermediate alpha at stencil edges. Example: dx 0.25
					// between 0 and 255 with dy 0 gives 63.75, which rounds to 64.
					byte deltaR = (byte) Math.Round(oriR1 * (1 - deltaX1) * (1 - deltaY1) + oriR2 * deltaX1 * (1 - deltaY1) + oriR4 * (1 - deltaX1) * deltaY1 + oriR3 * deltaX1 * deltaY1);

					s[yc * dstWidth + xc] = deltaR;
				}
			}

			return s;
		}
	}
}
