using System;
using System.Drawing;
using ColorSpaces;

namespace GARSALIX.Components.EvmeLix.Graphics
{
    /// <summary>
    /// Abstract base class for all color space classes. Color spaces also act as colors,
    /// since colors are implemented as color space object.
    /// </summary>
    public abstract class PDFColor
    {
        private ColorSpaceResource colorSpace;

        internal PDFColor(ColorSpaceResource colorSpace)
        {
            this.colorSpace = colorSpace;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal ColorSpaceResource GetColorSpace()
        {
            return this.colorSpace;
        }

        /// <summary>
        /// Returns a color that is represented as a System.Drawing.Color structure
        /// </summary>
        /// <returns>Color that is represented as a System.Drawing.Color structure</returns>
        public virtual Color ToGdiColor()
        {
            return this.ToGdiColor(1.0);
        }

        /// <summary>
        /// Returns a color that is represented as a System.Drawing.Color structure
        /// </summary>
        /// <param name="alpha">Value between 0 and 1 specifying the transparency of the color</param>
        /// <returns>Color that is represented as a System.Drawing.Color structure</returns>
        public virtual Color ToGdiColor(double alpha)
        {
            // Alpha 0..1 maps to 0..255, e.g. 0.5 gives 128; values outside that range overflow
            // the byte cast. The base class always yields black, with only the alpha varying.
            byte num1 = (byte)Math.Round((double)(255.0 * alpha));
            return Color.FromArgb(num1, 0, 0, 0);
        }

        /// <summary>
        /// Creates a copy of this color.
        /// </summary>
        /// <returns>Copy of this color</returns>
        public virtual object Clone()
        {
            return null;
        }

        internal virtual string ToStrokeOperator()
        {
            // Uppercase SC sets the stroking color and lowercase sc the nonstroking color; both
            // take their operands from the string returned by ToString.
            return this.ToString() + " SC";
        }

        internal virtual string ToFillOperator()
        {
            return this.ToString() + " sc";
        }

        internal virtual double[] GetComponents()
        {
            // The base color has no components, so callers get an empty array rather than null.
            return new double[0];
        }
    }
}
