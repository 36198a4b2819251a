/*
 * Base class for device-space colors, with a factory that picks gray, RGB or CMYK from the number
 * of components in a PDF array.
 */
using GARSALIX.Components.PDFEngine.PDFObjects;
using ColorSpaceDescriptor = ColorSpaces.ColorSpaceDescriptor;

namespace GARSALIX.Components.EvmeLix.Graphics
{
    public class PDFDeviceColor:PDFColor
    {
        internal PDFDeviceColor(ColorSpaceDescriptor colorSpace) : base(colorSpace) { }

        internal static PDFDeviceColor FromPdfArray(PDFArray array)
        {
            PDFDeviceColor color = null;

            if (array != null)
            {
                double[] data = array.ToDoubleArray();

                // A null array or a length other than 1, 3 or 4 yields null.
                switch (data.Length)
                {
                    case 1:
                        color = new PDFGrayColor(data[0]);
                        break;
                    case 3:
                        // RGB components in 0..1 are rounded to bytes; for example 0.5 becomes
                        // (byte)(127.5 + 0.5) = 128.
                        color = new PDFRgbColor((byte)(255 * data[0] + 0.5), (byte)(255 * data[1] + 0.5), (byte)(255 * data[2] + 0.5));
                        break;
                    case 4:
                        color = new PDFCmykColor(data[0], data[1], data[2], data[3]);
                        break;
                }
            }

            return color;
        }
    }
}
