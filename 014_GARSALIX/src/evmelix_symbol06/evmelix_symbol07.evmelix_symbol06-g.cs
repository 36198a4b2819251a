/*
 * Colour space kinds. Unknown is 0, so an unset value reads as Unknown.
 */
#region Using directives

using System.Windows.Forms;
using System.Xml.Serialization;

#endregion
namespace evmelix_symbol06
{
    internal enum evmelix_symbol07 : int
    {
        Unknown,
        DeviceRGB,
        DeviceCMYK,
        DeviceGray,
    }
}
