/*
 * An RGB color in DeviceRGB, stored as three bytes. It converts to PDF operand text with 0..1
 * fractions, to a GDI color and to a component array, and compares by value on the three bytes.
 */
using GARSALIX.Components.EvmeLix.Graphics.ColorSpaces;
using ColorSpaceDescriptor = ColorSpaces.ColorSpaceDescriptor;

namespace GARSALIX.Components.EvmeLix.Graphics
{
    public class PDFRgbColor : PDFDeviceColor
    {
        private byte r, g, b;

        public PDFRgbColor()
            : base(new ColorSpaceDescriptor(PDFDeviceColorSpaceType.DeviceRGB))
        {
        }

        public PDFRgbColor(byte r, byte g, byte b)
            : this()
        {
            this.r = r;
            this.g = g;
            this.b = b;
        }

        public PDFRgbColor(System.Drawing.Color color)
            : this()
        {
            this.r = color.R;
            this.g = color.G;
            this.b = color.B;
        }

        public byte R
        {
            get { return r; }
            set { r = value; }
        }

        public byte G
        {
            get { return g; }
            set { g = value; }
        }

        public byte B
        {
            get { return b; }
            set { b = value; }
        }

        /// <summary>
        /// The invariant culture keeps '.' as the decimal separator, with up to 8 decimals. For
        /// example 255,128,0 gives "1 0.50196078 0".
        /// </summary>
        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.########} {1:0.########} {2:0.########}",
                this.r / 255.0, this.g / 255.0, this.b / 255.0);
        }

        public override bool Equals(object obj)
        {
            // Only PDFRgbColor and its subclasses can be equal; the color space is not compared.
            PDFRgbColor color = obj as PDFRgbColor;

            if (color == null)
                return false;

            return color.R == r && color.G == g && color.B == b;
        }

        public override int GetHashCode()
        {
            // The three bytes are packed into one 24-bit number, so each color has a distinct hash
            // that agrees with Equals. For example (1,2,3) gives 66051.
            return ((r << 16) + (g << 8) + b).GetHashCode();
        }

        public override object Clone()
        {
            return new PDFRgbColor(this.R, this.G, this.B);
        }

        internal override double[] GetComponents()
        {
            // These components are raw 0..255 values, unlike the 0..1 fractions in ToString.
            return new double[] { this.r, this.g, this.b };
        }

        public override System.Drawing.Color ToGdiColor(double alpha)
        {
            // Alpha in 0..1 is scaled and rounded to 0..255; 0.5 becomes 128.
            return System.Drawing.Color.FromArgb((byte)(alpha * 255.0 + 0.5), this.r, this.g, this.b);
        }
    }
}
