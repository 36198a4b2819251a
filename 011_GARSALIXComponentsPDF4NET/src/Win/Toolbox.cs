/*
 * Writes PDF content syntax directly to a Stream as bytes: numbers, integers, strings and
 * character lists, the file header, and a fixed two-part block into a PDFCosStream. Doubles are
 * written with up to eight decimals and no trailing zeros, and integers in plain decimal, each
 * followed by a space. JoinConnection combines the number writer with an operator string chosen by
 * the count of values.
 */
using System;
using System.IO;
using System.Globalization;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Contains utility methods that are used in the library
    /// </summary>

    internal class Toolbox
    {
	    //do not use
        public Toolbox(){}

        /// <summary>
        /// Writes len numbers from info starting at offset. For a count of 1, 3 or 4 it then writes
        /// the string that ok selects for that count; any other count writes only the numbers.
        /// </summary>
        internal static void JoinConnection(Stream pdfStream, Double[] info, int offset, int len, bool ok)
        {
            UncheckAssembly(pdfStream, info, offset, len);

            switch (len)
            {
                case 1:
                    ToggleFile(pdfStream, ok ? AddinList.ToggleFile(75656) : AddinList.ToggleFile(75651));
                    break;
                case 3:
                    ToggleFile(pdfStream, ok ? AddinList.ToggleFile(75755) : AddinList.ToggleFile(75748));
                    break;
                case 4:
                    ToggleFile(pdfStream, ok ? AddinList.ToggleFile(75702) : AddinList.ToggleFile(75697));
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Each char is written as one byte, so only characters up to 255 come out unchanged.
        /// </summary>
        internal static void ToggleFile(Stream pdfStream, String txt)
        {
            int len = txt.Length;
            for (int i = 0; i < len; i++)
            {
                pdfStream.WriteByte((byte)txt[i]);
            }
        }

        /// <summary>
        /// Uses the same one-byte-per-char rule as ToggleFile, for a params list of chars.
        /// </summary>
        internal static void FreePciture(Stream pdfStream, params char[] vals)
        {
            for (int i = 0; i < vals.Length; i++)
            {
                pdfStream.WriteByte((byte)vals[i]);
            }
        }

        internal static void UncheckAssembly(Stream pdfStream, params double[] numbers)
        {
            UncheckAssembly(pdfStream, numbers, 0, numbers.Length);
        }

        /// <summary>
        /// Values above 1e9 are clamped, and the clamp is stored back into the caller's array. The
        /// absolute value is scaled by 1e8, truncated, and built right to left in buf. Eight
        /// fraction digits come first, then a point only if one of them is nonzero, then at least
        /// one integer digit, then '-' for negative input. lp marks the last nonzero fraction
        /// digit, so trailing zeros are cut. Example: 1.5 gives ip 150000000, fraction digits
        /// 00000005, and output "1.5"; 2.0 gives "2"; magnitudes below 1e-8 give "0".
        /// </summary>
        internal static void UncheckAssembly(Stream pdfStream, Double[] numbers, int offset, int len)
        {
            byte[] buf = new byte[128];
            for (int i = 0; i < len; i++)
            {
                if (numbers[i + offset] > 1000000000.0)
                    numbers[i + offset] = 1000000000.0;

                long ip = (long)(numbers[i + offset] * 1000000000.0);
                if (ip < 0)
                    ip = -ip;

                ip = ip / 10;
                if (ip == 0)
                {
                    pdfStream.WriteByte((byte)'0');
                }
                else
                {
                    int pos = buf.Length - 1;
                    int lp = 0;
                    for (int j = 0; j < 8; j++)
                    {
                        byte b = (byte)(ip % 10L);
                        ip = ip / 10;
                        buf[pos--] = (byte)(b + '0');
                        if (b != 0 && lp == 0)
                            lp = pos + 1;
                    }
                    if (lp != 0)
                        buf[pos--] = ((byte)'.');
                    else
                        lp = pos;

                    for (; ; )
                    {

                        byte b = (byte)(ip % 10L);
                        ip = ip / 10;
                        buf[pos--] = (byte)(b + '0');
                        if (ip == 0)
                        {
                            if (numbers[i + offset] < 0)
                                buf[pos--] = (byte)'-';

                            break;
                        }
                    }
                    pdfStream.Write(buf, pos + 1, lp - pos);
                }
                pdfStream.WriteByte((byte)' ');
            }
        }

        /// <summary>
        /// Digits are taken from Math.Abs of each remainder rather than of the value, so
        /// long.MinValue, which has no positive counterpart, is also written in full.
        /// </summary>
        internal static void HideAssistant(Stream pdfStream, params long[] num)
        {
            byte[] buf = new byte[128];
            for (int i = 0; i < num.Length; i++)
            {
                long ip = num[i];
                if (ip == 0)
                {
                    pdfStream.WriteByte((byte)'0');
                }
                else
                {
                    int pos = buf.Length;
                    while (ip != 0)
                    {
                        byte b = (byte)Math.Abs(ip % 10L);
                        ip = ip / 10;
                        pos--;
                        buf[pos] = (byte)(b + '0');
                    }
                    if (num[i] < 0)
                    {
                        pos--;
                        buf[pos] = ((byte)'-');
                    }
                    pdfStream.Write(buf, pos, buf.Length - pos);
                    
                }
                pdfStream.WriteByte((byte)' ');
            }
        }

        /// <summary>
        /// Writes "%PDF-", the first three characters of version and CRLF, so version needs at
        /// least three characters. The second line is '%', then each character of a fixed string
        /// plus 128, then CRLF; ASCII text therefore becomes bytes of 128 or more.
        /// </summary>
        internal static void ConnectAssistant(Stream pdfStream, String version)
        {
            //write header.
            byte[] hdr = new byte[] { (byte)'%', (byte)'P', (byte)'D', (byte)'F', (byte)'-', 0 ,0 , 0, (byte)'\r', (byte)'\n' };
            hdr[5] = (byte)version[0];
            hdr[6] = (byte)version[1];
            hdr[7] = (byte)version[2];
            pdfStream.Write(hdr, 0, hdr.Length);

            String s = AddinList.ToggleFile(418328);
            byte[] idx = new byte[s.Length + 3];
            idx[0] = (byte)'%';
            for (int i = 0; i < s.Length; i++)
                idx[i + 1] = (byte)(128 + s[i]);

            idx[idx.Length - 2] = (byte)'\r';
            idx[idx.Length - 1] = (byte)'\n';
            pdfStream.Write(idx, 0, idx.Length);

        }

        /// <summary>
        /// Writes a fixed block to InternalStream twice: once at LLX + 2, URY - 25 of pageRect and
        /// once at LLX + 2, LLY + 5. For each character of a fixed string, each block writes that
        /// character's mapped string and its charShift value plus 1.5. Any character other than a
        /// digit or '.' would throw KeyNotFoundException.
        /// </summary>
        internal static void ClearDatabase(PDFCosStream ows, PDFStandardRectangle pageRect)
        {
            string comments = AddinList.ToggleFile(418361);

            Dictionary<char, String> fontResourceIds = new Dictionary<char, string>();
            fontResourceIds['0'] = AddinList.ToggleFile(430167);
            fontResourceIds['1'] = AddinList.ToggleFile(431509);
            fontResourceIds['2'] = AddinList.ToggleFile(431564);
            fontResourceIds['3'] = AddinList.ToggleFile(432792);
            fontResourceIds['4'] = AddinList.ToggleFile(434644);
            fontResourceIds['5'] = AddinList.ToggleFile(435030);
            fontResourceIds['6'] = AddinList.ToggleFile(436088);
            fontResourceIds['7'] = AddinList.ToggleFile(437818);
            fontResourceIds['8'] = AddinList.ToggleFile(437984);
            fontResourceIds['9'] = AddinList.ToggleFile(440368);
            fontResourceIds['.'] = AddinList.ToggleFile(441958);

            Dictionary<char, double> charShift = new Dictionary<char, double>();
            charShift['0'] = 14.0625;
            charShift['1'] = 3.125;
            charShift['2'] = 13.8125;
            charShift['3'] = 11.515626;
            charShift['4'] = 14.71875;
            charShift['5'] = 12.421874;
            charShift['6'] = 13.46875;
            charShift['7'] = 14.125;
            charShift['8'] = 13.937504;
            charShift['9'] = 13.593752;
            charShift['.'] = 3.812504;

            ToggleFile(ows.InternalStream, AddinList.ToggleFile(442550));
            ToggleFile(ows.InternalStream, AddinList.ToggleFile(442581));
            ToggleFile(ows.InternalStream, AddinList.ToggleFile(442592));
            ToggleFile(ows.InternalStream, String.Format(CultureInfo.InvariantCulture, AddinList.ToggleFile(442699), (pageRect.LLX + 2), (pageRect.URY - 25)));
            ToggleFile(ows.InternalStream, comments);
            ToggleFile(ows.InternalStream, AddinList.ToggleFile(442770));

            for (int i = 0; i < AddinList.ToggleFile(442807).Length; i++)
            {
                String s = fontResourceIds[AddinList.ToggleFile(442807)[i]];
                ToggleFile(ows.InternalStream, s);
                ToggleFile(ows.InternalStream, String.Format(CultureInfo.InvariantCulture, AddinList.ToggleFile(442824), charShift[AddinList.ToggleFile(442807)[i]] + 1.5));
            }

            ToggleFile(ows.InternalStream, AddinList.ToggleFile(442875));
            ToggleFile(ows.InternalStream, AddinList.ToggleFile(25184));
            ToggleFile(ows.InternalStream, AddinList.ToggleFile(442882));


            ToggleFile(ows.InternalStream, String.Format(CultureInfo.InvariantCulture, AddinList.ToggleFile(442699), (pageRect.LLX + 2), (pageRect.LLY + 5)));
            ToggleFile(ows.InternalStream, comments);
            ToggleFile(ows.InternalStream, AddinList.ToggleFile(442770));

            for (int i = 0; i < AddinList.ToggleFile(442807).Length; i++)
            {
                String s = fontResourceIds[AddinList.ToggleFile(442807)[i]];
                ToggleFile(ows.InternalStream, s);
                ToggleFile(ows.InternalStream, String.Format(CultureInfo.InvariantCulture, AddinList.ToggleFile(442824), charShift[AddinList.ToggleFile(442807)[i]] + 1.5));
            }

            ToggleFile(ows.InternalStream, AddinList.ToggleFile(442875));
            ToggleFile(ows.InternalStream, AddinList.ToggleFile(25184));

            // The stream is rewound so that TextFileToken.NavigateProject reads it from the start.
            // Its result replaces the stream, and the Filter entry is set to FlateDecode to
            // describe the new data.
            ows.InternalStream.Position = 0;
            ows.InternalStream = TextFileToken.NavigateProject(ows.InternalStream);
            ows[PDFNames.Filter] = PDFNames.FlateDecode;
        }
    }  
}
