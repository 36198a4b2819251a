/*
 * Holds the settings for a content redaction: whether characters only partly inside the area are
 * included, the fill color, and which content kinds are removed. The constructor defaults to
 * including partial characters, no color and both Text and Image. Each property is a plain
 * read/write accessor with no validation.
 */
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics;


namespace GARSALIX.Components.PDF4NET.Redaction
{
    public class PDFContentRedactionOptions
    {
        #region Fields

        private bool includePartialCharacters;
        private PDFColor redactionColor;
        private PDFContentRedactType contentRedactType;

        #endregion

        #region Constructor

        public PDFContentRedactionOptions()
        {
            this.includePartialCharacters = true;
            this.redactionColor = null;
            // Both flags are combined in one value, so each kind is tested separately with a
            // bitwise AND.
            this.contentRedactType = PDFContentRedactType.Text | PDFContentRedactType.Image;
        }

        #endregion

        #region Public Properties
        /// <summary>
        /// Indicates whether characters partially covered by the redaction area are included.
        /// </summary>
        /// <remarks>default true.</remarks>
        public bool IncludePartialCharacters
        {
            get { return this.includePartialCharacters; }
            set { this.includePartialCharacters = value; }
        }

        /// <summary>
        /// Null unless assigned, since the constructor sets no color.
        /// </summary>
        public PDFColor RedactionColor
        {
            get { return this.redactionColor; }
            set { this.redactionColor = value; }
        }

        public PDFContentRedactType ContentRedactType
        {
            get { return this.contentRedactType; }
            set { this.contentRedactType = value; }
        }

        #endregion
    }
}
