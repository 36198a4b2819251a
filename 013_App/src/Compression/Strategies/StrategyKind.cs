namespace Compression.Strategies
{
    /// <summary>
    /// Normal is zero and so the default strategy.
    /// </summary>
    internal enum LineJoinStyle : int
    {
        Miter = 0,
        Round = 1,
        Bevel = 2
    }
}
