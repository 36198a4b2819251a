/*
 * Holds the parsed tables of an OpenType/TrueType font and turns them into PDF font objects: glyph
 * lookup, metrics, kerning, glyph outlines, a ToUnicode CMap and a TrueType or Type0 font
 * dictionary. Character codes go through TestTextFile, which tries several cmap subtables in turn
 * and then applies any GSUB substitution the shaping options ask for. BuildWindow records each
 * resulting glyph index with its character in fGlyphUnicodeMap. That map is shared state:
 * CloseComponent hands it to a CommandContext writer, and RemoveMenu turns it into bfchar entries
 * keyed by glyph index. SortCommand builds the font dictionary and records the subset flag; the
 * simple TrueType form needs AddConnection to have filled the 256-entry widths array first.
 * DeployAction parses glyf/loca data into a PDFPath, choosing simple or composite plotting, and
 * scales coordinates to a 1000-unit em.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;
using GARSALIX.Components.PDF4NET.Services;

namespace GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf
{
    /// <summary>
    /// The Opentype font
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class OtfFont
    {
        #region Private fields

        /// <summary>
        /// Default glyph width used when no width is available.
        /// </summary>
        private const int DefaultGlyphWidth = 750;
        /// <summary>
        /// Default left side bearing used when no value is available.
        /// </summary>
        private const ushort DefaultGlyphLeftSideBearing = 1536;

        /// <summary>
        /// Composite glyph flag: arguments are 16-bit values.
        /// </summary>
        private const ushort ArgsAreWords = 0x0001;
        /// <summary>
        /// Composite glyph flag: arguments are x/y offsets.
        /// </summary>
        private const ushort ArgsAreXyValues = 0x0002;
        /// <summary>
        /// Composite glyph flag: a single scale follows.
        /// </summary>
        private const ushort WeHaveAScale = 0x0008;
        /// <summary>
        /// Composite glyph flag: more components follow.
        /// </summary>
        private const ushort MoreComponents = 0x0020;
        /// <summary>
        /// Composite glyph flag: separate x and y scales follow.
        /// </summary>
        private const ushort WeHaveAnXAndYScale = 0x0040;
        /// <summary>
        /// Composite glyph flag: a 2x2 transformation follows.
        /// </summary>
        private const ushort WeHaveATwoByTwo = 0x0080;

        /// <summary>
        /// Mask for the point type bits of a glyph point flag.
        /// </summary>
        private const byte PointTypeMask = 0x03;
        /// <summary>
        /// Point type: off-curve point.
        /// </summary>
        private const byte OffCurvePoint = 0;
        /// <summary>
        /// Point type: on-curve point.
        /// </summary>
        private const byte OnCurvePoint = 1;
        /// <summary>
        /// Point type: bezier point.
        /// </summary>
        private const byte BezierPoint = 2;

        /// <summary>
        /// Whether the font is written as a subset
        /// </summary>
        private bool fSubset;
        /// <summary>
        /// The tables
        /// </summary>
        private Dictionary<int, OtfTable> fTables;
        /// <summary>
        /// The maxp table
        /// </summary>
        private OtfMaxpTable fMaxpTable = null;
        /// <summary>
        /// The hmtx table
        /// </summary>
        private OtfHmtxTable fHmtxTable = null;
        /// <summary>
        /// The cmap table
        /// </summary>
        private OtfCmapTable fCmapTable = null;
        /// <summary>
        /// The head table
        /// </summary>
        private OtfHeadTable fHeadTable = null;
        /// <summary>
        /// The hhea table
        /// </summary>
        private OtfHheaTable fHheaTable = null;
        /// <summary>
        /// The os2 table
        /// </summary>
        private OtfOS2Table fOs2Table = null;
        /// <summary>
        /// The post table
        /// </summary>
        private OtfPostTable fPostTable = null;
        /// <summary>
        /// The glyph substitution
        /// </summary>
        private OtfGsubTable fGlyphSubstitution = null;
        /// <summary>
        /// The flag passed to the font writer
        /// </summary>
        private bool fWriterFlag = true;
        /// <summary>
        /// The map from glyph index to unicode character
        /// </summary>
        private Dictionary<int, char> fGlyphUnicodeMap = new Dictionary<int, char>()
            {
                { 0, '\0' },
            };
       
        /// <summary>
        /// The widths
        /// </summary>
        private double[] fWidths;
        /// <summary>
        /// The read buffer
        /// </summary>
        private byte[] fReadBuffer = new byte[32];
        #endregion

        #region Construction Deconstruction

        /// <summary>
        /// Initializes a new instance of the <see cref="OtfFont"/> class.
        /// </summary>
        internal OtfFont()
        {
            // Tables are keyed by integer tag values (see OtfTableTag). The typed table fields
            // such as HmtxTable and HeadTable start null and are filled through their internal
            // setters, so the metric and dictionary methods below depend on those being set first.
            this.fTables = new Dictionary<int, OtfTable>();
        }

        #endregion // End of Construction Deconstruction



        #region Internal properties

        /// <summary>
        /// Gets a value indicating whether the font is written as a subset.
        /// </summary>
        internal bool CleanProject => this.fSubset;

        /// <summary>
        /// Gets or sets the format options.
        /// </summary>
        /// <value>
        /// The format options.
        /// </value>
        internal FontShapingOptions FormatOptions { get; set; }

        /// <summary>
        /// Gets or sets the font tables.
        /// </summary>
        /// <value>
        /// The font tables.
        /// </value>
        internal Dictionary<int, OtfTable> Tables
        {
            get
            {
                return this.fTables;
            }

            set
            {
                // Replaces the whole dictionary. GetFontTable and every lookup by tag (name, kern,
                // glyf, loca) read from whichever dictionary was set last; the typed table
                // properties are stored in their own fields and this setter does not change them.
                this.fTables = value;
            }
        }
        /// <summary>
        /// OtfMaxpTable    
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public OtfMaxpTable MaxpTable
        {
            get
            {
                return this.fMaxpTable;
            }

            internal set
            {
                this.fMaxpTable = value;
            }
        }
        /// <summary>
        /// OtfHmtxTable    
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public OtfHmtxTable HmtxTable
        {
            get
            {
                return this.fHmtxTable;
            }

            internal set
            {
                this.fHmtxTable = value;
            }
        }
        /// <summary>
        /// OtfCmapTable    
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public OtfCmapTable CmapTable
        {
            get
            {
                return this.fCmapTable;
            }

            internal set
            {
                this.fCmapTable = value;
            }
        }
        /// <summary>
        /// OtfHeadTable    
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public OtfHeadTable HeadTable
        {
            get
            {
                return this.fHeadTable;
            }

            internal set
            {
                this.fHeadTable = value;
            }
        }
        /// <summary>
        /// OtfHheaTable    
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public OtfHheaTable HheaTable
        {
            get
            {
                return this.fHheaTable;
            }

            internal set
            {
                this.fHheaTable = value;
            }
        }
        /// <summary>
        /// OtfOS2Table    
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public OtfOS2Table Os2Table
        {
            get
            {
                return this.fOs2Table;
            }

            internal set
            {
                this.fOs2Table = value;
            }
        }
        /// <summary>
        /// OtfPostTable    
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public OtfPostTable PostTable
        {
            get
            {
                return this.fPostTable;
            }

            internal set
            {
                this.fPostTable = value;
            }
        }
        /// <summary>
        /// Gets or sets the glyph substitution.
        /// </summary>
        /// <value>
        /// The glyph substitution.
        /// </value>
        internal OtfGsubTable GlyphSubstitution
        {
            get
            {
                return this.fGlyphSubstitution;
            }

            set
            {
                this.fGlyphSubstitution = value;
            }
        }
        /// <summary>
        /// PostScript Font Name    
        /// </summary>
        internal string PostScriptName
        {
            get
            {
                // The name table is looked up by tag on every call. When the font has none, the
                // literal "Unknown" is returned, which is also the fallback SortCommand uses for
                // its own name.
                OtfNameTable nameTable = this.GetFontTable(OtfTableTag.Name) as OtfNameTable;
                if (nameTable != null)
                {
                    return nameTable.AllocateDomain;
                }
                return "Unknown";
            }
        }
        /// <summary>
        /// Gets or sets the flag passed to the font writer.
        /// </summary>
        internal bool WriterFlag
        {
            get
            {
                return this.fWriterFlag;
            }

            set
            {
                // CloseComponent copies this value into the writer before running it and then
                // overwrites it with what the writer left in its FindTreeNode, so a value set here
                // only affects the next CloseComponent call.
                this.fWriterFlag = value;
            }
        }
        #endregion

        #region OtfTable GetFontTable(int tableTag)
        /// <summary>
        /// Gets the table with the specified table tag.
        /// </summary>
        /// <param name="tableTag">The table tag.</param>
        /// <returns>OtfTable.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public OtfTable GetFontTable(int tableTag)
        {
            OtfTable tbl = null;
            // TryGetValue leaves tbl null when the tag is absent, so callers get null rather than
            // an exception and must check the result of their 'as' casts, as the methods below do.
            this.fTables.TryGetValue(tableTag, out tbl);

            return tbl;
        }
        #endregion // End of OtfTable GetFontTable(int tableTag)


        #region short GetKerningPair(int leftIndex, int rightIndex)
        /// <summary>
        /// Gets the kerning value for a pair of glyphs.
        /// </summary>
        /// <param name="leftIndex">Index of the left.</param>
        /// <param name="rightIndex">Index of the right.</param>
        /// <returns>System.Int16.</returns>
        internal short RemoveCondition(int leftIndex, int rightIndex)
        {
            short value = 0;
            // Packs the pair into one 32-bit key with the left glyph in the high 16 bits, so both
            // indices are expected to fit in 16 bits. For example, left 3 and right 5 give
            // 0x00030005 (196613).
            uint pairKey = (uint)((leftIndex << 16) + rightIndex);

            // A font with no kern table has no kerning, so 0 is returned.
            OtfKernTable kernTable = this.GetFontTable(OtfTableTag.Kern) as OtfKernTable;
            if (kernTable == null)
            {
                return 0;
            }

            int n = 0;
            // Subtables in HideMethod are searched in order and the first one holding the key
            // wins, so a pair present in several subtables takes the earliest value. A pair found
            // in none yields 0.
            while (n < kernTable.HideMethod.Length)
            {
                if (kernTable.HideMethod[n].DeleteCommand.TryGetValue(pairKey, out value))
                {
                    return value;
                }
                ++n;
            }

            return 0;
        }
        #endregion // End of short GetKerningPair(int leftIndex, int rightIndex)


        #region int GetGlyphWidth(int index)
        /// <summary>
        /// Gets the glyph width.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>System.Int32.</returns>
        internal int SplitSymbol(int index)
        {
            /* -1 indicates .notdef, which does not have a corresponding glyph. */
            if (index == -1) return DefaultGlyphWidth;
            // An index past the end of SortCondition takes its last entry, matching the hmtx
            // layout in which trailing glyphs share the final advance width. For example, with
            // entries {500, 600, 700}, index 10 returns 700. An empty array falls back to
            // DefaultGlyphWidth (750). HmtxTable is dereferenced without a null check, so it must
            // be set.
            if (index >= HmtxTable.SortCondition.Length)
            {
                return HmtxTable.SortCondition.Length != 0 ? HmtxTable.SortCondition[HmtxTable.SortCondition.Length - 1] : DefaultGlyphWidth;
            }
            else
            {
                return HmtxTable.SortCondition[index];
            }
        }
        #endregion // End of int GetGlyphWidth(int index)

        #region ushort GetGlyphLeftSideBearing(int index)
        /// <summary>
        /// Gets the glyph left side bearing.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>System.UInt16.</returns>
        internal ushort RegisterMethod(int index)
        {
            /* -1 indicates .notdef, which does not have a corresponding glyph. */
            if (index == -1) return DefaultGlyphLeftSideBearing;
            // Uses the same clamping as SplitSymbol, applied to ClearStore. An index beyond the
            // array reuses the last value, and an empty array returns DefaultGlyphLeftSideBearing
            // (1536).
            if (index >= HmtxTable.ClearStore.Length)
            {
                return HmtxTable.ClearStore.Length != 0 ? HmtxTable.ClearStore[HmtxTable.ClearStore.Length - 1] : DefaultGlyphLeftSideBearing;
            }
            else
            {
                return HmtxTable.ClearStore[index];
            }
        }
        #endregion // End of ushort GetGlyphLeftSideBearing(int index)

        #region int GetGlyphIndex(char c, OtfFormatOptions formatOptions)
        /// <summary>
        /// Gets the glyph index of a character.
        /// </summary>
        /// <param name="c">The c.</param>
        /// <param name="formatOptions">The format options.</param>
        /// <returns>System.Int32.</returns>
        internal int DisposeVector(char c, FontShapingOptions formatOptions)
        {
            // The char widens to its UTF-16 code unit, so only BMP code points reach TestTextFile
            // through this overload; for example, 'A' is looked up as 65.
            return this.TestTextFile(c, formatOptions);
        }
        #endregion // End of int GetGlyphIndex(char c, OtfFormatOptions formatOptions)

        #region int GetGlyphIndex(int c, OtfFormatOptions formatOptions)
        /// <summary>
        /// Gets the glyph index of a character code.
        /// </summary>
        /// <param name="c">The c.</param>
        /// <param name="formatOptions">The format options.</param>
        /// <returns>System.Int32.</returns>
        internal int TestTextFile(int c, FontShapingOptions formatOptions)
        {
            // -1 means no glyph was found. It stays -1 when no cmap table is loaded or when no
            // subtable maps the code.
            int glyphIndex = -1;
            if (CmapTable == null) return glyphIndex; // 沒有 CMAP 表格

            // Subtables are tried in a fixed order, with (platform, encoding) = (3,1), the Windows
            // Unicode BMP subtable, first. Each later lookup runs only while glyphIndex is still
            // -1, so the first subtable that maps c decides the result.
            OtfEncodingRecordTable v = this.CmapTable.IncreaseVector(3, 1);
            if (v != null)
            {
                if (v.EncodingMap.ContainsKey(c))
                {
                    glyphIndex = v.EncodingMap[c];
                }
                else if (c < 256)
                {
                    // A code below 256 that the Unicode subtable lacks is converted by
                    // CodePageEncoding.Shared.GetUnicode, and only the first char returned is
                    // looked up instead.
                    char[] mapped = CodePageEncoding.Shared.GetUnicode(c);
                    if (v.EncodingMap.ContainsKey(mapped[0]))
                    {
                        glyphIndex = v.EncodingMap[mapped[0]];
                    }
                }
            }

            if (glyphIndex == -1)
            {
                // (3,0) is the Windows symbol subtable; the Flags property uses the presence of
                // this same subtable to report the font as symbolic.
                OtfEncodingRecordTable v1 = this.CmapTable.IncreaseVector(3, 0);
                if (v1 != null)
                {
                    if (v1.EncodingMap.ContainsKey(c))
                    {
                        glyphIndex = v1.EncodingMap[c];
                    }
                }
            }

            if (glyphIndex == -1)
            {
                // (1,0) is the Macintosh Roman subtable.
                OtfEncodingRecordTable v2 = this.CmapTable.IncreaseVector(1, 0);
                if (v2 != null)
                {
                    if (v2.EncodingMap.ContainsKey(c))
                    {
                        glyphIndex = v2.EncodingMap[c];
                    }
                }
            }

            if (glyphIndex == -1)
            {
                // (0,3) is the Unicode-platform BMP subtable.
                OtfEncodingRecordTable v3 = this.CmapTable.IncreaseVector(0, 3);
                if (v3 != null)
                {
                    if (v3.EncodingMap.ContainsKey(c))
                    {
                        glyphIndex = v3.EncodingMap[c];
                    }
                }
            }

            if (glyphIndex == -1)
            {
                // (3,10) is the Windows full-repertoire Unicode subtable, which can hold codes
                // above 0xFFFF; those can only arrive through int callers such as
                // DisposeReference.
                OtfEncodingRecordTable v4 = this.CmapTable.IncreaseVector(3, 10);
                if (v4 != null)
                {
                    if (v4.EncodingMap.ContainsKey(c))
                    {
                        glyphIndex = v4.EncodingMap[c];
                    }
                }
            }

            if (glyphIndex == -1)
            {
                // As a last resort, FreePage receives the same five (platform, encoding) pairs
                // flattened into one array, two ushorts per pair, and whatever subtable it returns
                // is searched.
                OtfEncodingRecordTable v4 = this.CmapTable.FreePage(new ushort[] { 3, 1, 3, 0, 1, 0, 0, 3, 3, 10 });
                if (v4 != null)
                {
                    if (v4.EncodingMap.ContainsKey(c))
                    {
                        glyphIndex = v4.EncodingMap[c];
                    }
                }
            }

            // Substitution runs only for a found glyph, so -1 is never passed on. The option flags
            // are checked in this order and only the first true one applies; with both
            // ChangeMemory and CleanProject set, only EnableBuilder runs. GlyphSubstitution must
            // be non-null whenever any of these flags is set.
            if (glyphIndex != -1)
            {
                if (formatOptions.ResolveContext)
                {
                    glyphIndex = GlyphSubstitution.CloneDialog(glyphIndex);
                }
                else if (formatOptions.ChangeMemory)
                {
                    glyphIndex = GlyphSubstitution.EnableBuilder(glyphIndex);
                }
                else if (formatOptions.UnregisterDisk)
                {
                    glyphIndex = GlyphSubstitution.SearchNetwork(glyphIndex);
                }
                else if (formatOptions.CleanProject)
                {
                    glyphIndex = GlyphSubstitution.DisposeXmlFile(glyphIndex);
                }
                else if (formatOptions.FindTreeNode)
                {
                    glyphIndex = GlyphSubstitution.ToggleActivator(glyphIndex);
                }
                else if (formatOptions.IncreaseDirectory)
                {
                    glyphIndex = GlyphSubstitution.DisableEmulator(glyphIndex);
                }
            }

            return glyphIndex;
        }
        #endregion // End of int GetGlyphIndex(int c, OtfFormatOptions formatOptions)

        #region int[] GetGlyphIndex(int[] arrReferences, OtfFormatOptions formatOptions)
        /// <summary>
        /// Gets the glyph indices of character codes.
        /// </summary>
        /// <param name="arrReferences">The arr references.</param>
        /// <param name="formatOptions">The format options.</param>
        /// <returns>System.Int32[].</returns>
        internal int[] DisposeReference(int[] arrReferences, FontShapingOptions formatOptions)
        {
            // Each code is mapped on its own through TestTextFile, so unmapped codes stay -1 and
            // single-glyph substitutions are already applied before the sequence passes below.
            int[] arrIndex = new int[arrReferences.Length];
            for (int i = 0; i < arrReferences.Length; i++)
            {
                arrIndex[i] = this.TestTextFile(arrReferences[i], formatOptions);
            }

            if (formatOptions.InsertQueue)
            {
                // The sequence pass works on ushort glyph ids, and this cast turns a -1 entry into
                // 65535.
                ushort[] glyphs = new ushort[arrIndex.Length];
                for (int i = 0; i < arrIndex.Length; i++)
                {
                    glyphs[i] = (ushort)arrIndex[i];
                }
                glyphs = GlyphSubstitution.DeleteOutline(glyphs);
                // arrIndex is rebuilt from the returned array when the lengths differ, and the
                // SaveEditor pass below then starts from the rebuilt array.
                if (glyphs.Length != arrIndex.Length)
                {
                    arrIndex = new int[glyphs.Length];
                    for (int i = 0; i < arrIndex.Length; i++)
                    {
                        // Casting through char keeps each value in 0–65535, so an index read back
                        // here is never negative.
                        arrIndex[i] = (char)glyphs[i];
                    }
                }
            }

            if (formatOptions.SaveEditor)
            {
                // This second sequence pass runs after the InsertQueue pass when both flags are
                // set, and it uses the same ushort conversion.
                ushort[] substituted = new ushort[arrIndex.Length];
                for (int i = 0; i < arrIndex.Length; i++)
                {
                    substituted[i] = (ushort)arrIndex[i];
                }
                substituted = GlyphSubstitution.PrintConnection(substituted);
                if (substituted.Length != arrIndex.Length)
                {
                    arrIndex = new int[substituted.Length];
                    for (int i = 0; i < arrIndex.Length; i++)
                    {
                        arrIndex[i] = (char)substituted[i];
                    }
                }
            }

            return arrIndex;
        }
        #endregion // End of int[] GetGlyphIndex(int[] arrReferences, OtfFormatOptions formatOptions)


        #region void AddToSubset(int[] uniGlyphIndices)
        /// <summary>
        /// Adds glyphs to the subset.
        /// </summary>
        /// <param name="uniGlyphIndices">The uni glyph indices.</param>
        internal void BuildWindow(int[] uniGlyphIndices)
        {
            // Each listed glyph is recorded with '*' as its character, overwriting any character
            // stored by an earlier call; a duplicate in the array just sets the same entry again.
            // In the ToUnicode CMap built by RemoveMenu these glyphs map to U+002A.
            for (int i = 0; i < uniGlyphIndices.Length; i++)
            {
                fGlyphUnicodeMap[uniGlyphIndices[i]] = '*';
            }
        }
        #endregion // End of void AddToSubset(int[] uniGlyphIndices)

        #region void AddToSubset(string uniStr, OtfFormatOptions formatOptions)
        /// <summary>
        /// Adds the glyphs of a string to the subset.
        /// </summary>
        /// <param name="uniStr">The uni string.</param>
        /// <param name="formatOptions">The format options.</param>
        internal void BuildWindow(string uniStr, FontShapingOptions formatOptions)
        {
            // A one-element buffer reused for every character. The code-page call below may
            // replace it with a new array, and later iterations then write into that array's first
            // slot.
            char[] chars = new char[1];
            for (int i = 0; i < uniStr.Length; i++)
            {
                var n = this.DisposeVector(uniStr[i], formatOptions);
                // Only characters that resolve to a glyph are recorded. The index n already
                // includes any GSUB substitution chosen by formatOptions, so the map keys are the
                // substituted glyph ids.
                if (n >= 0)
                {
                    chars[0] = uniStr[i];
                    // Characters 128–159 are converted through the code page before being stored,
                    // so the ToUnicode entry carries the converted character rather than the raw
                    // code.
                    if (chars[0] >= 128 && chars[0] < 160)
                    {
                        chars = CodePageEncoding.Shared.GetUnicode(chars[0]);
                    }
                    // A later character that maps to the same glyph overwrites the earlier one, so
                    // each glyph keeps the last character seen.
                    fGlyphUnicodeMap[n] = chars[0];
                }
            }
        }
        #endregion // End of void AddToSubset(string uniStr, OtfFormatOptions formatOptions)


        #region PdfStream MapDirect(PdfStream abc)
        /// <summary>
        /// Writes the font data.
        /// </summary>
        /// <param name="abc">The target stream.</param>
        /// <returns>PDFBlockStream.</returns>
        internal PDFBlockStream CloseComponent(PDFBlockStream abc)
        {
            // The writer is built from this font and fGlyphUnicodeMap, so BuildWindow calls must
            // happen before this point for the writer to see their glyphs.
            CommandContext writer = new CommandContext(this, fGlyphUnicodeMap);

            // The flag goes into the writer before its DeployAction runs and is read back
            // afterwards, so the writer can change it for the next call.
            writer.FindTreeNode = this.fWriterFlag;

            // The stream produced by writer.DeployAction is what this method returns.
            // IncreaseDirectory is checked only after that call and, when non-null, is written
            // into the caller's stream abc.
            PDFBlockStream stmToUnicode = writer.DeployAction();
            if (writer.IncreaseDirectory != null)
            {
                writer.IncreaseDirectory.WriteTo(abc);
            }
            this.fWriterFlag = writer.FindTreeNode;
            return stmToUnicode;
        }
        #endregion // End of PdfStream MapDirect(PdfStream abc)


        #region PDFPath WriteOut(int index)
        /// <summary>
        /// Gets the outline of a glyph.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>PDFPath.</returns>
        internal PDFPath DeployAction(int index)
        {
            // The path stays null when the glyf or loca table is absent, when the index is out of
            // range, when the glyph has no outline data, or when parsing throws before the path is
            // created.
            PDFPath path = null;

            OtfGlyfTable glyfTable = this.GetFontTable(OtfTableTag.Glyf) as OtfGlyfTable;
            OtfLocaTable locaTable = this.GetFontTable(OtfTableTag.Loca) as OtfLocaTable;
            if (locaTable != null && glyfTable != null)
            {
                uint[] offsets = locaTable.Offsets;
                try
                {
                    // Glyph i spans offsets[i] to offsets[i+1], so the last usable index is
                    // offsets.Length - 2.
                    if (index >= 0 && offsets != null && index < offsets.Length - 1)
                    {
                        uint offset = offsets[index];
                        // A glyph body must be longer than 10 bytes, the size of its header: the
                        // contour count plus four bounding-box shorts. A glyph whose two offsets
                        // are equal has 0 bytes, so it yields a null path.
                        if (offsets[index + 1] - offset > 10u)
                        {
                            path = new PDFPath();
                            // The whole glyf table is wrapped in one stream, and PlotSimpleGlyph
                            // and PlotCompositeGlyph both seek within this same stream.
                            Stream asmStream = new MemoryStream(glyfTable.TableData);
                            asmStream.Seek(offsets[index], SeekOrigin.Begin);

                            // The contour count is read here only to choose the branch. For a
                            // simple glyph, PlotSimpleGlyph seeks back to the glyph start and
                            // reads it again. For a composite glyph, the stream is left just past
                            // this field, which is where PlotCompositeGlyph expects the bounding
                            // box.
                            short numberOfContours = PDFNumberReader.ReadShort(asmStream, this.fReadBuffer);

                            if (numberOfContours > 0)
                            {
                                // simple glyph
                                this.PlotSimpleGlyph(asmStream, offsets, index, path, null);
                            }
                            else
                            {
                                // compound glyph. numberOfContours < 0
                                this.PlotCompositeGlyph(asmStream, offsets, path);
                            }
                        }
                    }
                }
                catch
                {
                }
            }

            // If an exception occurs after the path is created, the partly built path is returned
            // rather than null.
            return path;
        }
        /// <summary>
        /// Plots the contours of a simple glyph.
        /// </summary>
        /// <param name="asmStream">The asm stream.</param>
        /// <param name="offsets">The offsets.</param>
        /// <param name="index">The index.</param>
        /// <param name="gPath">The g path.</param>
        /// <param name="matrix">The matrix.</param>
        private void PlotSimpleGlyph(Stream asmStream, uint[] offsets, int index, PDFPath gPath, PDFMatrix matrix)
        {
            // Composite components pass glyph ids that have not been checked, so the index is
            // bounds-checked here before seeking.
            if (index < 0 || index >= offsets.Length)
            {
                return;
            }

            long pos = asmStream.Seek(offsets[index], SeekOrigin.Begin);

            short numberOfContours = PDFNumberReader.ReadShort(asmStream, this.fReadBuffer);
            // A non-positive count marks a composite glyph, so a composite used as a component
            // draws nothing. Counts above 128 are rejected too, which also bounds the contourEnds
            // allocation.
            if (numberOfContours <= 0 || numberOfContours > 128)
            {
                return;
            }

            short xMin = PDFNumberReader.ReadShort(asmStream, this.fReadBuffer);
            short yMin = PDFNumberReader.ReadShort(asmStream, this.fReadBuffer);
            short xMax = PDFNumberReader.ReadShort(asmStream, this.fReadBuffer);
            short yMax = PDFNumberReader.ReadShort(asmStream, this.fReadBuffer);

            PDFPoint[] points = new PDFPoint[4]
                {
                    new PDFPoint(),
                    new PDFPoint(),
                    new PDFPoint(),
                    new PDFPoint()
                };

            int m = 0;

            // Each entry is the last point index of one contour, and the entries come in
            // increasing order.
            ushort[] contourEnds = new ushort[numberOfContours];
            for (m = 0; m < numberOfContours; m++)
            {	// endPtsOfContours
                contourEnds[m] = PDFNumberReader.ReadUShort(asmStream, this.fReadBuffer);
            }

            int instLength = PDFNumberReader.ReadUShort(asmStream, this.fReadBuffer);
            // The hinting instructions are skipped by seeking past their length; they are not
            // interpreted.
            asmStream.Seek(instLength, SeekOrigin.Current);

            // The last contour end gives the point count. For example, ends {3, 9} mean points 0–3
            // and 4–9, which is 10 points in all.
            int pointCount = contourEnds[contourEnds.Length - 1] + 1;
            // Four slots beyond the glyph's own points receive the extra points appended below,
            // and they are rescaled along with the rest.
            PDFPoint[] allPoints = new PDFPoint[pointCount + 4];
            byte[] allFlags = new byte[pointCount + 4];


            m = 0;
            for (m = 0; m < pointCount; m++)
            {
                byte a = (byte)PDFNumberReader.ReadByte(asmStream);

                allFlags[m] = a;
                allPoints[m] = new PDFPoint();

                // Flag bit 0x08 means the next byte is a repeat count, and the same flag is copied
                // to that many following points. For example, flag 0x09 followed by count 3 gives
                // four points with flag 0x09. Repeats that would run past pointCount are dropped,
                // and the outer m++ then moves past the last repeated point.
                if ((allFlags[m] & 0x08) == 0x08)
                {
                    // repeat
                    for (byte repeat = (byte)PDFNumberReader.ReadByte(asmStream); repeat > 0; repeat--)
                    {
                        m++;
                        if (m < pointCount)
                        {
                            allFlags[m] = a;
                            allPoints[m] = new PDFPoint();
                        }
                    }
                }
            }

            //X coordinates
            m = 0;
            int offset = 0;
            int sum = 0;
            for (m = 0; m < pointCount; m++)
            {
                offset = 0;
                // Bit 0x02 marks a one-byte unsigned delta whose sign comes from bit 0x10 (set
                // means positive). With 0x02 clear, a set 0x10 means x is unchanged (delta 0), and
                // a clear 0x10 means a signed 16-bit delta follows. For example, deltas +100, -30
                // and an unchanged point give x = 100, 70, 70.
                if ((allFlags[m] & 0x02) != 0)
                {
                    offset = PDFNumberReader.ReadByte(asmStream);
                    if ((allFlags[m] & 0x10) == 0)
                    {
                        offset = -offset;
                    }
                }
                else if ((allFlags[m] & 0x10) == 0)
                {
                    offset = PDFNumberReader.ReadShort(asmStream, this.fReadBuffer);
                }

                // Coordinates are stored as deltas from the previous point, so the running sum
                // gives absolute positions.
                sum = (sum + offset);
                allPoints[m].X = sum;
                // Bits 0x02 and 0x10 are cleared so that PointTypeMask (0x03) later sees only bit
                // 0. Every point read from the glyph data therefore has type 0 (off-curve) or 1
                // (on-curve).
                allFlags[m] = (byte)(allFlags[m] & ~0x12);
            }

            //Y coordinates
            offset = 0;
            sum = 0;
            m = 0;
            for (m = 0; m < pointCount; m++)
            {
                offset = 0;
                // Y uses the same scheme, with bit 0x04 for a one-byte delta and bit 0x20 for its
                // sign or for an unchanged value.
                if ((allFlags[m] & 0x04) != 0)
                {
                    offset = PDFNumberReader.ReadByte(asmStream);
                    if ((allFlags[m] & 0x20) == 0)
                    {
                        offset = -offset;
                    }
                }
                else if ((allFlags[m] & 0x20) == 0)
                {
                    offset = PDFNumberReader.ReadShort(asmStream, this.fReadBuffer);
                }

                sum = (sum + offset);
                allPoints[m].Y = sum;
                allFlags[m] = (byte)(allFlags[m] & ~0x12);
            }


            // The four entries of points are appended after the glyph's own points. MakeContours
            // reads only indices up to the last contour end, so these entries are scaled and
            // transformed but never drawn.
            Array.Copy(points, 0, allPoints, pointCount, 4);
            pointCount += 4;

            // When the first appended point has a non-zero x, every point, including the glyph's
            // own, is shifted left by that amount.
            if (points[0].X != 0.0)
            {
                double v = points[0].X;
                m = 0;
                for (m = 0; m < pointCount; m++)
                {
                    allPoints[m].X = (allPoints[m].X) - v;
                }
            }

            if (matrix != null)
            {
                // Composite components pass their component matrix here, and it is applied to the
                // raw font-unit coordinates before MakeContours rescales them. A simple glyph
                // passes null and is left untransformed.
                matrix.TransformPoints(allPoints);
            }

            try
            {
                // An exception while building the contours skips the AddPath call, so this glyph
                // or component adds nothing to gPath.
                PDFPath ngPath = this.MakeContours(contourEnds, allPoints, allFlags);
                gPath.AddPath(ngPath);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Plots the components of a composite glyph.
        /// </summary>
        /// <param name="asmStream">The asm stream.</param>
        /// <param name="offsets">The offsets.</param>
        /// <param name="gPath">The g path.</param>
        private void PlotCompositeGlyph(Stream asmStream, uint[] offsets, PDFPath gPath)
        {
            OtfCompositeGlyph cg = null;
            ushort flags = 0;
            List<OtfCompositeGlyph> pieces = new List<OtfCompositeGlyph>();
            // The stream must be positioned just after numberOfContours, as DeployAction leaves
            // it; the four bounding-box shorts are read to reach the first component record.
            short xMin = PDFNumberReader.ReadShort(asmStream, this.fReadBuffer);
            short yMin = PDFNumberReader.ReadShort(asmStream, this.fReadBuffer);
            short xMax = PDFNumberReader.ReadShort(asmStream, this.fReadBuffer);
            short yMax = PDFNumberReader.ReadShort(asmStream, this.fReadBuffer);

            // All component records are read before any is plotted. PlotSimpleGlyph seeks this
            // same stream to each component's glyph, which would lose the position in the record
            // list.
            do
            {
                cg = new OtfCompositeGlyph();
                pieces.Add(cg);

                flags = PDFNumberReader.ReadUShort(asmStream, this.fReadBuffer);
                cg.Flags = flags;
                cg.GlyphIndex = PDFNumberReader.ReadUShort(asmStream, this.fReadBuffer);

                cg.XScale = 1.0;
                cg.YScale = 1.0;

                // ArgsAreWords selects two signed 16-bit arguments; otherwise two signed bytes
                // follow, so a byte 0xF6 reads as -10.
                if ((flags & ArgsAreWords) == ArgsAreWords)
                {
                    cg.Argument1 = PDFNumberReader.ReadShort(asmStream, this.fReadBuffer);
                    cg.Argument2 = PDFNumberReader.ReadShort(asmStream, this.fReadBuffer);
                }
                else
                {
                    cg.Argument1 = (sbyte)PDFNumberReader.ReadByte(asmStream);
                    cg.Argument2 = (sbyte)PDFNumberReader.ReadByte(asmStream);
                }

                // Scale values are F2Dot14 fixed point, so 0x4000 reads as 1.0 and 0x2000 as 0.5.
                // The three scale forms are checked in this order, and only the first matching one
                // is read from the record.
                if ((flags & WeHaveAScale) == WeHaveAScale)
                {
                    cg.XScale = PDFNumberReader.ReadF2Dot14(asmStream, this.fReadBuffer);
                    cg.YScale = cg.XScale;
                }
                else if ((flags & WeHaveAnXAndYScale) == WeHaveAnXAndYScale)
                {
                    cg.XScale = PDFNumberReader.ReadF2Dot14(asmStream, this.fReadBuffer);
                    cg.YScale = PDFNumberReader.ReadF2Dot14(asmStream, this.fReadBuffer);
                }
                else if ((flags & WeHaveATwoByTwo) == WeHaveATwoByTwo || flags == 0x110F)
                {
                    cg.XScale = PDFNumberReader.ReadF2Dot14(asmStream, this.fReadBuffer);
                    cg.Scale01 = PDFNumberReader.ReadF2Dot14(asmStream, this.fReadBuffer);
                    cg.Scale10 = PDFNumberReader.ReadF2Dot14(asmStream, this.fReadBuffer);
                    cg.YScale = PDFNumberReader.ReadF2Dot14(asmStream, this.fReadBuffer);
                }
            } while ((flags & MoreComponents) != 0);

            // A–F are the six PDFMatrix coefficients and start as the identity matrix: A and D
            // scale, B and C skew, E and F translate.
            double A = 1.0;
            double B = 0.0;
            double C = 0.0;
            double D = 1.0;
            double E = 0.0;
            double F = 0.0;

            for (int i = 0; i < pieces.Count; i++)
            {
                cg = pieces[i];

                // With ArgsAreXyValues the two arguments are an x/y offset in font units; for
                // example, arguments (50, -20) move the component 50 units right and 20 units
                // down.
                if ((cg.Flags & ArgsAreXyValues) == ArgsAreXyValues)
                {
                    E = cg.Argument1;  // translateX
                    F = cg.Argument2;  // translateY
                }

                if ((cg.Flags & WeHaveAScale) == WeHaveAScale ||
                    (cg.Flags & WeHaveAnXAndYScale) == WeHaveAnXAndYScale)
                {
                    A = cg.XScale;
                    D = cg.YScale;
                }

                if ((cg.Flags & WeHaveATwoByTwo) == WeHaveATwoByTwo || cg.Flags == 0x110F)
                {
                    E = cg.Argument1;
                    F = cg.Argument2;
                    A = cg.XScale;
                    B = cg.Scale01;
                    C = cg.Scale10;
                    D = cg.YScale;
                }

                // Each component's glyph is plotted as a simple glyph into the shared path, using
                // this matrix.
                PDFMatrix m = new PDFMatrix(A, B, C, D, E, F); //a, b, c, d, e, f

                this.PlotSimpleGlyph(asmStream, offsets, cg.GlyphIndex, gPath, m);
            }
        }
        /// <summary>
        /// Makes the contours.
        /// </summary>
        /// <param name="contourEnds">The contour ends.</param>
        /// <param name="allPoints">The points.</param>
        /// <param name="allFlags">The point flags.</param>
        private PDFPath MakeContours(ushort[] contourEnds, PDFPoint[] allPoints, byte[] allFlags)
        {
            PDFPath newPath = new PDFPath();
            int ptIndex = 0;
            // Builds one subpath per contour. Points are first rescaled from head.UnitsPerEm to
            // 2048 units, so the 1000/2048 factor below maps them into glyph space.
            double em = this.HeadTable != null && this.HeadTable.UnitsPerEm != 0 ? this.HeadTable.UnitsPerEm : 2048d;
            // All points, including the four extra slots, are rescaled in place, so the caller's
            // array is modified. For example, with UnitsPerEm 1000, x = 500 becomes 1024 here and
            // 500 again at output.
            for (int p = 0; p < allPoints.Length; p++)
            {
                allPoints[p].X = allPoints[p].X * 2048d / em;
                allPoints[p].Y = allPoints[p].Y * 2048d / em;
            }
            // Each contour becomes one subpath. ptIndex starts each pass at the contour's first
            // point and is reset from contourEnds at the end of the pass.
            for (int i = 0; i < contourEnds.Length; i++)
            {
                bool blnCloseCurve = true;
                int termPointIndex = contourEnds[i];

                double baseX = allPoints[ptIndex].X; //ptFirst.X, ptFirst.Y
                double baseY = allPoints[ptIndex].Y;
                double termX = allPoints[termPointIndex].X;
                double termY = allPoints[termPointIndex].Y;
                double ctrlX = baseX;
                double ctrlY = baseY;

                // A contour that starts with a type-2 point makes the whole result null. Points
                // read from glyf data never have this type, because of the flag masking in
                // PlotSimpleGlyph.
                byte pointType = (byte)(allFlags[ptIndex] & PointTypeMask);
                if (pointType == BezierPoint)
                {
                    return null;
                }

                // A subpath cannot start at an off-curve point. If the last point is on-curve, it
                // becomes the start and is dropped from the end of the walk. Otherwise the
                // midpoint of the first and last points is used; for example, first (0,0) and last
                // (100,40) start at (50,20).
                if (pointType == OffCurvePoint)
                {
                    if ((allFlags[termPointIndex] & PointTypeMask) == OnCurvePoint)
                    {
                        baseX = termX;
                        baseY = termY;
                        termPointIndex--;
                    }
                    else
                    {
                        baseX = (baseX + termX) / 2;
                        baseY = (baseY + termY) / 2;
                        termX = baseX;
                        termY = baseY;
                    }
                    // Stepping back one lets the loop's first ptIndex++ land on the contour's
                    // first point, so an off-curve start is still processed as a control point.
                    ptIndex--;
                }

                // Points were rescaled to 2048 units per em above, so 1000/2048 maps one em to
                // 1000 units; e.g. a point at x=1024 maps to 500.
                newPath.StartSubpath(baseX * 1000d / 2048d, baseY * 1000d / 2048d);

                // Walks the remaining points: an on-curve point becomes a straight line, and a run
                // of off-curve points becomes curves passed to FindTreeNode.
                while (ptIndex < termPointIndex)
                {
                    ptIndex++;
                    pointType = (byte)(allFlags[ptIndex] & PointTypeMask);
                    if (pointType == OnCurvePoint)
                    {
                        newPath.AddLineTo(allPoints[ptIndex].X * 1000d / 2048d,
                            allPoints[ptIndex].Y * 1000d / 2048d);
                    }
                    else
                    {
                        if (pointType == OffCurvePoint)
                        {
                            bool bCloseBezier = false;

                            // A run of off-curve points begins here, with this point as the
                            // current control point.
                            ctrlX = allPoints[ptIndex].X;
                            ctrlY = allPoints[ptIndex].Y;

                            while (ptIndex < termPointIndex)
                            {
                                ptIndex++;
                                pointType = (byte)(allFlags[ptIndex] & PointTypeMask);
                                double nextX = allPoints[ptIndex].X;
                                double nextY = allPoints[ptIndex].Y;

                                // An on-curve point ends the run; FindTreeNode receives the
                                // control point and this point as the end.
                                if (pointType == OnCurvePoint)
                                {
                                    newPath.FindTreeNode(ctrlX * 1000d / 2048d, ctrlY * 1000d / 2048d,
                                        nextX * 1000d / 2048d, nextY * 1000d / 2048d);

                                    bCloseBezier = true;
                                    break;
                                }

                                // Any point type other than on-curve or off-curve inside a run
                                // makes the whole result null.
                                if (pointType != OffCurvePoint)
                                {
                                    return null;
                                }

                                // implied on-curve point between two off-curve points
                                double midX = (ctrlX + nextX) / 2;
                                double midY = (ctrlY + nextY) / 2;

                                newPath.FindTreeNode(ctrlX * 1000d / 2048d, ctrlY * 1000d / 2048d,
                                    midX * 1000d / 2048d, midY * 1000d / 2048d);
                                // The newer off-curve point becomes the next control point. A run
                                // of n off-curve points followed by an on-curve point therefore
                                // produces n-1 midpoint segments plus one final segment.
                                ctrlX = nextX;
                                ctrlY = nextY;
                            }

                            // A run that reached an on-curve point carries on the walk with the
                            // next point.
                            if (bCloseBezier)
                            {
                                continue;
                            }

                            // A run that reaches the contour end without an on-curve point curves
                            // back to the start point. That already closes the contour, so the
                            // closing line below is suppressed.
                            newPath.FindTreeNode(ctrlX * 1000d / 2048d, ctrlY * 1000d / 2048d,
                                baseX * 1000d / 2048d, baseY * 1000d / 2048d);

                            blnCloseCurve = false;
                            break;
                        }

                        //current point is a bezier point
                        if ((ptIndex + 1 > termPointIndex) || ((allFlags[ptIndex + 1] & PointTypeMask) != BezierPoint))
                        {
                            // Type-2 points must come in pairs, so a lone one, or one at the
                            // contour end, makes the whole result null.
                            return null;
                        }

                        // The two type-2 points become the cubic's control points. The point after
                        // them is its end, or the start point when the pair ends the contour.
                        ptIndex += 2;

                        double prePointX = allPoints[ptIndex - 2].X;
                        double prePointY = allPoints[ptIndex - 2].Y;
                        double curPointX = allPoints[ptIndex - 1].X;
                        double curPointY = allPoints[ptIndex - 1].Y;
                        if (ptIndex <= termPointIndex)
                        {
                            double nextPointX = allPoints[ptIndex].X;
                            double nextPointY = allPoints[ptIndex].Y;

                            newPath.AddBezierTo(prePointX * 1000d / 2048d, prePointY * 1000d / 2048d,
                                curPointX * 1000d / 2048d, curPointY * 1000d / 2048d, nextPointX * 1000d / 2048d, nextPointY * 1000d / 2048d);
                        }
                        else
                        {
                            newPath.AddBezierTo(prePointX * 1000d / 2048d, prePointY * 1000d / 2048d,
                                curPointX * 1000d / 2048d, curPointY * 1000d / 2048d, baseX * 1000d / 2048d, baseY * 1000d / 2048d);
                            blnCloseCurve = false;
                            /* A close bezier */
                            break;
                        }
                    }

                }

                // A contour that did not close with a curve gets a straight line back to its
                // start.
                if (blnCloseCurve)
                {
                    newPath.AddLineTo(baseX * 1000d / 2048d, baseY * 1000d / 2048d);
                }

                // The next contour starts right after this contour's last point, whatever
                // adjustments were made to ptIndex and termPointIndex above.
                ptIndex = contourEnds[i] + 1;
            }

            // CloseSubpath is called once, after the last contour, rather than once per contour.
            newPath.CloseSubpath();
            return newPath;
        }
        #endregion

        #region PdfStream CreateToUnicodeStream()
        /// <summary>
        /// Creates the ToUnicode stream.
        /// </summary>
        /// <returns>PDFCosStream.</returns>
        internal PDFCosStream RemoveMenu()
        {
            // A 1024-byte scratch buffer reused for every encoded piece. Each piece is far
            // shorter; a bfchar line such as "<0000> <0000>\n" is 14 bytes.
            byte[] buf = new byte[1024];
            PDFBlockStream cmap = new PDFBlockStream();
            // The header sets the UCS ordering with supplement 0 and CMapType 2, the type used for
            // ToUnicode maps.
            string writeContent = "/CIDInit /ProcSet findresource begin\n12 dict begin\nbegincmap\n/CIDSystemInfo << /Registry (Adobe)/Ordering (UCS)/Supplement 0>> def\n/CMapName /Adobe-Identity-UCS def\n/CMapType 2 def\n";
            int iLen = CodePageEncoding.Shared.Encode(writeContent, buf);
            cmap.Write(buf, 0, iLen);

            // A single two-byte code space from 0000 to FFFF fits glyph indices used as two-byte
            // codes under Identity-H in the Type0 dictionary.
            writeContent = "1 begincodespacerange\n<0000><FFFF>\nendcodespacerange\n";
            iLen = CodePageEncoding.Shared.Encode(writeContent, buf);
            cmap.Write(buf, 0, iLen);


            // The count is at least 1 as long as the seeded glyph 0 entry remains in the map.
            int count = fGlyphUnicodeMap.Count;
            if (count > 0)
            {
                // A bfchar block may hold at most 100 entries, so the entries are split across
                // blocks; for example, 250 entries give blocks of 100, 100 and 50.
                int chrLen = Math.Min(count, 100);
                //Write by BFChar command
                int curBFLen = chrLen;

                writeContent = chrLen + " beginbfchar\n";

                iLen = CodePageEncoding.Shared.Encode(writeContent, buf);
                cmap.Write(buf, 0, iLen);

                foreach (KeyValuePair<int, char> kvp in fGlyphUnicodeMap)
                {
                    // Glyph index and character are written as four-digit uppercase hex, so glyph
                    // 36 for 'A' gives <0024> <0041> and the seeded glyph 0 entry gives <0000>
                    // <0000>.
                    writeContent = string.Format("<{0:X04}> <{1:X04}>\n", kvp.Key, (int)kvp.Value);
                    iLen = CodePageEncoding.Shared.Encode(writeContent, buf);

                    cmap.Write(buf, 0, iLen);

                    //Write 100 lines at most.
                    if (--curBFLen == 0)
                    {
                        // When a block fills, it is closed, and a new block header is written only
                        // if entries remain, so no empty block is ever emitted. For example, after
                        // the 100th of 250 entries, count drops to 150 and a 100-entry block
                        // opens.
                        iLen = CodePageEncoding.Shared.Encode("endbfchar\n", buf);
                        cmap.Write(buf, 0, iLen);

                        count = count - chrLen;
                        if (count > 0)
                        {
                            chrLen = Math.Min(count, 100);
                            curBFLen = chrLen;
                            writeContent = chrLen + " beginbfchar\n";
                            iLen = CodePageEncoding.Shared.Encode(writeContent, buf);
                            cmap.Write(buf, 0, iLen);
                        }

                    }
                }
            }

            writeContent = "endcmap\nCMapName currentdict /CMap defineresource pop\nend end\n";
            iLen = CodePageEncoding.Shared.Encode(writeContent, buf);
            cmap.Write(buf, 0, iLen);

            // The Filter entry names FlateDecode, and the stream content is what
            // Filter.ConnectQueue returns for the CMap bytes.
            PDFCosStream toUnicode = new PDFCosStream()
            {
                [PDFNames.Filter] = PDFNames.FlateDecode,
                InternalStream = Core.Filters.Filter.ConnectQueue(cmap),
            };

            return toUnicode;
        }
        #endregion // End of PdfStream CreateToUnicodeStream()

        #region PdfDictionary CreateFntDict(bool subset, bool disableShadowText)
        /// <summary>
        /// Creates the font dictionary.
        /// </summary>
        /// <param name="subset">if set to <c>true</c> [subset].</param>
        /// <param name="disableShadowText">if set to <c>true</c> a Type0 font is created.</param>
        /// <returns>PDFCosDictionaryContainer.</returns>
        internal PDFCosDictionaryContainer SortCommand(bool subset, bool disableShadowText)
        {
            // A fresh GUID is mixed with the tick count to seed Random, so two fonts created
            // within the same tick are unlikely to share a tag.
            Guid hid = Guid.NewGuid();
            byte[] hidBytes = hid.ToByteArray();
            int hidInt = 0;
            for (int i = 0; i < hidBytes.Length; i++)
            {
                // Byte i is weighted by 2^(15-i), from 32768 down to 1, so the sum is at most 255
                // × 65535 = 16,711,425.
                hidInt += hidBytes[i] * (1 << (15 - i));
            }
            // C# arithmetic is unchecked by default, so a large tick count plus hidInt wraps
            // around instead of throwing.
            Random r = new Random(Environment.TickCount + hidInt);
            // Next(0x1a) returns 0–25, and adding 0x41 turns that into 'A'–'Z'.
            int rand1 = r.Next(0x1a) + 0x41;
            int rand2 = r.Next(0x1a) + 0x41;
            int rand3 = r.Next(0x1a) + 0x41;
            int rand4 = r.Next(0x1a) + 0x41;
            int rand5 = r.Next(0x1a) + 0x41;
            int rand6 = r.Next(0x1a) + 0x41;

            // A subset font gets a six-letter tag followed by '+', for example /KQZBWE+. A
            // non-subset font gets only the slash. Either prefix is concatenated with the
            // name-table name in the dictionaries.
            string fontName = !subset ? @"/" :
                string.Format(CultureInfo.InvariantCulture, @"/{0}{1}{2}{3}{4}{5}+", (char)rand1, (char)rand2, (char)rand3, (char)rand4, (char)rand5, (char)rand6);

            string postName = "Unknown";
            OtfNameTable nameTable = this.GetFontTable(OtfTableTag.Name) as OtfNameTable;
            if (nameTable != null)
            {
                // The name comes from the name table's UncheckGroup; it stays "Unknown" when the
                // font has no name table.
                postName = nameTable.UncheckGroup;
            }
            // disableShadowText selects a Type0/CIDFontType2 dictionary. Otherwise a simple
            // TrueType dictionary is built, which needs AddConnection to have filled fWidths
            // first.
            PDFCosDictionaryContainer fontDict = disableShadowText ? this.CreateType0FontDictionary(fontName, postName) : this.CreateTrueTypeFontDictionary(fontName, postName);

            // The subset flag is recorded after the dictionary is built, and CleanProject reports
            // it from then on.
            this.fSubset = subset;
            fontDict[ProcessService.currentHandler] = new ResourceOptions(this);

            return fontDict;
        }
        #endregion // End of PdfDictionary CreateFntDict(bool subset, bool disableShadowText)

        #region void CalculateWidthsArray()
        /// <summary>
        /// Calculates the widths of the first 256 characters.
        /// </summary>
        internal void AddConnection()
        {
            // A new FontShapingOptions is used for these lookups, so the FormatOptions property is
            // not consulted here.
            FontShapingOptions formatOptions = new FontShapingOptions();
            this.fWidths = new double[256];

            // Each code 0–255 is looked up as a char. A code with no glyph takes the width of the
            // space glyph (0x20), or 0 if that has none too; for example, code 7 with no glyph and
            // a space width of 569 gets 569. Widths are stored exactly as SplitSymbol returns
            // them.
            for (int i = 0; i < 256; i++)
            {
                int index = this.DisposeVector((char)i, formatOptions);
                if (index != -1)
                {
                    this.fWidths[i] = this.SplitSymbol(index);
                }
                else
                {
                    index = this.DisposeVector((char)0x20, formatOptions);
                    this.fWidths[i] = index != -1 ? this.SplitSymbol(index) : 0;
                }
            }
        }
        #endregion // End of void CalculateWidthsArray()

        #region PdfDictionary CreateTrueTypeFontDictionary(string fontName, string postName)
        /// <summary>
        /// Creates a TrueType font dictionary.
        /// </summary>
        /// <param name="fontName">Name of the font.</param>
        /// <param name="postName">Name of the post.</param>
        /// <returns>PDFCosDictionaryContainer.</returns>
        private PDFCosDictionaryContainer CreateTrueTypeFontDictionary(string fontName, string postName)
        {
            // Os2Table and HeadTable are dereferenced without null checks, so both must be loaded
            // before this runs.
            PDFCosDictionaryContainer fntDescriptor = new PDFCosDictionaryContainer();
            fntDescriptor[PDFNames.Type] = PDFNames.FontDescriptor;
            fntDescriptor[PDFNames.FontName] = new PDFCosName(fontName + postName);
            // Metrics are scaled from font units to 1000 per em and truncated toward zero; for
            // example, with UnitsPerEm 2048 a value of 1456 gives 710 (from 710.94).
            fntDescriptor[PDFNames.CapHeight] = new PDFCosNumber((int)((double)(this.Os2Table.RebuildXmlFile * 1000) / this.HeadTable.UnitsPerEm));
            int ascent = (int)((double)(this.Os2Table.STypoAscender * 1000) / this.HeadTable.UnitsPerEm);
            // A zero typographic ascender falls back to the same OS/2 value used for CapHeight.
            if (ascent == 0)
            {
                ascent = (int)((double)(this.Os2Table.RebuildXmlFile * 1000) / this.HeadTable.UnitsPerEm);
            }
            fntDescriptor[PDFNames.Ascent] = new PDFCosNumber(ascent);
            fntDescriptor[PDFNames.Descent] = new PDFCosNumber((int)((double)(this.Os2Table.STypoDescender * 1000) / this.HeadTable.UnitsPerEm));
            fntDescriptor[PDFNames.Leading] = new PDFCosNumber((int)((double)(this.Os2Table.STypoLineGap * 1000) / this.HeadTable.UnitsPerEm));
            // StemV is not derived from the font; a fixed 80 is written.
            fntDescriptor[PDFNames.StemV] = new PDFCosNumber(80);
            if (this.PostTable != null)
            {
                // Without a post table the italic angle is written as 0.
                fntDescriptor[PDFNames.ItalicAngle] = new PDFCosNumber(this.PostTable.ResolveConnection);
            }
            else
            {
                fntDescriptor[PDFNames.ItalicAngle] = new PDFCosNumber(0);
            }

            // The bounding box comes from head, scaled to 1000 units but kept as doubles; for
            // example, xMin -1000 at 2048 per em gives -488.28125.
            double[] bbox = new double[] {this.HeadTable.XMin * 1000d / this.HeadTable.UnitsPerEm, 
								this.HeadTable.YMin * 1000d / this.HeadTable.UnitsPerEm,
								this.HeadTable.XMax * 1000d / this.HeadTable.UnitsPerEm,
								this.HeadTable.YMax * 1000d / this.HeadTable.UnitsPerEm};
            fntDescriptor[PDFNames.FontBBox] = new PDFCosArray(bbox);
            fntDescriptor[PDFNames.Flags] = new PDFCosNumber(this.Flags);
            fntDescriptor[ProcessService.currentHandler] = PDFCosNull.AttachPane;

            PDFCosDictionaryContainer fntDict = new PDFCosDictionaryContainer()
				   {
					   [PDFNames.Type] = PDFNames.Font,
					   [PDFNames.Subtype] = PDFNames.TrueType,
				   };

            fntDict[PDFNames.BaseFont] = new PDFCosName(fontName + postName);
            fntDict[PDFNames.Name] = new PDFCosName(fontName + postName);
			// WinAnsiEncoding with FirstChar 0 and LastChar 255 lines up with the 256 entries of
			// fWidths, one per single-byte code, so AddConnection must have run beforehand.
			fntDict[PDFNames.Encoding] = PDFNames.WinAnsiEncoding;
			fntDict[PDFNames.FirstChar] = new PDFCosNumber(0);
			fntDict[PDFNames.LastChar] = new PDFCosNumber(255);
            PDFCosArray widths = new PDFCosArray(this.fWidths);
			fntDict[PDFNames.Widths] = widths;
			fntDict[PDFNames.FontDescriptor] = fntDescriptor;

            return fntDict;
        }
        #endregion // End of PdfDictionary CreateTrueTypeFontDictionary(string fontName, string postName)
        #region PdfDictionary CreateType0FontDictionary(string fontName, string postName)
        /// <summary>
        /// Creates a Type0 font dictionary with a CIDFontType2 descendant font.
        /// </summary>
        /// <param name="fontName">Name of the font.</param>
        /// <param name="postName">Name of the post.</param>
        /// <returns>PDFCosDictionaryContainer.</returns>
        private PDFCosDictionaryContainer CreateType0FontDictionary(string fontName, string postName)
        {
            // 設定 PdfDictonary font descriptor
            PDFCosDictionaryContainer fntDescriptor = new PDFCosDictionaryContainer();
            // The descriptor is built the same way as in CreateTrueTypeFontDictionary, with the
            // same scaling, fallbacks and null-check requirements.
            fntDescriptor[PDFNames.Type] = PDFNames.FontDescriptor;
            fntDescriptor[PDFNames.FontName] = new PDFCosName(fontName + postName);
            fntDescriptor[PDFNames.CapHeight] = new PDFCosNumber((int)((double)(this.Os2Table.RebuildXmlFile * 1000) / this.HeadTable.UnitsPerEm));
            int ascent = (int)((double)(this.Os2Table.STypoAscender * 1000) / this.HeadTable.UnitsPerEm);
            if (ascent == 0)
            {
                ascent = (int)((double)(this.Os2Table.RebuildXmlFile * 1000) / this.HeadTable.UnitsPerEm);
            }
            fntDescriptor[PDFNames.Ascent] = new PDFCosNumber(ascent);
            fntDescriptor[PDFNames.Descent] = new PDFCosNumber((int)((double)(this.Os2Table.STypoDescender * 1000) / this.HeadTable.UnitsPerEm));
            fntDescriptor[PDFNames.Leading] = new PDFCosNumber((int)((double)(this.Os2Table.STypoLineGap * 1000) / this.HeadTable.UnitsPerEm));
            fntDescriptor[PDFNames.StemV] = new PDFCosNumber(80);
            if (this.PostTable != null)
            {
                fntDescriptor[PDFNames.ItalicAngle] = new PDFCosNumber(this.PostTable.ResolveConnection);
            }
            else
            {
                fntDescriptor[PDFNames.ItalicAngle] = new PDFCosNumber(0);
            }

            double[] bbox = new double[] {this.HeadTable.XMin * 1000d / this.HeadTable.UnitsPerEm, 
								this.HeadTable.YMin * 1000d / this.HeadTable.UnitsPerEm,
								this.HeadTable.XMax * 1000d / this.HeadTable.UnitsPerEm,
								this.HeadTable.YMax * 1000d / this.HeadTable.UnitsPerEm};
            fntDescriptor[PDFNames.FontBBox] = new PDFCosArray(bbox);
            fntDescriptor[PDFNames.Flags] = new PDFCosNumber(this.Flags);
            fntDescriptor[ProcessService.currentHandler] = PDFCosNull.AttachPane;

            PDFCosDictionary cidicDict = new PDFCosDictionary();
            // The CIDSystemInfo uses Identity ordering with supplement 0, which suits CIDs that
            // are plain glyph indices.
            cidicDict[PDFNames.Registry] = new PDFCosString("Adobe");
            cidicDict[PDFNames.Ordering] = new PDFCosString("Identity");
            cidicDict[PDFNames.Supplement] = new PDFCosNumber(0);

            // CIDToGIDMap Identity makes each CID equal a glyph index, and with the Identity-H
            // encoding below each two-byte code is itself that CID, which is why RemoveMenu keys
            // its entries by glyph index. The W array is empty, so no per-glyph widths are given.
            PDFCosDictionaryContainer cidfntDict = new PDFCosDictionaryContainer()
    			{
					[PDFNames.Type] = PDFNames.Font,
					[PDFNames.Subtype] = PDFNames.CIDFontType2,
                    [PDFNames.BaseFont] = new PDFCosName(fontName + postName),
                    [PDFNames.CIDToGIDMap] = PDFNames.Identity,
                    [PDFNames.CIDSystemInfo] = cidicDict,
					[PDFNames.FontDescriptor] = fntDescriptor,
                    [PDFNames.W] = new PDFCosArray(),
				};

            PDFCosDictionaryContainer fntDict = new PDFCosDictionaryContainer()
				   {
					   [PDFNames.Type] = PDFNames.Font,
					   [PDFNames.Subtype] = PDFNames.Type0,
					   [PDFNames.BaseFont] = new PDFCosName(fontName + postName),
					   [PDFNames.Encoding] = PDFNames.IdentityH,
				   };

            // DescendantFonts holds exactly one CID font, as a Type0 font requires.
            PDFCosArray descendantFonts = new PDFCosArray();
            descendantFonts.Add(cidfntDict);
            fntDict[PDFNames.DescendantFonts] = descendantFonts;

            return fntDict;
        }
        #endregion // End of PdfDictionary CreateType0FontDictionary(string fontName, string postName)

        #region int Flags
        /// <summary>
        /// Gets the font descriptor flags.
        /// </summary>
        /// <value>The flags.</value>
        internal int Flags
        {
            get
            {
                // The bits follow the PDF font descriptor flags: 0x01 FixedPitch, 0x04 Symbolic,
                // 0x20 Nonsymbolic, 0x40 Italic, 0x40000 ForceBold. For example, a proportional
                // non-symbolic italic font gives 0x20 | 0x40 = 0x60 (96).
                int n = 0;
                if (this.fPostTable != null)
                {
                    // A non-zero ReplacePciture value in the post table marks the font as
                    // fixed-pitch.
                    if (this.fPostTable.ReplacePciture != 0u)
                    {	// fixedPitch
                        n |= 0x01; // bit 1 FixedPitch
                    }
                }

                // Nonsymbolic / Symbolic
                bool symbolic = this.fCmapTable != null && this.fCmapTable.IncreaseVector(3, 0) != null;  // 3,0 為符號符號集

                // Exactly one of Symbolic or Nonsymbolic is set, depending on whether a (3,0) cmap
                // subtable exists; without a cmap table the font counts as non-symbolic.
                n |= symbolic ? 0x4 : 0x20;     // (flags&0x4=1 for symbolic) (flags&0x4=0 for non-symbolic)

                // HeadTable must be non-null here. Bit 0x02 of EnableDomain sets Italic and bit
                // 0x01 sets ForceBold.
                if ((this.HeadTable.EnableDomain & 0x02) != 0)
                {   // Italic
                    n |= 0x40; // bit 7 Italic
                }

                if ((this.HeadTable.EnableDomain & 0x01) != 0)
                {
                    n |= 0x40000; // bit 19 ForceBold
                }

                return n;
            }
        }
        #endregion
    }
}
