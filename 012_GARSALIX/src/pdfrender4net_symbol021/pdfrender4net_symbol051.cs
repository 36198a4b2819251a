/*
 * Builds a font description from a PDF font dictionary, then uses it to decode shown text and to
 * measure and wrap strings. Create first reads the name and the encoding with its /Differences. It
 * then picks a font program by /Subtype and descriptor entries: embedded Type 1, CFF, OpenType or
 * TrueType data, a Type3 procedure set, or a Type0 descendant handled by recursion. When nothing
 * loads, it falls back to a substitute table or a font file chosen by name, and it finishes with
 * widths, glyph names and a Unicode table. GetText turns string bytes into text through the
 * ToUnicode map or the instance's encoding. WrapText calls GetFittingLength repeatedly, which
 * measures through MeasureString and MeasureChar against Widths or CidWidths, so Create must have
 * filled those tables first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using GARSALIX.Components.PDFRender4NET.Exceptions;

namespace pdfrender4net_symbol021
{
    /// <summary>
    /// Holds the metrics, code tables and font program for one font. Every property is a plain
    /// field accessor except CapHeight, so an instance holds only what Create or a caller sets.
    /// </summary>
    internal class pdfrender4net_symbol051
    {
        /// <summary>
        /// Name handed to the font program. Create sets it to the base font name with everything up
        /// to and including the first '+' removed, so "ABCDEF+Name" becomes "Name".
        /// </summary>
        private string mapName;
        private string name;
        /// <summary>
        /// Advance widths indexed by single-byte code 0 to 255, per 1000 units of font size. Create
        /// starts every entry at 750, and MeasureChar truncates each to int before scaling.
        /// </summary>
        private double[] widths;
        private string[] glyphs;
        /// <summary>
        /// Name for each character code. GetText looks string bytes up here and skips any byte at
        /// or past its length.
        /// </summary>
        private string[] codes;
        private global::pdfrender4net_symbol05.pdfrender4net_symbol02 fontEncoding;
        private bool isComposite;
        /// <summary>
        /// Widths for composite fonts, keyed by strings of the form "CID:n". MeasureChar unboxes
        /// each value as int.
        /// </summary>
        private Hashtable cidWidths;
        private double capHeight;
        private double missingWidth;
        private double defaultWidth;
        private double ascent;
        private double descent;
        private string[] unicodes;
        /// <summary>
        /// When set, GetText decodes every non-number item through this map instead of through the
        /// encoding tables.
        /// </summary>
        private global::pdfrender4net_symbol031.pdfrender4net_symbol08 uniMap;
        /// <summary>
        /// Range read from /FirstChar and /LastChar. Create stores 0 for /Widths entries that land
        /// past LastChar.
        /// </summary>
        private int firstChar;
        private int lastChar;
        /// <summary>
        /// Raw bytes of a /CIDToGIDMap stream. It is set only for CIDFontType2 dictionaries that
        /// carry one as a stream.
        /// </summary>
        private byte[] cidToGidMap;
        private global::pdfrender4net_symbol04.pdfrender4net_symbol031 fontProgram;

        public pdfrender4net_symbol051()
        {
        }

        public string MapName
        {
            get { return mapName; }
            set { mapName = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public double[] Widths
        {
            get { return widths; }
            set { widths = value; }
        }

        public string[] Glyphs
        {
            get { return glyphs; }
            set { glyphs = value; }
        }

        public string[] Codes
        {
            get { return codes; }
            set { codes = value; }
        }

        internal global::pdfrender4net_symbol05.pdfrender4net_symbol02 FontEncoding
        {
            get { return fontEncoding; }
            set { fontEncoding = value; }
        }

        public bool IsComposite
        {
            get { return isComposite; }
            set { isComposite = value; }
        }

        public Hashtable CidWidths
        {
            get { return cidWidths; }
            set { cidWidths = value; }
        }

        /// <summary>
        /// Zero counts as missing, so a descriptor without /CapHeight yields Ascent instead. For
        /// example, capHeight 0 and ascent 718 give 718.
        /// </summary>
        public double CapHeight
        {
            get
            {
                if (capHeight != 0.0)
                {
                    return capHeight;
                }
                return ascent;
            }
            set { capHeight = value; }
        }

        public double MissingWidth
        {
            get { return missingWidth; }
            set { missingWidth = value; }
        }

        public double DefaultWidth
        {
            get { return defaultWidth; }
            set { defaultWidth = value; }
        }

        public double Ascent
        {
            get { return ascent; }
            set { ascent = value; }
        }

        public double Descent
        {
            get { return descent; }
            set { descent = value; }
        }

        public string[] Unicodes
        {
            get { return unicodes; }
            set { unicodes = value; }
        }

        public global::pdfrender4net_symbol031.pdfrender4net_symbol08 UniMap
        {
            get { return uniMap; }
            set { uniMap = value; }
        }

        public int FirstChar
        {
            get { return firstChar; }
            set { firstChar = value; }
        }

        public int LastChar
        {
            get { return lastChar; }
            set { lastChar = value; }
        }

        public byte[] CidToGidMap
        {
            get { return cidToGidMap; }
            set { cidToGidMap = value; }
        }

        public global::pdfrender4net_symbol04.pdfrender4net_symbol031 FontProgram
        {
            get { return fontProgram; }
            set { fontProgram = value; }
        }

        /// <summary>
        /// Same as Create(dict, true): loads the embedded or fallback font program and returns null
        /// on any failure.
        /// </summary>
        public static pdfrender4net_symbol051 Create(global::pdfrender4net_symbol041.ag dict)
        {
            return Create(dict, true);
        }

        /// <summary>
        /// Every exception from the full overload, FontParserException included, is swallowed here
        /// and becomes a null result, so callers must check for null. userFonts is passed as null,
        /// so no user font paths are consulted.
        /// </summary>
        public static pdfrender4net_symbol051 Create(global::pdfrender4net_symbol041.ag dict, bool loadFontProgram)
        {
            try
            {
                return Create(dict, loadFontProgram, null);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Builds the font in stages whose order matters. The encoding comes first, then the font
        /// program, which may replace codeNames and clear differences; after that come
        /// /Differences, widths, glyph names and finally Unicode strings. OpenType and TrueType
        /// parse errors are rethrown as FontParserException. CFF parse errors are ignored and leave
        /// the program null, so the fallback stage can run. userFonts maps a font name, or "*" for
        /// any name, to a font file path that is used only when no program was loaded.
        /// </summary>
        public static pdfrender4net_symbol051 Create(global::pdfrender4net_symbol041.ag dict, bool loadFontProgram, Dictionary<string, string> userFonts)
        {
            Hashtable widthTable = null;
            byte[] gidMap = null;
            pdfrender4net_symbol051 font = new pdfrender4net_symbol051();
            // Every code starts at 750 so that a font with no width data still measures; later
            // stages may replace this array.
            font.Widths = new double[256];
            for (int i = 0; i < font.Widths.Length; i++)
            {
                font.Widths[i] = 750.0;
            }
            // A fixed default name stays when /BaseFont is absent; font.Name also drives the
            // substitute and fallback lookups below.
            font.Name = "Helvetica";
            font.FontEncoding = global::pdfrender4net_symbol05.pdfrender4net_symbol02.StandardEncoding;
            string baseFont = dict.pdfrender4net_symbol01("/BaseFont", "");
            if (baseFont.Length > 0)
            {
                // The leading '/' of the name object is dropped before pdfrender4net_symbol01
                // converts it, and MapName then loses any prefix ending in '+'.
                font.Name = global::pdfrender4net_symbol00.pdfrender4net_symbol031.pdfrender4net_symbol01(baseFont.Substring(1));
                font.MapName = font.Name;
                int plusIndex = font.MapName.IndexOf("+");
                if (plusIndex != -1)
                {
                    font.MapName = font.MapName.Substring(plusIndex + 1);
                }
            }

            // Holds the /Differences array of an encoding dictionary. Several later branches set
            // it to null so that it is not merged at the end.
            global::pdfrender4net_symbol031.pdfrender4net_symbol021 differences = null;
            string encodingName = "";
            if (dict.pdfrender4net_symbol01("/Encoding") != null)
            {
                // A name value selects the encoding directly through cdr, while a dictionary is
                // read for its base encoding and its /Differences.
                if (dict.pdfrender4net_symbol01("/Encoding") is global::pdfrender4net_symbol041.ah)
                {
                    encodingName = dict.pdfrender4net_symbol01("/Encoding", "");
                    font.FontEncoding = global::pdfrender4net_symbol00.pdfrender4net_symbol05.cdr(encodingName);
                }
                else
                {
                    global::pdfrender4net_symbol041.ag encodingDict = dict.pdfrender4net_symbol01("/Encoding", (global::pdfrender4net_symbol041.ag)null);
                    if (encodingDict != null)
                    {
                        string encodingType = encodingDict.pdfrender4net_symbol01("/Type", "");
                        // For a CMap-typed encoding only one /CMapName is recognised and mapped to
                        // Identity-H. Any other name leaves encodingName empty, which resolves to
                        // StandardEncoding below.
                        if (encodingType == "/CMap")
                        {
                            string cmapName = encodingDict.pdfrender4net_symbol01("/CMapName", "");
                            if (cmapName == "/DLIdent-H")
                            {
                                encodingName = "/Identity-H";
                            }
                        }
                        else
                        {
                            encodingName = encodingDict.pdfrender4net_symbol01("/BaseEncoding", "");
                        }
                        // An empty /BaseEncoding also resolves to StandardEncoding here, while
                        // encodingName itself stays empty for the later ccz checks.
                        font.FontEncoding = global::pdfrender4net_symbol00.pdfrender4net_symbol05.cdr((!string.IsNullOrEmpty(encodingName)) ? encodingName : "/StandardEncoding");
                        differences = encodingDict.pdfrender4net_symbol01("/Differences", (global::pdfrender4net_symbol031.pdfrender4net_symbol021)null);
                    }
                }
            }
            // Fonts with these names always get WinAnsiEncoding, overriding anything read from
            // /Encoding. encodingName is left unchanged, so the later ccz checks still see the
            // value read from the dictionary.
            if (font.Name == "Symbol" || font.Name == "ZapfDingbats" || font.Name.IndexOf("Wingdings") != -1)
            {
                font.FontEncoding = global::pdfrender4net_symbol05.pdfrender4net_symbol02.WinAnsiEncoding;
            }
            // codeNames is the per-code name table for the chosen encoding. Later steps may fill
            // entries 0 to 255 in place, replace it with names from an embedded program, or merge
            // /Differences into it.
            string[] codeNames = global::pdfrender4net_symbol00.pdfrender4net_symbol05.pdfrender4net_symbol00(font.FontEncoding);
            string subtype = dict.pdfrender4net_symbol01("/Subtype", "");
            // The leading '/' is dropped so the subtype compares with bare strings such as
            // "Type1". A missing /Subtype gives an empty string, which matches none of the
            // branches.
            subtype = ((subtype.Length > 0) ? subtype.Substring(1) : "");
            int flags = 0;
            // Stays -1 unless a built-in substitute is found for a Type1 or CIDFontType0 font
            // without a usable descriptor; it later selects the substitute widths.
            int substituteIndex = -1;
            if (subtype == "Type1" || subtype == "CIDFontType0")
            {
                // The two named fonts skip their descriptor even when one is present and go to the
                // substitute search instead.
                if (dict.pdfrender4net_symbol01("/FontDescriptor") != null && font.Name != "ZapfDingbats" && font.Name != "Symbol")
                {
                    global::pdfrender4net_symbol041.ag descriptor = dict.pdfrender4net_symbol01("/FontDescriptor", (global::pdfrender4net_symbol041.ag)null);
                    font.Ascent = descriptor.pdfrender4net_symbol06("/Ascent", 0.0);
                    font.Descent = descriptor.pdfrender4net_symbol06("/Descent", 0.0);
                    font.CapHeight = descriptor.pdfrender4net_symbol06("/CapHeight", 0.0);
                    font.MissingWidth = descriptor.pdfrender4net_symbol06("/MissingWidth", 0.0);
                    flags = descriptor.pdfrender4net_symbol01("/Flags", 0);
                    // A /FontFile stream is read with the pdfrender4net_symbol03 parsers. No try
                    // block surrounds this, so a failure propagates to the caller. If both
                    // /FontFile and /FontFile3 exist, the later block replaces this program.
                    if (descriptor.pdfrender4net_symbol01("/FontFile") != null)
                    {
                        if (loadFontProgram)
                        {
                            global::pdfrender4net_symbol02.pdfrender4net_symbol021 fontFile = descriptor.pdfrender4net_symbol01("/FontFile") as global::pdfrender4net_symbol02.pdfrender4net_symbol021;
                            byte[] fontData = global::pdfrender4net_symbol00.pdfrender4net_symbol031.pdfrender4net_symbol00(fontFile.pdfrender4net_symbol06(), fontFile.pdfrender4net_symbol06().pdfrender4net_symbol01("/Filter", ""));
                            MemoryStream fontStream = new MemoryStream(fontData);
                            global::pdfrender4net_symbol03.pdfrender4net_symbol03 type1Parser = new global::pdfrender4net_symbol03.pdfrender4net_symbol03(fontStream);
                            type1Parser.ced();
                            fontStream.Close();
                            fontStream = null;
                            global::pdfrender4net_symbol03.pdfrender4net_symbol021 type1Program = new global::pdfrender4net_symbol03.pdfrender4net_symbol021(type1Parser);
                            font.FontProgram = type1Program;
                            font.FontProgram.pdfrender4net_symbol001(font.MapName);
                            // Only when ccz(encodingName) is true does the parser's own code-name
                            // table replace the encoding-based codeNames.
                            if (global::pdfrender4net_symbol00.pdfrender4net_symbol031.ccz(encodingName))
                            {
                                codeNames = type1Parser.pdfrender4net_symbol00();
                            }
                        }
                    }
                    // /FontFile3 data is parsed as OpenType when its /Subtype says so, and as CFF
                    // otherwise.
                    if (descriptor.pdfrender4net_symbol01("/FontFile3") != null)
                    {
                        if (loadFontProgram)
                        {
                            global::pdfrender4net_symbol02.pdfrender4net_symbol021 fontFile = descriptor.pdfrender4net_symbol01("/FontFile3") as global::pdfrender4net_symbol02.pdfrender4net_symbol021;
                            byte[] fontData = global::pdfrender4net_symbol00.pdfrender4net_symbol031.pdfrender4net_symbol00(fontFile.pdfrender4net_symbol06(), fontFile.pdfrender4net_symbol06().pdfrender4net_symbol01("/Filter", ""));
                            MemoryStream fontStream = new MemoryStream(fontData);
                            global::pdfrender4net_symbol04.pdfrender4net_symbol031 program = null;
                            string fontFileSubtype = fontFile.pdfrender4net_symbol06().pdfrender4net_symbol01("/Subtype", "");
                            if (fontFileSubtype == "/OpenType")
                            {
                                global::pdfrender4net_symbol02.pdfrender4net_symbol061 openTypeParser = null;
                                try
                                {
                                    openTypeParser = new global::pdfrender4net_symbol02.pdfrender4net_symbol061(fontStream, baseFont);
                                    openTypeParser.cdx();
                                    fontStream.Close();
                                    fontStream = null;
                                }
                                catch (Exception ex)
                                {
                                    string message = "Error parsing font: " + baseFont + ", " + subtype;
                                    throw new FontParserException(message, ex);
                                }
                                program = new global::pdfrender4net_symbol06.pdfrender4net_symbol09(openTypeParser, flags);
                                // If the OpenType parser reports pdfrender4net_symbol00() true,
                                // its code names are used when ccz(encodingName) holds or the
                                // Symbolic bit (value 4) of /Flags is set. Otherwise, if the
                                // program reports pdfrender4net_symbol00() true, codes 0 to 255
                                // are named "CID:n" and differences is dropped, so /Differences
                                // never rename those codes.
                                if (openTypeParser.pdfrender4net_symbol00())
                                {
                                    if (global::pdfrender4net_symbol00.pdfrender4net_symbol031.ccz(encodingName) || (flags & 4) == 4)
                                    {
                                        codeNames = openTypeParser.pdfrender4net_symbol00().ps();
                                    }
                                }
                                else if (((global::pdfrender4net_symbol06.pdfrender4net_symbol09)program).pdfrender4net_symbol00())
                                {
                                    for (int i = 0; i < 256; i++)
                                    {
                                        codeNames[i] = "CID:" + i.ToString(CultureInfo.InvariantCulture);
                                    }
                                    differences = null;
                                }
                            }
                            else
                            {
                                // For five specific embedded base font names the CFF parser gets
                                // true as its second argument; all other names pass false. Any
                                // error in this block is swallowed and leaves program null, so the
                                // fallback stage below may load a font instead.
                                try
                                {
                                    bool fixGlyphIds = baseFont == "/ENJGYE+TimesNewRomanPS-ItalicMT" || baseFont == "/ENJGYE+TimesNewRomanPS-BoldMT" || baseFont == "/PGGJBI+TimesNewRomanPS-BoldMT" || baseFont == "/NQMXZM+TimesNewRomanPS-ItalicMT" || baseFont == "/ENJGYE+Wingdings";
                                    global::pdfrender4net_symbol01.pdfrender4net_symbol00 cffParser = new global::pdfrender4net_symbol01.pdfrender4net_symbol00(fontStream, fixGlyphIds);
                                    cffParser.cde();
                                    fontStream.Close();
                                    fontStream = null;
                                    if (global::pdfrender4net_symbol00.pdfrender4net_symbol031.ccz(encodingName))
                                    {
                                        codeNames = cffParser.ps();
                                    }
                                    program = new global::pdfrender4net_symbol051.ak(cffParser);
                                }
                                catch
                                {
                                }
                            }
                            // MapName is passed to the program only when one was built.
                            font.FontProgram = program;
                            if (font.FontProgram != null)
                            {
                                font.FontProgram.pdfrender4net_symbol001(font.MapName);
                            }
                        }
                    }
                }
                else
                {
                    // With no usable descriptor, the first entry of rs that contains the font name
                    // followed by '*' sets substituteIndex. For example, the name "Foo" matches an
                    // entry containing "Foo*" but not one containing only "Foo-Bold*".
                    for (int i = 0; i < global::pdfrender4net_symbol00.pdfrender4net_symbol05.rs.Length; i++)
                    {
                        if (global::pdfrender4net_symbol00.pdfrender4net_symbol05.rs[i].IndexOf(font.Name + "*") != -1)
                        {
                            substituteIndex = i;
                            break;
                        }
                    }
                    if (substituteIndex >= 0)
                    {
                        // The metrics come from rv, rw and rx at substituteIndex even when
                        // loadFontProgram is false; only the program load depends on that flag.
                        font.Ascent = global::pdfrender4net_symbol00.pdfrender4net_symbol05.rv[substituteIndex];
                        font.Descent = global::pdfrender4net_symbol00.pdfrender4net_symbol05.rw[substituteIndex];
                        font.CapHeight = global::pdfrender4net_symbol00.pdfrender4net_symbol05.rx[substituteIndex];
                        if (loadFontProgram)
                        {
                            // font.Name is replaced by the entry in rt, so later lookups use that
                            // name, while MapName keeps the name read from /BaseFont.
                            font.Name = global::pdfrender4net_symbol00.pdfrender4net_symbol05.rt[substituteIndex];
                            Stream substituteStream = global::pdfrender4net_symbol00.pdfrender4net_symbol05.pdfrender4net_symbol00(font.Name, 0);
                            global::pdfrender4net_symbol02.pdfrender4net_symbol061 substituteParser = null;
                            try
                            {
                                substituteParser = new global::pdfrender4net_symbol02.pdfrender4net_symbol061(substituteStream, baseFont);
                                substituteParser.cdx();
                                substituteStream.Close();
                                substituteStream = null;
                            }
                            catch (Exception ex)
                            {
                                string message = "Error parsing font: " + baseFont + ", " + subtype;
                                throw new FontParserException(message, ex);
                            }
                            font.FontProgram = new global::pdfrender4net_symbol07.pdfrender4net_symbol051(substituteParser, flags);
                            font.FontProgram.pdfrender4net_symbol001(font.MapName);
                        }
                    }
                }
            }
            // flags is reset so that the TrueType branch and the fallback lookup below see only
            // /Flags from a TrueType or CIDFontType2 descriptor. Type1 fonts therefore reach the
            // fallback with 0.
            flags = 0;
            // TrueType and CIDFontType2 fonts read the same descriptor metrics. /FontFile2 is
            // parsed with pdfrender4net_symbol02.pdfrender4net_symbol061, and /FontFile3 is
            // handled as in the Type1 branch.
            if (subtype == "TrueType" || subtype == "CIDFontType2")
            {
                if (dict.pdfrender4net_symbol01("/FontDescriptor") != null)
                {
                    global::pdfrender4net_symbol041.ag descriptor = dict.pdfrender4net_symbol01("/FontDescriptor", (global::pdfrender4net_symbol041.ag)null);
                    font.Ascent = descriptor.pdfrender4net_symbol06("/Ascent", 0.0);
                    font.Descent = descriptor.pdfrender4net_symbol06("/Descent", 0.0);
                    font.CapHeight = descriptor.pdfrender4net_symbol06("/CapHeight", 0.0);
                    font.MissingWidth = descriptor.pdfrender4net_symbol06("/MissingWidth", 0.0);
                    flags = descriptor.pdfrender4net_symbol01("/Flags", 0);
                    if (descriptor.pdfrender4net_symbol01("/FontFile2") != null)
                    {
                        if (loadFontProgram)
                        {
                            global::pdfrender4net_symbol02.pdfrender4net_symbol021 fontFile = descriptor.pdfrender4net_symbol01("/FontFile2") as global::pdfrender4net_symbol02.pdfrender4net_symbol021;
                            byte[] fontData = global::pdfrender4net_symbol00.pdfrender4net_symbol031.pdfrender4net_symbol00(fontFile.pdfrender4net_symbol06(), fontFile.pdfrender4net_symbol06().pdfrender4net_symbol01("/Filter", ""));
                            MemoryStream fontStream = new MemoryStream(fontData);
                            global::pdfrender4net_symbol02.pdfrender4net_symbol061 trueTypeParser = null;
                            try
                            {
                                trueTypeParser = new global::pdfrender4net_symbol02.pdfrender4net_symbol061(fontStream, baseFont);
                                trueTypeParser.cdx();
                                fontStream.Close();
                                fontStream = null;
                            }
                            catch (Exception ex)
                            {
                                string message = "Error parsing font: " + baseFont + ", " + subtype;
                                throw new FontParserException(message, ex);
                            }
                            global::pdfrender4net_symbol07.pdfrender4net_symbol051 trueTypeProgram = new global::pdfrender4net_symbol07.pdfrender4net_symbol051(trueTypeParser, flags);
                            font.FontProgram = trueTypeProgram;
                            font.FontProgram.pdfrender4net_symbol001(font.MapName);
                            // When the program reports pdfrender4net_symbol00() true, codes 0 to
                            // 255 are renamed "CID:n". /Differences are merged into that table and
                            // handed to the program, then cleared so they are not merged again at
                            // the end, and the program is given CustomEncoding.
                            if (trueTypeProgram.pdfrender4net_symbol00())
                            {
                                for (int i = 0; i < 256; i++)
                                {
                                    codeNames[i] = "CID:" + i.ToString(CultureInfo.InvariantCulture);
                                }
                                if (differences != null)
                                {
                                    trueTypeProgram.pdfrender4net_symbol00(global::pdfrender4net_symbol00.pdfrender4net_symbol05.pdfrender4net_symbol00(font.Name, codeNames, differences));
                                }
                                differences = null;
                                font.FontProgram.pdfrender4net_symbol001(global::pdfrender4net_symbol05.pdfrender4net_symbol02.CustomEncoding);
                            }
                        }
                    }
                    if (descriptor.pdfrender4net_symbol01("/FontFile3") != null)
                    {
                        if (loadFontProgram)
                        {
                            global::pdfrender4net_symbol02.pdfrender4net_symbol021 fontFile = descriptor.pdfrender4net_symbol01("/FontFile3") as global::pdfrender4net_symbol02.pdfrender4net_symbol021;
                            byte[] fontData = global::pdfrender4net_symbol00.pdfrender4net_symbol031.pdfrender4net_symbol00(fontFile.pdfrender4net_symbol06(), fontFile.pdfrender4net_symbol06().pdfrender4net_symbol01("/Filter", ""));
                            MemoryStream fontStream = new MemoryStream(fontData);
                            global::pdfrender4net_symbol04.pdfrender4net_symbol031 program = null;
                            string fontFileSubtype = fontFile.pdfrender4net_symbol06().pdfrender4net_symbol01("/Subtype", "");
                            // OpenType is chosen either by the stream's /Subtype or by the first
                            // four bytes of the data matching a fixed signature.
                            if (fontFileSubtype == "/OpenType" || fontData[0] == 79 && fontData[1] == 84 && fontData[2] == 84 && fontData[3] == 79)
                            {
                                global::pdfrender4net_symbol02.pdfrender4net_symbol061 openTypeParser = null;
                                try
                                {
                                    openTypeParser = new global::pdfrender4net_symbol02.pdfrender4net_symbol061(fontStream, baseFont);
                                    openTypeParser.cdx();
                                    fontStream.Close();
                                    fontStream = null;
                                }
                                catch (Exception ex)
                                {
                                    string message = "Error parsing font: " + baseFont + ", " + subtype;
                                    throw new FontParserException(message, ex);
                                }
                                program = new global::pdfrender4net_symbol06.pdfrender4net_symbol09(openTypeParser, flags);
                                if (openTypeParser.pdfrender4net_symbol00())
                                {
                                    if (global::pdfrender4net_symbol00.pdfrender4net_symbol031.ccz(encodingName) || (flags & 4) == 4)
                                    {
                                        codeNames = openTypeParser.pdfrender4net_symbol00().ps();
                                    }
                                }
                                else if (((global::pdfrender4net_symbol06.pdfrender4net_symbol09)program).pdfrender4net_symbol00())
                                {
                                    for (int i = 0; i < 256; i++)
                                    {
                                        codeNames[i] = "CID:" + i.ToString(CultureInfo.InvariantCulture);
                                    }
                                    differences = null;
                                }
                            }
                            else
                            {
                                // Unlike the Type1 branch, the CFF parser always gets false here.
                                // Parse errors are swallowed and leave the program null.
                                try
                                {
                                    global::pdfrender4net_symbol01.pdfrender4net_symbol00 cffParser = new global::pdfrender4net_symbol01.pdfrender4net_symbol00(fontStream, false);
                                    cffParser.cde();
                                    fontStream.Close();
                                    fontStream = null;
                                    if (global::pdfrender4net_symbol00.pdfrender4net_symbol031.ccz(encodingName))
                                    {
                                        codeNames = cffParser.ps();
                                    }
                                    program = new global::pdfrender4net_symbol051.ak(cffParser);
                                }
                                catch
                                {
                                }
                            }
                            font.FontProgram = program;
                            if (font.FontProgram != null)
                            {
                                font.FontProgram.pdfrender4net_symbol001(font.MapName);
                            }
                        }
                    }
                }
                else
                {
                    // A TrueType font without a descriptor forces loadFontProgram on, so the
                    // fallback stage below always loads a program for it, even when the caller
                    // passed false.
                    loadFontProgram = true;
                }
            }
            // Type3 fonts build their program from /CharProcs, /Resources, /FontBBox and
            // /FontMatrix, with the two arrays converted through cae.
            if (subtype == "Type3")
            {
                global::pdfrender4net_symbol041.ag charProcs = dict.pdfrender4net_symbol01("/CharProcs", (global::pdfrender4net_symbol041.ag)null);
                global::pdfrender4net_symbol041.ag resources = dict.pdfrender4net_symbol01("/Resources", (global::pdfrender4net_symbol041.ag)null);
                double[] fontBBox = dict.pdfrender4net_symbol01("/FontBBox", (global::pdfrender4net_symbol031.pdfrender4net_symbol021)null).cae();
                double[] fontMatrix = dict.pdfrender4net_symbol01("/FontMatrix", (global::pdfrender4net_symbol031.pdfrender4net_symbol021)null).cae();
                global::pdfrender4net_symbol051.pdfrender4net_symbol041 type3Program = new global::pdfrender4net_symbol051.pdfrender4net_symbol041(charProcs, resources, fontBBox, fontMatrix);
                font.FontProgram = type3Program;
                font.FontProgram.pdfrender4net_symbol001(font.MapName);
            }
            // The first /DescendantFonts element may be a stream, whose dictionary is used, or a
            // dictionary; a recursive Create that always loads its program builds it. The result
            // replaces font entirely and keeps only the Type0 encoding, which is also handed to
            // the descendant's program. The later stages still run with subtype "Type0", and with
            // the Type0 dictionary's codeNames and /ToUnicode.
            if (subtype == "Type0" && dict.pdfrender4net_symbol01("/DescendantFonts") != null)
            {
                global::pdfrender4net_symbol031.pdfrender4net_symbol021 descendantFonts = dict.pdfrender4net_symbol01("/DescendantFonts") as global::pdfrender4net_symbol031.pdfrender4net_symbol021;
                global::pdfrender4net_symbol041.ag descendantDict = null;
                global::pdfrender4net_symbol02.pdfrender4net_symbol021 descendantStream = descendantFonts.pdfrender4net_symbol01(0) as global::pdfrender4net_symbol02.pdfrender4net_symbol021;
                if (descendantStream != null)
                {
                    descendantDict = descendantStream.pdfrender4net_symbol06();
                }
                if (descendantDict == null)
                {
                    descendantDict = (descendantFonts.pdfrender4net_symbol01(0) as global::pdfrender4net_symbol041.ag);
                }
                global::pdfrender4net_symbol05.pdfrender4net_symbol02 type0Encoding = font.FontEncoding;
                font = Create(descendantDict, true, userFonts);
                font.FontEncoding = type0Encoding;
                font.FontProgram.pdfrender4net_symbol001(type0Encoding);
            }
            // Runs when nothing loaded a program; Type0 is excluded because its program comes from
            // the descendant. A user font path is tried first, by exact font.Name key and then by
            // "*". An empty or missing path fails File.Exists, so the code falls through to the
            // name-based lookup using flags and the /CIDSystemInfo /Ordering.
            if (font.FontProgram == null && subtype != "Type0")
            {
                if (loadFontProgram)
                {
                    string ordering = "";
                    global::pdfrender4net_symbol041.ag systemInfo = dict.pdfrender4net_symbol01("/CIDSystemInfo", (global::pdfrender4net_symbol041.ag)null);
                    if (systemInfo != null)
                    {
                        ordering = systemInfo.pdfrender4net_symbol01("/Ordering", "");
                    }
                    global::pdfrender4net_symbol02.pdfrender4net_symbol061 fallbackParser = null;
                    if (userFonts != null)
                    {
                        string userFontPath = "";
                        if (userFonts.ContainsKey(font.Name))
                        {
                            userFontPath = userFonts[font.Name];
                        }
                        if (userFontPath == "" && userFonts.ContainsKey("*"))
                        {
                            userFontPath = userFonts["*"];
                        }
                        if (File.Exists(userFontPath))
                        {
                            Stream userFontStream = new FileStream(userFontPath, FileMode.Open, FileAccess.Read, FileShare.Read);
                            try
                            {
                                fallbackParser = new global::pdfrender4net_symbol02.pdfrender4net_symbol061(userFontStream, baseFont);
                                fallbackParser.cdx();
                                userFontStream.Close();
                                userFontStream = null;
                            }
                            catch (Exception ex)
                            {
                                string message = "Error parsing font: " + baseFont + ", " + subtype;
                                throw new FontParserException(message, ex);
                            }
                        }
                    }
                    if (fallbackParser == null)
                    {
                        global::pdfrender4net_symbol00.pdfrender4net_symbol001 fontStyle = global::pdfrender4net_symbol00.pdfrender4net_symbol001.Regular;
                        // pdfrender4net_symbol05.pdfrender4net_symbol00 returns a file name and
                        // sets a style for this name, flags and ordering. The parser receives a
                        // null stream together with that file name and style.
                        string fallbackFile = global::pdfrender4net_symbol00.pdfrender4net_symbol05.pdfrender4net_symbol00(font.Name, flags, ordering, out fontStyle);
                        try
                        {
                            fallbackParser = new global::pdfrender4net_symbol02.pdfrender4net_symbol061((Stream)null, fallbackFile, fontStyle);
                            fallbackParser.cdx();
                        }
                        catch (Exception ex)
                        {
                            string message = "Error parsing font: " + baseFont + ", " + subtype;
                            throw new FontParserException(message, ex);
                        }
                    }
                    font.FontProgram = new global::pdfrender4net_symbol07.pdfrender4net_symbol051(fallbackParser, flags);
                    font.FontProgram.pdfrender4net_symbol001(font.MapName);
                    // Widths are rebuilt from the loaded font by looking up each codeNames entry
                    // with cea, and codes for which it returns -1 stay 0. These names are taken
                    // before /Differences are merged below. For non-CID subtypes, a /Widths array
                    // in the dictionary replaces this table later.
                    font.Widths = new double[256];
                    for (int i = 0; i < font.Widths.Length; i++)
                    {
                        int glyphId = fallbackParser.cea(codeNames[i]);
                        if (glyphId != -1)
                        {
                            font.Widths[i] = fallbackParser.pdfrender4net_symbol00(glyphId);
                        }
                    }
                }
            }
            // Differences still set here are merged into codeNames using font.Name. Branches that
            // renamed codes to "CID:n" cleared it beforehand.
            if (differences != null)
            {
                codeNames = global::pdfrender4net_symbol00.pdfrender4net_symbol05.pdfrender4net_symbol00(font.Name, codeNames, differences);
            }
            // A built-in substitute supplies widths from its table at substituteIndex, looked up
            // by the merged codeNames. A /Widths array below can still replace them.
            if (substituteIndex >= 0)
            {
                font.Widths = global::pdfrender4net_symbol00.pdfrender4net_symbol05.pdfrender4net_symbol00(substituteIndex, codeNames);
            }
            // These names become Glyphs unless a ToUnicode map replaces Glyphs further down.
            string[] glyphNames = global::pdfrender4net_symbol00.pdfrender4net_symbol05.pdfrender4net_symbol00(codeNames);
            // CID fonts take /DW, or 1000 when absent, as DefaultWidth and parse the /W array from
            // its string form into widthTable, which becomes CidWidths. CIDFontType2 also reads a
            // /CIDToGIDMap stream. Every other subtype, Type0 included, reads /FirstChar,
            // /LastChar and /Widths instead.
            if (subtype == "CIDFontType0")
            {
                font.DefaultWidth = dict.pdfrender4net_symbol06("/DW", 1000.0);
                if (dict.pdfrender4net_symbol01("/W") != null)
                {
                    widthTable = global::pdfrender4net_symbol00.pdfrender4net_symbol05.pdfrender4net_symbol00(dict.pdfrender4net_symbol01("/W").ToString(), font.DefaultWidth);
                }
            }
            else if (subtype == "CIDFontType2")
            {
                font.DefaultWidth = dict.pdfrender4net_symbol06("/DW", 1000.0);
                if (dict.pdfrender4net_symbol01("/W") != null)
                {
                    widthTable = global::pdfrender4net_symbol00.pdfrender4net_symbol05.pdfrender4net_symbol00(dict.pdfrender4net_symbol01("/W").ToString(), font.DefaultWidth);
                }
                global::pdfrender4net_symbol02.pdfrender4net_symbol021 gidMapStream = dict.pdfrender4net_symbol01("/CIDToGIDMap") as global::pdfrender4net_symbol02.pdfrender4net_symbol021;
                if (gidMapStream != null)
                {
                    gidMap = global::pdfrender4net_symbol00.pdfrender4net_symbol031.pdfrender4net_symbol00(gidMapStream.pdfrender4net_symbol06(), gidMapStream.pdfrender4net_symbol06().pdfrender4net_symbol01("/Filter", ""));
                }
            }
            else
            {
                // For Type0 this overwrites the descendant's FirstChar and LastChar with the Type0
                // dictionary's values, which are 0 when absent.
                font.FirstChar = dict.pdfrender4net_symbol01("/FirstChar", 0);
                font.LastChar = dict.pdfrender4net_symbol01("/LastChar", 0);
                if (dict.pdfrender4net_symbol01("/Widths") != null)
                {
                    // Codes not covered by /Widths stay 0, or 600 when the font name contains the
                    // tested substring. Entry i goes to code i + FirstChar; codes outside 0 to 255
                    // are skipped and codes past LastChar get 0. For example, FirstChar 32,
                    // LastChar 34 and widths [250, 333, 500, 600] set codes 32 to 34 to 250, 333
                    // and 500, and code 35 to 0.
                    font.Widths = new double[256];
                    if (font.Name.IndexOf("Courier") != -1)
                    {
                        for (int i = 0; i < font.Widths.Length; i++)
                        {
                            font.Widths[i] = 600.0;
                        }
                    }
                    double[] charWidths = (dict.pdfrender4net_symbol01("/Widths") as global::pdfrender4net_symbol031.pdfrender4net_symbol021).cae();
                    for (int i = 0; i < charWidths.Length; i++)
                    {
                        int widthIndex = i + font.FirstChar;
                        if (widthIndex < 0 || widthIndex >= font.Widths.Length)
                        {
                            continue;
                        }
                        if (i + font.FirstChar <= font.LastChar)
                        {
                            font.Widths[i + font.FirstChar] = charWidths[i];
                        }
                        else
                        {
                            font.Widths[i + font.FirstChar] = 0.0;
                        }
                    }
                }
            }
            // A simple font publishes its tables here. A Type0 font keeps the descendant's Glyphs,
            // Codes, CidWidths and CidToGidMap from the recursive call and is only marked
            // composite, which makes MeasureChar use CidWidths.
            if (subtype != "Type0")
            {
                font.Glyphs = glyphNames;
                font.Codes = codeNames;
                font.IsComposite = false;
                font.CidWidths = widthTable;
                font.CidToGidMap = gidMap;
            }
            else
            {
                font.IsComposite = true;
            }
            // A /ToUnicode stream is parsed into UniMap, and its strings become Unicodes and also
            // replace Glyphs. A parse error is swallowed, so Unicodes may stay null, which leads
            // to the fallback table below.
            global::pdfrender4net_symbol02.pdfrender4net_symbol021 toUnicode = dict.pdfrender4net_symbol01("/ToUnicode") as global::pdfrender4net_symbol02.pdfrender4net_symbol021;
            if (toUnicode != null)
            {
                byte[] toUnicodeData = global::pdfrender4net_symbol00.pdfrender4net_symbol031.pdfrender4net_symbol00(toUnicode.pdfrender4net_symbol06(), toUnicode.pdfrender4net_symbol06().pdfrender4net_symbol01("/Filter", ""));
                try
                {
                    font.UniMap = global::pdfrender4net_symbol031.pdfrender4net_symbol08.pdfrender4net_symbol00(toUnicodeData);
                    font.Unicodes = font.UniMap.cdl();
                    font.Glyphs = font.Unicodes;
                }
                catch
                {
                }
            }
            else
            {
                // Without /ToUnicode, Unicodes are derived from codeNames after /Differences were
                // merged.
                font.Unicodes = global::pdfrender4net_symbol00.pdfrender4net_symbol05.pdfrender4net_symbol00(codeNames);
            }
            // Only the first 256 entries are checked. If none is a non-empty string, every code i
            // is remapped to the windows-1252 decoding of the single byte i.
            bool hasUnicodes = false;
            if (font.Unicodes != null)
            {
                for (int i = 0; i < 256; i++)
                {
                    if (font.Unicodes[i] != null && font.Unicodes[i].Length > 0)
                    {
                        hasUnicodes = true;
                        break;
                    }
                }
            }
            if (!hasUnicodes)
            {
                System.Text.Encoding encoding = System.Text.Encoding.GetEncoding("windows-1252");
                byte[] bytes = new byte[1];
                font.Unicodes = new string[256];
                for (int i = 0; i < font.Unicodes.Length; i++)
                {
                    bytes[0] = (byte)i;
                    font.Unicodes[i] = encoding.GetString(bytes);
                }
            }
            return font;
        }

        /// <summary>
        /// Decodes the bytes of a shown string to text, so data must hold at least one byte. Input
        /// whose first byte is 91 is split by cbm into items; anything else is one item. Items that
        /// cbp classifies as Number go to cbr and add nothing. Every other item is decoded through
        /// UniMap with the encoding and codes, or, without a map, by the encoding families below;
        /// items in any other encoding add nothing.
        /// </summary>
        public string GetText(byte[] data)
        {
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            ArrayList items = null;
            if (data[0] == 91)
            {
                items = global::pdfrender4net_symbol08.pdfrender4net_symbol061.cbm(data);
            }
            else
            {
                items = new ArrayList();
                items.Add(data);
            }
            for (int i = 0; i < items.Count; i++)
            {
                byte[] item = (byte[])items[i];
                if (global::pdfrender4net_symbol08.pdfrender4net_symbol061.cbp(item) == global::pdfrender4net_symbol06.pdfrender4net_symbol05.Number)
                {
                    global::pdfrender4net_symbol08.pdfrender4net_symbol061.cbr(item);
                }
                else if (uniMap != null)
                {
                    string text = uniMap.pdfrender4net_symbol00(item, fontEncoding, codes);
                    stringBuilder.Append(text);
                }
                else if (fontEncoding == global::pdfrender4net_symbol05.pdfrender4net_symbol02.StandardEncoding || fontEncoding == global::pdfrender4net_symbol05.pdfrender4net_symbol02.PDFDocEncoding || fontEncoding == default(global::pdfrender4net_symbol05.pdfrender4net_symbol02) || fontEncoding == global::pdfrender4net_symbol05.pdfrender4net_symbol02.MacExpertEncoding || fontEncoding == global::pdfrender4net_symbol05.pdfrender4net_symbol02.MacRomanEncoding)
                {
                    // For single-byte encodings, each byte from index 1 on is looked up in codes
                    // (index 0 is not decoded). The position of that name in rl picks an entry of
                    // rm, which is appended as one char. Bytes past codes.Length, and names not
                    // found in rl, are dropped.
                    for (int j = 1; j < item.Length; j++)
                    {
                        if (item[j] < codes.Length)
                        {
                            string glyphName = codes[item[j]];
                            int glyphIndex = Array.IndexOf(global::pdfrender4net_symbol00.pdfrender4net_symbol05.rl, glyphName);
                            if (glyphIndex != -1 && glyphIndex < global::pdfrender4net_symbol00.pdfrender4net_symbol05.rm.Length)
                            {
                                ushort unicode = global::pdfrender4net_symbol00.pdfrender4net_symbol05.rm[glyphIndex];
                                stringBuilder.Append((char)unicode);
                            }
                        }
                    }
                }
                else if (fontEncoding == global::pdfrender4net_symbol05.pdfrender4net_symbol02.IdentityHEncoding || fontEncoding == global::pdfrender4net_symbol05.pdfrender4net_symbol02.UniCNSUCS2HEncoding || fontEncoding == global::pdfrender4net_symbol05.pdfrender4net_symbol02.UniGBUCS2HEncoding || fontEncoding == global::pdfrender4net_symbol05.pdfrender4net_symbol02.UniJISUCS2HEncoding || fontEncoding == global::pdfrender4net_symbol05.pdfrender4net_symbol02.UniKSUCS2HEncoding)
                {
                    // Two-byte encodings read big-endian pairs from index 1. For example, bytes
                    // 0x30 and 0x42 give char 12354 (0x3042).
                    for (int k = 1; k < item.Length; k += 2)
                    {
                        int charCode = item[k] * 256 + item[k + 1];
                        stringBuilder.Append((char)charCode);
                    }
                }
                else if (fontEncoding == global::pdfrender4net_symbol05.pdfrender4net_symbol02._90MsRksjHEncoding)
                {
                    // Code page 932 decodes all bytes after the first in one call, so the encoding
                    // itself resolves multi-byte sequences.
                    System.Text.Encoding encoding = System.Text.Encoding.GetEncoding(932);
                    string decoded = encoding.GetString(item, 1, item.Length - 1);
                    stringBuilder.Append(decoded);
                }
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Splits text into lines whose measured width fits maxWidth at fontSize. Tabs become four
        /// spaces, and both CRLF and LF become a lone CR, so GetFittingLength only has to treat ' '
        /// and '\r' as breaks. Each line keeps its trailing spaces and CR. The result is never
        /// empty: empty input gives one empty string.
        /// </summary>
        internal List<string> WrapText(string text, double maxWidth, double fontSize)
        {
            int length = 0;
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(text);
            stringBuilder.Replace("\t", "    ");
            stringBuilder.Replace("\r\n", "\r");
            stringBuilder.Replace("\n", "\r");
            text = stringBuilder.ToString();
            List<string> list = new List<string>();
            while (true)
            {
                // The added 0.01 lets a line whose width equals maxWidth up to rounding still fit.
                // A zero result ends the loop, and any text left at that point is not added.
                length = GetFittingLength(text, maxWidth + 0.01f, fontSize);
                if (length == 0)
                {
                    break;
                }
                string line = text.Substring(0, length);
                list.Add(line);
                // When the remainder fits completely and ends with CR, an empty final line stands
                // for the text after that break, so "ab\n" gives "ab\r" and "".
                if (length == text.Length)
                {
                    if (!line.EndsWith("\r"))
                    {
                        break;
                    }
                    list.Add("");
                    break;
                }
                text = text.Substring(length);
            }
            if (list.Count == 0)
            {
                list.Add("");
            }
            return list;
        }

        /// <summary>
        /// Returns how many leading characters of text fit on one line. Leading spaces are
        /// stripped, add no width, and are added back to the count. The rest is read as tokens: a
        /// word up to the next space or CR, or a single space or CR. Spaces and CRs never cause a
        /// break, so they stay at the end of a line; a word breaks the line only if it would
        /// overflow and is not the first word. A CR token ends the line after being counted.
        /// </summary>
        protected virtual int GetFittingLength(string text, double maxWidth, double fontSize)
        {
            int separatorIndex = 0;
            int fittingLength = 0;
            int tokenLength = 0;
            int leadingSpaces = 0;
            double lineWidth = 0.0;
            char[] trimChars = new char[1]
            {
                ' '
            };
            char[] separators = new char[2]
            {
                ' ',
                '\r'
            };
            bool isWord = false;
            bool isFirstWord = true;
            string remaining = text.TrimStart(trimChars);
            leadingSpaces = text.Length - remaining.Length;
            string token;
            double tokenWidth;
            do
            {
                separatorIndex = remaining.IndexOfAny(separators);
                if (separatorIndex >= 0)
                {
                    if (separatorIndex == 0)
                    {
                        tokenLength = 1;
                        isWord = false;
                    }
                    else
                    {
                        tokenLength = separatorIndex;
                        isWord = true;
                    }
                    token = remaining.Substring(0, tokenLength);
                    remaining = remaining.Substring(tokenLength);
                }
                else
                {
                    token = remaining;
                    tokenLength = token.Length;
                    remaining = "";
                    isWord = true;
                }
                tokenWidth = MeasureString(token, fontSize);
                // For example, with every character 5 wide and maxWidth 12, "ab cd" takes "ab"
                // (width 10) and the space (15) but stops before "cd" (25), returning 3.
                if (isWord && lineWidth + tokenWidth > maxWidth && !isFirstWord)
                {
                    break;
                }
                lineWidth += tokenWidth;
                fittingLength += tokenLength;
                // A first word wider than maxWidth is cut by characters instead: the count
                // restarts at 0 and grows while the running width stays within maxWidth. With
                // widths of 5 and maxWidth 12, two characters of "abcde" are kept; if even the
                // first character does not fit, the count is 0.
                if (isWord && isFirstWord)
                {
                    isFirstWord = false;
                    if (tokenWidth > maxWidth)
                    {
                        double partWidth = 0.0;
                        double charWidth = 0.0;
                        for (fittingLength = 0; fittingLength < token.Length; fittingLength++)
                        {
                            charWidth = MeasureString(token.Substring(fittingLength, 1), fontSize);
                            if (partWidth + charWidth > maxWidth)
                            {
                                break;
                            }
                            partWidth += charWidth;
                        }
                        break;
                    }
                }
                if (token != "" && token[0] == '\r')
                {
                    break;
                }
            }
            while (remaining != "");
            return fittingLength + leadingSpaces;
        }

        /// <summary>
        /// Sums MeasureChar over the UTF-16 code units of text, so the result scales with fontSize
        /// in the same way.
        /// </summary>
        internal double MeasureString(string text, double fontSize)
        {
            double width = 0.0;
            for (int i = 0; i < text.Length; i++)
            {
                width += MeasureChar(text[i], fontSize);
            }
            return width;
        }

        /// <summary>
        /// Width of one code at fontSize, taken from a per-1000 table. Composite fonts look up
        /// "CID:n" in CidWidths and use 1000 when the table or the key is missing. Simple fonts
        /// index Widths by the low 8 bits of the code, truncating the stored width to int. For
        /// example, Widths[65] = 556.7 at fontSize 12 gives 12 * 556 / 1000 = 6.672, and code 0x141
        /// also reads Widths[65].
        /// </summary>
        internal double MeasureChar(int charCode, double fontSize)
        {
            int charWidth = 1000;
            if (IsComposite)
            {
                if (CidWidths != null)
                {
                    string key = "CID:" + charCode.ToString(CultureInfo.InvariantCulture);
                    if (CidWidths[key] != null)
                    {
                        charWidth = (int)CidWidths[key];
                    }
                }
            }
            else
            {
                charWidth = (int)Widths[(byte)charCode];
            }
            return fontSize * charWidth / 1000.0;
        }
    }
}
