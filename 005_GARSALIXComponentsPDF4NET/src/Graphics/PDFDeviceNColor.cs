namespace GARSALIX.Components.PDF4NET.Graphics
{
    using System;

    /// <summary>
    ///     A DeviceN color.
    /// </summary>
    public class PDFDeviceNColor : PDFColor
    {
        #region Fields

        /// <summary>
        ///     The color component values
        /// </summary>
        private double[] colorComponents;

        #endregion

        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="PDFDeviceNColor" /> class.
        /// </summary>
        /// <param name="colorSpace">The DeviceN color space.</param>
        public PDFDeviceNColor(PDFDeviceNColorSpace colorSpace)
            : base(colorSpace)
        {
            // Never reached for null: the base constructor has already thrown
            // ArgumentNullException.
            if (colorSpace == null)
            {
                throw new ArgumentNullException("colorSpace", "colorSpace cannot be null");
            }

            // One component per colorant to start with; the setter is the
            // only place where the length is checked.
            this.colorComponents = new double[colorSpace.ColorantNames.Count];
        }

        #endregion

        #region Properties

        /// <summary>
        ///     Gets and sets the color component values.
        /// </summary>
        /// <value>The color component values.</value>
        public double[] ColorComponents
        {
            get
            {
                return colorComponents;
            }

            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("ColorComponents", "ColorComponents cannot be null.");
                }

                var colorSpace = ColorSpace as PDFDeviceNColorSpace;
                // The new length must match the colorant count at the moment it is set; later
                // changes to the names are not checked again.
                if (value.Length != colorSpace.ColorantNames.Count)
                {
                    throw new ArgumentOutOfRangeException("ColorComponents", "ColorComponents length must be equal to the number of DeviceN colorant names.");
                }

                // Stores the caller's array itself, so later changes the caller makes to it alter
                // this color.
                this.colorComponents = value;
            }
        }

        #endregion

        /// <summary>Determines whether the specified object is equal to this object.</summary>
        /// <param name="obj">The object to compare with this object.</param>
        /// <returns>
        ///     <c>true</c> if the specified object is equal to this object; otherwise, <c>false</c> .
        /// </returns>
        public override bool Equals(object obj)
        {
            var otherColor = obj as PDFDeviceNColor;
            if (otherColor == null)
            {
                return false;
            }

            // Colors in different DeviceN spaces are never equal, even when their components
            // match.
            if (!this.ColorSpace.Equals(otherColor.ColorSpace))
            {
                return false;
            }

            if (this.ColorComponents.Length != otherColor.ColorComponents.Length)
            {
                return false;
            }

            var retVal = true;
            for (var i = 0; i < this.ColorComponents.Length; i++)
            {
                if (this.ColorComponents[i] != otherColor.ColorComponents[i])
                {
                    retVal = false;
                    break;
                }
            }

            return retVal;
        }

        /// <summary>Computes the hash code for this color.</summary>
        /// <returns>A computed hash code.</returns>
        public override int GetHashCode()
        {
            // Weights component i by 10^i; the int multiplier overflows after ten components, but
            // it still depends only on the values, so it stays consistent with Equals.
            var multiplyer = 1;
            double num = 0;
            for (var i = 0; i < this.colorComponents.Length; i++)
            {
                num += this.colorComponents[i] * multiplyer;
                multiplyer *= 10;
            }

            return num.GetHashCode();
        }

        /// <summary>
        ///     Stores the components of this color in the specified array.
        /// </summary>
        /// <param name="color">An array where the color components are stored.</param>
        /// <param name="offset">An offset to the array where the color components are stored.</param>
        /// <returns>The number of the values in the array.</returns>
        internal override int IncreaseDirectory(double[] color, int offset)
        {
            // The destination must have room for every component from the offset on.
            var length = this.colorComponents.Length;
            Array.Copy(this.colorComponents, 0, color, offset, length);
            return length;
        }

        /// <summary>
        ///     Copies the color.
        /// </summary>
        /// <returns>The copied color.</returns>
        public override PDFColor Copy()
        {
            var color = new PDFDeviceNColor((ColorSpace as PDFDeviceNColorSpace));
            // Assigned through the setter, so Copy throws when the component count no longer
            // matches the colorant count.
            color.ColorComponents = new double[this.colorComponents.Length];
            Array.Copy(this.colorComponents, color.ColorComponents, this.colorComponents.Length);
            return color;
        }
    }
}
