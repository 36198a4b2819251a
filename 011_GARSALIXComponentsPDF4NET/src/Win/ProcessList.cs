using System;
using System.IO;
using System.Collections.Generic;
using System.Globalization;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.Win
{
	class ProcessList
	{
		#region Actions
		
		/// <summary>
		/// Actions writer
		/// </summary>
		/// <param name="stream">Writer for drawing actions</param>
		/// <param name="coordinates">Coordinates for drawing</param>
		/// <param name="offset">Beginning index in coordinates</param>
		/// <param name="count">Number of coordinates, associated with actions</param>
		/// <param name="connect">Connect points</param>
		internal static void DisconnectAssistant(Stream stream, double[] coordinates, int offset, int count, bool connect)
		{
			// Write the coordinates
			ReduceGroup(stream, coordinates, offset, count);
			// The coordinate count picks the operator written after the numbers; two coordinates
			// write no operator.
			switch (count)
			{
				case 1: 
					RemoveWindow(stream, connect?TextFileType.RemoveWindow(80074):TextFileType.RemoveWindow(80069));
					break;
				
				case 3: 
					RemoveWindow(stream, connect?TextFileType.RemoveWindow(80178):TextFileType.RemoveWindow(80171));
					break;
				
				case 4: 
					RemoveWindow(stream, connect?TextFileType.RemoveWindow(80120):TextFileType.RemoveWindow(80115));
					break;
				
				case 2: 
					break;
				}
		}
		
		/// <summary>
		/// ASCII string writer
		/// </summary>
		/// <param name="stream">Writer for drawing actions</param>
		/// <param name="text">String which we have to write</param>
		internal static void RemoveWindow(Stream stream, string text)
		{
			// Each char is cut to its low byte, so only ASCII text comes out unchanged.
			for (int i = 0; i < text.Length; ++i)
			{
				stream.WriteByte((byte) text[i]);
			}
		}
		
		/// <summary>
		/// ASCII string writer
		/// </summary>
		/// <param name="stream">Writer for drawing actions</param>
		/// <param name="chars">Characters which we have to write</param>
		internal static void UnregisterSolution(Stream stream, params char[] chars)
		{
			for (int i = 0; i < chars.Length; ++i)
			{
				stream.WriteByte((byte) chars[i]);
			}
		}
		
		/// <summary>
		/// Double array writer
		/// </summary>
		/// <param name="stream">Writer for drawing actions</param>
		/// <param name="values">Array which we have to write</param>
		internal static void ReduceGroup(Stream stream, params double[] values)
		{
			ReduceGroup(stream, values, 0, values.Length);
		}
		
		/// <summary>
		/// Double array writer
		/// </summary>
		/// <param name="stream">Writer for drawing actions</param>
		/// <param name="values">Array which we have to write</param>
		/// <param name="offset">Beginning index in array</param>
		/// <param name="count">Number of writing elements</param>
		internal static void ReduceGroup(Stream stream, double[] values, int offset, int count)
		{
			// Output byte buffer
			byte[] buffer = new byte[128];
			
			// Write each element
			for (int i = 0; i < count; ++i)
			{
				// Values above 10^9 are clamped so that value * 10^9 stays inside a long; large
				// negative values are not clamped.
				if (values[i + offset] > 1000000000)
				{
					values[i + offset] = 1000000000;
				}
				
				// Conversion from double to long
				long scaled = (long) (values[i + offset] * 1000000000); // 10^9
				
				if (scaled < 0)
					scaled = - scaled;
				
				// Reject 10^(-9)
				scaled /= 10;
				
				if (scaled == 0)
				{
					// Put zero in stream
					stream.WriteByte((byte) '\x30');
				}
				else
				{
					// Start position in output buffer fill
					int position = buffer.Length - 1;
					
					// Position of last non-zero charecter
					int lastDigit = 0;
					
					// First 8 chars after point
					for (int j = 0; j < 8; ++j)
					{
						byte fractionDigit = (byte) (scaled % 10);
						scaled /= 10;
						buffer[position] = (byte) (fractionDigit + '\x30');
						if (fractionDigit != 0 && lastDigit == 0)
						{
							// The first nonzero digit found from the right marks where output
							// ends, so trailing fraction zeros are dropped.
							lastDigit = position;
						}
						--position;
					}
					if (lastDigit != 0)
					{
						buffer[position] = (byte) '\x2E';
						--position;
					}
					else
					{
						// With no fraction, output ends at the last integer digit and no point is
						// written.
						lastDigit = position;
					}
					for (; ; )
					{
						//Integer part
						byte integerDigit = (byte) (scaled % 10);
						scaled /= 10;
						buffer[position] = (byte) (integerDigit + '\x30');
						if (scaled == 0)
						{
							// The sign comes from the original value because scaled was made
							// positive.
							if (values[i + offset] < 0)
							{
								--position;
								buffer[position] = (byte) '\x2D';
							}
							break;
						}
						--position;
					}
					stream.Write(buffer, position, lastDigit - position + 1);
				}
				
				// Adding of space between actions
				stream.WriteByte((byte) '\x20');
			}
		}
		
		/// <summary>
		/// Long array writer
		/// </summary>
		/// <param name="stream">Writer for drawing actions</param>
		/// <param name="values">Long array which we have to write</param>
		internal static void FindMenu(Stream stream, params long[] values)
		{
			// Output byte buffer
			byte[] buffer = new byte[128];
			
			// Write each element
			for (int i = 0; i < values.Length; ++i)
			{
				long value = values[i];
				
				if (value == 0)
				{
					// Put zero in stream
					stream.WriteByte((byte) '\x30');
				}
				else
				{
					// Digits are filled from the end of the buffer backwards, so no reversal is
					// needed; -42 is written as "-42".
					int position = buffer.Length;
					while (value != 0)
					{
						byte digit = (byte) Math.Abs(value % 10);
						value /= 10;
						--position;
						buffer[position] = (byte) (digit + '\x30');
					}
					
					if (values[i] < 0)
					{
						--position;
						buffer[position] = (byte) '\x2D';
					}
					stream.Write(buffer, position, buffer.Length - position);
				}
				
				//Adding of space between actions
				stream.WriteByte((byte) '\x20');
			}
		}
		#endregion      
		
		/// <summary>
		/// PDF File Header
		/// </summary>
		/// <param name="stream">A writer of file of any type.</param>
		/// <param name="version">A file inner format.</param>
		internal static void GenerateStub(Stream stream, string version)
		{
			byte[] header = new byte[]{(byte) '%', (byte) 'P', (byte) 'D', (byte) 'F', (byte) '-', (byte) 0, (byte) 0, (byte) 0, (byte) '\r', (byte) '\n'};
			// Writing pdf description (PDF-x.x)
			header[5] = (byte) version[0];
			header[6] = (byte) version[1];
			header[7] = (byte) version[2];
			stream.Write(header, 0, header.Length);
			
			//Writing of identificating symbols
			string marker = TextFileType.RemoveWindow(416803);
			byte[] markerBytes = new byte[marker.Length + 3];
			markerBytes[0] = (byte) '%';
			
			// Writing codes of symbol plus 128 
			int i = 0;
			
			for (;i < marker.Length; i++)
			{
				// Adds 128 to each char so that every marker byte is 128 or above.
				markerBytes[i + 1] = (byte) (128 + marker[i]);
			}
			markerBytes[markerBytes.Length - 2] = (byte) '\r';
			markerBytes[markerBytes.Length - 1] = (byte) '\n';
			stream.Write(markerBytes, 0, markerBytes.Length);
		}
		
		/// <summary>
		/// Draws the symbol text twice into the content stream and compresses it
		/// </summary>
		/// <param name="contentStream">Content stream to write to</param>
		/// <param name="bounds">Area the text is placed in</param>
		internal static void HideAssistant(PDFCosStream contentStream, PDFStandardRectangle bounds)
		{
			string prefix = TextFileType.RemoveWindow(416836);
			Dictionary<char, string> glyphs = new Dictionary<Char, string>();

            glyphs['0'] = TextFileType.RemoveWindow(428642);
            glyphs['1'] = TextFileType.RemoveWindow(429984);
            glyphs['2'] = TextFileType.RemoveWindow(430039);
            glyphs['3'] = TextFileType.RemoveWindow(431267);
            glyphs['4'] = TextFileType.RemoveWindow(433119);
            glyphs['5'] = TextFileType.RemoveWindow(433505);
            glyphs['6'] = TextFileType.RemoveWindow(434563);
            glyphs['7'] = TextFileType.RemoveWindow(436293);
            glyphs['8'] = TextFileType.RemoveWindow(436459);
            glyphs['9'] = TextFileType.RemoveWindow(438843);
            glyphs['.'] = TextFileType.RemoveWindow(440433);
			
			//Width of symbols
            Dictionary<char, double> widths = new Dictionary<Char, double>();
			widths['0'] = 14.0625;
			widths['1'] = 3.125;
			widths['2'] = 13.8125;
			widths['3'] = 11.515626;
			widths['4'] = 14.71875;
			widths['5'] = 12.421874;
			widths['6'] = 13.46875;
			widths['7'] = 14.125;
			widths['8'] = 13.937504;
			widths['9'] = 13.593752;
			widths['.'] = 3.812504;
			
			RemoveWindow(contentStream.InternalStream, TextFileType.RemoveWindow(441025));
			RemoveWindow(contentStream.InternalStream, TextFileType.RemoveWindow(441056));
			RemoveWindow(contentStream.InternalStream, TextFileType.RemoveWindow(441067));
			RemoveWindow(contentStream.InternalStream, string.Format(CultureInfo.InvariantCulture, TextFileType.RemoveWindow(441174), bounds.LLX + 2, bounds.URY - 25));
			RemoveWindow(contentStream.InternalStream, prefix);
			RemoveWindow(contentStream.InternalStream, TextFileType.RemoveWindow(441245));
			int i = 0;
			// Each character of this text must have entries in both glyphs and widths, or the
			// lookup throws.
			while (i < TextFileType.RemoveWindow(441282).Length)
			{
				string glyph = glyphs[TextFileType.RemoveWindow(441282)[i]];
				RemoveWindow(contentStream.InternalStream, glyph);
				// Each glyph advances by its width plus 1.5 units.
				RemoveWindow(contentStream.InternalStream, string.Format(CultureInfo.InvariantCulture, TextFileType.RemoveWindow(441299), widths[TextFileType.RemoveWindow(441282)[i]] + 1.5));
				i++;
			}
			RemoveWindow(contentStream.InternalStream, TextFileType.RemoveWindow(441350));
			RemoveWindow(contentStream.InternalStream, TextFileType.RemoveWindow(25008));

			RemoveWindow(contentStream.InternalStream, TextFileType.RemoveWindow(441357));
			// The second copy uses the same text as the first, placed 5 units above the bottom
			// edge instead of 25 below the top.
			RemoveWindow(contentStream.InternalStream, string.Format(CultureInfo.InvariantCulture, TextFileType.RemoveWindow(441174), bounds.LLX + 2, bounds.LLY + 5));
			RemoveWindow(contentStream.InternalStream, prefix);
			RemoveWindow(contentStream.InternalStream, TextFileType.RemoveWindow(441245));
			i = 0;
			while (i < TextFileType.RemoveWindow(441282).Length)
			{
				string secondGlyph = glyphs[TextFileType.RemoveWindow(441282)[i]];
				RemoveWindow(contentStream.InternalStream, secondGlyph);
				RemoveWindow(contentStream.InternalStream, string.Format(CultureInfo.InvariantCulture, TextFileType.RemoveWindow(441299), widths[TextFileType.RemoveWindow(441282)[i]] + 1.5));
				i++;
			}
			RemoveWindow(contentStream.InternalStream, TextFileType.RemoveWindow(441350));
			RemoveWindow(contentStream.InternalStream, TextFileType.RemoveWindow(25008));
			
			// Rewinds to the start so that compression reads the whole content; the Filter entry
			// must stay in step with the compressed data.
			contentStream.InternalStream.Position = 0;
			contentStream.InternalStream = PathStream.TestIcon(contentStream.InternalStream);
			contentStream[PDFNames.Filter] = PDFNames.FlateDecode;
		}
	}
}
