using System;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// Defines an object used to fill the interiors of paths. 
    /// </summary>
    public class PDFBrush
    {
        /// <summary>
        /// Set only through Color, so that the check applies to the constructors too.
        /// </summary>
        protected PDFColor color;

        /// <summary>
        /// Initializes a new instance of the PDFBrush class with black color.
        /// </summary>
        public PDFBrush()
            : this(new PDFRgbColor(0, 0, 0))
        {
        }

        /// <summary>
        /// Initializes a new instance of the PDFBrush class with the specified Color object.
        /// </summary>
        /// <param name="color">A Color object that indicates the color of this brush.</param>
        public PDFBrush(PDFColor color)
        {
            this.Color = color;
        }

        /// <summary>
        /// Gets or sets the brush's color.
        /// </summary>
        public virtual PDFColor Color
        {
            get
            {
                return color;
            }

            set
            {
                // Pattern colours are refused here, so a brush is only ever a plain colour fill.
                if (value is PDFPatternColor)
                {
                    throw new ArgumentException(TreeNodeStack.SortEmulator(76253));
                }

                this.color = value;
            }
        }
    }
}
