/*
 * Names the three line join styles, numbered 0 to 2.
 */
namespace pdfrender4net_symbol00
{
    internal enum LineJoin
    {
        Miter = 0,
        Round = 1,
        Bevel = 2
    }
}
