/*
 * Turns one CalGray gray value into a three-channel colour for rendering. The constructor reads
 * WhitePoint, BlackPoint and Gamma from the parameter dictionary, or from a stream's dictionary,
 * in the colour space definition, and fills in fallbacks for any that are missing. GetColor then
 * scales the white point by the gamma-adjusted gray, maps the resulting XYZ through a fixed 3×3
 * matrix to linear RGB, and applies a piecewise gamma curve with clamping. PdfType reports
 * /DeviceRGB, the space the output colours are in.
 */
namespace GARSALIX.Components.PDFRender4NET
{
    using System;

    /// <summary>
    /// Summary description for ColorSpaceCalGray.
    /// </summary>
    internal class CalGrayColorSpace : ColorSpace
    {
        /// <summary>
        /// Three XYZ values, taken from /WhitePoint or else the fixed fallback below; GetColor uses
        /// them as the colour of gray 1.
        /// </summary>
        private double[] whitePoint;
        private double[] blackPoint;
        private double gamma;
        /// <summary>
        /// Returned by PdfType and fixed at /DeviceRGB, because GetColor builds only three-channel
        /// colours.
        /// </summary>
        private string alternateType;

        public CalGrayColorSpace(string type)
            : this(type, null)
        {
        }

        /// <summary>
        /// Reads the CalGray parameter dictionary from element 1 of the definition array. A null
        /// or non-array object keeps the defaults.
        /// </summary>
        public CalGrayColorSpace(string type, pdfrender4net_symbol00.pdfrender4net_symbol051 colorSpaceObject)
            : base(type, colorSpaceObject)
        {
            global::pdfrender4net_symbol031.pdfrender4net_symbol021 dict = colorSpaceObject as global::pdfrender4net_symbol031.pdfrender4net_symbol021;
            this.alternateType = "/DeviceRGB";
            this.gamma = 1;
            // Requires at least two elements before it reads the dictionary; a shorter array
            // keeps the defaults set below.
            if (dict != null && dict.pdfrender4net_symbol01() > 1)
            {
                global::pdfrender4net_symbol041.ag calGray = dict.pdfrender4net_symbol01(1) as global::pdfrender4net_symbol041.ag;
                // If element 1 is not that dictionary type, a stream is tried and its
                // pdfrender4net_symbol06() result is used instead, so both forms feed the same key
                // lookups below.
                if (calGray == null)
                {
                    pdfrender4net_symbol02.pdfrender4net_symbol021 stream = dict.pdfrender4net_symbol01(1) as pdfrender4net_symbol02.pdfrender4net_symbol021;
                    if (stream != null)
                    {
                        calGray = stream.pdfrender4net_symbol06();
                    }
                }

                if (calGray != null)
                {
                    global::pdfrender4net_symbol031.pdfrender4net_symbol021 whitePointArray = calGray.pdfrender4net_symbol01("/WhitePoint") as global::pdfrender4net_symbol031.pdfrender4net_symbol021;
                    if (whitePointArray != null)
                    {
                        this.whitePoint = whitePointArray.pdfrender4net_symbol06();
                    }

                    global::pdfrender4net_symbol031.pdfrender4net_symbol021 blackPointArray = calGray.pdfrender4net_symbol01("/BlackPoint") as global::pdfrender4net_symbol031.pdfrender4net_symbol021;
                    if (blackPointArray != null)
                    {
                        this.blackPoint = blackPointArray.pdfrender4net_symbol06();
                    }

                    // Gamma defaults to 1 when it is absent.
                    this.gamma = calGray.pdfrender4net_symbol01("/Gamma", 1);
                }
            }

            // The fallbacks run after parsing, so they also cover a dictionary that lacks the key
            // or holds a non-array value there.
            if (this.whitePoint == null)
            {
                this.whitePoint = new double[] { 0.9505000114440918, 1.0, 1.0889999866485596 };
            }

            if (this.blackPoint == null)
            {
                this.blackPoint = new double[3];
            }
        }

        public override string PdfType
        {
            get
            {
                return alternateType;
            }
        }

        public override PdfColor GetColor(double[] components)
        {
            PdfColor color = new pdfrender4net_symbol002(0.0, 0.0, 0.0);
            // A null array or any count other than one returns the black set above.
            if (components != null && components.Length == 1)
            {
                // Scales the white point by the gray value raised to gamma to get XYZ; for example,
                // gray 0.5 with gamma 1 gives Y = 0.5.
                double X = this.whitePoint[0] * Math.Pow(components[0], this.gamma);
                double Y = this.whitePoint[1] * Math.Pow(components[0], this.gamma);
                double Z = this.whitePoint[2] * Math.Pow(components[0], this.gamma);
                double[] rgb = new double[3];
                // Fixed XYZ-to-linear-RGB matrix; with the fallback white point and gray 1 the
                // three rows each give about 1.0.
                rgb[0] = X * 3.241 - Y * 1.5374 - Z * 0.4986;
                rgb[1] = -X * 0.9692 + Y * 1.876 + Z * 0.0416;
                rgb[2] = X * 0.0556 - Y * 0.204 + Z * 1.057;
                for (int i = 0; i < 3; i++)
                {
                    // Values up to 0.0031308 are scaled by 12.92, and larger ones become
                    // 1.055·v^(1/2.4) − 0.055; for example, linear 0.5 gives about 0.735.
                    rgb[i] = rgb[i] <= 0.0031308 ? 12.92 * rgb[i] : 1.055 * Math.Pow(rgb[i], 0.4166666666666667) - 0.055;
                    // Clamping comes after encoding, so negative results from the matrix end as 0
                    // and overshoots end as 1.
                    rgb[i] = rgb[i] > 1 ? 1 : rgb[i] < 0 ? 0 : rgb[i];
                }

                color = new pdfrender4net_symbol002((float)rgb[0], (float)rgb[1], (float)rgb[2]);
            }

            return color;
        }
    }
}
