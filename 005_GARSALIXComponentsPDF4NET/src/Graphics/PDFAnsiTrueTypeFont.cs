/*
 * Defines a TrueType font type whose constructors add no behavior and only forward to the base
 * class. The path and stream constructors without an index use face index 0, and every file-based
 * constructor passes false and a new default FontShapingOptions to the base.
 */
namespace GARSALIX.Components.PDF4NET.Graphics
{
    using GARSALIX.Components.PDF4NET.Core.Cos;
    using GARSALIX.Components.PDF4NET.NetStandard;
    using System.IO;

    public class PDFAnsiTrueTypeFont : PDFTrueTypeFont
    {
        internal PDFAnsiTrueTypeFont(PDFCosDictionary dictionary, bool flag) : base(dictionary, flag)
        {
        }

        public PDFAnsiTrueTypeFont(PDFAnsiTrueTypeFont font) : base(font)
        {
        }

        /// <summary>
        /// Copies the given font through the copy constructor first, then replaces only its Size.
        /// </summary>
        public PDFAnsiTrueTypeFont(PDFAnsiTrueTypeFont font, double size) : this(font)
        {
            this.Size = size;
        }

        public PDFAnsiTrueTypeFont(string path, double size, bool embed) : this(path, 0, size, embed)
        {
        }

        public PDFAnsiTrueTypeFont(string path, int index, double size, bool embed) : base(path, index, size, embed, false, new FontShapingOptions())
        {
        }

        public PDFAnsiTrueTypeFont(Stream stream, double size, bool embed) : this(stream, 0, size, embed)
        {
        }

        public PDFAnsiTrueTypeFont(Stream stream, int index, double size, bool embed) : base(stream, index, size, embed, false, new FontShapingOptions())
        {
        }
    }
}
