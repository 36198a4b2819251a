/*
 * Three ratio levels valued 3 to 5, so default(RatioKind), which is 0, names no member.
 */
namespace App.Forms
{
    internal enum RatioKind : int
    {
        Low = 3,
        Medium = 4,
        High = 5
    }
}
