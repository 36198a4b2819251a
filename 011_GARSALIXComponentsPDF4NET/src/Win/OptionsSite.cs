/*
 * Parses and applies a coverage-based contextual substitution, where each position of the rule has
 * its own coverage table and all positions share one list of lookup records. DisableAspect reads
 * the header, the coverage offsets and the records, then seeks to each coverage table. ConnectMenu
 * scans the input; wherever every coverage table accepts the glyph at its position, it copies that
 * run and rewrites glyphs in place through nested lookups from the scope.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;
    using System.IO;
    using System.Collections.Generic;
    
	internal class OptionsSite : ConditionInfo
	{
        /// <summary>
        /// One coverage table per position of the matched run, in order; its length fixes how many
        /// glyphs a match covers.
        /// </summary>
        NetworkToken[] mapElement;
        ushort[] recentData;

        internal OptionsSite()
        {

        }

        internal static OptionsSite DisableAspect(Stream currentSession)
        {
            long offset = currentSession.Position;

            OptionsSite result = new OptionsSite();
            result.containerID = GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf.OtfTable.ListMethod(currentSession, ref result.isValid);
            
            ushort coverageOffsetSize = GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf.OtfTable.ListMethod(currentSession, ref result.isValid);
            ushort sequenceSize = GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf.OtfTable.ListMethod(currentSession, ref result.isValid);

            // The coverage offsets and the records are both read before any seek, because they sit
            // back to back in the header and a seek would move the stream away from them.
            ushort[] coverageOffset = new ushort[coverageOffsetSize];
            GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf.OtfTable.PrintGroup(currentSession, coverageOffset, ref result.isValid);
            result.mapElement = new NetworkToken[coverageOffsetSize];

            result.recentData = new ushort[sequenceSize * 2];
            GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf.OtfTable.PrintGroup(currentSession, result.recentData , ref result.isValid);

            for (int i = 0; i < coverageOffset.Length; i++)
            {
                if (coverageOffset[i] > 0)
                {
                    long pos = currentSession.Seek(offset + coverageOffset[i], SeekOrigin.Begin);
                    result.mapElement[i] = NetworkToken.ClearBookmark(currentSession);
                }
            }

            return result;
        }

        internal override ushort[] ConnectMenu(params ushort[] activeKeywords)
        {
            List<ushort> outputList = new List<ushort>(activeKeywords.Length);

            int i = 0;
            while (i < activeKeywords.Length)
            {
                bool found = false;

                int n = 0;
                // Tests glyph i+n against coverage table n; a miss or the end of input leaves n
                // below the table count. With three tables and a match at i = 4, glyphs 4, 5 and 6
                // are copied.
                for (int k = i; k < activeKeywords.Length && n < mapElement.Length; k++, n++)
                {
                    if (mapElement[n].LoadRegistry(activeKeywords[k]) == -1)
                    {
                        break;
                    }
                }
                if (n == mapElement.Length)
                {
                    // Remembers where the copied run starts in the output, so record positions can
                    // index into it.
                    int start = outputList.Count;
                    for (int k = 0; k < mapElement.Length; k++)
                    {
                        outputList.Add(activeKeywords[i + k]);
                    }
                    n = 0;
                    while (n + 1 < recentData.Length)
                    {
                        ushort target = recentData[n];
                        ushort newIndex = recentData[n + 1];

                        if (target < mapElement.Length && newIndex < IncreaseServer.ChangeVector.CloseProcess.Length)
                        {
                            ushort glyph = outputList[start + target];

                            glyph = (ushort)(IncreaseServer.ChangeVector.CloseProcess[newIndex] as ServerService).GenerateCondition(glyph);
                            outputList[start + target] = glyph;
                        }

                        n += 2;
                    }
                    found = true;
                    // Together with the i++ below, this moves i past the whole run; in the example
                    // above i goes from 4 to 7.
                    i += mapElement.Length - 1;

                }

                if (!found)
                {
                    //The glyph at this index is not in any rule, just add it
                    outputList.Add(activeKeywords[i]);
                }
                
                i++;
            }
            return outputList.ToArray();
        }

        override public string ToString()
        {
            return "MultipleSubstitution";
        }
    }
}
