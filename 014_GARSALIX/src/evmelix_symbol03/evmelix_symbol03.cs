/*
 * Names three device color spaces, starting at 1 so that zero matches none.
 */
namespace evmelix_symbol03
{
    internal enum evmelix_symbol03 : int
    {
        DeviceRGB = 1,
        DeviceCMYK = 2,
        DeviceGray = 3
    }
}
