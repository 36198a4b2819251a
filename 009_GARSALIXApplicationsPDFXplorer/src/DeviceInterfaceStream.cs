/*
 * Parses binary font-table data from a Stream into objects derived from DeviceTree: a
 * character-to-glyph mapping table with several subtable formats, a two-field version header, a
 * glyph-definition table that is queried per glyph, and a raw byte copy. Each type has a static
 * EditIcon(stream, length) factory. It records the current stream position as the table start,
 * sets BuildView from whether the declared length would run past the stream end, then reads fields
 * through DeviceTree's read helpers. Every read passes the instance's handlerCollection by
 * reference, so any state those helpers keep there carries across the whole parse. Offsets inside
 * a table are added to the recorded start, so the caller must position the stream at the table
 * start before calling EditIcon. After parsing, TemplateLayout.UpdateActivity and ChangePage
 * select a subtable by identifier pairs, and ActivatorContext.OrderConnection turns a glyph into a
 * short flag value.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    using System;
    using System.IO;

    /// <summary>
    /// Holds a mapping table: a version, a subtable count and an array of TreeNodeQueue subtables.
    /// Each subtable carries an identifier pair (FreeGroup, AllocateStub), a body offset
    /// (DetachOptions), a format (LoadSolution) and a code-to-glyph map (DisposeAssembly), which
    /// EditIcon fills.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class TemplateLayout : GARSALIX.Applications.PDFXplorer.DeviceTree
    {
        private ushort version;
        /// <summary>
        /// Read as the second header field and used to size subtables. The second parsing loop in
        /// EditIcon is bounded by it through RemoveBuilder, while the lookup methods use
        /// subtables.Length, so setting one through its property does not change the other.
        /// </summary>
        private ushort tableCount;
        /// <summary>
        /// Replacing this array through ShowSelection changes what UpdateActivity and ChangePage
        /// scan. It must be non-null before either lookup runs, or reading Length throws
        /// NullReferenceException.
        /// </summary>
        private GARSALIX.Applications.PDFXplorer.TreeNodeQueue[] subtables;
        internal TemplateLayout()
        {
            this.cancelInitialized = GARSALIX.Applications.PDFXplorer.AspectSettings.DisposeTreeNode(1441120);
        }
        internal ushort EnableAssistant
        {
            get
            {
                return this.version;
            }
            set
            {
                this.version = value;
            }
        }
        internal ushort RemoveBuilder
        {
            get
            {
                return this.tableCount;
            }
            set
            {
                this.tableCount = value;
            }
        }
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public GARSALIX.Applications.PDFXplorer.TreeNodeQueue[] ShowSelection
        {
            get
            {
                return this.subtables;
            }
            set
            {
                this.subtables = value;
            }
        }
        /// <summary>
        /// Scans the subtables in array order and returns the first one the condition accepts, or
        /// null if the loop ends without a match. The condition compares FreeGroup with platformId
        /// and, only when they are equal, AllocateStub with encodingId. The value used on a
        /// FreeGroup mismatch comes from AspectSettings.DisposeTreeNode.
        /// </summary>
        internal TreeNodeQueue UpdateActivity(ushort platformId, ushort encodingId)
        {
            for (int i = AspectSettings.DisposeTreeNode(1440724); i < this.subtables.Length; i += AspectSettings.DisposeTreeNode(1440732))
            {
                if ((byte)(this.subtables[i].FreeGroup != platformId ? AspectSettings.DisposeTreeNode(1440728) : this.subtables[i].AllocateStub == encodingId ? 1 : 0) != 0)
                {
                    return this.subtables[i];
                }
            }
            return null;
        }
        /// <summary>
        /// The outer loop runs over subtables and the inner loop over pairs, so which subtable is
        /// returned depends on array order, not on the order of the pairs. For each k, pairs[k] is
        /// compared with FreeGroup and a later element is compared with AllocateStub. That later
        /// element must exist for every k the loop visits, or an IndexOutOfRangeException is
        /// thrown.
        /// </summary>
        internal TreeNodeQueue ChangePage(ushort[] pairs)
        {
            for (int i = AspectSettings.DisposeTreeNode(1440736); i < this.subtables.Length; i += AspectSettings.DisposeTreeNode(1440768))
            {
                bool found = AspectSettings.DisposeTreeNode(1440740) != 0;
                for (int k = AspectSettings.DisposeTreeNode(1440744); k < pairs.Length; k += AspectSettings.DisposeTreeNode(1440760))
                {
                    if ((byte)(this.subtables[i].FreeGroup != pairs[k] ? AspectSettings.DisposeTreeNode(1440752) : this.subtables[i].AllocateStub == pairs[k + AspectSettings.DisposeTreeNode(1440748)] ? 1 : 0) != 0)
                    {
                        found = AspectSettings.DisposeTreeNode(1440756) != 0;
                    }
                }
                // A subtable is returned as soon as its found flag matches the expected value
                // after all pairs are checked. Null is returned if no subtable qualifies.
                if ((found ? 1 : 0) == AspectSettings.DisposeTreeNode(1440764))
                {
                    return this.subtables[i];
                }
            }
            return null;
        }
        /// <summary>
        /// Parses in two passes. The first reads the header and every subtable record back to back
        /// through TreeNodeQueue.EditIcon. The second seeks to each record's body, reads its format
        /// and fills DisposeAssembly. The bodies are read only after all records because each seek
        /// moves the stream, and reading a body in between would break the sequential record read.
        /// </summary>
        internal static TemplateLayout EditIcon(Stream stream, uint length)
        {
            long tableStart = stream.Position;
            TemplateLayout table = new TemplateLayout();
            // BuildView is set only when length passes this threshold; otherwise it keeps whatever
            // the base type holds. Example: tableStart 100, length 50 and stream.Length 120 give
            // 150 > 120, so the comparison sees 1.
            if (length > (uint)AspectSettings.DisposeTreeNode(1440772))
            {
                table.BuildView = (tableStart + length > stream.Length ? 1 : 0) == AspectSettings.DisposeTreeNode(1440776);
            }
            table.version = DeviceTree.InsertServer(stream, ref table.handlerCollection);
            table.tableCount = DeviceTree.InsertServer(stream, ref table.handlerCollection);
            // A tableCount of zero gives an empty array, so both loops are skipped and the table
            // has no subtables.
            table.subtables = new TreeNodeQueue[(int)table.tableCount];
            for (int t = AspectSettings.DisposeTreeNode(1440780); t < table.tableCount; t += AspectSettings.DisposeTreeNode(1440788))
            {
                table.subtables[t] = TreeNodeQueue.EditIcon(stream, AspectSettings.DisposeTreeNode(1440784));
            }

            for (int i = AspectSettings.DisposeTreeNode(1440792); i < table.RemoveBuilder; i += AspectSettings.DisposeTreeNode(1441116))
            {
                // The guard checks the record's offset against stream.Length before seeking; a
                // record that fails it keeps an empty map and is skipped.
                if ((byte)(table.ShowSelection[i].DetachOptions < (uint)AspectSettings.DisposeTreeNode(1440796) ? AspectSettings.DisposeTreeNode(1440800) : (long)(ulong)table.ShowSelection[i].DetachOptions < stream.Length ? 1 : 0) != 0)
                {
                    // The body position is tableStart plus the record's offset, so the offsets are
                    // relative to the start of this table.
                    stream.Seek(tableStart + table.ShowSelection[i].DetachOptions, (SeekOrigin)AspectSettings.DisposeTreeNode(1440804));
                    table.ShowSelection[i].LoadSolution = DeviceTree.InsertServer(stream, ref table.handlerCollection);
                    // Formats 8 and 10, and any format value not listed, leave DisposeAssembly
                    // empty, although the record stays in the array and can still be returned by
                    // the lookups.
                    switch (table.ShowSelection[i].LoadSolution)
                    {
                        case (byte)0:
                            {
                                ushort language = DeviceTree.InsertServer(stream, ref table.handlerCollection);
                                table.ShowSelection[i].FreePlugin = DeviceTree.InsertServer(stream, ref table.handlerCollection);
                                // Format 0 reads one glyph per code across the loop's range
                                // through OpenDevice, storing each under its code.
                                for (ushort code = (ushort)AspectSettings.DisposeTreeNode(1440808); code < AspectSettings.DisposeTreeNode(1440816); code = (ushort)(code + AspectSettings.DisposeTreeNode(1440812)))
                                {
                                    table.ShowSelection[i].DisposeAssembly[(int)code] = (int)DeviceTree.OpenDevice(stream, ref table.handlerCollection);
                                }
                            }
                            break;
                        case (byte)2:
                            {
                                ushort language = DeviceTree.InsertServer(stream, ref table.handlerCollection);
                                table.ShowSelection[i].FreePlugin = DeviceTree.InsertServer(stream, ref table.handlerCollection);
                                // Each subheader key is divided by a fixed factor, and
                                // maxSubHeader keeps the largest quotient. This way, the
                                // per-subheader arrays below are sized to cover every subheader
                                // that any key refers to.
                                ushort[] subHeaderKeys = new ushort[AspectSettings.DisposeTreeNode(1440820)];
                                int maxSubHeader = AspectSettings.DisposeTreeNode(1440824);
                                for (int k = AspectSettings.DisposeTreeNode(1440828); k < subHeaderKeys.Length; k += AspectSettings.DisposeTreeNode(1440836))
                                {
                                    subHeaderKeys[k] = DeviceTree.InsertServer(stream, ref table.handlerCollection);
                                    maxSubHeader = System.Math.Max(maxSubHeader, subHeaderKeys[k] / AspectSettings.DisposeTreeNode(1440832));
                                }

                                ushort[] firstCodes = new ushort[maxSubHeader + AspectSettings.DisposeTreeNode(1440840)];
                                ushort[] entryCounts = new ushort[maxSubHeader + AspectSettings.DisposeTreeNode(1440844)];
                                short[] idDeltas = new short[maxSubHeader + AspectSettings.DisposeTreeNode(1440848)];
                                ushort[] idRangeOffsets = new ushort[maxSubHeader + AspectSettings.DisposeTreeNode(1440852)];
                                long[] rangeOffsetPositions = new long[maxSubHeader + AspectSettings.DisposeTreeNode(1440856)];
                                // The position just before each idRangeOffset is saved because
                                // that offset counts from where it was stored. The second loop
                                // seeks to rangeOffsetPositions[h] + idRangeOffsets[h] to reach
                                // that subheader's glyph entries.
                                for (int h = AspectSettings.DisposeTreeNode(1440860); (h > maxSubHeader ? 1 : 0) == AspectSettings.DisposeTreeNode(1440868); h += AspectSettings.DisposeTreeNode(1440864))
                                {
                                    firstCodes[h] = DeviceTree.InsertServer(stream, ref table.handlerCollection);
                                    entryCounts[h] = DeviceTree.InsertServer(stream, ref table.handlerCollection);
                                    idDeltas[h] = DeviceTree.IncreasePartition(stream, ref table.handlerCollection);
                                    rangeOffsetPositions[h] = stream.Position;
                                    idRangeOffsets[h] = DeviceTree.InsertServer(stream, ref table.handlerCollection);
                                }

                                for (int h = AspectSettings.DisposeTreeNode(1440872); (h > maxSubHeader ? 1 : 0) == AspectSettings.DisposeTreeNode(1440904); h += AspectSettings.DisposeTreeNode(1440900))
                                {
                                    int firstCode = firstCodes[h];
                                    stream.Seek(rangeOffsetPositions[h] + idRangeOffsets[h], (SeekOrigin)AspectSettings.DisposeTreeNode(1440876));
                                    for (int j = AspectSettings.DisposeTreeNode(1440880); j < entryCounts[h]; j += AspectSettings.DisposeTreeNode(1440896))
                                    {
                                        // The character code combines the subheader index h,
                                        // scaled and shifted, with firstCode + j. It is cast to
                                        // ushort when stored, so keys wrap into the 0 to 65535
                                        // range.
                                        int charCode = (h * AspectSettings.DisposeTreeNode(1440884) << AspectSettings.DisposeTreeNode(1440888)) + (firstCode + j);
                                        int glyph = DeviceTree.InsertServer(stream, ref table.handlerCollection);
                                        // In C#, % keeps the sign of the dividend, so a negative
                                        // idDelta gives a negative remainder and can lower the
                                        // glyph value.
                                        glyph += idDeltas[h] % AspectSettings.DisposeTreeNode(1440892);
                                        table.ShowSelection[i].DisposeAssembly[(int)(ushort)charCode] = glyph;
                                    }
                                }
                            }
                            break;
                        case (byte)4:
                            {
                                // Format 4 reads its length, FreePlugin and a segment count
                                // derived from the next field by division. The following header
                                // fields are read only to advance the stream to the endCodes
                                // array.
                                int subtableLength = DeviceTree.InsertServer(stream, ref table.handlerCollection);
                                table.ShowSelection[i].FreePlugin = DeviceTree.InsertServer(stream, ref table.handlerCollection);
                                ushort segmentCount = (ushort)(DeviceTree.InsertServer(stream, ref table.handlerCollection) / AspectSettings.DisposeTreeNode(1440908));
                                ushort searchRange = DeviceTree.InsertServer(stream, ref table.handlerCollection);
                                DeviceTree.InsertServer(stream, ref table.handlerCollection);
                                ushort rangeShift = DeviceTree.InsertServer(stream, ref table.handlerCollection);
                                ushort[] startCodes = new ushort[(int)segmentCount];
                                ushort[] endCodes = new ushort[(int)segmentCount];
                                int[] idDeltas = new int[(int)segmentCount];
                                ushort[] idRangeOffsets = new ushort[(int)segmentCount];
                                for (int k = AspectSettings.DisposeTreeNode(1440912); k < segmentCount; k += AspectSettings.DisposeTreeNode(1440916))
                                {
                                    endCodes[k] = DeviceTree.InsertServer(stream, ref table.handlerCollection);
                                }

                                // A padding field sits between the endCodes and startCodes arrays
                                // and must be consumed, or every startCode would be read one field
                                // off.
                                ushort reservedPad = DeviceTree.InsertServer(stream, ref table.handlerCollection);
                                ushort totalCodes = (ushort)AspectSettings.DisposeTreeNode(1440920);
                                for (int k = AspectSettings.DisposeTreeNode(1440924); k < segmentCount; k += AspectSettings.DisposeTreeNode(1440940))
                                {
                                    startCodes[k] = DeviceTree.InsertServer(stream, ref table.handlerCollection);
                                    // For each segment passing the endCode test, totalCodes grows
                                    // by the segment's code span. The ushort cast wraps on
                                    // overflow.
                                    if ((endCodes[k] == AspectSettings.DisposeTreeNode(1440928) ? 1 : 0) == AspectSettings.DisposeTreeNode(1440932))
                                    {
                                        totalCodes = (ushort)(totalCodes + endCodes[k] - startCodes[k] + AspectSettings.DisposeTreeNode(1440936));
                                    }
                                }

                                for (int k = AspectSettings.DisposeTreeNode(1440944); k < segmentCount; k += AspectSettings.DisposeTreeNode(1440948))
                                {
                                    idDeltas[k] = DeviceTree.IncreasePartition(stream, ref table.handlerCollection);
                                }

                                for (int k = AspectSettings.DisposeTreeNode(1440952); k < segmentCount; k += AspectSettings.DisposeTreeNode(1440956))
                                {
                                    idRangeOffsets[k] = DeviceTree.InsertServer(stream, ref table.handlerCollection);
                                }

                                // Removes the fixed-size part (per-segment arrays plus header)
                                // from the declared length. The remainder is taken as the size of
                                // the trailing glyph id array, and it is replaced by a fixed value
                                // when the comparison rejects it.
                                subtableLength -= segmentCount * AspectSettings.DisposeTreeNode(1440960) + AspectSettings.DisposeTreeNode(1440964);
                                if ((subtableLength > AspectSettings.DisposeTreeNode(1440968) ? 1 : 0) == AspectSettings.DisposeTreeNode(1440972))
                                {
                                    subtableLength = AspectSettings.DisposeTreeNode(1440976);
                                }

                                // glyphIds holds the trailing array that idRangeOffsets point
                                // into. Its length is the remaining byte count divided by a fixed
                                // entry size.
                                ushort[] glyphIds = new ushort[subtableLength / AspectSettings.DisposeTreeNode(1440980)];
                                for (int k = AspectSettings.DisposeTreeNode(1440984); k < glyphIds.Length; k += AspectSettings.DisposeTreeNode(1440988))
                                {
                                    glyphIds[k] = DeviceTree.InsertServer(stream, ref table.handlerCollection);
                                }

                                int mappedCount = AspectSettings.DisposeTreeNode(1440992);
                                for (int s = AspectSettings.DisposeTreeNode(1440996); s < segmentCount; s += AspectSettings.DisposeTreeNode(1441080))
                                {
                                    if ((endCodes[s] == AspectSettings.DisposeTreeNode(1441000) ? 1 : 0) == AspectSettings.DisposeTreeNode(1441004))
                                    {
                                        for (ushort code = startCodes[s]; (code > endCodes[s] ? 1 : 0) == AspectSettings.DisposeTreeNode(1441076); code = (ushort)(code + AspectSettings.DisposeTreeNode(1441072)))
                                        {
                                            ushort glyph = (ushort)AspectSettings.DisposeTreeNode(1441008);
                                            if (idRangeOffsets[s] > AspectSettings.DisposeTreeNode(1441012))
                                            {
                                                // An idRangeOffset counts from its own slot in the
                                                // idRangeOffsets array. Adding the segment's slot
                                                // position, dividing by the entry size and
                                                // subtracting the segment count turns it into an
                                                // index into glyphIds, and the code's distance from
                                                // startCode is then added.
                                                int glyphIndex = ((idRangeOffsets[s] + (s + AspectSettings.DisposeTreeNode(1441016)) * AspectSettings.DisposeTreeNode(1441020)) / AspectSettings.DisposeTreeNode(1441024) - (segmentCount + AspectSettings.DisposeTreeNode(1441028)) + (code - startCodes[s])) % AspectSettings.DisposeTreeNode(1441032);
                                                // An index outside glyphIds leaves glyph at its
                                                // initial value instead of throwing.
                                                if ((byte)(glyphIndex < AspectSettings.DisposeTreeNode(1441036) ? AspectSettings.DisposeTreeNode(1441040) : glyphIndex < glyphIds.Length ? 1 : 0) != 0)
                                                {
                                                    // A zero entry in glyphIds stays zero; any other
                                                    // entry is shifted by the segment's idDelta, with
                                                    // the result reduced by the modulus.
                                                    glyph = glyphIds[glyphIndex] == 0 ? (ushort)0 : (ushort)((glyphIds[glyphIndex] + idDeltas[s]) % AspectSettings.DisposeTreeNode(1441044));
                                                }
                                            }
                                            else
                                            {
                                                // With no range offset, the glyph is the code plus
                                                // idDelta, with the result reduced by the modulus.
                                                glyph = (ushort)((code + idDeltas[s]) % AspectSettings.DisposeTreeNode(1441044));
                                            }

                                            table.ShowSelection[i].DisposeAssembly[(int)code] = (int)glyph;
                                            // For codes inside a fixed range, the glyph is also
                                            // stored under the code masked to its low bits, but
                                            // only if that key is not already present. The first
                                            // code to reach a low alias keeps it, while the direct
                                            // code keys are overwritten on each assignment.
                                            if ((byte)(code < AspectSettings.DisposeTreeNode(1441048) ? AspectSettings.DisposeTreeNode(1441056) : code < AspectSettings.DisposeTreeNode(1441052) ? 1 : 0) != 0)
                                            {
                                                ushort lowCode = (ushort)(code & AspectSettings.DisposeTreeNode(1441060));
                                                if ((table.ShowSelection[i].DisposeAssembly.ContainsKey((int)lowCode) ? 1 : 0) == AspectSettings.DisposeTreeNode(1441064))
                                                {
                                                    table.ShowSelection[i].DisposeAssembly[(int)lowCode] = (int)glyph;
                                                }
                                            }

                                            mappedCount = mappedCount + AspectSettings.DisposeTreeNode(1441068);
                                        }
                                    }
                                }
                            }
                            break;
                        case (byte)6:
                            // Format 6 skips one field, then reads FreePlugin, the first code and
                            // the entry count, and stores the glyphs consecutively from that first
                            // code.
                            DeviceTree.InsertServer(stream, ref table.handlerCollection);
                            table.ShowSelection[i].FreePlugin = DeviceTree.InsertServer(stream, ref table.handlerCollection);
                            ushort firstEntry = DeviceTree.InsertServer(stream, ref table.handlerCollection);
                            ushort entryTotal = DeviceTree.InsertServer(stream, ref table.handlerCollection);
                            for (ushort n = (ushort)AspectSettings.DisposeTreeNode(1441084); n < entryTotal; n = (ushort)(n + AspectSettings.DisposeTreeNode(1441088)))
                            {
                                // The key is cast to ushort, so it wraps: with firstEntry 65535
                                // and n equal to 1, (ushort)65536 gives key 0.
                                table.ShowSelection[i].DisposeAssembly[(int)(ushort)(n + firstEntry)] = (int)DeviceTree.InsertServer(stream, ref table.handlerCollection);
                            }

                            break;
                        case (byte)8:
                            break;
                        case (byte)10:
                            break;
                        // Format 12 reads 32-bit fields through ChangeMenuItem, and its groups are
                        // parsed only when the declared length passes the threshold. Each group
                        // maps startCode through endCode to glyphs that advance by a fixed step
                        // per code. The uint-to-int casts turn values above int.MaxValue negative.
                        case (byte)12:
                            {
                                ushort reserved = DeviceTree.InsertServer(stream, ref table.handlerCollection);
                                uint subtableLength = DeviceTree.ChangeMenuItem(stream, ref table.handlerCollection);
                                if (subtableLength > (uint)AspectSettings.DisposeTreeNode(1441092))
                                {
                                    uint language = DeviceTree.ChangeMenuItem(stream, ref table.handlerCollection);
                                    uint groupCount = DeviceTree.ChangeMenuItem(stream, ref table.handlerCollection);
                                    for (int g = AspectSettings.DisposeTreeNode(1441096); g < (long)(ulong)groupCount; g += AspectSettings.DisposeTreeNode(1441112))
                                    {
                                        int startCode = (int)DeviceTree.ChangeMenuItem(stream, ref table.handlerCollection);
                                        int endCode = (int)DeviceTree.ChangeMenuItem(stream, ref table.handlerCollection);
                                        int glyph = (int)DeviceTree.ChangeMenuItem(stream, ref table.handlerCollection);
                                        for (int code = startCode; (code > endCode ? 1 : 0) == AspectSettings.DisposeTreeNode(1441108); code += AspectSettings.DisposeTreeNode(1441104))
                                        {
                                            table.ShowSelection[i].DisposeAssembly[code] = glyph;
                                            glyph += AspectSettings.DisposeTreeNode(1441100);
                                        }
                                    }
                                }
                            }

                            break;
                    }
                }
            }

            return table;
        }
    }

    /// <summary>
    /// Reads a header of two ushort fields from the current stream position; length is used only
    /// for the BuildView check.
    /// </summary>
    internal class ClientStack : GARSALIX.Applications.PDFXplorer.DeviceTree
    {
        private ushort majorVersion;
        private ushort minorVersion;
        internal ClientStack()
        {
        }

        internal ushort DisableBookmark
        {
            get
            {
                return this.majorVersion;
            }
        }

        internal ushort CleanNode
        {
            get
            {
                return this.minorVersion;
            }
        }

        internal static ClientStack EditIcon(Stream stream, uint length)
        {
            ClientStack header = new ClientStack();
            if (length > (uint)AspectSettings.DisposeTreeNode(1441360))
            {
                header.BuildView = (stream.Position + length > stream.Length ? 1 : 0) == AspectSettings.DisposeTreeNode(1441364);
            }

            header.majorVersion = DeviceTree.InsertServer(stream, ref header.handlerCollection);
            header.minorVersion = DeviceTree.InsertServer(stream, ref header.handlerCollection);
            return header;
        }
    }

    /// <summary>
    /// Holds a glyph-definition table: two version fields, a glyph class definition, an attachment
    /// list, a raw ligature-caret offset, a mark attachment class definition and mark glyph sets.
    /// OrderConnection uses the parsed class data. timerCache equals the bitwise OR of
    /// activeOptions, pathInstance and currentUserData (16 | 32 | 64 = 112).
    /// </summary>
    internal class ActivatorContext : GARSALIX.Applications.PDFXplorer.DeviceTree
    {
        internal const int pathInitialized = 2;
        internal const int uri = 4;
        internal const int fontCollection = 8;
        internal const int activeOptions = 16;
        internal const int pathInstance = 32;
        internal const int currentUserData = 64;
        internal const int timerCache = 112;
        private ushort majorVersion;
        private ushort minorVersion;
        /// <summary>
        /// Stays null unless EditIcon finds a nonzero-passing offset for it. OrderConnection
        /// dereferences it, so DisconnectEditor should be checked first.
        /// </summary>
        private SelectionEditor glyphClassDef;
        private ServerEditor attachList;
        /// <summary>
        /// Kept as the raw offset read from the header; no structure is parsed from it.
        /// </summary>
        private ushort ligatureCaretListOffset;
        private SelectionEditor markAttachClassDef;
        private SymbolLayout markGlyphSets;
        internal ActivatorContext()
        {
            this.cancelInitialized = GARSALIX.Applications.PDFXplorer.AspectSettings.DisposeTreeNode(1441584);
        }

        internal ushort ConnectIcon
        {
            get
            {
                return this.majorVersion;
            }
            set
            {
                this.majorVersion = value;
            }
        }

        internal ushort ClearXmlFile
        {
            get
            {
                return this.minorVersion;
            }
            set
            {
                this.minorVersion = value;
            }
        }

        internal SelectionEditor AddAspect
        {
            get
            {
                return this.glyphClassDef;
            }
            set
            {
                this.glyphClassDef = value;
            }
        }

        internal ServerEditor ExtractAspect
        {
            get
            {
                return this.attachList;
            }
            set
            {
                this.attachList = value;
            }
        }

        internal ushort ExitSymbol
        {
            get
            {
                return this.ligatureCaretListOffset;
            }
            set
            {
                this.ligatureCaretListOffset = value;
            }
        }

        internal SelectionEditor ProcessAddin
        {
            get
            {
                return this.markAttachClassDef;
            }
            set
            {
                this.markAttachClassDef = value;
            }
        }

        internal SymbolLayout CloneActivator
        {
            get
            {
                return this.markGlyphSets;
            }
            set
            {
                this.markGlyphSets = value;
            }
        }

        /// <summary>
        /// True only when the glyph class definition was parsed, which is the condition
        /// OrderConnection needs before its first lookup.
        /// </summary>
        internal bool DisconnectEditor
        {
            get
            {
                return this.glyphClassDef != null;
            }
        }

        /// <summary>
        /// Reads all header offsets before parsing any sub-structure, because each sub-parse seeks
        /// away from the header. Each sub-structure is parsed only when its offset passes the
        /// check, by seeking to tableStart plus that offset. A skipped sub-structure leaves its
        /// field null.
        /// </summary>
        internal static ActivatorContext EditIcon(Stream stream, uint length)
        {
            long tableStart = stream.Position;
            ActivatorContext table = new ActivatorContext();
            if (length > (uint)AspectSettings.DisposeTreeNode(1441504))
            {
                table.BuildView = (tableStart + length > stream.Length ? 1 : 0) == AspectSettings.DisposeTreeNode(1441508);
            }

            table.majorVersion = DeviceTree.InsertServer(stream, ref table.handlerCollection);
            table.minorVersion = DeviceTree.InsertServer(stream, ref table.handlerCollection);
            ushort glyphClassDefOffset = DeviceTree.InsertServer(stream, ref table.handlerCollection);
            ushort attachListOffset = DeviceTree.InsertServer(stream, ref table.handlerCollection);
            table.ligatureCaretListOffset = DeviceTree.InsertServer(stream, ref table.handlerCollection);
            ushort markAttachClassDefOffset = DeviceTree.InsertServer(stream, ref table.handlerCollection);
            ushort markGlyphSetsOffset = (ushort)AspectSettings.DisposeTreeNode(1441512);
            // The mark glyph sets offset exists only for the minor versions this comparison
            // accepts. Otherwise it keeps its initial value, and the check further down decides
            // whether it is parsed.
            if ((table.minorVersion < AspectSettings.DisposeTreeNode(1441516) ? 1 : 0) == AspectSettings.DisposeTreeNode(1441520))
            {
                markGlyphSetsOffset = DeviceTree.InsertServer(stream, ref table.handlerCollection);
            }

            if (glyphClassDefOffset > AspectSettings.DisposeTreeNode(1441524))
            {
                stream.Seek(tableStart + glyphClassDefOffset, (SeekOrigin)AspectSettings.DisposeTreeNode(1441528));
                table.glyphClassDef = SelectionEditor.EditIcon(stream);
            }

            if (attachListOffset > AspectSettings.DisposeTreeNode(1441532))
            {
                stream.Seek(tableStart + attachListOffset, (SeekOrigin)AspectSettings.DisposeTreeNode(1441536));
                table.ExtractAspect = ServerEditor.EditIcon(stream);
            }

            if (markAttachClassDefOffset > AspectSettings.DisposeTreeNode(1441544))
            {
                stream.Seek(tableStart + markAttachClassDefOffset, (SeekOrigin)AspectSettings.DisposeTreeNode(1441548));
                table.markAttachClassDef = SelectionEditor.EditIcon(stream);
            }

            if (markGlyphSetsOffset > AspectSettings.DisposeTreeNode(1441552))
            {
                stream.Seek(tableStart + markGlyphSetsOffset, (SeekOrigin)AspectSettings.DisposeTreeNode(1441556));
                table.markGlyphSets = SymbolLayout.EditIcon(stream);
            }

            return table;
        }

        /// <summary>
        /// Maps a glyph to a short flag. It looks up the glyph's class in glyphClassDef and shifts
        /// the class by a constant to pick a case. Two cases return fixed values. The third also
        /// looks up the glyph in markAttachClassDef and ORs a flag with that class shifted left, so
        /// markAttachClassDef must be non-null when a glyph falls into that case. Any other class
        /// gives the default value.
        /// </summary>
        internal short OrderConnection(int glyph)
        {
            int glyphClass = this.glyphClassDef.DetachClient(glyph);
            switch (glyphClass - AspectSettings.DisposeTreeNode(1441560))
            {
                case 0:
                    return (short)AspectSettings.DisposeTreeNode(1441564);
                case 1:
                    return (short)AspectSettings.DisposeTreeNode(1441568);
                case 2:
                    glyphClass = this.markAttachClassDef.DetachClient(glyph);
                    return (short)(AspectSettings.DisposeTreeNode(1441572) | glyphClass << AspectSettings.DisposeTreeNode(1441576));
            }

            return (short)AspectSettings.DisposeTreeNode(1441580);
        }
    }

    /// <summary>
    /// Keeps a table as an uninterpreted byte copy of up to length bytes from the current stream
    /// position.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class DatabaseLayout : GARSALIX.Applications.PDFXplorer.DeviceTree
    {
        private uint longValue;
        private ushort shortValue;
        internal DatabaseLayout()
        {
            this.cancelInitialized = GARSALIX.Applications.PDFXplorer.AspectSettings.DisposeTreeNode(1441600);
        }

        internal uint EnableAssistant
        {
            get
            {
                return this.longValue;
            }
            set
            {
                this.longValue = value;
            }
        }

        internal ushort AllocateDevice
        {
            get
            {
                return this.shortValue;
            }
            set
            {
                this.shortValue = value;
            }
        }

        internal static DatabaseLayout EditIcon(Stream stream, uint length)
        {
            long tableStart = stream.Position;
            DatabaseLayout table = new DatabaseLayout();
            if (length > (uint)AspectSettings.DisposeTreeNode(1441588))
            {
                table.BuildView = (tableStart + length > stream.Length ? 1 : 0) == AspectSettings.DisposeTreeNode(1441592);
            }

            // The copy is clamped to what the stream still holds. Example: stream.Length 1000,
            // tableStart 950 and length 100 give available 50, so byteCount is 50. A tableStart at
            // or past the end gives available 0 and an empty array.
            long available = System.Math.Max(0L, stream.Length - tableStart);
            int byteCount = (int)System.Math.Min((long)length, available);
            table.cancelLength = new byte[byteCount];
            stream.Read(table.cancelLength, AspectSettings.DisposeTreeNode(1441596), byteCount);
            return table;
        }
    }
}
