using System;

namespace GARSALIX.Components.PDF4NET.Forms
{
    /// <summary>
    /// Specifies property values for a <see cref="PDFFormField"/> .
    /// </summary>
    public class PDFFieldInfo
    {
        /// <summary>
        /// The position (in pixels) of the left edge of the field.
        /// </summary>
        protected float left;
        /// <summary>
        /// The position (in pixels) of the top edge of the field.
        /// </summary>
        protected float top;
        /// <summary>
        /// The width of the field.
        /// </summary>
        protected float width;
        /// <summary>
        /// The height of the field.
        /// </summary>
        protected float height;
        /// <summary>
        /// Default resource name of the font to be used in a variable text field.
        /// </summary>
        protected String fontName;
        /// <summary>
        /// Default size (in pixels) of the font to be used in a variable text field.
        /// </summary>
        protected float fontSize;

        /// <summary>
        /// Values are stored as passed, with no range or null checks, so a negative width or a null
        /// font name is kept as given.
        /// </summary>
        internal PDFFieldInfo(float left, float top, float width, float height, String fontName, float fontSize)
        {
            this.left = left;
            this.top = top;
            this.width = width;
            this.height = height;
            this.fontName = fontName;
            this.fontSize = fontSize;
        }

        /// <summary>
        /// Gets the position (in pixels) of the left edge of the field.
        /// </summary>
        public float Left
        {
            // Each property only reads its field; none has a setter, so a caller cannot change the
            // values after construction.
            get { return this.left; }
        }

        /// <summary>
        /// Gets the position (in pixels) of the top edge of the field.
        /// </summary>
        public float Top
        {
            get { return this.top; }
        }

        /// <summary>
        /// Gets the width (in pixels) of the field.
        /// </summary>
        public float Width
        {
            get { return this.width; }
        }

        /// <summary>
        /// Gets the height (in pixels) of the field.
        /// </summary>
        public float Height
        {
            get { return this.height; }
        }

        /// <summary>
        /// Gets the default resource name of the font to be used in a variable text field.
        /// </summary>
        public string FontName
        {
            // Returns the font name as passed to the constructor, which may be null.
            get { return this.fontName; }
        }

        /// <summary>
        /// Gets the size (in pixels) of the font to be used in a variable text field.
        /// </summary>
        public float FontSize
        {
            // Read the same way as FontName; both come from the same constructor call.
            get { return this.fontSize; }
        }

    }
}
