/*
 * Single-channel gray colour: keeps one intensity, prints it with up to six decimals in invariant
 * culture, turns it into a GDI+ colour with equal red, green and blue, and copies itself.
 */
using System;
using System.Drawing;
using System.Globalization;

namespace GARSALIX.Components.PDFRender4NET {
    internal class DeviceGrayColor : pdfrender4net_symbol03 {
        private double gray;

        public DeviceGrayColor()
            : this(0) {
        }

        public DeviceGrayColor(double g) {
            this.gray = g;
        }

        public double GetGray() {
            return gray;
        }

        public void SetGray(double value) {
            this.gray = value;
        }

        public override string ToString() {
            return string.Format(CultureInfo.InvariantCulture, "{0:0.######}", this.gray);
        }

        /// <summary>
        /// Gray and alpha are each scaled to 0..255 and rounded. For example, gray 0.5 gives 127.5,
        /// which Math.Round rounds to the even 128, so the result is (a, 128, 128, 128).
        /// </summary>
        public override System.Drawing.Color pdfrender4net_symbol01(double alpha) {
            byte r = (byte)Math.Round(255 * gray);
            byte g = (byte)Math.Round(255 * gray);
            byte b = (byte)Math.Round(255 * gray);
            byte a = (byte)Math.Round(255 * alpha);
            return System.Drawing.Color.FromArgb(a, r, g, b);
        }

        internal override pdfrender4net_symbol03 pdfrender4net_symbol02() {
            return new DeviceGrayColor(this.gray);
        }
    }
}
