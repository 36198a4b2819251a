/*
 * Reduces an ICC-based colour space to a device colour space. The constructor reads the component
 * count and alternate name from the stream in the colour space array. If no alternate name is
 * given, it picks a device space from the count. That chosen name then decides the reported
 * component count, the name returned by pdfrender4net_symbol00, and which colour type
 * pdfrender4net_symbol02 builds from component values.
 */
namespace GARSALIX.Components.PDFRender4NET
{
    internal class IccBasedColorSpace : al
    {
        private string alternateColorSpace;
        public IccBasedColorSpace(string type)
            : this(type, null)
        {

        }
        /// <summary>
        /// When given, the colour space object must be an array whose element 1 is a stream. /N
        /// defaults to 3 when absent.
        /// </summary>
        public IccBasedColorSpace(string type, pdfrender4net_symbol00.pdfrender4net_symbol051 colorSpaceObject)
            : base(type, colorSpaceObject)
        {
            global::pdfrender4net_symbol031.pdfrender4net_symbol021 array = colorSpaceObject as global::pdfrender4net_symbol031.pdfrender4net_symbol021;
            // Without an array, the count stays 3 and the alternate becomes /DeviceRGB.
            int loc_n = 3;
            alternateColorSpace = "";
            if (array != null)
            {
                pdfrender4net_symbol02.pdfrender4net_symbol021 stream = array.pdfrender4net_symbol01(1) as pdfrender4net_symbol02.pdfrender4net_symbol021;
                loc_n = stream.pdfrender4net_symbol06().pdfrender4net_symbol01("/N", 3);
                alternateColorSpace = stream.pdfrender4net_symbol06().pdfrender4net_symbol01("/Alternate", "");
            }
            // An alternate read from the stream wins. Only when it is empty is one chosen from the
            // count: /N 4 gives /DeviceCMYK, and an unexpected /N 2 gives /DeviceRGB.
            if (alternateColorSpace.Length == 0)
            {
                switch (loc_n)
                {
                    case 1:
                        alternateColorSpace = "/DeviceGray";
                        break;
                    case 3:
                        alternateColorSpace = "/DeviceRGB";
                        break;
                    case 4:
                        alternateColorSpace = "/DeviceCMYK";
                        break;
                    default:
                        alternateColorSpace = "/DeviceRGB";
                        break;
                }
            }
        }

        /// <summary>
        /// The count comes from the alternate name, not from /N, so an alternate other than the
        /// three device spaces reports 3.
        /// </summary>
        public int GetComponentCount()
        {
            int n = 3;
            switch (alternateColorSpace)
            {
                case "/DeviceRGB":
                    n = 3;
                    break;
                case "/DeviceCMYK":
                    n = 4;
                    break;
                case "/DeviceGray":
                    n = 1;
                    break;
            }
            return n;
        }

        public override string pdfrender4net_symbol00()
        {
            return alternateColorSpace;
        }

        /// <summary>
        /// A colour is built only when the array length fits the alternate. Otherwise the result is
        /// black RGB, for example with four values under /DeviceRGB or with any alternate outside
        /// the three device spaces.
        /// </summary>
        public override pdfrender4net_symbol03 pdfrender4net_symbol02(double[] components)
        {
            pdfrender4net_symbol03 strokingColor = null;
            if (this.alternateColorSpace == "/DeviceRGB" && components.Length == 3)
            {
                strokingColor = new pdfrender4net_symbol002(components[0], components[1], components[2]);
            }
            if (this.alternateColorSpace == "/DeviceCMYK" && components.Length == 4)
            {
                strokingColor = new pdfrender4net_symbol04(components[0], components[1], components[2], components[3]);
            }
            if (this.alternateColorSpace == "/DeviceGray" && components.Length == 1)
            {
                strokingColor = new DeviceGrayColor(components[0]);
            }
            if (strokingColor == null)
            {
                strokingColor = new pdfrender4net_symbol002(0, 0, 0);
            }
            return strokingColor;
        }
    }
}
