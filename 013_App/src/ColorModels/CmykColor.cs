/*
 * Holds a CMYK color as four doubles and converts it to RGB by blending sixteen fixed corner
 * colors, one for each combination of the four inks being fully absent or present. ToRgb feeds
 * ToColor, while WriteBytes uses the static ToRgbComponents, which repeats the same sum but
 * returns black directly for exactly (0, 0, 0, 1). Clone makes an independent copy, unlike the
 * base class.
 */
using System.Globalization;
using System.Drawing;

namespace ColorModels
{
    using App.Primitives;
    using ColorCore;

    internal class CmykColor : ColorSpace
    {
        private double cyan;

        private double magenta;

        private double yellow;

        private double black;

        /// <summary>
        /// With no arguments the color is black ink only: C, M and Y are 0 and K is 1.
        /// </summary>
        public CmykColor()
        {
            this.yellow = 0d;
            this.magenta = 0f;
            this.cyan = 0f;
            this.black = 1d;
        }

        /// <summary>
        /// Components are stored as given with no range check; the factors value and 1 − value act
        /// as blend weights only for values from 0 to 1.
        /// </summary>
        public CmykColor(double cyan, double magenta, double yellow, double black)
        {
            this.cyan = cyan;
            this.magenta = magenta;
            this.yellow = yellow;
            this.black = black;
        }

        public double Cyan
        {
            get
            {
                return this.cyan;
            }
            set
            {
                this.cyan = value;
            }
        }

        public double Magenta
        {
            get
            {
                return this.magenta;
            }
            set
            {
                this.magenta = value;
            }
        }

        public double Yellow
        {
            get
            {
                return this.yellow;
            }
            set
            {
                this.yellow = value;
            }
        }

        public double Black
        {
            get
            {
                return this.black;
            }
            set
            {
                this.black = value;
            }
        }

        /// <summary>
        /// Uses the invariant culture with up to six decimals and no trailing zeros, so (0, 0.5, 1,
        /// 0) prints as "0 0.5 1 0" on any machine.
        /// </summary>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0:0.######} {1:0.######} {2:0.######} {3:0.######}", new object[]
				{
					this.cyan, 
					this.magenta, 
					this.yellow, 
					this.black
				});
        }

        /// <summary>
        /// Each RGB channel from 0 to 1 is scaled to a byte with rounding; for pure cyan (1, 0, 0,
        /// 0) the result is R 0, G 173, B 239, since 255 × 0.6784 + 0.5 truncates to 173.
        /// </summary>
        public override Color ToColor(double alpha)
        {
            RgbColor rgb = this.ToRgb();
            byte red = (byte)(255d * rgb.R + 0.5);
            byte green = (byte)(255d * rgb.G + 0.5);
            byte blue = (byte)(255d * rgb.B + 0.5);
            return Color.FromArgb((byte)(255d * alpha + 0.5), red, green, blue);
        }

        /// <summary>
        /// Writes three bytes in R, G, B order at offset through offset + 2, so the buffer needs
        /// room for them; unlike ToColor this path goes through ToRgbComponents.
        /// </summary>
        internal override void WriteBytes(byte[] buffer, int offset)
        {
            double red;
            double green;
            double blue;
            ToRgbComponents(this.cyan, this.magenta, this.yellow, this.black, out red, out green, out blue);
            buffer[offset] = (byte)(255d * red + 0.5);
            buffer[offset + 1] = (byte)(255d * green + 0.5);
            buffer[offset + 2] = (byte)(255d * blue + 0.5);
        }

        /// <summary>
        /// Each weight is a product that takes, per ink, either the ink value or one minus it, so
        /// the weights sum to 1 and the result is a weighted mix of fixed corner colors. Example:
        /// (0, 0, 0, 0) leaves only the first weight, 1, and returns white (1, 1, 1).
        /// </summary>
        public RgbColor ToRgb()
        {
            double blue;
            double green;
            double invC = 1d - this.cyan;
            double invM = 1d - this.magenta;
            double invY = 1d - this.yellow;
            double invK = 1d - this.black;
            // The no-ink corner is white, so this one weight seeds all three channels.
            double white = blue = (green = invC * invM * invY * invK);
            // Corners add only to the channels they have; a missing term means that corner has 0
            // in that channel, as blue for the yellow-only corner.
            double kWeight = invC * invM * invY * this.black;
            double red1 = blue + 0.1373 * kWeight;
            green += 0.1216 * kWeight;
            blue += 0.1255 * kWeight;
            double yWeight = invC * invM * this.yellow * invK;
            double red2 = red1 + yWeight;
            green += 0.949 * yWeight;
            double ykWeight = invC * invM * this.yellow * this.black;
            double red3 = red2 + 0.1098 * ykWeight;
            green += 0.102 * ykWeight;
            double mWeight = invC * this.magenta * invY * invK;
            double red4 = red3 + 0.9255 * mWeight;
            blue += 0.549 * mWeight;
            double mkWeight = invC * this.magenta * invY * this.black;
            double red5 = red4 + 0.1412 * mkWeight;
            double myWeight = invC * this.magenta * this.yellow * invK;
            double red6 = red5 + 0.9294 * myWeight;
            green += 0.1098 * myWeight;
            blue += 0.1412 * myWeight;
            double mykWeight = invC * this.magenta * this.yellow * this.black;
            double red7 = red6 + 0.1333 * mykWeight;
            double cWeight = this.cyan * invM * invY * invK;
            green += 0.6784 * cWeight;
            blue += 0.9373 * cWeight;
            double ckWeight = this.cyan * invM * invY * this.black;
            green += 0.0588 * ckWeight;
            blue += 0.1412 * ckWeight;
            double cyWeight = this.cyan * invM * this.yellow * invK;
            green += 0.651 * cyWeight;
            blue += 0.3137 * cyWeight;
            double cykWeight = this.cyan * invM * this.yellow * this.black;
            green += 0.0745 * cykWeight;
            double cmWeight = this.cyan * this.magenta * invY * invK;
            double red8 = red7 + 0.1804 * cmWeight;
            green += 0.1922 * cmWeight;
            blue += 0.5725 * cmWeight;
            double cmkWeight = this.cyan * this.magenta * invY * this.black;
            blue += 0.0078 * cmkWeight;
            double cmyWeight = this.cyan * this.magenta * this.yellow * invK;
            double red = red8 + 0.2118 * cmyWeight;
            green += 0.2119 * cmyWeight;
            blue += 0.2235 * cmyWeight;
            // No weight is computed for all four inks at 1, so that corner contributes black.
            return new RgbColor(red, green, blue);
        }

        /// <summary>
        /// Returns a new object with the same four components, so changing the copy leaves the
        /// original untouched.
        /// </summary>
        internal override ColorSpace Clone()
        {
            return new CmykColor(this.cyan, this.magenta, this.yellow, this.black);
        }

        /// <summary>
        /// Same weighted sum as ToRgb, but returned through out parameters so WriteBytes needs no
        /// RgbColor object.
        /// </summary>
        internal static void ToRgbComponents(double cyan, double magenta, double yellow, double black, out double red, out double green, out double blue)
        {
            double total = 0.0;
            double weight = 0.0;
            // Exactly (0, 0, 0, 1) returns (0, 0, 0) here, whereas ToRgb yields (0.1373, 0.1216,
            // 0.1255) for the same input, so for this one input ToColor and WriteBytes give
            // different channels.
            if (cyan == 0.0 && magenta == 0.0 && yellow == 0.0 && black == 1.0)
            {
                blue = (total = (weight = 0.0));
                red = weight;
                green = weight;
                return;
            }
            // From here each step sets weight to the next ink combination and adds that corner's
            // channel values.
            weight = (total = (blue = (red = (green = (1.0 - cyan) * (1.0 - magenta) * (1.0 - yellow) * (1.0 - black)))));
            weight = ((1.0 - cyan) * (1.0 - magenta) * (1.0 - yellow) * black);
            red += 0.1373 * weight;
            green += 0.1216 * weight;
            blue += 0.1255 * weight;
            weight = (1.0 - cyan) * (1.0 - magenta) * yellow * (1.0 - black);
            red += weight;
            green += 0.949 * weight;
            weight = ((1.0 - cyan) * (1.0 - magenta) * yellow * black);
            red += 0.1098 * weight;
            green += 0.102 * weight;
            weight = (1.0 - cyan) * magenta * (1.0 - yellow) * (1.0 - black);
            red += 0.9255 * weight;
            blue += 0.549 * weight;
            weight = (1.0 - cyan) * magenta * (1.0 - yellow) * black;
            red += 0.1412 * weight;
            weight = (1.0 - cyan) * magenta * yellow * (1.0 - black);
            red += 0.9294 * weight;
            green += 0.1098 * weight;
            blue += 0.1412 * weight;
            weight = (1.0 - cyan) * magenta * yellow * black;
            red += 0.1333 * weight;
            weight = cyan * (1.0 - magenta) * (1.0 - yellow) * (1.0 - black);
            green += 0.6784 * weight;
            blue += 0.9373 * weight;
            weight = cyan * (1.0 - magenta) * (1.0 - yellow) * black;
            green += 0.0588 * weight;
            blue += 0.1412 * weight;
            weight = cyan * (1.0 - magenta) * yellow * (1.0 - black);
            green += 0.651 * weight;
            blue += 0.3137 * weight;
            weight = cyan * (1.0 - magenta) * yellow * black;
            green += 0.0745 * weight;
            weight = cyan * magenta * (1.0 - yellow) * (1.0 - black);
            red += 0.1804 * weight;
            green += 0.1922 * weight;
            blue += 0.5725 * weight;
            weight = cyan * magenta * (1.0 - yellow) * black;
            blue += 0.0078 * weight;
            weight = cyan * magenta * yellow * (1.0 - black);
            red += 0.2118 * weight;
            green += 0.2119 * weight;
            blue += 0.2235 * weight;
        }
    }
}
