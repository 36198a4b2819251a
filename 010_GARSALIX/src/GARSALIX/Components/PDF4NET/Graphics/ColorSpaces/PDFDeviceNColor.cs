using System;
using System.Globalization;
using System.Text;

namespace GARSALIX.Components.PDF4NET.Graphics.ColorSpaces
{
    /// <summary>
    /// Specifies a custom color in a <see cref="PDFDeviceNColorSpace"/>.
    /// </summary>
    public class PDFDeviceNColor : PDFExtendedColor
    {
        /// <summary>
        /// Stays null until ColorComponents is set; the two PDF writers loop over it, so it must be
        /// assigned before either is called.
        /// </summary>
        private double[] colorComponents;

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFDeviceNColor"/> class with a specified colorspace.
        /// </summary>
        /// <param name="colorSpace">The <see cref="PDFDeviceNColorSpace"/> of the color.</param>
        public PDFDeviceNColor(PDFDeviceNColorSpace colorSpace)
            : base(colorSpace)
        {
            // The check runs after the base constructor has already received the argument, so a
            // null space is rejected only here.
            if (colorSpace == null)
            {
                throw new ArgumentNullException("colorSpace", "colorSpace cannot be null");
            }
        }

        /// <summary>
        /// Gets or sets the color components array. Only numeric components are allowed, i.e. spots representing the colorants of the colorspace.
        /// The lenght of the array must match the number of colorant names specified on the underlying <see cref="PDFDeviceNColorSpace"/>.
        /// </summary>
        public double[] ColorComponents
        {
            get
            {
                return this.colorComponents;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("ColorComponents", "ColorComponents array cannot be null.");
                }
                // The constructor only accepts a PDFDeviceNColorSpace, so this cast is expected to
                // succeed.
                PDFDeviceNColorSpace deviceNColorSpace = this.colorSpace as PDFDeviceNColorSpace;
                // One value per colorant: a space with three colorant names needs an array of
                // exactly three values.
                if (value.Length != deviceNColorSpace.ColorantNames.Count)
                {
                    throw new ArgumentOutOfRangeException("ColorComponents", value, "Array length must match the number of colorant names defined on the underlying DeviceN colorspace.");
                }
                // The caller's array is stored as given, without a copy.
                this.colorComponents = value;
            }
        }

        /// <summary>
        /// Returns the PDF representation of the <see cref="PDFDeviceNColor"/> to be used on stroking operations (set color with stroke color operator 'SCN').
        /// </summary>
        /// <returns>The PDF representation of the <see cref="PDFDeviceNColor"/> to be used on stroking operations (set color with stroke color operator).</returns>
        internal override String pdf4net_symbol00001()
        {
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < this.colorComponents.Length; i++)
            {
                // Up to six decimals with trailing zeros dropped and a space after each value, so
                // 0.5 and 1 give "0.5 1 " before the operator.
                builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.######} ", this.colorComponents[i]);
            }
            // Same operands as the fill form; only the operator differs, uppercase for stroking.
            builder.Append("SCN");
            return builder.ToString();
        }

        /// <summary>
        /// Returns the PDF representation of the <see cref="PDFDeviceNColor"/> to be used on nonstroking operations (set color with nonstroke color operator 'scn').
        /// </summary>
        /// <returns>The PDF representation of the <see cref="PDFDeviceNColor"/> to be used on nonstroking operations (set color with nonstroke color operator).</returns>
        internal override String pdf4net_symbol00002()
        {
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < this.colorComponents.Length; i++)
            {
                builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.######} ", this.colorComponents[i]);
            }
            // Lowercase operator selects the nonstroking (fill) color.
            builder.Append("scn");
            return builder.ToString();
        }
    }
}
