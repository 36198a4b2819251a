/*
 * Two small enums: text clipping modes and a choice between two key lengths.
 */
#region Using directives

using System.Windows.Forms;
using System.Xml.Serialization;

#endregion
namespace evmelix_symbol081
{
    internal enum evmelix_symbol05
    {
        ClipNone,
        ClipGlyphs,
        ClipWords,
    }
    internal enum evmelix_symbol051
    {
        Use40BitKey,
        Use128BitKey
    }
}
