namespace Compression.Modes
{
    /// <summary>
    /// Values 0 to 3 fit a two-bit block type field; Error lies outside that range.
    /// </summary>
    internal enum BlockKind : int
    {
        Stored = 0,
        Fixed = 1,
        Dynamic = 2,
        Reserved = 3,
        Error = 4
    }

    /// <summary>
    /// Butt is zero, so an unset cap reads as Butt.
    /// </summary>
    internal enum LineCapStyle : int
    {
        Butt = 0,
        Round = 1,
        ProjectingSquare = 2
    }
}
