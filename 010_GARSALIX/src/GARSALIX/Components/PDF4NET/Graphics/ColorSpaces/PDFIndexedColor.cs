/*
 * Holds one index into an indexed color space and emits it as the PDF operators SC for stroking
 * and sc for non-stroking.
 */
using System;

namespace GARSALIX.Components.PDF4NET.Graphics.ColorSpaces
{
    public class PDFIndexedColor : PDFExtendedColor
    {
        byte indexcolor = 0;
        public PDFIndexedColor(PDFIndexedColorSpace colorSpace)
            : base(colorSpace)
        {
            if (colorSpace == null)
            {
                // This check runs only after the base constructor has already received colorSpace.
                throw new ArgumentNullException("colorSpace", "colorSpace cannot be null");
            }
        }

        public byte ColorIndex
        {
            get
            {
                return indexcolor;
            }
            set
            {
                
                PDFIndexedColorSpace pdfIndexedColorSpace = this.colorSpace as PDFIndexedColorSpace;
                // An index equal to MaxIndex is accepted, so with MaxIndex 15 the value 15 passes
                // and 16 throws.
                if (value > pdfIndexedColorSpace.MaxIndex)
                {
                    throw new ArgumentOutOfRangeException("ColorIndex", value,
                     "ColorIndex cannot be greater than MaxIndex property of the underlying colorspace.");
                }
                indexcolor = value;
            }
        }
        internal override string pdf4net_symbol00001()
        {
            // Index 7 gives "7 SC".
            return string.Format("{0} SC", this.indexcolor);
        }

        internal override string pdf4net_symbol00002()
        {
            return string.Format("{0} sc", this.indexcolor);
        }
    }
}
