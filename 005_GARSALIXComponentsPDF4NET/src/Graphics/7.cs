using System;
using System.Linq;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    ///<summary>
    ///Represents a color key mask applied to the PDF image that 
    ///specifies the range of colors to be masked 
    ///before drawing the image.
    ///</summary>
    public class PDFColorMask : PDFImageMask
    {
        private PDFColor startColor;
        private PDFColor endColor;

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFColorMask"/> class.
        /// </summary>
        public PDFColorMask()
        {
            // White to white by default, so only pure white pixels are masked.
            this.startColor = new PDFRgbColor(255, 255, 255);
            this.endColor = new PDFRgbColor(255, 255, 255);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFColorMask"/> class.
        /// </summary>
        /// <param name="startColor">The StartColor.</param>
        /// <param name="endColor">The EndColor.</param>
        public PDFColorMask(PDFColor startColor, PDFColor endColor)
        {
            this.startColor = startColor;
            this.endColor = endColor;
        }

        /// <summary>
        /// Gets or sets the StartColor.
        /// </summary>
        /// <value>A PDFColor object that specified the StartColor. The default value is an PDFRgbColor instance of white.</value>
        public PDFColor StartColor
        {
            get
            {
                return startColor;
            }
            set
            {
                startColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the EndColor.
        /// </summary>
        /// <value>A PDFColor object that specified the EndColor. The default value is an PDFRgbColor instance of white.</value>
        public PDFColor EndColor
        {
            get
            {
                return endColor;
            }
            set
            {
                endColor = value;
            }
        }

        /// <summary>
        /// Builds the color-key /Mask array as interleaved min/max pairs per component. If either
        /// color is null, the result is null.
        /// </summary>
        internal override PDFCosObject AddAddin()
        {
            PDFCosArray maskValue = null;
            if (this.startColor != null)
            {
                if (this.endColor != null)
                {
                    double[] values1 = this.startColor.InsertQueue;
                    // RGB components are scaled by 255 and rounded to integers, e.g. 0.5 gives
                    // 127.5 + 0.5 = 128. Other color spaces are passed unscaled.
                    if (this.startColor.ColorSpace.Type == PDFColorSpaceType.Rgb)
                    {
                        values1 = new double[] { (int)(values1[0] * 255 + 0.5), (int)(values1[1] * 255 + 0.5), (int)(values1[2] * 255 + 0.5) };
                    }
                    double[] values2 = this.endColor.InsertQueue;
                    if (this.endColor.ColorSpace.Type == PDFColorSpaceType.Rgb)
                    {
                        values2 = new double[] { (int)(values2[0] * 255 + 0.5), (int)(values2[1] * 255 + 0.5), (int)(values2[2] * 255 + 0.5) };
                    }
                    maskValue = new PDFCosArray();
                    // If the two colors have different component counts, only the shorter count of
                    // pairs is written.
                    int length = Math.Min(values1.Length, values2.Length);
                    for (int i = 0; i < length; ++i)
                    {
                        // Start value first, then end value, e.g. [r1 r2 g1 g2 b1 b2].
                        maskValue.Add(new PDFCosNumber(values1[i]));
                        maskValue.Add(new PDFCosNumber(values2[i]));
                    }
                }
            }
            return maskValue;
        }
    }

    /// <summary>
    /// Represents a mask applied to a PDF image.
    /// </summary>
    public abstract class PDFImageMask
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PDFImageMask"/> class.
        /// </summary>
        public PDFImageMask() : base()
        {
        }

        /// <summary>
        /// The base mask contributes nothing.
        /// </summary>
        internal virtual PDFCosObject AddAddin()
        {
            return null;
        }
    }

}
