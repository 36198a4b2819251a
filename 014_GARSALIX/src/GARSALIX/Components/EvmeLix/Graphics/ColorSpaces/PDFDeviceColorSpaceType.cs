/*
 * Device color spaces numbered from 1: RGB 1, CMYK 2 and Gray 3; 0 has no name.
 */
namespace GARSALIX.Components.EvmeLix.Graphics.ColorSpaces
{
    internal enum PDFDeviceColorSpaceType
    {
        DeviceRGB = 1,
        DeviceCMYK,
        DeviceGray
    }
}
