/*
 * Parses the OpenType cmap table into per-encoding dictionaries that map character codes to glyph
 * indices. Read takes the version and the record count, then reads every encoding record back to
 * back. It then seeks to each record's subtable and fills that record's EncodingMap according to
 * the subtable format: 0, 2, 4, 6 or 12, while other formats leave the map empty. Subtable offsets
 * are added to the position Read starts at, so the stream must begin at the table's first byte.
 * After parsing, IncreaseVector and FreePage pick one record by its platform and encoding ids.
 */
using GARSALIX.Components.PDF4NET.Core.Encodings;
using System;
using System.ComponentModel;
using System.IO;

namespace GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf
{
    /// <summary>
    /// Exposes the CMAP table of the otf font file.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class
        OtfCmapTable : OtfTable
    {
        /// <summary>
        /// Header values as Read takes them from the stream; RemoveFile and AddDatabase give read
        /// and write access to version and numTables.
        /// </summary>
        private ushort version;
        private ushort numTables;
        /// <summary>
        /// One entry per encoding record in file order; after Read its length equals numTables.
        /// </summary>
        private OtfEncodingRecordTable[] encodingRecords;
        internal OtfCmapTable()
        {
            tag = OtfTableTag.Cmap;
        }

        internal ushort RemoveFile
        {
            get
            {
                return version;
            }
            set
            {
                version = value;
            }
        }

        internal ushort AddDatabase
        {
            get
            {
                return numTables;
            }
            set
            {
                numTables = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public OtfEncodingRecordTable[] EncodingRecords
        {
            get
            {
                return encodingRecords;
            }
            set
            {
                encodingRecords = value;
            }
        }

        /// <summary>
        /// Returns the first record, in file order, whose platform id and encoding id both equal
        /// the arguments, or null when none does; for example (3, 1) picks the first record with
        /// platform 3 and encoding 1. Expects encodingRecords to be set, as Read does.
        /// </summary>
        internal OtfEncodingRecordTable IncreaseVector(
            ushort platformId,
            ushort encodingId
        )
        {
            for (var i = 0; i < encodingRecords.Length; i++)
            {
                if (encodingRecords[i].PlatformID ==
                    platformId)
                {
                    if (encodingRecords[i].EncodingID ==
                        encodingId)
                    {
                        return encodingRecords[i];
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the first record whose (platform, encoding) pair is not listed in excludedIds,
        /// or null when every record is excluded. The list is flat pairs: {3, 0, 1, 0} excludes (3,
        /// 0) and (1, 0), and an empty list returns the first record.
        /// </summary>
        internal OtfEncodingRecordTable FreePage(
            ushort[] excludedIds
        )
        {
            for (var i = 0; i < encodingRecords.Length; i++)
            {
                var excluded = false;
                // Steps by two so that j indexes a platform id and j + 1 its encoding id; a record
                // is excluded when any one pair matches both of its ids.
                for (var j = 0; j < excludedIds.Length; j += 2)
                {
                    if (encodingRecords[i].PlatformID ==
                        excludedIds[j])
                    {
                        if (
                            encodingRecords[i].EncodingID ==
                            excludedIds[j + 1])
                        {
                            excluded = true;
                        }
                    }
                }

                if (!excluded)
                {
                    return encodingRecords[i];
                }
            }

            return null;
        }

        /// <summary>
        /// The stream must sit at the first byte of the cmap table; length only drives the validity
        /// check, and the stream is left after the last bytes read.
        /// </summary>
        internal static OtfCmapTable Read(
            Stream stream,
            uint length
        )
        {
            long start = stream.Position;
            var table = new OtfCmapTable();
            // A zero length skips the bounds check and leaves IsValid unchanged.
            if (length > 0)
            {
                table.IsValid = start + length <=
                                stream.Length;
            }

            // isValid is passed by ref so each helper read can change the table's own flag rather
            // than a copy.
            table.version = QuoteComponent(stream,
                ref table.isValid);
            table.numTables = QuoteComponent(stream, ref table.isValid);
            table.encodingRecords = new OtfEncodingRecordTable[
                table.numTables];

            // All records are read before any subtable because they sit back to back after the
            // header; the subtable parsing below seeks away, and interleaving it would lose the
            // position of the next record.
            for (var i = 0; i < table.numTables; i++)
            {
                // Length 0 is passed, so records do not run their own bounds check.
                table.encodingRecords[i] =
                    OtfEncodingRecordTable.Read(
                        stream, 0);
            }

            // AddDatabase returns the same numTables field, so this loop visits the same records.
            for (var i = 0; i < table.AddDatabase; i++)
            {
                if (table.EncodingRecords[i].RegisterProject >= 0)
                {
                    // Records whose offset is not below the stream length are not parsed and keep
                    // an empty map.
                    if (table.EncodingRecords[i].RegisterProject <
                        stream.Length)
                    {
                        // Offsets count from the start of the cmap table, so start is added; start
                        // 1000 with offset 12 seeks to 1012.
                        stream.Seek(
                            start + table.EncodingRecords[i].RegisterProject,
                            SeekOrigin.Begin);

                        // The first value of each subtable is its format; it is kept in
                        // EditControl and selects the case below.
                        table.EncodingRecords[i].EditControl =
                            QuoteComponent(stream, ref table.isValid);
                        switch (table.EncodingRecords[i].EditControl)
                        {
                            case 0: // Apple byte encoding
                            {
                                // The value after the format is the subtable length, which this
                                // format does not need; the value after it is stored in SplitView.
                                QuoteComponent(stream,
                                    ref table.isValid);
                                table.EncodingRecords[i].SplitView =
                                    QuoteComponent(stream,
                                        ref table.isValid);
                                // Fills all 256 single-byte codes; code k maps to the k-th value
                                // read.
                                for (ushort code = 0; code < 256; code++)
                                {
                                    table.EncodingRecords[i].EncodingMap[code] =


                                        DisableSymbol(stream,
                                            ref table.isValid);
                                }
                            }
                            break;
                            case 2: // Subheader format
                            {
                                QuoteComponent(stream,
                                    ref table.isValid);
                                table.EncodingRecords[i].SplitView =
                                    QuoteComponent(stream,
                                        ref table.isValid);

                                // Each of the 256 keys, one per high byte, is a byte offset into
                                // the subheader array; subheaders are 8 bytes, so key / 8 is the
                                // subheader index. Keys 0, 8 and 24 give indices 0, 1 and 3, and
                                // maxIndex 3, so four subheaders are read.
                                var subHeaderKeys = new ushort[256];
                                var maxIndex = 0;
                                for (var j = 0; j < subHeaderKeys.Length; j++)
                                {
                                    subHeaderKeys[j] = QuoteComponent(stream,
                                        ref table.isValid);
                                    maxIndex = Math.Max(maxIndex, subHeaderKeys[j] / 8);
                                }

                                // Parallel arrays with one slot per subheader index from 0 to
                                // maxIndex.
                                var firstCodes = new ushort[maxIndex + 1];
                                var entryCounts = new ushort[maxIndex + 1];
                                var idDeltas = new short[maxIndex + 1];
                                var rangeOffsets = new ushort[maxIndex + 1];
                                var rangeOffsetPositions = new long[maxIndex + 1];

                                for (var j = 0; j <= maxIndex; j++)
                                {
                                    firstCodes[j] = QuoteComponent(stream,
                                        ref table.isValid);
                                    entryCounts[j] = QuoteComponent(stream,
                                        ref table.isValid);
                                    idDeltas[j] = QuoteView(stream,
                                        ref table.isValid);
                                    // The position of idRangeOffset is kept because that offset
                                    // counts from its own place in the file, not from the table
                                    // start.
                                    rangeOffsetPositions[j] = stream.Position;
                                    rangeOffsets[j] = QuoteComponent(stream,
                                        ref table.isValid);
                                }

                                // For each subheader j, every high byte routed to it is expanded
                                // into entryCount codes.
                                for (var j = 0; j <= maxIndex; j++)
                                {
                                    var firstCode = firstCodes[j];
                                    for (var hb = 0; hb < subHeaderKeys.Length; hb++)
                                    {
                                        // Subheader 0 serves only high byte 0, giving single-byte
                                        // codes; any other j serves the high bytes whose key / 8
                                        // equals j.
                                        if (j == 0 ? hb != 0 : subHeaderKeys[hb] / 8 != j)
                                        {
                                            continue;
                                        }
                                        // Seeks again for each high byte, so high bytes sharing a
                                        // subheader read the same run of glyph values; a position
                                        // of 300 with rangeOffset 10 seeks to 310.
                                        stream.Seek(
                                            rangeOffsetPositions[j] + rangeOffsets[j], SeekOrigin.Begin);
                                        for (var k = 0; k < entryCounts[j]; k++)
                                        {
                                            // Joins the high byte and the low byte firstCode + k;
                                            // hb 0x81, firstCode 0x40 and k 2 give code 0x8142.
                                            var code = (ushort) ((hb << 8) +
                                                                 (firstCode + k));
                                            var glyph = (int) QuoteComponent(
                                                stream, ref table.isValid);
                                            // The subheader's idDelta is added to each value read;
                                            // a value of 5 with delta -3 gives glyph 2.
                                            glyph += idDeltas[j] % 65536;
                                            table.EncodingRecords[i].EncodingMap[code]
                                                = glyph;
                                        }
                                    }
                                }
                            }
                            break;
                            case 4: // Segment mapping to delta values
                            {
                                // Declared subtable length in bytes, used below to work out how
                                // many glyph ids follow the four segment arrays.
                                var subTableLength = (int)
                                    QuoteComponent(stream, ref table.isValid);
                                table.EncodingRecords[i].SplitView =
                                    QuoteComponent(stream, ref table.isValid);
                                // The file stores twice the segment count, hence the halving: 8
                                // gives 4 segments.
                                var segCount = (ushort)
                                    (QuoteComponent(stream, ref table.isValid) / 2);
                                // These three skipped values are the search hints of the cmap
                                // layout (searchRange, entrySelector, rangeShift); they are not
                                // needed because every segment is expanded in full.
                                QuoteComponent(stream,
                                    ref table.isValid);
                                QuoteComponent(stream,
                                    ref table.isValid);
                                QuoteComponent(stream,
                                    ref table.isValid);

                                var startCodes = new ushort[segCount];
                                var endCodes = new ushort[segCount];
                                var idDeltas = new int[segCount];
                                var idRangeOffsets = new ushort[segCount];

                                for (var j = 0; j < segCount; j++)
                                {
                                    endCodes[j] = QuoteComponent(stream,
                                        ref table.isValid);
                                }

                                // Skips the reserved pad that sits between the end codes and the
                                // start codes.
                                QuoteComponent(stream,
                                    ref table.isValid);
                                for (var j = 0; j < segCount; j++)
                                {
                                    startCodes[j] = QuoteComponent(stream,
                                        ref table.isValid);
                                }

                                // Deltas are read with QuoteView and held as int, so code + delta
                                // can go negative before the modulo below.
                                for (var j = 0; j < segCount; j++)
                                {
                                    idDeltas[j] = QuoteView(stream,
                                        ref table.isValid);
                                }

                                for (var j = 0; j < segCount; j++)
                                {
                                    idRangeOffsets[j] = QuoteComponent(stream,
                                        ref table.isValid);
                                }

                                // Removes the fixed 16 bytes (seven header values plus the pad)
                                // and the four arrays of segCount two-byte values, leaving the
                                // size of the glyph id array. Length 64 with 4 segments leaves 64
                                // - 48 = 16 bytes, or 8 glyph ids; a result of zero or less means
                                // there is no such array.
                                subTableLength -= segCount * 8 + 16;
                                if (subTableLength <= 0)
                                {
                                    subTableLength = 0;
                                }

                                var glyphIds = new ushort[subTableLength / 2];
                                for (var j = 0; j < glyphIds.Length; j++)
                                {
                                    glyphIds[j] = QuoteComponent(stream,
                                        ref table.isValid);
                                }

                                for (var j = 0; j < segCount; j++)
                                {
                                    // Segments ending at 0xFFFF are skipped; code is a ushort, so
                                    // code <= 0xFFFF would always hold and code++ would wrap, and
                                    // the loop could not end.
                                    if (endCodes[j] != 0xFFFF)
                                    {
                                        var code = startCodes[j];
                                        while (code <= endCodes[j])
                                        {
                                            ushort glyph = 0;
                                            // A nonzero idRangeOffset sends the lookup through
                                            // glyphIds; a zero one makes the glyph code plus
                                            // delta.
                                            if (idRangeOffsets[j] > 0)
                                            {
                                                // Equals idRangeOffset / 2 + j - segCount + (code -
                                                // start): the glyphIds slot the offset points at,
                                                // counted from this segment's own idRangeOffset
                                                // entry. With segCount 4, j 1, offset 8 and code -
                                                // start 3, it gives (8 + 4) / 2 - 5 + 3 = 4.
                                                var index = ((idRangeOffsets[j] + (j + 1) * 2) / 2 -
                                                             (segCount + 1) +
                                                             (code - startCodes[j])) %
                                                            65536;
                                                // Positions outside glyphIds leave glyph 0.
                                                if (index >= 0 &&
                                                    index < glyphIds.Length)
                                                {
                                                    glyph = glyphIds[index];
                                                    // A zero entry stays 0; any other entry gets the
                                                    // segment delta modulo 65536.
                                                    if (glyph != 0)
                                                    {
                                                        glyph = (ushort)
                                                            ((glyph + idDeltas[j]) % 65536);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Negative sums wrap through the ushort cast: code
                                                // 10 with delta -20 gives -10, stored as 65526,
                                                // while code 0x41 with delta -29 gives 36.
                                                glyph = (ushort)
                                                    ((code + idDeltas[j]) % 65536);
                                            }

                                            table.EncodingRecords[i].EncodingMap
                                                [code] = glyph;

                                            // Cmap 3 0 (for unicode font):
                                            // If the cmap subtable is a type 4 and is
                                            // the unicode encoding cmap 30 (3,0),
                                            // there is a chance that the font is a symbol
                                            // font (with pdf symbolic flag set for its font descriptor).
                                            // Such fonts typically have cmap oxf000(UNI_START).

                                            if (code >= 0xF001 && code < 0xF900)
                                            {
                                                // Also stores the glyph under the low byte, so
                                                // 0xF041 is copied to 0x41, but only when that key
                                                // is still free, so a mapping already present wins.
                                                // A later segment that maps 0x41 itself still
                                                // overwrites the copy.
                                                var lowByte = (ushort)(code & 0xFF);
                                                var map = table.EncodingRecords[i].EncodingMap;
                                                if (!map.ContainsKey(lowByte))
                                                {
                                                    table.EncodingRecords[i].EncodingMap[lowByte] = glyph;
                                                }
                                            }

                                            code++;
                                        }
                                    }
                                }
                            }
                            break;
                            case 6: // Trimmed array.
                            {
                                QuoteComponent(stream,
                                    ref table.isValid);
                                table.EncodingRecords[i].SplitView =
                                    QuoteComponent(stream,
                                        ref table.isValid);
                                // Codes from firstCode to firstCode + entryCount - 1 map in order
                                // to the values that follow; firstCode 32 with entryCount 3 fills
                                // keys 32, 33 and 34.
                                var firstCode = QuoteComponent(stream,
                                    ref table.isValid);
                                var entryCount = QuoteComponent(stream,
                                    ref table.isValid);

                                for (var j = 0; j < entryCount; j++)
                                {
                                    table.EncodingRecords[i].EncodingMap[
                                        (ushort) (j + firstCode)] =


                                        QuoteComponent(stream,
                                            ref table.isValid);
                                }
                            }
                            break;
                            case 12: // Segmented coverage
                            {
                                // Skips the reserved value after the format; the next value, read
                                // with SaveFunction, is the length, and a zero length leaves the
                                // subtable unparsed.
                                QuoteComponent(stream, ref table.isValid);
                                if (SaveFunction(stream, ref table.isValid) >
                                    0)
                                {
                                    // Skips the language value; the value after it is the group
                                    // count.
                                    SaveFunction(stream, ref table.isValid);
                                    var groupCount = SaveFunction(stream,
                                        ref table.isValid);
                                    for (var j = 0; j < groupCount; j++)
                                    {
                                        // Each group holds three SaveFunction values, 12 bytes in
                                        // all; when fewer bytes remain, the group loop ends so a
                                        // larger stated count does not read past the stream.
                                        if (stream.Length - stream.Position < 12)
                                        {
                                            break;
                                        }

                                        // The values are cast to int, so a start of 0x80000000 or
                                        // above becomes negative and is filtered out below.
                                        var startCode = (int)
                                            SaveFunction(stream,
                                                ref table.isValid);
                                        var endCode = (int)
                                            SaveFunction(stream,
                                                ref table.isValid);
                                        var glyph = (int)
                                            SaveFunction(stream,
                                                ref table.isValid);
                                        // Unicode code points end at U+10FFFF.
                                        if (endCode > 0x10FFFF)
                                        {
                                            endCode = 0x10FFFF;
                                        }

                                        // Skips groups that start below zero or whose end, after
                                        // clamping, lies before the start.
                                        if (startCode < 0 || endCode < startCode)
                                        {
                                            continue;
                                        }
                                        // Glyphs run on through the group: codes 0x41 to 0x43
                                        // starting at glyph 10 map to 10, 11 and 12.
                                        for (var code = startCode; code <= endCode; code++)
                                        {
                                            table.EncodingRecords[i].EncodingMap[code]
                                                = glyph;
                                            glyph++;
                                        }
                                    }
                                }
                            }
                            break;
                        }
                    }
                }
            }

            return table;
        }
    }
}
