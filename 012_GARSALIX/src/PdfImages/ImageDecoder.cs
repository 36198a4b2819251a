/*
 * Turns a PDF image object into a GDI+ Bitmap. DecodeBitmap reads the image dictionary and runs
 * each stream filter in order. JBIG2, JPX, DCT and CCITT streams are handed to codecs that yield a
 * bitmap, which then goes through the *ToBitmap mask wrappers and ApplyColorSpace. Other streams
 * leave raw samples, which ConvertToBgra turns into a 4-byte BGRA buffer; color-key, soft or
 * stencil masks then set its alpha, and the buffer is copied into a 32bpp ARGB bitmap. Mask images
 * are decoded by a nested ImageDecoder on the mask object. The instance keeps only the image
 * object and a MemoryStream that stays open until Dispose.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using AnnotationAppearances;
using JpegDecoding;
using ns0;
using ns15;
using ns16;
using ns17;
using ns3;
using ns6;
using ns7;
using GARSALIX.Components.PDFEngine.PDFObjects;
using PdfFilters;
using PdfFonts;

namespace PdfImages
{
	/// <summary>
	/// Build one instance per image object, call DecodeBitmap, and dispose it once the returned
	/// bitmap is no longer needed. Dispose is an explicit interface implementation, so callers must
	/// go through IDisposable or a using block.
	/// </summary>
	internal class ImageDecoder : IDisposable
	{
		/// <summary>
		/// Only stores the object; the stream is not read until DecodeBitmap.
		/// </summary>
		public ImageDecoder(PDFCosObject cosObject)
		{
			this.imageObject = cosObject;
			this.disposed = false;
		}

		/// <summary>
		/// Closes the stream behind a JPEG bitmap from Image.FromStream, or the stream given to the
		/// CCITT decoder. GDI+ needs a FromStream stream open for the bitmap's whole lifetime, so
		/// dispose only after that bitmap is done with. Later calls do nothing because of the flag.
		/// </summary>
		void IDisposable.Dispose()
		{
			if (!this.disposed)
			{
				if (this.imageStream != null)
				{
					this.imageStream.Close();
					this.imageStream = null;
				}
				this.disposed = true;
			}
		}

		/// <summary>
		/// Picks a sample converter from the /ColorSpace entry and returns width*4*height bytes in
		/// B,G,R,A order, or null when no branch matches. The branches are separate ifs rather than
		/// else-ifs, so when several match, the result of the last one is kept. DecodeBitmap calls
		/// this only on raw samples left after the filter loop.
		/// </summary>
		private byte[] ConvertToBgra(byte[] data, int width, int height, int bitsPerComponent, bool invert)
		{
			byte[] result = null;
			PDFName colorSpaceName = null;
			// An image with no /ColorSpace at all is decoded as gray.
			if (this.imageObject.method_0()["/ColorSpace"] == null)
			{
				colorSpaceName = new PDFName("/DeviceGray");
			}
			else
			{
				colorSpaceName = (this.imageObject.method_0()["/ColorSpace"] as PDFName);
			}
			// A bare name such as /DeviceRGB selects one of the three device converters. A name
			// outside those three leaves the result null.
			if (colorSpaceName != null)
			{
				string name = colorSpaceName.method_0().Trim();
				if (name == "/DeviceRGB")
				{
					result = this.ConvertRgb(data, width, height, bitsPerComponent);
				}
				if (name == "/DeviceCMYK")
				{
					result = this.ConvertCmyk(data, width, height, bitsPerComponent);
				}
				if (name == "/DeviceGray")
				{
					result = this.ConvertGray(data, width, height, bitsPerComponent, invert);
				}
			}
			else
			{
				// Array form: element 0 names the family and the rest are family parameters. An
				// empty array, or a first element that is not a name, gives null.
				PDFArray colorSpaceArray = this.imageObject.method_0()["/ColorSpace"] as PDFArray;
				if (colorSpaceArray != null && colorSpaceArray.method_0() > 0)
				{
					PDFName familyName = colorSpaceArray[0] as PDFName;
					if (familyName != null)
					{
						string family = familyName.method_0();
						if (family == "/DeviceRGB")
						{
							result = this.ConvertRgb(data, width, height, bitsPerComponent);
						}
						if (family == "/DeviceCMYK")
						{
							result = this.ConvertCmyk(data, width, height, bitsPerComponent);
						}
						if (family == "/DeviceGray" || family == "/CalGray")
						{
							result = this.ConvertGray(data, width, height, bitsPerComponent, invert);
						}
						// An indexed space is laid out as [family base hival lookup]. The lookup
						// table is either an inline string or a stream, and a stream is decoded
						// with its own /Filter before use.
						if (family == "/Indexed" || family == "/I")
						{
							// The base space comes from element 1 and hival from element 2.
							// ConvertIndexed uses the base space's name to decide how many bytes
							// each lookup entry has.
							ColorSpace baseSpace = ColorSpace.smethod_0("", colorSpaceArray[1]);
							int highValue = (int)(colorSpaceArray[2] as PDFNumber).method_0();
							byte[] lookup = null;
							PDFString lookupString = colorSpaceArray[3] as PDFString;
							if (lookupString != null)
							{
								lookup = lookupString.method_2();
							}
							else
							{
								PDFCosObject lookupStream = colorSpaceArray[3] as PDFCosObject;
								if (lookupStream != null)
								{
									string lookupFilter = lookupStream.method_0().method_8("/Filter", "");
									lookup = StreamFilters.ApplyFilters(lookupStream.method_7(), lookupFilter);
								}
							}
							if (lookup != null)
							{
								int[] maskRange = null;
								// A /Mask array on an indexed image is a range of palette indices
								// to make transparent. ConvertIndexed reads only its first two
								// values, as low and high.
								PDFArray maskArray = this.imageObject.method_0()["/Mask"] as PDFArray;
								if (maskArray != null)
								{
									maskRange = maskArray.method_6();
								}
								result = this.ConvertIndexed(data, width, height, bitsPerComponent, baseSpace, highValue, lookup, maskRange);
							}
						}
						if (family == "/CalRGB")
						{
							ColorSpace calRgbSpace = ColorSpace.smethod_0("", colorSpaceArray);
							result = this.ConvertCalRgb(data, width, height, bitsPerComponent, (calRgbSpace as CalRgbColorSpace));
						}
						if (family == "/DeviceN")
						{
							ColorSpace deviceNSpace = ColorSpace.smethod_0("", colorSpaceArray);
							result = this.ConvertDeviceN(data, width, height, bitsPerComponent, (deviceNSpace as DeviceNColorSpace));
						}
						if (family == "/Separation")
						{
							ColorSpace separationSpace = ColorSpace.smethod_0("", colorSpaceArray);
							result = this.ConvertSeparation(data, width, height, bitsPerComponent, separationSpace, invert);
						}
						// The ICC profile itself is not parsed. Its /Alternate name, or its /N
						// component count (read as 0 when absent), picks the device converter. For
						// example, N = 4 selects ConvertCmyk.
						if (family == "/ICCBased")
						{
							PDFCosObject profileObject = colorSpaceArray[1] as PDFCosObject;
							if (profileObject != null)
							{
								string alternate = profileObject.method_0().method_8("/Alternate", "");
								int componentCount = profileObject.method_0().method_6("/N", 0);
								if (alternate == "/DeviceRGB" || componentCount == 3)
								{
									result = this.ConvertRgb(data, width, height, bitsPerComponent);
								}
								if (alternate == "/DeviceCMYK" || componentCount == 4)
								{
									result = this.ConvertCmyk(data, width, height, bitsPerComponent);
								}
								if (alternate == "/DeviceGray" || componentCount == 1)
								{
									result = this.ConvertGray(data, width, height, bitsPerComponent, invert);
								}
							}
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Supports 4 and 8 bits per component. At any other depth the zero-filled buffer is
		/// returned, so every pixel is black with alpha 0.
		/// </summary>
		private byte[] ConvertRgb(byte[] data, int width, int height, int bitsPerComponent)
		{
			int rowBytes = width * 4;
			byte[] result = new byte[rowBytes * height];
			int bytesPerPixel = 3;
			int sourceRowBytes = width * 3;
			if (bitsPerComponent == 4)
			{
				// Each 4-bit pixel takes 12 bits, so a row needs width*3/2 bytes rounded up. For
				// width 5 that is (15+1)/2 = 8 bytes.
				int packedRowBytes = (3 * width + 1) / 2;
				byte red = 0;
				byte green = 0;
				byte blue = 0;
				for (int row = 0; row < height; row++)
				{
					for (int column = 0; column < width; column++)
					{
						// 3*column/2 is integer division, so even columns start on a byte boundary
						// and odd columns start in a low nibble. Column 0 reads byte 0 high (R),
						// byte 0 low (G) and byte 1 high (B). Column 1 reads byte 1 low, byte 2
						// high and byte 2 low.
						int offset = row * packedRowBytes + 3 * column / 2;
						if (column % 2 == 0)
						{
							// A nibble n is scaled by 255*n/15, so 15 gives 255 and 8 gives 136.
							red = (byte)(255 * (int)(data[offset] >> 4 & 15) / 15);
							green = (byte)(255 * (int)(data[offset] & 15) / 15);
							blue = (byte)(255 * (int)(data[offset + 1] >> 4 & 15) / 15);
						}
						else
						{
							red = (byte)(255 * (int)(data[offset] & 15) / 15);
							green = (byte)(255 * (int)(data[offset + 1] >> 4 & 15) / 15);
							blue = (byte)(255 * (int)(data[offset + 1] & 15) / 15);
						}
						// Blue is written first because a Format32bppArgb bitmap stores each pixel
						// in memory as B, G, R, A. Every converter in this class writes that
						// order.
						result[row * rowBytes + 4 * column] = blue;
						result[row * rowBytes + 4 * column + 1] = green;
						result[row * rowBytes + 4 * column + 2] = red;
						result[row * rowBytes + 4 * column + 3] = 255;
					}
				}
			}
			if (bitsPerComponent == 8)
			{
				for (int row = 0; row < height; row++)
				{
					for (int column = 0; column < width; column++)
					{
						// When the data ends before this pixel's blue byte, the rest of the row is
						// skipped and keeps zero bytes (transparent). Later rows start further on,
						// so they stop at once.
						if (row * sourceRowBytes + column * bytesPerPixel + 2 >= data.Length)
						{
							break;
						}
						result[row * rowBytes + 4 * column] = data[row * sourceRowBytes + column * bytesPerPixel + 2];
						result[row * rowBytes + 4 * column + 1] = data[row * sourceRowBytes + column * bytesPerPixel + 1];
						result[row * rowBytes + 4 * column + 2] = data[row * sourceRowBytes + column * bytesPerPixel];
						result[row * rowBytes + 4 * column + 3] = 255;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Only 8-bit CMYK is converted; other depths return the zero-filled buffer. Each byte
		/// becomes a 0..1 fraction (200 becomes 200/255, about 0.784), and CmykColor.vmethod_0
		/// produces the RGB Color.
		/// </summary>
		private byte[] ConvertCmyk(byte[] data, int width, int height, int bitsPerComponent)
		{
			int rowBytes = width * 4;
			byte[] result = new byte[rowBytes * height];
			int bytesPerPixel = 4;
			int sourceRowBytes = width * 4;
			if (bitsPerComponent == 8)
			{
				for (int row = 0; row < height; row++)
				{
					for (int column = 0; column < width; column++)
					{
						int offset = row * sourceRowBytes + column * bytesPerPixel;
						// At least C, M and Y must be present. A last pixel cut off before its K
						// byte is converted with K = 0.
						if (offset + 2 >= data.Length)
						{
							break;
						}
						byte cyan = data[offset];
						byte magenta = data[offset + 1];
						byte yellow = data[offset + 2];
						byte black = (offset + 3 < data.Length) ? data[offset + 3] : (byte)0;
						CmykColor cmyk = new CmykColor((double)((float)cyan / 255f), (double)((float)magenta / 255f), (double)((float)yellow / 255f), (double)((float)black / 255f));
						Color color = cmyk.vmethod_0();
						result[row * rowBytes + 4 * column] = color.B;
						result[row * rowBytes + 4 * column + 1] = color.G;
						result[row * rowBytes + 4 * column + 2] = color.R;
						result[row * rowBytes + 4 * column + 3] = 255;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Handles 8, 4, 2 and 1 bits per sample. With invert set, each level becomes 255 minus the
		/// level. At 8 bits a pixel past the end of the data is skipped and stays transparent. At
		/// the packed depths a byte past the end is read as 0 and the pixels are still written
		/// opaque.
		/// </summary>
		private byte[] ConvertGray(byte[] data, int width, int height, int bitsPerComponent, bool invert)
		{
			int rowBytes = width * 4;
			byte[] result = new byte[rowBytes * height];
			int sourceRowBytes = width;
			if (bitsPerComponent == 8)
			{
				for (int row = 0; row < height; row++)
				{
					for (int column = 0; column < width; column++)
					{
						if (row * sourceRowBytes + column < data.Length)
						{
							byte gray = data[row * sourceRowBytes + column];
							if (invert)
							{
								gray = (byte)(255 - gray);
							}
							result[row * rowBytes + 4 * column] = gray;
							result[row * rowBytes + 4 * column + 1] = gray;
							result[row * rowBytes + 4 * column + 2] = gray;
							result[row * rowBytes + 4 * column + 3] = 255;
						}
					}
				}
			}
			if (bitsPerComponent == 4)
			{
				// Two samples share a byte and rows are padded to whole bytes: width 5 needs 3
				// bytes per row.
				int packedRowBytes = (width + 1) / 2;
				for (int row = 0; row < height; row++)
				{
					for (int column = 0; column < width; column += 2)
					{
						byte packed = 0;
						if (row * packedRowBytes + column / 2 < data.Length)
						{
							packed = data[row * packedRowBytes + column / 2];
						}
						// The high nibble comes first and maps as n*16+15, so 0 gives 15 and 15
						// gives 255. The low nibble fills the next pixel only when that column
						// exists.
						byte high = (byte)((int)(packed >> 4 & 15) * 16 + 15);
						if (invert)
						{
							high = (byte)(255 - high);
						}
						result[row * rowBytes + 4 * column] = high;
						result[row * rowBytes + 4 * column + 1] = high;
						result[row * rowBytes + 4 * column + 2] = high;
						result[row * rowBytes + 4 * column + 3] = 255;
						if (column + 1 < width)
						{
							byte low = (byte)((int)(packed & 15) * 16 + 15);
							if (invert)
							{
								low = (byte)(255 - low);
							}
							result[row * rowBytes + 4 * (column + 1)] = low;
							result[row * rowBytes + 4 * (column + 1) + 1] = low;
							result[row * rowBytes + 4 * (column + 1) + 2] = low;
							result[row * rowBytes + 4 * (column + 1) + 3] = 255;
						}
					}
				}
			}
			if (bitsPerComponent == 2)
			{
				// Four 2-bit samples share a byte, read from the top bits down. A row of width 6
				// uses 2 bytes.
				int packedRowBytes = (width + 3) / 4;
				for (int row = 0; row < height; row++)
				{
					for (int column = 0; column < width; column += 4)
					{
						byte packed = 0;
						if (row * packedRowBytes + column / 4 < data.Length)
						{
							packed = data[row * packedRowBytes + column / 4];
						}
						// A 2-bit value times 85 gives the levels 0, 85, 170 and 255.
						byte level = (byte)((int)(packed >> 6 & 3) * 85);
						if (invert)
						{
							level = (byte)(255 - level);
						}
						result[row * rowBytes + 4 * column] = level;
						result[row * rowBytes + 4 * column + 1] = level;
						result[row * rowBytes + 4 * column + 2] = level;
						result[row * rowBytes + 4 * column + 3] = 255;
						if (column + 1 < width)
						{
							byte next = (byte)((int)(packed >> 4 & 3) * 85);
							if (invert)
							{
								next = (byte)(255 - next);
							}
							result[row * rowBytes + 4 * (column + 1)] = next;
							result[row * rowBytes + 4 * (column + 1) + 1] = next;
							result[row * rowBytes + 4 * (column + 1) + 2] = next;
							result[row * rowBytes + 4 * (column + 1) + 3] = 255;
						}
						if (column + 2 < width)
						{
							byte next = (byte)((int)(packed >> 2 & 3) * 85);
							if (invert)
							{
								next = (byte)(255 - next);
							}
							result[row * rowBytes + 4 * (column + 2)] = next;
							result[row * rowBytes + 4 * (column + 2) + 1] = next;
							result[row * rowBytes + 4 * (column + 2) + 2] = next;
							result[row * rowBytes + 4 * (column + 2) + 3] = 255;
						}
						if (column + 3 < width)
						{
							byte next = (byte)((int)(packed & 3) * 85);
							if (invert)
							{
								next = (byte)(255 - next);
							}
							result[row * rowBytes + 4 * (column + 3)] = next;
							result[row * rowBytes + 4 * (column + 3) + 1] = next;
							result[row * rowBytes + 4 * (column + 3) + 2] = next;
							result[row * rowBytes + 4 * (column + 3) + 3] = 255;
						}
					}
				}
			}
			if (bitsPerComponent == 1)
			{
				// Rows are padded to whole bytes: width 10 gives 1, then 2 because 1*8 != 10.
				int packedRowBytes = width / 8;
				if (packedRowBytes * 8 != width)
				{
					packedRowBytes++;
				}
				for (int row = 0; row < height; row++)
				{
					for (int column = 0; column < width; column += 8)
					{
						byte packed = 0;
						if (row * packedRowBytes + column / 8 < data.Length)
						{
							packed = data[row * packedRowBytes + column / 8];
						}
						// Bits are read most significant first, so bit 7 is the leftmost pixel. 1
						// becomes 255 (white) and 0 becomes 0, before any invert.
						byte level = (byte)((int)(packed >> 7 & 1) * 255);
						if (invert)
						{
							level = (byte)(255 - level);
						}
						result[row * rowBytes + 4 * column] = level;
						result[row * rowBytes + 4 * column + 1] = level;
						result[row * rowBytes + 4 * column + 2] = level;
						result[row * rowBytes + 4 * column + 3] = 255;
						// Each later bit is written only when its column is inside the row, so the
						// padding bits of the last byte are ignored.
						if (column + 1 < width)
						{
							byte next = (byte)((int)(packed >> 6 & 1) * 255);
							if (invert)
							{
								next = (byte)(255 - next);
							}
							result[row * rowBytes + 4 * (column + 1)] = next;
							result[row * rowBytes + 4 * (column + 1) + 1] = next;
							result[row * rowBytes + 4 * (column + 1) + 2] = next;
							result[row * rowBytes + 4 * (column + 1) + 3] = 255;
						}
						if (column + 2 < width)
						{
							byte next = (byte)((int)(packed >> 5 & 1) * 255);
							if (invert)
							{
								next = (byte)(255 - next);
							}
							result[row * rowBytes + 4 * (column + 2)] = next;
							result[row * rowBytes + 4 * (column + 2) + 1] = next;
							result[row * rowBytes + 4 * (column + 2) + 2] = next;
							result[row * rowBytes + 4 * (column + 2) + 3] = 255;
						}
						if (column + 3 < width)
						{
							byte next = (byte)((int)(packed >> 4 & 1) * 255);
							if (invert)
							{
								next = (byte)(255 - next);
							}
							result[row * rowBytes + 4 * (column + 3)] = next;
							result[row * rowBytes + 4 * (column + 3) + 1] = next;
							result[row * rowBytes + 4 * (column + 3) + 2] = next;
							result[row * rowBytes + 4 * (column + 3) + 3] = 255;
						}
						if (column + 4 < width)
						{
							byte next = (byte)((int)(packed >> 3 & 1) * 255);
							if (invert)
							{
								next = (byte)(255 - next);
							}
							result[row * rowBytes + 4 * (column + 4)] = next;
							result[row * rowBytes + 4 * (column + 4) + 1] = next;
							result[row * rowBytes + 4 * (column + 4) + 2] = next;
							result[row * rowBytes + 4 * (column + 4) + 3] = 255;
						}
						if (column + 5 < width)
						{
							byte next = (byte)((int)(packed >> 2 & 1) * 255);
							if (invert)
							{
								next = (byte)(255 - next);
							}
							result[row * rowBytes + 4 * (column + 5)] = next;
							result[row * rowBytes + 4 * (column + 5) + 1] = next;
							result[row * rowBytes + 4 * (column + 5) + 2] = next;
							result[row * rowBytes + 4 * (column + 5) + 3] = 255;
						}
						if (column + 6 < width)
						{
							byte next = (byte)((int)(packed >> 1 & 1) * 255);
							if (invert)
							{
								next = (byte)(255 - next);
							}
							result[row * rowBytes + 4 * (column + 6)] = next;
							result[row * rowBytes + 4 * (column + 6) + 1] = next;
							result[row * rowBytes + 4 * (column + 6) + 2] = next;
							result[row * rowBytes + 4 * (column + 6) + 3] = 255;
						}
						if (column + 7 < width)
						{
							byte next = (byte)((int)(packed & 1) * 255);
							if (invert)
							{
								next = (byte)(255 - next);
							}
							result[row * rowBytes + 4 * (column + 7)] = next;
							result[row * rowBytes + 4 * (column + 7) + 1] = next;
							result[row * rowBytes + 4 * (column + 7) + 2] = next;
							result[row * rowBytes + 4 * (column + 7) + 3] = 255;
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Turns palette indices into BGRA through the lookup table. Entry i starts at i times the
		/// base's bytes per entry: 3 for RGB or CalRGB, 4 for CMYK, 1 for gray, and the component
		/// count for DeviceN or ICC. An index above highValue keeps zero color bytes, but its alpha
		/// is still written.
		/// </summary>
		private byte[] ConvertIndexed(byte[] data, int width, int height, int bitsPerComponent, ColorSpace baseSpace, int highValue, byte[] lookup, int[] maskRange)
		{
			// With no mask range both bounds stay -1, and since indices are never negative no
			// pixel is made transparent.
			int maskLow = -1;
			int maskHigh = -1;
			if (maskRange != null)
			{
				maskLow = maskRange[0];
				maskHigh = maskRange[1];
			}
			int rowBytes = width * 4;
			byte[] result = new byte[rowBytes * height];
			string baseName = baseSpace.method_0();
			if (bitsPerComponent == 8)
			{
				for (int row = 0; row < height; row++)
				{
					for (int column = 0; column < width; column++)
					{
						// At 8 bits the source is one byte per pixel with no row padding, so the
						// index sits at row*width+column.
						if (row * width + column < data.Length)
						{
							int index = (int)data[row * width + column];
							Color color = Color.FromArgb(255, 255, 255, 255);
							if (index <= highValue)
							{
								if (baseName == "/DeviceRGB")
								{
									// For example, index 2 with an RGB base reads lookup bytes 6,
									// 7 and 8 as R, G and B, and stores them reversed.
									int offset = index * 3;
									result[row * rowBytes + 4 * column] = lookup[offset + 2];
									result[row * rowBytes + 4 * column + 1] = lookup[offset + 1];
									result[row * rowBytes + 4 * column + 2] = lookup[offset];
								}
								if (baseName == "/DeviceCMYK")
								{
									int offset = index * 4;
									byte cyan = lookup[offset];
									byte magenta = lookup[offset + 1];
									byte yellow = lookup[offset + 2];
									byte black = lookup[offset + 3];
									CmykColor cmyk = new CmykColor((double)((float)cyan / 255f), (double)((float)magenta / 255f), (double)((float)yellow / 255f), (double)((float)black / 255f));
									color = cmyk.vmethod_0();
									result[row * rowBytes + 4 * column] = color.B;
									result[row * rowBytes + 4 * column + 1] = color.G;
									result[row * rowBytes + 4 * column + 2] = color.R;
								}
								if (baseName == "/DeviceGray")
								{
									int offset = index;
									result[row * rowBytes + 4 * column] = lookup[offset];
									result[row * rowBytes + 4 * column + 1] = lookup[offset];
									result[row * rowBytes + 4 * column + 2] = lookup[offset];
								}
								if (baseName == "/DeviceN")
								{
									DeviceNColorSpace deviceNSpace = baseSpace as DeviceNColorSpace;
									// The DeviceN and ICC branches copy that many bytes for the
									// entry and pass them to the space's vmethod_1, then take the
									// RGB Color from vmethod_0.
									int offset = index * deviceNSpace.method_1();
									byte[] components = new byte[deviceNSpace.method_1()];
									Array.Copy(lookup, offset, components, 0, deviceNSpace.method_1());
									color = deviceNSpace.vmethod_1(components).vmethod_0();
									result[row * rowBytes + 4 * column] = color.B;
									result[row * rowBytes + 4 * column + 1] = color.G;
									result[row * rowBytes + 4 * column + 2] = color.R;
								}
								if (baseName == "/ICCBased")
								{
									IccColorSpace iccSpace = baseSpace as IccColorSpace;
									int offset = index * iccSpace.method_1();
									byte[] components = new byte[iccSpace.method_1()];
									Array.Copy(lookup, offset, components, 0, iccSpace.method_1());
									color = iccSpace.vmethod_1(components).vmethod_0();
									result[row * rowBytes + 4 * column] = color.B;
									result[row * rowBytes + 4 * column + 1] = color.G;
									result[row * rowBytes + 4 * column + 2] = color.R;
								}
								if (baseName == "/CalRGB")
								{
									CalRgbColorSpace calRgbSpace = baseSpace as CalRgbColorSpace;
									int offset = index * 3;
									byte[] components = new byte[3];
									Array.Copy(lookup, offset, components, 0, components.Length);
									color = calRgbSpace.vmethod_1(components).vmethod_0();
									result[row * rowBytes + 4 * column] = color.B;
									result[row * rowBytes + 4 * column + 1] = color.G;
									result[row * rowBytes + 4 * column + 2] = color.R;
								}
							}
							// Indices from maskLow to maskHigh inclusive become fully transparent:
							// with /Mask [3 5], indices 3, 4 and 5 get alpha 0.
							if (index >= maskLow && index <= maskHigh)
							{
								result[row * rowBytes + 4 * column + 3] = 0;
							}
							else
							{
								result[row * rowBytes + 4 * column + 3] = 255;
							}
						}
					}
				}
			}
			if (bitsPerComponent == 4)
			{
				// The source row size comes from the data length. For example, 100 bytes over 10
				// rows gives 10 bytes per row. Only RGB, CMYK and gray bases are handled at this
				// depth, and alpha is always 255.
				int sourceRowBytes = data.Length / height;
				for (int row = 0; row < height; row++)
				{
					for (int column = 0; column < width; column += 2)
					{
						if (row * sourceRowBytes + column / 2 < data.Length)
						{
							byte packed = data[row * sourceRowBytes + column / 2];
							int count = Math.Min(width - column, 2);
							for (int sub = 0; sub < count; sub++)
							{
								// sub 0 shifts by 4 to take the high nibble and sub 1 shifts by 0
								// to take the low nibble. Math.Min stops the second read when an
								// odd width ends mid-byte.
								int index = (int)(packed >> 4 - sub * 4 & 15);
								if (index <= highValue)
								{
									if (baseSpace.vmethod_0() == "/DeviceRGB")
									{
										int offset = index * 3;
										result[row * rowBytes + 4 * (column + sub)] = lookup[offset + 2];
										result[row * rowBytes + 4 * (column + sub) + 1] = lookup[offset + 1];
										result[row * rowBytes + 4 * (column + sub) + 2] = lookup[offset];
									}
									if (baseSpace.vmethod_0() == "/DeviceCMYK")
									{
										int offset = index * 4;
										byte cyan = lookup[offset];
										byte magenta = lookup[offset + 1];
										byte yellow = lookup[offset + 2];
										byte black = lookup[offset + 3];
										CmykColor cmyk = new CmykColor((double)((float)cyan / 255f), (double)((float)magenta / 255f), (double)((float)yellow / 255f), (double)((float)black / 255f));
										Color color = cmyk.vmethod_0();
										result[row * rowBytes + 4 * (column + sub)] = color.B;
										result[row * rowBytes + 4 * (column + sub) + 1] = color.G;
										result[row * rowBytes + 4 * (column + sub) + 2] = color.R;
									}
									if (baseSpace.vmethod_0() == "/DeviceGray")
									{
										int offset = index;
										result[row * rowBytes + 4 * (column + sub)] = lookup[offset];
										result[row * rowBytes + 4 * (column + sub) + 1] = lookup[offset];
										result[row * rowBytes + 4 * (column + sub) + 2] = lookup[offset];
									}
								}
								result[row * rowBytes + 4 * (column + sub) + 3] = 255;
							}
						}
					}
				}
			}
			if (bitsPerComponent == 2)
			{
				// As at 4 bits, the row size is data length divided by height, and only RGB, CMYK
				// and gray bases are handled. Unlike the 4-bit path, the mask index range is
				// applied here.
				int sourceRowBytes = data.Length / height;
				for (int row = 0; row < height; row++)
				{
					for (int column = 0; column < width; column += 4)
					{
						byte packed = data[row * sourceRowBytes + column / 4];
						int count = Math.Min(width - column, 4);
						for (int sub = 0; sub < count; sub++)
						{
							// sub runs 0..3 and shifts by 6, 4, 2 and 0, so the leftmost pixel is
							// in the top two bits.
							int index = (int)(packed >> 6 - sub * 2 & 3);
							if (index <= highValue)
							{
								if (baseSpace.vmethod_0() == "/DeviceRGB")
								{
									int offset = index * 3;
									result[row * rowBytes + 4 * (column + sub)] = lookup[offset + 2];
									result[row * rowBytes + 4 * (column + sub) + 1] = lookup[offset + 1];
									result[row * rowBytes + 4 * (column + sub) + 2] = lookup[offset];
								}
								if (baseSpace.vmethod_0() == "/DeviceCMYK")
								{
									int offset = index * 4;
									byte cyan = lookup[offset];
									byte magenta = lookup[offset + 1];
									byte yellow = lookup[offset + 2];
									byte black = lookup[offset + 3];
									CmykColor cmyk = new CmykColor((double)((float)cyan / 255f), (double)((float)magenta / 255f), (double)((float)yellow / 255f), (double)((float)black / 255f));
									Color color = cmyk.vmethod_0();
									result[row * rowBytes + 4 * (column + sub)] = color.B;
									result[row * rowBytes + 4 * (column + sub) + 1] = color.G;
									result[row * rowBytes + 4 * (column + sub) + 2] = color.R;
								}
								if (baseSpace.vmethod_0() == "/DeviceGray")
								{
									int offset = index;
									result[row * rowBytes + 4 * (column + sub)] = lookup[offset];
									result[row * rowBytes + 4 * (column + sub) + 1] = lookup[offset];
									result[row * rowBytes + 4 * (column + sub) + 2] = lookup[offset];
								}
							}
							if (index >= maskLow && index <= maskHigh)
							{
								result[row * rowBytes + 4 * (column + sub) + 3] = 0;
							}
							else
							{
								result[row * rowBytes + 4 * (column + sub) + 3] = 255;
							}
						}
					}
				}
			}
			if (bitsPerComponent == 1)
			{
				// At 1 bit the lookup is first rebuilt as RGB triplets, so the pixel loop only
				// reads 3-byte entries. An RGB table of the wrong size is truncated, or padded
				// with zeros, to 3*(highValue+1) bytes.
				if (baseName == "/DeviceRGB" && lookup.Length != 3 * (highValue + 1))
				{
					byte[] resized = new byte[3 * (highValue + 1)];
					Array.Copy(lookup, resized, Math.Min(lookup.Length, resized.Length));
					lookup = resized;
				}
				if (baseName != "/DeviceRGB")
				{
					// CMYK, gray, CalGray, Separation and 1- or 3-component ICC bases are turned
					// into an RGB table, and the base name is switched to /DeviceRGB. The
					// Separation branch passes the raw lookup byte, 0..255, as the tint. For any
					// other base the table is kept unchanged and still read as triplets.
					bool converted = false;
					byte[] rgbLookup = new byte[3 * (highValue + 1)];
					if (baseName == "/DeviceCMYK")
					{
						for (int entry = 0; entry <= highValue; entry++)
						{
							byte cyan = lookup[4 * entry];
							byte magenta = lookup[4 * entry + 1];
							byte yellow = lookup[4 * entry + 2];
							byte black = lookup[4 * entry + 3];
							CmykColor cmyk = new CmykColor((double)((float)cyan / 255f), (double)((float)magenta / 255f), (double)((float)yellow / 255f), (double)((float)black / 255f));
							Color color = cmyk.vmethod_0();
							rgbLookup[3 * entry] = color.R;
							rgbLookup[3 * entry + 1] = color.G;
							rgbLookup[3 * entry + 2] = color.B;
						}
						converted = true;
					}
					if (baseName == "/DeviceGray" || baseName == "/CalGray")
					{
						for (int entry = 0; entry <= highValue; entry++)
						{
							byte gray = lookup[entry];
							rgbLookup[3 * entry] = gray;
							rgbLookup[3 * entry + 1] = gray;
							rgbLookup[3 * entry + 2] = gray;
						}
						converted = true;
					}
					if (baseName == "/Separation")
					{
						for (int entry = 0; entry < highValue + 1; entry++)
						{
							double[] tint = new double[]
							{
								(double)lookup[entry]
							};
							Color color = baseSpace.vmethod_2(tint).vmethod_0();
							rgbLookup[3 * entry] = color.R;
							rgbLookup[3 * entry + 1] = color.G;
							rgbLookup[3 * entry + 2] = color.B;
						}
						converted = true;
					}
					if (baseName == "/ICCBased")
					{
						IccColorSpace iccSpace = baseSpace as IccColorSpace;
						if (iccSpace.method_1() == 3)
						{
							rgbLookup = lookup;
							converted = true;
						}
						if (iccSpace.method_1() == 1)
						{
							for (int entry = 0; entry <= highValue; entry++)
							{
								byte gray = lookup[entry];
								rgbLookup[3 * entry] = gray;
								rgbLookup[3 * entry + 1] = gray;
								rgbLookup[3 * entry + 2] = gray;
							}
							converted = true;
						}
					}
					if (baseName == "/CalRGB")
					{
						rgbLookup = lookup;
						converted = true;
					}
					if (converted)
					{
						lookup = rgbLookup;
						baseName = "/DeviceRGB";
					}
				}
				// The row size is the data length divided by height, capped at the packed size
				// (width+7)/8. With width 20 and 80 bytes over 20 rows, 4 is capped to 3.
				int sourceRowBytes = data.Length / height;
				if (sourceRowBytes > (width + 7) / 8)
				{
					sourceRowBytes = (width + 7) / 8;
				}
				for (int row = 0; row < height; row++)
				{
					for (int column = 0; column < width; column += 8)
					{
						byte packed = data[row * sourceRowBytes + column / 8];
						int count = Math.Min(width - column, 8);
						for (int bit = 0; bit < count; bit++)
						{
							// Bit 7-bit gives index 0 or 1, so only entries 0 and 1 of the table
							// are used. Every pixel is opaque.
							int index = (int)(packed >> 7 - bit & 1);
							int offset = index * 3;
							result[row * rowBytes + 4 * (column + bit)] = lookup[offset + 2];
							result[row * rowBytes + 4 * (column + bit) + 1] = lookup[offset + 1];
							result[row * rowBytes + 4 * (column + bit) + 2] = lookup[offset];
							result[row * rowBytes + 4 * (column + bit) + 3] = 255;
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Only 8-bit CalRGB is converted. Each pixel's three bytes go to the space's vmethod_1 and
		/// then vmethod_0 for the RGB Color; other depths return the zero-filled buffer.
		/// </summary>
		private byte[] ConvertCalRgb(byte[] data, int width, int height, int bitsPerComponent, CalRgbColorSpace calRgbSpace)
		{
			int rowBytes = width * 4;
			byte[] result = new byte[rowBytes * height];
			int bytesPerPixel = 3;
			int sourceRowBytes = width * 3;
			if (bitsPerComponent == 8)
			{
				for (int row = 0; row < height; row++)
				{
					for (int column = 0; column < width; column++)
					{
						if (row * sourceRowBytes + column * bytesPerPixel + 2 >= data.Length)
						{
							break;
						}
						int offset = row * sourceRowBytes + column * bytesPerPixel;
						byte[] components = new byte[bytesPerPixel];
						Array.Copy(data, offset, components, 0, components.Length);
						Color color = calRgbSpace.vmethod_1(components).vmethod_0();
						result[row * rowBytes + 4 * column] = color.B;
						result[row * rowBytes + 4 * column + 1] = color.G;
						result[row * rowBytes + 4 * column + 2] = color.R;
						result[row * rowBytes + 4 * column + 3] = 255;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Only 8-bit data is handled. Each pixel takes method_1() bytes, one per colorant, copied
		/// into a single buffer that is reused for every pixel before it goes to vmethod_1.
		/// </summary>
		private byte[] ConvertDeviceN(byte[] data, int width, int height, int bitsPerComponent, DeviceNColorSpace deviceNSpace)
		{
			int rowBytes = width * 4;
			byte[] result = new byte[rowBytes * height];
			int componentCount = deviceNSpace.method_1();
			int sourceRowBytes = width * componentCount;
			byte[] components = new byte[componentCount];
			if (bitsPerComponent == 8)
			{
				for (int row = 0; row < height; row++)
				{
					for (int column = 0; column < width; column++)
					{
						Array.Copy(data, row * sourceRowBytes + column * componentCount, components, 0, components.Length);
						Color color = deviceNSpace.vmethod_1(components).vmethod_0();
						result[row * rowBytes + 4 * column] = color.B;
						result[row * rowBytes + 4 * column + 1] = color.G;
						result[row * rowBytes + 4 * column + 2] = color.R;
						result[row * rowBytes + 4 * column + 3] = 255;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Each 8-bit tint value is converted through the space once and cached, so at most 256
		/// conversions happen whatever the image size. Invert is applied to the resulting R, G and
		/// B, not to the tint.
		/// </summary>
		private byte[] ConvertSeparation(byte[] data, int width, int height, int bitsPerComponent, ColorSpace separationSpace, bool invert)
		{
			int rowBytes = width * 4;
			byte[] result = new byte[rowBytes * height];
			Dictionary<byte, Color> cache = new Dictionary<byte, Color>();
			byte[] component = new byte[1];
			Color color = default(Color);
			if (bitsPerComponent == 8)
			{
				for (int row = 0; row < height; row++)
				{
					for (int column = 0; column < width; column++)
					{
						component[0] = data[row * width + column];
						if (cache.ContainsKey(component[0]))
						{
							color = cache[component[0]];
						}
						else
						{
							color = separationSpace.vmethod_1(component).vmethod_0();
							cache[component[0]] = color;
						}
						result[row * rowBytes + 4 * column] = (invert ? ((byte)(255 - color.B)) : color.B);
						result[row * rowBytes + 4 * column + 1] = (invert ? ((byte)(255 - color.G)) : color.G);
						result[row * rowBytes + 4 * column + 2] = (invert ? ((byte)(255 - color.R)) : color.R);
						result[row * rowBytes + 4 * column + 3] = 255;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Writes the soft mask's gray levels into the alpha byte of the BGRA buffer. When the
		/// mask's size differs, the image is rescaled to the mask size first, and the ref width and
		/// height tell the caller the new dimensions. A /Decode on the mask whose first value is
		/// greater than its second inverts the alpha.
		/// </summary>
		private void ApplySoftMask(ref byte[] pixels, ref int width, ref int height, PDFCosObject maskObject)
		{
			int maskWidth = maskObject.method_0().method_6("/Width", 1);
			int maskHeight = maskObject.method_0().method_6("/Height", 1);
			string filter = maskObject.method_0().method_8("/Filter", "");
			bool invert = false;
			PDFArray decode = maskObject.method_0()["/Decode"] as PDFArray;
			if (decode != null)
			{
				double[] decodeRange = decode.method_7();
				invert = (decodeRange[0] > decodeRange[1]);
			}
			byte[] maskData = null;
			int maskStride = -1;
			// JBIG2 and CCITT masks are decoded to a bitmap by a nested decoder, and their raw
			// locked bytes are copied with the bitmap's stride. The flag is cleared because the
			// nested decoder already honors /Decode: it passes it to the JBIG2 decoder, or flips
			// /BlackIs1 for CCITT.
			if (filter.IndexOf("JBIG2") != -1 || filter.IndexOf("CCITT") != -1)
			{
				bool isStencil = false;
				int status = -1;
				ImageDecoder maskDecoder = new ImageDecoder(maskObject);
				Bitmap maskBitmap = maskDecoder.DecodeBitmap(out isStencil, true, out status);
				if (invert)
				{
					invert = false;
				}
				Rectangle rect = new Rectangle(0, 0, maskBitmap.Width, maskBitmap.Height);
				BitmapData maskBits = maskBitmap.LockBits(rect, ImageLockMode.WriteOnly, maskBitmap.PixelFormat);
				maskStride = maskBits.Stride;
				maskData = new byte[maskBits.Stride * rect.Height];
				Marshal.Copy(maskBits.Scan0, maskData, 0, maskData.Length);
				maskBitmap.UnlockBits(maskBits);
				maskBitmap.Dispose();
			}
			else
			{
				// Any other mask is run through its filters, and then through a predictor when
				// /DecodeParms is a dictionary or an array whose first item is a dictionary.
				// Columns defaults to the image width. With 8 bits, 1 color and 100 columns, each
				// predicted row is 100 bytes.
				maskData = StreamFilters.ApplyFilters(maskObject.method_7(), filter);
				PDFDictionary decodeParms = maskObject.method_0().method_11("/DecodeParms", null);
				if (decodeParms == null)
				{
					PDFArray decodeParmsArray = maskObject.method_0().method_3("/DecodeParms", null);
					if (decodeParmsArray != null && decodeParmsArray.method_0() > 0)
					{
						decodeParms = decodeParmsArray.method_5(0);
					}
				}
				if (decodeParms != null)
				{
					int predictor = decodeParms.method_6("/Predictor", 1);
					int columns = decodeParms.method_6("/Columns", width);
					int colors = decodeParms.method_6("/Colors", 1);
					int bits = decodeParms.method_6("/BitsPerComponent", 8);
					int rowBytes = (bits * colors * columns + 7) / 8;
					maskData = StreamFilters.UndoPredictor(maskData, predictor, bits, maskHeight, columns, colors, rowBytes);
				}
			}
			// A 1-bit mask is expanded to one 0 or 255 byte per pixel. A stride of -1 means rows
			// are packed at (width+7)/8 bytes; the JBIG2/CCITT path passes the locked bitmap
			// stride instead.
			if (maskObject.method_0().method_6("/BitsPerComponent", 8) == 1)
			{
				maskData = ImageDecoder.UnpackOneBitRows(maskData, maskWidth, maskHeight, maskStride);
			}
			// The image, not the mask, is resized. For example, a 200x100 image with a 400x200
			// soft mask comes out as 400x200.
			if (maskWidth != width || maskHeight != height)
			{
				pixels = ImageDecoder.ResizeRgba(pixels, width, height, maskWidth, maskHeight);
				width = maskWidth;
				height = maskHeight;
			}
			for (int row = 0; row < height; row++)
			{
				for (int offset = 0; offset < width * 4; offset += 4)
				{
					// The mask holds one byte per pixel, indexed by row*maskWidth plus the pixel
					// number. Pixels beyond the mask data stay fully opaque.
					int maskIndex = row * maskWidth + offset / 4;
					if (maskIndex < maskData.Length)
					{
						pixels[row * width * 4 + offset + 3] = (invert ? ((byte)(255 - maskData[maskIndex])) : maskData[maskIndex]);
					}
					else
					{
						pixels[row * width * 4 + offset + 3] = 255;
					}
				}
			}
		}

		/// <summary>
		/// Decodes the stencil mask image through a nested decoder, with both palette entries
		/// transparent for JBIG2/CCITT masks. Each mask pixel that is set makes the image pixel
		/// transparent, and each clear one makes it opaque. Inversion is taken from /Decode only
		/// when the mask uses /FlateDecode and the first Decode value is 1.
		/// </summary>
		private void ApplyStencilMask(ref byte[] pixels, ref int width, ref int height, PDFCosObject maskObject)
		{
			bool invert = false;
			string filter = maskObject.method_0().method_8("/Filter", "");
			PDFArray decode = maskObject.method_0()["/Decode"] as PDFArray;
			if (decode != null && filter.IndexOf("/FlateDecode") != -1)
			{
				PDFNumber first = decode[0] as PDFNumber;
				invert = (first.method_0() == 1.0);
			}
			int maskWidth = maskObject.method_0().method_6("/Width", 1);
			int maskHeight = maskObject.method_0().method_6("/Height", 1);
			byte[] maskData = null;
			int maskStride = 0;
			ImageDecoder maskDecoder = new ImageDecoder(maskObject);
			bool isStencil = false;
			int status = -1;
			Bitmap maskBitmap = maskDecoder.DecodeBitmap(out isStencil, true, out status);
			// The mask bitmap is locked at the size given in the mask dictionary, not at the
			// bitmap's own size.
			Rectangle rect = new Rectangle(0, 0, maskWidth, maskHeight);
			BitmapData maskBits = maskBitmap.LockBits(rect, ImageLockMode.ReadOnly, maskBitmap.PixelFormat);
			maskStride = maskBits.Stride;
			bool oneBit = maskBitmap.PixelFormat == PixelFormat.Format1bppIndexed;
			maskData = new byte[maskBits.Stride * maskHeight];
			Marshal.Copy(maskBits.Scan0, maskData, 0, maskData.Length);
			maskBitmap.UnlockBits(maskBits);
			maskBitmap.Dispose();
			// As with soft masks, the image is rescaled to the mask's size, and the caller gets
			// the new size through the ref parameters.
			if (maskWidth != width || maskHeight != height)
			{
				pixels = ImageDecoder.ResizeRgba(pixels, width, height, maskWidth, maskHeight);
				width = maskWidth;
				height = maskHeight;
			}
			for (int row = 0; row < height; row++)
			{
				for (int column = 0; column < width; column++)
				{
					int bit = 0;
					// A 1bpp mask is read bit by bit, most significant first, using the locked
					// stride. For column 9: byte 1, shift 1, bit 6 of that byte.
					if (oneBit)
					{
						int byteIndex = column / 8;
						byte packed = maskData[row * maskStride + byteIndex];
						int shift = column - byteIndex * 8;
						bit = (int)(packed >> 7 - shift & 1);
					}
					else
					{
						// Any other mask format is read as 4 bytes per pixel with rows of width*4
						// bytes, and its first (blue) byte is tested for nonzero.
						byte value = maskData[row * width * 4 + column * 4];
						bit = ((value == 0) ? 0 : 1);
					}
					byte alpha = (byte)((bit == 1) ? 0 : 255);
					if (invert)
					{
						alpha = (byte)(255 - alpha);
					}
					pixels[row * width * 4 + 4 * column + 3] = alpha;
				}
			}
		}

		/// <summary>
		/// Makes a pixel transparent when its red, green and blue each lie between the low and high
		/// colors inclusive. The ColorValue bounds are first turned into RGB by vmethod_0. The
		/// buffer is BGRA, so index i is blue and i+2 is red.
		/// </summary>
		private void ApplyColorKeyMask(byte[] pixels, ColorSpace colorSpace, ColorValue lowColor, ColorValue highColor)
		{
			Color low = lowColor.vmethod_0();
			Color high = highColor.vmethod_0();
			byte lowRed = low.R;
			byte lowGreen = low.G;
			byte lowBlue = low.B;
			byte highRed = high.R;
			byte highGreen = high.G;
			byte highBlue = high.B;
			for (int i = 0; i < pixels.Length; i += 4)
			{
				if (pixels[i] >= lowBlue && (int)pixels[i + 1] >= (int)lowGreen && (int)pixels[i + 2] >= (int)lowRed && pixels[i] <= highBlue && (int)pixels[i + 1] <= (int)highGreen && (int)pixels[i + 2] <= (int)highRed)
				{
					pixels[i + 3] = 0;
				}
			}
		}

		/// <summary>
		/// Expands 1-bit rows, most significant bit first, into one byte per pixel with values 0 or
		/// 255. For width 10 each row reads 2 bytes: a first byte of 10100000 gives 255, 0, 255, 0,
		/// 0, 0, 0, 0.
		/// </summary>
		internal static byte[] UnpackOneBitRows(byte[] data, int width, int height, int stride)
		{
			int rowBytes = (stride != -1) ? stride : ((width + 7) / 8);
			byte[] result = new byte[width * height];
			for (int row = 0; row < height; row++)
			{
				for (int column = 0; column < width; column += 8)
				{
					byte packed = data[row * rowBytes + column / 8];
					byte value = (byte)((int)(packed >> 7 & 1) * 255);
					result[row * width + column] = value;
					if (column + 1 < width)
					{
						value = (byte)((int)(packed >> 6 & 1) * 255);
						result[row * width + column + 1] = value;
					}
					if (column + 2 < width)
					{
						value = (byte)((int)(packed >> 5 & 1) * 255);
						result[row * width + column + 2] = value;
					}
					if (column + 3 < width)
					{
						value = (byte)((int)(packed >> 4 & 1) * 255);
						result[row * width + column + 3] = value;
					}
					if (column + 4 < width)
					{
						value = (byte)((int)(packed >> 3 & 1) * 255);
						result[row * width + column + 4] = value;
					}
					if (column + 5 < width)
					{
						value = (byte)((int)(packed >> 2 & 1) * 255);
						result[row * width + column + 5] = value;
					}
					if (column + 6 < width)
					{
						value = (byte)((int)(packed >> 1 & 1) * 255);
						result[row * width + column + 6] = value;
					}
					if (column + 7 < width)
					{
						value = (byte)((int)(packed & 1) * 255);
						result[row * width + column + 7] = value;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Returns the decoded bitmap, or null when nothing could be decoded. isImageMask reports
		/// /ImageMask. maskBothEntries, used by the mask routines, also makes palette entry 1 of a
		/// JBIG2 or CCITT image mask transparent. status is set to -1 here and not assigned again
		/// in this method.
		/// </summary>
		public Bitmap DecodeBitmap(out bool isImageMask, bool maskBothEntries, out int status)
		{
			status = -1;
			isImageMask = this.imageObject.method_0().method_10("/ImageMask", false);
			// Image masks default to 1 bit and are always treated as DeviceGray, whatever
			// /ColorSpace says.
			int bitsPerComponent = this.imageObject.method_0().method_6("/BitsPerComponent", isImageMask ? 1 : 8);
			ColorSpace colorSpace = isImageMask ? new NamedColorSpace("/DeviceGray") : ColorSpace.smethod_0("", this.imageObject.method_0()["/ColorSpace"]);
			string filter = this.imageObject.method_0().method_8("/Filter", "");
			byte[] filterBytes = Encoding.ASCII.GetBytes(filter);
			// When FilterRegistry.smethod_8 classifies the /Filter text as const_7, smethod_5
			// splits it into separate filter names. Otherwise the whole text is one filter name.
			FilterKind filterKind = FilterRegistry.smethod_8(filterBytes);
			ArrayList filters;
			if (filterKind == FilterKind.const_7)
			{
				filters = FilterRegistry.smethod_5(filterBytes);
			}
			else
			{
				filters = new ArrayList();
				filters.Add(Encoding.ASCII.GetBytes(filter));
			}
			Bitmap bitmap = null;
			int width = this.imageObject.method_0().method_6("/Width", 0);
			int height = this.imageObject.method_0().method_6("/Height", 0);
			// When /Decode is absent a default is built for the color space. The code reads only
			// its first two values, to decide whether samples are inverted.
			PDFArray decode = this.imageObject.method_0()["/Decode"] as PDFArray;
			if (decode == null)
			{
				if (colorSpace != null)
				{
					string name = colorSpace.method_0().Trim();
					if (name == "/DeviceRGB" || name == "/CalRGB" || name == "/ICCBased" || name == "/Lab")
					{
						decode = new PDFArray(new double[]
						{
							0.0,
							1.0,
							0.0,
							1.0,
							0.0,
							1.0
						});
					}
					if (name == "/DeviceCMYK")
					{
						decode = new PDFArray(new double[]
						{
							0.0,
							1.0,
							0.0,
							1.0,
							0.0,
							1.0,
							0.0,
							1.0
						});
					}
					if (name == "/DeviceGray" || colorSpace.method_0() == "/CalGray")
					{
						decode = new PDFArray(new double[]
						{
							0.0,
							1.0
						});
					}
					if (name == "/Separation" || name == "/Indexed" || name == "/DeviceN")
					{
						decode = new PDFArray(new double[]
						{
							0.0,
							1.0
						});
					}
				}
				else
				{
					decode = new PDFArray(new double[]
					{
						0.0,
						1.0
					});
				}
			}
			double[] decodeRange = decode.method_7();
			// A reversed range such as [1 0] sets invert.
			bool invert = decodeRange[0] > decodeRange[1];
			ColorValue maskLow = null;
			ColorValue maskHigh = null;
			// A /Mask array gives the color-key range in raw sample units, so each value is
			// divided by 2^bpc-1. At 8 bits, /Mask [0 10] on gray gives 0 to 10/255. RGB and CMYK
			// arrays hold min/max pairs per component, so the lows are at even indices.
			PDFArray maskArray = this.imageObject.method_0()["/Mask"] as PDFArray;
			if (maskArray != null)
			{
				double maxValue = (double)((1 << bitsPerComponent) - 1);
				double[] maskRange = maskArray.method_7();
				if (colorSpace.method_0() == "/DeviceGray" && maskRange.Length == 2)
				{
					maskLow = new GrayColor(maskRange[0] / maxValue);
					maskHigh = new GrayColor(maskRange[1] / maxValue);
				}
				if (colorSpace.method_0() == "/DeviceRGB" && maskRange.Length == 6)
				{
					maskLow = new RgbColor(maskRange[0] / maxValue, maskRange[2] / maxValue, maskRange[4] / maxValue);
					maskHigh = new RgbColor(maskRange[1] / maxValue, maskRange[3] / maxValue, maskRange[5] / maxValue);
				}
				if (colorSpace.method_0() == "/DeviceCMYK" && maskRange.Length == 8)
				{
					maskLow = new CmykColor(maskRange[0] / maxValue, maskRange[2] / maxValue, maskRange[4] / maxValue, maskRange[6] / maxValue);
					maskHigh = new CmykColor(maskRange[1] / maxValue, maskRange[3] / maxValue, maskRange[5] / maxValue, maskRange[7] / maxValue);
				}
				if (colorSpace.method_0() == "/Indexed" && maskRange.Length == 2)
				{
					maskLow = new IndexedColor((int)maskRange[0], colorSpace as IndexedColorSpace);
					maskHigh = new IndexedColor((int)maskRange[1], colorSpace as IndexedColorSpace);
				}
			}
			// /SMask is a soft mask stream. A /Mask that is a stream rather than an array is a
			// stencil mask.
			PDFCosObject softMask = this.imageObject.method_0()["/SMask"] as PDFCosObject;
			PDFCosObject stencilMask = this.imageObject.method_0()["/Mask"] as PDFCosObject;
			// /DecodeParms is normalized into an array parallel to the filter list. A single
			// dictionary, direct or indirect, becomes a one-element array, so entry i always
			// belongs to filter i.
			PDFArray decodeParms = this.imageObject.method_0()["/DecodeParms"] as PDFArray;
			if (decodeParms == null)
			{
				PDFDictionary dictionary = this.imageObject.method_0()["/DecodeParms"] as PDFDictionary;
				if (dictionary == null)
				{
					PDFCosObject decodeParmsObject = this.imageObject.method_0()["/DecodeParms"] as PDFCosObject;
					if (decodeParmsObject != null)
					{
						dictionary = decodeParmsObject.method_0();
					}
				}
				if (dictionary != null)
				{
					decodeParms = new PDFArray();
					decodeParms.method_1(dictionary);
				}
			}
			byte[] data = this.imageObject.method_7();
			// Text filters, RunLength, Flate and LZW replace data and the loop goes on. JPX, DCT
			// and CCITT end the loop. JBIG2 sets bitmap without ending the loop.
			for (int i = 0; i < filters.Count; i++)
			{
				filter = Encoding.ASCII.GetString((byte[])filters[i]);
				if (filter == "/JBIG2Decode")
				{
					byte[] globals = null;
					// JBIG2 globals come from this filter's parameters, and are decoded with their
					// own filters when the stream is non-empty.
					if (decodeParms != null && decodeParms.method_0() > i)
					{
						PDFDictionary parms = decodeParms[i] as PDFDictionary;
						if (parms == null)
						{
							PDFCosObject parmsObject = decodeParms[i] as PDFCosObject;
							if (parmsObject != null)
							{
								parms = parmsObject.method_0();
							}
						}
						if (parms != null)
						{
							PDFCosObject globalsObject = parms["/JBIG2Globals"] as PDFCosObject;
							if (globalsObject != null && globalsObject.method_7() != null && globalsObject.method_7().Length > 0)
							{
								string globalsFilter = globalsObject.method_0().method_8("/Filter", "");
								globals = StreamFilters.ApplyFilters(globalsObject.method_7(), globalsFilter);
							}
						}
					}
					Jbig2Decoder jbig2Decoder = new Jbig2Decoder(globals);
					MemoryStream decoded = jbig2Decoder.method_0(new MemoryStream(data), invert);
					decoded.Position = 0L;
					bitmap = jbig2Decoder.method_1(decoded, width, height);
					ColorPalette palette = bitmap.Palette;
					// For an image mask, palette entry 0 becomes transparent, and with
					// maskBothEntries so does entry 1. A colored 1-bit image instead gets its two
					// entries from the color space at components 0 and 1.
					if (isImageMask)
					{
						palette.Entries[0] = Color.FromArgb(isImageMask ? 0 : 255, palette.Entries[0]);
						if (isImageMask && maskBothEntries)
						{
							palette.Entries[1] = Color.FromArgb(0, palette.Entries[1]);
						}
					}
					else if (colorSpace.method_0() != "/DeviceGray")
					{
						double[] component = new double[1];
						palette.Entries[0] = colorSpace.vmethod_2(component).vmethod_0();
						component[0] = 1.0;
						palette.Entries[1] = colorSpace.vmethod_2(component).vmethod_0();
					}
					if (bitmap != null)
					{
						if (maskLow != null && maskHigh != null)
						{
							bitmap = this.ApplyColorKeyMaskToBitmap(bitmap, colorSpace, maskLow, maskHigh);
						}
						if (softMask != null)
						{
							bitmap = this.ApplySoftMaskToBitmap(bitmap, softMask);
						}
						else if (stencilMask != null)
						{
							bitmap = this.ApplyStencilMaskToBitmap(bitmap, stencilMask);
						}
						this.ApplyColorSpace(bitmap, colorSpace, invert, false);
					}
					// The saved palette is set on whatever bitmap the mask steps returned. invert
					// is cleared because it has already gone to the JBIG2 decoder.
					bitmap.Palette = palette;
					invert = false;
				}
				if (filter == "/JPXDecode")
				{
					// CMYK data, either named DeviceCMYK or a 4-component ICC space, is flagged so
					// the JPX decoder can convert it.
					bool isCmyk = false;
					if (colorSpace is NamedColorSpace && (colorSpace as NamedColorSpace).method_0() == "/DeviceCMYK")
					{
						isCmyk = true;
					}
					if (colorSpace is IccColorSpace && (colorSpace as IccColorSpace).method_1() == 4)
					{
						isCmyk = true;
					}
					JpxDecoder jpxDecoder = new JpxDecoder();
					bitmap = jpxDecoder.method_0(data, isCmyk);
					if (bitmap == null)
					{
						// When JPX decoding fails, data is cleared so the raw-sample fallback is
						// skipped and null is returned.
						data = null;
					}
					else
					{
						if (maskLow != null && maskHigh != null)
						{
							bitmap = this.ApplyColorKeyMaskToBitmap(bitmap, colorSpace, maskLow, maskHigh);
						}
						if (softMask != null)
						{
							bitmap = this.ApplySoftMaskToBitmap(bitmap, softMask);
						}
						else if (stencilMask != null)
						{
							bitmap = this.ApplyStencilMaskToBitmap(bitmap, stencilMask);
						}
						// The last argument skips indexed palette remapping for JPX output.
						this.ApplyColorSpace(bitmap, colorSpace, invert, true);
					}
					break;
				}
				if (filter == "/DCTDecode" || filter == "/DCT")
				{
					// CMYK-like, DeviceN-over-CMYK and Separation JPEGs have their samples decoded
					// here. Plain RGB and gray JPEGs are loaded by GDI+ from a MemoryStream kept
					// in imageStream, which must stay open while the bitmap is used.
					bool decodeSamples = false;
					if (colorSpace is NamedColorSpace && (colorSpace as NamedColorSpace).method_0() == "/DeviceCMYK")
					{
						decodeSamples = true;
					}
					if (colorSpace is IccColorSpace && (colorSpace as IccColorSpace).method_1() == 4)
					{
						decodeSamples = true;
					}
					if (colorSpace is DeviceNColorSpace)
					{
						if ((colorSpace as DeviceNColorSpace).vmethod_0() == "/DeviceCMYK")
						{
							decodeSamples = true;
						}
						if ((colorSpace as DeviceNColorSpace).vmethod_0() == "/ICCBased")
						{
							IccColorSpace alternateSpace = ((colorSpace as DeviceNColorSpace).method_2() as IccColorSpace);
							if (alternateSpace.method_1() == 4)
							{
								decodeSamples = true;
							}
						}
					}
					if (colorSpace is SeparationColorSpace)
					{
						decodeSamples = true;
					}
					if (!decodeSamples && data != null)
					{
						this.imageStream = new MemoryStream(data);
						bitmap = (Bitmap)Image.FromStream(this.imageStream, true);
						if (maskLow != null && maskHigh != null)
						{
							bitmap = this.ApplyColorKeyMaskToBitmap(bitmap, colorSpace, maskLow, maskHigh);
						}
						if (softMask != null)
						{
							bitmap = this.ApplySoftMaskToBitmap(bitmap, softMask);
						}
						else if (stencilMask != null)
						{
							bitmap = this.ApplyStencilMaskToBitmap(bitmap, stencilMask);
						}
						this.ApplyColorSpace(bitmap, colorSpace, invert, false);
					}
					if (decodeSamples)
					{
						// The decoded samples replace data, and the raw path after the loop
						// converts them with ConvertToBgra. Four components fill 4 bytes per
						// pixel. Three components fill 4 bytes with the fourth set to 0, or 255
						// when inverted. One component fills 1 byte per pixel.
						JpegDecoder jpegDecoder = new JpegDecoder(data, -1);
						jpegDecoder.Decode();
						if (jpegDecoder.GetComponentCount() == 4)
						{
							data = new byte[jpegDecoder.GetWidth() * 4 * jpegDecoder.GetHeight()];
							for (int pixel = 0; pixel < jpegDecoder.GetWidth() * jpegDecoder.GetHeight(); pixel++)
							{
								double component0 = jpegDecoder.ReadOutputSample();
								double component1 = jpegDecoder.ReadOutputSample();
								double component2 = jpegDecoder.ReadOutputSample();
								double component3 = jpegDecoder.ReadOutputSample();
								// Each sample is cast to a byte; with invert it becomes 255 minus
								// the sample, so invert is cleared afterward to stop the raw path
								// from flipping again.
								data[4 * pixel] = (invert ? ((byte)(255.0 - component0)) : ((byte)component0));
								data[4 * pixel + 1] = (invert ? ((byte)(255.0 - component1)) : ((byte)component1));
								data[4 * pixel + 2] = (invert ? ((byte)(255.0 - component2)) : ((byte)component2));
								data[4 * pixel + 3] = (invert ? ((byte)(255.0 - component3)) : ((byte)component3));
							}
						}
						if (jpegDecoder.GetComponentCount() == 3)
						{
							data = new byte[jpegDecoder.GetWidth() * 4 * jpegDecoder.GetHeight()];
							for (int pixel = 0; pixel < jpegDecoder.GetWidth() * jpegDecoder.GetHeight(); pixel++)
							{
								double component0 = jpegDecoder.ReadOutputSample();
								double component1 = jpegDecoder.ReadOutputSample();
								double component2 = jpegDecoder.ReadOutputSample();
								double component3 = 0.0;
								data[4 * pixel] = (invert ? ((byte)(255.0 - component0)) : ((byte)component0));
								data[4 * pixel + 1] = (invert ? ((byte)(255.0 - component1)) : ((byte)component1));
								data[4 * pixel + 2] = (invert ? ((byte)(255.0 - component2)) : ((byte)component2));
								data[4 * pixel + 3] = (invert ? ((byte)(255.0 - component3)) : ((byte)component3));
							}
						}
						if (jpegDecoder.GetComponentCount() == 1)
						{
							data = new byte[jpegDecoder.GetWidth() * jpegDecoder.GetHeight()];
							for (int pixel = 0; pixel < jpegDecoder.GetWidth() * jpegDecoder.GetHeight(); pixel++)
							{
								double component0 = jpegDecoder.ReadOutputSample();
								data[pixel] = (invert ? ((byte)(255.0 - component0)) : ((byte)component0));
							}
						}
						invert = false;
					}
					break;
				}
				if (filter == "/CCITTFaxDecode" || filter == "/CCF")
				{
					CcittDecoder ccittDecoder = new CcittDecoder();
					// The decoder starts at the image size. A /Columns entry that differs from the
					// width overrides it.
					ccittDecoder.method_1(width);
					ccittDecoder.method_2(height);
					if (decodeParms != null && decodeParms.method_0() > i)
					{
						PDFDictionary parms = decodeParms[i] as PDFDictionary;
						if (parms == null)
						{
							parms = (decodeParms[i] as PDFCosObject).method_0();
						}
						// /BlackIs1 defaults to false and is flipped when the first value of the
						// Decode array, explicit or default, is 1.
						ccittDecoder.method_5(parms.method_10("/BlackIs1", false));
						if ((decode[0] as PDFNumber).method_0() == 1.0)
						{
							ccittDecoder.method_5(!ccittDecoder.method_4());
						}
						ccittDecoder.method_6(parms.method_10("/EncodedByteAlign", false));
						ccittDecoder.method_7(parms.method_10("/EndOfLine", false));
						ccittDecoder.method_8(parms.method_10("/EndOfBlock", true));
						// /K picks the mode: negative gives const_2, zero gives const_0, positive
						// gives const_1.
						int encoding = parms.method_6("/K", 0);
						if (encoding < 0)
						{
							ccittDecoder.method_3(CcittEncodingMode.const_2);
						}
						if (encoding == 0)
						{
							ccittDecoder.method_3(CcittEncodingMode.const_0);
						}
						if (encoding > 0)
						{
							ccittDecoder.method_3(CcittEncodingMode.const_1);
						}
						int columns = parms.method_6("/Columns", -1);
						if (columns != width && columns != -1)
						{
							ccittDecoder.method_1(columns);
						}
					}
					ccittDecoder.method_0(data);
					this.imageStream = new MemoryStream();
					bitmap = ccittDecoder.method_9(this.imageStream);
					ColorPalette palette = bitmap.Palette;
					// For an indexed color space the CCITT bitmap palette is overwritten with the
					// indexed colors, one for each palette entry.
					if (this.imageObject.method_0()["/ColorSpace"] != null)
					{
						IndexedColorSpace indexedSpace = ColorSpace.smethod_0("", this.imageObject.method_0()["/ColorSpace"]) as IndexedColorSpace;
						if (indexedSpace != null)
						{
							Color[] colors = indexedSpace.method_2();
							for (int entry = 0; entry < palette.Entries.Length; entry++)
							{
								palette.Entries[entry] = colors[entry];
							}
						}
					}
					if (isImageMask)
					{
						palette.Entries[0] = Color.FromArgb(isImageMask ? 0 : 255, palette.Entries[0]);
						if (isImageMask && maskBothEntries)
						{
							palette.Entries[1] = Color.FromArgb(0, palette.Entries[1]);
						}
					}
					bitmap.Palette = palette;
					invert = false;
					// Only a stencil mask is applied on the CCITT path. Clearing it records that
					// it is done.
					if (stencilMask != null)
					{
						bitmap = this.ApplyStencilMaskToBitmap(bitmap, stencilMask);
						stencilMask = null;
					}
					break;
				}
				if (filter == "/RunLengthDecode" || filter == "/RL")
				{
					data = StreamFilters.RunLengthDecode(data);
				}
				if (filter == "/ASCIIHexDecode" || filter == "/AHx")
				{
					data = StreamFilters.AsciiHexDecode(data);
				}
				if (filter == "/ASCII85Decode" || filter == "/A85")
				{
					data = StreamFilters.Ascii85Decode(data);
				}
				// After inflating, a predictor is undone with this filter's parameters unless the
				// entry is PDFNull. The row size uses the image's bits per component: 8 bits, 3
				// colors and 100 columns give 300 bytes.
				if (filter == "/FlateDecode" || filter == "/Fl")
				{
					data = StreamFilters.FlateDecode(data);
					if (decodeParms != null && decodeParms.method_0() > i && !(decodeParms[i] is PDFNull))
					{
						PDFDictionary parms = decodeParms[i] as PDFDictionary;
						if (parms == null)
						{
							parms = (decodeParms[i] as PDFCosObject).method_0();
						}
						int predictor = parms.method_6("/Predictor", 1);
						int columns = parms.method_6("/Columns", width);
						int colors = parms.method_6("/Colors", 1);
						int bits = parms.method_6("/BitsPerComponent", 8);
						if (bits == -1)
						{
							bits = bitsPerComponent;
						}
						int rowBytes = (bitsPerComponent * colors * columns + 7) / 8;
						data = StreamFilters.UndoPredictor(data, predictor, bits, height, columns, colors, rowBytes);
						// After 4-bit predicted data, the conversion step reads one byte per
						// sample, because bitsPerComponent is set to 8.
						if (bits == 4)
						{
							bitsPerComponent = 8;
						}
					}
				}
				if (filter == "/LZWDecode" || filter == "/LZW")
				{
					PDFDictionary parms = null;
					if (decodeParms != null && decodeParms.method_0() > i)
					{
						// A PDFNull entry means this LZW filter has no parameters. Otherwise the
						// dictionary goes to LzwDecode and then sets up the predictor step.
						PDFNull nullParms = decodeParms[i] as PDFNull;
						if (nullParms == null)
						{
							parms = (decodeParms[i] as PDFDictionary);
							if (parms == null)
							{
								parms = (decodeParms[i] as PDFCosObject).method_0();
							}
						}
					}
					data = StreamFilters.LzwDecode(data, parms);
					if (parms != null)
					{
						int predictor = parms.method_6("/Predictor", 1);
						int columns = parms.method_6("/Columns", width);
						int colors = parms.method_6("/Colors", 1);
						int bits = parms.method_6("/BitsPerComponent", 8);
						int rowBytes = (bitsPerComponent * colors * columns + 7) / 8;
						data = StreamFilters.UndoPredictor(data, predictor, bits, height, columns, colors, rowBytes);
					}
				}
			}
			// Raw 1-bit gray, RGB or indexed data with no soft mask is copied straight into a 1bpp
			// indexed bitmap with a two-color palette, instead of being expanded to BGRA.
			if (bitmap == null && data != null && bitsPerComponent == 1 && (colorSpace.method_0() == "/DeviceGray" || colorSpace.method_0() == "/DeviceRGB" || colorSpace.method_0() == "/Indexed"))
			{
				if (softMask == null)
				{
					// GDI+ rounds 1bpp rows up to a multiple of 4 bytes, so each packed row is
					// copied into such a row. For width 50, 7 source bytes go into 8.
					int sourceRowBytes = (width + 7) / 8;
					int paddedRowBytes = (sourceRowBytes + 3) / 4 * 4;
					if (paddedRowBytes != sourceRowBytes / 4)
					{
						byte[] padded = new byte[paddedRowBytes * height];
						int remaining = data.Length;
						for (int row = 0; row < height; row++)
						{
							try
							{
								// Copying stops when the data runs out, and the remaining rows
								// stay zero. A failed copy sets row to height, which ends the
								// loop.
								int count = Math.Min(remaining, sourceRowBytes);
								if (count == 0)
								{
									break;
								}
								remaining -= count;
								Array.Copy(data, row * sourceRowBytes, padded, row * paddedRowBytes, count);
							}
							catch
							{
								row = height;
							}
						}
						data = padded;
					}
					bitmap = new Bitmap(width, height, PixelFormat.Format1bppIndexed);
					BitmapData bitmapData = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format1bppIndexed);
					Marshal.Copy(data, 0, bitmapData.Scan0, data.Length);
					bitmap.UnlockBits(bitmapData);
					ColorPalette palette = bitmap.Palette;
					if (colorSpace.method_0() == "/DeviceGray" || colorSpace.method_0() == "/DeviceRGB")
					{
						// Gray and RGB use black for bit 0 and white for bit 1, swapped when
						// inverted.
						if (!invert)
						{
							palette.Entries[0] = Color.Black;
							palette.Entries[1] = Color.White;
						}
						else
						{
							palette.Entries[0] = Color.White;
							palette.Entries[1] = Color.Black;
						}
					}
					else if (colorSpace.method_0() == "/Indexed")
					{
						IndexedColorSpace indexedSpace = colorSpace as IndexedColorSpace;
						Color[] colors = indexedSpace.method_2();
						// Palette indices inside the /Mask range are made transparent before the
						// first two colors are placed. When inverted, entries 0 and 1 swap.
						if (maskArray != null)
						{
							double[] maskRange = maskArray.method_7();
							for (int index = (int)maskRange[0]; index <= (int)maskRange[1]; index++)
							{
								if (index >= 0 && index < colors.Length)
								{
									colors[index] = Color.FromArgb(0, colors[index]);
								}
							}
						}
						if (!invert)
						{
							palette.Entries[0] = colors[0];
							if (colors.Length > 1)
							{
								palette.Entries[1] = colors[1];
							}
						}
						else
						{
							if (colors.Length > 1)
							{
								palette.Entries[0] = colors[1];
							}
							palette.Entries[1] = colors[0];
						}
					}
					bitmap.Palette = palette;
					data = null;
					if (stencilMask != null)
					{
						bitmap = this.ApplyStencilMaskToBitmap(bitmap, stencilMask);
					}
				}
			}
			if (bitmap == null && data != null)
			{
				// Raw samples are inverted here for 1 bit (bitwise NOT) and 8 bits (255 minus the
				// value), and invert is cleared. At 2 and 4 bits invert stays set, and ConvertGray
				// flips each level instead.
				if (invert)
				{
					if (bitsPerComponent == 1)
					{
						for (int index = 0; index < data.Length; index++)
						{
							data[index] = (byte)(~(int)data[index]);
						}
					}
					if (bitsPerComponent == 8)
					{
						for (int index = 0; index < data.Length; index++)
						{
							data[index] = (byte)(255 - data[index]);
						}
					}
					invert = false;
				}
				byte[] pixels = this.ConvertToBgra(data, width, height, bitsPerComponent, invert);
				data = null;
				// Indexed images handle their color key inside ConvertIndexed by index range, so
				// the RGB key is dropped here.
				if (colorSpace != null && colorSpace.method_0() == "/Indexed")
				{
					maskLow = null;
				}
				if (maskLow != null && maskHigh != null)
				{
					this.ApplyColorKeyMask(pixels, colorSpace, maskLow, maskHigh);
				}
				// When both are present the soft mask wins over the stencil mask. Either one may
				// change width and height.
				if (softMask != null)
				{
					this.ApplySoftMask(ref pixels, ref width, ref height, softMask);
				}
				else if (stencilMask != null)
				{
					this.ApplyStencilMask(ref pixels, ref width, ref height, stencilMask);
				}
				if (pixels != null)
				{
					// The bitmap is built at the possibly resized dimensions. The BGRA buffer's
					// row size, width*4, matches the 32bpp stride.
					bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
					Rectangle rect = new Rectangle(0, 0, width, height);
					BitmapData pixelData = bitmap.LockBits(rect, ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
					Marshal.Copy(pixels, 0, pixelData.Scan0, pixels.Length);
					bitmap.UnlockBits(pixelData);
					int byteCount = pixels.Length;
					pixels = null;
					// 5242880 bytes is 5 MiB. A 1200x1200 image (5,760,000 bytes) triggers a
					// collection and an 1100x1100 one does not.
					if (byteCount > 5242880)
					{
						GC.Collect();
					}
				}
			}
			return bitmap;
		}

		/// <summary>
		/// Redraws the codec bitmap into 32bpp ARGB so ApplySoftMask can work on 4-byte pixels with
		/// stride width*4. The source is disposed, so callers must use only the returned bitmap.
		/// </summary>
		private Bitmap ApplySoftMaskToBitmap(Bitmap source, PDFCosObject maskObject)
		{
			Bitmap bitmap = new Bitmap(source.Width, source.Height, PixelFormat.Format32bppArgb);
			Graphics graphics = Graphics.FromImage(bitmap);
			graphics.DrawImage(source, 0, 0, source.Width, source.Height);
			graphics.Dispose();
			source.Dispose();
			Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
			BitmapData bitmapData = bitmap.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
			byte[] pixels = new byte[bitmapData.Stride * bitmap.Height];
			Marshal.Copy(bitmapData.Scan0, pixels, 0, pixels.Length);
			int width = bitmap.Width;
			int height = bitmap.Height;
			this.ApplySoftMask(ref pixels, ref width, ref height, maskObject);
			// When the mask changed the size, the locked bitmap is dropped and a new one of the
			// mask size receives the buffer.
			if (height != bitmap.Height || width != bitmap.Width)
			{
				bitmap.UnlockBits(bitmapData);
				bitmap.Dispose();
				bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
				rect = new Rectangle(0, 0, width, height);
				bitmapData = bitmap.LockBits(rect, ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
			}
			Marshal.Copy(pixels, 0, bitmapData.Scan0, pixels.Length);
			bitmap.UnlockBits(bitmapData);
			return bitmap;
		}

		/// <summary>
		/// Same as the soft-mask wrapper, for stencil masks. The resolution is copied because
		/// DrawImage(image, x, y) scales by DPI; equal DPI keeps the draw pixel for pixel.
		/// </summary>
		private Bitmap ApplyStencilMaskToBitmap(Bitmap source, PDFCosObject maskObject)
		{
			Bitmap bitmap = new Bitmap(source.Width, source.Height, PixelFormat.Format32bppArgb);
			bitmap.SetResolution(source.HorizontalResolution, source.VerticalResolution);
			Graphics graphics = Graphics.FromImage(bitmap);
			graphics.DrawImage(source, 0, 0);
			graphics.Dispose();
			source.Dispose();
			Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
			BitmapData bitmapData = bitmap.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
			byte[] pixels = new byte[bitmapData.Stride * bitmap.Height];
			Marshal.Copy(bitmapData.Scan0, pixels, 0, pixels.Length);
			int width = bitmap.Width;
			int height = bitmap.Height;
			this.ApplyStencilMask(ref pixels, ref width, ref height, maskObject);
			if (height != bitmap.Height || width != bitmap.Width)
			{
				bitmap.UnlockBits(bitmapData);
				bitmap.Dispose();
				bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
				rect = new Rectangle(0, 0, width, height);
				bitmapData = bitmap.LockBits(rect, ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
			}
			Marshal.Copy(pixels, 0, bitmapData.Scan0, pixels.Length);
			bitmap.UnlockBits(bitmapData);
			return bitmap;
		}

		/// <summary>
		/// Converts to 32bpp ARGB and applies the color-key range in place. The source's resolution
		/// is set to the new bitmap's before drawing, and the source is then disposed.
		/// </summary>
		private Bitmap ApplyColorKeyMaskToBitmap(Bitmap source, ColorSpace colorSpace, ColorValue lowColor, ColorValue highColor)
		{
			Bitmap bitmap = new Bitmap(source.Width, source.Height, PixelFormat.Format32bppArgb);
			source.SetResolution(bitmap.HorizontalResolution, bitmap.VerticalResolution);
			Graphics graphics = Graphics.FromImage(bitmap);
			graphics.DrawImage(source, 0, 0, source.Width, source.Height);
			graphics.Dispose();
			source.Dispose();
			Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
			BitmapData bitmapData = bitmap.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
			byte[] pixels = new byte[bitmapData.Stride * bitmap.Height];
			Marshal.Copy(bitmapData.Scan0, pixels, 0, pixels.Length);
			this.ApplyColorKeyMask(pixels, colorSpace, lowColor, highColor);
			Marshal.Copy(pixels, 0, bitmapData.Scan0, pixels.Length);
			bitmap.UnlockBits(bitmapData);
			return bitmap;
		}

		/// <summary>
		/// Works on the bitmap in its own pixel format. Separation and Lab spaces recolor palettes
		/// or 24-bit pixels. Indexed spaces do too unless skipIndexed is set. Otherwise, when
		/// invert is set, only an 8bpp indexed bitmap has its index bytes flipped. The buffer is
		/// always copied back before unlocking.
		/// </summary>
		private void ApplyColorSpace(Bitmap bitmap, ColorSpace colorSpace, bool invert, bool skipIndexed)
		{
			int width = bitmap.Width;
			int height = bitmap.Height;
			Rectangle rect = new Rectangle(0, 0, width, height);
			BitmapData bitmapData = bitmap.LockBits(rect, ImageLockMode.ReadWrite, bitmap.PixelFormat);
			byte[] pixels = new byte[bitmapData.Stride * height];
			Marshal.Copy(bitmapData.Scan0, pixels, 0, pixels.Length);
			SeparationColorSpace separationSpace = colorSpace as SeparationColorSpace;
			if (separationSpace != null)
			{
				this.ApplySeparation(pixels, bitmap.PixelFormat, width, height, bitmapData.Stride, bitmap, separationSpace, invert);
			}
			else
			{
				LabColorSpace labSpace = colorSpace as LabColorSpace;
				if (labSpace != null)
				{
					this.ApplyLab(pixels, bitmap.PixelFormat, width, height, bitmapData.Stride, bitmap, labSpace);
				}
				else
				{
					IndexedColorSpace indexedSpace = colorSpace as IndexedColorSpace;
					if (indexedSpace != null && !skipIndexed)
					{
						this.ApplyIndexed(pixels, bitmap.PixelFormat, width, height, bitmapData.Stride, bitmap, indexedSpace, invert);
					}
					else if (invert)
					{
						PixelFormat pixelFormat = bitmap.PixelFormat;
						if (pixelFormat == PixelFormat.Format8bppIndexed)
						{
							for (int i = 0; i < pixels.Length; i++)
							{
								pixels[i] = (byte)(255 - pixels[i]);
							}
						}
					}
				}
			}
			Marshal.Copy(pixels, 0, bitmapData.Scan0, pixels.Length);
			bitmap.UnlockBits(bitmapData);
		}

		/// <summary>
		/// For an 8bpp palette, each entry's mean level (R+G+B)/765 becomes the tint, 1 minus that
		/// when inverted, and the pixel indices are left alone. White gives tint 1.0 and black
		/// gives 0. 24bpp pixels are recolored in place without invert. Other formats are not
		/// changed.
		/// </summary>
		private void ApplySeparation(byte[] pixels, PixelFormat pixelFormat, int width, int height, int stride, Bitmap bitmap, SeparationColorSpace separationSpace, bool invert)
		{
			if (pixelFormat == PixelFormat.Format8bppIndexed)
			{
				ColorPalette palette = bitmap.Palette;
				Color[] colors = new Color[palette.Entries.Length];
				for (int i = 0; i < colors.Length; i++)
				{
					Color color = palette.Entries[i];
					double[] tint = new double[]
					{
						(float)(color.R + color.G + color.B) / 765f
					};
					if (invert)
					{
						tint[0] = 1.0 - tint[0];
					}
					colors[i] = separationSpace.vmethod_2(tint).vmethod_0();
				}
				for (int j = 0; j < colors.Length; j++)
				{
					palette.Entries[j] = colors[j];
				}
				bitmap.Palette = palette;
			}
			if (pixelFormat == PixelFormat.Format24bppRgb)
			{
				for (int row = 0; row < height; row++)
				{
					for (int column = 0; column < width; column++)
					{
						int offset = row * stride + column * 3;
						double[] tint = new double[]
						{
							(float)((int)pixels[offset] + (int)pixels[offset + 1] + (int)pixels[offset + 2]) / 765f
						};
						Color color = separationSpace.vmethod_2(tint).vmethod_0();
						pixels[offset] = color.B;
						pixels[offset + 1] = color.G;
						pixels[offset + 2] = color.R;
					}
				}
			}
		}

		private void ApplyLab(byte[] pixels, PixelFormat pixelFormat, int width, int height, int stride, Bitmap bitmap, LabColorSpace labSpace)
		{
			// 0.39215686274509803 is 100/255, so the first channel's 255 becomes L = 100. The a
			// and b channels map 0..255 onto the range from method_1(): with [-100 100] for a, 0
			// gives -100 and 255 gives 100.
			double lightnessScale = 0.39215686274509803;
			double aScale = (labSpace.method_1()[1] - labSpace.method_1()[0]) / 255.0;
			double bScale = (labSpace.method_1()[3] - labSpace.method_1()[2]) / 255.0;
			if (pixelFormat == PixelFormat.Format8bppIndexed)
			{
				ColorPalette palette = bitmap.Palette;
				Color[] colors = new Color[palette.Entries.Length];
				// Only palette entries whose index appears in the pixels are recomputed. Other
				// entries become default Color, which is transparent black.
				for (int row = 0; row < height; row++)
				{
					for (int column = 0; column < width; column++)
					{
						int offset = row * stride + column;
						int index = (int)pixels[offset];
						Color color = palette.Entries[index];
						double[] lab = new double[3];
						lab[0] = lightnessScale * ((double)color.R);
						lab[1] = aScale * ((double)color.G) + labSpace.method_1()[0];
						lab[2] = bScale * ((double)color.B) + labSpace.method_1()[2];
						color = labSpace.vmethod_2(lab).vmethod_0();
						colors[index] = color;
					}
				}
				for (int k = 0; k < colors.Length; k++)
				{
					palette.Entries[k] = colors[k];
				}
				bitmap.Palette = palette;
			}
			if (pixelFormat == PixelFormat.Format24bppRgb)
			{
				for (int row = 0; row < height; row++)
				{
					for (int column = 0; column < width; column++)
					{
						int offset = row * stride + column * 3;
						double[] lab = new double[3];
						// In 24bpp memory order is B, G, R, so the red byte supplies L and the
						// blue byte supplies b.
						lab[0] = lightnessScale * ((double)pixels[offset + 2]);
						lab[1] = aScale * ((double)pixels[offset + 1]) + labSpace.method_1()[0];
						lab[2] = bScale * ((double)pixels[offset]) + labSpace.method_1()[2];
						Color color = labSpace.vmethod_2(lab).vmethod_0();
						pixels[offset] = color.B;
						pixels[offset + 1] = color.G;
						pixels[offset + 2] = color.R;
					}
				}
			}
		}

		/// <summary>
		/// For 8bpp, each index byte that occurs is converted by vmethod_1 and stored in the
		/// palette. Entries no pixel uses become transparent black. For 24bpp, the mean of the
		/// three bytes goes to vmethod_2 and the pixel is overwritten with the result.
		/// </summary>
		private void ApplyIndexed(byte[] pixels, PixelFormat pixelFormat, int width, int height, int stride, Bitmap bitmap, IndexedColorSpace indexedSpace, bool invert)
		{
			if (pixelFormat == PixelFormat.Format8bppIndexed)
			{
				byte[] component = new byte[1];
				ColorPalette palette = bitmap.Palette;
				Color[] colors = new Color[palette.Entries.Length];
				for (int row = 0; row < height; row++)
				{
					for (int column = 0; column < width; column++)
					{
						int offset = row * stride + column;
						component[0] = pixels[offset];
						Color color = indexedSpace.vmethod_1(component).vmethod_0();
						colors[(int)pixels[offset]] = color;
					}
				}
				for (int k = 0; k < colors.Length; k++)
				{
					palette.Entries[k] = colors[k];
				}
				bitmap.Palette = palette;
			}
			if (pixelFormat == PixelFormat.Format24bppRgb)
			{
				for (int row = 0; row < height; row++)
				{
					for (int column = 0; column < width; column++)
					{
						int offset = row * stride + column * 3;
						double[] level = new double[]
						{
							((double)pixels[offset] + (double)pixels[offset + 1] + (double)pixels[offset + 2]) / 3.0
						};
						Color color = indexedSpace.vmethod_2(level).vmethod_0();
						pixels[offset] = color.B;
						pixels[offset + 1] = color.G;
						pixels[offset + 2] = color.R;
					}
				}
			}
		}

		/// <summary>
		/// Rescales a BGRA buffer with high-quality bicubic interpolation through two temporary
		/// bitmaps and returns a new array of stride*newHeight bytes. The input must hold exactly
		/// width*4*height bytes, since it is copied into a 32bpp bitmap whose stride is width*4.
		/// </summary>
		internal static byte[] ResizeRgba(byte[] pixels, int width, int height, int newWidth, int newHeight)
		{
			Bitmap source = new Bitmap(width, height, PixelFormat.Format32bppArgb);
			Rectangle rect = new Rectangle(0, 0, width, height);
			BitmapData bitmapData = source.LockBits(rect, ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
			Marshal.Copy(pixels, 0, bitmapData.Scan0, pixels.Length);
			source.UnlockBits(bitmapData);
			Bitmap target = new Bitmap(newWidth, newHeight, PixelFormat.Format32bppArgb);
			Graphics graphics = Graphics.FromImage(target);
			graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
			graphics.DrawImage(source, new Rectangle(0, 0, newWidth, newHeight), new Rectangle(0, 0, width, height), GraphicsUnit.Pixel);
			graphics.Dispose();
			source.Dispose();
			rect = new Rectangle(0, 0, newWidth, newHeight);
			bitmapData = target.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
			pixels = new byte[bitmapData.Stride * newHeight];
			Marshal.Copy(bitmapData.Scan0, pixels, 0, pixels.Length);
			target.UnlockBits(bitmapData);
			target.Dispose();
			return pixels;
		}

		/// <summary>
		/// Set by Dispose so that a second call does nothing.
		/// </summary>
		private bool disposed;

		/// <summary>
		/// Holds a stream that is in use during decoding: the JPEG source for Image.FromStream, or
		/// the CCITT output. It is kept until Dispose.
		/// </summary>
		private MemoryStream imageStream;

		/// <summary>
		/// The image object whose dictionary and stream bytes DecodeBitmap and ConvertToBgra read.
		/// </summary>
		private PDFCosObject imageObject;
	}
}
