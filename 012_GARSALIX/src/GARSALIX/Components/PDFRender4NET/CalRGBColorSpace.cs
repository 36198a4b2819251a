/*
 * Turns three CalRGB components into a three-channel colour. The constructor reads WhitePoint,
 * BlackPoint, Gamma and Matrix from the parameter dictionary, or from a stream's dictionary, at
 * element 1 of the definition, and fills in defaults for any that are absent; the default gammas
 * and matrix leave values unchanged. GetColor quantises each component to 0–255, applies its own
 * gamma, mixes the three through the matrix into XYZ, converts that to linear RGB with fixed
 * coefficients and then applies the same encoding curve and clamping as CalGray. PdfType reports
 * /DeviceRGB.
 */
namespace GARSALIX.Components.PDFRender4NET
{
    using System;

    /// <summary>
    /// Summary description for ColorSpaceCalRGB.
    /// </summary>
    internal class CalRGBColorSpace : ColorSpace
    {
        private double[] whitePoint;
        private double[] blackPoint;
        /// <summary>
        /// Per-channel exponents for the first, second and third components, indexed in step with
        /// them; the fallback 1, 1, 1 leaves each value unchanged.
        /// </summary>
        private double[] gamma;
        /// <summary>
        /// Nine values read column by column: matrix[0..2] are the X, Y, Z weights of the first
        /// component, matrix[3..5] of the second and matrix[6..8] of the third; the fallback is the
        /// identity.
        /// </summary>
        private double[] matrix;
        private string alternateType;

        public CalRGBColorSpace(string type)
            : this(type, null)
        {
        }

        /// <summary>
        /// Reads the CalRGB dictionary (or stream) from element 1. Like CalGray, this needs more
        /// than one element, and a missing or non-array object leaves the defaults.
        /// </summary>
        public CalRGBColorSpace(string type, pdfrender4net_symbol00.pdfrender4net_symbol051 colorSpaceObject)
            : base(type, colorSpaceObject)
        {
            global::pdfrender4net_symbol031.pdfrender4net_symbol021 dict = colorSpaceObject as global::pdfrender4net_symbol031.pdfrender4net_symbol021;
            this.alternateType = "/DeviceRGB";
            if (dict != null && dict.pdfrender4net_symbol01() > 1)
            {
                global::pdfrender4net_symbol041.ag calRGB = dict.pdfrender4net_symbol01(1) as global::pdfrender4net_symbol041.ag;
                if (calRGB == null)
                {
                    pdfrender4net_symbol02.pdfrender4net_symbol021 stream = dict.pdfrender4net_symbol01(1) as pdfrender4net_symbol02.pdfrender4net_symbol021;
                    if (stream != null)
                    {
                        calRGB = stream.pdfrender4net_symbol06();
                    }
                }

                if (calRGB != null)
                {
                    global::pdfrender4net_symbol031.pdfrender4net_symbol021 whitePointArray = calRGB.pdfrender4net_symbol01("/WhitePoint") as global::pdfrender4net_symbol031.pdfrender4net_symbol021;
                    if (whitePointArray != null)
                    {
                        this.whitePoint = whitePointArray.pdfrender4net_symbol06();
                    }

                    global::pdfrender4net_symbol031.pdfrender4net_symbol021 blackPointArray = calRGB.pdfrender4net_symbol01("/BlackPoint") as global::pdfrender4net_symbol031.pdfrender4net_symbol021;
                    if (blackPointArray != null)
                    {
                        this.blackPoint = blackPointArray.pdfrender4net_symbol06();
                    }

                    // A Gamma or Matrix entry that is not an array is ignored, and the fallback
                    // below applies.
                    global::pdfrender4net_symbol031.pdfrender4net_symbol021 Gamma = calRGB.pdfrender4net_symbol01("/Gamma") as global::pdfrender4net_symbol031.pdfrender4net_symbol021;
                    if (Gamma != null)
                    {
                        this.gamma = Gamma.pdfrender4net_symbol06();
                    }

                    global::pdfrender4net_symbol031.pdfrender4net_symbol021 Matrix = calRGB.pdfrender4net_symbol01("/Matrix") as global::pdfrender4net_symbol031.pdfrender4net_symbol021;
                    if (Matrix != null)
                    {
                        this.matrix = Matrix.pdfrender4net_symbol06();
                    }
                }
            }

            if (this.whitePoint == null)
            {
                this.whitePoint = new double[] { 0.9505000114440918, 1.0, 1.0889999866485596 };
            }

            if (this.blackPoint == null)
            {
                this.blackPoint = new double[3];
            }

            if (this.gamma == null)
            {
                this.gamma = new double[] { 1.0, 1.0, 1.0 };
            }

            if (this.matrix == null)
            {
                this.matrix = new double[] { 1.0, 0.0, 0.0, 0.0, 1.0, 0.0, 0.0, 0.0, 1.0 };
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
            // Only exactly three components are converted; a null array or any other count returns
            // black.
            if (components != null && components.Length == 3)
            {
                for (int i = 0; i < components.Length; i++)
                {
                    // Each value is rounded to a 0–255 step, raised to its gamma on that scale,
                    // rounded again and divided back to 0–1. For example, 0.5 with gamma 2.2 gives
                    // 128, then 255·(128/255)^2.2 ≈ 56.0, which rounds to 56, or about 0.2196. The
                    // results are written back into the caller's array.
                    components[i] = (int)(255 * components[i] + 0.5);
                    components[i] = (int)(255 * Math.Pow(components[i] / 255, this.gamma[i]) + 0.5);
                    components[i] = components[i] / 255;
                }

                // With the identity fallback, X, Y and Z are just the three gamma-adjusted
                // components.
                double X = this.matrix[0] * components[0] + this.matrix[3] * components[1] + this.matrix[6] * components[2];
                double Y = this.matrix[1] * components[0] + this.matrix[4] * components[1] + this.matrix[7] * components[2];
                double Z = this.matrix[2] * components[0] + this.matrix[5] * components[1] + this.matrix[8] * components[2];
                double[] rgb = new double[3];
                // This is the same XYZ-to-linear-RGB step as in CalGray, with coefficients carried
                // to more digits.
                rgb[0] = X * 3.240479 - Y * 1.53715 - Z * 0.498535;
                rgb[1] = -X * 0.969256 + Y * 1.875992 + Z * 0.041556;
                rgb[2] = X * 0.055648 - Y * 0.204043 + Z * 1.057311;
                for (int i = 0; i < 3; i++)
                {
                    // Same curve as CalGray: values up to 0.0031308 are scaled by 12.92, others
                    // become 1.055·v^(1/2.4) − 0.055, and the result is clamped to 0–1.
                    rgb[i] = rgb[i] <= 0.0031308 ? 12.92 * rgb[i] : 1.055 * Math.Pow(rgb[i], 0.4166666666666667) - 0.055;
                    rgb[i] = rgb[i] > 1 ? 1 : rgb[i] < 0 ? 0 : rgb[i];
                }

                color = new pdfrender4net_symbol002((float)rgb[0], (float)rgb[1], (float)rgb[2]);
            }

            return color;
        }
    }
}
