/*
 * Turns OpenType font data into an OtfFont, table by table, and can also pull an installed font's
 * file bytes from Windows GDI. Subclasses supply otfStream and override IsOtfTableAvailable,
 * PrepareOtfTableRead and ReadFont. LoadFont runs ReadFont, then attaches the features and, unless
 * skipped, calls SortPartition. LoadTables visits the tags in tableTags in order and hands each
 * present table to a type-specific parser. It keeps the parsed object and its raw bytes keyed by
 * tag, so tables that depend on head, hhea or maxp must come after them in the list. When no
 * usable cmap results, it builds one from the post table's glyph names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security;
using System.Drawing;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics.Fonts;
using GARSALIX.Components.PDF4NET.Core.Encodings;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf
{
    /// <summary>
    /// base class for OTF parsers
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class OtfParser
    {
        /// <summary>
        /// supported tables
        /// </summary>
        protected int[] tableTags;
        
        /// <summary>
        /// OpenType stream
        /// </summary>
        protected Stream otfStream;
        
        /// <summary>
        /// Otf font
        /// </summary>
        protected OtfFont otfFont;

        /// <summary>
        /// By the labels in LoadTables' switch, this list is cmap, head, hhea, maxp, OS/2, loca,
        /// post, hmtx, name, glyf, CFF, cvt, fpgm and prep. It keeps head before hhea, OS/2 and
        /// hmtx, maxp before loca and post, and hhea before hmtx, which those parsers require.
        /// </summary>
        static internal int[] DefaultTableTags = { 1668112752,1751474532,1751672161,1835104368,1330851634,1819239265,1886352244,1752003704,
                                               1851878757,1735162214,1128678944,1668707360,1718642541,1886545264};

        /// <summary>
        /// The tag array is kept by reference and not copied; an empty array makes LoadTables load
        /// nothing.
        /// </summary>
        protected OtfParser(params int[] tableTags)
        {
            this.tableTags = tableTags;
            otfFont = new OtfFont();
        }

        /// <summary>
        /// Hook for subclasses to read the font, typically through LoadTables; the base does
        /// nothing, so LoadFont on the base returns an empty OtfFont.
        /// </summary>
        internal virtual void ReadFont(PDFTrueTypeFontFeatures features)
        { 
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public OtfFont LoadFont()
        {
            // Uses default features and always runs SortPartition.
            return LoadFont(new PDFTrueTypeFontFeatures(), false);
        }

        /// <summary>
        /// ReadFont must run before SortPartition so the partitioning sees the loaded tables;
        /// skipPostProcessing leaves the tables exactly as parsed.
        /// </summary>
        internal OtfFont LoadFont(PDFTrueTypeFontFeatures features, bool skipPostProcessing)
        {
            ReadFont(features);
            otfFont.SplitWindow = features;
            if (!skipPostProcessing)
            {
                otfFont.SortPartition();
            }
            return otfFont;
        }

        /// <summary>
        /// Expected to return the table's byte length and leave otfStream at the table's first
        /// byte, since LoadTables takes the current position as the table start right after this
        /// call; the base returns 0.
        /// </summary>
        protected virtual UInt32 PrepareOtfTableRead(int tableTag)
        {
            return 0;
        }

        /// <summary>
        /// The base reports no table as present, so LoadTables on the base class parses nothing.
        /// </summary>
        protected virtual bool IsOtfTableAvailable(int tableTag)
        {
            return false;
        }
        
        internal void LoadTables(PDFTrueTypeFontFeatures features)
        {
            for (int i = 0; i < tableTags.Length; i++)
            {
                if (IsOtfTableAvailable(tableTags[i]))
                {
                    UInt32 size = PrepareOtfTableRead(tableTags[i]);
                    //Save the position, since it may been changed during loading
                    long origPosition = otfStream.Position;
                    // Comparing size with the bytes left avoids overflowing origPosition + size.
                    // Example: Length 1000, position 900, size 200 gives 200 > 100, so it throws
                    // instead of reading past the end.
                    if (origPosition < 0 || origPosition > otfStream.Length || size > otfStream.Length - origPosition)
                    {
                        throw new InvalidDataException("Font table extends beyond the end of the font data.");
                    }
                    // Tags with no case stay null and are neither stored nor read.
                    OtfTable otfTable=null;
                    switch (tableTags[i])
                    {
                        //avar
                        case 1635148146:
                            otfTable = FormResolver.SortDevice(otfStream, size);
                            break;
                        //CFF
                        case 1128678944:
                            otfTable = OtfCffTable.SortDevice(otfStream, size);
                            break;
                        //cvt
                        case 1668707360:
                            otfTable = OtfTable.SortDevice(otfStream, size);
                            break;
                        //CBDT
                        case 1128416340:
                            otfTable = FormProvider.SortDevice(otfStream, size);
                            break;
                        //CBLC
                        case 1128418371:
                            otfTable = ConditionManager.SortDevice(otfStream, size);
                            break;
                        //cmap
                        case 1668112752:
                            otfTable = OtfCmapTable.SortDevice(otfStream, size);
                            otfFont.CmapTable = otfTable as OtfCmapTable;
                            break;
                        //COLR
                        case 1129270354:
                            otfTable = PageContext.SortDevice(otfStream, size);
                            break;
                        //CPAL
                        case 1129333068:
                            otfTable = BuilderDictionary.SortDevice(otfStream, size);
                            break;
                        //DSIG
                        case 1146308935:
                            otfTable = PackageSet.SortDevice(otfStream, size);
                            break;
                        //fpgm
                        case 1718642541:
                            otfTable = OtfTable.SortDevice(otfStream, size);
                            break;
                        //glyf
                        case 1735162214:
                            otfTable = OtfGlyfTable.SortDevice(otfStream, size);
                            break;
                        //GSUB
                        case 1196643650:
                            otfTable = AssistantScope.SortDevice(otfStream, size, features);
                            otfFont.DisableQueue = otfTable as AssistantScope;
                            break;
                        //GPOS
                        case 1196445523:
                            otfTable = ContextOptions.SortDevice(otfStream, size, features);
                            otfFont.ReplaceStub = otfTable as ContextOptions;
                            break;
                        //head
                        case 1751474532:
                            otfTable = OtfHeadTable.SortDevice(otfStream, size);
                            otfFont.HeadTable = otfTable as OtfHeadTable;
                            break;
                        //hhea
                        case 1751672161:
                            // Needs head loaded earlier; otherwise HeadTable is null and this
                            // throws.
                            otfTable = OtfHheaTable.SortDevice(otfStream, size, otfFont.HeadTable.UnitsPerEm);
                            otfFont.HheaTable = otfTable as OtfHheaTable;
                            break;
                        //hmtx
                        case 1752003704:
                            // The number passed from hhea (AddDevice) tells the hmtx parser its
                            // layout, so hhea must precede hmtx in tableTags or the cast yields
                            // null.
                            OtfHheaTable hhea = otfFont.GetFontTable(1751672161) as OtfHheaTable;
                            otfTable = OtfHmtxTable.SortDevice(otfStream, size, hhea.AddDevice, otfFont.HeadTable.UnitsPerEm);
                            otfFont.HmtxTable = otfTable as OtfHmtxTable;
                            break;
                        //kern
                        case 1801810542:
                            otfTable = ImageAttribute.SortDevice(otfStream, size, otfFont.HeadTable.UnitsPerEm);
                            otfFont.RebuildCommand = otfTable as ImageAttribute;
                            break;
                        //loca
                        case 1819239265:
                            // Needs maxp for the glyph count and head for DetachComponent, both
                            // loaded earlier in tableTags.
                            OtfMaxpTable maxp = otfFont.GetFontTable(1835104368) as OtfMaxpTable;
                            otfTable = OtfLocaTable.SortDevice(otfStream, size, otfFont.HeadTable.DetachComponent, maxp.NumGlyphs);
                            break;
                        //maxp
                        case 1835104368:
                            otfTable = OtfMaxpTable.SortDevice(otfStream, size);
                            otfFont.MaxpTable = otfTable as OtfMaxpTable;
                            break;
                        //name
                        case 1851878757:
                            otfTable = StreamList.SortDevice(otfStream, size);
                            break;
                        //OS/2
                        case 1330851634:
                            otfTable = OtfOS2Table.SortDevice(otfStream, size, otfFont.HeadTable.UnitsPerEm);
                            otfFont.Os2Table = otfTable as OtfOS2Table;
                            break;
                        //post
                        case 1886352244:
                            // The glyph count from maxp sizes the post table's glyph-name data.
                            OtfMaxpTable maxp1 = otfFont.GetFontTable(1835104368) as OtfMaxpTable;
                            otfTable = OtfPostTable.SortDevice(otfStream, size, maxp1.NumGlyphs);
                            otfFont.PostTable = otfTable as OtfPostTable;
                            break;
                        //prep
                        case 1886545264:
                            otfTable = OtfTable.SortDevice(otfStream, size);
                            break;
                        //SVG
                        case 1398163232:
                            otfTable = EditorList.SortDevice(otfStream, size);
                            break;
                    }
                    if (otfTable != null)
                    {
                        // The parser may have moved the stream, so it is rewound to the table
                        // start to copy the raw bytes. Example: table at 4096 with size 512 copies
                        // bytes 4096 to 4607 into TableData.
                        otfStream.Position = origPosition;
                        byte[] data = new byte[size];
                        otfStream.Read(data, 0, data.Length);
                        otfTable.TableData = data;
                        // Indexer assignment, so a tag listed twice keeps only the later table.
                        otfFont.PrintAssistant[tableTags[i]] = otfTable;
                    }
                }
            }
            // Fallback when there is no cmap, or it has no encoding records: derive a mapping from
            // the post table's glyph names.
            if (otfFont.CmapTable == null || otfFont.CmapTable.EncodingRecords == null || otfFont.CmapTable.EncodingRecords.Length == 0)
            {
                if (otfFont.PostTable != null)
                {
                    OtfEncodingRecordTable encoding = new OtfEncodingRecordTable();
                    OtfPostTable poct = otfFont.PostTable;
                    for (int i = 0; i < poct.GlyphNames.Length; i++)
                    {
                        if (poct.GlyphNames[i] != null)
                        {
                            // Glyph names map to codes through the Adobe glyph list; a result of 0
                            // is treated as no match and skipped. Example: if glyph 5's name
                            // yields code c, EncodingMap[c] = 5. A later glyph with the same code
                            // overwrites the earlier one.
                            int code = PDFAdobeGlyphList.LookupGlyphCode(poct.GlyphNames[i]);
                            if (code != 0)
                            {
                                encoding.EncodingMap[code] = i;
                            }
                        }
                    }
                    // A cmap is created only when at least one name resolved, so the cmap can
                    // still end up null.
                    if (encoding.EncodingMap.Count > 0)
                    {
                        otfFont.CmapTable = new OtfCmapTable();
                        otfFont.CmapTable.EncodingRecords = new OtfEncodingRecordTable[1];
                        otfFont.CmapTable.EncodingRecords[0] = encoding;
                    }
                }
            }
        }

        /// <summary>
        /// Win32 GDI imports used by LoadSystemFont, making that method Windows-only.
        /// </summary>
        [DllImport("gdi32.dll")] [SecurityCritical] public static extern IntPtr CreateDC(string lpszDriver, string lpszDevice, string lpszOutput, IntPtr lpInitData);
        [DllImport("gdi32.dll")] [SecurityCritical] public static extern int DeleteDC(IntPtr hdc);
        [DllImport("gdi32.dll")] [SecurityCritical] public static extern int DeleteObject(IntPtr hgdiObj);
        [DllImport("gdi32.dll")] [SecurityCritical] public static extern IntPtr SelectObject(IntPtr hdc, IntPtr hgdiobj);
        [DllImport("gdi32.dll")] [SecurityCritical] public static extern uint GetFontData(IntPtr hdc, uint dwTable, uint dwOffset, [In, Out] byte[] lpvBuffer, uint cbData);

        [SecuritySafeCritical]
        internal static PDFBlockStream LoadSystemFont(string fontName, int flags)
        {
            // Each of these replacements swaps one substring of the name for another fixed string,
            // normalising style words before the suffix checks below.
            if (fontName.IndexOf(TreeNodeStack.SortEmulator(86490)) != -1)
            {
                fontName = fontName.Replace(TreeNodeStack.SortEmulator(86490), TreeNodeStack.SortEmulator(86513));
            }
            if (fontName.IndexOf(TreeNodeStack.SortEmulator(86536)) != -1)
            {
                fontName = fontName.Replace(TreeNodeStack.SortEmulator(86536), TreeNodeStack.SortEmulator(86513));
            }
            if (fontName.IndexOf(TreeNodeStack.SortEmulator(86561)) != -1)
            {
                fontName = fontName.Replace(TreeNodeStack.SortEmulator(86561), TreeNodeStack.SortEmulator(86572));
            }
            if (fontName.IndexOf(TreeNodeStack.SortEmulator(86583)) != -1)
            {
                fontName = fontName.Replace(TreeNodeStack.SortEmulator(86583), TreeNodeStack.SortEmulator(86598));
            }
            if (fontName.IndexOf(TreeNodeStack.SortEmulator(86613)) != -1)
            {
                fontName = fontName.Replace(TreeNodeStack.SortEmulator(86613), TreeNodeStack.SortEmulator(86513));
            }
            FontStyle style = FontStyle.Regular;

            // The three suffix checks run in sequence, so one name can match more than one. The
            // Remove counts (11, 5, 7) are the lengths this code takes each matched suffix to
            // have.
            if (fontName.EndsWith(TreeNodeStack.SortEmulator(86513)))
            {
                style = style | FontStyle.Bold | FontStyle.Italic;
                fontName = fontName.Remove(fontName.Length - 11, 11);
            }
            if (fontName.EndsWith(TreeNodeStack.SortEmulator(86572)))
            {
                style |= FontStyle.Bold;
                fontName = fontName.Remove(fontName.Length - 5, 5);
            }
            if (fontName.EndsWith(TreeNodeStack.SortEmulator(86598)))
            {
                style |= FontStyle.Italic;
                fontName = fontName.Remove(fontName.Length - 7, 7);
            }

            // These two suffixes only add Bold and are left in the name.
            if (fontName.EndsWith(TreeNodeStack.SortEmulator(86630)) || fontName.EndsWith(TreeNodeStack.SortEmulator(86643)))
            {
                style |= FontStyle.Bold;
            }
            // The face name passed to Font comes from flags. It starts from a default string, flag
            // 1 picks another, and flag 2 is checked last, so it wins when both are set.
            fontName = TreeNodeStack.SortEmulator(24396);
            if ((flags & 1) == 1)
            {
                fontName = TreeNodeStack.SortEmulator(24407);
            }
            if ((flags & 2) == 2)
            {
                fontName = TreeNodeStack.SortEmulator(24430);
            }
            // Flag 64 adds Italic whatever the name contained.
            if ((flags & 64) == 64)
            {
                style |= FontStyle.Italic;
            }

            PDFBlockStream stream = new PDFBlockStream();
            byte[] fontData = null;
            // The point size only serves to make a GDI font handle; GetFontData returns file
            // bytes, not scaled data.
            Font font = new Font(fontName, 10, style);
            // The handle is selected into a device context so that GetFontData reads from this
            // font.
            IntPtr hdc = CreateDC(TreeNodeStack.SortEmulator(86475), null, null, IntPtr.Zero);
            IntPtr hFont = font.ToHfont();
            IntPtr hOldFont = SelectObject(hdc, hFont);
            uint table = 0, size = 0;
            // Table 0 asks GDI for the whole font file from offset 0; a null buffer with length 0
            // returns the required size.
            size = GetFontData(hdc, table, 0, null, 0);
            fontData = new byte[size + 1];
            GetFontData(hdc, table, 0, fontData, size);
            // The old font is restored before the handles are deleted, so the font object is no
            // longer selected when DeleteObject runs.
            SelectObject(hdc, hOldFont);
            DeleteObject(hFont);
            DeleteDC(hdc);
            font.Dispose();
            if (fontData != null)
            {
                stream.Write(fontData, 0, fontData.Length);
            }
            // Rewound so callers read the font data from the first byte.
            stream.Position = 0;
            return stream;
        }
    }
}
