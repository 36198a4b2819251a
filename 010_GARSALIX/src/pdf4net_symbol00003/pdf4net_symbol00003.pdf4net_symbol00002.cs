/*
 * Reads an AFM (Adobe Font Metrics) text file and turns it into a
 * pdf4net_symbol00009.pdf4net_symbol00007 metrics object. The parse runs in three passes over one
 * StreamReader: header keywords up to StartCharMetrics, one character record per line up to
 * EndCharMetrics, then a skip to EndFontMetrics. Header keywords are matched through a
 * keyword-to-index Hashtable kept in the static field pdf4net_symbol000021.pdf4net_symbol00002.eox
 * and built on first use. Each structural problem (wrong extension, empty file, missing section,
 * unopenable file) is reported as a plain Exception whose message names the file.
 */
using System;
using System.Collections;
using System.Text;


namespace pdf4net_symbol00003
{
	internal class pdf4net_symbol00002
    {
        /// <summary>
        /// Returns the filled metrics only after all three sections have been found. A parse error
        /// from Parse or from a missing section leaves the method by exception, and the finally
        /// block still closes the reader.
        /// </summary>
        internal static pdf4net_symbol00009.pdf4net_symbol00007 pdf4net_symbol00001(string fileName)
        {
            // The keyword table is built once, on the first call, and later calls reuse it.
            if (pdf4net_symbol000021.pdf4net_symbol00002.eox == null)
            {
                // The initial capacity of 36 with load factor 0.5 leaves room for the 18 keys
                // without a resize.
                Hashtable tempHash = new Hashtable(36, 1F / 2);
                tempHash.Add("FontName", 0);
                tempHash.Add("FullName", 1);
                tempHash.Add("FamilyName", 2);
                tempHash.Add("Weight", 3);
                tempHash.Add("FontBBox", 4);
                tempHash.Add("EncodingScheme", 5);
                tempHash.Add("CharacterSet", 6);
                tempHash.Add("CapHeight", 7);
                tempHash.Add("XHeight", 8);
                tempHash.Add("Ascender", 9);
                tempHash.Add("Descender", 10);
                tempHash.Add("StdHW", 11);
                tempHash.Add("StdVW", 12);
                tempHash.Add("UnderlinePosition", 13);
                tempHash.Add("UnderlineThickness", 14);
                tempHash.Add("ItalicAngle", 15);
                tempHash.Add("IsFixedPitch", 16);
                // Index 17 does not store a value. It only tells the header loop to stop.
                tempHash.Add("StartCharMetrics", 17);
                pdf4net_symbol000021.pdf4net_symbol00002.eox = tempHash;
            }

            // The check ignores case, so "Times.AFM" passes, while "times.afm.bak" is rejected.
            if (!fileName.ToLower().EndsWith(".afm"))
                throw new Exception("The '" + fileName + "' file does not have .afm extension.");

            System.IO.FileStream fileStream;
            System.IO.StreamReader reader;
            try
            {
                // FileShare.Read lets other readers open the file at the same time, but it blocks
                // writers while the parse runs.
                fileStream = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
                reader = new System.IO.StreamReader(fileStream, System.Text.Encoding.ASCII);
            }
            catch (Exception exc)
            {
                // Only the message of the underlying exception is carried into the new one.
                throw new Exception("Can not open file '" + fileName + "' for reading. Error: " + exc.Message);
            }

            try
            {
            //read the file and check for errors
            string line = reader.ReadLine();
            // A null first line means the file has no lines at all.
            if (line == null)
                throw new Exception("The '" + fileName + "' file is empty.");

            // Only the prefix is tested. The version number that follows it on the same line is
            // not read.
            if (!line.StartsWith("StartFontMetrics"))
                throw new Exception("The '" + fileName + "' file is not a valid afm file because it does not starts with StartFontMetrics tag.");
            
            pdf4net_symbol00009.pdf4net_symbol00007 metrics = new pdf4net_symbol00009.pdf4net_symbol00007();

            //read the header data
            bool charMetricsStarted = false;
            // Lines are read one by one until StartCharMetrics is seen or the file ends.
            while (true)
            {
                line = reader.ReadLine();
                if (line == null) break;

                // The first token of the line is the keyword, and the tokens after it are its
                // values, read in order by further calls.
                pdf4net_symbol00006.pdf4net_symbol00006 tokenizer = new pdf4net_symbol00006.pdf4net_symbol00006(line);
                string key = tokenizer.pdf4net_symbol00001();
                // A line with no token, such as a blank line, is skipped.
                if (key == null)
                    continue;

                // Hashtable lookups are case-sensitive. Keywords that are not in the table, such
                // as Comment or Version, give null and are ignored.
                object keyIndex = pdf4net_symbol000021.pdf4net_symbol00002.eox[key];
                if (keyIndex == null)
                    continue;

                switch ((int)keyIndex)
                {
                    case 0:
                        metrics.pdf4net_symbol00001(tokenizer.pdf4net_symbol00001());
                        break;
                    case 1:
                        metrics.pdf4net_symbol00002(tokenizer.pdf4net_symbol00001());
                        break;
                    case 2:
                        metrics.pdf4net_symbol00003(tokenizer.pdf4net_symbol00001());
                        break;
                    case 3:
                        metrics.pdf4net_symbol00004(tokenizer.pdf4net_symbol00001());
                        break;
                    case 4:
                        // FontBBox carries four numbers in the order LLX LLY URX URY. A missing or
                        // non-numeric value makes float.Parse throw.
                        metrics.pdf4net_symbol00001().LLX = (float)float.Parse(tokenizer.pdf4net_symbol00001(), System.Globalization.CultureInfo.InvariantCulture);
                        metrics.pdf4net_symbol00001().LLY = (float)float.Parse(tokenizer.pdf4net_symbol00001(), System.Globalization.CultureInfo.InvariantCulture);
                        metrics.pdf4net_symbol00001().URX = (float)float.Parse(tokenizer.pdf4net_symbol00001(), System.Globalization.CultureInfo.InvariantCulture);
                        metrics.pdf4net_symbol00001().URY = (float)float.Parse(tokenizer.pdf4net_symbol00001(), System.Globalization.CultureInfo.InvariantCulture);
                        break;
                    case 5:
                        metrics.pdf4net_symbol00006(tokenizer.pdf4net_symbol00001());
                        break;
                    case 6:
                        metrics.pdf4net_symbol00005(tokenizer.pdf4net_symbol00001());
                        break;
                    case 7:
                        // InvariantCulture makes "0.5" parse the same way whatever the machine's
                        // locale is.
                        metrics.pdf4net_symbol00004((float)float.Parse(tokenizer.pdf4net_symbol00001(), System.Globalization.CultureInfo.InvariantCulture));
                        break;
                    case 8:
                        metrics.pdf4net_symbol00005((float)float.Parse(tokenizer.pdf4net_symbol00001(), System.Globalization.CultureInfo.InvariantCulture));
                        break;
                    case 9:
                        metrics.pdf4net_symbol00006((float)float.Parse(tokenizer.pdf4net_symbol00001(), System.Globalization.CultureInfo.InvariantCulture));
                        break;
                    case 10:
                        metrics.bth((float)float.Parse(tokenizer.pdf4net_symbol00001(), System.Globalization.CultureInfo.InvariantCulture));
                        break;
                    case 11:
                        metrics.pdf4net_symbol00008((float)float.Parse(tokenizer.pdf4net_symbol00001(), System.Globalization.CultureInfo.InvariantCulture));
                        break;
                    case 12:
                        metrics.pdf4net_symbol00009((float)float.Parse(tokenizer.pdf4net_symbol00001(), System.Globalization.CultureInfo.InvariantCulture));
                        break;
                    case 13:
                        metrics.pdf4net_symbol00002((float)float.Parse(tokenizer.pdf4net_symbol00001(), System.Globalization.CultureInfo.InvariantCulture));
                        break;
                    case 14:
                        metrics.pdf4net_symbol00003((float)float.Parse(tokenizer.pdf4net_symbol00001(), System.Globalization.CultureInfo.InvariantCulture));
                        break;
                    case 15:
                        metrics.pdf4net_symbol00001((float)float.Parse(tokenizer.pdf4net_symbol00001(), System.Globalization.CultureInfo.InvariantCulture));
                        break;
                    case 16:
                        // bool.Parse accepts "true" or "false" in any casing. Any other text
                        // throws FormatException.
                        metrics.pdf4net_symbol00001((bool)bool.Parse(tokenizer.pdf4net_symbol00001()));
                        break;
                    case 17:
                        // The character count that follows StartCharMetrics on the same line is
                        // not read.
                        charMetricsStarted = true;
                        break;

                    default:
                        break;
                }//end of switch
                
                // The loop stops right after the StartCharMetrics line, so the next ReadLine
                // starts on the first character record.
                if (charMetricsStarted) break;
            }

            // This is reached when the file ended before StartCharMetrics appeared.
            if (!charMetricsStarted)
                throw new Exception("The StartCharMetrics section is missing in '" + fileName + "' file.");

            //read the characters metrics
            bool charMetricsEnded = false;
            // firstCodePoint starts high and lastCodePoint starts at zero so that the first
            // encoded code replaces both. For codes 32, 65 and 126 the result is first=32 and
            // last=126. With no encoded characters the values stay at 999 and 0.
            float spaceXA = 0; int firstCodePoint = 999, lastCodePoint = 0;
            float maxRight = 0;

            while (true)
            {
                line = reader.ReadLine();
                if (line == null) break;

                // The section ends at the first line starting with EndCharMetrics. End of file
                // instead leaves charMetricsEnded false.
                if (line.StartsWith("EndCharMetrics"))
                {
                    charMetricsEnded = true;
                    break;
                }

                pdf4net_symbol000011.pdf4net_symbol000021 cmit;
                cmit = new pdf4net_symbol000011.pdf4net_symbol000021();
                // A record such as "C 65 ; WX 722 ; N A ; B 15 0 706 674 ;" is split on ';'.
                // Within each field, the first token (the keyword) is skipped and only the second
                // token is used.
                pdf4net_symbol00006.pdf4net_symbol00006 fieldTokens = new pdf4net_symbol00006.pdf4net_symbol00006(line, ';');
                pdf4net_symbol00006.pdf4net_symbol00006 valueTokens = new pdf4net_symbol00006.pdf4net_symbol00006(fieldTokens.pdf4net_symbol00001());
                valueTokens.pdf4net_symbol00001();

                // The keyword is never checked, so the first three fields must be the code, the
                // width and the name, in that order.
                cmit.pdf4net_symbol00001 = int.Parse(valueTokens.pdf4net_symbol00001());

                valueTokens = new pdf4net_symbol00006.pdf4net_symbol00006(fieldTokens.pdf4net_symbol00001());
                valueTokens.pdf4net_symbol00001();
                cmit.bsj = float.Parse(valueTokens.pdf4net_symbol00001(), System.Globalization.CultureInfo.InvariantCulture);


                valueTokens = new pdf4net_symbol00006.pdf4net_symbol00006(fieldTokens.pdf4net_symbol00001());
                valueTokens.pdf4net_symbol00001();
                // Any fields after the name, such as B or L, are not read.
                cmit.bsk = valueTokens.pdf4net_symbol00001();
                
                // Code -1 marks an unencoded glyph. It is left out of the space width, code range
                // and maximum width, but it is still added to the list below.
                if (cmit.pdf4net_symbol00001 != -1)
                {
                    // The width of code 32 becomes the space width. If code 32 is absent, the
                    // value stays 0.
                    if (cmit.pdf4net_symbol00001 == 32)
                        spaceXA = cmit.bsj;

                    if (cmit.pdf4net_symbol00001 < firstCodePoint)
                        firstCodePoint = cmit.pdf4net_symbol00001;
                    
                    if (cmit.pdf4net_symbol00001 > lastCodePoint)
                        lastCodePoint = cmit.pdf4net_symbol00001;

                    // maxRight starts at 0, so if no encoded width is above zero it stays 0.
                    if (cmit.bsj > maxRight)
                        maxRight = cmit.bsj;		
                }

                metrics.pdf4net_symbol00001().Add(cmit);
            }
            // The totals are stored before the end-marker check, but if that check fails the
            // exception stops the method before the metrics are returned.
            metrics.pdf4net_symbol00010(spaceXA);
            metrics.pdf4net_symbol00001(firstCodePoint);
            metrics.pdf4net_symbol00002(lastCodePoint);
            metrics.pdf4net_symbol000011(maxRight);

            if (!charMetricsEnded)
                throw new Exception("The EndCharMetrics section is missing in '" + fileName + "' file.");


            //read the footer data
            bool fontMetricsEnded = false;
            // Footer lines, such as kerning or composite data, are read and discarded until
            // EndFontMetrics is found.
            while (true)
            {
                line = reader.ReadLine();
                if (line == null) break;

                if (line.StartsWith("EndFontMetrics"))
                {
                    fontMetricsEnded = true;
                    break;
                }
            }

            if (!fontMetricsEnded)
                throw new Exception("The EndFontMetrics section is missing in '" + fileName + "' file.");

            return metrics; 
            }
            finally
            {
                // Closing the reader also closes the FileStream it wraps.
                reader.Close();
            }
        }
    }
}
