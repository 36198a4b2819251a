/*
 * Builds a colour-range mask from two colours: FindProject turns StartColor and EndColor into one
 * PDFCosArray of alternating start and end component values. RGB components are multiplied by 255
 * and rounded first. Both colours default to white and can be replaced through the properties or
 * the second constructor, neither of which checks for null.
 */
namespace GARSALIX.Components.PDF4NET.Graphics
{
    using GARSALIX.Components.PDF4NET.Core.Cos;
    using System;
    
    public class PDFColorMask : PDFImageMask
    {
        private PDFColor startColor;
        private PDFColor endColor;

        public PDFColorMask()
        {
            this.startColor = new PDFRgbColor(0xff, 0xff, 0xff);
            this.endColor = new PDFRgbColor(0xff, 0xff, 0xff);
        }

        public PDFColorMask(PDFColor startColor, PDFColor endColor)
        {
            this.startColor = startColor;
            this.endColor = endColor;
        }

        public PDFColor StartColor
        {
            get
            {
                return this.startColor;
            }
            set
            {
                this.startColor = value;
            }
        }

        public PDFColor EndColor
        {
            get
            {
                return this.endColor;
            }
            set
            {
                this.endColor = value;
            }
        }

        /// <summary>
        /// Returns null unless both colours are set, and pairs component j of each colour as start
        /// then end; with different component counts only the shorter count is used. Example: start
        /// (1, 0, 0) and end (1, 0.5, 0) in RGB give 255 255 0 128 0 0.
        /// </summary>
        internal override PDFCosObject FindProject()
        {
            PDFCosArray array = null;
            if ((this.startColor != null) && (this.endColor != null))
            {
                double[] startComponents = this.startColor.FormatActivity;
                if (this.startColor.ColorSpace.Type == PDFColorSpaceType.Rgb)
                {
                    // Adding 0.5 before the int cast rounds to nearest: 0.5 gives 127.5 + 0.5 =
                    // 128.
                    startComponents = new double[] { ((double) ((int) ((startComponents[0] * 255.0) + 0.5))), ((double) ((int) ((startComponents[1] * 255.0) + 0.5))), ((double) ((int) ((startComponents[2] * 255.0) + 0.5))) };
                }
                double[] endComponents = this.endColor.FormatActivity;
                if (this.endColor.ColorSpace.Type == PDFColorSpaceType.Rgb)
                {
                    endComponents = new double[] { ((double) ((int) ((endComponents[0] * 255.0) + 0.5))), ((double) ((int) ((endComponents[1] * 255.0) + 0.5))), ((double) ((int) ((endComponents[2] * 255.0) + 0.5))) };
                }
                array = new PDFCosArray();
                for (int i = Math.Min(startComponents.Length, endComponents.Length), j = 0; j < i; j++)
                {
                    array.Add(new PDFCosNumber(startComponents[j]));
                    array.Add(new PDFCosNumber(endComponents[j]));
                }
            }
            return array;
        }
    }
}
