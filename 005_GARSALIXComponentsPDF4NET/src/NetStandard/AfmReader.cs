/*
 * Reads Adobe Font Metrics text in three passes over one StreamReader. Header lines up to
 * StartCharMetrics fill the named metrics, the character lines up to EndCharMetrics fill the
 * code-to-width table and its summary values, and the remaining lines are skipped until
 * EndFontMetrics. Header keys are matched first by the hash SplitPackage returns for the first
 * token and then by comparing the text, so unknown keys and single-token lines are passed over.
 * Any value the file leaves out keeps the Type1FontMetrics default. An empty stream, a first line
 * not starting with StartFontMetrics, or a missing StartCharMetrics, EndCharMetrics or
 * EndFontMetrics line throws a plain Exception.
 */
using System.IO;
using System;
using System.Linq;
using System.Globalization;
using System.Text;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    /// <summary>
    /// Parses AFM font metrics text into a Type1FontMetrics.
    /// </summary>
    internal class AfmReader
    {
        /// <summary>
        /// Read is static, so no instance is needed, and this constructor sets nothing.
        /// </summary>
        public AfmReader()
        {
        }

        /// <summary>
        /// Parse the afm file and create a font metrics
        /// </summary>
        /// <param name="afmStream"></param>
        /// <returns></returns>
        internal static Type1FontMetrics Read(Stream afmStream)
        {
            // The StreamReader is not disposed, so afmStream stays open and is closed by its
            // caller, as the file-based factories in PDFType1Font do with using blocks.
            StreamReader sr = new StreamReader(afmStream, System.Text.Encoding.UTF8);
            string line = sr.ReadLine();
            if (line == null)
            {
                throw new Exception("The AFM stream is empty.");
            }
            // The opening tag must begin the very first line; text after it on that line, such as
            // a version number, is allowed.
            if (!line.StartsWith("StartFontMetrics"))
            {
                throw new Exception("The AFM Stream is not valid because it does not starts with StartFontMetrics tag.");
            }

            Type1FontMetrics ret = new Type1FontMetrics();

            bool bIsValid = false;
            string[] strArray;
            string key;
            uint hashKey;
            // The header loop ends when StartCharMetrics is recognised or the stream runs out, and
            // bIsValid tells the two apart afterwards.
            do
            {
                line = sr.ReadLine();
                if (line == null)
                {
                    break;
                }
                // Tokens are split on spaces with empty entries dropped, so several spaces between
                // a key and its value do no harm. A line needs a key and at least one value to be
                // examined, so a bare StartCharMetrics without its count is not recognised.
                strArray = line.Split(new char[1] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (strArray.Length > 1)
                {
                    key = strArray[0];
                    hashKey = MemoryInfo.SplitPackage(key);
                    // The outer switch groups every hash that belongs to a stored header key, and
                    // the inner switch picks the field. Each case then compares the key text, so a
                    // hash shared with an unrelated key sets nothing.
                    switch (hashKey)
                    {
                        case 469818072:
                        case 476263234:
                        case 897139351:
                        case 1105455451:
                        case 1272698556:
                        case 1348852243:
                        case 1393414316:
                        case 1607214848:
                        case 2175677473:
                        case 2229825399:
                        case 2556651472:
                        case 2570065113:
                        case 2890663381:
                        case 3358974499:
                        case 3385073588:
                        case 3760500662:
                        case 3858027415:
                            //keys parsed for the font metrics
                            switch (hashKey)
                            {
                                case 1348852243:
                                    if (key.Equals("FontName"))
                                    {
                                        ret.FontName = strArray[1];
                                    }
                                    break;
                                case 2229825399:
                                    if (key.Equals("FullName"))
                                    {
                                        // FullName may contain spaces, so the whole rest of the
                                        // line after the key is kept and trimmed, not just one
                                        // token. For example, 'FullName Sample Sans Bold' gives
                                        // 'Sample Sans Bold'.
                                        ret.FullName = line.Substring(line.IndexOf(key) + key.Length).Trim();
                                    }
                                    break;
                                case 476263234:
                                    if (strArray[0].Equals("FamilyName"))
                                    {
                                        ret.FamilyName = strArray[1];
                                    }
                                    break;
                                case 2570065113:
                                    if (strArray[0].Equals("Weight"))
                                    {
                                        ret.Weight = strArray[1];
                                    }
                                    break;
                                case 3358974499:
                                    if (key.Equals("FontBBox"))
                                    {
                                        // Four numbers must follow the key, and fewer tokens throw
                                        // IndexOutOfRangeException. Parsing uses the invariant
                                        // culture, so a dot is the decimal separator on any system
                                        // locale.
                                        ret.FontBBox = new double[] {
                                            double.Parse(strArray[1], CultureInfo.InvariantCulture),
                                            double.Parse(strArray[2], CultureInfo.InvariantCulture),
                                            double.Parse(strArray[3], CultureInfo.InvariantCulture),
                                            double.Parse(strArray[4], CultureInfo.InvariantCulture)
                                        };
                                    }
                                    break;
                                case 897139351:
                                    if (key.Equals("EncodingScheme"))
                                    {
                                        ret.EncodingScheme = strArray[1];
                                    }
                                    break;
                                case 1607214848:
                                    if (key.Equals("CharacterSet"))
                                    {
                                        ret.CharacterSet = strArray[1];
                                    }
                                    break;
                                case 3385073588:
                                    if (key.Equals("CapHeight"))
                                    {
                                        // A value that is not a number throws FormatException,
                                        // which leaves the whole Read call unfinished.
                                        ret.CapHeight = double.Parse(strArray[1], CultureInfo.InvariantCulture);
                                    }
                                    break;
                                case 469818072:
                                    if (key.Equals("XHeight"))
                                    {
                                        ret.XHeight = double.Parse(strArray[1], CultureInfo.InvariantCulture);
                                    }
                                    break;
                                case 1393414316:
                                    if (key.Equals("Ascender"))
                                    {
                                        ret.Ascender = double.Parse(strArray[1], CultureInfo.InvariantCulture);
                                    }
                                    break;
                                case 3760500662:
                                    if (key.Equals("Descender"))
                                    {
                                        ret.Descender = double.Parse(strArray[1], CultureInfo.InvariantCulture);
                                    }
                                    break;
                                case 1105455451:
                                    if (key.Equals("StdHW"))
                                    {
                                        ret.StdHW = double.Parse(strArray[1], CultureInfo.InvariantCulture);
                                    }
                                    break;
                                case 2175677473:
                                    if (strArray[0].Equals("StdVW"))
                                    {
                                        ret.StdVW = double.Parse(strArray[1], CultureInfo.InvariantCulture);
                                    }
                                    break;
                                case 1272698556:
                                    if (key.Equals("UnderlinePosition"))
                                    {
                                        ret.UnderlinePosition = double.Parse(strArray[1], CultureInfo.InvariantCulture);
                                    }
                                    break;
                                case 3858027415:
                                    if (key.Equals("UnderlineThickness"))
                                    {
                                        ret.UnderlineThickness = double.Parse(strArray[1], CultureInfo.InvariantCulture);
                                    }
                                    break;
                                case 2556651472:
                                    if (key.Equals("ItalicAngle"))
                                    {
                                        ret.ItalicAngle = double.Parse(strArray[1], CultureInfo.InvariantCulture);
                                    }
                                    break;
                                case 2890663381:
                                    if (strArray[0].Equals("IsFixedPitch"))
                                    {
                                        // Only the exact lowercase text 'true' sets fixed pitch;
                                        // 'True' or any other value leaves it false.
                                        ret.IsFixedPitch = strArray[1] == "true";
                                    }
                                    break;
                            }
                            break;
                        // StartCharMetrics is kept outside the grouped cases because it sets no
                        // field and only ends the header loop.
                        case 1882644808:
                            if (key.Equals("StartCharMetrics"))
                            {
                                bIsValid = true;
                            }
                            break;
                    }
                }
            } while (!bIsValid);

            // This is reached only when the stream ended before StartCharMetrics.
            if (!bIsValid)
            {
                throw new Exception("The StartCharMetrics section is missing in AFM stream.");
            }

            //read the codes + widths from the StartCharMetrics section
            bool bEndSectionDelimiter = false;
            // nSpaceWidth stays 0 when the file has no code 32, and nHighestWidth starts at 0, so
            // MaxWidth is never negative.
            double nSpaceWidth = 0;
            double nHighestWidth = 0;
            // 999 lets the first encoded code lower it. It stays 999 when the section has no
            // encoded code.
            int nFirstChar = 999; //arbitrary number
            int nLastChar = 0;
            while (true)
            {
                line = sr.ReadLine();
                if (line == null)
                {
                    break;
                }
                // The closing line is checked before tokenising so it is not treated as a metrics
                // line.
                if (line.StartsWith("EndCharMetrics"))
                {
                    bEndSectionDelimiter = true;
                    break;
                }
                // Splitting on both spaces and semicolons turns 'C 65 ; WX 722 ; N A ;' into the
                // tokens C, 65, WX, 722, N and A.
                string[] tokens = line.Split(new char[] { ' ', ';' }, StringSplitOptions.RemoveEmptyEntries);
                int nCharCode = 0;
                // The scan takes the value after C as the code and stops at WX once its width is
                // stored, so the name, box and ligature fields after it are never read. A C or WX
                // that is the last token throws, because the value index is past the end.
                for (int i = 0; i < tokens.Length; i++)
                {
                    bool bBreak = false;
                    key = tokens[i];
                    switch (key)
                    {
                        case "C":
                            nCharCode = int.Parse(tokens[i + 1], CultureInfo.InvariantCulture);
                            break;
                        case "WX":
                            // A repeated code overwrites the earlier width. Code -1, used for
                            // unencoded glyphs, is stored under key -1, which PDFType1Font never
                            // reads because it copies keys 0 to 255.
                            ret.Widths[nCharCode] = double.Parse(tokens[i + 1], CultureInfo.InvariantCulture);
                            bBreak = true;
                            break;
                    }
                    if (bBreak)
                    {
                        break;
                    }
                }
                // Lines with code -1 are left out of the space width, first and last code and
                // largest width, so unencoded glyphs do not move them.
                if (nCharCode != -1)
                {
                    // The width of code 32 becomes SpaceWidth, and PDFType1Font gives that width
                    // to every code from 0 to 255 that has none. For example, 'C 32 ; WX 278 ; N
                    // space ;' gives SpaceWidth 278.
                    if (nCharCode == 32)
                    {
                        nSpaceWidth = ret.Widths[nCharCode];
                    }
                    if (nCharCode < nFirstChar)
                    {
                        nFirstChar = nCharCode;
                    }
                    if (nCharCode > nLastChar)
                    {
                        nLastChar = nCharCode;
                    }
                    if (ret.Widths[nCharCode] > nHighestWidth)
                    {
                        nHighestWidth = ret.Widths[nCharCode];
                    }
                }
                nCharCode = -1;
            }
            ret.SpaceWidth = nSpaceWidth;
            ret.FirstChar = nFirstChar;
            ret.LastChar = nLastChar;
            ret.MaxWidth = nHighestWidth;

            // This is reached when the stream ended inside the character section.
            if (!bEndSectionDelimiter)
            {
                throw new Exception("The EndCharMetrics section is missing in AFM stream.");
            }

            // Lines after EndCharMetrics, such as kerning data, are skipped one by one until
            // EndFontMetrics, and none of them are parsed.
            bool bValidTag = false;
            do
            {
                line = sr.ReadLine();
                if (line == null)
                {
                    break;
                }
                bValidTag = line.StartsWith("EndFontMetrics");
            } while (!bValidTag);

            // A stream ending without EndFontMetrics is rejected even though all metrics were
            // already read.
            if (bValidTag != true)
            {
                throw new Exception("The EndFontMetrics section is missing in AFM stream.");
            }

            return ret;
        }
        
    }
}
