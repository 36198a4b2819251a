/*
 * Converts CIE L*a*b* components to an RGB color. The constructor reads /WhitePoint, /BlackPoint
 * and /Range from the definition's dictionary and fills any that are missing with defaults.
 * GetColorFromComponents turns L*, a*, b* into x, y, z through InverseLabFunction, applies a fixed
 * 3×3 matrix with per-channel scale factors, then clamps each channel and takes its square root.
 */
using System;
using System.Collections.Generic;

using GARSALIX.Components.PDFEngine.PDFObjects;
using App.Primitives;

namespace ColorSpaces
{
    class LabColorSpace : PdfAppearance.ColorSpace
    {
        double[] _whitePoint;
        double[] _blackPoint;
        /// <summary>
        /// Four values, the bounds of a* and then of b*; the default allows -100..100 for both.
        /// </summary>
        double[] _range;
        /// <summary>
        /// DeviceColorSpace reports this value; the constructor sets it to /DeviceRGB again, and no
        /// shown code assigns anything else.
        /// </summary>
        string _colorSpace = "/DeviceRGB";

        public LabColorSpace(string name)
            : this(name, null)
        { }

        public LabColorSpace(string name, PDFObject obj)
            : base(name, obj)
        {
            PDFArray labArray = obj as PDFArray;

            _colorSpace = "/DeviceRGB";
            // A null object, or an array holding only the family name, leaves all three parameters
            // at their defaults.
            if (labArray != null && labArray.Length > 1)
            {
                // The second element may be a dictionary itself or an object that carries one; any
                // other type is ignored.
                PDFDictionary labDic = labArray[1] as PDFDictionary;
                if (labDic == null)
                {
                    PDFCosObject LabCos = labArray[1] as PDFCosObject;
                    if (LabCos != null)
                    {
                        labDic = LabCos.Dictionary;
                    }
                }
                if (labDic != null)
                {
                    // Each entry is used only if it is an array, so an entry of any other type
                    // counts as missing.
                    PDFArray whitePointArray = labDic["/WhitePoint"] as PDFArray;
                    if (whitePointArray != null)
                    {
                        _whitePoint = whitePointArray.ToDoubleArray();
                    }

                    PDFArray blackPointArray = labDic["/BlackPoint"] as PDFArray;
                    if (blackPointArray != null)
                    {
                        _blackPoint = blackPointArray.ToDoubleArray();
                    }

                    PDFArray rangeArray = labDic["/Range"] as PDFArray;
                    if (rangeArray != null)
                    {
                        _range = rangeArray.ToDoubleArray();
                    }
                }
            }
            // Parameters missing from the dictionary get fixed defaults.
            if (_whitePoint == null)
            { _whitePoint = new double[] { 0.9505f, 1.0000f, 1.0890f }; }
            if (_blackPoint == null)
            { _blackPoint = new double[] { 0, 0, 0 }; }
            if (_range == null)
            { _range = new double[] { -100, 100, -100, 100 }; }
        }

        public double[] Range
        {
            get { return _range; }
        }

        public override string DeviceColorSpace
        {
            get { return _colorSpace; }
        }

        internal override int ColorComponentCount
        {
            // Three components, in the order L*, a*, b*.
            get { return 3; }
        }

        public override ColorCore.ColorSpace GetColorFromComponents(double[] data)
        {
            // Black is returned for null input or an array whose length is not 3.
            ColorCore.ColorSpace retValue = new RgbColor(0, 0, 0);

            if (data != null && data.Length == 3)
            {
                double lStar = data[0];
                double aStar = data[1];
                double bStar = data[2];

                // Example: L* = 50 and a* = b* = 0 give fy = fx = fz = 66/116 ≈ 0.569, which is
                // above the threshold, so x = y = z ≈ 0.184; each channel is then about 0.184, and
                // its square root is about 0.43, a mid gray.
                double fy = (lStar + 16) / 116;
                double fx = fy + aStar / 500;
                double fz = fy - bStar / 200;

                double x = InverseLabFunction(fx);
                double y = InverseLabFunction(fy);
                double z = InverseLabFunction(fz);

                // The factors normalize white. With L* = 100 and a* = b* = 0, x = y = z = 1, and
                // each channel comes out at about 1.0, for example (3.240449 - 1.537136 -
                // 0.498531) * 0.830026 ≈ 1.
                double red = (3.240449 * x + -1.537136 * y + -0.498531 * z) * 0.830026;
                double green = (-0.969265 * x + 1.876011 * y + 0.04155600070953369 * z) * 1.05452;
                double blue = (0.055643 * x + -0.204026 * y + 1.057229 * z) * 1.1003;

                // Channels are clamped to 0..1 before the square root, which keeps Math.Sqrt off
                // negative values.
                retValue = new RgbColor(Math.Sqrt(ClampUnit(red)), Math.Sqrt(ClampUnit(green)), Math.Sqrt(ClampUnit(blue)));
            }

            return retValue;
        }

        /// <summary>
        /// Cube above the threshold, linear below. At the threshold both branches give about
        /// 0.00886, and L* = 0 gives fy = 16/116 ≈ 0.1379, which maps to 0.
        /// </summary>
        static double InverseLabFunction(double value)
        {
            if (value >= 0.20689655172413793)
            {
                return value * value * value;
            }
            // Inputs below 16/116 give negative results, which the clamp in GetColorFromComponents
            // later raises to 0.
            return 0.12841854934601665 * (value - 0.13793103448275862);
        }

        static double ClampUnit(double value)
        {
            if (value < 0)
            {
                return 0;
            }
            return value > 1 ? 1 : value;
        }
    }
}
