using System;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// Represents an ICC color.
    /// </summary>
    public class PDFIccColor : PDFColor
    {
        /// <summary>
        /// Null until ColorComponents is set, so Equals, GetHashCode and Copy throw on a new, unset
        /// color.
        /// </summary>
        double[] colorComponents;

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFIccColor"/> class.
        /// </summary>
        /// <param name="colorSpace">The color space.</param>
        public PDFIccColor(PDFIccColorSpace colorSpace)
            : base(colorSpace)
        {
            if (colorSpace == null)
            {
                throw new ArgumentNullException("colorSpace", "colorSpace cannot be null");
            }
        }

        /// <summary>
        /// Gets or sets the color components.
        /// </summary>
        /// <value>The color components.</value>
        public double[] ColorComponents
        {
            get { return this.colorComponents; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("ColorComponents", "ColorComponents cannot be null.");
                }

                // The length check uses the colorspace's /N entry, so value must match 1, 3 or 4
                // components for a default-built space.
                PDFIccColorSpace cs = this.ColorSpace as PDFIccColorSpace;
                if (value.Length != cs.ColorComponents)
                {
                    throw new ArgumentOutOfRangeException("ColorComponents", "ColorComponents length must be equal to number of color components defined on the ICC colorspace.");
                }

                this.colorComponents = value;
            }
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
            PDFIccColor iccOdj = obj as PDFIccColor;

            if (iccOdj == null)
            {
                return false;
            }

            // Colors from different colorspaces are never equal, even when their components match.
            if (!this.ColorSpace.Equals(iccOdj.ColorSpace))
            {
                return false;
            }

            // Both arrays must be set; a null array on either side throws rather than returning
            // false.
            if (this.colorComponents.Length != iccOdj.ColorComponents.Length)
            {
                return false;
            }

            bool eq = true;
            for (int i = 0; i < this.colorComponents.Length; i++)
            {
                if (this.colorComponents[i] != iccOdj.ColorComponents[i])
                {
                    eq = false;
                    break;
                }
            }

            return eq;
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // Weights components by powers of ten, e.g. {0.1, 0.2, 0.3} gives 0.1 + 2 + 30 = 32.1
            // before hashing.
            int mult = 1;
            double total = 0;
            for (int i = 0; i < this.colorComponents.Length; i++)
            {
                total += this.colorComponents[i] * mult;
                mult *= 10;
            }

            return total.GetHashCode();
        }

        /// <summary>
        /// Copies the color to an array.
        /// </summary>
        /// <param name="colorTo">The color to.</param>
        /// <param name="colorToOffset">The color to offset.</param>
        /// <returns></returns>
        internal override int IncreaseDirectory(double[] colorTo, int colorToOffset)
        {
            int count = this.colorComponents.Length;
            // colorTo must have room for count values from colorToOffset onward.
            Array.Copy(this.colorComponents, 0, colorTo, colorToOffset, count);

            return count;
        }

        /// <summary>
        /// Copies this instance.
        /// </summary>
        /// <returns></returns>
        public override PDFColor Copy()
        {
            PDFIccColor copy = new PDFIccColor(this.ColorSpace as PDFIccColorSpace);
            // A fresh array is assigned so the copy does not share component storage with this
            // color.
            copy.ColorComponents = new double[this.colorComponents.Length];
            Array.Copy(this.colorComponents, copy.ColorComponents, this.colorComponents.Length);

            return copy;
        }
    }
}
