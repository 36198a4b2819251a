using GARSALIX.Components.PDF4NET.Core.Cos;
using System;
using System.Linq;
using System.IO;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// This class models a TrueType font.
    /// </summary>
    public class PDFAnsiTrueTypeFont : PDFTrueTypeFont
    {
        /// <summary>
        /// Builds the font from an existing PDF font dictionary instead of loading a font program
        /// from a file, a stream or a system font. Both the dictionary and the flag go to the base
        /// class unchanged, and nothing else is set here.
        /// </summary>
        internal PDFAnsiTrueTypeFont(PDFCosDictionary fontDictionary, bool flag)
            : base(fontDictionary, flag)
        {

        }

        /// <summary>
        /// Initializes a new instance of the PDFAnsiTrueTypeFont class from a TrueType font file.
        /// </summary>
        /// <param name="path">the file path.</param>
        /// <param name="size">the font size.</param>
        /// <param name="embed">true if the font program must be embedded into the PDF document.</param>
        public PDFAnsiTrueTypeFont(string path, double size, bool embed)
            : this(path, 0, size, embed)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PDFAnsiTrueTypeFont class from a TrueType font file.
        /// </summary>
        /// <param name="path">the file path.</param>
        /// <param name="index">the font index or 0 if it doesn't apply</param>
        /// <param name="size">the font size.</param>
        /// <param name="embed">true if the font program must be embedded into the PDF document.</param>
        public PDFAnsiTrueTypeFont(string path, int index, double size, bool embed)
            : base(path, index, size, embed, false, new PDFTrueTypeFontFeatures())
        {
        }

        /// <summary>
        /// Initializes a new instance of the PDFAnsiTrueTypeFont class from a stream.
        /// </summary>
        /// <param name="stream">the stream source.</param>
        /// <param name="size">the font size.</param>
        /// <param name="embed">true if the font program must be embedded into the PDF document.</param>
        public PDFAnsiTrueTypeFont(Stream stream, double size, bool embed)
            : this(stream, 0, size, embed)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PDFAnsiTrueTypeFont class from a stream.
        /// </summary>
        /// <param name="stream">the stream source.</param>
        /// <param name="index">the font index or 0 if it doesn't apply</param>
        /// <param name="size">the font size.</param>
        /// <param name="embed">true if the font program must be embedded into the PDF document.</param>
        public PDFAnsiTrueTypeFont(Stream stream, int index, double size, bool embed)
            : base(stream, index, size, embed, false, new PDFTrueTypeFontFeatures())
        {
        }

        /// <summary>
        /// Initializes a new instance of the PDFAnsiTrueTypeFont class with an existing font.
        /// </summary>
        /// <param name="font">The font which provides the attributes for the new PDFAnsiTrueTypeFont.</param>
        public PDFAnsiTrueTypeFont(PDFAnsiTrueTypeFont font) : base(font)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PDFAnsiTrueTypeFont class from another one with a specified size.
        /// </summary>
        /// <param name="font">The PDFAnsiTrueTypeFont which provides the attributes (except size) for the new PDFAnsiTrueTypeFont.</param>
        /// <param name="size">The size.</param>
        public PDFAnsiTrueTypeFont(PDFAnsiTrueTypeFont font, double size)
            : this(font)
        {
            // The chained copy constructor runs first and takes every attribute from the source
            // font, including its size, so this assignment is what makes the new size win. It is
            // set on the new instance only, so the source font keeps its own size. Any attribute
            // that should differ from the source has to be set here, after the copy, or the copy
            // would overwrite it.
            this.Size = size;
        }

        /// <summary>
        /// Initializes a new instance of the PDFAnsiTrueTypeFont class from a System.Drawing.Font instance.
        /// </summary>
        /// <param name="font">the System.Drawing.Font source.</param>
        /// <param name="embed">true if the font program must be embedded into the PDF document.</param>
        public PDFAnsiTrueTypeFont(System.Drawing.Font font, Boolean embed)
            : base(font, embed, false, new PDFTrueTypeFontFeatures())
        {
        }
    }
}
