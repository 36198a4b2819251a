/*
 * Enumerates five language groupings from zero: three East Asian, then two Western ones.
 */
namespace evmelix_symbol021
{
    internal enum evmelix_symbol07 : int
    {
        Chinese = 0,
        Japanese = 1,
        Korean = 2,
        WesternAnsi = 3,
        WesternUnicode = 4
    }
}
