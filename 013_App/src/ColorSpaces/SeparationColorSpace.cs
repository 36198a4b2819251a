/*
 * Turns a single tint value from a PDF separation color space into a concrete color. The
 * constructor reads the colorant name, the alternate space and the tint transform from the array
 * definition. The alternate space defaults to device CMYK. GetColorFromComponents runs the tint
 * through the transform and picks a CMYK, RGB, gray or alternate-space color from the transform's
 * output count and the alternate's type. Colors it builds are cached per tint value, and black RGB
 * is the fallback when no case applies.
 */
using App.Functions;
using PdfAppearance;
using PdfGrayColors;
using App.Primitives;
using ColorModels;
using ColorCore;
using GARSALIX.Components.PDFEngine.PDFObjects;
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;

namespace ColorSpaces
{
    internal class SeparationColorSpace : PdfAppearance.ColorSpace
    {
        private string colorantName;
        private PdfAppearance.ColorSpace alternateSpace;
        private TransferFunction tintTransform;
        /// <summary>
        /// Keyed by the first component only; entries are added only when a case actually produced
        /// a color.
        /// </summary>
        private Dictionary<double, ColorCore.ColorSpace> colorCache;
        public SeparationColorSpace(string name) : this(name, null)
        {
        }
        public SeparationColorSpace(string name, GARSALIX.Components.PDFEngine.PDFObjects.PDFObject definition) : base(name, definition)
        {
            this.colorCache = new Dictionary<double, ColorCore.ColorSpace>();
            GARSALIX.Components.PDFEngine.PDFObjects.PDFArray pDFArray = definition as GARSALIX.Components.PDFEngine.PDFObjects.PDFArray;
            // An array definition must have a name as its second entry, else this throws; without
            // an array (the one-argument constructor passes null) the defaults below stay.
            if (pDFArray != null)
                this.colorantName = (pDFArray[1] as GARSALIX.Components.PDFEngine.PDFObjects.PDFName).Value;
            // Replaced only when the array has a third entry, so a two-entry definition keeps
            // device CMYK.
            this.alternateSpace = new ColorSpaces.DeviceColorSpace("/DeviceCMYK");
            if (pDFArray != null && pDFArray.Length > 2)
            {
                this.alternateSpace = PdfAppearance.ColorSpace.FromPdfObject("", pDFArray[2]);
                if (pDFArray.Length > 3)
                {
                    this.tintTransform = TransferFunction.FromObject(pDFArray[3]);
                }
            }
        }
        /// <summary>
        /// Reports the alternate space's device space, because a separation has no device space of
        /// its own.
        /// </summary>
        public override string DeviceColorSpace
        {
            get
            {
                return this.alternateSpace.DeviceColorSpace;
            }
        }
        internal override int ColorComponentCount
        {
            get
            {
                return 1;
            }
        }
        /// <summary>
        /// Reads components[0] with no length check, so an empty array throws
        /// IndexOutOfRangeException before any lookup.
        /// </summary>
        public override ColorCore.ColorSpace GetColorFromComponents(double[] components)
        {
            // Black RGB is returned when there is no transform, when the transform takes other
            // than one input, or when the output count and alternate type match no case below.
            ColorCore.ColorSpace result = new RgbColor(0.0, 0.0, 0.0);
            if (this.colorCache.ContainsKey(components[0]))
            {
                result = this.colorCache[components[0]];
            }
            else if (this.tintTransform != null && this.tintTransform.InputValueCount == 1)
            {
                bool flag = false;
                if (this.tintTransform.OutputValueCount == 4)
                {
                    double[] array = this.tintTransform.Evaluate(components);
                    // Four outputs become CMYK only for a CMYK or ICC-based alternate; any other
                    // alternate leaves the black fallback.
                    if (this.alternateSpace.Type == "/DeviceCMYK" || this.alternateSpace.Type == "/ICCBased")
                    {
                        result = new CmykColor(array[0], array[1], array[2], array[3]);
                        flag = true;
                    }
                }
                else if (this.tintTransform.OutputValueCount == 3)
                {
                    double[] array = this.tintTransform.Evaluate(components);
                    // With three outputs and a non-RGB alternate, the alternate space itself
                    // interprets the three values.
                    if (this.alternateSpace.Type != "/DeviceRGB" && this.alternateSpace.Type != "/CalRGB")
                    {
                        result = this.alternateSpace.GetColorFromComponents(array);
                        flag = true;
                    }
                    else
                    {
                        // Clamps only values above 1, so 1.2 becomes 1.0 while negative values
                        // pass through unchanged.
                        array[0] = ((array[0] > 1.0) ? 1.0 : array[0]);
                        array[1] = ((array[1] > 1.0) ? 1.0 : array[1]);
                        array[2] = ((array[2] > 1.0) ? 1.0 : array[2]);
                        result = new RgbColor(array[0], array[1], array[2]);
                        flag = true;
                    }
                }
                else if (this.tintTransform.OutputValueCount == 1)
                {
                    double[] array = this.tintTransform.Evaluate(components);
                    // One output becomes gray only for a gray or ICC-based alternate.
                    if (this.alternateSpace.Type == "/DeviceGray" || this.alternateSpace.Type == "/ICCBased")
                    {
                        result = new GrayColor(array[0]);
                        flag = true;
                    }
                }
                // Fallback results are not cached, so for example four outputs with a /DeviceGray
                // alternate re-evaluate the transform on every call.
                if (flag)
                {
                    this.colorCache[components[0]] = result;
                }
            }
            return result;
        }
    }
}
