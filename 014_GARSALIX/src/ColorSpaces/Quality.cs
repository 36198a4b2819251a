/*
 * Four ordered levels, from Low at 0 up to Maximum at 3.
 */
namespace ColorSpaces
{
    internal enum Quality
    {
        Low,
        Medium,
        High,
        Maximum
    }
}
