/*
 * Level and flush kinds, both numbered upward from zero.
 */
namespace Compression.Levels
{
    /// <summary>
    /// Each value equals its name's number, 0 to 6.
    /// </summary>
    internal enum LevelKind : int
    {
        Level0 = 0,
        Level1 = 1,
        Level2 = 2,
        Level3 = 3,
        Level4 = 4,
        Level5 = 5,
        Level6 = 6
    }
    
    /// <summary>
    /// NoFlush is zero, so an unset FlushKind means no flush.
    /// </summary>
    internal enum FlushKind : int
    {
        NoFlush = 0,
        PartialFlush = 1,
        SyncFlush = 2,
        FullFlush = 3
    }
}
