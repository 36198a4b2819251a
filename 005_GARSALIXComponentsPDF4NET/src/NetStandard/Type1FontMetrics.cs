/*
 * Holds the metrics read from an AFM file, with defaults for anything the file leaves out.
 * AfmReader creates it and sets header values as it meets their keys. It fills Widths in place
 * through the getter, then sets SpaceWidth, FirstChar, LastChar and MaxWidth from the character
 * section. PDFType1Font reads these values to build its widths array, font dictionary and font
 * descriptor. The descriptor's Flags value is computed here from the fixed-pitch setting, encoding
 * scheme, italic angle, font name and weight.
 */
using System;
using System.Collections.Generic;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    internal class Type1FontMetrics
    {
        private string fontName;
        private string fullName;
        private string familyName;
        private string weight;
        private double italicAngle;
        private bool isFixedPitch;
        private string characterSet;
        /// <summary>
        /// Any scheme other than the two standard names sets the symbolic flag in Flags.
        /// </summary>
        private string encodingScheme = "FontSpecific";
        private double[] fontBBox;
        private double underlinePosition;
        private double underlineThickness;
        private double capHeight;
        private double xHeight;
        private double ascender;
        private double descender;
        private double stdHW;
        private double stdVW;
        /// <summary>
        /// Maps character codes to widths, and AfmReader may add key -1 for unencoded glyphs.
        /// </summary>
        private Dictionary<int, double> widths;
        private double spaceWidth;
        private double maxWidth;
        /// <summary>
        /// This is 0 until AfmReader sets it, and 999 when the AFM lists no encoded code.
        /// </summary>
        private int firstChar;
        private int lastChar;

        internal Type1FontMetrics()
        {
            fontName = "";
            fullName = "";
            familyName = "";
            weight = "";
            italicAngle = 0;
            isFixedPitch = false;
            characterSet = "";
            // These values remain for every key an AFM file omits. AfmReader replaces each one
            // only when its key appears, and FontBBox is replaced by a new array rather than
            // written into.
            fontBBox = new double[4] { -50, -200, 1000, 900 };
            underlinePosition = -100;
            underlineThickness = 50;
            encodingScheme = "FontSpecific";
            capHeight = 700;
            xHeight = 480;
            ascender = 800;
            descender = -200;
            stdHW = 0;
            stdVW = 80;
            // The dictionary is created once and has no setter, so every caller fills and reads
            // this same instance.
            widths = new Dictionary<int, double>();
        }

        /// <summary>
        /// FontName feeds the small-caps test in Flags and, in PDFType1Font, the FontName, BaseFont
        /// and Name entries. It stays empty when the AFM has no FontName line.
        /// </summary>
        internal string FontName
        {
            get
            {
                return fontName;
            }
            set
            {
                fontName = value;
            }
        }

        internal string FullName
        {
            get
            {
                return fullName;
            }
            set
            {
                fullName = value;
            }
        }
        internal string FamilyName
        {
            get
            {
                return familyName;
            }
            set
            {
                familyName = value;
            }
        }

        internal string Weight
        {
            get
            {
                return weight;
            }
            set
            {
                weight = value;
            }
        }

        internal double ItalicAngle
        {
            get
            {
                return italicAngle;
            }
            set
            {
                italicAngle = value;
            }
        }

        internal bool IsFixedPitch
        {
            get
            {
                return isFixedPitch;
            }
            set
            {
                isFixedPitch = value;
            }
        }

        internal string CharacterSet
        {
            get
            {
                return characterSet;
            }
            set
            {
                characterSet = value;
            }
        }

        /// <summary>
        /// The getter returns the stored array itself, so a change made through it is seen by every
        /// later reader.
        /// </summary>
        internal double[] FontBBox
        {
            get
            {
                return fontBBox;
            }
            set
            {
                fontBBox = value;
            }
        }
        internal double UnderlinePosition
        {
            get
            {
                return underlinePosition;
            }
            set
            {
                underlinePosition = value;
            }
        }
        internal double UnderlineThickness
        {
            get
            {
                return underlineThickness;
            }
            set
            {
                underlineThickness = value;
            }
        }

        internal string EncodingScheme
        {
            get
            {
                return encodingScheme;
            }
            set
            {
                encodingScheme = value;
            }
        }

        internal double CapHeight
        {
            get
            {
                return capHeight;
            }
            set
            {
                capHeight = value;
            }
        }

        internal double XHeight
        {
            get
            {
                return xHeight;
            }
            set
            {
                xHeight = value;
            }
        }

        internal double Ascender
        {
            get
            {
                return ascender;
            }
            set
            {
                ascender = value;
            }
        }

        internal double Descender
        {
            get
            {
                return descender;
            }
            set
            {
                descender = value;
            }
        }

        internal double StdHW
        {
            get
            {
                return stdHW;
            }
            set
            {
                stdHW = value;
            }
        }

        internal double StdVW
        {
            get
            {
                return stdVW;
            }
            set
            {
                stdVW = value;
            }
        }

        /// <summary>
        /// There is no setter, so AfmReader adds entries to this dictionary directly.
        /// </summary>
        internal Dictionary<int, double> Widths
        {
            get
            {
                return widths;
            }
        }

        /// <summary>
        /// Builds the PDF font descriptor flags, whose comments count bits from 1, so bit n is 1
        /// &lt;&lt; (n - 1). For example, a Bold font with AdobeStandardEncoding and ItalicAngle
        /// -12 gives 1 + 32 + 64 + 262144 only when fixed pitch, otherwise 32 + 64 + 262144 =
        /// 262240, and the constructor defaults give 4.
        /// </summary>
        internal int Flags
        {
            get
            {
                int nFlags = 0;
                //bit 1
                if (IsFixedPitch)
                {
                    nFlags |= 1 << 0;
                }
                //bit 6 or bit 3
                if (EncodingScheme == "AdobeStandardEncoding" || EncodingScheme == "StandardEncoding")
                {
                    // Exactly one of the two encoding bits is set, whatever the scheme.
                    nFlags |= 1 << 5;
                }
                else
                {
                    nFlags |= 1 << 2;
                }
                //bit 7
                if (ItalicAngle < 0)
                {
                    // Only a negative angle sets this bit; 0 and positive angles do not.
                    nFlags |= 1 << 6;
                }
                //bit 18
                if (FontName.IndexOf("Caps") >= 0 || FontName.EndsWith("SC"))
                {
                    // The name test is case-sensitive: a name containing 'Caps' or ending in 'SC'
                    // counts, but 'caps' or 'Sc' does not.
                    nFlags |= 1 << 17;
                }
                //bit 19
                if (Weight == "Bold")
                {
                    // Only the exact weight text 'Bold' sets this bit; 'Semibold' or 'bold' do
                    // not.
                    nFlags |= 1 << 18;
                }
                return nFlags;
            }
        }

        /// <summary>
        /// AfmReader sets this to the width of code 32, or 0 when the file has none. PDFType1Font
        /// gives it to every code from 0 to 255 that lacks a width.
        /// </summary>
        internal double SpaceWidth
        {
            get
            {
                return spaceWidth;
            }
            set
            {
                spaceWidth = value;
            }
        }
        /// <summary>
        /// This holds the largest width among encoded codes, and it is at least 0.
        /// </summary>
        internal double MaxWidth
        {
            get
            {
                return maxWidth;
            }
            set
            {
                maxWidth = value;
            }
        }
        internal int FirstChar
        {
            get
            {
                return firstChar;
            }
            set
            {
                firstChar = value;
            }
        }
        /// <summary>
        /// This is 0 when no encoded code is read, so it then sits below FirstChar's 999.
        /// </summary>
        internal int LastChar
        {
            get
            {
                return lastChar;
            }
            set
            {
                lastChar = value;
            }
        }


    }
}
