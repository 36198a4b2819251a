/*
 * Builds a font model from a PDF font dictionary, then uses it to turn shown text bytes into
 * Unicode and to measure and wrap strings. Build reads /Subtype, /BaseFont, /Encoding and the font
 * descriptor into one PdfFont. It picks a 256-entry table of glyph names for the codes, loads an
 * embedded or substitute outline program into FontProgram, and fills widths, CID width data and
 * Unicode names; for a Type0 font it recurses into the first descendant and keeps the parent's
 * encoding kind. Create and CreateOrNull wrap Build and turn any exception into null. DecodeText
 * depends on the encoding kind, code table and optional ToUnicode map that Build sets, and
 * WrapText measures through GetFittedTextLength, MeasureString and MeasureChar, which read Widths
 * or CidWidths.
 */
using System;
using App.Pdf.PageMerging;
using Compression.Levels;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using PdfCore;
using PdfUtilities;

namespace PdfFonts
{
    /// <summary>
    /// Holds the fields that Build fills and that DecodeText, MeasureChar and the wrapping methods
    /// read; a PdfFont made with the public constructor has null tables until they are set.
    /// </summary>
    internal class PdfFont
    {
        // Fields
        private string baseFont;
        /// <summary>
        /// Name used for file lookups and handed to the font program; it keeps any subset prefix
        /// and may be replaced by a substitute program name during Build.
        /// </summary>
        private string fontName;
        private string subtype;
        /// <summary>
        /// Advance widths for the single-byte codes 0 to 255, in units where 1000 equals one font
        /// size; MeasureChar reads them for non-CID fonts.
        /// </summary>
        private double[] widths;
        private string[] glyphNames;
        /// <summary>
        /// Code-to-glyph-name table indexed by a byte code; DecodeText maps each name to a Unicode
        /// character through GlyphListTable.
        /// </summary>
        private string[] encoding;
        private EncodingKind fontEncoding;
        private bool hasDifferences;
        /// <summary>
        /// True only for Type0 results; it switches MeasureChar from Widths to CidWidths.
        /// </summary>
        private bool isCidFont;
        private bool isOneByteIdentity;
        /// <summary>
        /// Widths keyed by strings made of CID: and the decimal code; MeasureChar unboxes each
        /// value as int, so the entries must be boxed ints.
        /// </summary>
        private Hashtable cidWidths;
        /// <summary>
        /// Zero means unset, and the CapHeight getter then falls back to ascent.
        /// </summary>
        private double capHeight;
        private double missingWidth;
        private double defaultWidth;
        private double ascent;
        private double descent;
        /// <summary>
        /// Per-code Unicode text; Build ensures that at least one of the first 256 entries is
        /// non-empty by falling back to a single-byte code page table.
        /// </summary>
        private string[] toUnicodeNames;
        /// <summary>
        /// Parsed /ToUnicode CMap; when set, DecodeText sends every string token through it and
        /// skips the encoding-kind paths.
        /// </summary>
        private PdfCMaps.CMap unicodeMap;
        private int firstChar;
        private int lastChar;
        /// <summary>
        /// Filtered bytes of a /CIDToGIDMap stream, stored as they are without further decoding.
        /// </summary>
        private byte[] cidToGidMap;
        private FontFile fontProgram;

        // Methods
        public PdfFont()
        {
        }

        public string BaseFont
        {
            get { return this.baseFont; }
            set { this.baseFont = value; }
        }

        public string FontName
        {
            get { return this.fontName; }
            set { this.fontName = value; }
        }

        internal string Subtype
        {
            get { return this.subtype; }
            set { this.subtype = value; }
        }

        public double[] Widths
        {
            get { return this.widths; }
            set { this.widths = value; }
        }

        public string[] GlyphNames
        {
            set { this.glyphNames = value; }
        }

        public string[] Encoding
        {
            get { return this.encoding; }
            set { this.encoding = value; }
        }

        internal EncodingKind FontEncoding
        {
            get { return this.fontEncoding; }
            set { this.fontEncoding = value; }
        }

        internal bool HasDifferences
        {
            get { return this.hasDifferences; }
            set { this.hasDifferences = value; }
        }

        public bool IsCidFont
        {
            get { return this.isCidFont; }
            set { this.isCidFont = value; }
        }

        public bool IsOneByteIdentity
        {
            get { return this.isOneByteIdentity; }
            set { this.isOneByteIdentity = value; }
        }

        public Hashtable CidWidths
        {
            get { return this.cidWidths; }
            set { this.cidWidths = value; }
        }

        public double CapHeight
        {
            get
            {
                // A descriptor without /CapHeight yields 0.0, so the ascent stands in: CapHeight 0
                // with Ascent 718 returns 718.
                if (this.capHeight != 0.0)
                {
                    return this.capHeight;
                }
                return this.ascent;
            }
            set { this.capHeight = value; }
        }

        public double MissingWidth
        {
            get { return this.missingWidth; }
            set { this.missingWidth = value; }
        }

        public double DefaultWidth
        {
            get { return this.defaultWidth; }
            set { this.defaultWidth = value; }
        }

        public double Ascent
        {
            get { return this.ascent; }
            set { this.ascent = value; }
        }

        public double Descent
        {
            set { this.descent = value; }
        }

        public string[] ToUnicodeNames
        {
            get { return this.toUnicodeNames; }
            set { this.toUnicodeNames = value; }
        }

        public PdfCMaps.CMap UnicodeMap
        {
            get { return this.unicodeMap; }
            set { this.unicodeMap = value; }
        }

        public int FirstChar
        {
            get { return this.firstChar; }
            set { this.firstChar = value; }
        }

        public int LastChar
        {
            get { return this.lastChar; }
            set { this.lastChar = value; }
        }

        public byte[] CidToGidMap
        {
            get { return this.cidToGidMap; }
            set { this.cidToGidMap = value; }
        }

        public FontFile FontProgram
        {
            get { return this.fontProgram; }
            set { this.fontProgram = value; }
        }

        /// <summary>
        /// Always asks Build to load the font program and passes no font file map; any failure
        /// comes back as null rather than an exception.
        /// </summary>
        public static PdfFont Create(GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary fontDictionary)
        {
            return CreateOrNull(fontDictionary, true);
        }

        /// <summary>
        /// Catches every exception from Build, FontParserException included, and returns null, so
        /// callers must check the result.
        /// </summary>
        public static PdfFont CreateOrNull(GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary fontDictionary, bool loadFontProgram)
        {
            try
            {
                return Build(fontDictionary, loadFontProgram, null);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// fontFiles maps a font name to a font file path, with the key * as a catch-all, and is
        /// consulted only when no program was found and loading is on. Parse failures of embedded
        /// or substitute OpenType data throw FontParserException, while a failing CFF parse is
        /// swallowed.
        /// </summary>
        public static PdfFont Build(GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary fontDictionary, bool loadFontProgram, Dictionary<string, string> fontFiles)
        {
            // Both stay null unless the dictionary is a CIDFontType0 or CIDFontType2; they are
            // copied onto the font at the end for every subtype but Type0.
            Hashtable widthTable = null;
            byte[] cidToGidData = null;
            PdfFont font = new PdfFont();
            // Default of 750 for all 256 codes, kept when no program, /Widths array or standard
            // table supplies widths.
            font.Widths = new double[0x100];
            for (int i = 0; i < font.Widths.Length; i++)
            {
                font.Widths[i] = 750.0;
            }
            // Used as the name when /BaseFont is missing or empty.
            string fontName = "Helvetica";
            font.FontName = fontName;
            font.FontEncoding = EncodingKind.Standard;
            // Stored with its leading slash, as in /TrueType; the local subtype read later drops
            // the slash.
            font.Subtype = fontDictionary.GetText("/Subtype", "");
            string baseFont = fontDictionary.GetText("/BaseFont", "");
            int plusIndex;
            if (baseFont.Length > 0)
            {
                // Substring(1) drops the leading slash before unescaping. For /ABCDEF+Arial,
                // FontName becomes ABCDEF+Arial and BaseFont becomes Arial; only BaseFont loses
                // the subset prefix, so later comparisons on fontName see the prefix.
                fontName = FilterHelpers.UnescapeName(baseFont.Substring(1));
                font.FontName = fontName;
                font.BaseFont = fontName;
                plusIndex = font.BaseFont.IndexOf("+");
                if (plusIndex != -1)
                {
                    font.BaseFont = font.BaseFont.Substring(plusIndex + 1);
                }
            }
            // Set only from an encoding dictionary; the symbolic program branches clear it so the
            // differences are not applied over CID-style names.
            GARSALIX.Components.PDFEngine.PDFObjects.PDFArray differences = null;
            // Stays empty when the dictionary names no encoding; IsEmptyString on this value later
            // decides whether an embedded program's own encoding takes over the code table.
            string encodingName = "";
            // Kept in a local because a Type0 font object is replaced by its descendant's object,
            // and the flag is copied onto that result near the end.
            bool oneByteIdentity = false;
            if (fontDictionary["/Encoding"] != null)
            {
                // A plain name such as /WinAnsiEncoding maps straight to an encoding kind.
                if (fontDictionary["/Encoding"] is GARSALIX.Components.PDFEngine.PDFObjects.PDFName)
                {
                    encodingName = fontDictionary.GetText("/Encoding", "");
                    font.FontEncoding = App.Fonts.GlyphListTable.GetEncodingKind(encodingName);
                }
                else
                {
                    GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary encodingDictionary = fontDictionary.GetDictionary("/Encoding", null);
                    if (encodingDictionary != null)
                    {
                        string type = encodingDictionary.GetText("/Type", "");
                        // For an embedded CMap only the two names below are recognised, and both
                        // become Identity-H; any other CMap name leaves encodingName empty, which
                        // yields StandardEncoding.
                        if (type == "/CMap")
                        {
                            string cmapName = encodingDictionary.GetText("/CMapName", "");
                            if (cmapName == "/DLIdent-H")
                            {
                                encodingName = "/Identity-H";
                            }
                            if (cmapName == "/OneByteIdentityH")
                            {
                                encodingName = "/Identity-H";
                                font.IsOneByteIdentity = true;
                                oneByteIdentity = true;
                            }
                        }
                        else
                        {
                            // An encoding dictionary names its base through /BaseEncoding, which
                            // may be absent.
                            encodingName = encodingDictionary.GetText("/BaseEncoding", "");
                        }
                        // An empty name falls back to /StandardEncoding, so an encoding dictionary
                        // always sets some kind.
                        font.FontEncoding = App.Fonts.GlyphListTable.GetEncodingKind(string.IsNullOrEmpty(encodingName) ? "/StandardEncoding" : encodingName);
                        // The /Differences array is only recorded here; it is applied to the code
                        // table after the program is loaded.
                        differences = encodingDictionary.GetArray("/Differences", null);
                    }
                }
            }
            // Symbol, ZapfDingbats and Wingdings fonts are forced back to the default kind, so
            // their built-in codes are not remapped. Wingdings keeps IdentityH when the dictionary
            // asked for it.
            if ((fontName == "Symbol") || (fontName == "ZapfDingbats") ||
                (fontName.IndexOf("Wingdings") != -1 && font.FontEncoding != EncodingKind.IdentityH))
            {
                font.FontEncoding = EncodingKind.Standard;
            }

            // Read again without the slash: /Type1 becomes Type1, and an empty /Subtype stays
            // empty.
            string subtype = fontDictionary.GetText("/Subtype", "");
            subtype = subtype.Length > 0 ? subtype.Substring(1) : "";
            // A Type1 font with no /Encoding gets Default in two cases: it has no descriptor
            // (ZapfDingbats excepted), or it is one of the listed base Helvetica or Times names.
            if (subtype == "Type1" && fontDictionary["/Encoding"] == null)
            {
                if (((fontDictionary["/FontDescriptor"] == null) && (fontName != "ZapfDingbats")) ||
                     ((fontName == "Helvetica") ||
                      ((fontName == "Times-Roman") ||
                       ((fontName == "Times-Bold") ||
                        ((fontName == "Times-BoldItalic") ||
                         (fontName == "Times-Italic"))))))
                {
                    font.FontEncoding = EncodingKind.Default;
                }
            }
            // encoderNames is the 256-entry code-to-glyph-name table for the rest of Build; later
            // branches either replace it with a program's encoding or overwrite its entries in
            // place.
            string[] encoderNames = App.Fonts.GlyphListTable.GetEncodingNames(font.FontEncoding);
            // Symbol and ZapfDingbats name their codes by their own built-in encodings.
            if ((fontName == "Symbol") || (fontName == "ZapfDingbats"))
            {
                encoderNames = App.Pdf.PageMerging.EncodingTables.GetGlyphNames("/" + fontName);
            }
            // index is the matching position in StandardFontPatterns, or -1; a match makes the end
            // of Build take every width from the standard table.
            int flags = 0;
            int index = -1;
            if ((subtype == "Type1") || (subtype == "CIDFontType0"))
            {
                // Symbol and ZapfDingbats skip the descriptor even when one exists and take the
                // built-in table branch below.
                if ((fontDictionary["/FontDescriptor"] != null) && (fontName != "ZapfDingbats") && (fontName != "Symbol"))
                {
                    GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary descriptor = fontDictionary.GetDictionary("/FontDescriptor", null);
                    font.Ascent = descriptor.GetReal("/Ascent", 0.0);
                    font.Descent = descriptor.GetReal("/Descent", 0.0);
                    font.CapHeight = descriptor.GetReal("/CapHeight", 0.0);
                    font.MissingWidth = descriptor.GetReal("/MissingWidth", 0.0);
                    flags = descriptor.GetInt("/Flags", 0);
                    // Without an embedded Type1 or FontFile3 program, the name is matched against
                    // the standard patterns so standard widths can be used, while ascent and the
                    // other metrics stay from the descriptor. A pattern matches when it contains
                    // FontName followed by an asterisk, such as Helvetica*.
                    if ((descriptor["/FontFile"] == null) && (descriptor["/FontFile3"] == null))
                    {
                        for (int i = 0; i < App.Fonts.GlyphListTable.StandardFontPatterns.Length; i++)
                        {
                            if (App.Fonts.GlyphListTable.StandardFontPatterns[i].IndexOf(font.FontName + "*") != -1)
                            {
                                index = i;
                                break;
                            }
                        }
                    }
                    // /FontFile holds a Type1 program, parsed in full from the filtered stream.
                    if (descriptor["/FontFile"] != null)
                    {
                        if (loadFontProgram)
                        {
                            GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject fontFile = descriptor["/FontFile"] as GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject;
                            // ApplyFilters decodes the stream through the filter named in the
                            // stream's own /Filter entry.
                            byte[] fontData = FilterHelpers.ApplyFilters(fontFile.Stream, fontFile.Dictionary.GetText("/Filter", ""));
                            MemoryStream stream = new MemoryStream(fontData);
                            Type1Parser parser = new Type1Parser(stream);
                            parser.Parse();
                            stream.Close();
                            stream = null;
                            Type1Font type1Font = new Type1Font(parser);
                            font.FontProgram = type1Font;
                            // The program gets the same encoding kind as the font.
                            font.FontProgram.Encoding = font.FontEncoding;
                            // The program's built-in encoding replaces the base names only when
                            // IsEmptyString accepts encodingName. It is called with an empty string
                            // when the dictionary named no encoding.
                            if (FilterHelpers.IsEmptyString(encodingName))
                            {
                                encoderNames = parser.Encoding;
                            }
                        }
                    }
                    // /FontFile3 holds either OpenType data or bare CFF data, told apart by its
                    // /Subtype.
                    if (descriptor["/FontFile3"] != null)
                    {
                        if (loadFontProgram)
                        {
                            GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject fontFile3 = descriptor["/FontFile3"] as GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject;
                            byte[] fontData = FilterHelpers.ApplyFilters(fontFile3.Stream, fontFile3.Dictionary.GetText("/Filter", ""));
                            MemoryStream stream = new MemoryStream(fontData);
                            FontFile program = null;
                            string fontFileSubtype = fontFile3.Dictionary.GetText("/Subtype", "");
                            if (fontFileSubtype == "/OpenType")
                            {
                                OpenTypeParser parser = null;
                                try
                                {
                                    parser = new OpenTypeParser(stream, baseFont);
                                    parser.Parse();
                                    stream.Close();
                                    stream = null;
                                }
                                catch (Exception exception)
                                {
                                    // Any parse error is rethrown with the base font and subtype
                                    // in the message; Build does not catch it, so only
                                    // CreateOrNull turns it into null.
                                    string message = "Error parsing font: " + baseFont + ", " + subtype;
                                    throw new GARSALIX.Components.PDFRender4NET.Exceptions.FontParserException(message, exception);
                                }
                                program = new OpenTypeFont(parser, flags);
                                // With CFF outlines, the CFF encoding replaces the code table when
                                // no encoding was named or when the descriptor /Flags has the bit
                                // with value 4 set.
                                if (parser.HasCffOutlines())
                                {
                                    if (FilterHelpers.IsEmptyString(encodingName) || ((flags & 4) == 4))
                                    {
                                        encoderNames = parser.CreateCffParser().Encoding;
                                    }
                                }
                                else if (((OpenTypeFont)program).IsSymbolic())
                                {
                                    // A symbolic font without CFF outlines names each code i as
                                    // CID:i, so code 65 becomes CID:65 and codes address glyphs
                                    // directly; the /Differences are dropped.
                                    for (int j = 0; j < 0x100; j++)
                                    {
                                        encoderNames[j] = "CID:" + j.ToString(CultureInfo.InvariantCulture);
                                    }
                                    differences = null;
                                }
                            }
                            else
                            {
                                try
                                {
                                    // isSymbol is true only on an exact match with one of these
                                    // base font names, subset prefix included.
                                    bool isSymbol = (((baseFont == "/ENJGYE+TimesNewRomanPS-ItalicMT") || (baseFont == "/ENJGYE+TimesNewRomanPS-BoldMT")) || (baseFont == "/PGGJBI+TimesNewRomanPS-BoldMT")) || ((baseFont == "/NQMXZM+TimesNewRomanPS-ItalicMT") || (baseFont == "/ENJGYE+Wingdings"));
                                    CffParser cffParser = new CffParser(stream, isSymbol);
                                    cffParser.Parse();
                                    stream.Close();
                                    stream = null;
                                    // The CFF parser's encoding replaces the code table only when
                                    // no encoding was named.
                                    if (FilterHelpers.IsEmptyString(encodingName))
                                    {
                                        encoderNames = cffParser.Encoding;
                                    }
                                    program = new CffFont(cffParser);
                                }
                                catch
                                {
                                    // A failed CFF parse turns loading off, so the substitute
                                    // lookup near the end is skipped and the font keeps no
                                    // program.
                                    loadFontProgram = false;
                                }
                            }
                            if (program != null)
                            {
                                font.FontProgram = program;
                                font.FontProgram.Encoding = font.FontEncoding;
                            }
                        }
                    }
                }
                else
                {
                    // Type1 without a usable descriptor, and Symbol and ZapfDingbats always, take
                    // metrics from the built-in standard-font tables. When loading is requested,
                    // the outline is read from the substitute program that GetStandardFontStream
                    // returns for that name.
                    for (int j = 0; j < App.Fonts.GlyphListTable.StandardFontPatterns.Length; j++)
                    {
                        if (App.Fonts.GlyphListTable.StandardFontPatterns[j].IndexOf(font.FontName + "*") != -1)
                        {
                            index = j;
                            break;
                        }
                    }
                    // With no pattern match, Ascent, Descent and CapHeight stay at zero and no
                    // program is loaded here.
                    if (index >= 0)
                    {
                        font.Ascent = App.Fonts.GlyphListTable.StandardAscents[index];
                        font.Descent = App.Fonts.GlyphListTable.StandardDescents[index];
                        font.CapHeight = App.Fonts.GlyphListTable.StandardCapHeights[index];
                        if (loadFontProgram)
                        {
                            // FontName is replaced by the table's program name. Later steps use
                            // the substitute name, including the fontFiles lookup and SetFontName at
                            // the end.
                            font.FontName = App.Fonts.GlyphListTable.StandardFontFiles[index];
                            // The stream comes from the substitute name just stored and is closed
                            // once it is parsed.
                            Stream toRead = App.Fonts.GlyphListTable.GetStandardFontStream(font.FontName, 0);
                            OpenTypeParser parser = null;
                            try
                            {
                                parser = new OpenTypeParser(toRead, baseFont);
                                parser.Parse();
                                toRead.Close();
                                toRead = null;
                            }
                            catch (Exception exception)
                            {
                                string message = "Error parsing font: " + baseFont + ", " + subtype;
                                throw new GARSALIX.Components.PDFRender4NET.Exceptions.FontParserException(message, exception);
                            }
                            // Built as TrueTypeFont2 with flags still 0, since this branch reads
                            // no descriptor.
                            font.FontProgram = new TrueTypeFont2(parser, flags);
                            font.FontProgram.Encoding = font.FontEncoding;
                        }
                    }
                }
            }
            // Reset so the TrueType branch and the substitute lookup see flags only from a
            // TrueType descriptor; a Type1 font left without a program reaches FindSubstituteFont
            // with 0.
            flags = 0;
            // TrueType and CIDFontType2 read metrics from the descriptor and may carry /FontFile2
            // or /FontFile3 data.
            if ((subtype == "TrueType") || (subtype == "CIDFontType2"))
            {
                if (fontDictionary["/FontDescriptor"] != null)
                {
                    GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary descriptor = fontDictionary.GetDictionary("/FontDescriptor", null);
                    font.Ascent = descriptor.GetReal("/Ascent", 0.0);
                    font.Descent = descriptor.GetReal("/Descent", 0.0);
                    font.CapHeight = descriptor.GetReal("/CapHeight", 0.0);
                    font.MissingWidth = descriptor.GetReal("/MissingWidth", 0.0);
                    flags = descriptor.GetInt("/Flags", 0);
                    if (descriptor["/FontFile2"] != null)
                    {
                        if (loadFontProgram)
                        {
                            GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject fontFile2 = descriptor["/FontFile2"] as GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject;
                            byte[] fontData = FilterHelpers.ApplyFilters(fontFile2.Stream, fontFile2.Dictionary.GetText("/Filter", ""));
                            // Null filtered data skips loading, leaving FontProgram unset for the
                            // fallback further down.
                            if (fontData != null)
                            {
                                MemoryStream stream = new MemoryStream(fontData);
                                OpenTypeParser parser = null;
                                try
                                {
                                    parser = new OpenTypeParser(stream, baseFont);
                                    parser.Parse();
                                    stream.Close();
                                    stream = null;
                                }
                                catch (Exception exception)
                                {
                                    string message = "Error parsing font: " + baseFont + ", " + subtype;
                                    throw new GARSALIX.Components.PDFRender4NET.Exceptions.FontParserException(message, exception);
                                }
                                // Without CFF outlines the data is loaded as a TrueType program;
                                // otherwise it is loaded as OpenType.
                                if (!parser.HasCffOutlines())
                                {
                                    TrueTypeFont2 trueTypeFont = new TrueTypeFont2(parser, flags);
                                    font.FontProgram = trueTypeFont;
                                    font.FontProgram.Encoding = font.FontEncoding;
                                    // For a symbolic TrueType program, codes become CID:i names
                                    // and any /Differences are applied only to the program's glyph
                                    // names, then cleared so the final step does not apply them to
                                    // the code table. The program's kind becomes Symbolic while
                                    // the font keeps its own kind.
                                    if (trueTypeFont.IsSymbolic())
                                    {
                                        for (int i = 0; i < 0x100; i++)
                                        {
                                            encoderNames[i] = "CID:" + i.ToString(CultureInfo.InvariantCulture);
                                        }
                                        if (differences != null)
                                        {
                                            trueTypeFont.SetGlyphNames(App.Fonts.GlyphListTable.ApplyDifferences(font.FontName, encoderNames, differences));
                                        }
                                        differences = null;
                                        font.FontProgram.Encoding = EncodingKind.Symbolic;
                                    }
                                }
                                else
                                {
                                    OpenTypeFont openTypeFont = new OpenTypeFont(parser, flags);
                                    font.FontProgram = openTypeFont;
                                    font.FontProgram.Encoding = font.FontEncoding;
                                    if (parser.HasCffOutlines())
                                    {
                                        // Same rule as in the FontFile3 branch: the CFF encoding
                                        // wins when no encoding was named or the flag bit with
                                        // value 4 is set.
                                        if (FilterHelpers.IsEmptyString(encodingName) || ((flags & 4) == 4))
                                        {
                                            encoderNames = parser.CreateCffParser().Encoding;
                                        }
                                    }
                                    else if (openTypeFont.IsSymbolic())
                                    {
                                        for (int i = 0; i < 0x100; i++)
                                        {
                                            encoderNames[i] = "CID:" + i.ToString(CultureInfo.InvariantCulture);
                                        }
                                        differences = null;
                                    }
                                }
                            }
                        }
                    }
                    if (descriptor["/FontFile3"] != null)
                    {
                        if (loadFontProgram)
                        {
                            GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject fontFile3 = descriptor["/FontFile3"] as GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject;
                            byte[] fontData = FilterHelpers.ApplyFilters(fontFile3.Stream, fontFile3.Dictionary.GetText("/Filter", ""));
                            MemoryStream stream = new MemoryStream(fontData);
                            FontFile program = null;
                            string fontFileSubtype = fontFile3.Dictionary.GetText("/Subtype", "");
                            // The data counts as OpenType when /Subtype says so or when its first
                            // four bytes match a fixed signature; the check reads fontData[0] to
                            // fontData[3], so the data must hold at least four bytes.
                            if ((fontFileSubtype == "/OpenType") || ((fontData[0] == 0x4f) && (fontData[1] == 0x54) && (fontData[2] == 0x54) && (fontData[3] == 0x4f)))
                            {
                                OpenTypeParser parser = null;
                                try
                                {
                                    parser = new OpenTypeParser(stream, baseFont);
                                    parser.Parse();
                                    stream.Close();
                                    stream = null;
                                }
                                catch (Exception exception)
                                {
                                    string message = "Error parsing font: " + baseFont + ", " + subtype;
                                    throw new GARSALIX.Components.PDFRender4NET.Exceptions.FontParserException(message, exception);
                                }
                                program = new OpenTypeFont(parser, flags);
                                if (parser.HasCffOutlines())
                                {
                                    if (FilterHelpers.IsEmptyString(encodingName) || ((flags & 4) == 4))
                                    {
                                        encoderNames = parser.CreateCffParser().Encoding;
                                    }
                                }
                                else if (((OpenTypeFont)program).IsSymbolic())
                                {
                                    for (int j = 0; j < 0x100; j++)
                                    {
                                        encoderNames[j] = "CID:" + j.ToString(CultureInfo.InvariantCulture);
                                    }
                                    differences = null;
                                }
                            }
                            else
                            {
                                try
                                {
                                    // Unlike the Type1 branch, the CFF parser here is always given
                                    // false.
                                    CffParser cffParser = new CffParser(stream, false);
                                    cffParser.Parse();
                                    stream.Close();
                                    stream = null;
                                    if (FilterHelpers.IsEmptyString(encodingName))
                                    {
                                        encoderNames = cffParser.Encoding;
                                    }
                                    program = new CffFont(cffParser);
                                }
                                catch
                                {
                                }
                            }
                            // A CFF parse failure leaves program null, and the substitute font below is
                            // used instead.
                            if (program != null)
                            {
                                font.FontProgram = program;
                                font.FontProgram.Encoding = font.FontEncoding;
                            }
                        }
                    }
                }
                else
                {
                    // A TrueType font with no descriptor forces a substitute load below, even when
                    // the caller passed false.
                    loadFontProgram = true;
                }
            }
            if (subtype == "Type3")
            {
                // Type3 glyphs come from the /CharProcs procedures and /Resources, with /FontBBox
                // and /FontMatrix read as arrays of numbers.
                GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary charProcs = fontDictionary.GetDictionary("/CharProcs", null);
                GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary resources = fontDictionary.GetDictionary("/Resources", null);
                double[] fontBBox = fontDictionary.GetArray("/FontBBox", null).ToFloatArray();
                double[] fontMatrix = fontDictionary.GetArray("/FontMatrix", null).ToFloatArray();
                Type3Font type3Font = new Type3Font(charProcs, resources, fontBBox, fontMatrix);
                font.FontProgram = type3Font;
                font.FontProgram.Encoding = font.FontEncoding;
            }
            // A Type0 font takes its glyph data from its first descendant, which may be an
            // indirect object wrapping a dictionary or a direct dictionary.
            if ((subtype == "Type0") && (fontDictionary["/DescendantFonts"] != null))
            {
                GARSALIX.Components.PDFEngine.PDFObjects.PDFArray descendantFonts = fontDictionary["/DescendantFonts"] as GARSALIX.Components.PDFEngine.PDFObjects.PDFArray;
                GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary descendantDictionary = null;

                GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject descendantObject = descendantFonts[0] as GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject;
                if (descendantObject != null)
                {
                    descendantDictionary = descendantObject.Dictionary;
                }
                if (descendantDictionary == null)
                {
                    descendantDictionary = descendantFonts[0] as GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary;
                }
                EncodingKind parentEncoding = font.FontEncoding;
                // The descendant is always built with loading on and the same fontFiles. From here
                // font is the descendant's object, but the rest of this call still reads the Type0
                // dictionary and this call's locals, such as encoderNames and index.
                font = Build(descendantDictionary, true, fontFiles);
                // The parent's kind, for example IdentityH, overrides whatever the descendant
                // build chose, on both the font and its program.
                font.FontEncoding = parentEncoding;
                if (font.FontProgram != null)
                {
                    font.FontProgram.Encoding = parentEncoding;
                }
            }
            // Fallback when no program was loaded: a file from fontFiles or a system substitute is
            // parsed, and widths are measured from it.
            if ((font.FontProgram == null) && (subtype != "Type0"))
            {
                if (loadFontProgram)
                {
                    // The ordering from /CIDSystemInfo reaches the lookup when this call handles a
                    // CIDFont dictionary, such as a descendant.
                    string ordering = "";
                    GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary systemInfo = fontDictionary.GetDictionary("/CIDSystemInfo", null);
                    if (systemInfo != null)
                    {
                        ordering = systemInfo.GetText("/Ordering", "");
                    }
                    OpenTypeParser parser = null;
                    // A key must equal FontName exactly, subset prefix or substitute name
                    // included, and the * key covers unlisted names. With keys Arial and *,
                    // FontName Courier uses the * path; an empty or nonexistent path fails
                    // File.Exists and falls through to the system lookup.
                    if (fontFiles != null)
                    {
                        string fontPath = "";
                        if (fontFiles.ContainsKey(font.FontName))
                        {
                            fontPath = fontFiles[font.FontName];
                        }
                        if ((fontPath == "") && fontFiles.ContainsKey("*"))
                        {
                            fontPath = fontFiles["*"];
                        }
                        if (File.Exists(fontPath))
                        {
                            FileStream fileStream = new FileStream(fontPath, FileMode.Open, FileAccess.Read, FileShare.Read);
                            try
                            {
                                parser = new OpenTypeParser(fileStream, baseFont);
                                parser.Parse();
                                fileStream.Close();
                                fileStream = null;
                            }
                            catch (Exception exception)
                            {
                                string message = "Error parsing font: " + baseFont + ", " + subtype;
                                throw new GARSALIX.Components.PDFRender4NET.Exceptions.FontParserException(message, exception);
                            }
                        }
                    }
                    if (parser == null)
                    {
                        string systemFontPath = null;
                        Stream fontStream = null;
                        Compression.Options.OptionFlags lookupFlag = Compression.Options.OptionFlags.None;
                        // Returns a path and sets lookupFlag, both handed to the parser below;
                        // flags and ordering steer the choice.
                        systemFontPath = App.Fonts.GlyphListTable.FindSubstituteFont(font.FontName, flags, ordering, out lookupFlag);
                        try
                        {
                            // fontStream is always null here, so the parser opens the path that
                            // FindSubstituteFont chose.
                            parser = new OpenTypeParser(fontStream, systemFontPath, lookupFlag);
                            parser.Parse();
                            if (fontStream != null)
                            {
                                fontStream.Dispose();
                            }
                        }
                        catch (Exception exception)
                        {
                            string message = "Error parsing font: " + baseFont + ", " + subtype;
                            throw new GARSALIX.Components.PDFRender4NET.Exceptions.FontParserException(message, exception);
                        }
                    }
                    // The fallback program is always a TrueTypeFont2, whatever the original
                    // subtype.
                    font.FontProgram = new TrueTypeFont2(parser, flags);
                    font.FontProgram.Encoding = font.FontEncoding;
                    // Widths are rebuilt from the substitute's advances: each code's glyph name is
                    // looked up, and codes whose name is not found keep 0.0 from the new array.
                    // This uses encoderNames before any /Differences are applied.
                    font.Widths = new double[0x100];
                    for (int i = 0; i < font.Widths.Length; i++)
                    {
                        int glyphIndex = parser.FindGlyphId(encoderNames[i]);
                        if (glyphIndex != -1)
                        {
                            font.Widths[i] = parser.GetGlyphAdvance(glyphIndex);
                        }
                    }
                }
            }
            // Both default to 0 when absent.
            font.FirstChar = fontDictionary.GetInt("/FirstChar", 0);
            font.LastChar = fontDictionary.GetInt("/LastChar", 0);
            // Differences are applied last so they override program-supplied encoding names;
            // HasDifferences records that this happened.
            if (differences != null)
            {
                encoderNames = App.Fonts.GlyphListTable.ApplyDifferences(font.FontName, encoderNames, differences);
                font.HasDifferences = true;
            }
            // A standard-font match replaces every width with table values looked up by the final
            // glyph names; for simple fonts a /Widths array below can still override them.
            if (index >= 0)
            {
                font.Widths = App.Fonts.GlyphListTable.GetStandardWidths(index, encoderNames);
            }
            // Display names for the code table; they become GlyphNames unless a /ToUnicode map
            // replaces them.
            string[] toSpace = App.Fonts.GlyphListTable.GetDisplayNames(encoderNames);
            if (subtype == "CIDFontType0")
            {
                // /DW defaults to 1000 and is passed with the string form of /W to build the CID
                // width table.
                font.DefaultWidth = fontDictionary.GetReal("/DW", 1000.0);
                if (fontDictionary["/W"] != null)
                {
                    widthTable = App.Fonts.GlyphListTable.ParseCidWidths(fontDictionary["/W"].ToString(), font.DefaultWidth);
                }
                // Only a stream-form /CIDToGIDMap is read; any other form, such as a name, fails
                // the cast and leaves the map null.
                GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject cidToGid = fontDictionary["/CIDToGIDMap"] as GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject;
                if (cidToGid != null)
                {
                    cidToGidData = FilterHelpers.ApplyFilters(cidToGid.Stream, cidToGid.Dictionary.GetText("/Filter", ""));
                }
            }
            else if (subtype == "CIDFontType2")
            {
                // Same handling as CIDFontType0: default width, /W table and a stream-form
                // CIDToGIDMap.
                font.DefaultWidth = fontDictionary.GetReal("/DW", 1000.0);
                if (fontDictionary["/W"] != null)
                {
                    widthTable = App.Fonts.GlyphListTable.ParseCidWidths(fontDictionary["/W"].ToString(), font.DefaultWidth);
                }
                GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject cidToGid = fontDictionary["/CIDToGIDMap"] as GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject;
                if (cidToGid != null)
                {
                    cidToGidData = FilterHelpers.ApplyFilters(cidToGid.Stream, cidToGid.Dictionary.GetText("/Filter", ""));
                }
            }
            else
            {
                font.FirstChar = fontDictionary.GetInt("/FirstChar", 0);
                font.LastChar = fontDictionary.GetInt("/LastChar", 0);
                // Codes without a /Widths entry keep -1, or 600 for any name containing Courier;
                // the listed widths are placed starting at FirstChar.
                if (fontDictionary["/Widths"] != null)
                {
                    font.Widths = new double[0x100];
                    for (int i = 0; i < font.Widths.Length; i++)
                    {
                        font.Widths[i] = -1.0;
                    }
                    if (font.FontName.IndexOf("Courier") != -1)
                    {
                        for (int i = 0; i < font.Widths.Length; i++)
                        {
                            font.Widths[i] = 600.0;
                        }
                    }
                    double[] pdfWidths = (fontDictionary["/Widths"] as GARSALIX.Components.PDFEngine.PDFObjects.PDFArray).ToFloatArray();
                    // A single width is spread over all 256 codes, and FirstChar and LastChar
                    // become 0 and 255 so that the copy below covers every code.
                    if (pdfWidths.Length == 1)
                    {
                        double singleWidth = pdfWidths[0];
                        pdfWidths = new double[0x100];
                        for (int i = 0; i < pdfWidths.Length; i++)
                        {
                            pdfWidths[i] = singleWidth;
                        }
                        font.FirstChar = 0;
                        font.LastChar = 0xff;
                    }
                    // Entry i goes to code FirstChar+i while that code is at most LastChar, and
                    // entries past LastChar set 0. For FirstChar 32, LastChar 33 and five widths,
                    // codes 32 and 33 get their widths and codes 34 to 36 get 0; codes above 255
                    // are dropped.
                    int count = (pdfWidths.Length < font.Widths.Length) ? pdfWidths.Length : font.Widths.Length;
                    for (int i = 0; i < count; i++)
                    {
                        if ((i + font.FirstChar) < font.Widths.Length)
                        {
                            if ((i + font.FirstChar) <= font.LastChar)
                            {
                                font.Widths[i + font.FirstChar] = pdfWidths[i];
                                continue;
                            }
                            font.Widths[i + font.FirstChar] = 0.0;
                        }
                    }
                }
            }
            // For Type0 the tables were already stored on the descendant's object by the recursive
            // call, so only the CID flags are set here.
            if (subtype != "Type0")
            {
                font.GlyphNames = toSpace;
                font.Encoding = encoderNames;
                font.IsCidFont = false;
                font.CidWidths = widthTable;
                font.CidToGidMap = cidToGidData;
            }
            else
            {
                font.IsCidFont = true;
                font.IsOneByteIdentity = oneByteIdentity;
            }
            // ToUnicode is read from the dictionary passed to this call, so a Type0 font uses the
            // parent's map.
            GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject toUnicode = fontDictionary["/ToUnicode"] as GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject;
            if (toUnicode != null)
            {
                byte[] cmapData = FilterHelpers.ApplyFilters(toUnicode.Stream, toUnicode.Dictionary.GetText("/Filter", ""));
                // A map that fails to parse is ignored; ToUnicodeNames then stays null and the
                // single-byte fallback below fills it.
                try
                {
                    font.UnicodeMap = PdfCMaps.CMap.Parse(cmapData);
                    font.ToUnicodeNames = font.UnicodeMap.GetStringNames();
                    // On success the glyph names are replaced by the Unicode names.
                    font.GlyphNames = font.ToUnicodeNames;
                }
                catch
                {
                }
            }
            else
            {
                font.ToUnicodeNames = App.Fonts.GlyphListTable.GetDisplayNames(encoderNames);
            }
            bool checkToUnicode = false;
            // Checks codes 0 to 255, so the names array must hold at least 256 entries.
            if (font.ToUnicodeNames != null)
            {
                for (int i = 0; i < 0x100; i++)
                {
                    if ((font.ToUnicodeNames[i] != null) && (font.ToUnicodeNames[i].Length > 0))
                    {
                        checkToUnicode = true;
                        break;
                    }
                }
            }
            if (!checkToUnicode)
            {
                // When no code has Unicode text, each code is decoded as one byte through a fixed
                // code page, so code i maps to that page's character for byte i.
                System.Text.Encoding ansi = System.Text.Encoding.GetEncoding(0x4e4);
                byte[] bytes = new byte[] { 0 };
                font.ToUnicodeNames = new string[0x100];
                for (int i = 0; i < font.ToUnicodeNames.Length; i++)
                {
                    bytes[0] = (byte)i;
                    font.ToUnicodeNames[i] = ansi.GetString(bytes);
                }
            }
            if (font.FontProgram != null)
            {
                // The program receives FontName, which may be the substitute file name set in the
                // standard-font branch.
                font.FontProgram.SetFontName(font.FontName);
            }
            return font;
        }

        /// <summary>
        /// text is one operand of a show operator: a bracketed array of string tokens and numeric
        /// adjustments, or a single string token. It must be non-empty, since its first byte is
        /// read. spacePositions receives the output positions of spaces inferred from adjustments.
        /// </summary>
        public string DecodeText(byte[] text, List<int> spacePositions)
        {
            StringBuilder builder = new StringBuilder();

            ArrayList tokens;
            if (text[0] == '[')
            {
                // The array elements come back as byte tokens, each then classified as a number or
                // a string.
                tokens = new ArrayList(App.Rendering.PdfLexer.ParseArrayElements(text));
            }
            else
            {
                tokens = new ArrayList();
                tokens.Add(text);
            }
            // Accumulates the counts reported by the ToUnicode decoder and is subtracted from each
            // recorded space position.
            int skipped = 0;

            for (int i = 0; i < tokens.Count; i++)
            {
                byte[] token = (byte[])tokens[i];
                if (App.Rendering.PdfLexer.GetTokenType(token) == App.Rendering.PdfObjectKind.Number)
                {
                    double offset = App.Rendering.PdfLexer.ParseDouble(token);
                    // A negative adjustment larger than 200 thousandths adds one space unless the
                    // output is empty or already ends in a space. For -250, 250/1000 = 0.25 > 0.2
                    // gives a space; -150 or +300 give none.
                    if ((System.Math.Abs(offset) / 1000.0 > 0.2) && (offset < 0) && (builder.Length > 0) && (builder[builder.Length - 1] != ' '))
                    {
                        builder.Append(" ");
                        spacePositions.Add(builder.Length - 1 - skipped);
                    }
                    continue;
                }
                // With a ToUnicode map every string token goes through it, whatever the encoding
                // kind.
                if (this.unicodeMap != null)
                {
                    int consumed;
                    string decoded = this.unicodeMap.Decode(token, this.fontEncoding, this.encoding, out consumed);
                    builder.Append(decoded);
                    skipped += consumed;
                    continue;
                }

                // Single-byte kinds: each byte after the first indexes the code table, and its
                // glyph name is mapped through GlyphListTable to one character; bytes past the
                // table or names not in the list add nothing.
                if ((((this.fontEncoding == EncodingKind.Default) || (this.fontEncoding == EncodingKind.MacExpert)) || (
                     (this.fontEncoding == EncodingKind.Standard) || (this.fontEncoding == EncodingKind.MacRoman))) ||
                    (this.fontEncoding == EncodingKind.WinAnsi))
                {
                    for (int k = 1; k < token.Length; k++)
                    {
                        char ch;
                        if ((k < token.Length) && (token[k] < this.encoding.Length))
                        {
                            string glyphName = this.encoding[token[k]];
                            int index = Array.IndexOf<string>(App.Fonts.GlyphListTable.GlyphNames, glyphName);
                            if ((index != -1) && (index < App.Fonts.GlyphListTable.GlyphUnicodes.Length))
                            {
                                ch = (char)App.Fonts.GlyphListTable.GlyphUnicodes[index];
                                builder.Append(ch);
                            }
                            continue;
                        }
                    }
                }
                else if ((((this.fontEncoding == EncodingKind.IdentityH) || (this.fontEncoding == EncodingKind.UniGbUcs2V)) || (
                          (this.fontEncoding == EncodingKind.UniGbUcs2H) || (this.fontEncoding == EncodingKind.Ucs2))) ||
                         (this.fontEncoding == EncodingKind.IdentityV))
                {
                    // Two-byte kinds read big-endian pairs starting after the first byte and
                    // append each as one UTF-16 unit, so bytes 0x00 0x41 give A. Each step reads j
                    // and j+1, so the pairs must be complete.
                    for (int j = 1; j < token.Length; j += 2)
                    {
                        int code = (token[j] * 0x100) + token[j + 1];
                        char ch2 = (char)code;
                        builder.Append(ch2);
                    }
                }
                else if (this.fontEncoding == EncodingKind.ShiftJis)
                {
                    // The bytes after the first are decoded in one call with a fixed code page;
                    // encoding kinds not listed in these branches add nothing for the token.
                    System.Text.Encoding shiftJis = System.Text.Encoding.GetEncoding(0x3a4);
                    string str = shiftJis.GetString(token, 1, token.Length - 1);
                    builder.Append(str);
                }
            }

            return builder.ToString();
        }

        /// <summary>
        /// Splits text into lines no wider than maxWidth at fontSize and returns at least one line;
        /// lines keep their trailing carriage return.
        /// </summary>
        internal List<string> WrapText(string text, double maxWidth, double fontSize)
        {
            int length = 0;
            StringBuilder builder = new StringBuilder(text);
            // Tabs become four spaces and every line ending becomes a single CR, so
            // GetFittedTextLength handles one break character only.
            builder.Replace("\t", "    ");
            builder.Replace("\r\n", "\r");
            builder.Replace("\n", "\r");
            text = builder.ToString();
            List<string> list = new List<string>();
            // The 0.01 allowance lets a piece that equals maxWidth up to rounding still fit. Each
            // pass removes the fitted prefix, and a zero length, as for empty text, ends the loop.
            while ((length = GetFittedTextLength(text, maxWidth + 0.01f, fontSize)) > 0)
            {
                string line = text.Substring(0, length);
                list.Add(line);
                // For ab followed by a newline, text becomes ab plus CR, the first call fits all
                // three characters, and an empty line is added after it, giving two lines.
                if (length == text.Length)
                {
                    if (line.EndsWith("\r"))
                    {
                        list.Add("");
                    }
                    break;
                }
                text = text.Substring(length);
            }
            // Empty input gives one empty line.
            if (list.Count == 0)
            {
                list.Add("");
            }
            return list;
        }

        /// <summary>
        /// Returns how many leading characters of text fit in maxWidth, counting leading spaces.
        /// Words are kept whole unless the first word alone is too wide. In that case the word is
        /// cut at the last character that fits, keeping at least its first character.
        /// </summary>
        protected virtual int GetFittedTextLength(string text, double maxWidth, double fontSize)
        {
            // A word is a run up to the next space or CR; spaces and CRs are taken one at a time.
            char[] separator = new char[] { ' ' };
            char[] breakChars = new char[] { ' ', '\r' };
            int count = 0;
            double width = 0.0;
            bool breakWord = false;
            bool newLine = true;
            // Leading spaces are added to the result but never measured, so they cannot force a
            // break.
            string remaining = text.TrimStart(separator);
            int leading = text.Length - remaining.Length;
            while (true)
            {
                int index = remaining.IndexOfAny(breakChars);
                string piece;
                int pieceLength;
                if (index < 0)
                {
                    piece = remaining;
                    pieceLength = piece.Length;
                    remaining = "";
                    breakWord = true;
                }
                else
                {
                    // A single space or CR has breakWord false, so it is always taken even when it
                    // overflows.
                    if (index == 0)
                    {
                        pieceLength = 1;
                        breakWord = false;
                    }
                    else
                    {
                        pieceLength = index;
                        breakWord = true;
                    }
                    piece = remaining.Substring(0, pieceLength);
                    remaining = remaining.Substring(pieceLength);
                }
                double pieceWidth = this.MeasureString(piece, fontSize);
                // A word that would overflow ends the line before it, except the first word, which
                // newLine lets through.
                if (breakWord && ((width + pieceWidth) > maxWidth) && !newLine)
                {
                    break;
                }
                width += pieceWidth;
                count += pieceLength;
                if (breakWord && newLine)
                {
                    newLine = false;
                    // The first word is wider than the line: count restarts and counts characters
                    // until the next one would overflow. With maxWidth 10 and characters 4 wide,
                    // abcd fits two, so the result is 2 plus the leading spaces.
                    if (!(pieceWidth <= maxWidth))
                    {
                        double fitted = 0.0;
                        double charWidth = 0.0;
                        for (count = 0; count < piece.Length; count++)
                        {
                            charWidth = this.MeasureString(piece.Substring(count, 1), fontSize);
                            if ((fitted + charWidth) > maxWidth)
                            {
                                break;
                            }
                            fitted += charWidth;
                        }
                        if (count == 0 && piece.Length > 0)
                            count = 1;
                        break;
                    }
                }
                // A CR ends the line after being counted, so it stays at the end of that line.
                if ((piece != "") && (piece[0] == '\r'))
                {
                    break;
                }
                if (remaining == "")
                {
                    break;
                }
            }
            return (count + leading);
        }

        /// <summary>
        /// Sums MeasureChar over each UTF-16 character; an empty string gives 0.
        /// </summary>
        internal double MeasureString(string text, double fontSize)
        {
            double num = 0.0;
            for (int i = 0; i < text.Length; i++)
            {
                num += this.MeasureChar(text[i], fontSize);
            }
            return num;
        }

        /// <summary>
        /// Width of one character at fontSize in units where 1000 equals fontSize: width 600 at
        /// size 12 gives 600 times 12 divided by 1000, which is 7.2.
        /// </summary>
        internal double MeasureChar(int charCode, double fontSize)
        {
            int num = 0x3e8;
            // CID fonts look up CID: plus the code; a missing table or key keeps the default of
            // 1000.
            if (this.IsCidFont)
            {
                if (this.CidWidths != null)
                {
                    string key = "CID:" +
                                 charCode.ToString(CultureInfo.InvariantCulture);
                    if (this.CidWidths[key] != null)
                    {
                        num = (int)this.CidWidths[key];
                    }
                }
            }
            else
            {
                // Simple fonts index Widths by the code cast to byte, so only the low 8 bits count
                // and 0x0141 reads entry 0x41; the stored width is truncated to an integer.
                num = (int)this.Widths[(byte)charCode];
            }
            double d = fontSize*num;
            return (d/1000.0);
        }
    }
}
