using System;
using System.ComponentModel;


using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// Represents the PDF gray colorspace.
    /// </summary>
    public class PDFGrayColorSpace : PDFColorSpace
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PDFGrayColorSpace"/> class.
        /// </summary>
        public PDFGrayColorSpace()
            : base(PDFNames.DeviceGray)
        {
            this.type = PDFColorSpaceType.Gray;
        }

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <param name="obj">The <see cref="T:System.Object"/> to compare with the current <see cref="T:System.Object"/>.</param>
        /// <returns>
        /// true if the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>; otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            // Every DeviceGray instance is treated as equal, since the colorspace has no
            // parameters.
            return obj is PDFGrayColorSpace;
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Gets the dictionary entry.
        /// </summary>
        /// <value></value>
        internal override string FindTreeNode
        {
            get { return "/DeviceGray"; }
        }

        /// <summary>
        /// Gets the number of component defined in the colorspace.
        /// </summary>
        /// <value></value>
        public override int ColorComponentCount
        {
            get { return 1; }
        }

        /// <summary>
        /// Used internally. 
        /// </summary>
        internal override PDFColorSpaceType ChangeMemory
        {
            get { return PDFColorSpaceType.Gray; }
        }

        /// <summary>
        /// Converts color to RGB.
        /// </summary>
        /// <param name="color">The color.</param>
        /// <param name="colorOffset">The color offset.</param>
        /// <param name="rgb">The RGB.</param>
        /// <param name="rgbOffset">The RGB offset.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void ConvertToRgb(double[] color, int colorOffset, byte[] rgb, int rgbOffset)
        {
            // Out-of-range input is clamped in place, so the caller's array is changed as a side
            // effect.
            if (color[colorOffset] < 0)
            {
                color[colorOffset] = 0;
            }

            if (color[colorOffset] > 1)
            {
                color[colorOffset] = 1;
            }

            // Rounds to the nearest byte: 0.5 becomes 0.5*255+0.5 = 128.0, which gives 128.
            rgb[rgbOffset] = rgb[rgbOffset + 1] = rgb[rgbOffset + 2] = (byte)(color[colorOffset]*255.0 + 0.5);
        }

        internal override void UnregisterDisk(double[] color, int colorOffset, double[] outColor, int outOffset)
        {
            // Gray is passed through unchanged; no clamping happens on this path.
            outColor[outOffset] = color[colorOffset];
        }

        /// <summary>
        /// Copies the specified color array to a new PDFColor object.
        /// </summary>
        /// <param name="color">The color.</param>
        /// <returns></returns>
        internal override PDFColor CleanProject(double[] color)
        {
            // A null or empty input gives black (0.0) rather than throwing.
            if (color == null || color.Length == 0)
            {
                color = new double[1] { 0.0 };
            }

            return new PDFGrayColor(color[0]);
        }
    }
}
