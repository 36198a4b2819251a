namespace GARSALIX.Components.PDF4NET.Graphics
{
	using GARSALIX.Components.PDF4NET.Core.Cos;
    using System.Drawing;
    using System.IO;

	/// <summary>
	/// 	  Class for embeding and using True Type font with Identity encoding.
	/// </summary>
	public class PDFUnicodeTrueTypeFont : PDFTrueTypeFont
	{
		/// <summary>
		/// This constructor reads no font file and is internal, so only code in this assembly can
		/// build a font around an existing dictionary. How lastHandler and managerMap are used is
		/// left entirely to the base class. Every public overload below passes true in the same
		/// base argument position. Those without an index pass 0, so a font collection file yields
		/// its first font.
		/// </summary>
		internal PDFUnicodeTrueTypeFont(PDFCosDictionary lastHandler, bool managerMap)
			: base(lastHandler, managerMap)
		{
		}

		/// <summary>
		/// 	Create a new UnicodeTrueTypeFont from TrueType font file on specified path. The Unicode(UCS-2) encoding 
		/// 	will be used for specified font.
		/// </summary>
		/// <param name = "path">The path to TrueType font file.</param>
		/// <param name = "size">The font size.</param>
		/// <param name = "embed">True if the font program should be embedded in document, otherwise false.</param>
		public PDFUnicodeTrueTypeFont(string path, double size, bool embed)
            : base(path, 0, size, embed, true, null) { }

        /// <summary>
        /// 	Create a new UnicodeTrueTypeFont from TrueType font file on specified path. The Unicode(UCS-2) encoding 
        /// 	will be used for specified font.
        /// </summary>
        /// <param name = "path">The path to TrueType font file.</param>
        /// <param name = "size">The font size.</param>
        /// <param name="embed">True if the font program should be embedded in document, otherwise false.</param>
        /// <param name="fontFeatures">The font features for GSUB and GPOS.</param>
        public PDFUnicodeTrueTypeFont(string path, double size, bool embed, PDFTrueTypeFontFeatures fontFeatures)
            : base(path, 0, size, embed, true, fontFeatures) { }

        /// <summary>
		/// 	Create a new UnicodeTrueTypeFont from TrueType font file on specified path. The Unicode(UCS-2) encoding 
		/// 	will be used for specified font.
		/// </summary>
		/// <param name = "path">The path to TrueType font file.</param>
        /// <param name="index">The index in font collection of true type font.</param>
		/// <param name = "size">The font size.</param>
		/// <param name = "embed">True if the font program should be embedded in document, otherwise false.</param>
		public PDFUnicodeTrueTypeFont(string path, int index, double size, bool embed) :
            this(path, index, size, embed, null) { }

        /// <summary>
        /// 	Create a new UnicodeTrueTypeFont from TrueType font file on specified path. The Unicode(UCS-2) encoding 
        /// 	will be used for specified font.
        /// </summary>
        /// <param name = "path">The path to TrueType font file.</param>
        /// <param name="index">The index in font collection of true type font.</param>
        /// <param name = "size">The font size.</param>
        /// <param name="embed">True if the font program should be embedded in document, otherwise false.</param>
        /// <param name="fontFeatures">The font features for GSUB and GPOS.</param>
        public PDFUnicodeTrueTypeFont(string path, int index, double size, bool embed, PDFTrueTypeFontFeatures fontFeatures)
            : base(path, index, size, embed, true, fontFeatures) { }

		/// <summary>
		/// 	Create a new UnicodeTrueTypeFont from TrueType font file stream. The Unicode(UCS-2) encoding 
		/// 	will be used for specified font.
		/// </summary>
		/// <param name = "stream">The stream containing TrueType font file.</param>
		/// <param name = "size">The font size.</param>
		/// <param name = "embed">True if the font program should be embedded in document, otherwise false.</param>
		public PDFUnicodeTrueTypeFont(Stream stream, double size, bool embed) : 
            this(stream, 0, size, embed, null) { }

        /// <summary>
        /// 	Create a new UnicodeTrueTypeFont from TrueType font file stream. The Unicode(UCS-2) encoding 
        /// 	will be used for specified font.
        /// </summary>
        /// <param name = "stream">The stream containing TrueType font file.</param>
        /// <param name = "size">The font size.</param>
        /// <param name="embed">True if the font program should be embedded in document, otherwise false.</param>
        /// <param name="fontFeatures">The font features for GSUB and GPOS.</param>
        public PDFUnicodeTrueTypeFont(Stream stream, double size, bool embed, PDFTrueTypeFontFeatures fontFeatures)
            : base(stream, 0, size, embed, true, fontFeatures) { }

		/// <summary>
		/// 	Create a new UnicodeTrueTypeFont from TrueType font file stream. The Unicode(UCS-2) encoding 
		/// 	will be used for specified font.
		/// </summary>
		/// <param name = "stream">The stream containing TrueType font file.</param>
        /// <param name="index">The index in font collection of true type font.</param>
		/// <param name = "size">The font size.</param>
		/// <param name = "embed">True if the font program should be embedded in document, otherwise false.</param>
		public PDFUnicodeTrueTypeFont(Stream stream, int index, double size, bool embed)
            : base(stream, index, size, embed, true, null) { }

        /// <summary>
        /// 	Create a new UnicodeTrueTypeFont from TrueType font file stream. The Unicode(UCS-2) encoding 
        /// 	will be used for specified font.
        /// </summary>
        /// <param name = "stream">The stream containing TrueType font file.</param>
        /// <param name="index">The index in font collection of true type font.</param>
        /// <param name = "size">The font size.</param>
        /// <param name="embed">True if the font program should be embedded in document, otherwise false.</param>
        /// <param name="fontFeatures">The font features for GSUB and GPOS.</param>
        public PDFUnicodeTrueTypeFont(Stream stream, int index, double size, bool embed, PDFTrueTypeFontFeatures fontFeatures)
            : base(stream, index, size, embed, true, fontFeatures) { }
		/// <summary>
		/// 	Create a copy of another unicode True Type font.
		/// </summary>
		/// <param name = "font">The font.</param>
		public PDFUnicodeTrueTypeFont(PDFUnicodeTrueTypeFont font)
			:
				base(font)
		{
			
		}

		/// <summary>
		/// 	Create a copy of another unicode True Type font with new font size.
		/// </summary>
		/// <param name = "font">The font.</param>
		/// <param name = "size">The font size</param>
		public PDFUnicodeTrueTypeFont(PDFUnicodeTrueTypeFont font, double size)
			: this(font)
		{
			// The copy must finish before the size is assigned. this(font) runs first, so the new
			// size replaces the copied one instead of being overwritten by it. The value is passed
			// on without any check, so zero or negative sizes reach the Size setter unchanged.
			this.Size = size;
		}

        /// <summary>
        /// Create a True Type font based on system drawing font
        /// </summary>
        /// <param name="font">The Font instance</param>
        /// <param name="embed">True if the font program should be embedded in document, otherwise false.</param>
        public PDFUnicodeTrueTypeFont(Font font, bool embed)
            : base(font, embed, true, null) { }

        /// <summary>
        /// Create a true type font from system drawing font instance
        /// </summary>
        /// <param name="font">The Font instance</param>
        /// <param name="embed">True if the font program should be embedded in document, otherwise false.</param>
        /// <param name="fontFeatures">The font features for GSUB and GPOS.</param>
        public PDFUnicodeTrueTypeFont(Font font, bool embed, PDFTrueTypeFontFeatures fontFeatures)
            : base(font, embed, true, fontFeatures) { }

        /// <summary>
        /// Gets or sets the enableTextCopy avaliabel functionality
        /// </summary>
        public bool EnableTextCopy
        {
            // The field is not declared in this class. It comes from the base type, so this
            // property only exposes inherited state and adds no behaviour of its own.
            get { return enableTextCopy; }
            // Any bool is accepted and stored as it is. No member shown here reads the value, so
            // its effect depends entirely on how the base type uses it when text is written.
            set { enableTextCopy = value; }
        }
	}
}
