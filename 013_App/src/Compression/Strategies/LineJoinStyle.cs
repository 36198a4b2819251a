namespace Compression.Strategies
{
    /// <summary>
    /// Miter is zero and so the default join.
    /// </summary>
    internal enum LineJoinStyle : int
    {
        Miter = 0,
        Round = 1,
        Bevel = 2
    }
}
