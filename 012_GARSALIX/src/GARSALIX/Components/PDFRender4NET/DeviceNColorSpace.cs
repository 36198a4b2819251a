/*
 * Converts DeviceN (multi-ink) component values to colours through the tint transform and
 * alternate space named in the definition array. The constructor reads the ink names from element
 * 1, builds the alternate space from element 2 with ColorSpace.Create, and builds the transform
 * from element 3. GetColor runs the transform and wraps its output as CMYK or RGB according to the
 * alternate's PdfType, which this space also reports as its own. Single-ink results are stored per
 * tint value in a dictionary that lasts as long as the instance.
 */
namespace GARSALIX.Components.PDFRender4NET
{
    using System.Collections.Generic;

    /// <summary>
    /// Summary description for ColorSpaceDeviceN.
    /// </summary>
    internal class DeviceNColorSpace : ColorSpace
    {
        /// <summary>
        /// Ink name array; its count must equal the transform's pdfrender4net_symbol01() count
        /// before GetColor uses the transform, and ComponentCount returns it.
        /// </summary>
        private global::pdfrender4net_symbol031.pdfrender4net_symbol021 names; // names
        private ColorSpace alternate;
        private string alternateType;
        private global::pdfrender4net_symbol041.pdfrender4net_symbol03 tintTransform; // tint transform
        private Dictionary<double, PdfColor> cache; // cache

        public DeviceNColorSpace(string type)
            : this(type, null)
        {
        }

        public DeviceNColorSpace(string type, pdfrender4net_symbol00.pdfrender4net_symbol051 colorSpaceObject)
            : base(type, colorSpaceObject)
        {
            this.cache = new Dictionary<double, PdfColor>();
            global::pdfrender4net_symbol031.pdfrender4net_symbol021 dict = colorSpaceObject as global::pdfrender4net_symbol031.pdfrender4net_symbol021;
            // A definition without an array at element 1 leaves names null.
            this.names = dict != null ? dict.pdfrender4net_symbol01(1) as global::pdfrender4net_symbol031.pdfrender4net_symbol021 : null;

            // alternate
            this.alternateType = "/DeviceCMYK";
            // An alternate needs at least three elements; with fewer, alternate stays null and
            // alternateType keeps /DeviceCMYK.
            if (dict != null && dict.pdfrender4net_symbol01() > 2)
            {
                pdfrender4net_symbol00.pdfrender4net_symbol051 colorSpaceObj = dict.pdfrender4net_symbol01(2);
                global::pdfrender4net_symbol031.pdfrender4net_symbol021 alternateArray = colorSpaceObj as global::pdfrender4net_symbol031.pdfrender4net_symbol021;
                if (alternateArray != null)
                {
                    // The empty name makes Create decide from the object alone.
                    this.alternate = ColorSpace.Create(string.Empty, alternateArray);
                }
                else
                {
                    this.alternate = ColorSpace.Create(string.Empty, colorSpaceObj);
                }

                // The alternate's PdfType is used, not its Type, so a CalRGB alternate counts as
                // /DeviceRGB here.
                this.alternateType = this.alternate.PdfType;
                if (dict.pdfrender4net_symbol01() > 3)
                {
                    // The transform is built only when a fourth element exists; without it
                    // GetColor returns black.
                    this.tintTransform = global::pdfrender4net_symbol041.pdfrender4net_symbol03.pdfrender4net_symbol01(dict.pdfrender4net_symbol01(3));
                }
            }
        }

        internal int ComponentCount
        {
            get
            {
                return this.names.pdfrender4net_symbol01();
            }
        }

        internal ColorSpace Alternate
        {
            get
            {
                return this.alternate;
            }
        }

        public override string PdfType
        {
            get
            {
                return alternateType;
            }
        }

        public override PdfColor GetColor(byte[] components)
        {
            double[] values = new double[components.Length];
            for (int i = 0; i < values.Length; i++)
            {
                values[i] = components[i] / 255F;
            }

            return this.GetColor(values);
        }

        /// <summary>
        /// The cache is keyed on components[0] and is used only for single-ink colors. An empty
        /// array is not cached.
        /// </summary>
        public override PdfColor GetColor(double[] components)
        {
            PdfColor color = new pdfrender4net_symbol002(0.0, 0.0, 0.0);
            // A cached hit returns the same PdfColor instance every time, so a change made to it
            // would show up in later lookups.
            if (components.Length == 1 && this.cache.ContainsKey(components[0]))
            {
                color = this.cache[components[0]];
            }
            else if (this.tintTransform != null && this.tintTransform.pdfrender4net_symbol01() == this.names.pdfrender4net_symbol01())
            {
                // An output count of 4 is read as CMYK and 3 as RGB; any other combination leaves
                // black, which, like any result, is cached only for a single ink.
                if (this.tintTransform.pdfrender4net_symbol02() == 4 && (this.alternateType == "/DeviceCMYK" || this.alternateType == "/ICCBased"))
                {
                    double[] result = this.tintTransform.pdfrender4net_symbol00(components);
                    color = new CmykColor(result[0], result[1], result[2], result[3]);
                }
                else if (this.tintTransform.pdfrender4net_symbol02() == 3 && (this.alternateType == "/DeviceRGB" || this.alternateType == "/CalRGB" || this.alternateType == "/ICCBased"))
                {
                    double[] result = this.tintTransform.pdfrender4net_symbol00(components);
                    color = new pdfrender4net_symbol002(result[0], result[1], result[2]);
                }

                // Caching happens only inside this branch, so a missing transform or a count
                // mismatch returns black without storing it.
                if (components.Length == 1)
                {
                    this.cache[components[0]] = color;
                }
            }

            return color;
        }
    }
}
