/*
 * Four single-bit options and four masks: Mask1 and Mask2 are both 14 (2|4|8), Mask3 is 12 (4|8)
 * and Mask4 is 10 (2|8).
 */
using System;

namespace Formatting
{
    [Flags]
    internal enum StyleFlags
    {
        None = 0,
        Option1 = 1,
        Option2 = 2,
        Option3 = 4,
        Option4 = 8,
        Mask1 = 14,
        Mask2 = 14,
        Mask3 = 12,
        Mask4 = 10
    }
}
