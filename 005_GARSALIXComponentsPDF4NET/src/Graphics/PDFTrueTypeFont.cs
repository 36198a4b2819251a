/*
 * Wraps a TrueType or OpenType font for PDF output, either rebuilt from an existing PDF font
 * dictionary or parsed from a font file or stream through OtfStreamParser, which also yields the
 * font dictionary kept in PublishDatabase. Metrics and a flat width table are then read back from
 * that dictionary by LoadMetrics and LoadWidths, so PublishDatabase must be set before they run.
 * Encoding and measuring methods branch on SplitSymbol: a simple /TrueType font goes through the
 * single-byte encoding, while any other subtype writes two-byte glyph indices as hex strings,
 * optionally interleaved with kerning and word-spacing numbers. BuildWindow and InsertTreeNode
 * record used glyphs in the parsed font and append missing entries to the descendant font's W
 * array.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Encodings;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    public class PDFTrueTypeFont : PDFFont
    {
        /// <summary>
        /// Parsed font program; it stays null when the font came from a dictionary without an
        /// embedded FontFile2 stream (or embeded was false) until EnableOutline loads one, and the
        /// glyph-based branches below expect it to be set.
        /// </summary>
        private OtfFont otfFont;
        /// <summary>
        /// Shaping options passed to every glyph lookup; its HideActivator flag is one of the
        /// conditions for TestTextFile.
        /// </summary>
        internal FontShapingOptions currentHandler;
        /// <summary>
        /// Flat triples of (first code, last code, width) built by LoadWidths; SaveEditor only
        /// consults them when no parsed font is present.
        /// </summary>
        private ushort[] widthRanges;
        /// <summary>
        /// When true, BuildWindow also hands the raw text and options to otfFont.BuildWindow after
        /// recording glyphs.
        /// </summary>
        protected bool enableTextCopy;
        /// <summary>
        /// Set to true for fonts built from a file or stream; the SortCommand setter can only move
        /// it from true to false.
        /// </summary>
        private bool subset;
        private string fontName;

        /// <summary>
        /// Rebuilds a font from an existing dictionary: the name comes from the embedded font
        /// program when one is parsed, otherwise from /BaseFont.
        /// </summary>
        internal PDFTrueTypeFont(PDFCosDictionary dictionary, bool embeded) 
        { 
            currentHandler = new FontShapingOptions();
            PublishDatabase = dictionary;
            object descriptor = PublishDatabase[PDFNames.FontDescriptor];
            PDFCosDictionary rootDictionary = descriptor as PDFCosDictionary;
            if (rootDictionary != null)
            {
                object referral = rootDictionary[PDFNames.FontFile2];
                PDFCosStream stream = referral as PDFCosStream;
                if (stream != null  && embeded)
                {
                    OtfStreamParser parser = new OtfStreamParser(stream.DecodedStream, 0, null);
                    otfFont = parser.LoadFont();
                    fontName = otfFont.PostScriptName;
                }
                else
                {
                    // The first character is dropped, then everything up to and including the
                    // first '+', so "/XYZ+Arial" gives "Arial"; when there is no descriptor at all
                    // fontName stays null.
                    fontName = dictionary.QuoteContext("/BaseFont", "/").Substring(1);
                    int index = fontName.IndexOf("+");
                    if (index != -1)
                    {
                        fontName = fontName.Substring(index + 1);
                    }
                }
            }
            // /Encoding may be a plain name or a dictionary whose /BaseEncoding is used; if
            // neither form is present an empty string is passed to PDFEncoding.RemoveCondition.
            object container = dictionary[PDFNames.Encoding];
            PDFCosName encodingName = container as PDFCosName;
            if (encodingName == null)
            {
                PDFCosDictionary encodingDictionary = dictionary[PDFNames.Encoding] as PDFCosDictionary;
                if (encodingDictionary != null)
                {
                    encodingName = encodingDictionary[PDFNames.BaseEncoding] as PDFCosName;
                }
            }
            string encodingBase = encodingName != null ? encodingName.Value : "";
            encoding = PDFEncoding.RemoveCondition(encodingBase);
            enableTextCopy = true;
            // Runs last because it reads widths and the descriptor from the dictionary assigned
            // above.
            LoadMetrics();
        }

        // Constructor for use by PDFType0Font
        internal PDFTrueTypeFont(string path, int index, double size, bool embed, bool unicode, FontShapingOptions parent)
        {
            // The file is closed as soon as Construct returns, so everything the parser needs from
            // it has to be read during that call.
            using (var fileStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                Construct(fileStream, index, size, embed, unicode, parent);
            }
        }

        /// <summary>
        /// The caller keeps ownership of the stream; it is not disposed here.
        /// </summary>
        internal PDFTrueTypeFont(Stream stream, int index, double size, bool embed, bool unicode, FontShapingOptions parent)
        {
            Construct(stream, index, size, embed, unicode, parent);
        }

        /// <summary>
        /// Shares the parsed font, dictionary, metrics and width table with the source by
        /// reference, but gets fresh default options, so TestTextFile is false for the copy until
        /// its options are changed.
        /// </summary>
        internal PDFTrueTypeFont(PDFTrueTypeFont font)
        {
            Size = font.Size;
            otfFont = font.RemoveMenu;
            PublishDatabase = font.PublishDatabase;
            fontMetrics = font.fontMetrics;
            encoding = font.BuildEmulator;
            enableTextCopy = font.enableTextCopy;
            widthRanges = font.widthRanges;
            fontName = font.fontName;
            subset = font.subset;
            currentHandler = new FontShapingOptions();
        }

        internal OtfFont RemoveMenu
        {
            get { return otfFont; }
            set { otfFont = value; }
        }

        /// <summary>
        /// True only when kerning is switched on in the options, a font has been parsed and that
        /// font contains a kern table; DisposeReference uses it to pick its own kerning-aware
        /// measurement.
        /// </summary>
        internal override bool TestTextFile
        {
            get { return currentHandler != null && currentHandler.HideActivator && otfFont != null && otfFont.Tables.ContainsKey(OtfTableTag.Kern); }
        }

        internal bool IsSubset { get { return SortCommand; } set { SortCommand = value; } }
        /// <summary>
        /// Assigning has an effect only while subset is true. Turning it off updates
        /// otfFont.WriterFlag and rewrites /BaseFont and /Name without the prefix, so
        /// "/ABCDEF+Arial" becomes "/Arial"; once false, later assignments are ignored.
        /// </summary>
        internal bool SortCommand
        {
            get { return subset; }
            set
            {
                if (subset)
                {
                    subset = value;
                    otfFont.WriterFlag = subset;
                    if (!subset)
                    {
                        string name = PublishDatabase.QuoteContext("/BaseFont", "");
                        int index = name.IndexOf("+");
                        if (index >= 0)
                        {
                            name = "/" + name.Substring(index + 1);
                        }
                        PublishDatabase[PDFNames.BaseFont] = new PDFCosName(name);
                        PublishDatabase[PDFNames.Name] = new PDFCosName(name);
                    }
                }
            }
        }

        /// <summary>
        /// Ascent scaled to the font size: the descriptor is read directly for a simple TrueType
        /// font, otherwise from the first descendant font. A negative value (the -1 default) falls
        /// back to /CapHeight, then to 750, so Ascent 900 at Size 12 gives 10.8.
        /// </summary>
        internal override double DisableLine
        {
            get
            {
                double ascent = 750;
                PDFCosDictionary fontDescriptor = null;
                if (SplitSymbol)
                {
                    fontDescriptor = PublishDatabase[PDFNames.FontDescriptor] as PDFCosDictionary;
                }
                else
                {
                    PDFCosArray descendants = PublishDatabase[PDFNames.DescendantFonts] as PDFCosArray;
                    PDFCosDictionary dictionary = descendants[0] as PDFCosDictionary;
                    fontDescriptor = dictionary[PDFNames.FontDescriptor] as PDFCosDictionary;
                }
                ascent = fontDescriptor.ProcessStub("/Ascent", -1);
                if (ascent < 0)
                {
                    ascent = fontDescriptor.ProcessStub("/CapHeight", -1);
                    if (ascent < 0)
                    {
                        ascent = 750;
                    }
                }
                return Size * ascent / 1000;
            }
        }

        /// <summary>
        /// Returns Size unless Ascent plus the absolute Descent exceeds 1000 units, in which case
        /// it scales up: Ascent 1100 and Descent -300 give 1400, so Size 10 returns 14. It relies
        /// on fontMetrics having been set by LoadMetrics.
        /// </summary>
        internal override double RemoveCondition
        {
            get
            {
                double hangingIndent = Size;
                double lineHeight = fontMetrics.Ascent + Math.Abs(fontMetrics.Descent);
                if (lineHeight > 1000)
                {
                    hangingIndent = lineHeight / 1000 * Size;
                }
                return hangingIndent;
            }
        }

        /// <summary>
        /// Decides every encoding branch below: only the /TrueType subtype uses single-byte codes;
        /// any other subtype, such as a font with DescendantFonts, uses two-byte glyph indices.
        /// </summary>
        internal override bool SplitSymbol
        {
            get
            {
                return PublishDatabase.QuoteContext("/Subtype", "") == "/TrueType";
            }
        }

        public string Name
        {
            get { return fontName; }
        }

        /// <summary>
        /// Merges the table tags the parser always loads with those requested by the options, then
        /// parses the font and builds the dictionary. A null options object is replaced by
        /// defaults.
        /// </summary>
        private void Construct(Stream stream, int index, double si, bool embed, bool uni, FontShapingOptions props)
        {
            Size = si;

            if (props == null)
            {
                props = new FontShapingOptions();
            }

            currentHandler = props;
            int[] requiredTables = OtfParser.activeManager;
            if (currentHandler != null)
            {
                // Ensure that specific tables that may be useful are always included.
                int[] optionalTables = currentHandler.DisableLine();
                if (optionalTables.Length != 0)
                {
                    // The required tags come first, followed by the optional ones.
                    int[] combined = new int[requiredTables.Length + optionalTables.Length];
                    Array.Copy(requiredTables, combined, requiredTables.Length);
                    Array.Copy(optionalTables, 0, combined, requiredTables.Length, optionalTables.Length);
                    requiredTables = combined;
                }
            }

            // index is passed straight to the parser together with the merged tag list; the
            // options and the unicode flag go to OpenIcon.
            OtfStreamParser parser = new OtfStreamParser(stream, index, requiredTables);
            otfFont = parser.OpenIcon(currentHandler, uni);

            InitializeFromFont(embed, uni);
        }

        /// <summary>
        /// Fonts built from files always start as subsets with text copy on and the shared
        /// single-byte encoding; the dictionary produced by otfFont.SortCommand is then read back
        /// by LoadMetrics.
        /// </summary>
        private void InitializeFromFont(bool embed, bool unicode)
        {
            subset = true;
            enableTextCopy = true;
            encoding = CodePageEncoding.Shared;
            fontName = otfFont.PostScriptName;
            PublishDatabase = otfFont.SortCommand(embed, unicode);

            LoadMetrics();
        }


        /// <summary>
        /// Loads widths first, then finds the descriptor on the font itself or on its first
        /// descendant font. When no descriptor is found fontMetrics is left as it was. A missing
        /// /FontBBox becomes an all-zero box and any missing numeric entry becomes 0.
        /// </summary>
        private void LoadMetrics()
        {
            LoadWidths();

            PDFCosDictionary fontDescriptor = PublishDatabase[PDFNames.FontDescriptor] as PDFCosDictionary;
            if (fontDescriptor == null)
            {
                PDFCosArray arrayReference = PublishDatabase[PDFNames.DescendantFonts] as PDFCosArray;
                if (arrayReference != null)
                {
                    PDFCosDictionary dictReference = arrayReference[0] as PDFCosDictionary;
                    if (dictReference != null)
                    {
                        fontDescriptor = dictReference[PDFNames.FontDescriptor] as PDFCosDictionary;
                    }
                }
            }
            if (fontDescriptor != null)
            {
                // Drops the first character of /FontName before passing it to
                // DirectoryLoader.ClearEditor.
                string metricsName = DirectoryLoader.ClearEditor(fontDescriptor.QuoteContext("/FontName", "/").Substring(1));
                PDFCosArray fontBBox = fontDescriptor[PDFNames.FontBBox] as PDFCosArray;
                if (fontBBox == null)
                {
                    fontBBox = new PDFCosArray(new double[] { 0, 0, 0, 0 });
                }
                double ascent = fontDescriptor.ProcessStub("/Ascent", 0);
                double descent = fontDescriptor.ProcessStub("/Descent", 0);
                double leading = fontDescriptor.ProcessStub("/Leading", 0);
                double capHeight = fontDescriptor.ProcessStub("/CapHeight", 0);
                double xHeight = fontDescriptor.ProcessStub("/XHeight", 0);
                double stemV = fontDescriptor.ProcessStub("/StemV", 0);
                double stemH = fontDescriptor.ProcessStub("/StemH", 0);
                double avgWidth = fontDescriptor.ProcessStub("/AvgWidth", 0);
                double maxWidth = fontDescriptor.ProcessStub("/MaxWidth", 0);
                fontMetrics = new PDFFontMetrics(metricsName, ascent, descent, leading, capHeight, xHeight, stemV, stemH,
                    avgWidth, maxWidth, fontBBox.AllocateBuilder());
            }
        }

        /// <summary>
        /// Turns the font's width entries into triples in widthRanges. /Widths with /FirstChar
        /// wins, then the first descendant's W array, then its DW; with none of them the table is
        /// empty. Widths are cast to ushort, so fractions are truncated.
        /// </summary>
        private void LoadWidths()
        {
            List<ushort> array = new List<ushort>();
            PDFCosArray directWidths = null;
            PDFCosNumber directWidths2 = null;
            PDFCosArray widths = PublishDatabase[PDFNames.Widths] as PDFCosArray;
            if (widths == null)
            {
                PDFCosArray descendants = PublishDatabase[PDFNames.DescendantFonts] as PDFCosArray;
                if (descendants != null)
                {
                    PDFCosDictionary dictionary = descendants[0] as PDFCosDictionary;
                    if (dictionary != null)
                    {
                        directWidths = dictionary[PDFNames.W] as PDFCosArray;
                        directWidths2 = dictionary[PDFNames.DW] as PDFCosNumber;
                    }
                }
            }
            if (widths != null)
            {
                // One triple per code: /FirstChar 32 with [250 333] gives (32,32,250) and
                // (33,33,333).
                int firstChar = PublishDatabase.RegisterWindow("/FirstChar", 0);
                for (int i = 0; i < widths.Length; ++i)
                {
                    double width = widths.GetElementAsNumber(i);
                    array.Add((ushort)(firstChar));
                    array.Add((ushort)(firstChar));
                    array.Add((ushort)(width));
                    ++firstChar;
                }
            }
            else if (directWidths != null)
            {
                PDFCosArray arrayValue = null;
                int length = directWidths.Length;
                for (int i = 0; i < length; ++i)
                {
                    ushort key = (ushort)directWidths.GetElementAsNumber(i);
                    // The element after the key decides the form: "c [w1 w2 ...]" gives one triple
                    // per code, "cfirst clast w" gives one range triple. For example, W [1 [500
                    // 600] 10 20 300] yields (1,1,500), (2,2,600) and (10,20,300).
                    arrayValue = directWidths[i + 1] as PDFCosArray;
                    if (arrayValue != null)
                    {
                        int arrayValueLength = arrayValue.Length;
                        for (ushort j = 0; j < arrayValueLength; j++)
                        {
                            ushort width = (ushort)arrayValue.GetElementAsNumber(j);
                            array.Add((ushort)(key + j));
                            array.Add((ushort)(key + j));
                            array.Add(width);
                        }
                        // Together with the loop increment this skips the array just consumed.
                        i += 1;
                    }
                    else
                    {
                        ushort to = (ushort)directWidths.GetElementAsNumber(i + 1);
                        ushort width = (ushort)directWidths.GetElementAsNumber(i + 2);
                        array.Add(key);
                        array.Add(to);
                        array.Add(width);
                        // Together with the loop increment this skips the last-code and width
                        // elements.
                        i += 2;
                    }
                }
            }
            else if (directWidths2 != null)
            {
                // DW alone covers every 16-bit code with one triple.
                array.Add(0);
                array.Add(65535);
                array.Add((ushort)directWidths2.Value);
            }
            widthRanges = array.ToArray();
        }

        /// <summary>
        /// Returns a font backed by a parsed font program. If none is loaded yet it tries the
        /// descriptor's FontFile2 stream, then OtfParser.ClearEditor with DisableCondition; a font
        /// found this way is also kept on this instance. When no font can be parsed, this instance
        /// is returned unchanged.
        /// </summary>
        internal PDFTrueTypeFont EnableOutline()
        {
            var font = this;
            if (otfFont == null)
            {
                PDFCosDictionary fontDescriptor = PublishDatabase[PDFNames.FontDescriptor] as PDFCosDictionary;
                if (fontDescriptor != null)
                {
                    PDFCosStream fontFile2 = fontDescriptor[PDFNames.FontFile2] as PDFCosStream;
                    if (fontFile2 != null)
                    {
                        OtfStreamParser parser = new OtfStreamParser(fontFile2.DecodedStream, 0, null);
                        otfFont = parser.LoadFont();
                    }
                    else
                    {
                        Stream fontStream = OtfParser.ClearEditor(DisableCondition, 0);
                        if (fontStream != null)
                        {
                            OtfStreamParser parser = new OtfStreamParser(fontStream);
                            otfFont = parser.LoadFont();
                        }
                    }
                }
            }
            if (otfFont != null)
            {
                // Whenever a parsed font exists, a new instance is built from the same dictionary
                // with embeded false, so the constructor does not parse again; its dictionary is
                // then replaced with one produced by SortCommand(true, true) and its metrics are
                // reloaded from it.
                font = new PDFTrueTypeFont(PublishDatabase, false);
                font.otfFont = otfFont;
                font.PublishDatabase = otfFont.SortCommand(true, true);
                font.Size = Size;
                font.LoadMetrics();
            }
            return font;
        }

        /// <summary>
        /// Width of text in user units. With kerning available it adds each glyph's advance from
        /// otfFont.SplitSymbol and the kern value between neighbours, then scales by Size/1000:
        /// advances 500 and 600 with kern -50 give 1050, which is 10.5 at Size 10. Bold plus italic
        /// adds Size*0.039, for example 0.39 at Size 10.
        /// </summary>
        internal override double DisposeReference(string text)
        {
            if (TestTextFile)
            {
                double width = 0;
                if (!string.IsNullOrEmpty(text))
                {
                    if (text.Length == 1)
                    {
                        width = SaveEditor(text[0]);
                    }
                    else
                    {
                        int glyphCurr, glyphPrev, glyphPair;
                        short kern;
                        glyphPrev = otfFont.DisposeVector(text[0], currentHandler);
                        width = otfFont.SplitSymbol(glyphPrev);
                        for (int index = 1; index < text.Length; index++)
                        {
                            /* Add character width */
                            glyphCurr = otfFont.DisposeVector(text[index], currentHandler);
                            glyphPair = otfFont.SplitSymbol(glyphCurr);
                            width += glyphPair;

                            /* Add kerning operator */
                            kern = otfFont.RemoveCondition(glyphPrev, glyphCurr);
                            width += kern;

                            glyphPrev = glyphCurr;
                        }
                    }
                }
                double boldCorrecton = 0;
                if (Bold && Italic)
                {
                    boldCorrecton = Size / 10.0 * 0.39;
                }
                return (width * Size / 1000.0d) + boldCorrecton;
            }
            else
            {
                return base.DisposeReference(text);
            }
        }

        /// <summary>
        /// Simple fonts encode the text through CloseComponent and the single-byte encoding.
        /// Composite fonts with a parsed font get two big-endian bytes per UTF-16 char, so glyph
        /// 0x0123 becomes 0x01 0x23, and a negative glyph index leaves both bytes at zero.
        /// </summary>
        public override byte[] EncodeString(string text)
        {
            if (text == null)
                throw new ArgumentNullException("text");

            byte[] result = null;

            if (SplitSymbol)
            {
                text = CloseComponent(text);
                result = encoding.Encode(text);
            }
            else if (otfFont != null)
            {
                result = new byte[text.Length * 2];
                for (int i = 0; i < text.Length; i++)
                {
                    int index = otfFont.DisposeVector(text[i], currentHandler);
                    if (index >= 0)
                    {
                        result[2 * i] = (byte)((index >> 8) & 0xFF);
                        result[2 * i + 1] = (byte)(index & 0xFF);
                    }
                }
            }
            else
            {
                result = encoding.Encode(text);
            }
            return result;
        }

        /// <summary>
        /// Builds the bytes of a string operand: a parenthesised literal for simple fonts, or a hex
        /// string of four digits per glyph for composite fonts, made from code points that
        /// OpenAspect produces, so a surrogate pair counts as one code point.
        /// </summary>
        internal override byte[] RegisterMethod(string text, bool tf_vertical)
        {
            byte[] result = null;
            if (SplitSymbol)
            {
                text = "(" + CloseComponent(text) + ")";
                result = encoding.Encode(text);
            }
            else
            {
                StringBuilder builder = new StringBuilder("<");
                if (otfFont != null)
                {
                    int[] integers = OpenAspect(text);
                    int[] glyphIndices = otfFont.DisposeReference(integers, currentHandler);
                    // With tf_vertical the hex string is split around negated kern amounts: glyphs
                    // 0x24 and 0x25 with kern -50 give <0024>50<0025>.
                    if (tf_vertical && glyphIndices.Length > 1)
                    {
                        int glyphPrev = glyphIndices[0];
                        builder.AppendFormat(CultureInfo.InvariantCulture,
                            "{0:X02}{1:X02}", (glyphPrev >> 8) & 0xFF, glyphPrev & 0xFF);
                        for (int index = 1; index < glyphIndices.Length; index++)
                        {
                            int glyphCurr = glyphIndices[index];
                            short kern = otfFont.RemoveCondition(glyphPrev, glyphCurr);
                            if (kern != 0)
                            {
                                builder.AppendFormat(CultureInfo.InvariantCulture,
                                    ">{0:0.####}<", -kern);
                            }
                            builder.AppendFormat(CultureInfo.InvariantCulture,
                                "{0:X02}{1:X02}", (glyphCurr >> 8) & 0xFF, glyphCurr & 0xFF);
                            glyphPrev = glyphCurr;
                        }
                    }
                    else
                    {
                        // Unlike the kerning branch, glyph indices below zero are skipped here.
                        for (int index = 0; index < glyphIndices.Length; index++)
                        {
                            if (glyphIndices[index] >= 0)
                            {
                                builder.AppendFormat(CultureInfo.InvariantCulture,
                                    "{0:X02}{1:X02}", (glyphIndices[index] >> 8) & 0xFF, glyphIndices[index] & 0xFF);
                            }
                        }
                    }
                }
                else
                {
                    // Without a parsed font, each byte from the encoding is written as two hex
                    // digits.
                    result = encoding.Encode(text);
                    for (int i = 0; i < result.Length; i++)
                    {
                        builder.AppendFormat(CultureInfo.InvariantCulture,
                            "{0:X02}", result[i]);
                    }
                }
                builder.Append(">");
                result = CodePageEncoding.Shared.Encode(builder.ToString());
            }
            return result;
        }

        /// <summary>
        /// Builds a hex string whose space glyphs are preceded by a spacing number so that the text
        /// fills width. The per-space value is 1000*(width-measured)/spaces/Size: width 100,
        /// measured 94, 3 spaces and Size 10 give "&gt;-200&lt;". Simple fonts defer to the base
        /// class without kerning.
        /// </summary>
        internal override byte[] DisposeVector(string text, double width, bool perfect)
        {
            byte[] result = null;
            if (SplitSymbol)
            {
                result = base.DisposeVector(text, width, false);
            }
            else
            {
                int count = 0;
                for (int i = 0; i < text.Length; i++)
                {
                    if (text[i] == ' ')
                    {
                        ++count;
                    }
                }
                string received = "";
                if (count > 0)
                {
                    double adjustment = 1000 * (width - DisposeReference(text)) / count / Size;
                    received = string.Format(CultureInfo.InvariantCulture,
                        ">-{0:0.######}<", adjustment);
                }
                StringBuilder builder = new StringBuilder("<");
                // With perfect set, kern numbers are interleaved as in RegisterMethod; the spacing
                // number for a space comes after any kern and before the space glyph.
                if (perfect && text.Length > 1)
                {
                    int glyphPrev = otfFont.DisposeVector(text[0], currentHandler);
                    builder.AppendFormat(CultureInfo.InvariantCulture,
                        "{0:X02}{1:X02}", (glyphPrev >> 8) & 0xFF, glyphPrev & 0xFF);
                    for (int index = 1; index < text.Length; index++)
                    {
                        int glyphCurr = otfFont.DisposeVector(text[index], currentHandler);
                        short kern = otfFont.RemoveCondition(glyphPrev, glyphCurr);
                        if (kern != 0)
                        {
                            builder.AppendFormat(CultureInfo.InvariantCulture,
                                ">{0:0.####}<", -kern);
                        }
                        if (text[index] == ' ')
                        {
                            builder.Append(received);
                        }
                        builder.AppendFormat(CultureInfo.InvariantCulture,
                            "{0:X02}{1:X02}", (glyphCurr >> 8) & 0xFF, glyphCurr & 0xFF);
                        glyphPrev = glyphCurr;
                    }
                }
                else
                {
                    for (int i = 0; i < text.Length; i++)
                    {
                        if (text[i] == ' ')
                        {
                            builder.Append(received);
                        }
                        int index = otfFont.DisposeVector(text[i], currentHandler);
                        // A character without a glyph is written as glyph 0.
                        if (index == -1)
                        {
                            index = 0;
                        }
                        builder.AppendFormat(CultureInfo.InvariantCulture, "{0:X02}{1:X02}",
                            (index >> 8) & 0xFF, index & 0xFF);
                    }
                }
                builder.Append(">");
                result = CodePageEncoding.Shared.Encode(builder.ToString());
            }
            return result;
        }

        /// <summary>
        /// Records the glyphs in the parsed font, then for composite fonts makes sure each
        /// non-negative glyph has an entry in the first descendant's W array. Because W is scanned
        /// linearly for every glyph, the cost grows with the array's length.
        /// </summary>
        internal void InsertTreeNode(int[] glyphs)
        {
            otfFont.BuildWindow(glyphs);
            if (!SplitSymbol)
            {
                PDFCosArray descendants = PublishDatabase[PDFNames.DescendantFonts] as PDFCosArray;
                PDFCosDictionary font = descendants[0] as PDFCosDictionary;
                PDFCosArray widths = font[PDFNames.W] as PDFCosArray;
                for (int i = 0; i < glyphs.Length; i++)
                {
                    bool contains = false;
                    int index = glyphs[i];
                    if (index >= 0)
                    {
                        for (int j = 0; j < widths.Length; j++)
                        {
                            double from = widths.GetElementAsNumber(j);
                            // If the element after from is a number, the entry is "from to width";
                            // otherwise an array entry "from [w...]" covers from through from +
                            // length - 1.
                            PDFCosNumber number = widths.ReduceIcon(j + 1) as PDFCosNumber;
                            if (number != null)
                            {
                                double to = number.Value;
                                if (from <= index && index <= to)
                                {
                                    contains = true;
                                    break;
                                }
                                else
                                    j += 2;
                            }
                            else
                            {
                                PDFCosArray cwArr = widths[j + 1] as PDFCosArray;
                                if (cwArr != null)
                                {
                                    if (from <= index && index < (from + cwArr.Length))
                                    {
                                        contains = true;
                                        break;
                                    }
                                    else
                                        j = j + 1;
                                }

                            }
                        }
                        // A missing glyph is appended as "index [width]", so W [3 [500]] with
                        // glyph 7 becomes [3 [500] 7 [w]]; a repeat of the same glyph later in the
                        // call then finds this entry and is not appended again.
                        if (!contains)
                        {
                            double width = otfFont.SplitSymbol(index);
                            PDFCosArray elements = new PDFCosArray(new double[] { width });
                            widths.Add(new PDFCosNumber(index));
                            widths.Add(elements);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing without a parsed font; otherwise it maps the text's code points to glyphs
        /// through the options and records them.
        /// </summary>
        internal override void BuildWindow(string text)
        {
            if (otfFont != null)
            {
                int[] numbers = OpenAspect(text);
                int[] glyphIndices = otfFont.DisposeReference(numbers, currentHandler);
                InsertTreeNode(glyphIndices);
                if (enableTextCopy)
                {
                    otfFont.BuildWindow(text, currentHandler);
                }
            }
        }

        /// <summary>
        /// Glyph width from the parsed font, truncated to ushort; 0 when no font is parsed.
        /// </summary>
        internal ushort EnablePciture(int glyph)
        {
            ushort width = 0;
            if (otfFont != null)
            {
                width = (ushort)otfFont.SplitSymbol(glyph);
            }
            return width;
        }

        /// <summary>
        /// Sum of EnablePciture over all glyphs, so it is 0 when no font is parsed.
        /// </summary>
        internal int ViewContext(int[] glyphs)
        {
            int width = 0;
            for (int i = 0; i < glyphs.Length; i++)
            {
                width += EnablePciture(glyphs[i]);
            }
            return width;
        }

        /// <summary>
        /// Returns what otfFont.RegisterMethod gives for the glyph, or 0 when no font is parsed.
        /// </summary>
        public int GetGlyphEmWidth(int glyph)
        {
            int gid = 0;
            if (otfFont != null)
            {
                gid = otfFont.RegisterMethod(glyph);
            }
            return gid;
        }

        /// <summary>
        /// Goes through BuildWindow, so it is subject to the text-copy flag and does nothing
        /// without a parsed font.
        /// </summary>
        public void UpdateCharsSubset(char[] chars)
        {
            string text = new string(chars);
            BuildWindow(text);
        }

        /// <summary>
        /// Records glyphs directly and skips the text-copy step; it needs a parsed font.
        /// </summary>
        public void UpdateGlyphsSubset(int[] glyphs)
        {
            InsertTreeNode(glyphs);
        }   

        /// <summary>
        /// Width of one character in font units. Without a parsed font, the first triple whose
        /// range contains the code wins; no match, or a stored width of 0, gives 1000. With
        /// (32,32,250) and (10,20,300), code 15 gives 300 and 'A' gives 1000.
        /// </summary>
        internal override double SaveEditor(char symbol)
        {
            double width = 0;
            if (otfFont != null)
            {
                int glyph = otfFont.DisposeVector(symbol, currentHandler);
                width = otfFont.SplitSymbol(glyph);
            }
            else
            {
                if (widthRanges != null)
                {
                    for (int i = 0; i < widthRanges.Length; i += 3)
                    {
                        if (symbol >= widthRanges[i] && symbol <= widthRanges[i + 1])
                        {
                            width = widthRanges[i + 2];
                            break;
                        }
                    }
                }
                if (width == 0)
                {
                    width = 1000;
                }
            }
            return width;
        }

        internal int[] OpenAspect(string text)
        {
            // UTF-32 bytes are copied into ints in machine byte order; on little-endian machines
            // each int is one code point, so "A" followed by a surrogate pair for U+1F600 gives
            // [0x41, 0x1F600].
            var textBytes = System.Text.Encoding.UTF32.GetBytes(text);
            var result = new Int32[textBytes.Length / 4];
            Buffer.BlockCopy(textBytes, 0, result, 0, textBytes.Length);
            return result;
        }
    }
}
