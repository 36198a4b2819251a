/*
 * Builds and queries a table that turns byte-string character codes into numeric values, with a
 * list of codespace ranges for splitting input into codes and a list of mapping ranges for looking
 * codes up. Ranges are added through HideReference or DetachQueue, either by SplitWindow while it
 * walks a decoded stream line by line or by FormatActivity for a map where each code maps to
 * itself. DeleteToolbar must run after ranges are added and before lookups: it sorts and merges
 * the ranges, and it moves scattered single values into the shared glyphIndices table.
 * OrderNetwork splits input into codes, and SearchAssembly or BuildForm binary-search the ranges,
 * falling back to the chained map in useCMap when no range matches.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Represents a
    /// CMap
    /// </summary>
	internal partial class PageEditor
	{
        /// <summary>
        /// Exposed through CleanMemory; the identity builder sets it, and nothing here reads it.
        /// </summary>
        private string name;
        /// <summary>
        /// Fallback map that SearchAssembly and BuildForm ask, recursively, when no range of this
        /// map holds the code; null ends the chain.
        /// </summary>
        private PageEditor useCMap;
        /// <summary>
        /// Exposed as EditPath; SplitWindow always sets it to true and FormatActivity sets it to
        /// its vertical argument.
        /// </summary>
        private bool flag;
        /// <summary>
        /// Codespace ranges that OrderNetwork checks, after each byte it reads, to decide how many
        /// bytes form one code.
        /// </summary>
        private List<PackageScope> codeSpaceRanges;
        /// <summary>
        /// Mapping ranges; lookups binary-search this list, so it has to be sorted by DeleteToolbar
        /// after any additions.
        /// </summary>
        private List<PaneEditor> ranges;
        /// <summary>
        /// Shared value table. A messageCount range reads one value per code starting at its
        /// EditPath offset, and a managerPosition range reads a count followed by that many values.
        /// </summary>
        private List<ushort> glyphIndices;

		internal PageEditor()
		{
            // All three lists start empty and are never replaced, so references returned by the
            // properties stay valid.
            codeSpaceRanges = new List<PackageScope>();
            this.ranges = new List<PaneEditor>();
            this.glyphIndices = new List<ushort>();
            return;
		}

        internal string CleanMemory
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        internal PageEditor ReduceFunction
        {
            get
            {
                return useCMap;
            }
            set
            {
                useCMap = value;
            }
        }

        internal bool EditPath
        {
            get
            {
                return flag;
            }
            set
            {
                flag = value;
            }
        }

        /// <summary>
        /// Returns the live list, so items a caller adds here take part in OrderNetwork right away.
        /// </summary>
        internal List<PackageScope> UncheckAspect
        {
            get
            {
                return codeSpaceRanges;
            }
        }

        /// <summary>
        /// Returns the live list; entries added directly bypass the 0x3FFF span splitting that
        /// HideReference does.
        /// </summary>
        internal List<PaneEditor> CleanProcess
        {
            get
            {
                return this.ranges;
            }
        }

        internal List<ushort> InsertDisk
        {
            get
            {
                return this.glyphIndices;
            }
        }

        /// <summary>
        /// Adds a value to the glyph index table.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns><c>false</c> if the table is full.</returns>
        private bool TestPartition(ushort value)
        {
            // Caps the table at 0x10000 entries, so every index fits in the ushort EditPath of a
            // range that points into it.
            if (this.glyphIndices.Count >= 0x10000)
            {
                return false;
            }
            else
            {
                this.glyphIndices.Add(value);
                return true;
            }

        }

        /// <summary>
        /// Adds the entry.
        /// </summary>
        /// <param name="codeStart">The code start.</param>
        /// <param name="codeEnd">The code end.</param>
        /// <param name="rangeType">The range type.</param>
        /// <param name="cid">The cid.</param>
        internal void HideReference(ushort codeStart, ushort codeEnd, ComponentInvoker rangeType, ushort cid)
        {
            // An inverted range is dropped silently rather than stored.
            if (codeStart > codeEnd)
            {
                return;
            }
            // Keeps each stored span within 0x3FFF; longer input is split in two, and the second
            // half's value is advanced by the same 0x3FFF so the code-to-value offset stays
            // unchanged in both halves.
            if ((codeEnd - codeStart) > 0x3FFF)
            {
                this.HideReference(codeStart, (ushort)(codeStart + 0x3FFF), rangeType, cid);
                this.HideReference((ushort)(codeStart + 0x3FFF), codeEnd, rangeType, (ushort)(cid + 0x3FFF));
                return;
            }
            // Add to CIDMap;
            PaneEditor entry = new PaneEditor();
            // SaveConfig holds the first code and AddBuilder the span (end minus start), so a
            // single code has span 0.
            entry.SaveConfig = codeStart;
            entry.AddBuilder = (ushort)(codeEnd - codeStart);
            entry.ReduceFunction = rangeType;
            entry.EditPath = cid;
            this.ranges.Add(entry);
        }

        /// <summary>
        /// Adds the entry.
        /// </summary>
        /// <param name="codeStart">The code start.</param>
        /// <param name="codeEnd">The code end.</param>
        /// <param name="cid">The cid.</param>
        internal void DetachQueue(ushort codeStart, ushort codeEnd, ushort cid)
        {
            ushort startCode = codeStart;
            ushort endCode = codeEnd;
            // A one-code range gets the lastHandler kind and a longer range gets managerMap; both
            // map code c to cid + (c - codeStart).
            this.HideReference(startCode, endCode, (codeEnd - codeStart == 0) ? ComponentInvoker.lastHandler : ComponentInvoker.managerMap, cid);
        }

        /// <summary>
        /// Compacts this instance.
        /// </summary>
        internal void DeleteToolbar()
        {
            // Nothing to sort or merge with zero or one range.
            if (this.ranges.Count <= 1)
            {
                return;
            }
            // Sort by SrcCoceStart
            this.ranges.Sort(new Comparison<PaneEditor>(PaneEditor.UncheckAspect));

            // Check for two adjacent ranges that may be combined
            int i = 0;
            // Two-pointer compaction: i is the last range kept, j scans the rest, and every kept
            // range is copied down to ranges[++i] so the list is rewritten in place.
            int j = 1;
            PaneEditor currentEntry = this.ranges[j];

            for (; j < this.ranges.Count; j++)
            {
                // If currentEntry has the managerPosition kind, the range at j is kept as its own
                // entry.
                if (currentEntry.ReduceFunction == ComponentInvoker.managerPosition)
                {
                    this.ranges[++i] = this.ranges[j];
                }
                else if (this.ranges[i].CleanMemory + 1 == this.ranges[j].SaveConfig)
                {
                    // The ranges touch (previous end + 1 equals next start); this test checks
                    // whether the value also continues. Example: 0x20–0x21 with cid 5 followed by
                    // 0x22 with cid 7 gives (0x21-0x20)+5+1 = 7, so one offset covers both.
                    if (((this.ranges[i].CleanMemory - this.ranges[i].SaveConfig) +
                         this.ranges[i].EditPath + 1) == this.ranges[j].EditPath)
                    {
                        // Mergeable Range Type 0
                        // Range Offset Continues
                        if (this.ranges[i].ReduceFunction == ComponentInvoker.lastHandler
                            || this.ranges[i].ReduceFunction == ComponentInvoker.managerMap)
                        {
                            // Offset ranges are joined into one managerMap range only while the
                            // joined span stays within the 0x3FFF limit that HideReference
                            // enforces.
                            if ((this.ranges[j].CleanMemory - this.ranges[i].SaveConfig) <= 0x3FFF)
                            {
                                this.ranges[i].ReduceFunction = ComponentInvoker.managerMap;
                                this.ranges[i].AddBuilder = (ushort)(this.ranges[j].CleanMemory - this.ranges[i].SaveConfig);
                            }
                            else
                            {
                                this.ranges[++i] = this.ranges[j];
                            }
                        }
                        else if (this.ranges[i].ReduceFunction == ComponentInvoker.messageCount
                                 && this.ranges[j].ReduceFunction == ComponentInvoker.lastHandler)
                        {
                            if ((this.ranges[j].CleanMemory - this.ranges[i].SaveConfig) <= 0x3FFF)
                            {
                                // Extending a table-backed range with a continuing value still
                                // appends that value, because lookups in a messageCount range read
                                // glyphIndices, not the offset.
                                if (this.TestPartition(this.ranges[j].EditPath))
                                {
                                    this.ranges[i].AddBuilder = (ushort)(this.ranges[j].CleanMemory - this.ranges[i].SaveConfig);
                                }
                                else
                                {
                                    this.ranges[++i] = this.ranges[j];
                                }
                            }
                            else
                            {
                                this.ranges[++i] = this.ranges[j];
                            }
                        }
                        else if (this.ranges[i].ReduceFunction == ComponentInvoker.messageCount
                                 && this.ranges[j].ReduceFunction == ComponentInvoker.managerMap)
                        {
                            this.ranges[++i] = this.ranges[j];
                        }
                        else
                        {
                            this.ranges[++i] = this.ranges[j];
                        }
                    }
                    else
                    {
                        // Mergeable Range Type 1
                        // Range Offset Different
                        if (this.ranges[i].ReduceFunction == ComponentInvoker.lastHandler)
                        {
                            if (this.ranges[j].ReduceFunction == ComponentInvoker.lastHandler)
                            {
                                // Both values must fit in glyphIndices before the two ranges are
                                // converted into one table-backed range.
                                if (this.glyphIndices.Count <= 0xFFFE && this.TestPartition(this.ranges[i].EditPath) &&
                                      this.TestPartition(this.ranges[j].EditPath))
                                {
                                    // Two single codes with unrelated values become one
                                    // table-backed range of span 1. Example: 0x41→10 and 0x42→20
                                    // append 10 and 20 at positions n and n+1, so EditPath n makes
                                    // 0x42 resolve to glyphIndices[n+1] = 20.
                                    this.ranges[i].ReduceFunction = ComponentInvoker.messageCount;
                                    this.ranges[i].AddBuilder = (ushort)(this.ranges[j].CleanMemory - this.ranges[i].SaveConfig);
                                    // Points at the first of the two values just appended.
                                    this.ranges[i].EditPath = (ushort)(this.glyphIndices.Count - 2);
                                }
                                else
                                {
                                    this.ranges[++i] = this.ranges[j];
                                }
                            }
                            else
                            {
                                this.ranges[++i] = this.ranges[j];
                            }
                        }
                        else if (this.ranges[i].ReduceFunction == ComponentInvoker.messageCount
                                 && this.ranges[j].ReduceFunction == ComponentInvoker.lastHandler)
                        {
                            // Appending one more value extends the slice, so code start+k keeps
                            // finding its value at EditPath+k.
                            if ((this.ranges[j].CleanMemory - this.ranges[i].SaveConfig) <= 0x3FFF)
                            {
                                // As in the matching branch above, the span grows only when the
                                // value fits in glyphIndices.
                                if (this.TestPartition(this.ranges[j].EditPath))
                                {
                                    this.ranges[i].AddBuilder = (ushort)(this.ranges[j].CleanMemory - this.ranges[i].SaveConfig);
                                }
                                else
                                {
                                    this.ranges[++i] = this.ranges[j];
                                }
                            }
                            else
                            {
                                this.ranges[++i] = this.ranges[j];
                            }
                        }
                        else
                        {
                            this.ranges[++i] = this.ranges[j];
                        }
                    }
                }
                else
                {
                    // Not Mergeable Range

                    this.ranges[++i] = this.ranges[j];
                }

            }
            // Removes the tail left behind by the in-place compaction, so only entries 0..i
            // remain.
            this.ranges.RemoveRange(i + 1, this.ranges.Count - i - 1);
        }

        /// <summary>
        /// Reads the next character code using the codespace ranges.
        /// </summary>
        /// <param name="input">The input bytes.</param>
        /// <param name="index">The start index in the input.</param>
        /// <param name="codeLength">The length in bytes of the code read.</param>
        /// <returns></returns>
        internal int OrderNetwork(byte[] input, int index, out int codeLength)
        {
            int result = 0;
            // Reads at most 4 bytes and never past the end of the input.
            int max = Math.Min(input.Length - index, 4);
            for (int cl = 0; cl < max; cl++)
            {
                // Builds the code big-endian, one byte at a time.
                result = (result << 8) | input[cl + index];

                // Only codespace ranges whose byte length (ToggleFunction) equals the bytes read
                // so far are tested, so the shortest matching length wins. Example: input 0x81
                // 0x40 with a 2-byte range 0x8140–0x9FFC fails after 0x81 and matches as 0x8140
                // with codeLength 2.
                foreach (PackageScope rn in this.codeSpaceRanges)
                {
                    if (rn.ToggleFunction == (cl + 1))
                    {
                        // result is in range
                        if (result >= rn.SaveConfig)
                        {
                            if (result <= rn.AddBuilder)
                            {
                                codeLength = cl + 1;
                                return result;
                            }
                        }
                    }
                }
            }
            // When nothing matches, one byte is consumed and 0 is returned, so a caller that
            // advances by codeLength always makes progress.
            codeLength = 1;
            return 0;
        }

        /// <summary>
        /// Maps a character code to a single value.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <returns></returns>
        internal int SearchAssembly(int code)
        {
            // The binary search relies on ranges being sorted by start code, which DeleteToolbar
            // does.
            int start = 0, end = this.ranges.Count - 1;

            // binary search for the range
            while (start <= end)
            {
                int mid = (start + end) >> 1;
                if (code < this.ranges[mid].SaveConfig)
                {
                    end = mid - 1;
                }
                else if (code > this.ranges[mid].CleanMemory)
                {
                    start = mid + 1;
                }
                else
                {
                    // Position of the code inside the range, shifted by EditPath. Example: range
                    // 0x20–0x7E with cid 1 and code 0x41 gives 0x41-0x20+1 = 34.
                    int index = code - this.ranges[mid].SaveConfig + this.ranges[mid].EditPath;

                    switch (this.ranges[mid].ReduceFunction)
                    {
                        case ComponentInvoker.messageCount:
                            // For a table-backed range, index points into glyphIndices, and an
                            // index outside it yields -1 instead of an exception.
                            if (index < 0 || index >= glyphIndices.Count)
                            {
                                return -1;
                            }
                            return glyphIndices[index];
                        case ComponentInvoker.managerPosition:
                            // Ranges of the managerPosition kind carry several values; this
                            // single-value lookup reports them as unmapped.
                            return -1;
                        default:
                            // For the offset kinds, the computed index is itself the value.
                            return index;

                    }
                }
            }

            // if not found
            if (this.useCMap != null)
            {
                // A code missing here is looked up in the chained map, which can chain again.
                return this.useCMap.SearchAssembly(code);
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Maps a character code to its values.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <param name="outArray">The out array.</param>
        /// <returns>The number of values written.</returns>
        internal int BuildForm(int code, int[] outArray)
        {
            int start = 0, end = this.ranges.Count - 1;

            // binary search for the range
            while (start <= end)
            {
                int mid = (start + end) >> 1;
                if (code < this.ranges[mid].SaveConfig)
                {
                    end = mid - 1;
                }
                else if (code > this.ranges[mid].CleanMemory)
                {
                    start = mid + 1;
                }
                else
                {
                    // Same search and index as SearchAssembly, but results go into outArray and
                    // the return value is how many were written; outArray needs at least one slot
                    // for the single-value cases.
                    int index = code - this.ranges[mid].SaveConfig + this.ranges[mid].EditPath;

                    switch (this.ranges[mid].ReduceFunction)
                    {
                        case ComponentInvoker.messageCount:
                            if (index < 0 || index >= glyphIndices.Count)
                            {
                                return 0;
                            }
                            outArray[0] = glyphIndices[index];
                            return 1;
                        case ComponentInvoker.managerPosition:
                            // For managerPosition, EditPath points at a count in glyphIndices, and
                            // the values follow it directly.
                            int indexGlyphArray = this.ranges[mid].EditPath;
                            if (indexGlyphArray < 0 || indexGlyphArray >= glyphIndices.Count)
                            {
                                return 0;
                            }
                            int valueCount = glyphIndices[indexGlyphArray];
                            // The count is clamped to the values actually in the table and to the
                            // room in outArray. Example: the table holding [3, 0x66, 0x69] from
                            // that point with a 2-slot outArray copies 0x66 and 0x69 and returns
                            // 2.
                            valueCount = Math.Min(valueCount, glyphIndices.Count - indexGlyphArray - 1);
                            valueCount = Math.Min(valueCount, outArray.Length);
                            for (int k = 0; k < valueCount; k++)
                            {
                                outArray[k] = glyphIndices[indexGlyphArray + k + 1];
                            }
                            return valueCount;
                        default:
                            outArray[0] = index;
                            return 1;

                    }
                }
            }

            // if not found
            if (this.useCMap != null)
            {
                // Unmatched codes go to the chained map, whose count is returned unchanged; 0
                // means no mapping anywhere.
                return this.useCMap.BuildForm(code, outArray);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Builds the identity cmap.
        /// </summary>
        /// <param name="vertical">if set to <c>true</c> [vertical].</param>
        /// <param name="codeLength">The code length in bytes.</param>
        /// <returns></returns>
        internal static PageEditor FormatActivity(bool vertical, int codeLength)
        {
            PageEditor newCMap = new PageEditor();
            // The name joins two looked-up strings, picking the second by the vertical flag.
            newCMap.CleanMemory = TreeNodeStack.SortEmulator(562445) + (vertical ? TreeNodeStack.SortEmulator(30317) : TreeNodeStack.SortEmulator(87159));
            newCMap.EditPath = vertical;
            // Passes codeLength with bounds 0x0000 and 0xFFFF, so OrderNetwork reads every code as
            // exactly codeLength bytes when codeLength is 1 or 2.
            newCMap.UncheckAspect.Add(new PackageScope((ushort)codeLength, 0x0000, 0xFFFF));
            // The full 0x0000–0xFFFF span exceeds 0x3FFF, so HideReference splits it into pieces,
            // each with a cid equal to its start code, so code c maps to c throughout.
            newCMap.DetachQueue(0x0000, 0xFFFF, 0x0000);
            newCMap.DeleteToolbar();

            return newCMap;
        }

        /// <summary>
        /// Parses a cmap from the stream.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <returns></returns>
        internal static PageEditor SplitWindow(PDFCosStream stream)
        {
            PageEditor cMap = new PageEditor();
            // Parsed maps always get the flag set to true.
            cMap.EditPath = true;

            // One line read from the stream has to fit in this 16 KB buffer.
            byte[] LINE_BUFFER = new byte[0x4000];

            bool codespacerange = false, cidrange = false, codeSpace = false;

            PDFBlockStream decodedStream = stream.DecodedStream as PDFBlockStream;

            bool parseend = false;
            int lineLength = 0;
            int paramCount = 0;
            // Holds value/length pairs for the current entry: 4 slots for a two-token line, 6 for
            // a three-token one.
            ushort[] paramters = new ushort[128];

            ViewAttribute reader = new ViewAttribute(decodedStream);

            ProcessLoader lineStatus = ProcessLoader.handlerCollection;

            while (!parseend)
            {
                lineLength = reader.CleanProcess(LINE_BUFFER, out lineStatus);

                // A negative length or the handlerCollection status ends parsing; the ranges
                // gathered so far are still compacted.
                if (lineLength < 0 || lineStatus == ProcessLoader.handlerCollection)
                {
                    parseend = true;
                    break;
                }

                string lineStr = Encoding.UTF8.GetString(LINE_BUFFER, 0, lineLength).Trim();

                // Each keyword line switches one section mode on or off, and the ones that open a
                // section reset paramCount so pairs from earlier sections are discarded.
                if (lineStr == TreeNodeStack.SortEmulator(562464))
                {
                    codeSpace = true;
                    paramCount = 0;
                }
                else if (lineStr == TreeNodeStack.SortEmulator(562503))
                {
                    codeSpace = false;
                }
                else if (lineStr == TreeNodeStack.SortEmulator(562538))
                {
                    codespacerange = true;
                    paramCount = 0;
                }
                else if (lineStr == TreeNodeStack.SortEmulator(562563))
                {
                    cidrange = true;
                    paramCount = 0;
                }
                else if (lineStr == TreeNodeStack.SortEmulator(562590))
                {
                    codespacerange = false;
                }
                else if (lineStr == TreeNodeStack.SortEmulator(562611))
                {
                    cidrange = false;
                }
                else if (codeSpace)
                {
                    // Each token contributes its value and its byte length; ReplaceBuilder reads
                    // only 1- or 2-byte codes.
                    paramters[paramCount++] = ReplaceBuilder(LINE_BUFFER, lineLength);
                    paramters[paramCount++] = (ushort)lineLength;

                    if (paramCount == 4)
                    {
                        // The first token's length, its code and the second token's code become a
                        // codespace range, in the argument order FormatActivity also uses.
                        cMap.UncheckAspect.Add(new PackageScope(paramters[1], paramters[0], paramters[2]));
                        paramCount = 0;
                    }
                }
                else if (codespacerange | cidrange)
                {
                    // The rootUserData status marks a token to be read as raw code bytes; any
                    // other token is read as a decimal number.
                    if (lineStatus == ProcessLoader.rootUserData)
                    {
                        paramters[paramCount++] = ReplaceBuilder(LINE_BUFFER, lineLength);
                    }
                    else
                    {
                        paramters[paramCount++] = (ushort)DisableQueue(LINE_BUFFER, lineLength);
                    }

                    paramters[paramCount++] = (ushort)lineLength;

                    if (paramCount == 4)
                    {
                        if (codespacerange)
                        {
                            // In codespacerange mode two tokens make a single-code entry mapping
                            // paramters[0] to the value in paramters[2].
                            cMap.HideReference(paramters[0], paramters[0], ComponentInvoker.lastHandler, paramters[2]);
                            paramCount = 0;
                        }
                        else if (!cidrange)
                        {

                            paramCount = 0;
                        }
                    }

                    if (paramCount == 6)
                    {
                        if (cidrange)
                        {
                            // In cidrange mode three tokens make a range from paramters[0] to
                            // paramters[2] whose values start at paramters[4].
                            cMap.HideReference(paramters[0], paramters[2], ComponentInvoker.managerMap, paramters[4]);
                        }

                        paramCount = 0;
                    }
                }
            }

            // Sorts and merges the parsed ranges so lookups can binary-search them.
            cMap.DeleteToolbar();

            return cMap;
        }

        /// <summary>
        /// Parses the next token.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="token">The token buffer.</param>
        /// <returns>The size of the token.</returns>
        private static int PrintAssistant(System.IO.Stream stream, byte[] token)
        {
            int readpos = 0;
            int currentByte = 0;

            bool tokenStart = false;

            // Stops when the token buffer is full, even in the middle of a token.
            while (readpos < token.Length)
            {
                currentByte = stream.ReadByte();

                if (currentByte == -1)
                {
                    break;
                }

                // Space, LF, CR and tab separate tokens: leading ones are skipped and the first
                // one after token bytes ends the token.
                if (currentByte == ' ' || currentByte == 0x0A || currentByte == 0x0D || currentByte == 0x09)
                {
                    if (tokenStart)
                    {
                        break;
                    }
                    else
                    {
                        continue;
                    }
                }

                token[readpos++] = (byte)currentByte;
                tokenStart = true;
            }

            // Returns 0 when the stream ends before any token byte is read.
            return readpos;
        }

        /// <summary>
        /// Gets the code.
        /// </summary>
        /// <param name="token">The token.</param>
        /// <param name="length">The token length.</param>
        /// <returns></returns>
        private static ushort ReplaceBuilder(byte[] token, int length)
        {
            ushort result = 0;

            // Reads one or two bytes big-endian, for example 0x12 0x34 → 0x1234; any other length
            // gives 0.
            switch (length)
            {
                case 0x01: //1
                    result = token[0];
                    break;
                case 0x02: //2
                    result = (ushort)(0x100 * token[0] + token[1]);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Parses a decimal number.
        /// </summary>
        /// <param name="token">The token.</param>
        /// <param name="length">The token length.</param>
        /// <returns></returns>
        private static int DisableQueue(byte[] token, int length)
        {
            int result = 0;
            int factor = 1;

            // Accumulates digits from right to left with a growing power of ten. Example: "123"
            // gives 3*1 + 2*10 + 1*100 = 123; each byte is turned into a digit by subtracting
            // 0x30, and length 0 gives 0.
            for (int i = length - 1; i >= 0; --i)
            {
                result += (token[i] - 0x30)*factor;
                factor *= 10;
            }
            return result;
        }

        /// <summary>
        /// Gets the CMAP.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        internal static PageEditor ReplaceStub(string name)
        {
            PageEditor icmap = null;
            // A null name and any name not listed below both throw NotSupportedException.
            if (name == null)
            {
                throw new NotSupportedException();
            }

            // Each predefined name selects a builder method; several names share the same builder,
            // and a new map is built on every call.
            if (name == TreeNodeStack.SortEmulator(562667)) { icmap = DisconnectCondition(); }
            else if (name == TreeNodeStack.SortEmulator(562698)) { icmap = AllocateStore(); }
            else if (name == TreeNodeStack.SortEmulator(69647)) { icmap = BatchBuildMenu(); }
            else if (name == TreeNodeStack.SortEmulator(562408) || name == TreeNodeStack.SortEmulator(562729)) { icmap = ShowTextFile(); }
            else if (name == TreeNodeStack.SortEmulator(562766)) { icmap = FindControl(); }
            else if (name == TreeNodeStack.SortEmulator(562803)) { icmap = DisposeMemory(); }
            else if (name == TreeNodeStack.SortEmulator(562828) || name == TreeNodeStack.SortEmulator(562853)) { icmap = CheckAssembly(); }
            else if (name == TreeNodeStack.SortEmulator(562878)) { icmap = TestBookmark(); }
            else if (name == TreeNodeStack.SortEmulator(562903)) { icmap = RebuildSolution(); }
            else if (name == TreeNodeStack.SortEmulator(562928)) { icmap = NavigateDomain(); }
            else if (name == TreeNodeStack.SortEmulator(69734)) { icmap = ViewTextFile(); }
            else if (name == TreeNodeStack.SortEmulator(562955)) { icmap = SavePath(); }
            else if (name == TreeNodeStack.SortEmulator(69678)) { icmap = FreeEditor(); }
            else if (name == TreeNodeStack.SortEmulator(69705)) { icmap = GenerateWindow(); }
            else if (name == TreeNodeStack.SortEmulator(562982)) { icmap = ExitTreeNode(); }
            else if (name == TreeNodeStack.SortEmulator(69618)) { icmap = BatchBuildMenu(); }
            else if (name == TreeNodeStack.SortEmulator(563011)) { icmap = FreeStream(); }
            else if (name == TreeNodeStack.SortEmulator(563040)) { icmap = DisconnectDisk(); }
            else if (name == TreeNodeStack.SortEmulator(563061)) { icmap = SortPartition(); }
            else if (name == TreeNodeStack.SortEmulator(563105) || name == TreeNodeStack.SortEmulator(563122)) { icmap = CloseMethod(); }
            else if (name == TreeNodeStack.SortEmulator(562634)) { icmap = RebuildCommand(); }
            else if (name == TreeNodeStack.SortEmulator(563082)) { icmap = DisconnectDisk(); }
            else if (name == TreeNodeStack.SortEmulator(563139)) { icmap = RemoveWindow(); }
            else
            {
                throw new NotSupportedException();
            }

            return icmap;
        }
    }
}
