/*
 * Flag set of font styles: Regular is 0, and Bold | Italic combine to 3.
 */
using System;
using pdfrender4net_symbol021;
using pdfrender4net_symbol031;

namespace pdfrender4net_symbol00
{
    [Flags]
    internal enum PdfFontStyle
    {
        Regular = 0,
        Bold = 0x00000001,
        Italic = 0x00000002,
    }
}
