/*
 * Turns a PDF image dictionary and its stream into a PDFVisualImage. CreateImageWithOptions reads
 * the size, bit depth and colour space entries, and has FilterChainDecoder undo the stream
 * filters. It then adjusts JPEG 2000 output (it guesses a missing colour space, converts DeviceN
 * inks and splits RGBA), inverts image-mask bytes and applies the /Decode ranges. After that it
 * attaches a /Mask or /SMask image, decoded by a recursive call, or the alpha split off the JPEG
 * 2000 data. When the options ask for the next-generation engine, ConvertToNativeLayout rewrites
 * the samples as 8-bit RGB, BGR, RGBA, BGRA or palette indices, and merges mask or colour-key
 * transparency into the alpha bytes. The conversion helpers read the first strip of the image's
 * DecodedStreamResult and put a new array back with SetLength.
 */
using System;
using System.ComponentModel;
using App.Resources;
using ColorModels;
using Compression.Filters;
using Compression.Strategies;
using ColorSpaces;
using GARSALIX.Components.PDFEngine.PDFObjects;
using GARSALIX.Components.PDFRender4NET.Images;
using PdfAppearance;
using PdfCMaps;

namespace App.Forms
{
	/// <summary>
	/// Holds no fields; the only state passed between its methods is the PDFVisualImage being built
	/// and the caller's DecodeOptions object.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class ImageDecoder
	{
		/// <summary>
		/// Passes no mask, no layout conversion and null options, so the result holds the decoded
		/// samples with /Decode applied, or is null.
		/// </summary>
		internal static PDFVisualImage CreateImage(PDFCosObject imageObject)
		{
			return ImageDecoder.CreateImageWithOptions(imageObject, false, false, null);
		}

		/// <summary>
		/// Returns null in these cases: the size is not positive, the buffer would overflow an int,
		/// the stream is missing or decodes to nothing, or ConvertToNativeLayout rejects the
		/// format. Masks are decoded with skipConversion set, so the mask appliers later see packed
		/// 1-bit rows, or one or two bytes per pixel.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal static PDFVisualImage CreateImageWithOptions(PDFCosObject imageObject, bool includeMask, bool skipConversion, DecodeOptions options)
		{
			// The BGRA and padding flags count only together with DecodeForNextGenEngine; with
			// null options or that flag off, no channel swap or row padding happens.
			bool nextGen = options != null && options.DecodeForNextGenEngine;
			bool toBgra = options != null && options.DecodeToBgra && nextGen;
			bool alignStride = options != null && options.AlignStrideTo4Bytes && nextGen;
			int width = imageObject.GetInt("/Width", 0);
			int height = imageObject.GetInt("/Height", 0);
			int bitsPerComponent = imageObject.GetInt("/BitsPerComponent", 8);
			int componentCount = 0;
			bool isImageMask;
			// An image mask is one 1-bit channel whatever /BitsPerComponent says, and its
			// /ColorSpace is ignored below, so colorSpace stays null.
			if (isImageMask = imageObject.GetBool("/ImageMask", false))
			{
				bitsPerComponent = 1;
				componentCount = 1;
			}
			ColorSpace colorSpace = null;
			if (imageObject["/ColorSpace"] != null && !isImageMask)
			{
				colorSpace = ColorSpace.Create("", imageObject["/ColorSpace"]);
				componentCount = colorSpace.ColorComponentCount;
			}
			// Built before decoding; the JPEG 2000 branch builds it again once the colour space
			// and component count may have changed.
			double[] decode = ImageDecoder.GetDecodeArray(imageObject, colorSpace, componentCount, bitsPerComponent);
			// Null unless /Mask is an array; a /Mask stream is handled as a separate mask image
			// further down.
			int[] chromaKeyMask = ImageDecoder.GetChromaKeyMask(imageObject, componentCount);
			DecodedStreamResult stream = null;
			DecodedStreamResult alphaStream = null;
			string filter = imageObject.GetText("/Filter", "");
			// JPEG 2000 data can carry alpha inside it; the /SMaskInData value is added to the
			// component count when the row size is worked out.
			bool isJpx = filter.IndexOf("/JPX") != -1;
			int smaskInData = 0;
			if (isJpx)
			{
				smaskInData = imageObject.GetInt("/SMaskInData", 0);
			}
			// Row size in whole bytes, rounded up. Width 10 RGB at 8 bits gives (240 + 7) >> 3 =
			// 30; width 10 at 1 bit with one component gives (10 + 7) >> 3 = 2.
			int stride = width * (componentCount + smaskInData) * bitsPerComponent + 7 >> 3;
			// The long product checks that the whole sample buffer fits in an int before anything
			// is decoded; a size that is not positive skips decoding and yields null.
			if (width > 0 && height > 0 && stride > 0 && (long)stride * (long)height < 2147483647L)
			{
				// The filter chain may replace the colour space, width and height through the ref
				// arguments. It is asked to decode alpha only when /SMaskInData is zero.
				stream = ImageDecoder.DecodeImageData(imageObject, ref colorSpace, stride, smaskInData == 0, ref width, ref height);
				if (stream != null && stream.Length == 0L)
				{
					stream = null;
				}
				if (stream != null && isJpx)
				{
					// JPEG 2000 data may name no colour space, so one is chosen from the byte
					// count: 3 or 4 bytes per pixel. /Decode is removed from the dictionary itself
					// so that the rebuilt decode array takes the defaults for the new space.
					if (colorSpace == null)
					{
						if (stream.Length == width * height * 3)
						{
							colorSpace = new DeviceColorSpace("/DeviceRGB");
							imageObject["/Decode"] = null;
							componentCount = 3;
						}
						if (stream.Length == width * height * 4)
						{
							colorSpace = new DeviceColorSpace("/DeviceCMYK");
							imageObject["/Decode"] = null;
							componentCount = 4;
						}
					}
					// DeviceN ink values are converted through the colour space. With a single
					// ink, a 256-entry table holds the rounded mean of each level's RGB; a level
					// that gives (30, 60, 90) maps to gray 60.
					if (colorSpace.Type == "/DeviceN")
					{
						DeviceNColorSpace deviceN = colorSpace as DeviceNColorSpace;
						int inkCount = deviceN.ColorComponentCount;
						byte[] rgb = new byte[3];
						double[] components = null;
						if (inkCount == 1)
						{
							byte[] grayTable = new byte[256];
							components = new double[1];
							for (int i = 0; i < grayTable.Length; i++)
							{
								components[0] = (double)i / 255.0;
								deviceN.GetColorFromComponents(components).WriteTo(rgb);
								grayTable[i] = (byte)(((double)rgb[0] + (double)rgb[1] + (double)rgb[2]) / 3.0 + 0.5);
							}
							// Each pass reads the current byte with Peek and writes its gray value
							// back with WriteByte, which moves the loop along; the buffer is
							// rewritten in place for stream.Length bytes.
							stream.Position = 0L;
							for (int i = 0; i < (int)stream.Length; i++)
							{
								stream.WriteByte(grayTable[stream.Peek()]);
							}
							colorSpace = new DeviceColorSpace("/DeviceGray");
						}
						else
						{
							// With several inks, each pixel is taken as one byte per ink. Pixels
							// are read until a short read and written as 3-byte RGB rows of width
							// * 3 bytes.
							DecodedStreamResult rgbStream = new DecodedStreamResult(width * 3, height);
							stream.Position = 0L;
							byte[] pixel = new byte[inkCount];
							components = new double[inkCount];
							int read = stream.Read(pixel, 0, inkCount);
							while (read == inkCount)
							{
								for (int k = 0; k < inkCount; k++)
								{
									components[k] = (double)pixel[k] / 255.0;
								}
								deviceN.GetColorFromComponents(components).WriteTo(rgb);
								rgbStream.Write(rgb, 0, 3);
								read = stream.Read(pixel, 0, inkCount);
							}
							stream = rgbStream;
							colorSpace = new DeviceColorSpace("/DeviceRGB");
						}
					}
					else if (colorSpace.Type == "/ICCBased" || colorSpace.Type == "/DeviceRGB")
					{
						// A DeviceRGB space passes directly; an ICCBased space counts as RGB only
						// when its alternate space is DeviceRGB.
						bool isRgb = true;
						IccBasedColorSpace iccColorSpace = colorSpace as IccBasedColorSpace;
						if (iccColorSpace != null)
						{
							isRgb = (iccColorSpace.AlternateColorSpace.Type == "/DeviceRGB");
						}
						if (isRgb)
						{
							int rgbaLength = width * height * 4;
							// Exactly four bytes per pixel means the decoder returned RGBA instead
							// of RGB.
							if (stream.Length == (long)rgbaLength)
							{
								// The next-generation path keeps RGBA. Unless /SMaskInData is 1,
								// the fourth byte of each pixel is set to 255 in every strip,
								// which counts from offset 3 of each strip, so the colour renders
								// opaque.
								if (nextGen)
								{
									if (smaskInData != 1)
									{
										byte[][] strips = stream.Strips;
										for (int s = 0; s < strips.Length; s++)
										{
											int offset = 3;
											while (offset < strips[s].Length)
											{
												strips[s][offset] = byte.MaxValue;
												offset += 4;
											}
										}
									}
								}
								else
								{
									// Otherwise the RGBA is split into packed RGB, with the row
									// size recomputed without the alpha component, and an 8-bit
									// alpha stream. The alpha is kept only for /SMaskInData 1 and
									// becomes the mask further down.
									stride = (width * componentCount * bitsPerComponent + 7 >> 3);
									DecodedStreamResult rgbStream = new DecodedStreamResult(stride, height);
									alphaStream = new DecodedStreamResult(width, height);
									byte[] rgba = new byte[4];
									for (int l = 0; l < rgbaLength; l += 4)
									{
										stream.Read(rgba, 0, 4);
										rgbStream.Write(rgba, 0, 3);
										alphaStream.WriteByte(rgba[3]);
									}
									alphaStream.Position = 0L;
									rgbStream.Position = 0L;
									stream = rgbStream;
									if (smaskInData != 1)
									{
										alphaStream = null;
									}
								}
							}
						}
					}
					// The colour space, component count or /Decode entry may have changed above,
					// so the ranges are rebuilt.
					decode = ImageDecoder.GetDecodeArray(imageObject, colorSpace, componentCount, bitsPerComponent);
				}
				if (stream != null)
				{
					// Later steps index stream.Strips directly. A stream without strips is copied,
					// height * stride bytes, into a strip-backed stream of the computed row size.
					if (stream.Strips == null)
					{
						DecodedStreamResult stripStream = new DecodedStreamResult(stride, height);
						byte[] data = new byte[height * stride];
						stream.Read(data, 0, data.Length);
						stripStream.Write(data, 0, data.Length);
						stream = stripStream;
						stream.Position = 0L;
					}
					// A gray image whose data holds three times the expected bytes is folded back
					// by an integer average of each triple; (10, 11, 12) becomes 11.
					if (stream.Length == (long)(height * stride * 3) && colorSpace != null && colorSpace.Type == "/DeviceGray")
					{
						stream.Position = 0L;
						DecodedStreamResult grayStream = new DecodedStreamResult(stride, height);
						byte[] rgb = new byte[3];
						while (stream.Read(rgb, 0, rgb.Length) == rgb.Length)
						{
							grayStream.WriteByte((byte)(((int)rgb[0] + (int)rgb[1] + (int)rgb[2]) / 3));
						}
						stream = grayStream;
						stream.Position = 0L;
					}
					// Every byte of a packed image mask is inverted, which flips each sample bit
					// before the /Decode mapping below.
					if (isImageMask)
					{
						for (int m = 0; m < stream.Strips.Length; m++)
						{
							for (int n = 0; n < stream.Strips[m].Length; n++)
							{
								stream.Strips[m][n] = (byte)~stream.Strips[m][n];
							}
						}
					}
					// Indexed samples are palette indices, so they are mapped within 0 to 2^bpc -
					// 1 instead of as 0 to 255 intensities.
					if (colorSpace != null && colorSpace.Type == "/Indexed")
					{
						ImageDecoder.ApplyIndexedDecode(stream, decode, (1 << bitsPerComponent) - 1);
					}
					else
					{
						ImageDecoder.ApplyDecode(stream, decode, componentCount);
					}
				}
			}
			if (stream == null)
			{
				return null;
			}
			// Mask and alpha are attached after construction, and ConvertToNativeLayout may still
			// replace this object or return null.
			PDFVisualImage result = new PDFVisualImage
			{
				CosImageObject = imageObject,
				ImageStream = stream,
				BitsPerComponent = bitsPerComponent,
				ColorSpace = colorSpace,
				Width = width,
				Height = height,
				IsImageMask = isImageMask,
				ChromaKeyMask = chromaKeyMask
			};
			if (includeMask)
			{
				// Only a /Mask stream or dictionary passes this cast, since array keys became
				// chromaKeyMask; /SMask is looked at only when /Mask gives no object.
				PDFCosObject maskObject = imageObject["/Mask"] as PDFCosObject;
				if (maskObject == null)
				{
					maskObject = (imageObject["/SMask"] as PDFCosObject);
				}
				if (maskObject != null)
				{
					// The options object is shared with the nested call. AlignStrideTo4Bytes is
					// turned off for the mask decode and afterwards set to the local alignStride
					// value.
					if (alignStride && options != null)
					{
						options.AlignStrideTo4Bytes = false;
					}
					// The mask keeps its decoded layout because skipConversion is true. The
					// parent's ConvertToNativeLayout chooses a stencil or soft-mask merge from the
					// mask's BitsPerComponent.
					result.Mask = ImageDecoder.CreateImageWithOptions(maskObject, false, true, options);
					if (options != null)
					{
						options.AlignStrideTo4Bytes = alignStride;
					}
				}
			}
			// Alpha split off JPEG 2000 data replaces any mask attached above, as an 8-bit gray
			// image of the same size.
			if (alphaStream != null)
			{
				result.Mask = new PDFVisualImage
				{
					CosImageObject = imageObject,
					ImageStream = alphaStream,
					BitsPerComponent = 8,
					ColorSpace = new DeviceColorSpace("/DeviceGray"),
					Width = width,
					Height = height
				};
			}
			// Options cannot be null here, because nextGen is true only when options exists.
			if (nextGen && !skipConversion)
			{
				result = ImageDecoder.ConvertToNativeLayout(result, toBgra, options.DecodeForNextGenNativeEngine, alignStride);
			}
			return result;
		}

		/// <summary>
		/// Expands /Filter and /DecodeParms into parallel arrays and runs the chain over a copy of
		/// the raw stream bytes. Returns null when the dictionary carries no stream data.
		/// </summary>
		private static DecodedStreamResult DecodeImageData(PDFCosObject imageObject, ref ColorSpace colorSpace, int stride, bool decodeAlpha, ref int width, ref int height)
		{
			PDFArray filters = new PDFArray();
			PDFArray decodeParams = new PDFArray();
			FilterChainDecoder.ExpandFilterChain(imageObject, filters, decodeParams);
			DecodedStreamResult result = null;
			if (imageObject.InternalStream != null)
			{
				result = FilterChainDecoder.DecodeStream(imageObject.InternalStream.ToArray(), ref colorSpace, filters, decodeParams, decodeAlpha, stride, ref width, ref height);
			}
			return result;
		}

		/// <summary>
		/// Uses a fixed 64 slots, enough for 32 component pairs; slots past the filled ones stay
		/// zero, including when /Decode is shorter than componentCount * 2. Without /Decode, each
		/// pair defaults to [0 1], or to [0 2^bpc-1] for Indexed, such as [0 15] at 4 bits.
		/// </summary>
		private static double[] GetDecodeArray(PDFCosObject imageObject, ColorSpace colorSpace, int componentCount, int bitsPerComponent)
		{
			double[] decode = new double[64];
			PDFArray decodeArray = imageObject["/Decode"] as PDFArray;
			if (decodeArray != null)
			{
				double[] values = decodeArray.ToDoubleArray();
				int count = Math.Min(componentCount * 2, values.Length);
				for (int i = 0; i < count; i++)
				{
					decode[i] = values[i];
				}
			}
			else
			{
				double maxValue = (colorSpace != null && colorSpace.Type == "/Indexed") ? ((1 << bitsPerComponent) - 1) : 1.0;
				for (int j = 0; j < componentCount * 2; j++)
				{
					decode[j] = (((j & 1) == 1) ? maxValue : 0.0);
				}
			}
			return decode;
		}

		/// <summary>
		/// Returns 2 * componentCount integers, zero-filled past what the array gives: RGB with [0
		/// 10 0 10] yields {0, 10, 0, 10, 0, 0}.
		/// </summary>
		private static int[] GetChromaKeyMask(PDFCosObject imageObject, int componentCount)
		{
			int[] mask = null;
			PDFArray maskArray = imageObject["/Mask"] as PDFArray;
			if (maskArray != null)
			{
				int[] values = maskArray.ToIntArray();
				int count = Math.Min(values.Length, componentCount * 2);
				mask = new int[componentCount * 2];
				for (int i = 0; i < count; i++)
				{
					mask[i] = values[i];
				}
			}
			return mask;
		}

		/// <summary>
		/// Works with bounds in 8.8 fixed point. Decode values are truncated to integers before
		/// scaling, and the default [0 max] leaves the data untouched. For 1-bit indices any other
		/// range inverts whole bytes. Otherwise, for 8 bits with [255 0]: low is 65280, step is
		/// -65280 / 255 = -256, and index 10 becomes (65280 - 2560) &gt;&gt; 8 = 245.
		/// </summary>
		private static void ApplyIndexedDecode(DecodedStreamResult stream, double[] decode, int maxValue)
		{
			int low = (int)decode[0] * 256;
			int high = (int)decode[1] * 256;
			int start = low;
			int step = (high - low) / maxValue;
			if (low != 0 || high != maxValue * 256)
			{
				if (maxValue == 1)
				{
					for (int i = 0; i < stream.Strips.Length; i++)
					{
						for (int j = 0; j < stream.Strips[i].Length; j++)
						{
							stream.Strips[i][j] = (byte)~stream.Strips[i][j];
						}
					}
					return;
				}
				for (int k = 0; k < stream.Strips.Length; k++)
				{
					for (int l = 0; l < stream.Strips[k].Length; l++)
					{
						stream.Strips[k][l] = (byte)(start + ((stream.Strips[k][l] << 8) * step >> 8) >> 8);
					}
				}
			}
		}

		/// <summary>
		/// Turns each component's pair into 0 to 255 integers and does nothing when every pair is
		/// [0 1]. Bytes from the current position are rewritten in place, cycling through the
		/// components, so each byte is treated as one sample; the position is restored afterwards.
		/// </summary>
		private static void ApplyDecode(DecodedStreamResult stream, double[] decode, int componentCount)
		{
			int[] minimums = new int[32];
			int[] ranges = new int[32];
			bool needsDecode = false;
			for (int i = 0; i < componentCount; i++)
			{
				int min = (int)(decode[i * 2] * 255.0);
				int max = (int)(decode[i * 2 + 1] * 255.0);
				minimums[i] = min;
				ranges[i] = max - min;
				needsDecode = (needsDecode || (min != 0 || max != 255));
			}
			if (needsDecode)
			{
				int value = 0;
				long position = stream.Position;
				while (stream.Peek() != -1)
				{
					for (int j = 0; j < componentCount; j++)
					{
						value = stream.Peek();
						// Scales by range / 255 with rounding. For Decode [0 0.5] the range is
						// 127, so byte 255 gives 32513, then 32640, then 127. For [1 0] the range
						// is -255, and the arithmetic shifts turn 0 into 255 and 255 into 0.
						int scaled = value * ranges[j] + 128;
						scaled += scaled >> 8;
						scaled >>= 8;
						value = minimums[j] + scaled;
						if (value > 255)
						{
							value = 255;
						}
						stream.WriteByte((byte)value);
					}
				}
				stream.Position = position;
			}
		}

		/// <summary>
		/// Dispatches on the colour space family after unwrapping ICCBased. The output is packed
		/// RGB or BGR (optionally with padded rows), or 4-byte RGBA or BGRA when hasAlpha needs a
		/// real alpha channel, or palette indices with Palette set. Returns null for any depth or
		/// family without a case below.
		/// </summary>
		private static PDFVisualImage ConvertToNativeLayout(PDFVisualImage image, bool toBgra, bool nativeEngine, bool alignStride)
		{
			int[] chromaKeyMask = image.ChromaKeyMask;
			bool hasAlpha = image.Mask != null || chromaKeyMask != null;
			byte[] palette = null;
			ColorSpace colorSpace = image.ColorSpace;
			// An image mask has no colour space and is handled as gray, which gives the 1-bit
			// black and white palette.
			if (colorSpace == null)
			{
				colorSpace = new DeviceColorSpace("/DeviceGray");
			}
			string type = colorSpace.Type;
			// Loops because an ICCBased alternate can itself be ICCBased.
			while (type == "/ICCBased")
			{
				colorSpace = (colorSpace as IccBasedColorSpace).AlternateColorSpace;
				type = colorSpace.Type;
			}
			switch (type)
			{
			case "/CalRGB":
			case "/DeviceRGB":
				{
					switch (image.BitsPerComponent)
					{
					case 8:
						// 8-bit RGB with a mask or key must become 4 bytes per pixel. Data that is
						// already RGBA, as kept on the JPEG 2000 path, only needs the channel
						// swap.
						if (hasAlpha)
						{
							if (image.Width * image.Height * 4 != image.ImageStream.Length)
							{
								// False because these decoded rows carry no padding.
								image = ImageDecoder.ExpandRgbToRgba(image, toBgra, false);
							}
							else if (toBgra)
							{
								ImageDecoder.SwapRedBlue(image);
							}
						}
						else if (alignStride)
						{
							image = ImageDecoder.AlignRgbStride(image, toBgra);
						}
						else if (toBgra)
						{
							ImageDecoder.SwapRedBlue(image);
						}
						break;
					case 4:
						image = ImageDecoder.ExpandRgb4ToRgb8(image, toBgra, alignStride);
						break;
					case 16:
						// With alpha, the swap is left to ExpandRgbToRgba. alignStride is passed
						// on because ReduceRgb16ToRgb8 has just padded the rows it wrote.
						image = ImageDecoder.ReduceRgb16ToRgb8(image, toBgra && !hasAlpha, alignStride);
						if (hasAlpha)
						{
							image = ImageDecoder.ExpandRgbToRgba(image, toBgra, alignStride);
						}
						break;
					default:
						image = null;
						break;
					}
					// Per PDF, the six-entry key holds a min/max pair per RGB component. Swapping
					// the red and blue pairs keeps ApplyChromaKey comparing each pair with the
					// right byte after the BGRA swap.
					if (chromaKeyMask != null && chromaKeyMask.Length == 6 && toBgra)
					{
						int swap = chromaKeyMask[0];
						chromaKeyMask[0] = chromaKeyMask[4];
						chromaKeyMask[4] = swap;
						swap = chromaKeyMask[1];
						chromaKeyMask[1] = chromaKeyMask[5];
						chromaKeyMask[5] = swap;
					}
					break;
				}
			case "/Indexed":
				{
					// The default [256, 256] range contains no index from 0 to 255, so every
					// palette entry gets alpha 255.
					bool hadChromaKey = chromaKeyMask != null;
					if (chromaKeyMask == null)
					{
						chromaKeyMask = new int[]
						{
							256,
							256
						};
					}
					int index = 0;
					IndexedColorSpace indexed = colorSpace as IndexedColorSpace;
					byte[] rgbColorTable = indexed.RgbColorTable;
					int tableOffset = 0;
					// The palette holds at most 256 entries and never a negative count:
					// MaxColorIndex 15 gives 16 entries, 64 bytes, and the rest of the 1024-byte
					// palette stays zero.
					int paletteLength = Math.Max(0, Math.Min(indexed.MaxColorIndex + 1, 256));
					palette = new byte[1024];
					paletteLength *= 4;
					for (int i = 0; i < paletteLength; i += 4)
					{
						// A missing or short colour table stops the fill, and the remaining
						// entries stay zero, which is transparent black.
						if (rgbColorTable == null || tableOffset + 3 > rgbColorTable.Length)
						{
							break;
						}
						Buffer.BlockCopy(rgbColorTable, tableOffset, palette, i, 3);
						// Indices inside the key range get alpha 0; a key of [3 5] makes entries
						// 3, 4 and 5 transparent.
						palette[i + 3] = ((index < chromaKeyMask[0] || index > chromaKeyMask[1]) ? byte.MaxValue : ((byte)0));
						tableOffset += 3;
						index++;
					}
					// Only a mask image expands the pixels to 4 bytes here. MapIndexed8ToBgra
					// swaps red and blue itself, so the palette is swapped only for the packed
					// depths. Other depths leave the image as it is, and hasAlpha stays true so
					// the mask step below runs.
					if (hasAlpha && !hadChromaKey)
					{
						if (toBgra && image.BitsPerComponent != 8)
						{
							ImageDecoder.SwapPaletteRedBlue(palette);
						}
						switch (image.BitsPerComponent)
						{
						case 8:
							image = ImageDecoder.MapIndexed8ToBgra(image, palette);
							break;
						case 1:
							image = ImageDecoder.ExpandIndexed1ToRgba(image, palette);
							break;
						case 2:
							image = ImageDecoder.ExpandIndexed2ToRgba(image, palette);
							break;
						case 4:
							image = ImageDecoder.ExpandIndexed4ToRgba(image, palette);
							break;
						}
						break;
					}
					// A colour key now lives in the palette alpha. The key is dropped and hasAlpha
					// cleared, so the final mask step is skipped for this image even if a mask
					// image is attached.
					image.ChromaKeyMask = null;
					hasAlpha = false;
					image.Palette = palette;
					if (alignStride)
					{
						image = ImageDecoder.AlignPaletteStride(image);
					}
					break;
				}
			case "/DeviceN":
				{
					DeviceNColorSpace deviceN = colorSpace as DeviceNColorSpace;
					double[] components = new double[deviceN.ColorComponentCount];
					palette = new byte[1024];
					// A single ink becomes a palette sampled at 256 levels, so the decoded bytes
					// serve as indices unchanged.
					if (deviceN.ColorComponentCount == 1)
					{
						for (int level = 0; level < 256; level++)
						{
							components[0] = level / 255.0;
							deviceN.GetColorFromComponents(components).WriteBytes(palette, level * 4);
							palette[level * 4 + 3] = byte.MaxValue;
						}
						if (hasAlpha)
						{
							image = ImageDecoder.MapIndexed8ToBgra(image, palette);
							break;
						}
						image.Palette = palette;
						if (alignStride)
						{
							image = ImageDecoder.AlignPaletteStride(image);
						}
						break;
					}
					// Several inks are read from the first strip, one byte per ink per pixel, and
					// written as 3 or 4 bytes per pixel; rows are padded only in the 3-byte form.
					int width = image.Width;
					int height = image.Height;
					byte[] source = (image.ImageStream as DecodedStreamResult).Strips[0];
					int pixelSize = hasAlpha ? 4 : 3;
					int stride = width * pixelSize;
					if (!hasAlpha && alignStride)
					{
						stride = (stride + 3) / 4 * 4;
					}
					byte[] target = new byte[height * stride];
					int inkCount = deviceN.ColorComponentCount;
					for (int y = 0; y < height; y++)
					{
						for (int x = 0; x < width; x++)
						{
							int sourceOffset = (y * width + x) * inkCount;
							for (int k = 0; k < inkCount; k++)
							{
								components[k] = source[sourceOffset + k] / 255.0;
							}
							// The alpha slot is set before the colour is written. In the 3-byte
							// layout that slot is the third colour byte, so the colour write lands
							// on it afterwards.
							target[y * stride + x * pixelSize + pixelSize - 1] = byte.MaxValue;
							deviceN.GetColorFromComponents(components).WriteBytes(target, y * stride + x * pixelSize);
						}
					}
					if (toBgra)
					{
						for (int y = 0; y < height; y++)
						{
							for (int x = 0; x < width; x++)
							{
								int offset = y * stride + x * pixelSize;
								byte swap = target[offset];
								target[offset] = target[offset + 2];
								target[offset + 2] = swap;
							}
						}
					}
					(image.ImageStream as DecodedStreamResult).Strips[0] = target;
					image.ImageStream.SetLength(target.Length);
					break;
				}
			case "/Separation":
				{
					SeparationColorSpace separation = colorSpace as SeparationColorSpace;
					double[] tint = new double[1];
					// At 8 bits the palette samples 256 tints; at 1 bit it has two entries, for
					// tint 0 and tint 1. Any other depth leaves the palette null.
					switch (image.BitsPerComponent)
					{
					case 8:
						palette = new byte[1024];
						for (int level = 0; level < 256; level++)
						{
							tint[0] = level / 255.0;
							separation.GetColorFromComponents(tint).WriteBytes(palette, level * 4);
							palette[level * 4 + 3] = byte.MaxValue;
						}
						break;
					case 1:
						palette = new byte[8];
						tint[0] = 0.0;
						separation.GetColorFromComponents(tint).WriteTo(palette);
						palette[3] = byte.MaxValue;
						tint[0] = 1.0;
						separation.GetColorFromComponents(tint).WriteBytes(palette, 4);
						palette[7] = byte.MaxValue;
						break;
					}
					if (hasAlpha)
					{
						image = ImageDecoder.MapIndexed8ToBgra(image, palette);
						break;
					}
					image.Palette = palette;
					if (alignStride)
					{
						image = ImageDecoder.AlignPaletteStride(image);
					}
					break;
				}
			case "/DeviceCMYK":
				{
					// Only 8-bit CMYK is converted; other depths yield null.
					if (image.BitsPerComponent == 8)
					{
						image = ImageDecoder.ConvertCmykToRgb(image, hasAlpha, toBgra, alignStride);
					}
					else
					{
						image = null;
					}
					break;
				}
			case "/CalGray":
			case "/DeviceGray":
				{
					switch (image.BitsPerComponent)
					{
					case 8:
					case 16:
						// 16-bit gray is first cut to its high bytes, so one identity palette,
						// each level mapped to the same gray with full alpha, serves both depths.
						if (image.BitsPerComponent == 16)
						{
							image = ImageDecoder.ReduceGray16ToGray8(image, alignStride);
						}
						palette = new byte[1024];
						for (int level = 0; level < 256; level++)
						{
							int offset = 4 * level;
							palette[offset] = palette[offset + 1] = palette[offset + 2] = (byte)level;
							palette[offset + 3] = byte.MaxValue;
						}
						if (hasAlpha)
						{
							image = ImageDecoder.MapIndexed8ToBgra(image, palette);
							// The gray key pair is widened to six entries: entries 0 to 2 take the
							// low bound and 3 to 5 the high bound. ApplyChromaKey reads these as
							// pairs for the first three bytes of each pixel.
							if (chromaKeyMask != null)
							{
								chromaKeyMask = new int[]
								{
									chromaKeyMask[0],
									chromaKeyMask[0],
									chromaKeyMask[0],
									chromaKeyMask[1],
									chromaKeyMask[1],
									chromaKeyMask[1]
								};
							}
							break;
						}
						image.Palette = palette;
						if (alignStride)
						{
							image = ImageDecoder.AlignPaletteStride(image);
						}
						break;
					case 1:
						// Index 0 is opaque black and index 1 opaque white.
						palette = new byte[]
						{
							0,
							0,
							0,
							byte.MaxValue,
							byte.MaxValue,
							byte.MaxValue,
							byte.MaxValue,
							byte.MaxValue
						};
						// The key goes into the palette: entries named by either bound, when it is
						// 0 or 1, get alpha 0. With two entries this covers the whole range, so [0
						// 0] makes black transparent. The key is then dropped so it is not applied
						// again.
						if (chromaKeyMask != null)
						{
							if (chromaKeyMask[0] >= 0 && chromaKeyMask[0] <= 1)
							{
								palette[4 * chromaKeyMask[0] + 3] = 0;
							}
							if (chromaKeyMask[1] >= 0 && chromaKeyMask[1] <= 1)
							{
								palette[4 * chromaKeyMask[1] + 3] = 0;
							}
							chromaKeyMask = null;
						}
						if (hasAlpha)
						{
							image = ImageDecoder.ExpandIndexed1ToRgba(image, palette);
						}
						else
						{
							image.Palette = palette;
							if (alignStride)
							{
								image = ImageDecoder.AlignPaletteStride(image);
							}
						}
						break;
					case 2:
						// The gray ramp steps by 255 / 3 = 85.
						palette = new byte[]
						{
							0,
							0,
							0,
							byte.MaxValue,
							85,
							85,
							85,
							byte.MaxValue,
							170,
							170,
							170,
							byte.MaxValue,
							byte.MaxValue,
							byte.MaxValue,
							byte.MaxValue,
							byte.MaxValue
						};
						if (hasAlpha)
						{
							image = ImageDecoder.ExpandIndexed2ToRgba(image, palette);
							break;
						}
						image.Palette = palette;
						if (alignStride)
						{
							image = ImageDecoder.AlignPaletteStride(image);
						}
						break;
					case 4:
						// The gray ramp steps by 255 / 15 = 17.
						palette = new byte[]
						{
							0,
							0,
							0,
							byte.MaxValue,
							17,
							17,
							17,
							byte.MaxValue,
							34,
							34,
							34,
							byte.MaxValue,
							51,
							51,
							51,
							byte.MaxValue,
							68,
							68,
							68,
							byte.MaxValue,
							85,
							85,
							85,
							byte.MaxValue,
							102,
							102,
							102,
							byte.MaxValue,
							119,
							119,
							119,
							byte.MaxValue,
							136,
							136,
							136,
							byte.MaxValue,
							153,
							153,
							153,
							byte.MaxValue,
							170,
							170,
							170,
							byte.MaxValue,
							187,
							187,
							187,
							byte.MaxValue,
							204,
							204,
							204,
							byte.MaxValue,
							221,
							221,
							221,
							byte.MaxValue,
							238,
							238,
							238,
							byte.MaxValue,
							byte.MaxValue,
							byte.MaxValue,
							byte.MaxValue,
							byte.MaxValue
						};
						if (hasAlpha)
						{
							image = ImageDecoder.ExpandIndexed4ToRgba(image, palette);
							break;
						}
						image.Palette = palette;
						if (alignStride)
						{
							image = ImageDecoder.AlignPaletteStride(image);
						}
						break;
					default:
						image = null;
						break;
					}
					break;
				}
			default:
				image = null;
				break;
			}
			// A mask image is merged by its depth: 1 bit as a stencil, 8 bits as a soft mask, 16
			// bits as a soft mask after reduction; any other depth leaves it attached as it was.
			// Without a mask image, a colour key makes matching pixels transparent.
			if (hasAlpha && image != null)
			{
				if (image.Mask != null)
				{
					switch (image.Mask.BitsPerComponent)
					{
					case 1:
						image = ImageDecoder.ApplyStencilMask(image, true);
						break;
					case 8:
						image = ImageDecoder.ApplySoftMask(image);
						break;
					case 16:
						image = ImageDecoder.ApplySoftMask16(image);
						break;
					}
				}
				else if (chromaKeyMask != null)
				{
					image = ImageDecoder.ApplyChromaKey(image, chromaKeyMask);
				}
			}
			else if (image != null && alignStride && image.Palette == null && image.Width < 4)
			{
				// Padded 24-bit rows of 1 to 3 pixels are as long as 32-bit ones, which the renderers
				// and ContentStreamProcessor.ToBitmap take them for, so they are widened to 32 bits.
				byte[] pixels = (image.ImageStream as DecodedStreamResult).Strips[0];
				if (pixels.Length == image.Width * image.Height * 4)
				{
					// Walks backwards so no source bytes are overwritten before they are read.
					// With width 3, pixel 2 of row 1 sits at 20 in 32-bit form, and 20 - (5 % 3) =
					// 18 = 12 + 3 * 2 is where the padded 24-bit row put it.
					for (int i = pixels.Length - 4; i >= 0; i -= 4)
					{
						Buffer.BlockCopy(pixels, i - i / 4 % image.Width, pixels, i, 3);
						pixels[i + 3] = byte.MaxValue;
					}
				}
			}
			return image;
		}

		/// <summary>
		/// alignStride tells whether the source rows are padded to 4 bytes; if so, the padding is
		/// skipped after each row. The source is cut to both the stream length and the full padded
		/// size. For width 2 the stride is 8 and the padding 2.
		/// </summary>
		private static PDFVisualImage ExpandRgbToRgba(PDFVisualImage image, bool toBgra, bool alignStride)
		{
			DecodedStreamResult stream = image.ImageStream as DecodedStreamResult;
			byte[] source = stream.Strips[0];
			byte[] target = new byte[image.Width * image.Height * 4];
			int targetOffset = 0;
			int sourceLength = source.Length;
			if (sourceLength > stream.Length)
			{
				sourceLength = (int)stream.Length;
			}
			int stride = image.Width * 3;
			if (alignStride)
			{
				stride = (stride + 3) / 4 * 4;
			}
			int padding = stride - image.Width * 3;
			int fullLength = stride * image.Height;
			if (sourceLength > fullLength)
			{
				sourceLength = fullLength;
			}
			int column = 0;
			for (int i = 0; i < sourceLength; i += 3)
			{
				// After the last pixel of a row, i also jumps over the padding, on top of the
				// loop's step of 3.
				Buffer.BlockCopy(source, i, target, targetOffset, 3);
				target[targetOffset + 3] = byte.MaxValue;
				targetOffset += 4;
				column++;
				if (column == image.Width)
				{
					column = 0;
					i += padding;
				}
			}
			stream.Strips[0] = target;
			image.ImageStream.SetLength(target.Length);
			if (toBgra)
			{
				for (int j = 0; j < target.Length; j += 4)
				{
					byte swap = target[j];
					target[j] = target[j + 2];
					target[j + 2] = swap;
				}
			}
			return image;
		}

		/// <summary>
		/// Keeps the first, high-order byte of each 16-bit sample, as PDF stores samples
		/// big-endian. Target rows are padded when aligned, and the swap touches only pixel bytes,
		/// never padding.
		/// </summary>
		private static PDFVisualImage ReduceRgb16ToRgb8(PDFVisualImage image, bool toBgra, bool alignStride)
		{
			DecodedStreamResult stream = image.ImageStream as DecodedStreamResult;
			byte[] source = stream.Strips[0];
			int sourceStride = image.Width * 6;
			int targetStride = image.Width * 3;
			if (alignStride)
			{
				targetStride = (targetStride + 3) / 4 * 4;
			}
			byte[] target = new byte[targetStride * image.Height];
			for (int y = 0; y < image.Height; y++)
			{
				for (int x = 0; x < image.Width; x++)
				{
					int sourceOffset = y * sourceStride + 6 * x;
					int targetOffset = y * targetStride + 3 * x;
					target[targetOffset] = source[sourceOffset];
					target[targetOffset + 1] = source[sourceOffset + 2];
					target[targetOffset + 2] = source[sourceOffset + 4];
				}
			}
			stream.Strips[0] = target;
			image.ImageStream.SetLength(target.Length);
			image.BitsPerComponent = 8;
			if (toBgra)
			{
				for (int y = 0; y < image.Height; y++)
				{
					for (int x = 0; x < image.Width; x++)
					{
						int offset = y * targetStride + 3 * x;
						byte swap = target[offset];
						target[offset] = target[offset + 2];
						target[offset + 2] = swap;
					}
				}
			}
			return image;
		}

		/// <summary>
		/// Source rows hold three 4-bit samples per pixel, rounded up to whole bytes. Pixel 0 uses
		/// both nibbles of byte 0 and the high nibble of byte 1; pixel 1 uses the low nibble of
		/// byte 1 and both nibbles of byte 2, so two pixels fill three bytes. Multiplying by 17
		/// maps 15 to 255.
		/// </summary>
		private static PDFVisualImage ExpandRgb4ToRgb8(PDFVisualImage image, bool toBgra, bool alignStride)
		{
			DecodedStreamResult stream = image.ImageStream as DecodedStreamResult;
			byte[] source = stream.Strips[0];
			int sourceStride = (image.Width * 3 + 1) / 2;
			int targetStride = image.Width * 3;
			if (alignStride)
			{
				targetStride = (targetStride + 3) / 4 * 4;
			}
			byte[] target = new byte[targetStride * image.Height];
			for (int y = 0; y < image.Height; y++)
			{
				int sourceOffset = 0;
				bool oddNibble = false;
				for (int x = 0; x < image.Width; x++)
				{
					byte red;
					byte green;
					byte blue;
					if (oddNibble)
					{
						red = (byte)((source[y * sourceStride + sourceOffset] & 15) * 17);
						green = (byte)((source[y * sourceStride + sourceOffset + 1] >> 4 & 15) * 17);
						blue = (byte)((source[y * sourceStride + sourceOffset + 1] & 15) * 17);
						sourceOffset++;
					}
					else
					{
						red = (byte)((source[y * sourceStride + sourceOffset] >> 4 & 15) * 17);
						green = (byte)((source[y * sourceStride + sourceOffset] & 15) * 17);
						blue = (byte)((source[y * sourceStride + sourceOffset + 1] >> 4 & 15) * 17);
					}
					sourceOffset++;
					oddNibble = !oddNibble;
					int targetOffset = y * targetStride + 3 * x;
					target[targetOffset] = red;
					target[targetOffset + 1] = green;
					target[targetOffset + 2] = blue;
				}
			}
			stream.Strips[0] = target;
			image.ImageStream.SetLength(target.Length);
			if (toBgra)
			{
				for (int y = 0; y < image.Height; y++)
				{
					for (int x = 0; x < image.Width; x++)
					{
						int offset = y * targetStride + 3 * x;
						byte swap = target[offset];
						target[offset] = target[offset + 2];
						target[offset + 2] = swap;
					}
				}
			}
			return image;
		}

		/// <summary>
		/// Copies rows into strides rounded up to 4 bytes (width 5: 15 to 16) and sets the first
		/// padding byte to 255. The swap walks each row's pixel bytes by the aligned stride, which
		/// equals the plain one when no copy was made.
		/// </summary>
		private static PDFVisualImage AlignRgbStride(PDFVisualImage image, bool toBgra)
		{
			DecodedStreamResult stream = image.ImageStream as DecodedStreamResult;
			int alignedStride = (image.Width * 3 + 3) / 4 * 4;
			int stride = image.Width * 3;
			if (alignedStride != stride)
			{
				byte[] source = stream.Strips[0];
				byte[] target = new byte[alignedStride * image.Height];
				for (int y = 0; y < image.Height; y++)
				{
					Buffer.BlockCopy(source, y * stride, target, y * alignedStride, stride);
					target[y * alignedStride + stride] = byte.MaxValue;
				}
				stream.Strips[0] = target;
				image.ImageStream.SetLength(target.Length);
			}
			if (toBgra)
			{
				byte[] data = stream.Strips[0];
				for (int y = 0; y < image.Height; y++)
				{
					for (int x = 0; x < stride; x += 3)
					{
						int offset = y * alignedStride + x;
						byte swap = data[offset];
						data[offset] = data[offset + 2];
						data[offset + 2] = swap;
					}
				}
			}
			return image;
		}

		/// <summary>
		/// Pixels count as 4 bytes when the stream holds exactly four per pixel, otherwise 3. Rows
		/// are taken as unpadded, and the swap stops at the smaller of the array size and stride *
		/// height.
		/// </summary>
		private static void SwapRedBlue(PDFVisualImage image)
		{
			int pixelSize = 3;
			int stride = image.Width * 3;
			if (image.Width * image.Height * 4 == image.ImageStream.Length)
			{
				pixelSize = 4;
				stride = image.Width * 4;
			}
			byte[] data = (image.ImageStream as DecodedStreamResult).Strips[0];
			int length = Math.Min(data.Length, stride * image.Height);
			for (int i = 0; i + 2 < length; i += pixelSize)
			{
				byte swap = data[i];
				data[i] = data[i + 2];
				data[i + 2] = swap;
			}
		}

		/// <summary>
		/// Keeps the high-order byte of each 16-bit gray sample; target rows are padded to 4 bytes
		/// when aligned.
		/// </summary>
		private static PDFVisualImage ReduceGray16ToGray8(PDFVisualImage image, bool alignStride)
		{
			DecodedStreamResult stream = image.ImageStream as DecodedStreamResult;
			byte[] source = stream.Strips[0];
			int sourceStride = image.Width * 2;
			int targetStride = image.Width;
			if (alignStride)
			{
				targetStride = (targetStride + 3) / 4 * 4;
			}
			byte[] target = new byte[targetStride * image.Height];
			for (int y = 0; y < image.Height; y++)
			{
				for (int x = 0; x < image.Width; x++)
				{
					int sourceOffset = y * sourceStride + 2 * x;
					int targetOffset = y * targetStride + x;
					target[targetOffset] = source[sourceOffset];
				}
			}
			stream.Strips[0] = target;
			image.ImageStream.SetLength(target.Length);
			image.BitsPerComponent = 8;
			return image;
		}

		/// <summary>
		/// Unpacks indices most significant bit first, each row starting on a byte boundary, and
		/// copies the 4-byte palette entry for each pixel.
		/// </summary>
		private static PDFVisualImage ExpandIndexed1ToRgba(PDFVisualImage image, byte[] palette)
		{
			DecodedStreamResult stream = image.ImageStream as DecodedStreamResult;
			byte[] source = stream.Strips[0];
			byte[] target = new byte[image.Width * image.Height * 4];
			int stride = (image.Width + 7) / 8;
			int index = 0;
			for (int y = 0; y < image.Height; y++)
			{
				for (int x = 0; x < image.Width; x++)
				{
					index = (source[y * stride + x / 8] >> 7 - x % 8) & 1;
					Buffer.BlockCopy(palette, 4 * index, target, 4 * (y * image.Width + x), 4);
				}
			}
			stream.Strips[0] = target;
			image.ImageStream.SetLength(target.Length);
			return image;
		}

		/// <summary>
		/// Unpacks 2-bit indices from the top of each byte: pixel 5 reads byte 1 shifted right by 6
		/// - 2 = 4.
		/// </summary>
		private static PDFVisualImage ExpandIndexed2ToRgba(PDFVisualImage image, byte[] palette)
		{
			DecodedStreamResult stream = image.ImageStream as DecodedStreamResult;
			byte[] source = stream.Strips[0];
			byte[] target = new byte[image.Width * image.Height * 4];
			int stride = (image.Width + 3) / 4;
			int index = 0;
			for (int y = 0; y < image.Height; y++)
			{
				for (int x = 0; x < image.Width; x++)
				{
					index = (source[y * stride + x / 4] >> 6 - 2 * (x % 4)) & 3;
					Buffer.BlockCopy(palette, 4 * index, target, 4 * (y * image.Width + x), 4);
				}
			}
			stream.Strips[0] = target;
			image.ImageStream.SetLength(target.Length);
			return image;
		}

		/// <summary>
		/// Unpacks 4-bit indices: even pixels take the high nibble, odd pixels the low nibble.
		/// </summary>
		private static PDFVisualImage ExpandIndexed4ToRgba(PDFVisualImage image, byte[] palette)
		{
			DecodedStreamResult stream = image.ImageStream as DecodedStreamResult;
			byte[] source = stream.Strips[0];
			byte[] target = new byte[image.Width * image.Height * 4];
			int stride = (image.Width + 1) / 2;
			int index = 0;
			for (int y = 0; y < image.Height; y++)
			{
				for (int x = 0; x < image.Width; x++)
				{
					index = (source[y * stride + x / 2] >> 4 - 4 * (x % 2)) & 15;
					Buffer.BlockCopy(palette, 4 * index, target, 4 * (y * image.Width + x), 4);
				}
			}
			stream.Strips[0] = target;
			image.ImageStream.SetLength(target.Length);
			return image;
		}

		/// <summary>
		/// Looks up each byte in the 4-byte palette and swaps bytes 0 and 2 of every output pixel,
		/// whatever toBgra says. The count is capped at width * height, and pixels past the source
		/// stay zero.
		/// </summary>
		private static PDFVisualImage MapIndexed8ToBgra(PDFVisualImage image, byte[] palette)
		{
			DecodedStreamResult stream = image.ImageStream as DecodedStreamResult;
			byte[] source = stream.Strips[0];
			byte[] target = new byte[image.Width * image.Height * 4];
			int count = source.Length;
			if (count > image.Width * image.Height)
			{
				count = image.Width * image.Height;
			}
			for (int i = 0; i < count; i++)
			{
				int offset = 4 * i;
				Buffer.BlockCopy(palette, 4 * source[i], target, offset, 4);
				byte swap = target[offset];
				target[offset] = target[offset + 2];
				target[offset + 2] = swap;
			}
			stream.Strips[0] = target;
			image.ImageStream.SetLength(target.Length);
			return image;
		}

		/// <summary>
		/// Swaps red and blue inside each 4-byte palette entry.
		/// </summary>
		private static void SwapPaletteRedBlue(byte[] palette)
		{
			for (int i = 0; i + 2 < palette.Length; i += 4)
			{
				byte swap = palette[i];
				palette[i] = palette[i + 2];
				palette[i + 2] = swap;
			}
		}

		/// <summary>
		/// Row bytes come from the index depth; other depths give 0 and no change. Width 10 at 1
		/// bit gives 2 bytes, padded to 4. Copying stops when the source runs short, leaving later
		/// rows zero.
		/// </summary>
		private static PDFVisualImage AlignPaletteStride(PDFVisualImage image)
		{
			int stride = 0;
			switch (image.BitsPerComponent)
			{
			case 1:
				stride = (image.Width + 7) / 8;
				break;
			case 2:
				stride = (image.Width + 3) / 4;
				break;
			case 4:
				stride = (image.Width + 1) / 2;
				break;
			case 8:
				stride = image.Width;
				break;
			}
			int alignedStride = (stride + 3) / 4 * 4;
			if (stride != alignedStride)
			{
				DecodedStreamResult stream = image.ImageStream as DecodedStreamResult;
				byte[] source = stream.Strips[0];
				byte[] target = new byte[alignedStride * image.Height];
				for (int y = 0; y < image.Height; y++)
				{
					if (y * stride + stride > source.Length)
					{
						break;
					}
					Buffer.BlockCopy(source, y * stride, target, y * alignedStride, stride);
				}
				stream.Strips[0] = target;
				image.ImageStream.SetLength(target.Length);
			}
			return image;
		}

		/// <summary>
		/// Alpha is set to 255 once and never overwritten. Rows are padded only in the 3-byte form,
		/// and each CMYK quad is turned into RGB with rounding before the optional swap.
		/// </summary>
		private static PDFVisualImage ConvertCmykToRgb(PDFVisualImage image, bool hasAlpha, bool toBgra, bool alignStride)
		{
			DecodedStreamResult stream = image.ImageStream as DecodedStreamResult;
			int width = image.Width;
			int height = image.Height;
			int pixelSize = hasAlpha ? 4 : 3;
			byte[] pixel = new byte[pixelSize];
			if (hasAlpha)
			{
				pixel[3] = byte.MaxValue;
			}
			int targetStride = width * pixelSize;
			if (alignStride && !hasAlpha)
			{
				targetStride = (width * 3 + 3) / 4 * 4;
			}
			byte[] target = new byte[targetStride * height];
			stream.SetLength(target.Length);
			int sourceStride = width * 4;
			byte[] source = stream.Strips[0];
			double[] cmyk = new double[4];
			double red = 0.0;
			double green = 0.0;
			double blue = 0.0;
			for (int y = 0; y < height; y++)
			{
				int sourceRow = y * sourceStride;
				int targetRow = y * targetStride;
				int sourceOffset = 0;
				int targetOffset = 0;
				while (sourceOffset < sourceStride)
				{
					cmyk[0] = source[sourceRow + sourceOffset] / 255.0;
					cmyk[1] = source[sourceRow + sourceOffset + 1] / 255.0;
					cmyk[2] = source[sourceRow + sourceOffset + 2] / 255.0;
					cmyk[3] = source[sourceRow + sourceOffset + 3] / 255.0;
					CmykColor.ToRgbComponents(cmyk[0], cmyk[1], cmyk[2], cmyk[3], out red, out green, out blue);
					pixel[0] = (byte)(red * 255.0 + 0.5);
					pixel[1] = (byte)(green * 255.0 + 0.5);
					pixel[2] = (byte)(blue * 255.0 + 0.5);
					Buffer.BlockCopy(pixel, 0, target, targetRow + targetOffset, pixelSize);
					sourceOffset += 4;
					targetOffset += pixelSize;
				}
			}
			if (toBgra)
			{
				int rowLength = width * pixelSize;
				for (int y = 0; y < height; y++)
				{
					int targetRow = y * targetStride;
					int x = 0;
					while (x < rowLength)
					{
						int offset = targetRow + x;
						byte swap = target[offset];
						target[offset] = target[offset + 2];
						target[offset + 2] = swap;
						x += pixelSize;
					}
				}
			}
			stream.Strips[0] = target;
			image.ImageStream.SetLength(target.Length);
			return image;
		}

		/// <summary>
		/// Expects 4-byte pixels. A pixel whose first three bytes each fall within their min/max
		/// pair gets alpha 0; key values are compared directly with the 8-bit bytes.
		/// </summary>
		private static PDFVisualImage ApplyChromaKey(PDFVisualImage image, int[] chromaKey)
		{
			byte[] data = (image.ImageStream as DecodedStreamResult).Strips[0];
			for (int i = 0; i < data.Length; i += 4)
			{
				if (data[i] >= chromaKey[0] && data[i] <= chromaKey[1] && data[i + 1] >= chromaKey[2] && data[i + 1] <= chromaKey[3] && data[i + 2] >= chromaKey[4] && data[i + 2] <= chromaKey[5])
				{
					data[i + 3] = 0;
				}
			}
			return image;
		}

		/// <summary>
		/// A smaller image is scaled up to the mask size. If the image is larger in either
		/// dimension, the mask is resampled to byte coverage at the image size instead. The alpha
		/// then comes from the resampled bytes, or from the mask bits when no resampling took
		/// place.
		/// </summary>
		private static PDFVisualImage ApplyStencilMask(PDFVisualImage image, bool resizeToFit)
		{
			DecodedStreamResult stream = image.ImageStream as DecodedStreamResult;
			byte[] pixels = stream.Strips[0];
			byte[] maskData = (image.Mask.ImageStream as DecodedStreamResult).Strips[0];
			int height = image.Height;
			int width = image.Width;
			bool maskResampled = false;
			if (resizeToFit)
			{
				if (width != image.Mask.Width || height != image.Mask.Height)
				{
					if (width <= image.Mask.Width && height <= image.Mask.Height)
					{
						if (width >= image.Mask.Width && height >= image.Mask.Height)
						{
							maskData = ImageDecoder.ResizeBitMaskBilinear(maskData, image.Mask.Width, image.Mask.Height, width, height);
							maskResampled = true;
						}
						else
						{
							if (width >= 16 && height >= 16)
							{
								// Nearest sampling is used when the image is at least 16 pixels
								// each way, bilinear otherwise. Both set alpha to 255, which the
								// mask overwrites below.
								pixels = ImageDecoder.ResizeRgbaNearest(pixels, width, height, image.Mask.Width, image.Mask.Height);
							}
							else
							{
								pixels = ImageDecoder.ResizeRgbaBilinear(pixels, width, height, image.Mask.Width, image.Mask.Height);
							}
							stream.Strips[0] = pixels;
							image.ImageStream.SetLength(pixels.Length);
							width = (image.Width = image.Mask.Width);
							height = (image.Height = image.Mask.Height);
						}
					}
					else
					{
						maskData = ImageDecoder.ResizeBitMaskBilinear(maskData, image.Mask.Width, image.Mask.Height, width, height);
						maskResampled = true;
					}
				}
				if (maskResampled)
				{
					for (int y = 0; y < height; y++)
					{
						int rowStart = y * width;
						for (int x = 0; x < width; x++)
						{
							pixels[4 * (rowStart + x) + 3] = maskData[rowStart + x];
						}
					}
				}
				else
				{
					// Each mask bit, most significant first, becomes alpha 0 or 255.
					int maskStride = (width + 7) / 8;
					for (int y = 0; y < height; y++)
					{
						int rowStart = y * width;
						int maskRow = y * maskStride;
						for (int x = 0; x < width; x++)
						{
							int bits = maskData[maskRow + x / 8];
							pixels[4 * (rowStart + x) + 3] = (byte)(255 * (bits >> 7 - x % 8 & 1));
						}
					}
				}
			}
			// When the sizes now match, the alpha is written from the bits and the mask dropped.
			// After mask resampling the sizes differ, so the mask stays attached to the result.
			if (width == image.Mask.Width && height == image.Mask.Height)
			{
				int maskStride = (width + 7) / 8;
				for (int y = 0; y < height; y++)
				{
					int rowStart = y * width;
					int maskRow = y * maskStride;
					for (int x = 0; x < width; x++)
					{
						int bits = maskData[maskRow + x / 8];
						pixels[4 * (rowStart + x) + 3] = (byte)(255 * (bits >> 7 - x % 8 & 1));
					}
				}
				image.Mask = null;
			}
			return image;
		}

		/// <summary>
		/// Mismatched sizes are handled as follows: a smaller image of at least 16 by 16 gets the
		/// gray mask downscaled to its size, and a smaller image under 16 is upscaled to the mask
		/// size. A larger image gets the mask resampled. The mask bytes then become the alpha and
		/// the mask is dropped.
		/// </summary>
		private static PDFVisualImage ApplySoftMask(PDFVisualImage image)
		{
			DecodedStreamResult stream = image.ImageStream as DecodedStreamResult;
			byte[] pixels = stream.Strips[0];
			byte[] maskData = (image.Mask.ImageStream as DecodedStreamResult).Strips[0];
			int height = image.Height;
			int width = image.Width;
			if (width != image.Mask.Width || height != image.Mask.Height)
			{
				if (width <= image.Mask.Width && height <= image.Mask.Height)
				{
					if (width >= image.Mask.Width && height >= image.Mask.Height)
					{
						maskData = ImageDecoder.ResizeGrayBilinear(maskData, image.Mask.Width, image.Mask.Height, width, height);
					}
					else if (width >= 16 && height >= 16)
					{
						maskData = ImageDecoder.ResizeGrayBilinear(maskData, image.Mask.Width, image.Mask.Height, width, height);
					}
					else
					{
						pixels = ImageDecoder.ResizeRgbaBilinear(pixels, width, height, image.Mask.Width, image.Mask.Height);
						stream.Strips[0] = pixels;
						image.ImageStream.SetLength(pixels.Length);
						width = (image.Width = image.Mask.Width);
						height = (image.Height = image.Mask.Height);
					}
				}
				else
				{
					maskData = ImageDecoder.ResizeGrayBilinear(maskData, image.Mask.Width, image.Mask.Height, width, height);
				}
			}
			for (int y = 0; y < height; y++)
			{
				int rowStart = y * width;
				for (int x = 0; x < width; x++)
				{
					pixels[4 * (rowStart + x) + 3] = maskData[rowStart + x];
				}
			}
			image.Mask = null;
			return image;
		}

		/// <summary>
		/// Keeps the high-order byte of each 16-bit mask sample in a new one-byte-per-pixel strip,
		/// then merges it as an 8-bit soft mask.
		/// </summary>
		private static PDFVisualImage ApplySoftMask16(PDFVisualImage image)
		{
			DecodedStreamResult stream = image.Mask.ImageStream as DecodedStreamResult;
			byte[] source = stream.Strips[0];
			byte[] target = new byte[image.Mask.Width * image.Mask.Height];
			for (int i = 0; i < source.Length / 2; i++)
			{
				target[i] = source[2 * i];
			}
			stream.Strips[0] = target;
			stream.SetLength(target.Length);
			return ImageDecoder.ApplySoftMask(image);
		}

		/// <summary>
		/// Maps each target pixel back by the size ratio and truncates; alpha is always 255.
		/// </summary>
		private static byte[] ResizeRgbaNearest(byte[] source, int sourceWidth, int sourceHeight, int targetWidth, int targetHeight)
		{
			byte[] target = new byte[targetWidth * targetHeight * 4];
			double scaleX = (double)targetWidth / (double)sourceWidth;
			double scaleY = (double)targetHeight / (double)sourceHeight;
			for (int y = 0; y < targetHeight; y++)
			{
				for (int x = 0; x < targetWidth; x++)
				{
					int sourceX = (int)((double)x / scaleX);
					int sourceY = (int)((double)y / scaleY);
					target[4 * (y * targetWidth + x)] = source[4 * (sourceY * sourceWidth + sourceX)];
					target[4 * (y * targetWidth + x) + 1] = source[4 * (sourceY * sourceWidth + sourceX) + 1];
					target[4 * (y * targetWidth + x) + 2] = source[4 * (sourceY * sourceWidth + sourceX) + 2];
					target[4 * (y * targetWidth + x) + 3] = byte.MaxValue;
				}
			}
			return target;
		}

		/// <summary>
		/// Blends the four surrounding pixels, with the right and bottom neighbours clamped at the
		/// last column and row. Scaling width 2 to 4, x = 1 maps to 0.5 and averages columns 0 and
		/// 1, while x = 3 maps to 1.5 and only sees column 1.
		/// </summary>
		private static byte[] ResizeRgbaBilinear(byte[] source, int sourceWidth, int sourceHeight, int targetWidth, int targetHeight)
		{
			byte[] target = new byte[targetWidth * targetHeight * 4];
			double scaleX = (double)targetWidth / (double)sourceWidth;
			double scaleY = (double)targetHeight / (double)sourceHeight;
			for (int y = 0; y < targetHeight; y++)
			{
				for (int x = 0; x < targetWidth; x++)
				{
					double sourceX = (double)x / scaleX;
					double sourceY = (double)y / scaleY;
					int left = (int)Math.Floor((double)x / scaleX);
					int top = (int)Math.Floor((double)y / scaleY);
					int right = (left < sourceWidth - 1) ? (left + 1) : left;
					int bottom = (top < sourceHeight - 1) ? (top + 1) : top;
					double fractionX = sourceX - (double)left;
					double fractionY = sourceY - (double)top;
					byte topLeft = source[4 * (top * sourceWidth + left)];
					byte topRight = source[4 * (top * sourceWidth + right)];
					byte bottomRight = source[4 * (bottom * sourceWidth + right)];
					byte bottomLeft = source[4 * (bottom * sourceWidth + left)];
					byte red = (byte)Math.Round((double)topLeft * (1.0 - fractionX) * (1.0 - fractionY) + (double)topRight * fractionX * (1.0 - fractionY) + (double)bottomLeft * (1.0 - fractionX) * fractionY + (double)bottomRight * fractionX * fractionY);
					topLeft = source[4 * (top * sourceWidth + left) + 1];
					topRight = source[4 * (top * sourceWidth + right) + 1];
					bottomRight = source[4 * (bottom * sourceWidth + right) + 1];
					bottomLeft = source[4 * (bottom * sourceWidth + left) + 1];
					byte green = (byte)Math.Round((double)topLeft * (1.0 - fractionX) * (1.0 - fractionY) + (double)topRight * fractionX * (1.0 - fractionY) + (double)bottomLeft * (1.0 - fractionX) * fractionY + (double)bottomRight * fractionX * fractionY);
					topLeft = source[4 * (top * sourceWidth + left) + 2];
					topRight = source[4 * (top * sourceWidth + right) + 2];
					bottomRight = source[4 * (bottom * sourceWidth + right) + 2];
					bottomLeft = source[4 * (bottom * sourceWidth + left) + 2];
					byte blue = (byte)Math.Round((double)topLeft * (1.0 - fractionX) * (1.0 - fractionY) + (double)topRight * fractionX * (1.0 - fractionY) + (double)bottomLeft * (1.0 - fractionX) * fractionY + (double)bottomRight * fractionX * fractionY);
					target[4 * (y * targetWidth + x)] = red;
					target[4 * (y * targetWidth + x) + 1] = green;
					target[4 * (y * targetWidth + x) + 2] = blue;
					target[4 * (y * targetWidth + x) + 3] = byte.MaxValue;
				}
			}
			return target;
		}

		private static byte[] ResizeGrayBilinear(byte[] source, int sourceWidth, int sourceHeight, int targetWidth, int targetHeight)
		{
			byte[] target = new byte[targetWidth * targetHeight];
			double scaleX = (double)targetWidth / (double)sourceWidth;
			double scaleY = (double)targetHeight / (double)sourceHeight;
			for (int y = 0; y < targetHeight; y++)
			{
				for (int x = 0; x < targetWidth; x++)
				{
					double sourceX = (double)x / scaleX;
					double sourceY = (double)y / scaleY;
					int left = (int)Math.Floor((double)x / scaleX);
					int top = (int)Math.Floor((double)y / scaleY);
					int right = (left < sourceWidth - 1) ? (left + 1) : left;
					int bottom = (top < sourceHeight - 1) ? (top + 1) : top;
					double fractionX = sourceX - (double)left;
					double fractionY = sourceY - (double)top;
					byte topLeft = source[top * sourceWidth + left];
					byte topRight = source[top * sourceWidth + right];
					byte bottomRight = source[bottom * sourceWidth + right];
					byte bottomLeft = source[bottom * sourceWidth + left];
					byte value = (byte)Math.Round((double)topLeft * (1.0 - fractionX) * (1.0 - fractionY) + (double)topRight * fractionX * (1.0 - fractionY) + (double)bottomLeft * (1.0 - fractionX) * fractionY + (double)bottomRight * fractionX * fractionY);
					target[y * targetWidth + x] = value;
				}
			}
			return target;
		}

		/// <summary>
		/// Reads the four neighbouring bits (rows of (width + 7) / 8 bytes, most significant bit
		/// first) as 0 or 255 and blends them. Midway between a set and a clear bit gives 127.5,
		/// which Math.Round turns into 128.
		/// </summary>
		private static byte[] ResizeBitMaskBilinear(byte[] source, int sourceWidth, int sourceHeight, int targetWidth, int targetHeight)
		{
			byte[] target = new byte[targetWidth * targetHeight];
			double scaleX = (double)targetWidth / (double)sourceWidth;
			double scaleY = (double)targetHeight / (double)sourceHeight;
			int sourceStride = (sourceWidth + 7) / 8;
			for (int y = 0; y < targetHeight; y++)
			{
				for (int x = 0; x < targetWidth; x++)
				{
					double sourceX = (double)x / scaleX;
					double sourceY = (double)y / scaleY;
					int left = (int)Math.Floor((double)x / scaleX);
					int top = (int)Math.Floor((double)y / scaleY);
					int right = (left < sourceWidth - 1) ? (left + 1) : left;
					int bottom = (top < sourceHeight - 1) ? (top + 1) : top;
					double fractionX = sourceX - (double)left;
					double fractionY = sourceY - (double)top;
					byte bits = source[top * sourceStride + left / 8];
					byte topLeft = (byte)(255 * ((int)(bits >> 7 - left % 8) & 1));
					bits = source[top * sourceStride + right / 8];
					byte topRight = (byte)(255 * ((int)(bits >> 7 - right % 8) & 1));
					bits = source[bottom * sourceStride + right / 8];
					byte bottomRight = (byte)(255 * ((int)(bits >> 7 - right % 8) & 1));
					bits = source[bottom * sourceStride + left / 8];
					byte bottomLeft = (byte)(255 * ((int)(bits >> 7 - left % 8) & 1));
					byte value = (byte)Math.Round((double)topLeft * (1.0 - fractionX) * (1.0 - fractionY) + (double)topRight * fractionX * (1.0 - fractionY) + (double)bottomLeft * (1.0 - fractionX) * fractionY + (double)bottomRight * fractionX * fractionY);
					target[y * targetWidth + x] = value;
				}
			}
			return target;
		}
	}
}
