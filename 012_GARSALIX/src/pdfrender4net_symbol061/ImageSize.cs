/*
 * Flag set of image size classes. Small is marked obsolete with error set, so any reference to it
 * fails to compile. All, MediumAndBigger and Recommended share the value 0x0E (2 | 4 | 8).
 */
using System;
using pdfrender4net_symbol061;

namespace pdfrender4net_symbol061
{
    [Flags]
    internal enum ImageSize
    {
        None = 0x00,

        [Obsolete("Small values cannot be deterministically supported and result in incosistent results.", true)]
        Small = 0x01,

        Medium = 0x02,

        Large = 0x04,

        Huge = 0x08,

        All = Medium | Large | Huge,

        MediumAndBigger = Medium | Large | Huge,

        LargeAndBigger = Large | Huge,

        /// <summary>Recommended, no support for small images</summary>
        Recommended = Medium | Large | Huge
    }
}
