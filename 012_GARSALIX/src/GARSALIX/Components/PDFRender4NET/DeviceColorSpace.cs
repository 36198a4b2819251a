/*
 * Maps DeviceRGB, DeviceCMYK and DeviceGray component values straight to colour objects. The short
 * gray name /G is normalised to /DeviceGray at construction, so GetColor and PdfType only ever see
 * the long form.
 */
namespace GARSALIX.Components.PDFRender4NET
{
    /// <summary>
    /// Summary description for ColorSpaceDevice.
    /// </summary>
    internal class DeviceColorSpace : ColorSpace
    {
        public DeviceColorSpace(string type)
            : this(type, null)
        {
        }

        public DeviceColorSpace(string type, pdfrender4net_symbol00.pdfrender4net_symbol051 colorSpaceObject)
            : base(type, colorSpaceObject)
        {
            if (this.type == "/G")
            {
                this.type = "/DeviceGray";
            }
        }

        public override PdfColor GetColor(double[] components)
        {
            PdfColor color = null;
            int length = components.Length;
            // Takes the trailing components and skips extra leading ones: [0.2, 0.1, 0.5, 0.9]
            // under /DeviceRGB gives 0.1, 0.5, 0.9. Too few components, or any other type, returns
            // black.
            if (this.type == "/DeviceRGB" && length >= 3)
            {
                color = new pdfrender4net_symbol002(components[length - 3], components[length - 2], components[length - 1]);
            }

            if (this.type == "/DeviceCMYK" && length >= 4)
            {
                color = new CmykColor(components[length - 4], components[length - 3], components[length - 2], components[length - 1]);
            }

            if (this.type == "/DeviceGray" && length >= 1)
            {
                color = new pdfrender4net_symbol011(components[length - 1]);
            }

            if (color == null)
            {
                color = new pdfrender4net_symbol002(0.0, 0.0, 0.0);
            }

            return color;
        }
    }
}
