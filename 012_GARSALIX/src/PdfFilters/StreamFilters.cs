/*
 * Static helpers for PDF stream content. Each decoder turns an encoded byte array into a new
 * decoded array, and ApplyFilters runs them in the order a filter list names them, passing each
 * result to the next. UndoPredictor is a separate step that reverses TIFF or PNG row prediction on
 * data that has already been inflated. Writing goes the other way: EncodeStream deflates and then
 * hands the bytes to Encrypt, and Encrypt and Decrypt return the data unchanged when no cipher is
 * given. The rest are small string, XML and big-endian number helpers, and the class keeps no
 * state of its own.
 */
using System;
using System.Linq;
using System.Text;
using GARSALIX.Components.PDFEngine.PDFObjects;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace PdfFilters
{
	internal class StreamFilters
	{
		internal StreamFilters()
		{
		}

		internal static System.Xml.XmlNode SelectNode(System.Xml.XmlNode rootNode, string path)
		{
			return SelectNodeByPath(rootNode, path, null, null);
		}
		/// <summary>
		/// Walks down from rootNode one path segment at a time, taking the first child whose Name
		/// equals the segment. There is no backtracking, so a later sibling with the same name is
		/// never tried. For "a/b" with attribute id and value "1", it takes the first &lt;a&gt;
		/// child, then the first &lt;b&gt; under it whose id is "1". An empty path, or any segment
		/// with no match, yields null.
		/// </summary>
		internal static System.Xml.XmlNode SelectNodeByPath(System.Xml.XmlNode rootNode, string path, string attributeName, string attributeValue)
		{
			System.Xml.XmlNode resultNode = null;
			string strPath = path;
			// Backslash and slash both separate segments, and empty entries are dropped, so
			// "/a//b/" gives the two segments a and b.
			string[] tmpNodes = strPath.Split( new char[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries);
			//Check if path found in XML
			if (tmpNodes.Length > 0)
			{
				resultNode = rootNode;
				for (int i = 0; i < tmpNodes.Length; i++)
				{
					bool found = false;
					System.Xml.XmlNode tmpNode;
					foreach (System.Xml.XmlNode node in resultNode.ChildNodes)
					{
						tmpNode = node;
						if (tmpNode.Name == tmpNodes[i])
						{
							// Intermediate segments, or any search without an attributeName, match
							// on the name alone; the attribute test applies only at the last
							// segment.
							if (attributeName == null || i != tmpNodes.Length - 1)
							{
								resultNode = tmpNode;
								found = true;
								break;
							}
							else if (tmpNode.Attributes[attributeName] != null && tmpNode.Attributes[attributeName].Value == attributeValue)
							{
								resultNode = tmpNode;
								found = true;
								break;
							}
						}
					}
					// A missing segment ends the walk with null instead of returning a partial
					// match.
					if (!found)
					{
						resultNode = null;
						break;
					}
				}
				
			}
			return resultNode;
		}

        /// <summary>
        /// True when any character is above 255, that is, outside what one byte per character can
        /// hold.
        /// </summary>
        public static bool HasWideChars(string source)
        {
            for (int i = 0; i < source.Length; ++i)
            {
                if (source[i] > 255) return true;
            }
            return false;
        }

        /// <summary>
        /// Replaces each '#' followed by two hex digits with the character of that code, as in PDF
        /// names, so "A#20B" becomes "A B". A null input gives an empty string.
        /// </summary>
        public static string UnescapeHex(string source)
        {
            if (source == null) return string.Empty;
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < source.Length; ++i)
            {
                // Both digit positions, i + 1 and i + 2, must lie inside the string. A '#' without
                // them, or with digits that do not parse, is copied literally.
                if (source[i] == '#' && i + 2 < source.Length)
                {
                    string hexNumber = source.Substring(i + 1, 2);
                    int hexAsInt = -1;
                    if (int.TryParse(hexNumber, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out hexAsInt))
                    {
                        sb.Append((char)hexAsInt);
                        // Steps over the two digits just consumed, and the loop increment then
                        // steps past them to the next character.
                        i += 2;
                    }
                    else
                    {
                        sb.Append(source[i]);
                    }
                }
                else
                {
                    sb.Append(source[i]);
                }
            }
            return sb.ToString();
        }

		internal static bool IsEmptyString( string input )
		{
			return input == null || input.Length == 0;
		}

		/// <summary>
		/// Combines byteCount bytes starting at pos, most significant first, so bytes 0x01 and 0x02
		/// give 1 * 256 + 2 = 258. pos + byteCount must stay within data.
		/// </summary>
		internal static int ReadBigEndian(byte[] data, int pos, int byteCount)
		{
			int result = 0;
			int exponential = 1;
			for (int i = byteCount - 1; i >= 0; i--)
			{
				result += data[pos + i] * exponential;
				exponential *= 256;
			}
			return result;
		}

		/// <summary>
		/// Writes the top `bytes` bytes of the low 32 bits of data, most significant first, and
		/// writes nothing for any other count. With data 0x41424344 and bytes 2, it writes 0x41
		/// then 0x42. Ascii85Decode relies on this to emit the leading bytes of a partial group.
		/// </summary>
		internal static void WriteBigEndian(MemoryStream memoryStream, long data, int bytes)
		{
			switch (bytes)
			{
				case 1:
					{
						memoryStream.WriteByte((byte)((data >> 24) & 255));
						break;
					}

				case 2:
					{
						memoryStream.WriteByte((byte)((data >> 24) & 255));
						memoryStream.WriteByte((byte)((data >> 16) & 255));
						break;
					}

				case 3:
					{
						memoryStream.WriteByte((byte)((data >> 24) & 255));
						memoryStream.WriteByte((byte)((data >> 16) & 255));
						memoryStream.WriteByte((byte)((data >> 8) & 255));
						break;
					}

				case 4:
					{
						memoryStream.WriteByte((byte)((data >> 24) & 255));
						memoryStream.WriteByte((byte)((data >> 16) & 255));
						memoryStream.WriteByte((byte)((data >> 8) & 255));
						memoryStream.WriteByte((byte)(data & 255));
						break;
					}
			}
		}

		/// <summary>
		/// Ascii85 Decoding
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		internal static byte[] Ascii85Decode(byte[] data)
		{
			// Accumulates each run of five characters from '!' to 'u' as base-85 digits in a
			// 32-bit tuple and writes four bytes per full group. Listed whitespace-like bytes are
			// skipped, 'z' stands for four zero bytes, and '~' ends decoding. Null input gives
			// null.
			if (data == null)
				return null;

			// Powers of 85, from 85^4 down to 85^0, one for each digit position within a
			// five-character group.
			long[] ction = new long[] { 52200625, 614125, 7225, 85, 1 };
			MemoryStream memoryStream = new MemoryStream();
			long tuple = 0;
			int c;
			int count = 0;
			bool bExit = false;
			for (int loop = 0; loop < data.Length; loop++)
			{
				byte scratch = data[loop];

				c = scratch;
				switch (scratch)
				{
					case 0:
					case 8:
					case 9:
					case 10:
					case 12:
					case 13:
					case 32:
					case 177:
						break;

					// 'z' is only allowed between groups, where it adds four zero bytes.
					case 122:
						if (count != 0)
						{
							throw new ns14.FilterException("z inside ASCII85 5bytes packet");
						}
						WriteBigEndian(memoryStream, (0), 4);
						break;
					// '~' starts the end marker. A partial group of n characters yields n - 1
					// bytes: the count is reduced and the next lower power of 85 is added, so the
					// truncated value rounds up. With two characters read, count becomes 1, 614125
					// is added, and one byte is written.
					case 126:

						if (count > 0)
						{
							count--;
							tuple += ction[count];
							WriteBigEndian(memoryStream, tuple, count);
						}
						bExit = true;
						break;
					default:
						// Only '!' (33) through 'u' (117) are digits, and each adds (c - 33) times
						// the power of 85 for its position.
						if (c < 33 || c > 117)
						{
							throw new ns14.FilterException(string.Format("Bad character in ASCII85 stream: {0:c}", c));
						}
						tuple += (c - 33) * ction[count++];
						// A complete group: the tuple is written as four bytes and then reset for
						// the next group.
						if (count == 5)
						{
							WriteBigEndian(memoryStream, tuple, 4);
							count = 0;
							tuple = 0;
						} break;

				}
				if (bExit)
					break;
			}
			return memoryStream.ToArray();
		}

		/// <summary>
		/// Run Lenth Decoding
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		internal static byte[] RunLengthDecode(byte[] data)
		{
			// Reads a length byte and then either a literal run or one repeated byte. Null input
			// gives null.
			if (data == null)
				return null;

			MemoryStream byteArrayOutputStream = new MemoryStream();
			for (int i = 0; i < data.Length; i++)
			{
				int length = data[i];
				// A length below 128 means the next length + 1 bytes are copied as they stand, so
				// length 2 copies three bytes. The copy happens only when the bound check holds,
				// but the index moves past the run either way.
				if (length < 128)
				{
					if (i + 1 + length + 1 < data.Length)
						byteArrayOutputStream.Write(data, i + 1, length + 1);
					i = i + length + 1;
				}
				else
				{
					// 128 marks the end of data, and a repeat code with no byte after it also
					// stops decoding.
					if (length == 128 || i + 1 >= data.Length)
						break;
					byte dupByte = data[i + 1];
					// Codes 129 to 255 repeat the next byte 257 - length times, so 255 gives two
					// copies and 129 gives 128.
					for (int j = 0; j < (257 - length); j++)
					{
						byteArrayOutputStream.WriteByte(dupByte);
					}
					i++;
				}
			}
			return byteArrayOutputStream.ToArray();
		}

		/// <summary>
		/// Turns pairs of hex digits into bytes and skips every other character, such as
		/// whitespace, so "4 1" gives 0x41. A single digit left at the end has no partner and is
		/// dropped. Null input gives null.
		/// </summary>
		internal static byte[] AsciiHexDecode(byte[] data)
		{
			if (data == null)
				return null;
			MemoryStream byteArrayOutputStream = new MemoryStream();
			int i = 0;
			while (i < data.Length)
			{
				int firstDigit = -1;
				// Moves past non-hex bytes until it finds a digit or the input runs out.
				while (firstDigit == -1 && i < data.Length)
				{
					firstDigit = hexToInt(data[i]);
					i++;
				}
				int secondDigit = -1;
				while (secondDigit == -1 && i < data.Length)
				{
					secondDigit = hexToInt(data[i]);
					i++;
				}
				if (firstDigit != -1 && secondDigit != -1)
				{
					byte b = (byte)((firstDigit * 16) + secondDigit);
					byteArrayOutputStream.WriteByte(b);
				}
			}
			byte[] bOut = byteArrayOutputStream.ToArray();
			byteArrayOutputStream.Dispose();
			return bOut;
		}

		/// <summary>
		/// Returns the value 0 to 15 of an ASCII hex digit in either case, or -1 for any other
		/// byte, which AsciiHexDecode uses to skip it.
		/// </summary>
		private static int hexToInt(byte c)
		{
			int retval = -1;
			if (c >= '0' && c <= '9')
			{
				retval = c - '0';
			}
			else if (c >= 'A' && c <= 'F')
			{
				retval = c - 'A' + 10;
			}
			else if (c >= 'a' && c <= 'f')
			{
				retval = c - 'a' + 10;
			}
			return retval;
		}

		/// <summary>
		/// Inflates data in 16K chunks into a new array. Any exception ends decoding, and the bytes
		/// inflated so far are returned, which may be none. Null input gives null.
		/// </summary>
		internal static byte[] FlateDecode(byte[] data)
		{
			if (data == null)
				return null;
			MemoryStream byteArrayOutputStream = new MemoryStream();
			try
			{
				ns6.InflaterStream inflater = new ns6.InflaterStream(new MemoryStream(data));

				int bufSize = 0x4000; // 16K
				byte[] buf = new byte[bufSize];

				// The count just read is stored back in bufSize and becomes the size limit of the
				// next Read.
				while ((bufSize = inflater.Read(buf, 0, bufSize)) > 0)
				{
					byteArrayOutputStream.Write(buf, 0, bufSize);
				}
				inflater.Close();
			}
			catch (Exception)
			{
			}
			byte[] bOut = byteArrayOutputStream.ToArray();
			byteArrayOutputStream.Dispose();
			return bOut;
		}

		/// <summary>
		/// Hands the whole input to ns0.LzwFilter with the given decode parameters and returns its
		/// output as an array. Null input gives null.
		/// </summary>
		internal static byte[] LzwDecode(byte[] data, PDFDictionary decodeParams)
		{
			if (data == null)
				return null;

			MemoryStream inStream = new MemoryStream(data);
			ns0.LzwFilter decoder = new ns0.LzwFilter(decodeParams);
			MemoryStream outStream = decoder.Decode(inStream);

			return outStream.ToArray();
		}

		/// <summary>
		/// Decodes the image with GDI+ and keeps one byte per pixel. After conversion to 24-bit
		/// RGB, it takes the first byte of each pixel, which in that format's memory order is the
		/// blue sample. The result is width * height bytes with no row padding. Null input gives
		/// null.
		/// </summary>
		internal static byte[] DctDecode(byte[] data)
		{
			if (data == null)
				return null;

			int imageBitsPerPixel = 3;
			int newWidth = 0;
			int newHeight = 0;

			MemoryStream memoryStream = new MemoryStream(data);
			Bitmap bitmap = new Bitmap(memoryStream);

			Rectangle bitmapRegion = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
			newWidth = bitmapRegion.Width;
			newHeight = bitmapRegion.Height;

			// LockBits converts to Format24bppRgb, so every pixel takes three bytes whatever the
			// source format was.
			BitmapData bitmapData = bitmap.LockBits(bitmapRegion, ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
			int stride = bitmapData.Stride;
			// The stride pads each row to a multiple of four bytes, so a 3-pixel row holds 9 bytes
			// of data in a 12-byte stride.
			byte[] rawImageData = new byte[stride * bitmapRegion.Height];
			Marshal.Copy(bitmapData.Scan0, rawImageData, 0, rawImageData.Length);

			// The pixel bytes are copied out first, so the bitmap and its source stream can be
			// released before the conversion loop runs.
			bitmap.UnlockBits(bitmapData);
			bitmap.Dispose();
			memoryStream.Dispose();

			byte[] imageData = new byte[newWidth * newHeight];

			for (int y = 0; y < newHeight; ++y)
			{
				for (int x = 0; x < newWidth; ++x)
				{
					// Offset 0 picks the first of the three bytes of pixel x, and the stride, not
					// the width, steps between rows.
					imageData[y * newWidth + x] = rawImageData[y * stride + imageBitsPerPixel * x + 0];
				}
			}

			return imageData;
		}

		/// <summary>
		/// Splits the filter list on spaces, brackets and slashes and applies each recognised name
		/// in the order given, ignoring case, with each decoder taking the previous one's output.
		/// Empty tokens and unknown names are skipped, so "[/FlateDecode /ASCII85Decode]" inflates
		/// first and then decodes ASCII85. Null data gives null.
		/// </summary>
		internal static byte[] ApplyFilters(byte[] data, string filters)
		{
			if (data == null)
				return null;
			string[] filterList = filters.Split(new char[] { ' ', '[', ']', '/' });
			string filter;
			for (int i = 0; i < filterList.Length; i++)
			{
				filter = filterList[i].Trim().ToLower();
				switch (filter)
				{
					case "dctdecode":
					case "dct":
						data = DctDecode(data);
						break;
					case "asciihexdecode":
						data = AsciiHexDecode(data);
						break;
					case "ascii85decode":
					case "a85":
						data = Ascii85Decode(data);
						break;
					case "flatedecode":
					case "fl":
						data = FlateDecode(data);
						break;
					case "runlengthdecode":
						data = RunLengthDecode(data);
						break;
					case "lzwdecode":
						// LZW is given an empty parameter dictionary here.
						data = LzwDecode(data, new PDFDictionary());
						break;
				}
			}
			return data;
		}

		// see ISO 32000.book , page 32
		internal static byte[] UndoPredictor(byte[] data, int Predictor, int BitsPerComponent, int Len, int DestColumns, int ColorComponents, int Colors)
		{
			// Reverses prediction on decoded image rows. Predictor 2 uses the TIFF scheme on whole
			// pixels, and values of 10 and above use PNG row tags, with separate handling for 1, 4
			// and 8 bits per component. Any other predictor returns data unchanged. Len is the row
			// count and DestColumns the pixels per row.
			byte[] desData = data;
			// TIFF predictor on 8-bit samples. Each row's first pixel is copied, and each later
			// component adds the decoded component of the pixel to its left, modulo 256. For one
			// component, the row 10, 5, 3 decodes to 10, 15, 18.
			if (Predictor == 2)
			{
				desData = new byte[data.Length];
				for (int row = 0; row < Len; row++)
				{
					int rowStart = row * DestColumns * ColorComponents;
					if (ColorComponents >= 1)
						desData[rowStart] = data[rowStart];
					if (ColorComponents >= 3)
					{
						desData[rowStart + 1] = data[rowStart + 1];
						desData[rowStart + 2] = data[rowStart + 2];
					}
					if (ColorComponents >= 4)
						desData[rowStart + 3] = data[rowStart + 3];

					for (int col = 1; col < DestColumns; col++)
					{
						int pos = rowStart + ColorComponents * col;
						int prev = rowStart + ColorComponents * (col - 1);
						if (ColorComponents >= 1)
							desData[pos] = (byte)((data[pos] + desData[prev]) & 0xFF);
						if (ColorComponents >= 3)
						{
							desData[pos + 1] = (byte)((data[pos + 1] + desData[prev + 1]) & 0xFF);
							desData[pos + 2] = (byte)((data[pos + 2] + desData[prev + 2]) & 0xFF);
						}
						if (ColorComponents >= 4)
							desData[pos + 3] = (byte)((data[pos + 3] + desData[prev + 3]) & 0xFF);
					}
				}
			}
			// PNG predictors: every encoded row starts with a tag byte that picks the filter for
			// that row, so data holds one more byte per row than the output.
			if (Predictor >= 10)
			{
				short sData;
				int i, j;
				int x, y, z;

				// Packed 1-bit samples: z is the encoded row length including its tag, and y is
				// the decoded row length. With 16 columns and one component, x = 24, z = 3 (one
				// tag plus two data bytes) and y = (16 + 7) / 8 = 2.
				if (BitsPerComponent == 1)
				{
					x = DestColumns * ColorComponents + 8;
					y = DestColumns * ColorComponents;
					if (ColorComponents == 1) y = (DestColumns+7) / 8;
					z = x / 8;
					if (z * 8 < x) z++;
					j = 0;
					desData = new byte[Len * y];
					bool isFirstRow = false;
					int rows = -1;
					int tmpCount = 0;

					for (i = 0; i < data.Length; i++)
					{
						// Every z-th byte is a row tag: it replaces Predictor for the bytes that
						// follow and starts a new row.
						if (i % z == 0)
						{
							Predictor = data[i];
							isFirstRow = true;
							rows++;
							tmpCount = 0;
							continue;
						}
						tmpCount++;
						switch (Predictor)
						{
							case 0:
								desData[j] = data[i];
								j++;
								break;
							// Sub: adds the previously decoded byte, or 0 for the first byte of a
							// row.
							case 1:
								int lTmpValue = 0;
								sData = data[i];

								if (!isFirstRow)
								{
									if (j - 1 < desData.Length)
										lTmpValue = desData[j - 1];
								}
								else
									isFirstRow = false;

								lTmpValue = lTmpValue + sData;

								if (j < desData.Length)
									desData[j] = (byte)(lTmpValue & 0xFF);
								j++;
								break;
							// Up: once past the first row, adds the byte y positions back, which
							// is the same byte of the previous decoded row.
							case 2:
								lTmpValue = 0;
								sData = data[i];

								if (rows > 0)
								{
									lTmpValue = desData[j - y];
								}

								lTmpValue = lTmpValue + sData;
								if (j < desData.Length)
									desData[j] = (byte)(lTmpValue & 0xFF);
								j++;
								break;
							// Average: adds half the sum of the left byte and the byte above, each
							// counted as 0 where it does not exist, rounded down by the int
							// conversion.
							case 3:
								byte ub = 0;
								byte uc = 0;

								if (tmpCount - 1 > 0)
								{
									ub = desData[j - 1];
								}
								if (rows > 0)
								{
									uc = desData[j - y];
								}
								sData = (short)data[i];
								lTmpValue = (int)(sData + ((ub + uc) / 2.0f));
								desData[j] = (byte)(lTmpValue & 0xFF);
								j++;
								break;
							// Paeth on the left (ua), above (uc) and upper-left (ub) bytes, passed
							// to PaethPredictor in that order.
							case 4:
								byte ua = 0;
								ub = 0;
								uc = 0;
								if (tmpCount - 1 > 0)
								{
									ua = desData[j - 1];
								}
								if (rows > 0)
								{
									uc = desData[j - y];
								}
								if (tmpCount - 1 > 0 && rows > 0)
								{
									ub = desData[j - y - 1];
								}
								sData = data[i];
								lTmpValue = PaethPredictor(ua, uc, ub);
								lTmpValue = lTmpValue + sData;
								desData[j] = (byte)(lTmpValue & 0xFF);
								j++;
								break;

						}
					}
				}

				// 4-bit samples: z is the encoded row length including its tag, rounded up for an
				// odd sample count, and x is the number of whole rows in data. With 5 samples per
				// row, z = 3 + 1 = 4. The output holds one sample per byte.
				if (BitsPerComponent == 4)
				{
					z = (int)(DestColumns * ColorComponents / 2.0f + 0.5) + 1;
					x = data.Length / z;
					desData = new byte[Len * DestColumns * ColorComponents];
					j = 0;
					byte ub;
					int h;

					for (i = 0; i < x; i++)
					{
						Predictor = data[i * z];
						h = 0;
						for (y = 1; y < z; y++)
						{
							switch (Predictor)
							{
								case 2:
									break;
								case 3:
									break;
								case 4:
									break;
								// Tag 0 unpacks each byte into its high nibble and then its low
								// nibble, so 0xA7 gives 0x0A and 0x07, and stops once the row
								// holds DestColumns values.
								case 0:
									ub = data[i * z + y];
									if (h < DestColumns)
									{
										desData[j] = (byte)((ub >> 4) & 0xF);
										j++; h++;
									}
									if (h < DestColumns)
									{
										desData[j] = (byte)(ub & 0xF);
										j++; h++;
									}
									break;
								case 1:
									if (y < ColorComponents)
									{
										desData[j] = data[i * z + y];
									}
									else
										desData[j] = (byte)(data[i * z + y] + desData[j - ColorComponents + 1]);
									j++;
									break;
							}
						}
					}
				}

				// 8-bit samples: b is the decoded row length in bytes and y the encoded one
				// including its tag. With 100 columns of three components, b = 300 and y = 301.
				// Rows or bytes past the end of data are left as zero.
				if (BitsPerComponent == 8)  // 8bits per component and 8 bits per colors
				{
					int b = (BitsPerComponent * ColorComponents * DestColumns + 7) / 8;
					y = b + 1;// from the top of page 31 PDF 32000-1:2008 (1 column per color?)
					x = b;
					desData = new byte[Len * x];

					for (j = 0; j < Len; j++)
					{
						if (j * y >= data.Length)
							break;

						Predictor = data[j * y];

						for (i = 0; i < x; i++)
						{
							//0     None        Filter output byte = raw byte
							//1     Sub         Filter output byte = raw byte + raw byte from one pixel component earlier in the row(use 0 for the first pixel component in a row)
							//2     Up          Filter output byte = raw byte + raw byte in the previous row
							//3     Average     Filter output byte = raw byte + (raw byte from one pixel component earlier in the row +raw byte in the previous row) divided by 2 and floored
							//4     Paeth       Filter output byte = raw byte + Paeth predictorfunction the of three neighboring bytes (left, up, and upper left) (see below).

							if (j * y + i + 1 >= data.Length)
								break;

							switch (Predictor) // value fpr this byte.
							{
								// Unknown tags are treated like tag 0, and the byte is copied.
								default:
									desData[j * x + i] = data[j * y + i + 1];
									break;

								case 0:
									desData[j * x + i] = data[j * y + i + 1];
									break;
								// Sub looks back ColorComponents bytes, to the same component of
								// the pixel on the left.
								case 1:
									int lValue = 0;
									byte val = data[j * y + i + 1];

									if (i - ColorComponents >= 0)
									{
										lValue = desData[j * x + i - ColorComponents];
									}
									lValue = lValue + val;
									byte val2 = (byte)(lValue & 0xFF);
									desData[j * x + i] = val2;
									break;
								case 2:
									val = data[j * y + i + 1];
									lValue = 0;
									if (j > 0)
									{
										lValue = desData[(j - 1) * x + i];
									}
									lValue = lValue + val;
									val2 = (byte)(lValue & 0xFF);
									desData[j * x + i] = val2;
									break;
								// Average floors by integer division. The left value counts as 0
								// for the first pixel, and the upper value as 0 in the first row.
								case 3:
									if (i < ColorComponents)
									{
										if (j > 0)
										{
											desData[j * x + i] = (byte)(data[j * y + i + 1] + (desData[(j - 1) * x + i] / 2));
										}
										else
										{
											desData[j * x + i] = data[j * y + i + 1];
										}
									}
									else
									{
										if (j > 0)
											desData[j * x + i] = (byte)(data[j * y + i + 1] + ((desData[j * x + i - ColorComponents] + desData[(j - 1) * x + i]) / 2));
										else
											desData[j * x + i] = (byte)(data[j * y + i + 1] + (desData[j * x + i - ColorComponents] / 2));
									}
									break;
								// Paeth: ua is the left byte, ub the one above and uc the
								// upper-left one, each 0 where it falls outside the image.
								case 4:
									byte ua = 0;
									byte ub = 0;
									byte uc = 0;
									if (i >= ColorComponents)
									{
										ua = desData[j * x + i - ColorComponents];
									}
									if (j > 0)
									{
										ub = desData[(j - 1) * x + i];
									}
									if (i >= ColorComponents && j > 0)
									{
										int nTmpIndex = (j - 1) * x + i - ColorComponents;
										if (nTmpIndex >= 0)
											uc = desData[nTmpIndex];

									}
									val = data[j * y + i + 1];
									lValue = PaethPredictor(ua, ub, uc);
									lValue = lValue + val;
									val2 = (byte)(lValue & 0xFF);
									desData[j * x + i] = val2;
									break;
							}
						}
					}
				}
			}
			return desData;
		}

		/// <summary>
		/// Estimates p = a + b - c and returns whichever of a, b or c is nearest to p, preferring a
		/// and then b on ties; the three distances are written in expanded form. For a = 10, b =
		/// 20, c = 12, p = 18 and the distances are 8, 2 and 6, so b is returned.
		/// </summary>
		private static int PaethPredictor(int a, int b, int c)
		{
			int value;
			int dis_a = Math.Abs(b - c);
			int dis_b = Math.Abs(a - c);
			int dis_c = Math.Abs(a + b - c * 2);
			if (dis_a <= dis_b && dis_a <= dis_c)
				value = a;
			else if (dis_b <= dis_c)
				value = b;
			else
				value = c;
			return value;
		}

        /// <summary>
        /// Deflates data with PdfFonts.DeflateOutputStream and then encrypts the result, using
        /// index as the object number and 0 as the generation. Finish must run before the buffer is
        /// read so the compressed stream is complete. Null data gives null.
        /// </summary>
        internal static byte[] EncodeStream(byte[] data, ns2.Cipher cipher, int index)
		{
			if (data == null)
				return null;
			MemoryStream ms = new MemoryStream();
			PdfFonts.DeflateOutputStream bcs = new PdfFonts.DeflateOutputStream(ms, new PdfFonts.DeflateOptions());
			bcs.Write(data, 0, data.Length);
			bcs.Flush();
			bcs.Finish();
			ms.Seek(0, SeekOrigin.Begin);
			data = ms.ToArray();
			ms.Close();


			data = Encrypt(cipher, index, 0, data);
			return data;
		}

		/// <summary>
		/// Returns data unchanged when there is no cipher or no data; otherwise the cipher encrypts
		/// it, keyed on the object and generation numbers.
		/// </summary>
		public static byte[] Encrypt(ns2.Cipher cipher, int objectNumber, int generationNumber, byte[] data)
		{
			if (cipher != null && data != null)
			{
				return cipher.EncryptBytes(data, objectNumber, generationNumber);
			}
			else
				return data;
		}

		/// <summary>
		/// The reverse of Encrypt: it returns data unchanged without a cipher or data, and
		/// otherwise the cipher decrypts it for the given object and generation.
		/// </summary>
		public static byte[] Decrypt(ns2.Cipher cipher, int objectNumber, int generationNumber, byte[] data)
		{
			if (cipher != null && data != null)
			{
				return cipher.DecryptBytes(data, objectNumber, generationNumber);
			}
			else
				return data;
		}

	
    }
}
