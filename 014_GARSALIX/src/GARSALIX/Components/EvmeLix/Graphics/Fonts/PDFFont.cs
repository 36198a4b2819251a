using System;
using System.Collections.Generic;
using System.Text;
using GARSALIX.Components.PDFEngine.PDFObjects;
using PdfFonts;

namespace GARSALIX.Components.EvmeLix.Graphics.Fonts
{
    /// <summary>
    /// Represents a standard PDF Type 1 font
    /// </summary>
    public class PDFFont : PDFFontBase
    {
        #region Private fields
        private double[] widths;
        private Dictionary<char, byte> charCodes; // Maps characters to font character codes
        private PDFFontFace fontFace;
        #endregion 
          
        internal PDFFont(PDFCosObject pdfObject)
        {
            // This must come first because the width and code loaders read the dictionary through
            // GetCosObject.
            SetCosObject(pdfObject);

            string fontName = pdfObject.Dictionary.GetText("/BaseFont", null);
            // The face is chosen by BaseFont prefix, so "/Times-Bold" gives TimesRoman. If no
            // prefix matches, fontFace keeps its default value.
            if (fontName.StartsWith("/Helvetica")) fontFace = PDFFontFace.Helvetica;
            if (fontName.StartsWith("/Times")) fontFace = PDFFontFace.TimesRoman;
            if (fontName.StartsWith("/Courier")) fontFace = PDFFontFace.Courier;
            if (fontName.StartsWith("/ZapfDingbats")) fontFace = PDFFontFace.ZapfDingbats;
            if (fontName.StartsWith("/Symbol")) fontFace = PDFFontFace.Symbol;

            // The base properties are set directly because the overridden setters would replace
            // the parsed dictionary with a generated one.
            if (fontName.IndexOf("Bold") != -1) base.Bold = true;
            if (fontName.IndexOf("Oblique") != -1 || fontName.IndexOf("Italic") != -1) base.Italic = true;
            
            // The widths loaded here are replaced by BuildCharCodeDictionaryForEmbedding, which
            // also applies /Differences.
            LoadWidthsMetrics();
            BuildCharCodeDictionaryForEmbedding();
        }

      
        /// <summary>
        /// Constructor for instantiating a PDFFont object.
        /// </summary>
        public PDFFont()
            : this(PDFFontFace.Helvetica, 10)
        {
        }

        /// <summary>
        /// Constructor for instantiating a PDFFont object.
        /// </summary>
        /// <param name="fontFace">Font face</param>
        /// <param name="size">Font size</param>
        public PDFFont(PDFFontFace fontFace, double size)
        {
            this.Size = size;
            this.fontFace = fontFace;
            Italic = false;
            Bold = false;
            Underline = false;
            Strikethrough = false;
            Overline = false;

            // The style setters above regenerate the dictionary only when a value changes, so the
            // dictionary is built here explicitly.
            SetCosObject(GenerateFontObject());
            LoadWidthsMetrics();
            BuildCharCodeDictionaryForEmbedding();
        }

        /// <summary>
        /// Constructor for instantiating a PDFFont object.
        /// </summary>
        /// <param name="font">Font</param>
        public PDFFont(PDFFont font)
        {
            // Copy the font
            this.Size = font.Size;
            this.fontFace = font.FontFace;
            Italic = font.Italic;
            Bold = font.Bold;
            Underline = font.Underline;
            Strikethrough = font.Strikethrough;
            Overline = font.Overline;

            // A new dictionary is generated rather than sharing the source font's object.
            SetCosObject(GenerateFontObject());
            LoadWidthsMetrics();
            BuildCharCodeDictionaryForEmbedding();
        }

        /// <summary>
        /// Returns and sets the font face
        /// </summary>
        public PDFFontFace FontFace 
        {
            get
            {
                return fontFace;
            }
            set
            {
                if (fontFace != value)
                {
                    fontFace = value;
                    SetCosObject(GenerateFontObject());
                }
            }
        }

        /// <summary>
        /// Returns or sets font bold.
        /// </summary>
        public override bool Bold
        {
            get
            {
                return base.Bold;
            }
            set
            {
                if (value != base.Bold)
                {
                    base.Bold = value;
                    SetCosObject(GenerateFontObject());
                }
            }
        }

        /// <summary>
        /// Returns or sets font italic.
        /// </summary>
        public override bool Italic
        {
            get
            {
                return base.Italic;
            }
            set
            {
                if (value != base.Italic)
                {
                    base.Italic = value;
                    SetCosObject(GenerateFontObject());
                }
            }          
        }

        /// <summary>
        /// Returns the width of a char in the font
        /// </summary>
        /// <param name="charCode">Character</param>
        /// <returns>Width</returns>
        public override double GetCharWidth(char charCode)
        {
            // Widths are looked up by the Windows-1252 byte whatever encoding the font declares.
            // For example, '€' gives 0x80, so widths[128] is used.
            Encoding enc = Encoding.GetEncoding(1252); //Windows Ansi encoding
            byte[] b = enc.GetBytes(charCode.ToString());
            return widths[b[0]]; //Single byte character sets only
        }
            
        #region Other private subs/functions
       
        private void LoadWidthsMetrics()
        {
            // work out encoding: this is important as the widths
            // are (potentially) reordered depending on the encoding
            Compression.Levels.EncodingKind encoding = Compression.Levels.EncodingKind.WinAnsi;

            if (GetCosObject().Dictionary["/Encoding"] != null)
            {
                if (GetCosObject().Dictionary["/Encoding"] is PDFName)
                {
                    //Named encoding
                    string encodingName = GetCosObject().Dictionary.GetText("/Encoding", "");
                    encoding = App.Fonts.GlyphListTable.GetEncodingKind(encodingName);
                }
                else
                {
                    //Encoding dictionary
                    PDFDictionary encodingDict = GetCosObject().Dictionary.GetDictionary("/Encoding", null);
                    if (encodingDict != null)
                    {
                        string baseEncoding = encodingDict.GetText("/BaseEncoding", "");
                        // An encoding dictionary without /BaseEncoding falls back to
                        // StandardEncoding.
                        encoding = App.Fonts.GlyphListTable.GetEncodingKind(baseEncoding == "" ? "/StandardEncoding" : baseEncoding);
                    }
                }
            }
            // Symbol and ZapfDingbats always use StandardEncoding, whatever the dictionary
            // declares.
            if (FontName == "/Symbol" || FontName == "/ZapfDingbats") encoding = Compression.Levels.EncodingKind.Standard;

            // get the reordered widths
            string[] names = App.Fonts.GlyphListTable.GetEncodingNames(encoding);
            int width_index = GetWidthIndex();
            widths = App.Fonts.GlyphListTable.GetStandardWidths(width_index, names);
        }

        // Returns the index of the standard font metrics for the current face and style
        private int GetWidthIndex()
        {
            // The order is Helvetica 0-3, Times 4-7, Courier 8-11, Symbol 12 and ZapfDingbats 13.
            // Each family goes regular, bold, italic, bold-italic. StandardFontNames, FontHeights
            // and GetWidths are indexed in this order. The index stays -1 when the face is none of
            // the five.
            int index = -1;

            if (fontFace == PDFFontFace.Helvetica)
            {
                if (Bold && Italic) index = 3;
                else if (Bold) index = 1;
                else if (Italic) index = 2;
                else index = 0;
            }

            if (fontFace == PDFFontFace.TimesRoman)
            {
                if (Bold && Italic) index = 7;
                else if (Bold) index = 5;
                else if (Italic) index = 6;
                else index = 4;
            }

            if (fontFace == PDFFontFace.Courier)
            {
                if (Bold && Italic) index = 11;
                else if (Bold) index = 9;
                else if (Italic) index = 10;
                else index = 8;
            }

            if (fontFace == PDFFontFace.Symbol)
                index = 12;

            if (fontFace == PDFFontFace.ZapfDingbats)
                index = 13;

            return index;
        }

        private PDFCosObject GenerateFontObject()
        {
            int num = GetWidthIndex();

            PDFCosObject pdfObject = new PDFCosObject();
            pdfObject.Dictionary.SetNameEntry("/Type", "/Font");
            pdfObject.Dictionary.SetNameEntry("/Subtype", "/Type1");
            // Indexes 12 and 13 are Symbol and ZapfDingbats. They get no /Encoding entry.
            if(num < 12)
                pdfObject.Dictionary.SetNameEntry("/Encoding", "/WinAnsiEncoding");
            // The standard font's own name is the first of its '*'-separated names.
            string baseFont = "/" + App.Fonts.GlyphListTable.StandardFontPatterns[num].Split('*')[0];
            pdfObject.Dictionary.SetNameEntry("/BaseFont", baseFont);
            pdfObject.Dictionary.SetNameEntry("/ResName", baseFont);
            return pdfObject;
        }
        #endregion

		private void BuildCharCodeDictionaryForEmbedding()
        {
            // create character code dictionary
            charCodes = new Dictionary<char, byte>();

            // work out encoding: this is important as the widths
            // are (potentially) reordered depending on the encoding
            Compression.Levels.EncodingKind encoding = Compression.Levels.EncodingKind.Standard;

            PDFArray differencesArray = null;

            if (GetCosObject().Dictionary["/Encoding"] != null)
            {
                if (GetCosObject().Dictionary["/Encoding"] is PDFName)
                {
                    //Named encoding
                    string encodingName = GetCosObject().Dictionary.GetText("/Encoding", "");
                    encoding = App.Fonts.GlyphListTable.GetEncodingKind(encodingName);
                }
                else
                {
                    //Encoding dictionary
                    PDFDictionary encodingDict = GetCosObject().Dictionary.GetDictionary("/Encoding", null);
                    if (encodingDict != null)
                    {
                        string baseEncoding = encodingDict.GetText("/BaseEncoding", "");
                        encoding = App.Fonts.GlyphListTable.GetEncodingKind(baseEncoding == "" ? "/StandardEncoding" : baseEncoding);
                        // /Differences are applied only here, not in LoadWidthsMetrics.
                        differencesArray = encodingDict.GetArray("/Differences", null);
                    }
                }
            }
            else
            {
                //No encoding dictionary (not valid but try anyway)
                GetCosObject().Dictionary.SetNameEntry("/Encoding", "/WinAnsiEncoding");
            }

            if (FontName == "/Symbol" || FontName == "/ZapfDingbats") encoding = Compression.Levels.EncodingKind.Standard;

            // get the reordered widths
            string[] names = App.Fonts.GlyphListTable.GetEncodingNames(encoding);

            if (differencesArray != null)
            {
                names = App.Fonts.GlyphListTable.ApplyDifferences(FontName, names, differencesArray);
            }

            int width_index = GetWidthIndex();

            widths = App.Fonts.GlyphListTable.GetStandardWidths(width_index, names);

            // get unicode codes from names
            for (int i = 0; i < names.Length; i++)
            {
                // Glyph names not in the Unicode table get no entry in charCodes.
                int pos = Array.IndexOf(App.Fonts.GlyphListTable.GlyphNames, names[i]);	//get index of char in unicode table
                if (pos >= 0)
                {
                    char unicode = (char)App.Fonts.GlyphListTable.GlyphUnicodes[pos];				//get char used by font

                    // When several codes share one Unicode character, the lowest code is kept
                    // because the loop runs upward.
                    if (!charCodes.ContainsKey(unicode))
                    {
                        // The code is the position in names, so it fits a byte only while that
                        // position is below 256.
                        charCodes[unicode] = (byte)i;									//dictionary pair containing char & index in names array
                    }
                }
            }
        }

        /// <summary>
        /// Convert a string to a byterray
        /// </summary>
        /// <param name="text">string</param>
        /// <returns>byte[]</returns>
        internal override byte[] EncodeText(string text)
        {
            // The parentheses and any escape characters are mapped through charCodes like the
            // text, so the result is two bytes longer than the escaped text. Characters with no
            // entry in charCodes stay 0.
            text = "(" + EscapeString(text) + ")";	//escape char;
            byte[] result = new byte[text.Length];

            for (int i = 0; i < result.Length; i++)
            {
                if (charCodes.ContainsKey(text[i]))	//dictionary contacting char mapping
                {
                    result[i] = charCodes[text[i]];
                }
            }
            return result;
        }

        /// <summary>
        /// Check if text is latin
        /// </summary>
        /// <param name="text">string</param>
        /// <returns>if text is latin</returns>
        internal override bool CanDisplay(string text)
        {
            bool latin = true;
            // Null or empty text counts as displayable.
            if (!string.IsNullOrEmpty(text))
            {
                for (int i = 0; i < text.Length; i++)
                {
                    // Only characters up to 255 pass. For example, 'é' (233) passes and '€' (8364)
                    // does not.
                    if (text[i] > 255)
                    {
                        latin = false;
                        break;
                    }
                }
            }
            return latin;
        }
				
        /// <summary>
        /// Return the height of the font scaled by the font size
        /// </summary>
        /// <returns>Font height</returns>
        internal override double GetAscent()
        {
            int stdFontIndex = GetWidthIndex();
            // The heights are in 1000-unit glyph space. With Size 10 and a table value of 700, the
            // result is 7.
            return Size * App.Fonts.GlyphListTable.StandardAscents[stdFontIndex] / 1000;
        }

        internal override bool HasUnicodeMap()
        {
            return true;
        }
    }
}
