/*
 * Lists coding modes numbered 0 to 8, namely pass, horizontal and seven vertical offsets, plus -2
 * for end of line.
 */
namespace evmelix_symbol04
{
    enum evmelix_symbol00 : int
    {
        Pass = 0x00,
        Horz = 0x01,
        Vert0 = 0x02,
        VertR1 = 0x03,
        VertL1 = 0x04,
        VertR2 = 0x05,
        VertL2 = 0x06,
        VertR3 = 0x07,
        VertL3 = 0x08,
        CcittEOL = -2
    }
}
