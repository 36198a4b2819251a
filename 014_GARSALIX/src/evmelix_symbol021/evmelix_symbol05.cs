/*
 * Builds a font description from a PDF font dictionary, decodes the bytes of strings drawn in that
 * font into text, and measures and wraps text using the font's advance widths. The static
 * evmelix_symbol01 loaders read the /BaseFont, /Encoding, /Subtype, /FontDescriptor, width and
 * /ToUnicode entries. They parse any embedded, built-in or substitute font program into a
 * rasterizer and fill the private fields through the properties. dbl then reads fontEncoding,
 * encoding and unicodeDisplayCharset to turn bytes into a string. The line wrapper calls the fit
 * method once per line, and the fit method sums per-character widths taken from Widths for simple
 * fonts or from CidWidths for composite ones.
 */
using System;
using System.IO;
using System.Drawing;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace evmelix_symbol021 {
    /// <summary>
    /// Holds one loaded font: its names, encoding tables, metrics, widths, the display character
    /// maps used for decoding, and the rasterizer built for drawing. The empty constructor leaves
    /// every field at its default. The static evmelix_symbol01 loaders fill them.
    /// </summary>
    internal class evmelix_symbol05 {
        private string baseFont;
        private string fontName;
        /// <summary>
        /// Advance widths for the 256 single-byte codes, indexed by code, in thousandths of the
        /// font size. They are only read when the font is not composite.
        /// </summary>
        private double[] widths;
        /// <summary>
        /// Filled from the mapping names derived from the glyph names, or replaced by
        /// AnsiDisplayCharset when a /ToUnicode map parses.
        /// </summary>
        private string[] mappings;
        /// <summary>
        /// Glyph name for each character code. dbl indexes it with each byte in the single-byte
        /// decoding path.
        /// </summary>
        private string[] encoding;
        private global::evmelix_symbol061.evmelix_symbol001 fontEncoding;
        /// <summary>
        /// Set true only for Type0 fonts. It makes the width lookup use CidWidths instead of
        /// Widths.
        /// </summary>
        private bool isComposite;
        /// <summary>
        /// Per-CID widths keyed by strings of the form CID: followed by the decimal code, built
        /// from a /W entry. It is null when the font has none, and composite characters then
        /// measure 1000.
        /// </summary>
        private Hashtable cidWidths = null;
        /// <summary>
        /// Zero means no cap height was read. The CapHeight getter then falls back to ascent.
        /// </summary>
        private double capHeight = 0;
        private double missingWidth;
        /// <summary>
        /// The /DW value of a CID font, 1000 when absent. It is also handed to the /W parser.
        /// </summary>
        private double defaultWidth = 0;
        private double ascent;
        private double descent;
        /// <summary>
        /// Display text for each single-byte code, 256 entries. The loader fills it from the
        /// /ToUnicode map, from the glyph names, or as a last resort from code page 1252.
        /// </summary>
        private string[] ansiDisplayCharset = null;
        /// <summary>
        /// The parsed /ToUnicode map. When present, dbl gives every string part to it instead of
        /// using the encoding tables.
        /// </summary>
        private global::evmelix_symbol061.evmelix_symbol05 unicodeDisplayCharset = null;
        /// <summary>
        /// FirstChar and LastChar bound the /Widths array of a simple font; the /Widths loop in the
        /// loader shows how.
        /// </summary>
        private int firstChar = 0;
        private int lastChar = 0;
        /// <summary>
        /// Raw bytes of a /CIDToGIDMap stream for CIDFontType2 fonts. It stays null when that entry
        /// is not a stream.
        /// </summary>
        private byte[] cidToGidMap = null;
        /// <summary>
        /// Glyph renderer built from the embedded, built-in or substitute font program. After each
        /// assignment in the loader its Encoding is set to match FontEncoding.
        /// </summary>
        private evmelix_symbol091.evmelix_symbol031 rasterizer = null;

        public evmelix_symbol05() {
        }

        public string BaseFont {
            get { return baseFont; }
            set { baseFont = value; }
        }

        public string FontName {
            get { return fontName; }
            set { fontName = value; }
        }

        public double[] Widths {
            get { return widths; }
            set { widths = value; }
        }

        public string[] Mappings {
            get { return mappings; }
            set { mappings = value; }
        }

        public string[] Encoding {
            get { return encoding; }
            set { encoding = value; }
        }

        internal global::evmelix_symbol061.evmelix_symbol001 FontEncoding {
            get { return fontEncoding; }
            set { fontEncoding = value; }
        }

        public bool IsComposite {
            get { return isComposite; }
            set { isComposite = value; }
        }

        public Hashtable CidWidths {
            get { return cidWidths; }
            set { cidWidths = value; }
        }

        public double CapHeight {
            // A descriptor whose /CapHeight is 0 or missing leaves capHeight at 0, so the getter
            // returns the ascent. For example, Ascent 718 with no CapHeight reads back 718.
            get {
                if (capHeight != 0)
                    return capHeight;
                return ascent;
            }
            set { capHeight = value; }
        }

        public double MissingWidth {
            get { return missingWidth; }
            set { missingWidth = value; }
        }

        public double DefaultWidth {
            get { return defaultWidth; }
            set { defaultWidth = value; }
        }

        public double Ascent {
            get { return ascent; }
            set { ascent = value; }
        }

        public double Descent {
            get { return descent; }
            set { descent = value; }
        }

        public string[] AnsiDisplayCharset {
            get { return ansiDisplayCharset; }
            set { ansiDisplayCharset = value; }
        }

        public global::evmelix_symbol061.evmelix_symbol05 UnicodeDisplayCharset {
            get { return unicodeDisplayCharset; }
            set { unicodeDisplayCharset = value; }
        }

        public int FirstChar {
            get { return firstChar; }
            set { firstChar = value; }
        }

        public int LastChar {
            get { return lastChar; }
            set { lastChar = value; }
        }

        public byte[] CidToGidMap {
            get { return cidToGidMap; }
            set { cidToGidMap = value; }
        }

        public evmelix_symbol091.evmelix_symbol031 Rasterizer {
            get { return rasterizer; }
            set { rasterizer = value; }
        }

        /// <summary>
        /// Loads a font together with its rasterizer. Any exception becomes a null result through
        /// the overload below.
        /// </summary>
        public static evmelix_symbol05
        evmelix_symbol01(global::evmelix_symbol05.aj fontDictionary) {
            return evmelix_symbol01(fontDictionary, true);
        }

        /// <summary>
        /// Loads without a map of substitute font files, so fallback fonts come only from the
        /// system font lookup. Any exception raised while loading is caught here and turned into a
        /// null return.
        /// </summary>
        public static evmelix_symbol05
        evmelix_symbol01(global::evmelix_symbol05.aj fontDictionary, bool
        loadRasterizer) {
            try {
                return evmelix_symbol01
                    (fontDictionary, loadRasterizer, null);
            } catch {
                return null;
            }
        }

        /// <summary>
        /// Main loader. It starts from defaults (Helvetica, StandardEncoding, every width 750) and
        /// resolves the encoding. It then branches on /Subtype to read descriptor metrics and to
        /// build a rasterizer from /FontFile, /FontFile2, /FontFile3 or a built-in standard font. A
        /// Type0 font is replaced by a recursive load of its first descendant. If no rasterizer
        /// results, a substitute font is loaded. Differences, widths, CID data and display charsets
        /// are settled last. Type3 fonts are fully processed but yield null. Parse failures are
        /// thrown as evmelix_symbol08, with the base font name and subtype in the message.
        /// </summary>
        public static evmelix_symbol05
        evmelix_symbol01(global::evmelix_symbol05.aj fontDictionary, bool
        loadRasterizer, Dictionary<string, string>
        fontFiles) {
            Hashtable cidWidthTable = null;
            byte[] gidMap = null;
            evmelix_symbol05 font =
                new evmelix_symbol05();
            // Every code starts at 750 so that text still measures when no width source below
            // replaces this array.
            font.Widths = new double[256];
            for (int i = 0;
                    i < font.Widths.Length;
                    i++)
                font.Widths[i] = 750;
            font.FontName = "Helvetica";
            font.FontEncoding = global::evmelix_symbol061.evmelix_symbol001.
                            StandardEncoding;
            // The raw name keeps its leading character, which Substring(1) drops before the rest
            // passes through pq.
            string baseFontName =
                fontDictionary.evmelix_symbol01
                ("/BaseFont", "");
            if (baseFontName.Length > 0) {
                font.FontName =
                    global::evmelix_symbol051.evmelix_symbol01.pq(baseFontName.Substring
                                            (1));
                font.BaseFont = font.FontName;
                // BaseFont keeps only what follows the first '+'. A name such as XYZABC+MyFont
                // gives BaseFont MyFont, while FontName keeps XYZABC+MyFont.
                int plusIndex =
                    font.BaseFont.IndexOf("+");
                if (plusIndex != -1)
                    font.BaseFont =
                        font.BaseFont.Substring
                        (plusIndex + 1);
            }
            // Differences stays null unless an encoding dictionary supplies it. A symbolic
            // TrueType or OpenType program later clears it again.
            global::evmelix_symbol011.ah differences = null;
            string encodingName = "";
            if (fontDictionary["/Encoding"] != null) {
                // An /Encoding value of type evmelix_symbol09 is read as a string and resolved
                // directly by dbo. Any other value is read as an encoding dictionary.
                if (fontDictionary["/Encoding"] is global::evmelix_symbol03.evmelix_symbol09) {
                    encodingName =
                        fontDictionary.evmelix_symbol01("/Encoding",
                                "");
                    font.FontEncoding = global::evmelix_symbol081.evmelix_symbol07.dbo
                                                            (encodingName);
                } else {
                    global::evmelix_symbol05.aj encodingDictionary =
                        fontDictionary.evmelix_symbol01("/Encoding",
                                (global::evmelix_symbol05.aj)null);
                    if (encodingDictionary != null) {
                        string type =
                            encodingDictionary.evmelix_symbol01("/Type",
                                    "");
                        // For an embedded CMap only /DLIdent-H is recognised, and it becomes
                        // /Identity-H. Any other CMap name leaves encodingName empty, which then
                        // resolves as /StandardEncoding.
                        if (type == "/CMap") {
                            string cmapName =
                                encodingDictionary.evmelix_symbol01
                                ("/CMapName", "");
                            if (cmapName == "/DLIdent-H")
                                encodingName = "/Identity-H";
                        } else
                            encodingName =
                                encodingDictionary.evmelix_symbol01
                                ("/BaseEncoding", "");
                        // A missing /BaseEncoding also falls back to /StandardEncoding. The
                        // dictionary's /Differences array is kept for the glyph-name step near the
                        // end.
                        font.FontEncoding =
                            global::evmelix_symbol081.evmelix_symbol07.dbo
                            (encodingName == "" ?
                             "/StandardEncoding" : encodingName);
                        differences =
                            encodingDictionary.evmelix_symbol01
                            ("/Differences", (global::evmelix_symbol011.ah)null);
                    }
                }
            }
            // These names force WinAnsiEncoding whatever /Encoding said. The test uses FontName,
            // which still carries any '+' prefix, and Wingdings matches anywhere in the name.
            if (font.FontName == "Symbol" ||
                    font.FontName == "ZapfDingbats" ||
                    font.FontName.IndexOf("Wingdings") != -1)
                font.FontEncoding = global::evmelix_symbol061.evmelix_symbol001.
                                                        WinAnsiEncoding;
            // Initial glyph names per code for the chosen encoding. Embedded CFF or Type 1
            // encodings, symbolic CID: names and Differences may later replace them, and the
            // substitute width step reads them.
            string[] glyphNames =
                global::evmelix_symbol081.evmelix_symbol07.evmelix_symbol00
                (font.FontEncoding);
            // The subtype without its first character, so /TrueType becomes TrueType. The branches
            // below compare against these bare names.
            string subtype =
                fontDictionary.evmelix_symbol01("/Subtype", "");
            if (subtype.Length > 0) {
                subtype = subtype.Substring(1);
            } else
                subtype = "";
            // flags holds the descriptor /Flags. standardFontIndex stays -1 unless a built-in
            // standard font matches, and once set it selects the standard width table near the
            // end.
            int flags = 0;
            int standardFontIndex = -1;
            if (subtype == "Type1" ||
                    subtype == "CIDFontType0") {
                // With a descriptor present, the metrics come from it and default to 0 when an
                // entry is missing.
                if (fontDictionary["/FontDescriptor"] != null) {
                    global::evmelix_symbol05.aj descriptor =
                        fontDictionary.evmelix_symbol01
                        ("/FontDescriptor", (global::evmelix_symbol05.aj)null);
                    font.Ascent =
                        descriptor.evmelix_symbol06("/Ascent", 0d);
                    font.Descent =
                        descriptor.evmelix_symbol06("/Descent", 0d);
                    font.CapHeight =
                        descriptor.evmelix_symbol06
                        ("/CapHeight", 0d);
                    font.MissingWidth =
                        descriptor.evmelix_symbol06
                        ("/MissingWidth", 0d);
                    flags =
                        descriptor.evmelix_symbol01
                        ("/Flags", 0);
                    // An embedded /FontFile is decoded through its own /Filter, parsed by dbz, and
                    // passed to am, whose instance becomes Rasterizer. The memory stream is closed
                    // once parsing is done.
                    if (descriptor["/FontFile"] != null) {
                        if (loadRasterizer) {
                            evmelix_symbol02.ai fontFile =
                                descriptor["/FontFile"] as
                                evmelix_symbol02.ai;
                            byte[] fontData =
                                global::evmelix_symbol051.evmelix_symbol01.
                                evmelix_symbol00(fontFile.Stream,
                                        fontFile.Dictionary.evmelix_symbol01
                                        ("/Filter", ""));
                            MemoryStream fontStream =
                                new MemoryStream(fontData);
                            global::evmelix_symbol04.evmelix_symbol061 type1Parser =
                                new global::evmelix_symbol04.evmelix_symbol061
                            (fontStream);
                            type1Parser.dbz();
                            fontStream.Close();
                            fontStream = null;
                            global::evmelix_symbol081.am type1Rasterizer =
                                new global::evmelix_symbol081.am
                            (type1Parser);
                            font.Rasterizer = type1Rasterizer;
                            font.Rasterizer.Encoding =
                                font.FontEncoding;
                            // When dav accepts encodingName, the font program's own encoding
                            // replaces glyphNames.
                            if (global::evmelix_symbol051.evmelix_symbol01.dav
                                    (encodingName)) {
                                glyphNames =
                                    type1Parser.Encoding;
                            }
                        }
                    }
                    // A /FontFile3 program is treated as OpenType when its /Subtype says so, and
                    // otherwise as a bare CFF program. Unlike the TrueType branch below, this
                    // branch does not check the data's leading bytes.
                    if (descriptor["/FontFile3"] != null) {
                        if (loadRasterizer) {
                            evmelix_symbol02.ai fontFile =
                                descriptor["/FontFile3"] as
                                evmelix_symbol02.ai;
                            byte[] fontData =
                                global::evmelix_symbol051.evmelix_symbol01.
                                evmelix_symbol00(fontFile.Stream,
                                        fontFile.Dictionary.evmelix_symbol01
                                        ("/Filter", ""));
                            MemoryStream fontStream =
                                new MemoryStream(fontData);
                            evmelix_symbol091.evmelix_symbol031 fontRasterizer =
                                null;
                            string fontFileSubtype =
                                fontFile.Dictionary.evmelix_symbol01
                                ("/Subtype", "");
                            if (fontFileSubtype == "/OpenType") {
                                global::evmelix_symbol041.evmelix_symbol031
                                openTypeParser = null;
                                try {
                                    openTypeParser =
                                        new global::evmelix_symbol041.evmelix_symbol031
                                    (fontStream,
                                     baseFontName);
                                    openTypeParser.dbu();
                                    fontStream.Close();
                                    fontStream = null;
                                } catch (Exception exception) {
                                    // Parse failures are rethrown with the font name and subtype,
                                    // keeping the original exception as the inner one. Through the
                                    // two-argument loader they end as a null font.
                                    string message = "Error " +
                                                                   "parsing font: " + baseFontName + ", " + subtype;
                                    throw new evmelix_symbol08
                                    (message,
                                     exception);
                                }
                                // The evmelix_symbol09 rasterizer receives the descriptor flags
                                // read above.
                                fontRasterizer =
                                    new global::evmelix_symbol06.
                                evmelix_symbol09(openTypeParser,
                                                     flags);
                                // With CFF outlines, the CFF encoding replaces glyphNames when dav
                                // accepts encodingName or when bit value 4 of flags is set. Other
                                // outlines switch to CID: names only when the rasterizer reports a
                                // symbolic font.
                                if (
                                    openTypeParser.CffOutlines == true) {
                                    if (global::evmelix_symbol051.evmelix_symbol01.dav
                                            (encodingName) ||
                                            (flags & 4) ==
                                            4) {
                                        glyphNames =
                                            openTypeParser.CffParser.Encoding;
                                    }
                                } else {
                                    if ((fontRasterizer as
                                            global::evmelix_symbol06.
                                            evmelix_symbol09).IsSymbolicFont) {
                                        // Each of the 256 codes becomes CID: plus its decimal
                                        // value, so code 65 gives CID:65. Differences is dropped
                                        // so the later step cannot rename these entries.
                                        for (int code = 0;
                                                code < 256;
                                                code++) {
                                            glyphNames
                                            [code] =
                                                "CID:" + code.ToString
                                                (CultureInfo.
                                                 InvariantCulture);
                                        }
                                        differences = null;
                                    }
                                }
                            }
                            else {
                                // A failing bare CFF parse is swallowed and leaves fontRasterizer
                                // null. The null check below then skips setting the encoding, and
                                // the substitute step can still supply a rasterizer.
                                try {
                                    global::evmelix_symbol07.evmelix_symbol01
                                    cffParser =
                                        new global::evmelix_symbol07.evmelix_symbol01
                                    (fontStream);
                                    cffParser.dbb();
                                    fontStream.Close();
                                    fontStream = null;
                                    if (global::evmelix_symbol051.evmelix_symbol01.dav
                                            (encodingName)) {
                                        glyphNames =
                                            cffParser.Encoding;
                                    }
                                    fontRasterizer = new
                                                            evmelix_symbol091.
                                                                evmelix_symbol09
                                                            (cffParser);
                                } catch {
                                }
                            }
                            font.Rasterizer =
                                fontRasterizer;
                            if (font.Rasterizer != null)
                                font.Rasterizer.Encoding =
                                    font.FontEncoding;
                        }
                    }
                } else {
                    // Without a descriptor, sr is searched for the first entry containing FontName
                    // followed by '*'. For example, FontName Helvetica matches an entry containing
                    // Helvetica*.
                    for (int index = 0;
                            index < global::evmelix_symbol081.evmelix_symbol07.sr.Length;
                            index++) {
                        if (global::evmelix_symbol081.evmelix_symbol07.sr[
                                    index].IndexOf
                                (font.FontName + "*") !=
                                -1) {
                            standardFontIndex = index;
                            break;
                        }
                    }
                    // The matching index supplies Ascent, Descent and CapHeight from su, sv and
                    // sw, and later selects the width table.
                    if (standardFontIndex >= 0) {
                        font.Ascent =
                            global::evmelix_symbol081.evmelix_symbol07.su[standardFontIndex];
                        font.Descent =
                            global::evmelix_symbol081.evmelix_symbol07.sv[standardFontIndex];
                        font.CapHeight =
                            global::evmelix_symbol081.evmelix_symbol07.sw[standardFontIndex];
                        // Only when a rasterizer is wanted is FontName replaced by the ss entry at
                        // that index. The stream returned for that name is then parsed and wrapped
                        // in al.
                        if (loadRasterizer) {
                            font.FontName =
                                global::evmelix_symbol081.evmelix_symbol07.ss[
                                    standardFontIndex];
                            MemoryStream standardFontStream =
                                global::evmelix_symbol081.evmelix_symbol07.
                                evmelix_symbol00
                                (font.
                                 FontName, 0);
                            global::evmelix_symbol041.
                            evmelix_symbol031
                            standardFontParser = null;
                            try {
                                standardFontParser =
                                    new global::evmelix_symbol041.evmelix_symbol031(standardFontStream,
                                            baseFontName);
                                standardFontParser.dbu();
                                standardFontStream.Close();
                                standardFontStream = null;
                            } catch (Exception exception) {
                                string
                                message =
                                    "Error parsing " + "font: " + baseFontName + ", " +
                                    subtype;
                                throw new
                                evmelix_symbol08(message,
                                                     exception);
                            }
                            font.Rasterizer = new evmelix_symbol02.al
                            (standardFontParser,
                             flags);
                            font.Rasterizer.Encoding =
                                font.FontEncoding;
                        }
                    }
                }
            }
            // flags is cleared here, so a value read in the Type1 branch reaches neither the
            // substitute lookup nor the substitute rasterizer. Only the TrueType branch below sets
            // it again.
            flags = 0;
            // TrueType and CIDFontType2 fonts read the same descriptor metrics as the Type1
            // branch.
            if (subtype == "TrueType" || subtype ==
                    "CIDFontType2") {
                if (fontDictionary["/FontDescriptor"] != null) {
                    global::evmelix_symbol05.aj
                    descriptor =
                        fontDictionary.evmelix_symbol01("/FontDescriptor",
                                (global::evmelix_symbol05.aj)null);
                    font.Ascent =
                        descriptor.evmelix_symbol06
                        ("/Ascent", 0d);
                    font.Descent =
                        descriptor.evmelix_symbol06
                        ("/Descent", 0d);
                    font.CapHeight =
                        descriptor.evmelix_symbol06
                        ("/CapHeight", 0d);
                    font.MissingWidth =
                        descriptor.evmelix_symbol06
                        ("/MissingWidth", 0d);
                    flags =
                        descriptor.evmelix_symbol01
                        ("/Flags", 0);
                    // /FontFile2 is always parsed with dbu and drawn with al, which receives the
                    // flags read just above.
                    if (descriptor["/FontFile2"] != null) {
                        if (loadRasterizer) {
                            evmelix_symbol02.ai
                            fontFile =
                                descriptor["/FontFile2"] as evmelix_symbol02.ai;
                            byte[] fontData =
                                global::evmelix_symbol051.evmelix_symbol01.
                                evmelix_symbol00(fontFile.Stream,
                                        fontFile.Dictionary.evmelix_symbol01
                                        ("/Filter", ""));
                            MemoryStream fontStream =
                                new MemoryStream(fontData);
                            global::evmelix_symbol041.
                            evmelix_symbol031
                            trueTypeParser = null;
                            try {
                                trueTypeParser =
                                    new global::evmelix_symbol041.evmelix_symbol031(fontStream,
                                            baseFontName);
                                trueTypeParser.dbu();
                                fontStream.Close();
                                fontStream = null;
                            } catch (Exception exception) {
                                string message = "Error " +
                                                               "parsing font: " + baseFontName + ", " + subtype;
                                throw new
                                evmelix_symbol08(message,
                                                     exception);
                            }
                            evmelix_symbol02.al trueTypeRasterizer =
                                new evmelix_symbol02.al
                            (trueTypeParser,
                             flags);
                            font.Rasterizer =
                                trueTypeRasterizer;
                            font.Rasterizer.Encoding =
                                font.FontEncoding;
                            // A symbolic program gets CID: names for all 256 codes and loses
                            // Differences, exactly as in the OpenType case.
                            if (trueTypeRasterizer.IsSymbolicFont) {
                                for (int code = 0;
                                        code < 256;
                                        code++) {
                                    glyphNames[
                                        code] =
                                            "CID:" + code.ToString
                                            (CultureInfo.
                                             InvariantCulture);
                                }
                                differences = null;
                            }
                        }
                    }
                    if (descriptor["/FontFile3"] != null) {
                        if (loadRasterizer) {
                            evmelix_symbol02.ai
                            fontFile =
                                descriptor["/FontFile3"] as evmelix_symbol02.ai;
                            byte[] fontData =
                                global::evmelix_symbol051.evmelix_symbol01.
                                evmelix_symbol00(fontFile.Stream,
                                        fontFile.Dictionary.evmelix_symbol01
                                        ("/Filter", ""));
                            MemoryStream fontStream =
                                new MemoryStream(fontData);
                            evmelix_symbol091.evmelix_symbol031 fontRasterizer =
                                null;
                            string fontFileSubtype =
                                fontFile.Dictionary.evmelix_symbol01
                                ("/Subtype", "");
                            // Besides /Subtype /OpenType, the first four bytes of the decoded data
                            // are compared with a fixed signature, so a matching program labelled
                            // otherwise still takes the OpenType path.
                            if (fontFileSubtype == "/OpenType" ||
                                    (fontData[0] == 0x4F && fontData[1] == 0x54 &&
                                     fontData[2] == 0x54 && fontData[3] == 0x4F)) {
                                global::evmelix_symbol041.
                                evmelix_symbol031
                                openTypeParser = null;
                                try {
                                    openTypeParser =
                                        new global::evmelix_symbol041.evmelix_symbol031(fontStream,
                                                baseFontName);
                                    openTypeParser.dbu();
                                    fontStream.Close();
                                    fontStream = null;
                                } catch (Exception exception) {
                                    string message = "Error " +
                                                                   "parsing font: " + baseFontName + ", " + subtype;
                                    throw new evmelix_symbol08
                                    (message,
                                     exception);
                                }
                                fontRasterizer =
                                    new global::evmelix_symbol06.
                                evmelix_symbol09(openTypeParser,
                                                     flags);
                                if (
                                    openTypeParser.CffOutlines == true) {
                                    if (global::evmelix_symbol051.evmelix_symbol01.dav
                                            (encodingName) ||
                                            (flags & 4) ==
                                            4) {
                                        glyphNames =
                                            openTypeParser.CffParser.Encoding;
                                    }
                                } else {
                                    if ((fontRasterizer as
                                            global::evmelix_symbol06.
                                            evmelix_symbol09).IsSymbolicFont) {
                                        for (int code = 0;
                                                code < 256;
                                                code++) {
                                            glyphNames
                                            [code] =
                                                "CID:" + code.ToString
                                                (CultureInfo.
                                                 InvariantCulture);
                                        }
                                        differences = null;
                                    }
                                }
                            } else {
                                // As in the Type1 branch, a failing bare CFF parse is ignored and
                                // leaves the rasterizer null for the substitute step.
                                try {
                                    global::evmelix_symbol07.evmelix_symbol01
                                    cffParser =
                                        new global::evmelix_symbol07.evmelix_symbol01
                                    (fontStream);
                                    cffParser.dbb();
                                    fontStream.Close();
                                    fontStream = null;
                                    if (global::evmelix_symbol051.evmelix_symbol01.dav
                                            (encodingName)) {
                                        glyphNames =
                                            cffParser.Encoding;
                                    }
                                    fontRasterizer = new
                                                            evmelix_symbol091.
                                                                evmelix_symbol09
                                                            (cffParser);
                                } catch {
                                }
                            }
                            font.Rasterizer =
                                fontRasterizer;
                            if (font.Rasterizer != null)
                                font.Rasterizer.Encoding =
                                    font.FontEncoding;
                        }
                    }
                }
            }
            // A Type0 font is rebuilt from its first /DescendantFonts element. An element of type
            // ai contributes its Dictionary; otherwise the element itself is used.
            if (subtype == "Type0" &&
                    fontDictionary["/DescendantFonts"] != null) {
                global::evmelix_symbol011.ah descendantFonts =
                    fontDictionary["/DescendantFonts"] as global::evmelix_symbol011.ah;
                global::evmelix_symbol05.aj
                descendantDictionary = null;
                evmelix_symbol02.ai
                descendantStream =
                    descendantFonts[0] as evmelix_symbol02.ai;
                if (descendantStream != null) {
                    descendantDictionary =
                        descendantStream.Dictionary;
                }
                if (descendantDictionary == null) {
                    descendantDictionary =
                        descendantFonts[0] as global::evmelix_symbol05.aj;
                }
                // The parent's encoding is saved because the recursive call works out its own. It
                // is written back onto both the font and its rasterizer afterwards.
                global::evmelix_symbol061.evmelix_symbol001 parentEncoding =
                    font.FontEncoding;
                // The recursive call always loads a rasterizer whatever loadRasterizer says, and
                // it passes fontFiles along. It replaces font entirely, so everything set on the
                // parent object so far is discarded except the encoding restored next.
                font =
                    evmelix_symbol01(descendantDictionary, true,
                                         fontFiles);
                font.FontEncoding = parentEncoding;
                font.Rasterizer.Encoding =
                    parentEncoding;
            }
            // When a non-Type0 font still has no rasterizer, a substitute is loaded, but only if
            // loadRasterizer is true. Otherwise Rasterizer stays null.
            if (font.Rasterizer == null &&
                    subtype != "Type0") {
                if (loadRasterizer) {
                    // ordering comes from /CIDSystemInfo /Ordering and is only passed to the
                    // system font lookup below.
                    string ordering = "";
                    global::evmelix_symbol05.aj
                    systemInfo =
                        fontDictionary.evmelix_symbol01("/CIDSystemInfo",
                                (global::evmelix_symbol05.aj)null);
                    if (systemInfo != null) {
                        ordering =
                            systemInfo.evmelix_symbol01
                            ("/Ordering", "");
                    }
                    global::evmelix_symbol041.
                    evmelix_symbol031
                    substituteParser = null;
                    // A path is looked up in fontFiles by FontName first and then under the * key.
                    // An existing file is opened read-only with read sharing and parsed, and a
                    // parse failure is rethrown as in the embedded cases.
                    if (fontFiles != null) {
                        string fontFilePath = "";
                        if (fontFiles.ContainsKey
                                (font.FontName)) {
                            fontFilePath = fontFiles[
                                                        font.FontName];
                        }
                        if (fontFilePath == "" &&
                                fontFiles.ContainsKey("*")) {
                            fontFilePath =
                                fontFiles["*"];
                        }
                        if (File.Exists(fontFilePath)) {
                            FileStream
                            fileStream =
                                new FileStream(fontFilePath,
                                               FileMode.Open,
                                               FileAccess.Read, FileShare.Read);
                            try {
                                substituteParser =
                                    new global::evmelix_symbol041.evmelix_symbol031(fileStream,
                                            baseFontName);
                                substituteParser.dbu();
                                fileStream.Close();
                                fileStream = null;
                            } catch (Exception exception) {
                                string message = "Error " +
                                                               "parsing font: " + baseFontName + ", " + subtype;
                                throw new
                                evmelix_symbol08(message,
                                                     exception);
                            }
                        }
                    }
                    // When no usable file was found, the system font lookup turns FontName, flags
                    // and ordering into a font name and a FontStyle. The parser is then built from
                    // that name with no stream.
                    if (substituteParser == null) {
                        FontStyle style = FontStyle.Regular;
                        string systemFontName =
                            global::evmelix_symbol081.evmelix_symbol07.evmelix_symbol00
                            (font.FontName,
                             flags,
                             ordering,
                             out style);
                        try {
                            substituteParser =
                                new global::evmelix_symbol041.evmelix_symbol031((
                                            Stream)
                                        null,
                                        systemFontName,
                                        style);
                            substituteParser.dbu();
                        } catch (Exception exception) {
                            string message = "Error " +
                                                           "parsing font: " + baseFontName + ", " + subtype;
                            throw new
                            evmelix_symbol08(message,
                                                 exception);
                        }
                    }
                    font.Rasterizer = new evmelix_symbol02.al
                    (substituteParser,
                     flags);
                    font.Rasterizer.Encoding =
                        font.FontEncoding;
                    // Widths are rebuilt from the substitute program. Each code's glyph name is
                    // resolved by dbx, and its width is read by evmelix_symbol00. A name giving
                    // index -1 leaves that code at 0 rather than 750, because the new array starts
                    // zeroed. These names do not yet include Differences.
                    font.Widths = new double[256];
                    for (int code = 0;
                            code <
                            font.Widths.Length;
                            code++) {
                        int glyphIndex =
                            substituteParser.dbx
                            (glyphNames[
                                 code]);
                        if (glyphIndex != -1) {
                            font.Widths[
                                code]
                                = substituteParser.evmelix_symbol00
                                  (glyphIndex);
                        }
                    }
                }
            }
            // Differences rename entries of glyphNames through the static helper, using FontName.
            // This runs after the substitute widths but before the standard widths and the mapping
            // names.
            if (differences != null) {
                glyphNames =
                    global::evmelix_symbol081.evmelix_symbol07.evmelix_symbol00
                    (font.FontName,
                     glyphNames, differences);
            }
            // A matched built-in standard font replaces Widths with its table, looked up by the
            // final glyph names.
            if (standardFontIndex >= 0) {
                font.Widths =
                    global::evmelix_symbol081.evmelix_symbol07.evmelix_symbol00
                    (standardFontIndex,
                     glyphNames);
            }
            // mappingNames comes from the final glyph names. It becomes Mappings for non-Type0
            // fonts unless a /ToUnicode map replaces it.
            string[] mappingNames =
                global::evmelix_symbol081.evmelix_symbol07.evmelix_symbol00
                (glyphNames);
            // CID fonts take /DW as their default width, 1000 when missing. /W is parsed from its
            // text form into cidWidthTable, which later becomes CidWidths.
            if (subtype == "CIDFontType0") {
                font.DefaultWidth =
                    fontDictionary.evmelix_symbol06("/DW", 1000d);
                if (fontDictionary["/W"] != null) {
                    cidWidthTable =
                        global::evmelix_symbol081.evmelix_symbol07.evmelix_symbol00
                        (fontDictionary["/W"
                                              ].ToString(),
                         font.DefaultWidth);
                }
            } else if (subtype == "CIDFontType2") {
                font.DefaultWidth =
                    fontDictionary.evmelix_symbol06
                    ("/DW", 1000d);
                if (fontDictionary["/W"] != null) {
                    cidWidthTable =
                        global::evmelix_symbol081.evmelix_symbol07.evmelix_symbol00
                        (fontDictionary["/W"
                                              ].ToString(),
                         font.DefaultWidth);
                }
                // Only a /CIDToGIDMap stream is decoded. Any other value fails the ai cast and
                // leaves gidMap null.
                evmelix_symbol02.ai
                gidMapStream =
                    fontDictionary["/CIDToGIDMap"] as
                    evmelix_symbol02.ai;
                if (gidMapStream != null) {
                    gidMap = global::evmelix_symbol051.evmelix_symbol01.
                                           evmelix_symbol00
                                           (gidMapStream.Stream,
                                            gidMapStream.Dictionary.evmelix_symbol01
                                            ("/Filter", ""));
                }
            } else {
                // Simple fonts, and Type0 parents, whose subtype matches neither CID case, read
                // /FirstChar and /LastChar. Both are 0 when absent.
                font.FirstChar =
                    fontDictionary.evmelix_symbol01("/FirstChar",
                            0);
                font.LastChar =
                    fontDictionary.evmelix_symbol01("/LastChar", 0);
                // With /Widths present, the array is rebuilt. All 256 codes start at 0, or at 600
                // when FontName contains Courier. The listed widths are then placed from FirstChar
                // on. Without /Widths, the earlier widths stay.
                if (fontDictionary["/Widths"] != null) {
                    font.Widths = new double[256];
                    if (font.FontName.IndexOf("Courier") !=
                            -1) {
                        for (int code = 0;
                                code <
                                font.Widths.Length;
                                code++) {
                            font.Widths[
                                code] = 600;
                        }
                    }
                    double[] fontWidths =
                        (fontDictionary["/Widths"] as
                         global::evmelix_symbol011.ah)
                        .cya();
                    for (int index = 0;
                            index <
                            fontWidths.Length;
                            index++) {
                        // Entry i goes to code i + FirstChar, and codes outside 0..255 are
                        // skipped. Entries past LastChar are written as 0. For example, FirstChar
                        // 32, LastChar 34 and five widths set codes 32 to 34 from the array and
                        // zero codes 35 and 36.
                        if (index +
                                font.FirstChar < 0 ||
                                index +
                                font.FirstChar >=
                                font.Widths.Length)
                            continue;
                        if (index +
                                font.FirstChar <=
                                font.LastChar) {
                            font.Widths[
                                index +
                                font.FirstChar
                            ]
                                = fontWidths[
                                      index];
                        } else {
                            font.Widths[
                                index +
                                font.FirstChar
                            ] = 0;
                        }
                    }
                }
            }
            // Only non-Type0 fonts receive the encoding tables and CID data computed here. A Type0
            // font keeps those from its descendant and is marked composite.
            if (subtype != "Type0") {
                font.Mappings = mappingNames;
                font.Encoding = glyphNames;
                font.IsComposite = false;
                font.CidWidths = cidWidthTable;
                font.CidToGidMap = gidMap;
            } else {
                font.IsComposite = true;
            }
            // A /ToUnicode stream is decoded and parsed into UnicodeDisplayCharset, and its dbi
            // result becomes both AnsiDisplayCharset and Mappings. Any failure in this block is
            // ignored, and the assignments already made stay in place.
            evmelix_symbol02.ai toUnicodeStream =
                fontDictionary["/ToUnicode"] as
                evmelix_symbol02.ai;
            if (toUnicodeStream != null) {
                byte[] cmapData =
                    global::evmelix_symbol051.evmelix_symbol01.evmelix_symbol00
                    (toUnicodeStream.Stream,
                     toUnicodeStream.Dictionary.evmelix_symbol01
                     ("/Filter", ""));
                try {
                    font.UnicodeDisplayCharset =
                        global::evmelix_symbol061.evmelix_symbol05.evmelix_symbol00
                        (cmapData);
                    font.AnsiDisplayCharset =
                        font.UnicodeDisplayCharset.dbi();
                    font.Mappings =
                        font.AnsiDisplayCharset;
                } catch {
                }
            } else {
                // Without /ToUnicode, the display charset is derived from the glyph names.
                font.AnsiDisplayCharset =
                    global::evmelix_symbol081.evmelix_symbol07.evmelix_symbol00
                    (glyphNames);
            }
            // If none of the first 256 codes has a non-empty display string, every code is filled
            // with its single-byte decoding under code page 1252. For example, byte 65 gives A.
            bool hasDisplayCharset = false;
            if (font.AnsiDisplayCharset != null) {
                for (int code = 0;
                        code < 256;
                        code++) {
                    if (font.AnsiDisplayCharset[code]
                            != null &&
                            font.AnsiDisplayCharset[code]
                            .Length>0) {
                        hasDisplayCharset = true;
                        break;
                    }
                }
            }
            if (hasDisplayCharset == false) {
                System.Text.Encoding ansiEncoding =
                    System.Text.Encoding.GetEncoding(1252);
                byte[]
                singleByte = new byte[1];
                font.AnsiDisplayCharset = new
                string[256];
                for (int code = 0;
                        code <
                        font.AnsiDisplayCharset.Length;
                        code++) {
                    singleByte[0] = (byte)
                                               code;
                    font.AnsiDisplayCharset[code] =
                        ansiEncoding.GetString
                        (singleByte);
                }
            }
            // Type3 fonts return null after all the work above.
            if (subtype != "Type3") return
                    font;
            return null;
        }

        /// <summary>
        /// Converts the raw bytes of a string operand into text. A payload starting with '[' is
        /// split by czi; anything else is treated as one part. Each part is decoded by the
        /// ToUnicode map when one is present, and otherwise by a branch chosen from fontEncoding.
        /// An encoding that matches no branch adds nothing for that part.
        /// </summary>
        public string dbl(byte[] data) {
            StringBuilder text = new StringBuilder();
            ArrayList parts = null;
            if (data[0] == '[') {
                parts =
                    evmelix_symbol091.
                    evmelix_symbol07.czi(data);
            } else {
                parts = new ArrayList();
                parts.Add(data);
            }
            for (int partIndex = 0;
                    partIndex < parts.Count;
                    partIndex++) {
                byte[] part =
                    (byte[])parts[
                        partIndex];
                // Parts that czl classifies as Number add no text, and the result of czn is
                // discarded.
                if (evmelix_symbol091.
                        evmelix_symbol07.czl
                        (part) ==
                        global::evmelix_symbol09.evmelix_symbol051.Number) {
                    evmelix_symbol091.
                    evmelix_symbol07.czn
                    (part);
                    continue;
                }
                // The parsed ToUnicode map receives the part together with fontEncoding and the
                // glyph names, and it takes precedence over every branch below.
                if (unicodeDisplayCharset != null) {
                    string
                    decoded = unicodeDisplayCharset.
                                           evmelix_symbol00(part,
                                                                fontEncoding, encoding);
                    text.Append
                    (decoded);
                } else if (fontEncoding == global::evmelix_symbol061.evmelix_symbol001.
                           StandardEncoding ||
                           fontEncoding == global::evmelix_symbol061.evmelix_symbol001.PDFDocEncoding ||
                           fontEncoding == global::evmelix_symbol061.evmelix_symbol001.None ||
                           fontEncoding == global::evmelix_symbol061.evmelix_symbol001.MacExpertEncoding ||
                           fontEncoding == global::evmelix_symbol061.evmelix_symbol001.MacRomanEncoding) {
                    // Single-byte path. Byte 0 of each part is skipped, and every later byte
                    // indexes the glyph names. The name's position in sl selects a ushort from sm,
                    // which is appended as one char. Bytes beyond the encoding array, and names
                    // missing from sl or without an sm entry, add nothing.
                    for (int index = 1;
                            index <
                            part.Length;
                            index++) {
                        if (part[
                                    index] < encoding.Length) {
                            string
                            glyphName = encoding[
                                                       part[
                                                           index]
                                                   ];
                            int
                            glyphIndex = Array.IndexOf
                                                   (global::evmelix_symbol081.evmelix_symbol07.sl,
                                                    glyphName);
                            if (glyphIndex !=
                                    -1 && glyphIndex <
                                    global::evmelix_symbol081.evmelix_symbol07.sm.
                                    Length) {
                                ushort
                                unicode =
                                    global::evmelix_symbol081.evmelix_symbol07.sm[
                                        glyphIndex];
                                text.Append((char)
                                                            unicode);
                            }
                        }
                    }
                } else if (fontEncoding == global::evmelix_symbol061.evmelix_symbol001.
                           IdentityHEncoding ||
                           fontEncoding == global::evmelix_symbol061.evmelix_symbol001.UniCNSUCS2HEncoding ||
                           fontEncoding == global::evmelix_symbol061.evmelix_symbol001.UniGBUCS2HEncoding ||
                           fontEncoding == global::evmelix_symbol061.evmelix_symbol001.UniJISUCS2HEncoding ||
                           fontEncoding == global::evmelix_symbol061.evmelix_symbol001.UniKSUCS2HEncoding) {
                    // Two-byte path. From byte 1 on, each pair forms a big-endian code appended as
                    // one char, so bytes 0x30 0x42 give U+3042.
                    for (int index = 1;
                            index <
                            part.Length;
                            index += 2) {
                        int code =
                            part[index] * 256 +
                            part[index +
                                                 1];
                        text.Append((char)
                                                    code);
                    }
                } else if (fontEncoding == global::evmelix_symbol061.evmelix_symbol001.
                           _90MsRksjHEncoding) {
                    // Code page 932 decodes all bytes after the first in one call, so multi-byte
                    // sequences stay intact.
                    System.Text.Encoding shiftJis =
                        System.Text.Encoding.GetEncoding(932);
                    string decoded =
                        shiftJis.GetString
                        (part, 1,
                         part.Length
                         - 1);
                    text.Append
                    (decoded);
                }
            }
            return text.ToString();
        }

        /// <summary>
        /// Splits text into lines that fit width at fontSize. Each call to evmelix_symbol00 returns
        /// how many characters of the remaining text fit on one line, and those characters are cut
        /// off as the next line until the text is used up. Lines keep their trailing spaces and CR.
        /// At least one line is always returned, and empty text yields a single empty string.
        /// </summary>
        internal List<string>
        evmelix_symbol01(string text, double
                             width, double fontSize) {
            int length = 0;
            StringBuilder builder = new
            StringBuilder(text);
            // Tabs count as four spaces for measuring and become part of the returned lines.
            builder.Replace("\t", "    ");
            // CRLF is replaced before a lone LF so that each CRLF becomes one CR rather than two.
            // After this step the fit method only sees CR as a hard break.
            builder.Replace("\r\n", "\r");
            builder.Replace("\n", "\r");
            text = builder.ToString();

            List<string>
            lines = new List<string>();

            while (true) {
                // The extra 0.01 gives a small tolerance, so a line whose summed width exceeds
                // width by less than that still fits.
                length = evmelix_symbol00
                                       (text,
                                        width + 0.01f,
                                        fontSize);
                // With this class's fit method a zero count only comes from empty text, so the
                // loop ends without adding a line.
                if (length == 0) {
                    break;
                }
                string
                line = text.Substring(
                                           0, length);
                lines.Add(line);
                // When the whole remainder fitted and it ends with CR, an empty last line is
                // added. For example, ab followed by CR gives the line ab plus CR and then an
                // empty line.
                if (length == text.Length) {
                    if (line.EndsWith("\r")) {
                        lines.Add("");
                    }
                    break;
                }
                text = text.Substring
                                        (length);
            }
            if (lines.Count == 0) {
                lines.Add("");
            }
            return lines;
        }

        /// <summary>
        /// Returns how many characters from the start of text fit on one line of the given width.
        /// Leading spaces are set aside and always counted. The rest is taken token by token: a
        /// single space or CR, or a run of other characters. A word that would push the sum past
        /// width ends the line unless it is the first word. Spaces never end the line. A CR is
        /// counted and ends it. Example at 5 units per character with width 12: for ab cd, ab (10)
        /// and the space (15) fit, cd would reach 25, so 3 is returned.
        /// </summary>
        protected virtual int
        evmelix_symbol00(string text,
                             double width, double
                             fontSize) {
            int separatorIndex;
            int length = 0;
            int partLength = 0;
            int leadingSpaces = 0;
            double lineWidth = 0;

            char[] trimChars = {
                                                ' '
                                            },
                                            separators = {
                                                                        ' ','\r'
                                                                    };
            bool isWord = false;
            bool isFirstWord = true;

            // Only spaces are trimmed, so a leading CR stays and becomes the first token.
            string
            remaining =
                text.TrimStart
                (trimChars);
            leadingSpaces = text.Length -
                                   remaining.Length;

            do {
                separatorIndex = remaining.
                                       IndexOfAny(separators);
                if (separatorIndex >= 0) {
                    // A separator at position 0 forms a one-character token that is not a word.
                    // Otherwise the token runs up to the next separator.
                    if (separatorIndex == 0) {
                        partLength = 1;
                        isWord = false;
                    } else {
                        partLength = separatorIndex;
                        isWord = true;
                    }
                    text = remaining.Substring
                                           (0, partLength);
                    remaining = remaining.Substring
                                            (partLength);
                } else {
                    // With no separator left, the remainder forms one final word.
                    text = remaining;
                    partLength = text.Length;
                    remaining = "";
                    isWord = true;
                }
                double
                partWidth = evmelix_symbol01(text,
                                        fontSize);
                // The first word is never rejected here, so each line holds at least part of one
                // word.
                if (isWord && lineWidth +
                        partWidth > width &&
                        !isFirstWord) {
                    break;
                }
                lineWidth += partWidth;
                length += partLength;

                if (isWord == true) {
                    if (isFirstWord == true) {
                        isFirstWord = false;
                        // A first word wider than the line is cut. length restarts at 0, which
                        // loses nothing because that word is the first token after the leading
                        // spaces. Characters are then counted while their summed width stays
                        // within width. Example at 5 units with width 12: abcdef keeps a and b,
                        // since c would reach 15, giving 2.
                        if (partWidth > width) {
                            double
                            fittedWidth = 0,
                            charWidth = 0;
                            length = 0;
                            length = 0;
                            for (; length <
                                    text.Length; length++) {
                                charWidth = evmelix_symbol01(
                                                            text.Substring(length, 1),
                                                            fontSize);
                                // At least one character is kept here; if even the first character
                                // is wider than the line, it is placed on the line alone.
                                if (fittedWidth +
                                        charWidth >
                                        width) break;
                                fittedWidth +=
                                    charWidth;
                            }
                            if (length == 0 && text.Length > 0)
                                length = 1;
                            break;
                        }
                    }
                }
                // A CR token has already been counted in length, and it ends the line so the CR
                // stays at the end of it.
                if (text != "" && text[0] == '\r') break;
                if (remaining == "") break;
            } while (true);
            // The leading spaces are added back, so they belong to this line and never start the
            // next one.
            return length + leadingSpaces;
        }

        /// <summary>
        /// Sums the scaled width of every UTF-16 code unit of text. An empty string measures 0.
        /// </summary>
        internal double
        evmelix_symbol01(string text,
                             double fontSize)
        {
            double width = 0;
            for (int index = 0;
                    index <
                    text.Length;
                    index++) {
                width +=
                    evmelix_symbol01(
                        (int)text[index],
                        fontSize);
            }
            return width;
        }

        /// <summary>
        /// Scaled advance of one character code: the stored width in thousandths of fontSize. For
        /// example, width 600 at size 12 gives 7.2. Composite fonts look up CID: plus the code in
        /// CidWidths and keep 1000 when the table or the key is missing. Other fonts index Widths.
        /// </summary>
        internal double
        evmelix_symbol01(int code,
                             double fontSize) {
            int width = 1000;
            if (IsComposite) {
                if (CidWidths != null) {
                    string key = "CID:" +
                                                  code.ToString
                                                  (CultureInfo.InvariantCulture);
                    if (CidWidths[
                                key
                            ] != null)
                        width =
                            (int)CidWidths[
                                key
                            ];
                }
            } else {
                // Casting code to byte keeps only its low eight bits, so code 0x141 reads
                // Widths[0x41]. The stored double is truncated to an int before scaling.
                width =
                    (int)Widths[
                        (byte)code];
            }
            return fontSize * width /
                   1000;
        }
    }
}
