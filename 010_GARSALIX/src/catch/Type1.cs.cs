/*
 * Holds the metrics of one Type 1 font: names, weight, italic angle, pitch, bounding box,
 * underline and height values, stem widths and a list of per-character metrics. A new instance
 * starts with fixed defaults. A loader then overwrites the values its source supplies and adds
 * CharacterMetric entries to CharsMetrics. Flags builds a bit set from the pitch, encoding name,
 * italic angle, font name and weight, and GetCharWidth looks up a width by character code, falling
 * back to AverageWidth.
 */
using System;
using System.Collections;
using GARSALIX.Components.PDF4NET.Graphics.Shapes;

namespace @catch
{
	internal class ConfiguredFontMetrics
	{
		private string fontName;                    //Font name
		private string fullName;                    //Full name
		private string familyName;                  //Family name
		private string weight;                      //Weight
		private float italicAngle;                  //Italic angle
		private bool isFixedPitch;                  //True if all chars have the same width
		private string characterSet;                //Character set
		private PDFRect fontBBox;                   //Font bounding box
		private float underlinePosition;            //Underline position
		private float underlineThickness;           //Underline thickness
		private string encodingScheme;              //Default encoding
		//ConfiguredFontMetrics specific fields
		private float capHeight;                    //Cap height 
		private float xHeight;                      //X height
		private float ascender;                     //Ascender
		private float descender;                    //Descender
		private float stdHW;                        //Stem H
		private float stdVW;                        //Stem V								
		private ArrayList charsMetrics;             //CharsMetrics

        /// <summary>
        /// These defaults stand for any value a loader does not set. The AFM loader here overwrites
        /// only the tags it finds, so a file lacking CapHeight keeps 700, and one lacking
        /// EncodingScheme keeps FontSpecific, which makes Flags report the 0x4 bit.
        /// </summary>
        internal ConfiguredFontMetrics()
        {
            fontName = "";
            fullName = "";
            familyName = "";
            weight = "";
            italicAngle = 0;
            isFixedPitch = false;
            characterSet = "";
            fontBBox = new PDFRect(-50,-200,1000,900);
            underlinePosition = -100;
            underlineThickness = 50;
            encodingScheme = "FontSpecific";
            capHeight = 700;
            xHeight = 480;
            ascender = 800;
            descender = -200;
            stdHW = 0;
            stdVW = 80;

            // The 256 is an initial capacity only; the list starts empty and grows past 256 if
            // more entries are added.
            charsMetrics = new ArrayList(256);
        }

        public string FontName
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

        public string FullName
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

        public string FamilyName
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

        public string Weight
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

        public float ItalicAngle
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

        public bool IsFixedPitch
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

        public string CharacterSet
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
        /// PDFRect has to be a reference type, because the AFM loader assigns FontBBox.LLX and the
        /// other corners through this getter. Those writes change the rectangle stored here, while
        /// the setter replaces it entirely.
        /// </summary>
        public PDFRect FontBBox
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

        public float UnderlinePosition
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

        public float UnderlineThickness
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

        public string EncodingScheme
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

        public float CapHeight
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

        public float XHeight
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

        public float Ascender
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

        public float Descender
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

        public float StdHW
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

        public float StdVW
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
        /// The property is read-only, but it returns the list itself, so loaders fill it by calling
        /// Add. GetCharWidth casts every element to CharacterMetric, so only that type may be
        /// stored here.
        /// </summary>
        public ArrayList CharsMetrics
        {
            get
            {
                return charsMetrics;
            }
        }

        /// <summary>
        /// Builds the flag bits from the current field values each time it is read. Example: fixed
        /// pitch, EncodingScheme StandardEncoding, ItalicAngle -12 and Weight Bold give 0x1 | 0x20
        /// | 0x40 | 0x40000 = 0x40061.
        /// </summary>
        public int Flags
        {
            get
            {
                int flags = 0;
                //Bit 1  Fixed Pitch
                if (IsFixedPitch)
                {
                    flags |= 0x00001;
                }
                //Bit 6  Nonsymbolic
                if (encodingScheme == "AdobeStandardEncoding" || encodingScheme == "StandardEncoding")
                {
                    // Only these two exact, case-sensitive names set 0x20. Any other scheme,
                    // including the FontSpecific default, sets 0x4 instead, so exactly one of the
                    // two bits is always present.
                    flags |= 0x00020;
                }
                else
                {
                    flags |= 0x00004;
                }
                //Bit 7  Italic
                if (ItalicAngle < 0)
                {
                    // Only a negative angle counts as italic; zero or a positive angle leaves bit
                    // 0x40 clear.
                    flags |= 0x00040;
                }
                //Bit 17 Small caps
                if (fontName.IndexOf("Caps") >= 0 || fontName.EndsWith("SC"))
                {
                    // A case-sensitive match: a name containing Caps anywhere, or ending in SC,
                    // sets the small-caps bit.
                    flags |= 0x20000;
                }
                //Bit 19 Bold
                if (weight == "Bold")
                {
                    // This is an exact comparison, so weights such as Semibold or bold do not set
                    // 0x40000.
                    flags |= 0x40000;
                }
                return flags;
            }
        }

        /// <summary>
        /// The loaders set these after the metrics are read; they are not computed from
        /// CharsMetrics. The AFM loader stores the space character width as averageWidth and the
        /// widest encoded character as maxWidth.
        /// </summary>
        private float averageWidth, maxWidth;         //Average and max width
        /// <summary>
        /// For AFM input these span the encoded codes only, and they stay 999 and 0 when the file
        /// has no encoded character.
        /// </summary>
        private int firstChar, lastChar;              //First and last char

        public float AverageWidth
        {
            get
            {
                return averageWidth;
            }
            set
            {
                averageWidth = value;
            }
        }

        public float MaxWidth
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

        public int FirstChar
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

        public int LastChar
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

        /// <summary>
        /// Returns the width of the first entry whose Code equals charCode, scanning the whole list
        /// on each call, so the cost grows with the number of entries. Unknown codes, and any call
        /// on an empty list, return AverageWidth. For an AFM-loaded font with a space width of 250,
        /// asking for an absent code gives 250.
        /// </summary>
        public float GetCharWidth(int charCode)
        {
            //Get char width for specified char.
            //Scan all elements and find character by code (not index).
            //That's because codes not always are ordered.
            for (int i=0; i<CharsMetrics.Count; i++)
            {
                global::@byte.CharacterMetric c = (global::@byte.CharacterMetric)CharsMetrics[i];
                if (c.Code == charCode)
                    return c.Width;
            }
            //If character is not defined then return average width.
            return averageWidth;
        }
    }
}
