/*
 * Names the three line cap styles, with values 0, 1 and 2.
 */
namespace pdfrender4net_symbol06
{
    internal enum LineCap
    {
        Flat = 0x00,
        Round = 0x01,
        Square = 0x02
    }
}
