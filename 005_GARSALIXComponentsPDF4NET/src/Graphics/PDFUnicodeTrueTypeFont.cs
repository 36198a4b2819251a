/*
 * Public entry point to the TrueType font: every file and stream constructor passes unicode true
 * and null options, so Construct creates default shaping options, and face 0 is used unless an
 * index is given. Copy constructors share the source's parsed font and dictionary.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    public class PDFUnicodeTrueTypeFont : PDFTrueTypeFont
    {
        internal PDFUnicodeTrueTypeFont(PDFCosDictionary dictionary, bool embeded) 
            : base(dictionary, embeded)
        {
        }

        public PDFUnicodeTrueTypeFont(string path, double size, bool embed)
            : base(path, 0, size, embed, true, null)
        {
        }

        public PDFUnicodeTrueTypeFont(string path, int index, double size, bool embed)
            : base(path, index, size, embed, true, null)
        {
        }

        public PDFUnicodeTrueTypeFont(Stream stream, double size, bool embed)
            : base(stream, 0, size, embed, true, null)
        {
        }

        public PDFUnicodeTrueTypeFont(Stream stream, int index, double size, bool embed)
            : base(stream, index, size, embed, true, null)
        {
        }

        public PDFUnicodeTrueTypeFont(PDFUnicodeTrueTypeFont font)
            : base(font)
        {}

        /// <summary>
        /// Copies the source and then replaces only the size.
        /// </summary>
        public PDFUnicodeTrueTypeFont(PDFUnicodeTrueTypeFont font, double size) : this(font)
        {
            Size = size;
        }

        /// <summary>
        /// Decides whether BuildWindow also passes the raw text to the parsed font after recording
        /// glyphs.
        /// </summary>
        public bool EnableTextCopy
        {
            get { return enableTextCopy; }
            set { enableTextCopy = value; }
        }
    }
}
