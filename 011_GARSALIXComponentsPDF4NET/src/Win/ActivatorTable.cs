/*
 * Parses a line-oriented text font-metrics stream into a ToolboxDesigner in three passes over one
 * StreamReader. The first pass reads space-separated key/value header lines up to a marker key.
 * The second reads per-character records up to a line with a terminating prefix, storing each
 * width in FreePage under its code while tracking the lowest and highest code, the largest width
 * and the width of code 32. The third pass only requires that an end line exists. A missing header
 * line, marker or section raises a plain Exception whose message comes from
 * FileAttribute.DisablePackage.
 */
using System;
using System.Text;
using System.IO;
using System.Globalization;

namespace GARSALIX.Components.PDF4NET.Win
{
    class ActivatorTable
    {
        /// <summary>
        /// Reads from the stream's current position and never disposes the reader, so the caller
        /// keeps ownership of the stream. Numbers parsed with the invariant culture must use '.' as
        /// the decimal point on any machine.
        /// </summary>
        internal static ToolboxDesigner CleanVector(Stream stream)
        {
            StreamReader xReader = new StreamReader(stream, Encoding.UTF8);

            string xCurrentLine = xReader.ReadLine();
            // A null first line means an empty stream, and a first line without the expected
            // prefix means an unrecognized format. Both are rejected before any metrics object is
            // created.
            if (xCurrentLine == null)
            {
                throw new Exception(FileAttribute.DisablePackage(73092));
            }
            else if (!xCurrentLine.StartsWith(FileAttribute.DisablePackage(73141)))
            {
                throw new Exception(FileAttribute.DisablePackage(73174));
            }

            ToolboxDesigner xFontMetrics = new ToolboxDesigner();

            // Set when the key that ends the header section is seen; reaching end of stream
            // without it throws after the loop.
            bool xFound = false;
            while (true)
            {
                xCurrentLine = xReader.ReadLine();
                if (xCurrentLine == null)
                {
                    break;
                }

                // Dropping empty entries collapses runs of spaces, so "Key    Value" yields two
                // parts. Lines with fewer than two parts are skipped, including blank and
                // single-word lines, so even the end marker needs a token after it. String keys
                // keep only the first value token, which cuts a value at its first space.
                string[] xPairs = xCurrentLine.Split(new char[] { ' ' }, 
                    StringSplitOptions.RemoveEmptyEntries);
                if (xPairs.Length > 1)
                {
                    string xKey = xPairs[0];
                    if (xKey == FileAttribute.DisablePackage(73338))
                    {
                        xFontMetrics.OpenPage = xPairs[1];
                    }
                    else if (xKey == FileAttribute.DisablePackage(73355))
                    {
                        xFontMetrics.GenerateActivity = xPairs[1];
                    }
                    else if (xKey == FileAttribute.DisablePackage(73372))
                    {
                        xFontMetrics.ReplaceEmulator = xPairs[1];
                    }
                    else if (xKey == FileAttribute.DisablePackage(73393))
                    {
                        xFontMetrics.TestDevice = xPairs[1];
                    }
                    else if (xKey == FileAttribute.DisablePackage(71124))
                    {
                        // This key needs four numeric tokens after it; fewer make the indexing
                        // throw IndexOutOfRangeException instead of the format exception. The new
                        // array replaces the default bounding box set by the ToolboxDesigner
                        // constructor.
                        xFontMetrics.JoinDrive = new double[] 
                        {
                            double.Parse(xPairs[1], CultureInfo.InvariantCulture),
                            double.Parse(xPairs[2], CultureInfo.InvariantCulture),
                            double.Parse(xPairs[3], CultureInfo.InvariantCulture),
                            double.Parse(xPairs[4], CultureInfo.InvariantCulture)
                        };
                    }
                    else if (xKey == FileAttribute.DisablePackage(73406))
                    {
                        xFontMetrics.HideFunction = xPairs[1];
                    }
                    else if (xKey == FileAttribute.DisablePackage(73435))
                    {
                        xFontMetrics.EnableReference = xPairs[1];
                    }
                    else if (xKey == FileAttribute.DisablePackage(73460))
                    {
                        xFontMetrics.DeleteBitmap = double.Parse(xPairs[1], CultureInfo.InvariantCulture);
                    }
                    else if (xKey == FileAttribute.DisablePackage(73479))
                    {
                        xFontMetrics.CheckMenuItem = double.Parse(xPairs[1], CultureInfo.InvariantCulture);
                    }
                    else if (xKey == FileAttribute.DisablePackage(73494))
                    {
                        xFontMetrics.BatchBuildNode = double.Parse(xPairs[1], CultureInfo.InvariantCulture);
                    }
                    else if (xKey == FileAttribute.DisablePackage(73511))
                    {
                        xFontMetrics.RemoveToolbox = double.Parse(xPairs[1], CultureInfo.InvariantCulture);
                    }
                    else if (xKey == FileAttribute.DisablePackage(73530))
                    {
                        xFontMetrics.ShowNetwork = double.Parse(xPairs[1], CultureInfo.InvariantCulture);
                    }
                    else if (xKey == FileAttribute.DisablePackage(73541))
                    {
                        xFontMetrics.CleanResource = double.Parse(xPairs[1], CultureInfo.InvariantCulture);
                    }
                    else if (xKey == FileAttribute.DisablePackage(73552))
                    {
                        xFontMetrics.InsertProcess = double.Parse(xPairs[1], CultureInfo.InvariantCulture);
                    }
                    else if (xKey == FileAttribute.DisablePackage(73587))
                    {
                        xFontMetrics.DisableComponent = double.Parse(xPairs[1], CultureInfo.InvariantCulture);
                    }
                    else if (xKey == FileAttribute.DisablePackage(73624))
                    {
                        xFontMetrics.JoinPlugin = double.Parse(xPairs[1], CultureInfo.InvariantCulture);
                    }
                    else if (xKey == FileAttribute.DisablePackage(73647))
                    {
                        // True only when the value token equals one specific string exactly
                        // (case-sensitive); any other value yields false.
                        xFontMetrics.PrintContext = xPairs[1] == FileAttribute.DisablePackage(73705);
                    }
                    else if (xKey == FileAttribute.DisablePackage(73672))
                    {
                        xFound = true;
                    }
                }

                // Stops at the marker line so the next ReadLine starts the character section.
                if (xFound)
                {
                    break;
                }
            }

            if (!xFound)
            {
                throw new Exception(FileAttribute.DisablePackage(73714));
            }

            //read character metrics.
            bool xFindCharData = false;
            // xAdobeCode collects the width of code 32 and xScale the largest width. xMinCode
            // starts at 999 and xMaxCode at 0, so the first counted record sets both.
            double xAdobeCode = 0;
            double xScale = 0;
            double xAdobeMinCode = 32;
            int xMinCode = 999;
            int xMaxCode = 0;
            while (true)
            {
                xCurrentLine = xReader.ReadLine();
                if (xCurrentLine == null)
                {
                    break;
                }

                // Checked before splitting, so the terminating line is never parsed as a character
                // record.
                if (xCurrentLine.StartsWith(FileAttribute.DisablePackage(73823)))
                {
                    xFindCharData = true;//character data section is found.
                    break;
                }

                // Splitting on both spaces and semicolons turns a line such as "A 65 ; B 600 ;"
                // into the tokens A, 65, B, 600.
                string[] xPart4Ss = xCurrentLine.Split(new char[] { ' ', ';' },
                    StringSplitOptions.RemoveEmptyEntries);
                // Reset to 0 for every line, so a width key that appears with no code key before
                // it stores its width under code 0.
                int xUnicode = 0;
                for (int i = 0; i < xPart4Ss.Length; i++)
                {
                    bool xBreak = false;
                    string xSubKey = xPart4Ss[i];
                    // The scan stops at the width key, so the code key must come first on the line
                    // for the width to be filed under that code. A key that is the last token
                    // makes the i + 1 lookup throw.
                    if (xSubKey == FileAttribute.DisablePackage(31935))
                    {
                        // Parsed with the current culture, while widths use the invariant culture.
                        xUnicode = int.Parse(xPart4Ss[i + 1]);
                    }
                    else if (xSubKey == FileAttribute.DisablePackage(73852))
                    {
                        xFontMetrics.FreePage[xUnicode] 
                            = double.Parse(xPart4Ss[i + 1], CultureInfo.InvariantCulture);
                        xBreak = true;
                    }

                    if (xBreak)
                    {
                        break;
                    }
                }

                // A record with code -1 still had its width stored under key -1, but it is left
                // out of the space, min, max and scale tracking. Any other line reaching here must
                // already have a width for its code, or the dictionary lookup throws
                // KeyNotFoundException. Example: codes 32 (250), 65 (722) and 100 (556) give space
                // width 250, first 32, last 100 and scale 722.
                if (xUnicode != -1)
                {
                    // With no code 32 record, the space width stays 0; with no records at all, the
                    // first and last codes stay 999 and 0.
                    if (xUnicode == 32)
                    {
                        xAdobeCode = xFontMetrics.FreePage[xUnicode];
                    }

                    //find min AdobeCode.
                    if (xUnicode < xMinCode)
                    {
                        xMinCode = xUnicode;
                    }

                    //find max AdobeCode.
                    if (xUnicode > xMaxCode)
                    {
                        xMaxCode = xUnicode;
                    }

                    //find scale value.
                    if (xFontMetrics.FreePage[xUnicode] > xScale)
                    {
                        xScale = xFontMetrics.FreePage[xUnicode];
                    }
                }

                xUnicode = -1;
            }

            // The summary values are stored before the section check, but a missing terminator
            // still throws, so the caller never receives the object.
            xFontMetrics.PublishEditor = xAdobeCode;
            xFontMetrics.UnregisterPartition = xMinCode;
            xFontMetrics.OrderDrive = xMaxCode;
            xFontMetrics.ToggleBitmap = xScale;
            if (!xFindCharData)
            {
                throw new Exception(FileAttribute.DisablePackage(73857));
            }

            // Everything after the character section is read and discarded; only the presence of a
            // line with the end prefix matters.
            bool xIsEnd = false;
            while (true)
            {
                xCurrentLine = xReader.ReadLine();
                if (xCurrentLine == null)
                {
                    break;
                }

                if (xCurrentLine.StartsWith(FileAttribute.DisablePackage(73962)))
                {
                    xIsEnd = true;
                    break;
                }
            }

            if (!xIsEnd)
            {
                throw new Exception(FileAttribute.DisablePackage(73991));
            }

            return xFontMetrics;
        }
    }
}
