/*
 * Parses and applies a class-based contextual substitution: a covered first glyph picks a rule set
 * by its class, and a rule matches when the classes of the following glyphs equal its stored class
 * list. ChangeAction builds the coverage table, the class definition and the per-class rule lists,
 * using offsets measured from the subtable start. ConnectMenu then walks an input glyph array and,
 * for each matching rule, runs nested lookups taken from the DialogScope that
 * ConditionInfo.ClearBookmark attached.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;
    using System.IO;
    using System.Collections.Generic;
    
	internal class LineService : ConditionInfo
	{
        NetworkToken bufferCount;
        PageSite pageFile;
        /// <summary>
        /// Indexed by class value; an entry stays null when its rule-set offset is zero, and each
        /// inner array keeps that class's rules in stored order.
        /// </summary>
        WindowStack[][] listAvailable;

		internal LineService()
		{
		}

        internal static LineService ChangeAction(Stream currentSession)
        {
            // Start of the subtable; every offset below, including the nested rule offsets, is
            // added to this position.
            long offset = currentSession.Position;

            LineService result = new LineService();
            result.containerID = GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf.OtfTable.ListMethod(currentSession, ref result.isValid);

            ushort coverageOffset = GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf.OtfTable.ListMethod(currentSession, ref result.isValid);
            ushort replacementClassOffset = GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf.OtfTable.ListMethod(currentSession, ref result.isValid);
            ushort listSize = GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf.OtfTable.ListMethod(currentSession, ref result.isValid);

            ushort[] offsets = new ushort[listSize];
            GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf.OtfTable.PrintGroup(currentSession, offsets, ref result.isValid);

            if (coverageOffset > 0)
            {
                long pos = currentSession.Seek(offset + coverageOffset, SeekOrigin.Begin);
                result.bufferCount = NetworkToken.ClearBookmark(currentSession);
            }

            if (replacementClassOffset > 0)
            {
                currentSession.Seek(offset + replacementClassOffset, SeekOrigin.Begin);
                result.pageFile = PageSite.ClearBookmark(currentSession);
            }

            result.listAvailable = new WindowStack[listSize][];
            for (int i = 0; i < listSize; i++)
            {
                if (offsets[i] != 0)
                {
                    currentSession.Seek(offset + offsets[i], SeekOrigin.Begin);
                    ushort size = GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf.OtfTable.ListMethod(currentSession, ref result.isValid);
                    ushort[] set = new ushort[size];
                    GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf.OtfTable.PrintGroup(currentSession, set, ref result.isValid);

                    result.listAvailable[i] = new WindowStack[size];
                    for (int j = 0; j < size; j++)
                    {
                        // Rule offsets are relative to their rule set, so the seek adds both the
                        // set offset and the rule offset to the subtable start.
                        long pos = currentSession.Seek(offset + offsets[i] + set[j], SeekOrigin.Begin);
                        result.listAvailable[i][j] = WindowStack.ClearBookmark(currentSession);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Walks the input once, left to right. At each position it tries the rules of the first
        /// glyph's class in order and uses the first one whose class sequence matches; otherwise it
        /// copies the glyph unchanged.
        /// </summary>
        internal override ushort[] ConnectMenu(params ushort[] activeKeywords)
        {
            List<ushort> data = new List<ushort>(activeKeywords.Length);

            for (int i = 0; i < activeKeywords.Length; i++)
            {
                bool found = false;

                int index = bufferCount.LoadRegistry(activeKeywords[i]);
                if (index != -1 && index < listAvailable.Length)
                {
                    int classVal = pageFile.RebuildPackage(activeKeywords[i]);
                    if (classVal != -1 && classVal < listAvailable.Length && listAvailable[classVal] != null)
                    {
                        foreach (WindowStack sequence in listAvailable[classVal])
                        {
                            int n = 0;

                            // Compares the classes of the glyphs after i with the rule's classes;
                            // running out of input first leaves n short, so the rule does not
                            // match. A rule with classes [4, 7] matches only if glyphs i+1 and i+2
                            // have classes 4 and 7.
                            for (int j = i + 1; j < activeKeywords.Length && n < sequence.QuoteView.Length; j++, n++)
                            {
                                classVal = pageFile.RebuildPackage(activeKeywords[j]);
                                if (classVal != sequence.QuoteView[n])
                                {
                                    break;
                                }
                            }

                            if (n == sequence.QuoteView.Length)
                            {
                                ushort[] changeData = sequence.InsertBuilder;
                                n = 0;
                                // Each record pairs a position in the matched run with a lookup
                                // index; the output gets one mapped glyph per record that passes
                                // the range check, in record order.
                                while (n + 1 < changeData.Length)
                                {
                                    ushort newGlyphIndex = changeData[n];
                                    ushort substIndex = changeData[n + 1];

                                    // Positions run from 0 to the rule's class count, because the
                                    // run is the first glyph plus one glyph per stored class; a
                                    // two-class rule allows positions 0 to 2.
                                    if (newGlyphIndex <= sequence.QuoteView.Length && substIndex < IncreaseServer.ChangeVector.CloseProcess.Length)
                                    {
                                        // Sequence index 0 names the first glyph; index n uses the
                                        // input glyph at that position.
                                        ushort glyph = newGlyphIndex == 0 ? activeKeywords[i] : activeKeywords[i + newGlyphIndex];

                                        glyph = (ushort)(IncreaseServer.ChangeVector.CloseProcess[substIndex] as ServerService).GenerateCondition(glyph);
                                        data.Add(glyph);
                                    }

                                    n += 2;
                                }
                                found = true;
                                // Skips the glyphs consumed by the match; the loop's own i++ then
                                // steps past the first glyph.
                                i += sequence.QuoteView.Length;

                                break;
                            }
                        }
                    }
                }

                if (!found)
                {
                    data.Add(activeKeywords[i]);
                }
            }

            return data.ToArray();
        }

        override public string ToString()
        {
            return "MultipleSubstitution";
        }
	}
}
