/*
 * Line cap styles, numbered 0 to 2 in declaration order.
 */
#region Using directives

using System.Windows.Forms;
using System.Xml.Serialization;

#endregion
namespace evmelix_symbol06
{
    internal enum evmelix_symbol061 : int
    {
        Flat,
        Round,
        Square,
    }
}
