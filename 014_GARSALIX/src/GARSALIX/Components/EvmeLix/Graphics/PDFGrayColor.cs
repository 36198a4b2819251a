using System.Globalization;
using GARSALIX.Components.EvmeLix.Graphics.ColorSpaces;
using ColorSpaceDescriptor = ColorSpaces.ColorSpaceDescriptor;

namespace GARSALIX.Components.EvmeLix.Graphics
{
    /// <summary>
    /// A DeviceGray colour; Gray runs from 0 (black) to 1 (white).
    /// </summary>
    public class PDFGrayColor : PDFDeviceColor
    {
        private double gray;

        public PDFGrayColor()
            : base(new ColorSpaceDescriptor(PDFDeviceColorSpaceType.DeviceGray))
        {
        }

        public PDFGrayColor(double gray)
            : this()
        {
            this.Gray = gray;
        }

        public double Gray
        {
            get { return this.gray; }
            set { this.gray = value < 0 ? 0 : (value > 1 ? 1 : value); }
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0:0.########}", this.gray);
        }

        public override bool Equals(object obj)
        {
            PDFGrayColor color = obj as PDFGrayColor;
            return color != null && color.gray == this.gray;
        }

        public override int GetHashCode()
        {
            return this.gray.GetHashCode();
        }

        public override object Clone()
        {
            return new PDFGrayColor(this.gray);
        }

        internal override double[] GetComponents()
        {
            return new double[] { this.gray };
        }

        public override System.Drawing.Color ToGdiColor(double alpha)
        {
            byte level = (byte)(this.gray * 255.0 + 0.5);
            return System.Drawing.Color.FromArgb((byte)(alpha * 255.0 + 0.5), level, level, level);
        }
    }
}
