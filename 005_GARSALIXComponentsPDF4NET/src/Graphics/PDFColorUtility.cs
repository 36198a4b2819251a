namespace GARSALIX.Components.PDF4NET.Graphics
{
    using System;

    /// <summary>
    ///     Helper class to for converting among device color models.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class PDFColorUtility
    {
        #region Methods

        /// <summary>
        ///     Converts a byte value in range 0..255 that represents a color from CMYK to RGB color model.
        /// </summary>
        /// <param name="cmyk">An input color.</param>
        /// <param name="cmykOffset">An offset to the input color.</param>
        /// <param name="rgb">An output RGB color.</param>
        /// <param name="rgbOffset">An offset to the output RGB color.</param>
        public static void ConvertCmykToRgb(byte[] cmyk, int cmykOffset, byte[] rgb, int rgbOffset)
        {
            // The input bytes are inverted, so 255 means no ink; a 0 ink byte gives a value of
            // 255.
            var c = (double)(255 - cmyk[cmykOffset]);
            var m = (double)(255 - cmyk[cmykOffset + 1]);
            var yc = (double)(255 - cmyk[cmykOffset + 2]);
            var kc = (double)(255 - cmyk[cmykOffset + 3]);

            // Polynomial fit per channel over the inverted inks; it can fall outside 0..255 before
            // clamping.
            double red = 80.0 + (0.5882 * c) - (0.3529 * m) - (0.1373 * yc) + (0.00185 * c * m) + (0.00046 * yc * c);
            double green = 66.0 - (0.1961 * c) + (0.2745 * m) - (0.0627 * yc) + (0.00215 * c * m) + (0.00008 * yc * c) + (0.00062 * yc * m);
            double blue = 86.0 - (0.3255 * c) - (0.1569 * m) + (0.1647 * yc) + (0.00046 * c * m) + (0.00123 * yc * c) + (0.00215 * yc * m);

            // kc scales the channel, so full black (k byte 255, kc 0) gives 0.5 before clamping,
            // which truncates to 0.
            red = ((red * kc) / 255.0) + 0.5;
            if (red > 255)
            {
                red = 255;
            }

            if (red < 0)
            {
                red = 0;
            }

            green = ((green * kc) / 255.0) + 0.5;
            if (green > 255)
            {
                green = 255;
            }

            if (green < 0)
            {
                green = 0;
            }

            blue = ((blue * kc) / 255.0) + 0.5;
            if (blue > 255)
            {
                blue = 255;
            }

            if (blue < 0)
            {
                blue = 0;
            }

            // The clamping above keeps the cast within 0..255; the cast truncates, and the + 0.5
            // added earlier makes it round.
            rgb[rgbOffset] = (byte)red;
            rgb[rgbOffset + 1] = (byte)green;
            rgb[rgbOffset + 2] = (byte)blue;
        }

        /// <summary>
        ///     Converts a double value in range 0...1 that represents a color from CMYK to RGB color model.
        /// </summary>
        /// <param name="cmyk">An input color.</param>
        /// <param name="cmykOffset">An offset to the input color.</param>
        /// <param name="r">A red component of output RGB color.</param>
        /// <param name="g">A green component of output RGB color.</param>
        /// <param name="b">A blue component of output RGB color.</param>
        public static void ConvertCmykToRgb(double[] cmyk, int cmykOffset, ref double r, ref double g, ref double b)
        {
            // Interpolates across the 16 corners of the CMYK unit cube; each weight multiplies
            // either (1 - v) or v for each ink.
            var c = 1 - cmyk[cmykOffset];
            var m = 1 - cmyk[cmykOffset + 1];
            var y = 1 - cmyk[cmykOffset + 2];
            var k = 1 - cmyk[cmykOffset + 3];

            // The weight of the corner with no ink; that corner is white (1,1,1).
            var coef = c * m * y * k;
            r = coef;
            g = coef;
            b = coef;

            // Corners whose terms are missing for a channel contribute 0 to that channel, so
            // pure-ink corners come out tinted, not black.
            coef = c * m * y * cmyk[cmykOffset + 3];
            r = r + (0.1373 * coef);
            g = g + (0.1216 * coef);
            b = b + (0.1255 * coef);

            coef = c * m * cmyk[cmykOffset + 2] * k;
            r = r + coef;
            g = g + (0.949 * coef);

            coef = c * m * cmyk[cmykOffset + 2] * cmyk[cmykOffset + 3];
            r = r + (0.1098 * coef);
            g = g + (0.102 * coef);

            coef = c * cmyk[cmykOffset + 1] * y * k;
            r = r + (0.9255 * coef);
            b = b + (0.549 * coef);

            coef = c * cmyk[cmykOffset + 1] * y * cmyk[cmykOffset + 3];
            r = r + (0.1412 * coef);

            coef = c * cmyk[cmykOffset + 1] * cmyk[cmykOffset + 2] * k;
            r = r + (0.9294 * coef);
            g = g + (0.1098 * coef);
            b = b + (0.1412 * coef);

            coef = c * cmyk[cmykOffset + 1] * cmyk[cmykOffset + 2] * cmyk[cmykOffset + 3];
            r = r + (0.1333 * coef);

            coef = cmyk[cmykOffset] * m * y * k;
            g = g + (0.6784 * coef);
            b = b + (0.9373 * coef);

            coef = cmyk[cmykOffset] * m * y * cmyk[cmykOffset + 3];
            g = g + (0.0588 * coef);
            b = b + (0.1412 * coef);

            coef = cmyk[cmykOffset] * m * cmyk[cmykOffset + 2] * k;
            g = g + (0.651 * coef);
            b = b + (0.3137 * coef);

            coef = cmyk[cmykOffset] * m * cmyk[cmykOffset + 2] * cmyk[cmykOffset + 3];
            g = g + (0.0745 * coef);

            coef = cmyk[cmykOffset] * cmyk[cmykOffset + 1] * y * k;
            r = r + (0.1804 * coef);
            g = g + (0.1922 * coef);
            b = b + (0.5725 * coef);

            coef = cmyk[cmykOffset] * cmyk[cmykOffset + 1] * y * cmyk[cmykOffset + 3];
            b = b + (0.0078 * coef);

            coef = cmyk[cmykOffset] * cmyk[cmykOffset + 1] * cmyk[cmykOffset + 2] * k;
            r = r + (0.2118 * coef);
            g = g + (0.2119 * coef);
            b = b + (0.2235 * coef);
        }

        /// <summary>
        /// Takes RGB in 0..1 and returns CMYK in 0..1.
        /// </summary>
        internal static void GenerateContext(double red, double green, double blue, out double cyan, out double magenta, out double yellow, out double black)
        {
            // Pure black is handled first, because black = 1 would otherwise divide by zero below.
            if ((red == 0) && (green == 0) && (blue == 0))
            {
                cyan = magenta = yellow = 0;
                black = 1;
            }
            else
            {
                // For example RGB (0.5, 0.25, 0) gives K = 0.5, C = 0, M = 0.5, Y = 1.
                black = 1 - Math.Max(red, Math.Max(green, blue));
                cyan = (1 - red - black) / (1 - black);
                magenta = (1 - green - black) / (1 - black);
                yellow = (1 - blue - black) / (1 - black);
            }
        }

        #endregion
    }
}
