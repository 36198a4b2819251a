/*
 * Converts decoded image components into an uncompressed BMP, written byte by byte to a stream.
 * WriteBitmap checks the first component's depth, then takes a 24-bit colour path when the first
 * three components agree on separation and depth; otherwise it writes an 8-bit palette grayscale
 * image from component 0. Both writers start with WriteType's signature, then write the header
 * fields little-endian, then pixel rows bottom-up, each zero-padded to a multiple of 4 bytes.
 * Samples deeper than 8 bits are shifted down with rounding and clamped to 0..255.
 */
using System.IO;
using System.Text;
using BitMiracle.Jpeg2k;

internal static class BmpWriter
{
	/// <summary>
	/// Shared by both writers; it gets one info entry per call for each component deeper than 8
	/// bits.
	/// </summary>
	private static readonly DiagnosticLog logger = new DiagnosticLog("BitmapProducer");

	/// <summary>
	/// Save all channel of a bitmap image as grayscale or RGB image
	/// </summary>
	/// <param name="image">image to save</param>
	/// <param name="outputStream">stream to save in</param>
	public static void WriteBitmap(ImageData image, Stream outputStream)
	{
		var components = image.Components;
		J2kImageComponent component0 = components[0];

		// Only component 0's depth is checked; a 4-bit image throws before any byte reaches the
		// stream.
		if (component0.BitsPerPixel < 8)
			throw new J2kException(string.Format("Unsupported bits per pixel value: {0}. At least 8 bpp required.", component0.BitsPerPixel));

		// Fewer than three components, or mismatched ones, fall through to grayscale. Components
		// past the third are never written, so four matching components give a 24-bit file and the
		// fourth is dropped.
		if (components.Count >= 3)
		{
			J2kImageComponent component1 = components[1];
			J2kImageComponent component2 = components[2];

			// Separation and depth are compared but width and height are not, and WriteRGB indexes
			// all three components with component 0's width.
			if (component0.HorizontalSeparation == component1.HorizontalSeparation &&
				component1.HorizontalSeparation == component2.HorizontalSeparation &&
				component0.VerticalSeparation == component1.VerticalSeparation &&
				component1.VerticalSeparation == component2.VerticalSeparation &&
				component0.BitsPerPixel == component1.BitsPerPixel &&
				component1.BitsPerPixel == component2.BitsPerPixel)
			{
				WriteRGB(outputStream, component0, component1, component2);
				return;
			}
		}

		WriteGray(outputStream, component0);
	}

	/// <summary>
	/// Writes an 8-bit indexed BMP: a 14-byte file header, a 40-byte info header, a 256-entry gray
	/// palette, then one palette index byte per pixel.
	/// </summary>
	private static void WriteGray(Stream outputStream, J2kImageComponent firstComponent)
	{
		var width = firstComponent.Width;
		var height = firstComponent.Height;

		// write header

		WriteType(outputStream);

		// File size in bytes.
		// 54 (the size of the BMP header)
		// 1024 (the size of the color table)
		// height * width (the byte size of uncompressed image data)
		// height * (width % 2) (the byte size of padding pixels)
		outputStream.WriteByte((byte)(((height * width) + 54 + 1024 + (height * (width % 2))) & 0xff));
		outputStream.WriteByte((byte)((((height * width) + 54 + 1024 + (height * (width % 2))) >> 8) & 0xff));
		outputStream.WriteByte((byte)((((height * width) + 54 + 1024 + (height * (width % 2))) >> 16) & 0xff));
		outputStream.WriteByte((byte)((((height * width) + 54 + 1024 + (height * (width % 2))) >> 24) & 0xff));
		// Four reserved bytes, always zero.
		outputStream.WriteByte(0);
		outputStream.WriteByte(0);
		outputStream.WriteByte(0);
		outputStream.WriteByte(0);
		// Pixel data offset 1078 (54 + 1024) as little-endian: the low byte is 0x36 and the next
		// is 0x04, giving 0x0436.
		outputStream.WriteByte((byte)((54 + 1024) & 0xff));
		outputStream.WriteByte(4);
		outputStream.WriteByte(0);
		outputStream.WriteByte(0);
		// Info header size 40, followed by width and height; a positive height marks rows as
		// stored bottom-up, which is why the pixel loop starts at height - 1.
		outputStream.WriteByte(40);
		outputStream.WriteByte(0);
		outputStream.WriteByte(0);
		outputStream.WriteByte(0);
		outputStream.WriteByte((byte)(width & 0xff));
		outputStream.WriteByte((byte)((width >> 8) & 0xff));
		outputStream.WriteByte((byte)((width >> 16) & 0xff));
		outputStream.WriteByte((byte)((width >> 24) & 0xff));
		outputStream.WriteByte((byte)(height & 0xff));
		outputStream.WriteByte((byte)((height >> 8) & 0xff));
		outputStream.WriteByte((byte)((height >> 16) & 0xff));
		outputStream.WriteByte((byte)((height >> 24) & 0xff));
		// One colour plane, then 8 bits per pixel, then compression 0, meaning uncompressed.
		outputStream.WriteByte(1);
		outputStream.WriteByte(0);
		outputStream.WriteByte(8);
		outputStream.WriteByte(0);
		outputStream.WriteByte(0);
		outputStream.WriteByte(0);
		outputStream.WriteByte(0);
		outputStream.WriteByte(0);
		// Image data size field, built from the same data term as the file size without the header
		// and palette.
		outputStream.WriteByte((byte)(((height * width) + (height * (width % 2))) & 0xff));
		outputStream.WriteByte((byte)((((height * width) + (height * (width % 2))) >> 8) & 0xff));
		outputStream.WriteByte((byte)((((height * width) + (height * (width % 2))) >> 16) & 0xff));
		outputStream.WriteByte((byte)((((height * width) + (height * (width % 2))) >> 24) & 0xff));
		// Horizontal then vertical resolution, the same 32-bit value for both.
		outputStream.WriteByte(154);
		outputStream.WriteByte(30);
		outputStream.WriteByte(0);
		outputStream.WriteByte(0);
		outputStream.WriteByte(154);
		outputStream.WriteByte(30);
		outputStream.WriteByte(0);
		outputStream.WriteByte(0);
		// Colours used and important colours, both 256 (bytes 0, 1, 0, 0), matching the palette
		// written below.
		outputStream.WriteByte(0);
		outputStream.WriteByte(1);
		outputStream.WriteByte(0);
		outputStream.WriteByte(0);
		outputStream.WriteByte(0);
		outputStream.WriteByte(1);
		outputStream.WriteByte(0);
		outputStream.WriteByte(0);

		// write grayscale table
		int componentTruncation = 0;
		// componentTruncation is the number of low bits to drop: 12-bit samples give 4, while
		// 8-bit samples give 0 and pass through unchanged.
		if (firstComponent.BitsPerPixel > 8)
		{
			// Truncate.
			componentTruncation = firstComponent.BitsPerPixel - 8;
			logger.LogInfo("Truncating component 0 from {Actual} bits to 8 bits", new object[] { firstComponent.BitsPerPixel });
		}

		// Palette entry i has blue, green and red all equal to i plus a zero reserved byte, so
		// index i shows as gray level i.
		for (int i = 0; i < 256; i++)
		{
			outputStream.WriteByte((byte)i);
			outputStream.WriteByte((byte)i);
			outputStream.WriteByte((byte)i);
			outputStream.WriteByte(0);
		}

		// write image data

		var component0Pixels = firstComponent.GetPixels();

		// The last image row (y = height - 1) is written first to match the bottom-up layout.
		for (int y = height - 1; y >= 0; y--)
		{
			int row = y * width;
			for (int x = 0; x < width; x++)
			{
				int value = component0Pixels.method_0(row + x);

				// Shifts off the low bits and adds the highest dropped bit, rounding to nearest.
				// With 10-bit input (truncation 2): 513 gives 128 + 0 = 128, 514 gives 128 + 1 =
				// 129, and 1023 gives 255 + 1 = 256, clamped below. With truncation 0, C# masks
				// the shift count -1 to 31, which adds 0 for non-negative values.
				value = (value >> componentTruncation) + ((value >> (componentTruncation - 1)) % 2);
				// The clamp keeps the byte cast from wrapping; without it 256 would be written as
				// 0.
				if (value > 255)
				{
					value = 255;
				}
				else if (value < 0)
				{
					value = 0;
				}

				outputStream.WriteByte((byte)(value));
				// This is true only at x = width - 1, so padding follows each row's last pixel.
				if ((x + 1) % width == 0)
				{
					// Each row in BMP has to be 4-byte aligned.
					for (int i = (width % 4) != 0 ? (4 - (width % 4)) : 0; i > 0; i--)
					{
						outputStream.WriteByte(0);
					}
				}
			}
		}
	}

	/// <summary>
	/// Writes a 24-bit BMP with no palette. The header has the same shape as in WriteGray, but
	/// pixel data starts right after the 54 header bytes.
	/// </summary>
	private static void WriteRGB(Stream outputStream, J2kImageComponent firstComponent, J2kImageComponent secondComponent, J2kImageComponent thirdComponent)
	{
		var width = firstComponent.Width;
		var height = firstComponent.Height;

		// write header

		WriteType(outputStream);

		// File size in bytes.
		// 54 (the size of the BMP header)
		// height * width (the byte size of uncompressed image data)
		// height * (width % 2) (the byte size of padding pixels)
		outputStream.WriteByte((byte)(((height * width * 3) + (3 * height * (width % 2)) + 54) & 0xff));
		outputStream.WriteByte((byte)((((height * width * 3) + (3 * height * (width % 2)) + 54) >> 8) & 0xff));
		outputStream.WriteByte((byte)((((height * width * 3) + (3 * height * (width % 2)) + 54) >> 16) & 0xff));
		outputStream.WriteByte((byte)((((height * width * 3) + (3 * height * (width % 2)) + 54) >> 24) & 0xff));
		outputStream.WriteByte(0);
		outputStream.WriteByte(0);
		outputStream.WriteByte(0);
		outputStream.WriteByte(0);
		// Pixel data offset 54, since no colour table follows the header.
		outputStream.WriteByte(54);
		outputStream.WriteByte(0);
		outputStream.WriteByte(0);
		outputStream.WriteByte(0);
		outputStream.WriteByte(40);
		outputStream.WriteByte(0);
		outputStream.WriteByte(0);
		outputStream.WriteByte(0);
		outputStream.WriteByte((byte)(width & 0xff));
		outputStream.WriteByte((byte)((width >> 8) & 0xff));
		outputStream.WriteByte((byte)((width >> 16) & 0xff));
		outputStream.WriteByte((byte)((width >> 24) & 0xff));
		outputStream.WriteByte((byte)(height & 0xff));
		outputStream.WriteByte((byte)((height >> 8) & 0xff));
		outputStream.WriteByte((byte)((height >> 16) & 0xff));
		outputStream.WriteByte((byte)((height >> 24) & 0xff));
		outputStream.WriteByte(1);
		outputStream.WriteByte(0);
		// 24 bits per pixel, three bytes per pixel.
		outputStream.WriteByte(24);
		outputStream.WriteByte(0);
		outputStream.WriteByte(0);
		outputStream.WriteByte(0);
		outputStream.WriteByte(0);
		outputStream.WriteByte(0);
		// Image data size field, counting three bytes per pixel.
		outputStream.WriteByte((byte)(((3 * height * width) + (3 * height * (width % 2))) & 0xff));
		outputStream.WriteByte((byte)((((height * width * 3) + (3 * height * (width % 2))) >> 8) & 0xff));
		outputStream.WriteByte((byte)((((height * width * 3) + (3 * height * (width % 2))) >> 16) & 0xff));
		outputStream.WriteByte((byte)((((height * width * 3) + (3 * height * (width % 2))) >> 24) & 0xff));
		outputStream.WriteByte(154);
		outputStream.WriteByte(30);
		outputStream.WriteByte(0);
		outputStream.WriteByte(0);
		outputStream.WriteByte(154);
		outputStream.WriteByte(30);
		outputStream.WriteByte(0);
		outputStream.WriteByte(0);
		// Colours used and important colours are both zero, since this file carries no palette.
		outputStream.WriteByte(0);
		outputStream.WriteByte(0);
		outputStream.WriteByte(0);
		outputStream.WriteByte(0);
		outputStream.WriteByte(0);
		outputStream.WriteByte(0);
		outputStream.WriteByte(0);
		outputStream.WriteByte(0);

		// write image data
		int component0Truncation = 0;
		// Each of the three components gets its own shift and log entry; when called through
		// WriteBitmap all three depths are equal, so the shifts match.
		if (firstComponent.BitsPerPixel > 8)
		{
			// Truncate.
			component0Truncation = firstComponent.BitsPerPixel - 8;
			logger.LogInfo("Truncating component 0 from {Actual} bits to 8 bits", new object[] { firstComponent.BitsPerPixel });
		}

		int component1Truncation = 0;
		if (secondComponent.BitsPerPixel > 8)
		{
			// Truncate.
			component1Truncation = secondComponent.BitsPerPixel - 8;
			logger.LogInfo("Truncating component 1 from {Actual} bits to 8 bits", new object[] { secondComponent.BitsPerPixel });
		}

		int component2Truncation = 0;
		if (thirdComponent.BitsPerPixel > 8)
		{
			// Truncate.
			component2Truncation = thirdComponent.BitsPerPixel - 8;
			logger.LogInfo("Truncating component 2 from {Actual} bits to 8 bits", new object[] { thirdComponent.BitsPerPixel });
		}

		var component0Pixels = firstComponent.GetPixels();
		var component1Pixels = secondComponent.GetPixels();
		var component2Pixels = thirdComponent.GetPixels();

		for (int y = height - 1; y >= 0; y--)
		{
			int row = y * width;
			for (int x = 0; x < width; x++)
			{
				int blue = component0Pixels.method_0(row + x);
				// Same round-and-clamp as in WriteGray, applied separately to each component.
				blue = (blue >> component0Truncation) + ((blue >> (component0Truncation - 1)) % 2);
				if (blue > 255)
				{
					blue = 255;
				}
				else if (blue < 0)
				{
					blue = 0;
				}

				byte bblue = (byte)blue;

				int green = component1Pixels.method_0(row + x);
				green = (green >> component1Truncation) + ((green >> (component1Truncation - 1)) % 2);
				if (green > 255)
				{
					green = 255;
				}
				else if (green < 0)
				{
					green = 0;
				}

				byte bgreen = (byte)green;

				int red = component2Pixels.method_0(row + x);
				red = (red >> component2Truncation) + ((red >> (component2Truncation - 1)) % 2);
				if (red > 255)
				{
					red = 255;
				}
				else if (red < 0)
				{
					red = 0;
				}

				byte bred = (byte)red;

				// BMP stores each pixel as blue, green, red, so writing component 2 first places
				// it in the blue byte and puts component 0 in the red byte.
				outputStream.WriteByte(bred);
				outputStream.WriteByte(bgreen);
				outputStream.WriteByte(bblue);
				if ((x + 1) % width == 0)
				{
					// Each row in BMP has to be 4-byte aligned.
					for (int i = ((3 * width) % 4) != 0 ? (4 - ((3 * width) % 4)) : 0; i > 0; i--)
					{
						outputStream.WriteByte(0);
					}
				}
			}
		}
	}

	/// <summary>
	/// Write BMP type.
	/// </summary>
	/// <param name="outputStream">stream to save type to</param>
	private static void WriteType(Stream outputStream)
	{
		// Writes the 2-byte ASCII signature that opens the BMP file header; both writers call this
		// first.
		var tt = Encoding.ASCII.GetBytes("BM");
		outputStream.Write(tt, 0, tt.Length);
	}
}
