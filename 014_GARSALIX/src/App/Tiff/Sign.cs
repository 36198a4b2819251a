/*
 * Zero is 0, Positive is 1 and Negative is -1, matching the sign of a number.
 */
namespace App.Tiff
{
    internal enum Sign
    {
        Zero,
        Positive,
        Negative = -1
    }
}
