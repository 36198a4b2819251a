using System;
using System.IO;
using System.Globalization;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Helper for writing PDF content to streams.
    /// </summary>
    internal class ToolboxService
    {
        /// <summary>
        /// Writes numbers followed by an operator chosen by the count of numbers.
        /// </summary>
        /// <param name="output">
        /// The stream where the content will be written.
        /// </param>
        /// <param name="values">
        /// The numbers.
        /// </param>
        /// <param name="offset">
        /// Index of first element to be written.
        /// </param>
        /// <param name="count">
        /// Count of elements to be written.
        /// </param>
        /// <param name="alternate">
        /// Selects the alternate operator.
        /// </param>
        internal static void ShowPane(Stream output, double[] values, int offset, int count, bool alternate)
        {
            // Write the numbers.
            ToolboxService.FindProject(output, values, offset, count);
            // Only counts 1, 3 and 4 are followed by an operator; for any other count the numbers
            // are written with nothing after them.
            switch (count)
            {
                default:
                    {
                        break;
                    }
                case 1:
                    {
                        // The alternate flag picks the second operator of the same arity, so
                        // callers get the same numbers with a different operator.
                        ToolboxService.SortEmulator(output, alternate
                            ? TreeNodeStack.SortEmulator(76686)
                            : TreeNodeStack.SortEmulator(76681));
                        break;
                    }
                case 2:
                    {
                        break;
                    }
                case 3:
                    {
                        ToolboxService.SortEmulator(output, alternate
                            ? TreeNodeStack.SortEmulator(76785)
                            : TreeNodeStack.SortEmulator(76778));
                        break;
                    }
                case 4:
                    {
                        ToolboxService.SortEmulator(output, alternate
                            ? TreeNodeStack.SortEmulator(76732)
                            : TreeNodeStack.SortEmulator(76727));
                        break;
                    }
            }
        }

        /// <summary>
        /// Writes message to specified stream.
        /// </summary>
        /// <param name="output">
        /// Stream for writing. 
        /// </param>
        /// <param name="text">
        /// The string message.
        /// </param>
        internal static void SortEmulator(Stream output, string text)
        {
            // To array of bytes.
            byte[] b = new byte[text.Length];
            // Each char is cut to its low byte, so the text must hold only single-byte characters
            // or the output is corrupted.
            for (int i = 0; i < text.Length; i++)
            {
                b[i] = (byte)text[i];
            }
            output.Write(b, 0, b.Length);
        }

        /// <summary>
        /// Writes numbers to stream.
        /// </summary>
        /// <param name="output">
        /// Stream object.
        /// </param>
        /// <param name="values">
        /// The numbers to output.
        /// </param>
        internal static void FindProject(Stream output, params double[] values)
        {
            // Writes the whole array, so an empty array writes nothing.
            ToolboxService.FindProject(output, values, 0, values.Length);
        }

        /// <summary>
        /// Writes numbers to specified stream.
        /// </summary>
        /// <param name="output">
        /// Stream for writing.
        /// </param>
        /// <param name="values">
        /// Array of numbers.
        /// </param>
        /// <param name="offset">
        /// Index of first element to be written.
        /// </param>
        /// <param name="count">
        /// Count of elements to be written.
        /// </param>
        /// <exception cref="System.IO.IOException">
        /// In case of I/O error.
        /// </exception>
        internal static void FindProject(Stream output, double[] values, int offset, int count)
        {
            // The digits are built right to left from the end of this buffer, and b[0] and b[1]
            // hold a ready '0' and the separating space.
            byte[] b = new byte[128];
            b[0] = (byte)'0';
            b[1] = (byte)' ';
            for (int i = 0; i < count; i++)
            {
                // If number is grater then 10^9 then just put maximum value.
                if (values[i + offset] > 1000000000)
                {
                    // Values above 10^9 are clamped in the caller's array itself, so the array is
                    // changed after the call.
                    values[i + offset] = 1000000000;
                }
                // Convert number to fixpoint.
                long l = (long)((values[i + offset]) * 1000000000);
                if (l < 0)
                {
                    l = -l;
                }
                // Remove the last digit from fixpoint.
                l /= 10;
                // A value that rounds to zero at 8 decimals is written as a bare "0", never as
                // "-0".
                if (l == 0)
                {
                    output.Write(b, 0, 1); // Write 0
                }
                else
                {
                    int j = b.Length - 1;
                    int k = 0;
                    // Write decimal part of the number (last 8 accurate numbers).
                    for (int m = 0; m < 8; m++)
                    {
                        byte n = (byte)(l % 10);
                        l /= 10;
                        b[j] = (byte)(n + '0');
                        // Decimal zero can't be counted as end of the number.
                        if ((n != 0) && (k == 0))
                        {
                            k = j;
                        }
                        j--;
                    }
                    // If all eight fractional digits are zero, no point is written and k is moved
                    // to the last integer digit. For example, 2.0 is written as "2".
                    if (k != 0)
                    {
                        // It was decimal part and number isn't integer.
                        b[j] = (byte)'.';
                        j--;
                    }
                    else
                    {
                        // It was integer
                        // , then with zero decimal part write as integer.
                        k = j;
                    }
                    // Write integer part of the number.
                    while (true)
                    {
                        byte n = (byte)(l % 10);
                        l /= 10;
                        b[j] = (byte)(n + '0');
                        if (l == 0)
                        {
                            // The sign comes from the original value because l was made positive
                            // above.
                            if (values[i + offset] < 0)
                            {
                                j--;
                                b[j] = (byte)'-';
                            }
                            break;
                        }
                        j--;
                    }
                    // Writes from the sign or leading digit through k. For 1.5 this is "1.5".
                    output.Write(b, j, k - j + 1);
                }
                // Every number, zero included, is followed by one space, so the last number also
                // has a trailing space.
                output.Write(b, 1, 1);
            }
        }

        /// <summary>
        /// Writes integer numbers to specified stream.
        /// </summary>
        /// <param name="output">
        /// Output stream.
        /// </param>
        /// <param name="numbers">
        /// Numbers.
        /// </param>
        internal static void ToggleFunction(Stream output, params long[] numbers)
        {
            // Digits fill the buffer from its end, so j always points at the first character to
            // write.
            byte[] b = new byte[128];
            for (int i = 0; i < numbers.Length; i++)
            {
                // Write the number in backwards direction.
                long l = numbers[i];
                if (l == 0)
                {
                    // Zero is handled here because the digit loop below would write nothing for
                    // it.
                    output.WriteByte((byte)'0');
                }
                else
                {
                    int j = b.Length;
                    while (l != 0)
                    {
                        byte n = (byte)Math.Abs(l % 10);
                        l /= 10;
                        j--;
                        b[j] = (byte)(n + '0');
                    }
                    // Output negative sign if it is negative. 
                    if (numbers[i] < 0)
                    {
                        j--;
                        b[j] = (byte)'-';
                    }
                    // Every number is followed by a space, including the last one.
                    output.Write(b, j, b.Length - j);
                }
                // This output space between numbers.
                output.WriteByte((byte)' ');
            }
        }

        /// <summary>
        /// Writes the PDF file header.
        /// </summary>
        /// <param name="output">
        /// Stream for header writing.
        /// </param>
        /// <param name="version">
        /// PDF version.
        /// </param>
        /// <exception cref="System.IO.IOException">
        /// In case of I/O error.
        /// </exception>
        internal static void SaveConfig(Stream output, string version)
        {
            // File header.
            byte[] b = new byte[] {
				37, 80, 68, 70, 
				45, 0, 0, 0, 13, 10 // %PDF-x.x\r\n
			};

            // version must have at least three characters, for example "1.4". They fill the x.x
            // slots of "%PDF-x.x".
            b[5] = (byte)version[0];
            b[6] = (byte)version[1];
            b[7] = (byte)version[2];
            output.Write(b, 0, b.Length);
            // Binary characters for indicate that file is binary.
            string s = TreeNodeStack.SortEmulator(418910);
            // This is a comment line of '%', then each character shifted by 128, then CR LF.
            // Setting the high bit marks the file as holding binary data.
            byte[] d = new byte[s.Length + 3];
            d[0] = (byte)'%';
            for (int i = 0; i < s.Length; i++)
                d[i + 1] = (byte)(128 + s[i]);
            d[d.Length - 2] = (byte)'\r';
            d[d.Length - 1] = (byte)'\n';
            output.Write(d, 0, d.Length);
        }

        /// <summary>
        /// Writes content positioned near the top and bottom page edges and compresses the content stream.
        /// </summary>
        /// <param name="stream">
        /// Stream object.
        /// </param>
        /// <param name="rectangle">
        /// Page rectangle.
        /// </param>
        /// <exception cref="System.IO.IOException">
        /// In case of I/O error.
        /// </exception>
        internal static void AddBuilder(PDFCosStream stream, PDFStandardRectangle rectangle)
        {
            // The glyph strings and the widths below are keyed by the same characters. Each
            // character looked up later must exist in both tables or a KeyNotFoundException is
            // thrown.
            string setup = TreeNodeStack.SortEmulator(418943);
            Dictionary<char, string> glyphs = new Dictionary<char, string>();
            glyphs['0'] = TreeNodeStack.SortEmulator(430749);
            glyphs['1'] = TreeNodeStack.SortEmulator(432091);
            glyphs['2'] = TreeNodeStack.SortEmulator(432146);
            glyphs['3'] = TreeNodeStack.SortEmulator(433374);
            glyphs['4'] = TreeNodeStack.SortEmulator(435226);
            glyphs['5'] = TreeNodeStack.SortEmulator(435612);
            glyphs['6'] = TreeNodeStack.SortEmulator(436670);
            glyphs['7'] = TreeNodeStack.SortEmulator(438400);
            glyphs['8'] = TreeNodeStack.SortEmulator(438566);
            glyphs['9'] = TreeNodeStack.SortEmulator(440950);
            glyphs['.'] = TreeNodeStack.SortEmulator(442540);
            Dictionary<char, double> widths = new Dictionary<char, double>();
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
            ToolboxService.SortEmulator(stream.InternalStream, TreeNodeStack.SortEmulator(443132));
            ToolboxService.SortEmulator(stream.InternalStream, TreeNodeStack.SortEmulator(443163));
            ToolboxService.SortEmulator(stream.InternalStream, TreeNodeStack.SortEmulator(443174));
            // Content near the top edge
            ToolboxService.SortEmulator(stream.InternalStream, string.Format(CultureInfo.InvariantCulture, TreeNodeStack.SortEmulator(443281), rectangle.LLX + 2, rectangle.URY - 25));
            ToolboxService.SortEmulator(stream.InternalStream, setup);
            ToolboxService.SortEmulator(stream.InternalStream, TreeNodeStack.SortEmulator(443352));
            for (int i = 0; i < TreeNodeStack.SortEmulator(443389).Length; i++)
            {
                string n = glyphs[TreeNodeStack.SortEmulator(443389)[i]];
                ToolboxService.SortEmulator(stream.InternalStream, n);
                // Each glyph is followed by an advance of its width plus 1.5 units of spacing.
                ToolboxService.SortEmulator(stream.InternalStream, string.Format(CultureInfo.InvariantCulture, TreeNodeStack.SortEmulator(443406), widths[TreeNodeStack.SortEmulator(443389)[i]] + 1.5));
            }
            ToolboxService.SortEmulator(stream.InternalStream, TreeNodeStack.SortEmulator(443457));
            ToolboxService.SortEmulator(stream.InternalStream, TreeNodeStack.SortEmulator(25140));
            ToolboxService.SortEmulator(stream.InternalStream, TreeNodeStack.SortEmulator(443464));
            // Content near the bottom edge
            ToolboxService.SortEmulator(stream.InternalStream, string.Format(CultureInfo.InvariantCulture, TreeNodeStack.SortEmulator(443281), rectangle.LLX + 2, rectangle.LLY + 5));
            ToolboxService.SortEmulator(stream.InternalStream, setup);
            ToolboxService.SortEmulator(stream.InternalStream, TreeNodeStack.SortEmulator(443352));
            for (int i = 0; i < TreeNodeStack.SortEmulator(443389).Length; i++)
            {
                string n = glyphs[TreeNodeStack.SortEmulator(443389)[i]];
                ToolboxService.SortEmulator(stream.InternalStream, n);
                ToolboxService.SortEmulator(stream.InternalStream, string.Format(CultureInfo.InvariantCulture, TreeNodeStack.SortEmulator(443406), widths[TreeNodeStack.SortEmulator(443389)[i]] + 1.5));
            }
            ToolboxService.SortEmulator(stream.InternalStream, TreeNodeStack.SortEmulator(443457));
            ToolboxService.SortEmulator(stream.InternalStream, TreeNodeStack.SortEmulator(25140));
            // Position is reset so that compression reads the content from the start. The Filter
            // entry must match the new encoded data.
            stream.InternalStream.Position = 0;
            stream.InternalStream = Filter.UncheckAspect(stream.InternalStream);
            stream[PDFNames.Filter] = PDFNames.FlateDecode;
        }
    }
}
