/*
 * Holds an RGB color as three doubles clamped to 0..1 and converts it either to a System.Drawing
 * Color or to three raw bytes, scaling each channel by 255 and rounding.
 */
using System;
using System.Drawing;
using ColorCore;

namespace App.Primitives
{
    internal class RgbColor : ColorSpace
    {
        private double red;
        private double green;
        private double blue;

        public RgbColor()
        {
            red = green = blue =  0;
        }

        public RgbColor(double r,double g,double b)
        {
            // Assigns through the properties rather than the fields, so out-of-range arguments are
            // clamped here as well.
            R = r;
            G = g;
            B = b;
        }

        public double R
        {
            get
            {
                return red;
            }
            set
            {
                // Clamps to 0..1, so 1.3 stores 1 and -0.2 stores 0; this keeps 255 * value within
                // byte range for the conversions below.
                red = value < 0 ? 0 : (value > 1 ? 1 : value);
            }
        }

        public double G
        {
            get
            {
                return green;
            }
            set
            {
                green = value < 0 ? 0 : (value > 1 ? 1 : value);
            }
        }

        public double B
        {
            get
            {
                return blue;
            }
            set
            {
                blue = value < 0 ? 0 : (value > 1 ? 1 : value);
            }
        }

        public override string ToString()
        {
            // Invariant culture and at most six decimals, so the separator is always a dot and
            // trailing zeros are dropped.
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.######} {1:0.######} {2:0.######}", red, green, blue);
        }

        public override Color ToColor(double alpha)
        {
            // Math.Round rounds halves to even: a channel of 0.5 gives 127.5, which becomes 128.
            int r = (int)Math.Round(255 * red);
            int g = (int)Math.Round(255 * green);
            int b = (int)Math.Round(255 * blue);

            byte alphaByte = (byte)Math.Round(255 * alpha);
            return Color.FromArgb(alphaByte, (byte)r, (byte)g, (byte)b);
        }

        internal override void WriteBytes(byte[] bData, int pByte)
        {
            // Writes R, G and B into three consecutive bytes starting at pByte, so the caller must
            // leave room up to pByte + 2.
            bData[pByte] = (byte)Math.Round(255 * red);
            bData[pByte + 1] = (byte)Math.Round(255 * green);
            bData[pByte + 2] = (byte)Math.Round(255 * blue);
        }

        internal override ColorSpace Clone()
        {
            return new RgbColor(red,green,blue);
        }
    }
}
