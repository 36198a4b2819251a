/*
 * Holds a CMYK colour and turns it into RGB by blending fixed RGB values that belong to corners of
 * the CMYK unit hypercube, each weighted by how near the four inks are to that corner. MakeRGB
 * runs the blend on the instance's channels and feeds ToColor, which scales the result to bytes
 * together with the given alpha. The static CmykToRgb runs the same blend on loose values but
 * returns pure black early for 0, 0, 0, 1. ToString writes the four channels as numbers, and Clone
 * returns an independent copy because every channel is settable.
 */
namespace GARSALIX.Components.PDFRender4NET
{
    using System;
    using System.Drawing;

    /// <summary>
    /// Summary description for CMYK.
    /// </summary>
    internal class CmykColor : PdfColor
    {
        private double c;
        private double m;
        private double y;
        private double k;

        /// <summary>
        /// The default is k = 1 with no other ink; MakeRGB gives about 0.137, 0.122, 0.126 for
        /// that, which ToColor turns into the bytes 35, 31, 32.
        /// </summary>
        public CmykColor()
        {
            this.c = this.m = this.y = 0;
            this.k = 1;
        }

        public CmykColor(double c, double m, double y, double k)
        {
            this.c = c;
            this.m = m;
            this.y = y;
            this.k = k;
        }

        public double C
        {
            get
            {
                return c;
            }

            set
            {
                this.c = value;
            }
        }

        public double M
        {
            get
            {
                return m;
            }

            set
            {
                this.m = value;
            }
        }

        public double Y
        {
            get
            {
                return y;
            }

            set
            {
                this.y = value;
            }
        }

        public double K
        {
            get
            {
                return k;
            }

            set
            {
                this.k = value;
            }
        }

        public override string ToString()
        {
            // Uses the invariant culture and up to six decimals with trailing zeros dropped, so
            // 0.5, 0, 0, 1 becomes "0.5 0 0 1" whatever the thread culture is.
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.######} {1:0.######} {2:0.######} {3:0.######}", this.c, this.m, this.y, this.k);
        }

        public override Color ToColor(double alpha)
        {
            pdfrender4net_symbol002 rgb = this.MakeRGB();
            byte red = (byte)Math.Round(255 * rgb.pdfrender4net_symbol00());
            byte green = (byte)Math.Round(255 * rgb.pdfrender4net_symbol03());
            byte blue = (byte)Math.Round(255 * rgb.pdfrender4net_symbol04());
            // Alpha is scaled like the channels, so alpha 1 gives 255 and alpha 0.5 gives 128.
            byte a = (byte)Math.Round(255 * alpha);
            return Color.FromArgb(a, red, green, blue);
        }

        public pdfrender4net_symbol002 MakeRGB()
        {
            double r, g, b;
            // These locals are complements, so c here is 1 − C. Each mul below multiplies, for all
            // four inks, either the channel or its complement; that product is the weight of one
            // corner, and for inputs in 0–1 the weights add up to 1.
            double c = 1 - this.c;
            double m = 1 - this.m;
            double y = 1 - this.y;
            double k = 1 - this.k;
            // The no-ink corner is white, so C = M = Y = K = 0 gives r = g = b = 1.
            double mul = c * m * y * k;
            b = g = r = mul;
            // Each later block adds a corner's RGB times that corner's weight. Corners that add
            // nothing to a channel skip that channel, and the corner with all four inks adds
            // nothing at all.
            mul = c * m * y * this.k;
            r += 0.1373 * mul;
            g += 0.1216 * mul;
            b += 0.1255 * mul;
            mul = c * m * this.y * k;
            r += mul;
            g += 0.9490 * mul;
            mul = c * m * this.y * this.k;
            r += 0.1098 * mul;
            g += 0.1020 * mul;
            mul = c * this.m * y * k;
            r += 0.9255 * mul;
            b += 0.5490 * mul;
            mul = c * this.m * y * this.k;
            r += 0.1412 * mul;
            mul = c * this.m * this.y * k;
            r += 0.9294 * mul;
            g += 0.1098 * mul;
            b += 0.1412 * mul;
            mul = c * this.m * this.y * this.k;
            r += 0.1333 * mul;
            // The blocks from here on carry full cyan (this.c); for example, pure cyan 1, 0, 0, 0
            // gives 0, 0.6784, 0.9373.
            mul = this.c * m * y * k;
            g += 0.6784 * mul;
            b += 0.9373 * mul;
            mul = this.c * m * y * this.k;
            g += 0.0588 * mul;
            b += 0.1412 * mul;
            mul = this.c * m * this.y * k;
            g += 0.6510 * mul;
            b += 0.3137 * mul;
            mul = this.c * m * this.y * this.k;
            g += 0.0745 * mul;
            mul = this.c * this.m * y * k;
            r += 0.1804 * mul;
            g += 0.1922 * mul;
            b += 0.5725 * mul;
            mul = this.c * this.m * y * this.k;
            b += 0.0078 * mul;
            mul = this.c * this.m * this.y * k;
            r += 0.2118 * mul;
            g += 0.2119 * mul;
            b += 0.2235 * mul;
            return new pdfrender4net_symbol002(r, g, b);
        }

        internal override PdfColor Clone()
        {
            return new CmykColor(this.c, this.m, this.y, this.k);
        }

        /// <summary>
        /// Runs the same corner blend as MakeRGB on plain values and returns r, g and b through out
        /// parameters.
        /// </summary>
        internal static void CmykToRgb(double c, double m, double y, double k, out double r, out double g, out double b)
        {
            // Exactly 0, 0, 0, 1 is short-circuited to pure black, whereas the blend itself would
            // give about 0.137, 0.122, 0.126 for it.
            if (c == 0.0 && m == 0.0 && y == 0.0 && k == 1.0)
            {
                r = g = b = 0;
                return;
            }

            double cG = 1 - c;
            double mG = 1 - m;
            double yG = 1 - y;
            double kG = 1 - k;
            double mul = cG * mG * yG * kG;
            r = g = b = mul;
            mul = cG * mG * yG * k;
            r += 0.1373 * mul;
            g += 0.1216 * mul;
            b += 0.1255 * mul;
            mul = cG * mG * y * kG;
            r += mul;
            g += 0.9490 * mul;
            mul = cG * mG * y * k;
            r += 0.1098 * mul;
            g += 0.1020 * mul;
            mul = cG * m * yG * kG;
            r += 0.9255 * mul;
            b += 0.5490 * mul;
            mul = cG * m * yG * k;
            r += 0.1412 * mul;
            mul = cG * m * y * kG;
            r += 0.9294 * mul;
            g += 0.1098 * mul;
            b += 0.1412 * mul;
            mul = cG * m * y * k;
            r += 0.1333 * mul;
            mul = c * mG * yG * kG;
            g += 0.6784 * mul;
            b += 0.9373 * mul;
            mul = c * mG * yG * k;
            g += 0.0588 * mul;
            b += 0.1412 * mul;
            mul = c * mG * y * kG;
            g += 0.651 * mul;
            b += 0.3137 * mul;
            mul = c * mG * y * k;
            g += 0.0745 * mul;
            mul = c * m * yG * kG;
            r += 0.1804 * mul;
            g += 0.1922 * mul;
            b += 0.5725 * mul;
            mul = c * m * yG * k;
            b += 0.0078 * mul;
            mul = c * m * y * kG;
            r += 0.2118 * mul;
            g += 0.2119 * mul;
            b += 0.2235 * mul;
        }
    }
}
