/*
 * Three levels: None 0, First 1 and Second 2.
 */
namespace Layout
{
    internal enum Level
    {
        None,
        First,
        Second
    }
}
