/*
 * Builds the COS dictionary for a Type 3 font and exposes its entries as typed properties that
 * read back from that dictionary on every get. The constructor fills in the name, type, subtype, a
 * character range of 0 to 255, a 256-slot width array of zeros, a zero bounding box, an identity
 * matrix, an encoding and an empty CharProcs dictionary. The encoding maps each code to its
 * two-digit lowercase hex name, the same name the glyph collection uses as the CharProcs key for a
 * glyph's stream, so code and glyph procedure line up. Width lookup combines FirstChar, LastChar,
 * Widths and FontMatrix.
 */
using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// Represents a PDF type 3 font.
    /// </summary>
    /// <remarks>Type 3 PDF fonts constitute the most flexible way of representing font characters.
    /// The main difference with other font types is that each character's glyph description consists of 
    /// sequence of PDF painting operations, instead of a low-level font program.
    /// </remarks>
    public class PDFType3Font : PDFFont
    {
        /// <summary>
        /// Bound to this font's CharProcs dictionary, so adding, replacing or removing glyphs also
        /// edits that dictionary.
        /// </summary>
        private PDFType3GlyphCollection glyphs;

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFType3Font"/> class.
        /// </summary>
        public PDFType3Font() : this("Unknown")
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFType3Font"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        public PDFType3Font(string name) : base()
        {
            // Null, empty or whitespace-only names become "Unknown", so the Name entry never ends
            // up as a bare "/".
            if (String.IsNullOrWhiteSpace(name))
            {
                name = "Unknown";
            }
            this.PublishDatabase = new PDFCosDictionaryContainer();
            this.PublishDatabase[PDFNames.Name] = new PDFCosName("/" + name);
            this.PublishDatabase[PDFNames.Type] = PDFNames.Font;
            this.PublishDatabase[PDFNames.Subtype] = PDFNames.Type3;
            // FirstChar 0 and LastChar 255 cover every byte code, matching the 256 widths and the
            // 256 names in the encoding.
            this.PublishDatabase[PDFNames.FirstChar] = new PDFCosNumber(0);
            this.PublishDatabase[PDFNames.LastChar] = new PDFCosNumber(255);

            // All 256 widths start at zero, so every code measures 0 until Widths is assigned.
            PDFCosArray fontWidths = new PDFCosArray(new double[256]);
            this.PublishDatabase[PDFNames.Widths] = fontWidths;

            // These go through the property setters, so both are stored as number arrays in the
            // dictionary.
            this.FontBBox = new PDFStandardRectangle(0, 0, 0, 0);
            this.FontMatrix = new PDFMatrix(1, 0, 0, 1, 0, 0);

            this.PublishDatabase[PDFNames.Encoding] = this.UpdateTemplate();

            // CharProcs must be stored before the collection is built, because the collection's
            // constructor looks it up in this dictionary.
            this.PublishDatabase[PDFNames.CharProcs] = new PDFCosDictionaryContainer();
            this.glyphs = new PDFType3GlyphCollection(this);
        }

        /// <summary>
        /// Gets the glyphs.
        /// </summary>
        public PDFType3GlyphCollection Glyphs
        {
            get
            {
                return this.glyphs;
            }
        }

        /// <summary>
        /// Gets or sets the first char.
        /// </summary>
        public byte FirstChar
        {
            get
            {
                // The 0 passed here is the same value the constructor stores for FirstChar.
                return (byte)this.PublishDatabase.RegisterWindow(PDFNames.FirstChar, 0);
            }
            set
            {
                this.PublishDatabase[PDFNames.FirstChar] = new PDFCosNumber(value);
            }
        }

        /// <summary>
        /// Gets or sets the last char.
        /// </summary>
        public byte LastChar
        {
            get
            {
                return (byte)this.PublishDatabase.RegisterWindow(PDFNames.LastChar, 255);
            }
            set
            {
                this.PublishDatabase[PDFNames.LastChar] = new PDFCosNumber(value);
            }
        }

        /// <summary>
        /// Gets or sets the widths.
        /// </summary>
        public double[] Widths
        {
            get
            {
                double[] widths = null;
                PDFCosArray cosWidths = this.PublishDatabase[PDFNames.Widths] as PDFCosArray;
                // Returns null when the Widths entry is missing or is not an array.
                if (cosWidths != null)
                {
                    widths = cosWidths.AllocateBuilder();
                }
                return widths;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("Widths");
                }
                else
                {
                    // The stored array takes its length from value and need not hold 256 entries;
                    // SaveEditor checks the index against the real length.
                    this.PublishDatabase[PDFNames.Widths] = new PDFCosArray(value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the font BBox.
        /// </summary>
        public PDFStandardRectangle FontBBox
        {
            get
            {
                PDFStandardRectangle fontBBox = null;
                PDFCosArray cosFontBBox = this.PublishDatabase[PDFNames.FontBBox] as PDFCosArray;
                if (cosFontBBox != null)
                {
                    // A stored array with fewer than four numbers yields null rather than a
                    // partial rectangle.
                    if (cosFontBBox.Length >= 4)
                    {
                        fontBBox = new PDFStandardRectangle(cosFontBBox);
                    }
                }
                return fontBBox;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("FontBBox");
                }
                else
                {
                    this.PublishDatabase[PDFNames.FontBBox] = value.CloneServer;
                }
            }
        }

        /// <summary>
        /// Gets or sets the font matrix.
        /// </summary>
        public PDFMatrix FontMatrix
        {
            get
            {
                PDFMatrix fontMatrix = null;
                PDFCosArray cosFontMatrix = this.PublishDatabase[PDFNames.FontMatrix] as PDFCosArray;
                if (cosFontMatrix != null)
                {
                    // Six numbers are required; a shorter array yields null.
                    if (cosFontMatrix.Length >= 6)
                    {
                        fontMatrix = new PDFMatrix(cosFontMatrix.AllocateBuilder());
                    }
                }
                return fontMatrix;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("FontMatrix");
                }
                else
                {
                    // Stored in the order M11, M12, M21, M22, TX, TY; the getter hands the stored
                    // array back to the PDFMatrix constructor.
                    this.PublishDatabase[PDFNames.FontMatrix] = new PDFCosArray(new double[] { value.M11, value.M12, value.M21, value.M22, value.TX, value.TY });
                }
            }
        }

        /// <summary>
        /// Builds an Encoding dictionary whose Differences array starts at code 0 and then lists
        /// 256 names, giving 257 elements. Code n maps to n in two-digit lowercase hex, for example
        /// 10 becomes /0a and 255 becomes /ff.
        /// </summary>
        private PDFCosDictionaryContainer UpdateTemplate()
        {
            PDFCosDictionaryContainer encodingTemplate = new PDFCosDictionaryContainer();
            encodingTemplate[PDFNames.Type] = PDFNames.Encoding;
            PDFCosArray differencesEntry = new PDFCosArray();
            differencesEntry.Add(new PDFCosNumber(0));
            for (int i = 0; i < 256; i++)
            {
                string glyphName = i.ToString("x02");
                differencesEntry.Add(new PDFCosName("/" + glyphName));
            }
            encodingTemplate[PDFNames.Differences] = differencesEntry;
            return encodingTemplate;
        }

        internal override bool SplitSymbol
        {
            get {
                return true;
            }
        }

        internal override double DisableLine
        {
            get
            {
                // Both this property and RemoveCondition return the font size unchanged.
                return this.Size;
            }
        }

        internal override double RemoveCondition
        {
            get
            {
                return this.Size;
            }
        }

        internal override byte[] RegisterMethod(string text, bool isText)
        {
            // Wraps the text in parentheses to make a PDF literal string once CloseComponent has
            // processed it, then encodes the whole literal to bytes.
            text = "(" + CloseComponent(text) + ")";
            return NetStandard.CodePageEncoding.Shared.Encode(text);
        }

        internal override double SaveEditor(char character)
        {
            double width = 0;
            int charIndex = (byte)character - this.FirstChar;
            if (charIndex >= 0 && (byte)character <= this.LastChar)
            {
                double[] widths = this.Widths;
                if (charIndex < widths.Length)
                {
                    width = widths[charIndex];
                }
            }

            PDFPoint transformedPoint = this.FontMatrix.GetScaleFactor();

            return (width * transformedPoint.X * 1000);
        }
    }
}
