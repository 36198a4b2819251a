using System;
using GARSALIX.Components.PDF4NET.Exceptions;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// Separation color class.
    /// </summary>
    public class PDFSeparationColor : PDFColor
    {
        /// <summary>
        /// A new separation color starts at full tint, 1.0, not 0.
        /// </summary>
        private double tint = 1.0;

        /// <summary>
        /// The tint is the only per-color value; the rest comes from the color space passed here.
        /// </summary>
        public PDFSeparationColor(PDFSeparationColorSpace colorSpace)
            : base(colorSpace)
        {
        }

        /// <summary>
        /// Tint value to be used with colorants.
        /// </summary>
        public double Tint
        {
            get { return this.tint; }
            set 
            {
                // The value is stored first and then clamped, so values outside the range are
                // stored at the nearest bound: -0.5 becomes 0.0 and 1.7 becomes 1.0. NaN fails
                // both comparisons and is kept as NaN.
                this.tint = value;
                if (this.tint < 0.0)
                {
                    this.tint = 0.0;
                }
                if (this.tint > 1.0)
                {
                    this.tint = 1.0;
                }
            }
        }

        /// <summary>
        /// Determines whether the specified System.Object is equal to the current System.Object.
        /// </summary>
        /// <param name="obj">The System.Object to compare with the current System.Object.</param>
        /// <returns>
        /// true if the specified System.Object is equal to the current System.Object; otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            PDFSeparationColor color = (obj as PDFSeparationColor);
            if (color == null)
            { return false; }
            // Colors from different color spaces are never equal, whatever their tints.
            if (this.ColorSpace != color.ColorSpace)
            { return false; }
            // The tints are compared exactly as doubles, so values that differ only by rounding
            // are not equal, and a NaN tint never equals anything, not even itself.
            return (color.Tint == this.Tint); 
        }

        /// <summary>
        /// Serves as a hash function for a particular type. 
        /// </summary>
        /// <returns>
        /// A hash code for the current System.Object.
        /// </returns> 
        public override int GetHashCode()
        {
            // The hash depends only on the tint, so colors with the same tint but different spaces
            // share a hash, which is allowed since Equals also checks the space.
            return this.tint.GetHashCode();
        }

        /// <summary>
        /// Fills an array with the color values of this color.
        /// </summary>
        internal override int BuildForm(double[] array, int offset)
        {
            // Writes one value into the array, already limited to 0 to 1 by the setter; offset
            // must be within the array.
            array[offset] = tint;
            return 1;
        }

        public override PDFColor Copy()
        {
           // The copy shares the same color space object, and the tint goes back through the
           // setter, so the copy keeps the same value.
           return new PDFSeparationColor((this.ColorSpace as PDFSeparationColorSpace)){ Tint = this.Tint};
        }
    }
}
