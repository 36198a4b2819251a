/*
 * Holds a font's name, encoding and size together with its PDF font dictionary and an already
 * created FontProgram, and derives the font's cap height from that dictionary.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GARSALIX.Components.PDFEngine.PDFObjects;
using ns1;
using ns17;

namespace PdfFonts
{
    class FontInfo
    {
        private string fontName;
        private string fontEncoding;
        private double fontSize;
        /// <summary>
        /// The font dictionary; GetCapHeight reads /Subtype, /FontDescriptor and /BaseFont from it.
        /// </summary>
        private PDFCosObject fontCosDictionary;
        private FontProgram fontProgram;

        #region Properties

        internal GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject CosObject
        {
            get { return fontCosDictionary; }
            set { fontCosDictionary = value; }
        }
        /// <summary>
        /// Reference to already instantiated FontProgram, this to avoid to create two times the same font just if needed.
        /// </summary>
        internal FontProgram Owner
        {
            get { return fontProgram; }
            set { fontProgram = value; }
        }

        public string Name
        {
            get { return fontName; }
            set { fontName = value; }
        }
        public string Encoding
        {
            get { return fontEncoding; }
            set { fontEncoding = value; }
        }
        public double Size
        {
            get { return fontSize; }
            set { fontSize = value; }
        }


        #endregion Properties

        #region Functions

        /// <summary>
        /// Takes /CapHeight from the font descriptor and falls back to /Ascent when that is 0 or
        /// missing. Without a descriptor, a /Type1 font is looked up in the FontWidths tables. Any
        /// other case, including no dictionary, gives 0.
        /// </summary>
        public double GetCapHeight()
        {
            double result = 0;
            if (fontCosDictionary != null)
            {
                string subtype = fontCosDictionary.Dictionary.GetName("/Subtype", "");
                PDFDictionary fontDescriptor = fontCosDictionary.Dictionary.GetDictionary("/FontDescriptor", null);
                if (fontDescriptor != null)
                {
                    result = fontDescriptor.GetNumber("/CapHeight", 0d);
                    if (result == 0)
                    {
                        result = fontDescriptor.GetNumber("/Ascent", 0d);
                    }
                }
                else if (subtype == "/Type1")
				{
                    int arrayIndex = 0;
                    string baseName = fontCosDictionary.Dictionary.GetName("/BaseFont", "");
                    // Drops the leading slash of the name and uses the first table entry that
                    // contains the name plus "*", so "/Helvetica" searches for "Helvetica*". With
                    // no match, or an empty name, index 0 is used.
                    if (baseName.Length > 0)
                    {
                        baseName = baseName.Substring(1);
                        for (int i = 0; i < FontWidths.BaseFontNames.Length; i++)
                        {
							if (FontWidths.BaseFontNames[i].IndexOf(baseName + "*") != -1)
                            {
                                arrayIndex = i;
                                break;
                            }
                        }
                    }
                    result = FontWidths.CapHeights[arrayIndex];
                }
            }
            return result;
        }

        #endregion Functions
    }
}
