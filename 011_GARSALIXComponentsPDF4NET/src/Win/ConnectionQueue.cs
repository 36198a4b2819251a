/*
 * Writes PDF syntax straight to a Stream as single-byte characters: operators, digits, integers,
 * fixed-precision reals, the file header and a watermark content stream. Each number is followed
 * by a space, so the next number or operator can follow directly. AddBlankLine relies on this by
 * writing its numbers and then an operator taken from ConnectionQueues. No state is kept between
 * calls.
 */
using System;
using System.IO;
using System.Globalization;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;


namespace GARSALIX.Components.PDF4NET.Win
{
	internal class ConnectionQueue
	{
		/// <summary>
		/// Writes numberType values starting at index tagIn, then an operator picked by that count
		/// and openTag. Counts other than 1, 3 and 4 write only the numbers.
		/// </summary>
		internal static void AddBlankLine(Stream stream, double[] arrayNumber, int tagIn, int numberType, bool openTag)
		{
			AddNumberTypes(stream, arrayNumber, tagIn, numberType);
			switch (numberType)
			{
				case 1 : 
					AddCommand(stream, openTag? ConnectionQueues.CaD: ConnectionQueues.CZD);
					break;
				case 3 : 
					AddCommand(stream, openTag? ConnectionQueues.CE: ConnectionQueues.CYD);
					break;
				case 4 : 
					AddCommand(stream, (openTag? ConnectionQueues.CYD : ConnectionQueues.CbD));
					break;
				default:
					break;

			}
		}

		/// <summary>
		/// Each char is cast to a byte, so only characters up to 255 come out unchanged.
		/// </summary>
		internal static void AddCommand(Stream stream, string str)
		{
			for(int i = 0; i < str.Length; i++)
				stream.WriteByte((byte)str[i]);
		}

		internal static void AddChars(Stream stream, params char[] values)
		{
			for(int i = 0; i < values.Length; i++)
				stream.WriteByte((byte)values[i]);
		}

		/// <summary>
		/// Each value is written as the single character '0' plus the value, then a space; for
		/// example, 7 gives "7 ". It suits values 0 to 9.
		/// </summary>
		internal static void AddNumbers(Stream stream, params sbyte[] bytes)
		{
			for(int i = 0; i < bytes.Length; i++)
			{
				if (bytes[i] < 0)
				{
					stream.WriteByte((byte)(0x2D)); // -
				}

				stream.WriteByte((byte)(0x30 + bytes[i]));
				stream.WriteByte((byte)(0x20));					
			}

		}

		internal static void AddNumberTypes(Stream stream, params double[] realValues)
		{
			AddNumberTypes(stream, realValues, 0, realValues.Length);
		}

		/// <summary>
		/// Each value is written with at most eight decimal places and no trailing zeros. Trace
		/// 1.5: it scales to 1500000000, dropping the last digit gives 150000000, the eight
		/// fraction digits yield "5" after the point, and the remaining 1 gives "1.5". A value
		/// whose fraction is all zero gets no point, so 2.0 gives "2", while 0.25 gives "0.25".
		/// Digits are built from the end of a 128-byte buffer.
		/// </summary>
		internal static void AddNumberTypes(Stream stream, double[] realValues, int tagIn, int numberType)
		{
			byte [] byteArray = new Byte[128];

			for(int i = 0; i < numberType; i++)
			{
				// Capping at 1e9 keeps value*1e9 within long range. The cap writes back into the
				// caller's array.
				if (realValues[i + tagIn] > 1e9)
					realValues[i + tagIn] = 1e9;

				// convert the number to Integer with 9 digit precision
				long non_floating_point_repres = (long) (realValues[i + tagIn] * 1e9);

				// do not allow negative value
				if (non_floating_point_repres < 0)
					non_floating_point_repres = - non_floating_point_repres;

				// remove the 9th (not neccessary in this case) digit
				non_floating_point_repres = non_floating_point_repres/10;
		
				// A magnitude below 1e-8 becomes zero here and is written as "0" with no sign.
				if (non_floating_point_repres == 0)
				{
					stream.WriteByte( ((byte)48) ); //'0'
				}
				else
				{
					int j = byteArray.Length - 1;
					int firstDigit = 0;
					for (int processed = 0; processed < 8; processed++)
					{
						byte b = (byte)(non_floating_point_repres % 10);
						non_floating_point_repres /= 10;
						byteArray[j] = (byte)(b + 48);
						// firstDigit marks the lowest nonzero fraction digit, which becomes the
						// last byte written, so trailing zeros are dropped.
						if (b!=0 && firstDigit==0)
						{
							firstDigit = j;
						}
						j--;
					}

					// A firstDigit still at 0 means every fraction digit was zero, so no point is
					// written and the output ends at the integer digits.
					if (firstDigit!=0)
					{
						byteArray[j] = 46; //'.'
						j--;
					}
					else
					{
						firstDigit = j;
					}

					//We really need a do-while here
					while(true) 
					{ 
						// Writes at least one integer digit, so a value under one gets a leading
						// "0". A '-' goes in front when the original value was negative.
						byte b = (byte) (non_floating_point_repres % 10); 
						non_floating_point_repres /= 10; 
						byteArray[j] = (byte) (b + 48); 
						if (non_floating_point_repres == 0) 
						{ 
							if ((realValues[i + tagIn] < 0)) 
							{ 
								j--; 
								byteArray[j] = (byte)(45); 
							} 
							break; 
						} 
						j--; 
					} 

					stream.Write(byteArray, j, firstDigit-j+1);
				}	

				stream.WriteByte((byte)(32));
			}
		}

		/// <summary>
		/// Writes each long in decimal followed by a space; for example, -305 gives "-305 " and 0
		/// gives "0 ". Taking Math.Abs of each remainder instead of negating the value keeps
		/// long.MinValue from overflowing.
		/// </summary>
		internal static void AddLongs(Stream stream, params long[] integers)
		{
			byte[] b = new byte[128];
			for(int i = 0; i < integers.Length; i++)
			{
				long lval = integers[i];
				if (lval == 0)
				{
					stream.WriteByte((byte)(0x30));
				}
				else
				{
					int j = b.Length; 
					while (lval != 0)
					{
						byte b2 = (byte)Math.Abs(lval % 10);
						lval /= 10;
						j--; 
						b[j] = (byte)(b2 + 48);
					}

					if(integers[i] < 0)  //negative
					{
						j--;
						b[j] = 45;
					}

					stream.Write(b, j, b.Length-j);
				}

				stream.WriteByte((byte)(32));					
			}
		}

		/// <summary>
		/// pdfVersion needs at least three characters; "1.4" gives "%PDF-1.4\r\n".
		/// </summary>
		internal static void AddVersion(Stream os, string pdfVersion)
		{
			byte[] header = new byte[]{(byte)'%', (byte)'P', (byte)'D', (byte)'F', (byte)'-', 0, 0, 0, (byte)'\r', (byte)'\n'};
			header[5] = (byte)pdfVersion[0];
			header[6] = (byte)pdfVersion[1];
			header[7] = (byte)pdfVersion[2];				
			os.Write(header, 0, header.Length);

			// A second comment line follows: '%', then one byte per character of this string after
			// adding 128 and casting to byte, then CR LF.
			string comments = "ÂſÓÚ";
			byte[] comment = new byte[comments.Length+3];
			comment[0] = (byte)'%';
			for (int i=0; i<comments.Length; i++)
			{
				comment[i+1] = (byte)(128+comments[i]);
			}
			comment[comment.Length-2] = (byte)'\r';
			comment[comment.Length-1] = (byte)'\n';
			os.Write(comment, 0, comment.Length);

		}

		/// <summary>
		/// Writes two text blocks into the watermark stream, then replaces the stream with the
		/// result of OutlineEventArgs.ReduceWindow and sets its Filter to FlateDecode. The header
		/// begins a text object (BT), selects font /Helv at size 16 (Tf) and sets a leading of 30
		/// (TL).
		/// </summary>
		internal static void AddWatermark(PDFCosStream watermark, PDFStandardRectangle pageSize)
		{
			string header = "BT\n/Helv 16 Tf\n30 TL\n";
			#region Oblique helv widths

			System.Collections.Generic.Dictionary<char, string> strSet = new System.Collections.Generic.Dictionary<char, string>();
			strSet['0'] = "0.5 0.5 0 0 d1";
			strSet['1'] = "0.584 0 0 0 d1";
			strSet['2'] = "0.223 0 0 0 d1";
			strSet['3'] = "0.611 0 0 0 d1";
			strSet['4'] = "0.611 0 0 0 d1";
			strSet['5'] = "0.667 0 0 0 d1";
			strSet['6'] = "0.722 0 0 0 d1";
			strSet['7'] = "0.556 0 0 0 d1";
			strSet['8'] = "0.722 0 0 0 d1";
			strSet['9'] = "0 0 0.722 -0.019 d1";
			strSet['.'] = "0 0 0.278 -0.019 d1";
			#endregion
			System.Collections.Generic.Dictionary<char, double> widthToChars = new System.Collections.Generic.Dictionary<char, double>();
			widthToChars['0'] = 0.5625 * 16;
			widthToChars['1'] = 0.1250 * 16;
			widthToChars['2'] = 0.5520 * 16;
			widthToChars['3'] = 0.4604 * 16;
			widthToChars['4'] = 0.5880 * 16;
			widthToChars['5'] = 0.4969 * 16;
			widthToChars['6'] = 0.5384 * 16;
			widthToChars['7'] = 0.5649 * 16;
			widthToChars['8'] = 0.5575 * 16;
			widthToChars['9'] = 0.5437 * 16;
			widthToChars['.'] = 0.1525 * 16;

			AddCommand(watermark.InternalStream, header);
			double textCol = 2d;

			AddCommand(watermark.InternalStream,"7 Tr\n"); //render mode "add to clip"
			AddCommand(watermark.InternalStream,"0.75 g\n"); //color gray for the text
			// Places the first block 2 units in from the left edge and 25 below the top.
			AddCommand(watermark.InternalStream,string.Format(CultureInfo.InvariantCulture, "{0} {1} Td\n", pageSize.LLX + 2, pageSize.URY - 25));
			AddCommand(watermark.InternalStream,"TL\n");
			AddCommand(watermark.InternalStream, "/Helv 16 Tf\n"); //text font
			for (int i=0; i<"Evaluation Version".Length; i++)
			{
				string t = strSet["Evaluation Version"[i]];
				AddCommand(watermark.InternalStream,t);
				AddCommand(watermark.InternalStream,string.Format(CultureInfo.InvariantCulture, "({0}) Tj\n", widthToChars["Evaluation Version"[i]]+textCol));
			}
			AddCommand(watermark.InternalStream,"ET\n");


			// The second block uses render mode 0, a line width of 4 and stroke gray 0.75. It
			// starts 2 units in from the left edge and 5 above the bottom.
			AddCommand(watermark.InternalStream,"BT\n");
			AddCommand(watermark.InternalStream,"0 Tr\n");
			AddCommand(watermark.InternalStream,"4 w\n"); // Line Width
			AddCommand(watermark.InternalStream,"0.75 G\n"); //color gray for the text
			AddCommand(watermark.InternalStream,string.Format(CultureInfo.InvariantCulture, "{0} {1} Td\n", pageSize.LLX + 2, pageSize.LLY + 5));
			AddCommand(watermark.InternalStream, header);
			for (int i=0; i<"Evaluation Version".Length; i++)
			{
				string t = strSet["Evaluation Version"[i]];
				AddCommand(watermark.InternalStream,t);
				AddCommand(watermark.InternalStream,string.Format(CultureInfo.InvariantCulture, "({0}) Tj\n", widthToChars["Evaluation Version"[i]]+textCol));
			}
			AddCommand(watermark.InternalStream,"ET\n");

			// Rewinds the stream so ReduceWindow reads it from the start.
			watermark.InternalStream.Position = 0;
			watermark.InternalStream = OutlineEventArgs.ReduceWindow(watermark.InternalStream);
			watermark[PDFNames.Filter] = PDFNames.FlateDecode;
		}
	}
}
