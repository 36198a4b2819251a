/*
 * Parses and applies a subtable that matches a run of glyphs against three coverage lists: one
 * checked backwards before the run, one over the run, and one after it. JoinStub reads every
 * offset list and the pairs first, then seeks to each coverage relative to the start position.
 * PublishView copies a matched run, rewrites the positions named by the pairs through lookups
 * reached via the inherited FindVector, and skips past the run. Glyphs outside a full match pass
 * through unchanged.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;
using GARSALIX.Components.PDF4NET.Graphics.LineStyles;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class ImageEventArgs : LineSite
    {
        /// <summary>
        /// Coverages checked before the run, starting with the nearest glyph.
        /// </summary>
        private StreamInfo[] timerCount;

        /// <summary>
        /// Coverages for the run itself; their count is the run length.
        /// </summary>
        private StreamInfo[] userDataList;

        /// <summary>
        /// Coverages checked after the run.
        /// </summary>
        private StreamInfo[] timer;

        /// <summary>
        /// Pairs of run position and lookup index.
        /// </summary>
        private ushort[] activeLock;

        internal ImageEventArgs()
        {

        }

        internal static ImageEventArgs JoinStub(Stream lastHandler)
        {

            long stubPosition = lastHandler.Position;

            ImageEventArgs OIFont = new ImageEventArgs();
            // The first ushort is kept in the inherited lastUrl.
            OIFont.lastUrl = OtfTable.LoadResource(lastHandler, ref OIFont.isValid);

            ushort rowCount = OtfTable.LoadResource(lastHandler, ref OIFont.isValid);
            ushort[] displayRows = new ushort[rowCount];
            OtfTable.PrintComponent(lastHandler, displayRows, ref OIFont.isValid);
            OIFont.timerCount = new StreamInfo[rowCount];

            ushort colCount = OtfTable.LoadResource(lastHandler, ref OIFont.isValid);
            ushort[] displayCols = new ushort[colCount];
            OtfTable.PrintComponent(lastHandler, displayCols, ref OIFont.isValid);
            OIFont.userDataList = new StreamInfo[colCount];

            ushort totalCount = OtfTable.LoadResource(lastHandler, ref OIFont.isValid);
            ushort[] displayTotal = new ushort[totalCount];
            OtfTable.PrintComponent(lastHandler, displayTotal, ref OIFont.isValid);
            OIFont.timer = new StreamInfo[totalCount];

            ushort catCount = OtfTable.LoadResource(lastHandler, ref OIFont.isValid);
            OIFont.activeLock = new ushort[catCount * 2];
            OtfTable.PrintComponent(lastHandler, OIFont.activeLock, ref OIFont.isValid);

            // Coverages are parsed only after every header array has been read, because each seek
            // leaves the header.
            for (int idx = 0; idx < rowCount; idx++)
            {
                if (displayRows[idx] > 0)
                {
                    long position = lastHandler.Seek(stubPosition + displayRows[idx], SeekOrigin.Begin);
                    OIFont.timerCount[idx] = StreamInfo.SortDevice(lastHandler);
                }
            }

            for (int idx = 0; idx < colCount; idx++)
            {
                if (displayCols[idx] > 0)
                {
                    lastHandler.Seek(stubPosition + displayCols[idx], SeekOrigin.Begin);
                    OIFont.userDataList[idx] = StreamInfo.SortDevice(lastHandler);
                }
            }

            for (int idx = 0; idx < totalCount; idx++)
            {
                if (displayTotal[idx] > 0)
                {
                    long position = lastHandler.Seek(stubPosition + displayTotal[idx], SeekOrigin.Begin);
                    OIFont.timer[idx] = StreamInfo.SortDevice(lastHandler);
                }
            }

            return OIFont;
        }

        internal override ushort[] PublishView(params ushort[] lastHandler)
        {

            List<ushort> result = new List<ushort>(lastHandler.Length);
            for (int idx = 0; idx < lastHandler.Length; idx++)
            {
                bool findIt = false;
                int rowIdx = 0;
                // An empty userDataList never matches, so every glyph is then copied.
                for (int index = idx; index < lastHandler.Length && rowIdx < userDataList.Length; index++, rowIdx++)
                {
                    if (userDataList[rowIdx].EditLine(lastHandler[index]) == -1)
                    {
                        break;
                    }
                }

                if (userDataList.Length > 0 && rowIdx == userDataList.Length)
                {
                    rowIdx = 0;
                    // Walks backwards from the glyph before the run, so entry 0 is tested against
                    // idx minus 1 and entry 1 against idx minus 2.
                    for (int index = idx - 1; index >= 0 && rowIdx < timerCount.Length; index--, rowIdx++)
                    {
                        if (timerCount[rowIdx].EditLine(lastHandler[index]) == -1)
                        {
                            break;
                        }
                    }

                    // A run too close to the start of the input fails here, because the loop stops
                    // at position 0 before every entry is checked.
                    if (rowIdx == timerCount.Length)
                    {
                        rowIdx = 0;
                        // The lookahead starts just after the run.
                        for (int index = idx + userDataList.Length; index < lastHandler.Length && rowIdx < timer.Length; index++, rowIdx++)
                        {
                            if (timer[rowIdx].EditLine(lastHandler[index]) == -1)
                            {
                                break;
                            }
                        }

                        if (rowIdx == timer.Length)
                        {
                            rowIdx = 0;
                            // A copy of the run, so rewrites leave the input array untouched.
                            ushort[] matched = lastHandler.Skip(idx).Take(userDataList.Length).ToArray();
                            for (; rowIdx < activeLock.Length; rowIdx += 2)
                            {
                                ushort displayRows = activeLock[rowIdx];
                                ushort displayCols = activeLock[rowIdx + 1];

                                // Positions past the run are skipped.
                                if (displayRows >= matched.Length)
                                {
                                    continue;
                                }

                                ushort replaceGlyph = matched[displayRows];

                                replaceGlyph = (ushort)(FindVector.RegisterNetwork.AllocateSolution[displayCols] as TextFileLayout).EnableClient(replaceGlyph);

                                // Written back into the copy, so a later pair for the same
                                // position maps the already mapped glyph.
                                matched[displayRows] = replaceGlyph;
                            }
                            result.AddRange(matched);
                            findIt = true;
                            // Minus one for the loop increment. Example: idx 3 with a run of 2
                            // resumes at 5.
                            idx = (idx + userDataList.Length) - 1;
                        }
                    }
                }

                if (!findIt)
                {
                    result.Add(lastHandler[idx]);
                }
            }
            return result.ToArray();
        }

        public override string ToString()
        {
            return TreeNodeStack.SortEmulator(90368);
        }
    }
}
