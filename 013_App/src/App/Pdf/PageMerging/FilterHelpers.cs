/*
 * Decodes and encodes PDF stream data and offers small byte, string and XML helpers, all static
 * and sharing no state. ApplyFilters reads a filter list such as "[/FlateDecode /ASCII85Decode]"
 * and runs the matching decoders in the listed order, each taking the previous one's output.
 * Predictors are not applied there; ApplyPredictor and ApplyHorizontalPredictor are called
 * separately for that. For writing, CompressWithCipher deflates and then passes the result to a
 * StandardSecurityHandler, and the ApplyCipher methods encrypt or decrypt with that handler,
 * optionally formatting through ToHexLiteral. The rest escape PDF names, read and write big-endian
 * integers and search byte arrays.
 */
using System;
using System.IO;
using System.Drawing;
using System.Text;
using System.Xml;
using System.Drawing.Imaging;
using System.Resources;
using System.Runtime.InteropServices;
using System.Globalization;

using GARSALIX.Components.PDFEngine.PDFObjects;

using App.Rendering;
using App.PdfUtilities;
using Compression.Zlib;
using CMapMapping;
using ColorCore;
using PdfEncryption;
using App.Forms;

namespace App.Pdf.PageMerging
{
	internal class FilterHelpers
	{
		internal FilterHelpers()
		{
		}

		internal static XmlNode SelectNode(XmlNode root, string path)
		{
			return SelectNodeByAttribute(root, path, null, null);
		}

		/// <summary>
		/// Walks from root one path segment at a time, taking the first child whose Name equals the
		/// segment; '/' and '\' both separate, and empty segments are dropped. The attribute test
		/// applies only to the last segment, where the first same-named child with a matching
		/// attribute value wins. Any unmatched segment gives null, and so does an empty or
		/// separator-only path, rather than root.
		/// </summary>
		internal static XmlNode SelectNodeByAttribute(XmlNode root, string path, string attributeName, string attributeValue)
		{
			XmlNode current = null;
			string[] parts = path.Split(new char[]
			{
				'\\',
				'/'
			}, StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length != 0)
			{
				current = root;
				for (int i = 0; i < parts.Length; i++)
				{
					bool found = false;
					foreach (XmlNode child in current.ChildNodes)
					{
						if (child.Name == parts[i])
						{
							// Intermediate segments, and lookups without an attribute, accept the
							// first name match.
							if (attributeName == null || i != parts.Length - 1)
							{
								current = child;
								found = true;
								break;
							}
							if (child.Attributes[attributeName] != null && child.Attributes[attributeName].Value == attributeValue)
							{
								current = child;
								found = true;
								break;
							}
						}
					}
					if (!found)
					{
						current = null;
						break;
					}
				}
			}
			return current;
		}

		/// <summary>
		/// Encoding.ASCII turns characters outside 0-127 into '?', so those characters are not
		/// kept.
		/// </summary>
		internal static void WriteAsciiString(Stream stream, string text)
		{
			byte[] bytes = Encoding.ASCII.GetBytes(text);
			stream.Write(bytes, 0, bytes.Length);
		}

		/// <summary>
		/// True as soon as a character above U+00FF appears, meaning it cannot fit in one byte; an
		/// empty string gives false.
		/// </summary>
		public static bool ContainsWideChar(string text)
		{
			int index = 0;
			bool result;
			while (index < text.Length)
			{
				if (text[index] > '\u00ff')
				{
					result = true;
					return result;
				}
				index++;
			}
			result = false;
			return result;
		}

		/// <summary>
		/// Each character is cast to a byte, keeping only its low 8 bits, and written as #XX when
		/// it is a delimiter, whitespace, above 127 or '#' itself; for example "a#b" becomes
		/// "a#23b".
		/// </summary>
		public static string EscapeName(string name)
		{
			StringBuilder stringBuilder = new StringBuilder();
			for (int i = 0; i < name.Length; i++)
			{
				if (PdfLexer.IsDelimiter((byte)name[i]) || PdfLexer.IsWhiteSpace((byte)name[i]) || (byte)name[i] > 127 || name[i] == '#')
				{
					stringBuilder.AppendFormat("#{0:X2}", (byte)name[i]);
				}
				else
				{
					stringBuilder.Append(name[i]);
				}
			}
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Reverses EscapeName: "a#23b" gives "a#b", with i jumping past the two digits. When the
		/// two characters after '#' are not hex, the '#' is kept literally and scanning continues
		/// from the next character. Null gives an empty string.
		/// </summary>
		public static string UnescapeName(string name)
		{
			string result;
			if (name == null)
			{
				result = "";
			}
			else
			{
				StringBuilder stringBuilder = new StringBuilder();
				for (int i = 0; i < name.Length; i++)
				{
					if (name[i] == '#' && i + 2 < name.Length)
					{
						string value = name.Substring(i + 1, 2);
						int code = -1;
						if (int.TryParse(value, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out code))
						{
							stringBuilder.Append((char)code);
							i += 2;
						}
						else
						{
							stringBuilder.Append(name[i]);
						}
					}
					else
					{
						stringBuilder.Append(name[i]);
					}
				}
				result = stringBuilder.ToString();
			}
			return result;
		}

		internal static bool IsEmptyString(string text)
		{
			return text == null || text.Length == 0;
		}

		/// <summary>
		/// Reads the last byte first, multiplying the place value by 256 each step, so {0x01, 0x02}
		/// gives 2 + 1 × 256 = 258. Lengths up to 4 fit an int.
		/// </summary>
		internal static int ReadBigEndianInt(byte[] data, int offset, int length)
		{
			int value = 0;
			long multiplier = 1L;
			for (int i = length - 1; i >= 0; i--)
			{
				value += data[offset + i] * (int)multiplier;
				multiplier *= 256L;
			}
			return value;
		}

		/// <summary>
		/// Same as ReadBigEndianInt but sums in long, so up to 8 bytes fit.
		/// </summary>
		internal static long ReadBigEndianLong(byte[] data, int offset, int length)
		{
			long value = 0L;
			long multiplier = 1L;
			for (int i = length - 1; i >= 0; i--)
			{
				value += data[offset + i] * multiplier;
				multiplier *= 256L;
			}
			return value;
		}

		/// <summary>
		/// Writes the top count bytes of the low 32 bits, high byte first: for 0x01020304, count 4
		/// writes 01 02 03 04 and count 2 writes 01 02. Other counts write nothing. ASCII85 partial
		/// groups depend on this, since their data sits in the high bytes.
		/// </summary>
		internal static void WriteBigEndianBytes(MemoryStream stream, long value, int count)
		{
			switch (count)
			{
				case 1:
				{
					stream.WriteByte((byte)(value >> 24));
					break;
				}
				case 2:
				{
					stream.WriteByte((byte)(value >> 24));
					stream.WriteByte((byte)(value >> 16));
					break;
				}
				case 3:
				{
					stream.WriteByte((byte)(value >> 24));
					stream.WriteByte((byte)(value >> 16));
					stream.WriteByte((byte)(value >> 8));
					break;
				}
				case 4:
				{
					stream.WriteByte((byte)(value >> 24));
					stream.WriteByte((byte)(value >> 16));
					stream.WriteByte((byte)(value >> 8));
					stream.WriteByte((byte)value);
					break;
				}
				default:
				{
					break;
				}
			}
		}

		internal static byte[] DecodeAscii85(byte[] data)
		{
			byte[] result;
			if (data == null)
			{
				result = null;
			}
			else
			{
				// Place values 85^4 down to 85^0, indexed by the character's position within a
				// five-character group.
				long[] powers = new long[]
				{
					52200625L,
					614125L,
					7225L,
					85L,
					1L
				};
				MemoryStream memoryStream = new MemoryStream();
				long value = 0L;
				int count = 0;
				bool finished = false;
				for (int i = 0; i < data.Length && !finished; i++)
				{
					int code = data[i];
					// These bytes are skipped anywhere, even in the middle of a group.
					if (code == 0 || (code >= 8 && code <= 10) || code == 12 || code == 13 || code == 32 || code == 177)
					{
						continue;
					}
					// 'z' stands for four zero bytes and is only allowed between groups.
					if (code == 122)
					{
						if (count != 0)
						{
							throw new FilterException("z inside ASCII85 5bytes packet");
						}
						FilterHelpers.WriteBigEndianBytes(memoryStream, 0L, 4);
						continue;
					}
					// '~' ends decoding. A partial group of n characters first adds powers[n-1] to
					// round its value up, then writes its top n-1 bytes; two characters, for
					// example, add 614125 and write one byte.
					if (code == 126)
					{
						if (count > 0)
						{
							count--;
							value += powers[count];
							FilterHelpers.WriteBigEndianBytes(memoryStream, value, count);
						}
						finished = true;
						continue;
					}
					if (code < 33 || code > 117)
					{
						throw new FilterException(string.Format("Bad character in ASCII85 stream: {0:c}", code));
					}
					// Only '!' to 'u' (33 to 117) carry digits, each worth code minus 33; five
					// digits fill a group and give four bytes.
					value += (code - 33) * powers[count++];
					if (count == 5)
					{
						FilterHelpers.WriteBigEndianBytes(memoryStream, value, 4);
						count = 0;
						value = 0L;
					}
				}
				result = memoryStream.ToArray();
			}
			return result;
		}

		/// <summary>
		/// A length byte L below 128 copies the next L+1 bytes literally; a byte above 128 repeats
		/// the following byte 257-L times, so 254 gives three copies. A length of 128, or a repeat
		/// with no byte after it, stops decoding.
		/// </summary>
		internal static byte[] DecodeRunLength(byte[] data)
		{
			byte[] result;
			if (data == null)
			{
				result = null;
			}
			else
			{
				MemoryStream memoryStream = new MemoryStream();
				for (int i = 0; i < data.Length; i++)
				{
					int length = data[i];
					if (length < 128)
					{
						// The literal run is written only when at least one byte follows it; the
						// index still moves past the run either way.
						if (i + 1 + length + 1 < data.Length)
						{
							memoryStream.Write(data, i + 1, length + 1);
						}
						i = i + length + 1;
					}
					else
					{
						if (length <= 128 || i + 1 >= data.Length)
						{
							break;
						}
						byte value = data[i + 1];
						for (int j = 0; j < 257 - length; j++)
						{
							memoryStream.WriteByte(value);
						}
						i++;
					}
				}
				result = memoryStream.ToArray();
			}
			return result;
		}

		/// <summary>
		/// Pairs hex digits while skipping every non-hex byte, so "4 1" decodes to 0x41. A lone
		/// trailing digit has no partner and is dropped.
		/// </summary>
		internal static byte[] DecodeAsciiHex(byte[] data)
		{
			byte[] result;
			if (data == null)
			{
				result = null;
			}
			else
			{
				MemoryStream memoryStream = new MemoryStream();
				int i = 0;
				while (i < data.Length)
				{
					int high = -1;
					while (high == -1 && i < data.Length)
					{
						high = FilterHelpers.HexDigitValue(data[i]);
						i++;
					}
					int low = -1;
					while (low == -1 && i < data.Length)
					{
						low = FilterHelpers.HexDigitValue(data[i]);
						i++;
					}
					if (high != -1 && low != -1)
					{
						byte value = (byte)(high * 16 + low);
						memoryStream.WriteByte(value);
					}
				}
				byte[] decoded = memoryStream.ToArray();
				memoryStream.Dispose();
				result = decoded;
			}
			return result;
		}

		/// <summary>
		/// -1 marks a non-hex byte, which DecodeAsciiHex skips.
		/// </summary>
		private static int HexDigitValue(byte digit)
		{
			int result;
			if (digit >= 48 && digit <= 57)
			{
				result = digit - 48;
			}
			else if (digit >= 65 && digit <= 70)
			{
				result = digit - 65 + 10;
			}
			else if (digit >= 97 && digit <= 102)
			{
				result = digit - 97 + 10;
			}
			else
			{
				result = -1;
			}
			return result;
		}

		internal static byte[] FlateDecompress(byte[] data)
		{
			byte[] result;
			if (data == null)
			{
				result = null;
			}
			else
			{
				MemoryStream memoryStream = new MemoryStream();
				Deflater deflater = new Deflater(memoryStream, ZlibMode.Decompress, ZlibCompressionLevel.Default);
				// Errors are swallowed, so corrupt input returns whatever the decompressor wrote
				// to the stream before the failure, possibly nothing.
				try
				{
					deflater.Write(data, 0, data.Length);
					deflater.Finish();
					deflater.Close();
				}
				catch
				{
				}
				byte[] decoded = memoryStream.ToArray();
				memoryStream.Dispose();
				result = decoded;
			}
			return result;
		}

		internal static byte[] LzwDecompress(byte[] data, PDFDictionary parameters)
		{
			byte[] result;
			if (data == null)
			{
				result = null;
			}
			else
			{
				// The decoder takes no parameters (an /EarlyChange entry is not read); callers apply any predictor.
				LzwDecoder decoder = new LzwDecoder();
				result = decoder.Decode(data);
			}
			return result;
		}

		/// <summary>
		/// Decodes the image with GDI+, locks it as 24bpp RGB and keeps the first byte of each
		/// pixel. GDI+ stores that format as blue, green, red, so this is the blue channel. The
		/// output is width × height bytes with no row padding.
		/// </summary>
		internal static byte[] ExtractBitmapChannel(byte[] data)
		{
			byte[] result;
			if (data == null)
			{
				result = null;
			}
			else
			{
				int bytesPerPixel = 3;
				int width = 0;
				int height = 0;
				MemoryStream stream = new MemoryStream(data);
				Bitmap bitmap = new Bitmap(stream);
				Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
				width = rect.Width;
				height = rect.Height;
				BitmapData bitmapData = bitmap.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
				int stride = bitmapData.Stride;
				byte[] pixels = new byte[stride * rect.Height];
				Marshal.Copy(bitmapData.Scan0, pixels, 0, pixels.Length);
				bitmap.UnlockBits(bitmapData);
				bitmap.Dispose();
				stream.Dispose();
				byte[] channel = new byte[width * height];
				for (int y = 0; y < height; y++)
				{
					for (int x = 0; x < width; x++)
					{
						// The source index uses stride because GDI+ pads each row to a multiple of
						// 4 bytes; a 3-pixel row takes 12 bytes, not 9.
						channel[y * width + x] = pixels[y * stride + bytesPerPixel * x];
					}
				}
				result = channel;
			}
			return result;
		}

		internal static byte[] ApplyFilters(byte[] data, string filters)
		{
			byte[] result;
			if (data == null)
			{
				result = null;
			}
			else
			{
				// Splitting on spaces, brackets and '/' turns "[/FlateDecode /A85]" into names
				// with empty tokens between them. The empty tokens hit the default case and change
				// nothing.
				string[] names = filters.Split(new char[]
				{
					' ',
					'[',
					']',
					'/'
				});
				foreach (string name in names)
				{
					string filter = name.Trim().ToLowerInvariant();
					switch (filter)
					{
						case "a85":
						case "ascii85decode":
						{
							data = FilterHelpers.DecodeAscii85(data);
							break;
						}
						case "asciihexdecode":
						{
							data = FilterHelpers.DecodeAsciiHex(data);
							break;
						}
						case "runlengthdecode":
						{
							data = FilterHelpers.DecodeRunLength(data);
							break;
						}
						case "lzwdecode":
						{
							// LZW gets an empty dictionary, so no decode parameters reach it.
							data = FilterHelpers.LzwDecompress(data, new PDFDictionary());
							break;
						}
						case "fl":
						case "flatedecode":
						{
							data = FilterHelpers.FlateDecompress(data);
							break;
						}
						case "dct":
						case "dctdecode":
						{
							data = FilterHelpers.ExtractBitmapChannel(data);
							break;
						}
						default:
						{
							break;
						}
					}
				}
				result = data;
			}
			return result;
		}

		/// <summary>
		/// Predictor 2 undoes horizontal differencing on 8-bit samples: each component adds the
		/// same component of the previous pixel in its row, so with colors 1 the row {10, 5, 3}
		/// becomes {10, 15, 18}. Components 0, 1-2 and 3 are handled when colors is at least 1, 3
		/// and 4 respectively.
		/// </summary>
		internal static byte[] ApplyPredictor(byte[] data, int predictor, int bitsPerComponent, int rows, int columns, int colors, int reserved)
		{
			byte[] output = data;
			if (predictor == 2)
			{
				output = new byte[data.Length];
				long rowSize = (long)columns * colors;
				int rowCount = rows;
				// rowCount is clamped to the rows the data really holds; bytes past them stay zero
				// in the new array.
				if (rowSize <= 0L)
				{
					rowCount = 0;
				}
				else if (rowCount > data.Length / rowSize)
				{
					rowCount = (int)(data.Length / rowSize);
				}
				for (int row = 0; row < rowCount; row++)
				{
					if (colors >= 1)
					{
						output[row * columns * colors] = data[row * columns * colors];
					}
					if (colors >= 3)
					{
						output[row * columns * colors + 1] = data[row * columns * colors + 1];
						output[row * columns * colors + 2] = data[row * columns * colors + 2];
					}
					if (colors >= 4)
					{
						output[row * columns * colors + 3] = data[row * columns * colors + 3];
					}
					for (int column = 1; column < columns; column++)
					{
						if (colors >= 1)
						{
							output[row * columns * colors + colors * column] = (byte)(data[row * columns * colors + colors * column] + output[row * columns * colors + colors * (column - 1)] & 255);
						}
						if (colors >= 3)
						{
							output[row * columns * colors + colors * column + 1] = (byte)(data[row * columns * colors + colors * column + 1] + output[row * columns * colors + colors * (column - 1) + 1] & 255);
							output[row * columns * colors + colors * column + 2] = (byte)(data[row * columns * colors + colors * column + 2] + output[row * columns * colors + colors * (column - 1) + 2] & 255);
						}
						if (colors >= 4)
						{
							output[row * columns * colors + colors * column + 3] = (byte)(data[row * columns * colors + colors * column + 3] + output[row * columns * colors + colors * (column - 1) + 3] & 255);
						}
					}
				}
			}
			// Predictors 10 and up are PNG. Row and pixel sizes in bytes round up, so 8 bits, 3
			// colors and 100 columns give 300-byte rows and 3-byte pixels. When the sizes are
			// impossible, the data comes back undecoded.
			if (predictor >= 10)
			{
				long rowLengthValue = ((long)bitsPerComponent * colors * columns + 7L) / 8L;
				long bytesPerPixelValue = ((long)bitsPerComponent * colors + 7L) / 8L;
				if (bytesPerPixelValue < 1L || rowLengthValue < bytesPerPixelValue || rowLengthValue > data.Length)
				{
					return output;
				}
				int rowLength = (int)rowLengthValue;
				int bytesPerPixel = (int)bytesPerPixelValue;
				output = FilterHelpers.DecodePngPredictor(data, rowLength, bytesPerPixel);
				return output;
			}
			return output;
		}

		/// <summary>
		/// Each row is one PNG filter-type byte followed by rowLength bytes. An unknown type, or the
		/// end of the data, ends decoding without writing a row; a short final row is written last.
		/// </summary>
		private static byte[] DecodePngPredictor(byte[] data, int rowLength, int bytesPerPixel)
		{
			MemoryStream input = new MemoryStream(data);
			MemoryStream output = new MemoryStream();
			byte[] rawRow = new byte[rowLength];
			byte[] row = new byte[rowLength];
			byte[] previousRow = new byte[rowLength];
			input.Position = 0L;
			// ReadByte returns -1 at the end of the data, which falls into the default case and
			// stops decoding.
			int filterType = 0;
			bool more = true;
			while (more)
			{
				filterType = input.ReadByte();
				int bytesRead = input.Read(rawRow, 0, rowLength);
				switch (filterType)
				{
					case 0:
					{
						Buffer.BlockCopy(rawRow, 0, row, 0, rowLength);
						Buffer.BlockCopy(row, 0, previousRow, 0, rowLength);
						break;
					}
					case 1:
					{
						for (int i = 0; i < bytesPerPixel; i++)
						{
							row[i] = rawRow[i];
						}
						for (int i = bytesPerPixel; i < rowLength; i++)
						{
							row[i] = (byte)(rawRow[i] + row[i - bytesPerPixel]);
						}
						// previousRow must hold the decoded row, not the raw one, because the up,
						// average and Paeth filters of the next row read it. It starts as zeros
						// for the first row.
						Array.Copy(row, previousRow, rowLength);
						break;
					}
					case 2:
					{
						for (int i = 0; i < rowLength; i++)
						{
							row[i] = (byte)(rawRow[i] + previousRow[i]);
						}
						Array.Copy(row, previousRow, rowLength);
						break;
					}
					case 3:
					{
						for (int i = 0; i < bytesPerPixel; i++)
						{
							// Average uses integer division; bytes left of the first pixel count
							// as 0.
							row[i] = (byte)(rawRow[i] + previousRow[i] / 2);
						}
						for (int i = bytesPerPixel; i < rowLength; i++)
						{
							row[i] = (byte)(rawRow[i] + (row[i - bytesPerPixel] + previousRow[i]) / 2);
						}
						Array.Copy(row, previousRow, rowLength);
						break;
					}
					case 4:
					{
						for (int i = 0; i < bytesPerPixel; i++)
						{
							// For the first pixel, left and upper-left are taken as 0.
							row[i] = (byte)(rawRow[i] + FilterHelpers.PaethPredictor(0, previousRow[i], 0));
						}
						for (int i = bytesPerPixel; i < rowLength; i++)
						{
							row[i] = (byte)(rawRow[i] + FilterHelpers.PaethPredictor(row[i - bytesPerPixel], previousRow[i], previousRow[i - bytesPerPixel]));
						}
						Array.Copy(row, previousRow, rowLength);
						break;
					}
					default:
					{
						more = false;
						break;
					}
				}
				if (more)
				{
					output.Write(row, 0, bytesRead);
				}
				if (bytesRead < rowLength)
				{
					more = false;
				}
			}
			return output.ToArray();
		}

		/// <summary>
		/// The distances are |p - left|, |p - above| and |p - upperLeft| for p = left + above -
		/// upperLeft, written without computing p. Ties prefer left, then above. With left 10,
		/// above 20 and upperLeft 15, p is 15, the distances are 5, 5 and 0, so upperLeft wins.
		/// </summary>
		private static int PaethPredictor(int left, int above, int upperLeft)
		{
			int distanceLeft = Math.Abs(above - upperLeft);
			int distanceAbove = Math.Abs(left - upperLeft);
			int distanceUpperLeft = Math.Abs(left + above - upperLeft * 2);
			int result;
			if (distanceLeft <= distanceAbove && distanceLeft <= distanceUpperLeft)
			{
				result = left;
			}
			else if (distanceAbove <= distanceUpperLeft)
			{
				result = above;
			}
			else
			{
				result = upperLeft;
			}
			return result;
		}

		/// <summary>
		/// Predictor 2 treats the whole buffer as one running sum of single bytes, ignoring
		/// columns, so {1, 2, 3} becomes {1, 3, 6}.
		/// </summary>
		internal static byte[] ApplyHorizontalPredictor(byte[] data, int predictor, int columns)
		{
			byte[] output = data;
			if (predictor == 2 && data.Length > 0)
			{
				output = new byte[data.Length];
				output[0] = data[0];
				for (int i = 1; i < output.Length; i++)
				{
					output[i] = (byte)((data[i] + output[i - 1]) & 255);
				}
			}
			// Predictor 12 takes each row as one tag byte plus columns bytes, ignores the tag, and
			// adds the byte above. With columns 2, {2, 5, 6, 2, 1, 1} gives {5, 6, 6, 7}. A
			// partial last row is dropped.
			if (predictor == 12 && columns > 0 && data.Length > columns)
			{
				int rows = data.Length / (columns + 1);
				output = new byte[rows * columns];
				for (int i = 1; i <= columns; i++)
				{
					output[i - 1] = data[i];
				}
				for (int row = 1; row < rows; row++)
				{
					for (int column = 0; column < columns; column++)
					{
						output[row * columns + column] = (byte)((data[row * (columns + 1) + column + 1] + output[(row - 1) * columns + column]) % 256);
					}
				}
			}
			return output;
		}

		internal static byte[] Compress(byte[] data)
		{
			return FilterHelpers.CompressWithCipher(data, null, 0);
		}

		/// <summary>
		/// Deflates, swallowing errors, then encrypts under objectNumber with generation 0; a null
		/// handler returns the compressed bytes unchanged.
		/// </summary>
		internal static byte[] CompressWithCipher(byte[] data, StandardSecurityHandler handler, int objectNumber)
		{
			byte[] result;
			if (data == null)
			{
				result = null;
			}
			else
			{
				MemoryStream memoryStream = new MemoryStream();
				Deflater deflater = new Deflater(memoryStream, ZlibMode.Compress, ZlibCompressionLevel.Default);
				try
				{
					deflater.Write(data, 0, data.Length);
					deflater.Finish();
					deflater.Close();
				}
				catch
				{
				}
				byte[] compressed = memoryStream.ToArray();
				memoryStream.Close();
				byte[] encrypted = FilterHelpers.ApplyCipher(handler, objectNumber, 0, compressed);
				result = encrypted;
			}
			return result;
		}

		/// <summary>
		/// A null handler or null data returns the input array itself, not a copy.
		/// </summary>
		public static byte[] ApplyCipher(StandardSecurityHandler handler, int objectNumber, int generation, byte[] data)
		{
			byte[] result;
			if (handler != null && data != null)
			{
				result = handler.Encrypt(data, objectNumber, generation);
			}
			else
			{
				result = data;
			}
			return result;
		}

		public static byte[] ApplyCipherPass(StandardSecurityHandler handler, int objectNumber, int generation, byte[] data)
		{
			byte[] result;
			if (handler != null && data != null)
			{
				result = handler.Encrypt(data, objectNumber, generation);
			}
			else
			{
				result = data;
			}
			return result;
		}

		public static byte[] ApplyCipherInverse(StandardSecurityHandler handler, int objectNumber, int generation, byte[] data)
		{
			byte[] result;
			if (handler != null && data != null)
			{
				result = handler.Decrypt(data, objectNumber, generation);
			}
			else
			{
				result = data;
			}
			return result;
		}

		/// <summary>
		/// Each ToString variant runs its byte method first, then formats the result through
		/// ToHexLiteral.
		/// </summary>
		public static string ApplyCipherToString(StandardSecurityHandler handler, int objectNumber, int generation, byte[] data)
		{
			byte[] bytes = FilterHelpers.ApplyCipher(handler, objectNumber, generation, data);
			return global::PdfUtilities.PdfStringUtilities.ToHexLiteral(bytes);
		}

		public static string ApplyCipherPassToString(StandardSecurityHandler handler, int objectNumber, int generation, byte[] data)
		{
			byte[] bytes = FilterHelpers.ApplyCipherPass(handler, objectNumber, generation, data);
			return global::PdfUtilities.PdfStringUtilities.ToHexLiteral(bytes);
		}

		public static string ApplyCipherInverseToString(StandardSecurityHandler handler, int objectNumber, int generation, byte[] data)
		{
			byte[] bytes = FilterHelpers.ApplyCipherInverse(handler, objectNumber, generation, data);
			return global::PdfUtilities.PdfStringUtilities.ToHexLiteral(bytes);
		}

		/// <summary>
		/// Bad-character search: shifts[b] is the distance from b's last place in the pattern to
		/// its end, and 0 for absent bytes. The pattern is compared right to left. Returns the
		/// first match at or after start, or -1.
		/// </summary>
		internal static int FindPattern(byte[] data, int start, byte[] pattern)
		{
			int position = 0;
			byte[] shifts = new byte[256];
			for (position = 0; position < pattern.Length; position++)
			{
				shifts[pattern[position]] = (byte)(pattern.Length - position - 1);
			}
			position = start;
			while (position <= data.Length - pattern.Length)
			{
				int i = pattern.Length - 1;
				while (i >= 0 && pattern[i] == data[position + i])
				{
					i--;
				}
				if (i < 0)
				{
					return position;
				}
				// With pattern "abc" in "xxabc", the mismatch at i = 2 reads 'a' (shift 2) and
				// jumps 2 - 3 + 1 + 2 = 2 places, landing on the match at 2.
				position += Math.Max(shifts[data[position + i]] - pattern.Length + 1 + i, 1);
			}
			return -1;
		}

		/// <summary>
		/// A length of 0 gives true. Reading past either array throws IndexOutOfRangeException.
		/// </summary>
		internal static bool BytesMatchAt(byte[] first, int firstOffset, byte[] second, int secondOffset, int length)
		{
			bool result = true;
			for (int i = 0; i < length; i++)
			{
				if (first[firstOffset + i] != second[secondOffset + i])
				{
					result = false;
					break;
				}
			}
			return result;
		}
	}
}
