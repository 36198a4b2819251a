/*
 * Two XML node kinds, element and text, numbered 0 and 1.
 */
namespace GARSALIX.Components.PDF4NET.Core.Xml
{
    internal enum XmlNodeType
    {
        Element = 0,
        Text = 1,
    }
}
