using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.Redaction
{
    /// <summary>
    /// Represents options that are used to control what content is redacted.
    /// </summary>
    public class PDFContentRedactionOptions
    {
        bool _includePartialCharacters;
        PDFColor _redactionColor;
        PDFContentRedactType _redactType;


        /// <summary>
        /// Initializes a new instance of PDFContentRedactionOptions class.
        /// </summary>
        public PDFContentRedactionOptions()
		{
            // Partially covered glyphs are removed by default.
            _includePartialCharacters = true;
            // No colour by default.
            _redactionColor = null;
            // Text and images are both redacted by default; content of other types is kept unless
            // added here.
            _redactType = PDFContentRedactType.Text | PDFContentRedactType.Image;
		}


        /// <summary>
        /// Gets or sets a boolean value indicating whether glyphs that are only partially within 
        /// a redaction annotation should be removed.
        /// </summary>
        public bool IncludePartialCharacters
        {
            get
            {
                return _includePartialCharacters;
            }
            set
            {
                _includePartialCharacters = value;
            }
        }
        /// <summary>
        /// Gets or sets a PDFColor object indicating the color that will be used to 
        /// draw over the cleaned areas on the page.
        /// </summary>
        public PDFColor RedactionColor
        {
            get
            {
                return _redactionColor;
            }
            set
            {
                _redactionColor = value;
            }
        }
        /// <summary>
        /// Gets or sets a PDFContentRedactType value that represents the type of content that is redacted.
        /// </summary>
        public PDFContentRedactType ContentRedactType
        {
            get
            {
                return _redactType;
            }
            set
            {
                _redactType = value;
            }
        }
    }
}
